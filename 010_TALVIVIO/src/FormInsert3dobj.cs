/*
 * Builds the CDINSERT3DOBJ dialog in code around a PointObjects manager. Changing the folder combo
 * refills the object list from the manager. OK resolves the choice by mode: a special object from
 * the combo for mode 3, the selected row's key for modes 0 and 1, and nothing for mode 2, whose
 * object comes from the survey point's attribute. The manager's settings are written on every OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace TALVIVIO
{
    /// <summary>
    /// CDINSERT3DOBJ's choice: how the point objects are placed (0 picked points, 1 selected points or survey-point
    /// blocks, 2 survey points whose attribute PUNTO0/5/6 names the object's ID, 3 a special object such as rail
    /// sleepers between two 3D polylines) and which object (by folder; the ID column is editable, IDs are kept in
    /// PointObjects.set on OK).
    /// </summary>
    public class FormInsert3dobj : Form
    {
        private readonly PointObjects objsMan;
        private RadioButton rb_punti, rb_blocchi, rb_piano, rb_speciale;
        private ComboBox cb_cartella, cb_attributo, cb_speciali;
        private ListViewEx lv_oggetti;
        private Button b_OK, b_annulla;

        public string SelectedObjKey { get; private set; } = "";

        public SinglePointObject SelectedSpecialObj { get; private set; }

        public FormInsert3dobj(IDizionarioMgd diz, PointObjects objs)
        {
            objsMan = objs;
            Name = "FormInsert3dobj";
            Text = diz.TrMsg("Inserimento oggetti 3D");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(460, 470);

            var g_modo = new GroupBox { Text = diz.TrMsg("Inserimento"), Location = new Point(12, 8), Size = new Size(436, 120) };
            rb_punti = new RadioButton { Name = "rb_punti", Text = diz.TrMsg("Su punti indicati"), Location = new Point(10, 18), AutoSize = true, Checked = true };
            rb_blocchi = new RadioButton { Name = "rb_blocchi", Text = diz.TrMsg("Su punti o blocchi selezionati"), Location = new Point(10, 42), AutoSize = true };
            rb_piano = new RadioButton { Name = "rb_piano", Text = diz.TrMsg("Da piano quotato, oggetto indicato dall'attributo:"), Location = new Point(10, 66), AutoSize = true };
            rb_speciale = new RadioButton { Name = "rb_speciale", Text = diz.TrMsg("Oggetto speciale:"), Location = new Point(10, 90), AutoSize = true };
            cb_attributo = new ComboBox { Name = "cb_attributo", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(300, 64), Width = 126 };
            cb_attributo.Items.AddRange(new object[] { "PUNTO0", "PUNTO5", "PUNTO6" });
            // PUNTO5 is the default attribute.
            cb_attributo.SelectedIndex = 1;
            cb_speciali = new ComboBox { Name = "cb_speciali", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(180, 88), Width = 246 };
            foreach (SinglePointObject so in objsMan.SpecialObjs) cb_speciali.Items.Add(so.DwgFolderName + "\\" + so.BlkName);
            // With no special objects the option is disabled, so mode 3 always has a valid combo
            // index.
            if (cb_speciali.Items.Count > 0) cb_speciali.SelectedIndex = 0;
            else rb_speciale.Enabled = false;
            g_modo.Controls.AddRange(new Control[] { rb_punti, rb_blocchi, rb_piano, rb_speciale, cb_attributo, cb_speciali });

            var l_cartella = new Label { Text = diz.TrMsg("Cartella:"), Location = new Point(12, 140), AutoSize = true };
            cb_cartella = new ComboBox { Name = "cb_cartella", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 136), Width = 358 };
            cb_cartella.Items.Add(diz.TrMsg("(tutte)"));
            foreach (string f in objsMan.SubFolders) cb_cartella.Items.Add(f);
            lv_oggetti = new ListViewEx { Name = "lv_oggetti", View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false,
                Location = new Point(12, 166), Size = new Size(436, 256) };
            lv_oggetti.Columns.Add("ID", 150);
            lv_oggetti.Columns.Add(diz.TrMsg("Oggetto"), 150);
            lv_oggetti.Columns.Add(diz.TrMsg("Cartella"), 120);
            // The manager's isValidId is handed to the list; column 0 of each row is made editable
            // when the list is filled.
            lv_oggetti.SetDel(objsMan.isValidId);
            // The handler is attached before SelectedIndex is set, so setting it fills the list
            // the first time.
            cb_cartella.SelectedIndexChanged += (s, e) => FillObjects();
            cb_cartella.SelectedIndex = 0;

            b_OK = new Button { Name = "b_OK", Text = "OK", Location = new Point(292, 434), Size = new Size(75, 25) };
            b_annulla = new Button { Name = "b_annulla", Text = diz.TrMsg("Annulla"), Location = new Point(373, 434), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            // b_OK has no DialogResult so the missing-selection warning can keep the dialog open.
            b_OK.Click += (s, e) =>
            {
                int mode = GetIportMode();
                // The combo index matches SpecialObjs because the items were added in that order.
                if (mode == 3) SelectedSpecialObj = objsMan.SpecialObjs[cb_speciali.SelectedIndex];
                else if (mode < 2)
                {
                    if (lv_oggetti.SelectedItems.Count == 0)
                    {
                        MessageBox.Show(this, diz.TrMsg("Selezionare un oggetto!"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Tag holds the key set when the list was filled.
                    SelectedObjKey = (string)lv_oggetti.SelectedItems[0].Tag;
                }
                objsMan.WriteSettings();
                DialogResult = DialogResult.OK;
            };
            AcceptButton = b_OK;
            CancelButton = b_annulla;
            Controls.AddRange(new Control[] { g_modo, l_cartella, cb_cartella, lv_oggetti, b_OK, b_annulla });
        }

        /// <summary>The objects of the folder chosen (all for the first entry), the first one selected.</summary>
        private void FillObjects()
        {
            lv_oggetti.Items.Clear();
            // Index 0 is "(tutte)", sent as the empty folder name; -1 is handled the same way.
            string folder = cb_cartella.SelectedIndex <= 0 ? "" : (string)cb_cartella.SelectedItem;
            foreach (var pair in objsMan.GetFolderElements(folder))
            {
                var item = new ListViewItem(new[] { pair.Key, pair.Value.BlkName, pair.Value.DwgFolderName }) { Tag = pair.Key };
                lv_oggetti.Items.Add(item);
                lv_oggetti.AddEditableCell(item.Index, 0);
            }
            // Selecting the first row lets OK work without a click.
            if (lv_oggetti.Items.Count > 0) lv_oggetti.Items[0].Selected = true;
        }

        /// <summary>
        /// The radio buttons are exclusive, so the checks only map the one checked button to its
        /// mode.
        /// </summary>
        public int GetIportMode() => rb_speciale.Checked ? 3 : rb_piano.Checked ? 2 : rb_blocchi.Checked ? 1 : 0;

        /// <summary>The survey-point attribute holding the object's ID: 0 (PUNTO0), 5 (PUNTO5) or 6 (PUNTO6).</summary>
        public int GetWhereToFind() => int.Parse(((string)cb_attributo.SelectedItem).Substring(5));
    }
}
