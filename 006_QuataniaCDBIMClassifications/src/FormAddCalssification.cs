/*
 * Edits a classification's header fields and code table in one dialog, creating a new
 * classification when none is passed. When the dialog closes with OK, Check validates the entries
 * and builds the table by level. The values are then copied to the target and written through the
 * manager's WriteClassification. Any validation or write failure shows a message and cancels the
 * closing, which keeps what was typed. A new classification joins the manager's list only after
 * its write succeeds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace Quatania.CDBIM_Classifications
{
    /// <summary>
    /// Adds a classification, or edits one: its name (new ones only), source, edition, edition date, location and
    /// its code table (level, code, description a row). OK writes it to the scenario and, for a new one, appends it
    /// to the manager's Classifications.
    /// </summary>
    public class FormAddCalssification : Form
    {
        private readonly CdClassificationManager clsmgr;
        private readonly IDizionarioMgd diz;
        /// <summary>
        /// Null means a new classification.
        /// </summary>
        private readonly Classification cls;
        private readonly TextBox tb_name = new TextBox { Name = "tb_name" };
        private readonly TextBox tb_source = new TextBox { Name = "tb_source" };
        private readonly TextBox tb_edition = new TextBox { Name = "tb_edition" };
        private readonly TextBox tb_date = new TextBox { Name = "tb_date" };
        private readonly TextBox tb_location = new TextBox { Name = "tb_location" };
        private readonly DataGridView dgv_codes = new DataGridView { Name = "dgv_codes" };

        public FormAddCalssification(CdClassificationManager _clsmgr, IDizionarioMgd _diz, Classification _cls)
        {
            clsmgr = _clsmgr;
            diz = _diz;
            cls = _cls;
            Text = cls == null ? diz.TrMsg("Nuova classificazione") : diz.TrMsg("Modifica classificazione") + " " + cls.Name;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ClientSize = new Size(520, 460);

            int y = 10;
            // Label and box rows sit 26 pixels apart starting at y = 10; after the five rows y is
            // 140.
            foreach (var (label, box) in new[] { ("Nome:", tb_name), ("Fonte:", tb_source), ("Edizione:", tb_edition), ("Data edizione:", tb_date), ("Indirizzo:", tb_location) })
            {
                Controls.Add(new Label { Text = diz.TrMsg(label), Location = new Point(10, y + 3), AutoSize = true });
                box.SetBounds(110, y, 400, 20);
                Controls.Add(box);
                y += 26;
            }
            // The grid starts at 144 and is 460 − 140 − 50 = 270 high, so it ends at 414, above
            // the buttons at 428.
            dgv_codes.SetBounds(10, y + 4, 500, 460 - y - 50);
            dgv_codes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgv_codes.Columns.Add("level", diz.TrMsg("Livello"));
            dgv_codes.Columns.Add("code", diz.TrMsg("Codice"));
            dgv_codes.Columns.Add("desc", diz.TrMsg("Descrizione"));
            dgv_codes.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Controls.Add(dgv_codes);

            var ok = new Button { Name = "b_ok", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(350, 428), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            var cancel = new Button { Name = "b_cancel", Text = diz.TrMsg("Annulla"), DialogResult = DialogResult.Cancel, Location = new Point(435, 428), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Controls.Add(ok);
            Controls.Add(cancel);
            CancelButton = cancel;

            if (cls != null)
            {
                tb_name.Text = cls.Name;
                // The name gives the folder and file paths, so an existing classification keeps
                // its name.
                tb_name.ReadOnly = true;
                tb_source.Text = cls.Source;
                tb_edition.Text = cls.Edition;
                tb_date.Text = cls.EditionDate;
                tb_location.Text = cls.Location;
                // Levels go in as text, the form that Check parses back from the cell.
                foreach (var level in cls.Subdivision)
                    foreach (ClassificationElement el in level.Value)
                        dgv_codes.Rows.Add(level.Key.ToString(), el.Code, el.Description);
            }
            FormClosing += FormAddCalssification_FormClosing;
        }

        private void FormAddCalssification_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel, or closing the window, skips all checks.
            if (DialogResult != DialogResult.OK)
                return;
            string error = Check(out Dictionary<int, List<ClassificationElement>> subdivision);
            if (error != null)
            {
                MessageBox.Show(this, error, diz.TrMsg("Attenzione"));
                // Keeps the dialog open with what was typed.
                e.Cancel = true;
                return;
            }
            // On edit, the manager's own object is changed before writing, so it holds the new
            // values even when the write fails.
            Classification target = cls ?? new Classification(clsmgr, tb_name.Text.Trim());
            target.Source = tb_source.Text;
            target.Edition = tb_edition.Text;
            target.EditionDate = tb_date.Text;
            target.Location = tb_location.Text;
            // The grid's rows replace the whole code table.
            target.Subdivision = subdivision;
            if (clsmgr.WriteClassification(target) == 0)
            {
                MessageBox.Show(this, diz.TrMsg("Problemi durante la scrittura della classificazione!") + "\n" + clsmgr.MsgErr, diz.TrMsg("Attenzione"));
                e.Cancel = true;
                return;
            }
            // Appended only after a successful write, so this dialog does not add a classification
            // that was not written.
            if (cls == null)
                clsmgr.Classifications.Add(target);
        }

        /// <summary>The message of the first fault of the entries, or null with the code table by level.</summary>
        private string Check(out Dictionary<int, List<ClassificationElement>> subdivision)
        {
            subdivision = null;
            string name = tb_name.Text.Trim();
            if (cls == null)
            {
                // Only a new name is checked: it becomes a folder and file name, so blank names
                // and invalid file-name characters are refused.
                if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.Contains("\\"))
                    return diz.TrMsg("Nome non valido!");
                // Duplicate names are matched ignoring case, as Windows folder names are.
                if (clsmgr.Classifications.Any(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase)))
                    return diz.TrMsg("Classificazione già esistente!");
            }
            var levels = new SortedDictionary<int, List<ClassificationElement>>();
            var codes = new HashSet<string>();
            foreach (DataGridViewRow row in dgv_codes.Rows)
            {
                if (row.IsNewRow) continue;
                string code = (row.Cells[1].Value as string ?? "").Trim();
                string desc = (row.Cells[2].Value as string ?? "").Trim();
                // Rows with a blank code are skipped whatever their level or description.
                if (code.Length == 0) continue;
                // The level must be a whole number of at least 1: "0", "x" or an empty cell are
                // refused.
                if (!int.TryParse(row.Cells[0].Value as string, out int level) || level < 1)
                    return diz.TrMsg("Livello non valido per il codice ") + code;
                // '|' separates the table's fields, so it would split the line when it is read
                // back.
                if (code.Contains("|") || desc.Contains("|"))
                    return diz.TrMsg("Carattere non ammesso '|' nel codice ") + code;
                // Codes must be unique over all levels, compared case-sensitively.
                if (!codes.Add(code))
                    return diz.TrMsg("Codice ripetuto: ") + code;
                if (!levels.ContainsKey(level)) levels[level] = new List<ClassificationElement>();
                levels[level].Add(new ClassificationElement { Code = code, Description = desc });
            }
            // Levels come out in ascending order, as ReadTable gives them.
            subdivision = levels.ToDictionary(t => t.Key, t => t.Value);
            return null;
        }
    }
}
