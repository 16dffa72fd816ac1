/*
 * A dialog fed (ticked, name) pairs for the elements of an IFC file. The names are listed in the
 * order given, and the native counts of existing and new elements are read once when the form is
 * built. On OK it removes every unticked name from the native reader's list by index, then exposes
 * the remaining choices through read-only properties. The caller reads those properties after a
 * DialogResult of OK; on Cancel they keep their defaults (false and 0) and the native list is left
 * as it was.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace CDIFCApp
{
    /// <summary>
    /// The IFC import filter: the element names the file holds (ticked ones are imported; the unticked are taken off
    /// the native reader's list on OK), what to do with elements the drawing already has (properties, geometry), whether
    /// to import new ones, and the 3D representation of the imported solids.
    /// </summary>
    public class FormIfcElementImportFilter : Form
    {
        private IDizionarioMgd diz;

        private CheckedListBox lb_elements;
        private CheckBox ck_existProp;
        private CheckBox ck_existGeom;
        private CheckBox ck_new;
        private ComboBox cb_representation;
        private Button b_ok;
        private Button b_annulla;

        /// <summary>
        /// Set only in B_ok_Click; until then they are false or 0.
        /// </summary>
        public bool IsExistProp { get; private set; }
        public bool IsExistGeom { get; private set; }
        public bool IsNew { get; private set; }
        public int _3DRepresentationType { get; private set; }

        public FormIfcElementImportFilter(List<Tuple<bool, string>> elements, IDizionarioMgd _diz)
        {
            diz = _diz;
            Name = "FormIfcElementImportFilter";
            Text = diz.TrMsg("Elementi IFC da importare");
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(400, 440);

            lb_elements = new CheckedListBox { Name = "lb_elements", Location = new Point(10, 10), Size = new Size(365, 200), CheckOnClick = true };
            // The list order must match the native reader's order, because B_ok_Click removes
            // names by their position here.
            foreach (Tuple<bool, string> el in elements)
                lb_elements.Items.Add(el.Item2, el.Item1);

            int exists = 0, news = 0;
            // Both counters start at 0 and are filled by the native call through ref.
            CDIFCApp.unmanagedGetIfcElementsCount(ref exists, ref news);
            Label l_count = new Label { Name = "l_count", Location = new Point(10, 218), Width = 365,
                Text = diz.TrMsg("Elementi esistenti: ") + exists + "   " + diz.TrMsg("Elementi nuovi: ") + news };
            // By default existing properties are updated and new elements imported, while existing
            // geometry is left alone.
            ck_existProp = new CheckBox { Name = "ck_existProp", Text = diz.TrMsg("Aggiorna le proprietà degli elementi esistenti"), Location = new Point(10, 245), Width = 365, Checked = true };
            ck_existGeom = new CheckBox { Name = "ck_existGeom", Text = diz.TrMsg("Aggiorna la geometria degli elementi esistenti"), Location = new Point(10, 272), Width = 365 };
            ck_new = new CheckBox { Name = "ck_new", Text = diz.TrMsg("Importa i nuovi elementi"), Location = new Point(10, 299), Width = 365, Checked = true };
            cb_representation = new ComboBox { Name = "cb_representation", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(195, 328), Width = 180 };
            cb_representation.Items.AddRange(new object[] { diz.TrMsg("Solido 3D"), diz.TrMsg("Mesh") });
            // Index 0 is the 3D solid and 1 the mesh; the index itself becomes
            // _3DRepresentationType.
            cb_representation.SelectedIndex = 0;
            Label l_rep = new Label { Text = diz.TrMsg("Rappresentazione 3D"), Location = new Point(10, 331), Width = 180 };
            b_ok = new Button { Name = "b_ok", Text = "OK", Location = new Point(205, 365), Width = 80 };
            b_ok.Click += B_ok_Click;
            b_annulla = new Button { Name = "b_annulla", Text = diz.TrMsg("Annulla"), Location = new Point(295, 365), Width = 80, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lb_elements, l_count, ck_existProp, ck_existGeom, ck_new, l_rep, cb_representation, b_ok, b_annulla });
            AcceptButton = b_ok;
            CancelButton = b_annulla;
        }

        /// <summary>
        /// Example: with four names where indices 1 and 3 are unticked, index 3 is removed first
        /// and then 1; removing 1 first would have shifted the old 3 down to 2.
        /// </summary>
        private void B_ok_Click(object sender, EventArgs e)
        {
            // From the last so that the indices of the names still to check stay as the reader numbered them.
            for (int i = lb_elements.Items.Count - 1; i >= 0; i--)
                if (!lb_elements.GetItemChecked(i))
                    CDIFCApp.unmanagedRemoveIfcImpElementName(i);
            // The choices are copied only here, so the properties reflect the dialog only after
            // OK.
            IsExistProp = ck_existProp.Checked;
            IsExistGeom = ck_existGeom.Checked;
            IsNew = ck_new.Checked;
            _3DRepresentationType = cb_representation.SelectedIndex;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
