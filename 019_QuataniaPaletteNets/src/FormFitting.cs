/*
 * Builds a two-level tree in which each Fitting becomes a category node and each of its element
 * names becomes a child whose Tag holds the matching entry of PathElements. Only element nodes
 * carry a string Tag, so the OK button and the click mode both ignore category nodes. The
 * constructor preselects the node whose path equals the incoming selection, and only afterwards
 * subscribes to AfterSelect. SelectedPath changes only when the form closes with OK; on Cancel it
 * keeps the passed value, or empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Quatania.PaletteNets
{
    /// <summary>Picks a fitting block from a network type's FITTINGS catalogue (categories, then blocks). With isClick a
    /// choice of a block ends the picker at once; otherwise it is confirmed with OK. SelectedPath is the block's file.</summary>
    public class FormFitting : Form
    {
        private readonly bool isClick;
        private readonly TreeView tv_fittings = new TreeView { Name = "tv_fittings", Location = new Point(8, 8), Size = new Size(240, 220), HideSelection = false };
        private readonly Button b_ok = new Button { Name = "b_ok", Text = "OK", Location = new Point(92, 236), FlatStyle = FlatStyle.Flat };
        private readonly Button b_cancel = new Button { Name = "b_cancel", Text = "Annulla", Location = new Point(173, 236), FlatStyle = FlatStyle.Flat, DialogResult = DialogResult.Cancel };

        public string SelectedPath { get; private set; }

        public FormFitting(TranslationManager diz, List<Fitting> fittings, bool _isClick, string selectedPath)
        {
            isClick = _isClick;
            // Null becomes an empty string, so a cancelled picker still hands back a non-null
            // SelectedPath.
            SelectedPath = selectedPath ?? "";
            Name = "FormFitting";
            Text = diz.TrMsg("Raccordi");
            ClientSize = new Size(256, 268);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = MinimizeBox = ShowIcon = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = CDPaletteCommand.BgColor3;
            ForeColor = CDPaletteCommand.FgColor;
            tv_fittings.BackColor = CDPaletteCommand.BgColor3;
            b_ok.BackColor = b_cancel.BackColor = CDPaletteCommand.BtColor;
            Controls.AddRange(new Control[] { tv_fittings, b_ok, b_cancel });
            AcceptButton = b_ok;
            CancelButton = b_cancel;

            foreach (Fitting fit in fittings)
            {
                TreeNode cat = tv_fittings.Nodes.Add(fit.GetCategory());
                List<string> names = fit.GetElementsNames();
                for (int i = 0; i < names.Count; i++)
                {
                    TreeNode el = cat.Nodes.Add(names[i]);
                    el.Tag = fit.PathElements[i];
                    // Paths are compared ignoring case; if several elements match, the last one
                    // found stays selected.
                    if (string.Equals(fit.PathElements[i], SelectedPath, StringComparison.OrdinalIgnoreCase))
                        tv_fittings.SelectedNode = el;
                }
            }
            // This is subscribed only after the tree is filled, because setting SelectedNode above
            // raises AfterSelect and, with isClick, would close the form while it is still being
            // built.
            tv_fittings.AfterSelect += Tv_fittings_AfterSelect;
            b_ok.Click += (s, e) =>
            {
                // Category nodes have no Tag, so pressing OK with a category or nothing selected
                // leaves the form open.
                if (tv_fittings.SelectedNode?.Tag is string path)
                {
                    SelectedPath = path;
                    DialogResult = DialogResult.OK;
                    Close();
                }
            };
            TranslateForm.Translate(Controls, diz);
        }

        private void Tv_fittings_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (isClick && e.Node.Tag is string path)
            {
                SelectedPath = path;
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
