/*
 * Shows the caller's tuples as a checked list, each item's initial check from Item1. On OK, every
 * entry, checked or not, is replaced in the caller's list by a new tuple holding the current check
 * state and the same text, so unchecking clears an entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace Quatania.CDBIM_PQ_Set
{
    /// <summary>Picks object types from a checked list; OK replaces each chosen entry of the caller's list with one
    /// whose Item1 is true (the tuples cannot change).</summary>
    public class FormSelectObjs : Form
    {
        private readonly List<Tuple<bool, string>> objList;
        private readonly CheckedListBox clb_objs = new CheckedListBox { Name = "clb_objs", CheckOnClick = true };

        public FormSelectObjs(List<Tuple<bool, string>> _objList, IDizionarioMgd diz)
        {
            objList = _objList;
            Text = diz.TrMsg("Selezione tipi di oggetto");
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(300, 380);
            clb_objs.SetBounds(10, 10, 280, 325);
            clb_objs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            foreach (Tuple<bool, string> t in objList) clb_objs.Items.Add(t.Item2, t.Item1);
            Controls.Add(clb_objs);
            var ok = new Button { Name = "b_ok", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(130, 347), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            var cancel = new Button { Name = "b_cancel", Text = diz.TrMsg("Annulla"), DialogResult = DialogResult.Cancel, Location = new Point(215, 347), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            FormClosing += (o, e) =>
            {
                if (DialogResult != DialogResult.OK) return;
                // Index i of the box matches index i of the list because items were added in list
                // order and the list is not changed while the dialog is open.
                for (int i = 0; i < objList.Count; i++)
                    objList[i] = new Tuple<bool, string>(clb_objs.GetItemChecked(i), objList[i].Item2);
            };
        }
    }
}
