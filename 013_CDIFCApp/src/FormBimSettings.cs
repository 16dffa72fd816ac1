/*
 * A dialog that copies the IFC export values from an IfcSettings object into its controls and
 * writes them back into that same object only when OK is pressed, so the caller sees the changes
 * without any copy being returned. Controls are stacked top to bottom from one running y offset:
 * the labelled rows go through Row, while the two check boxes and the button line are placed by
 * hand. Cancel closes without touching the settings. The scenario button opens a separate dialog
 * on a new ScenarioManager and does not depend on the other fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace CDIFCApp
{
    /// <summary>
    /// The BIM export settings: IFC version, author and organisation, the IFC4X3 space decomposition and alignment
    /// options; the scenario manager opens from here. OK writes the values into the settings passed in.
    /// </summary>
    public class FormBimSettings : Form
    {
        /// <summary>
        /// Every visible label goes through diz.TrMsg; settings is the caller's object and is
        /// changed in place by B_ok_Click.
        /// </summary>
        private IDizionarioMgd diz;
        private IfcSettings settings;

        private ComboBox cb_versione;
        private TextBox tb_givenName;
        private TextBox tb_familyName;
        private TextBox tb_organization;
        private ComboBox cb_decomposition;
        private CheckBox ck_splitLayer;
        private CheckBox ck_offset;
        private Button b_scenari;
        private Button b_ok;
        private Button b_annulla;

        public FormBimSettings(IDizionarioMgd _diz, IfcSettings _settings)
        {
            diz = _diz;
            settings = _settings;
            Name = "FormBimSettings";
            Text = diz.TrMsg("Impostazioni BIM");
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(420, 330);

            // Running vertical position; each Row call moves it down 30 pixels, and the lines
            // placed by hand move it themselves.
            int y = 10;
            cb_versione = new ComboBox { Name = "cb_versione", DropDownStyle = ComboBoxStyle.DropDownList };
            cb_versione.Items.AddRange(new object[] { IfcSettings.IFC4, IfcSettings.IFC4X3 });
            // Index 0 only when the stored version equals IFC4; any other value shows IFC4X3, and
            // OK then writes IFC4X3 back.
            cb_versione.SelectedIndex = settings.IfcVer == IfcSettings.IFC4 ? 0 : 1;
            Row(ref y, "Versione IFC", cb_versione);
            tb_givenName = new TextBox { Name = "tb_givenName", Text = settings.GivenName };
            Row(ref y, "Nome", tb_givenName);
            tb_familyName = new TextBox { Name = "tb_familyName", Text = settings.FamilyName };
            Row(ref y, "Cognome", tb_familyName);
            tb_organization = new TextBox { Name = "tb_organization", Text = settings.Organization };
            Row(ref y, "Organizzazione", tb_organization);
            cb_decomposition = new ComboBox { Name = "cb_decomposition", DropDownStyle = ComboBoxStyle.DropDownList };
            cb_decomposition.Items.AddRange(new object[] { diz.TrMsg("Nessuna"), diz.TrMsg("Longitudinale"), diz.TrMsg("Longitudinale e laterale"), diz.TrMsg("Longitudinale e verticale") });
            // The stored integer is clamped into 0..(int)LONG_VERT so SelectedIndex is always a
            // valid choice; for example, a stored -1 selects the first item.
            cb_decomposition.SelectedIndex = Math.Max(0, Math.Min(settings.SpaceDecomposition, (int)SPACEDECOMPOSITION.LONG_VERT));
            Row(ref y, "Decomposizione spazi (IFC4X3)", cb_decomposition);
            // The check boxes span the full width, so they bypass Row and advance y themselves
            // (28, then 36 before the buttons).
            ck_splitLayer = new CheckBox { Name = "ck_splitLayer", Text = diz.TrMsg("Spazi laterali/verticali per layer"), Checked = settings.SplitLV_ByLayer, Location = new Point(10, y), Width = 380 };
            y += 28;
            ck_offset = new CheckBox { Name = "ck_offset", Text = diz.TrMsg("Offset sul tracciato"), Checked = settings.Alignment_offset, Location = new Point(10, y), Width = 380 };
            y += 36;
            b_scenari = new Button { Name = "b_scenari", Text = diz.TrMsg("Scenari..."), Location = new Point(10, y), Width = 100 };
            b_scenari.Click += B_scenari_Click;
            b_ok = new Button { Name = "b_ok", Text = "OK", Location = new Point(220, y), Width = 80 };
            b_ok.Click += B_ok_Click;
            // Annulla closes through its DialogResult alone; only OK copies values back.
            b_annulla = new Button { Name = "b_annulla", Text = diz.TrMsg("Annulla"), Location = new Point(310, y), Width = 80, DialogResult = DialogResult.Cancel };
            // The Row controls were already added by Row itself, so only the rest are added here.
            Controls.AddRange(new Control[] { ck_splitLayer, ck_offset, b_scenari, b_ok, b_annulla });
            AcceptButton = b_ok;
            CancelButton = b_annulla;
        }

        /// <summary>
        /// Puts the translated label at x=10, three pixels lower so it lines up with the control's
        /// text, and the control at x=195, then moves y on by 30.
        /// </summary>
        private void Row(ref int y, string label, Control control)
        {
            Controls.Add(new Label { Text = diz.TrMsg(label), Location = new Point(10, y + 3), Width = 180 });
            control.Location = new Point(195, y);
            control.Width = 195;
            Controls.Add(control);
            y += 30;
        }

        /// <summary>The scenario manager, with the installation's defaults loaded for new scenarios.</summary>
        private void B_scenari_Click(object sender, EventArgs e)
        {
            // A new manager with the installation defaults is built each time, so nothing carries
            // over between openings from this form.
            ScenarioManager sm = new ScenarioManager();
            sm.LoadDefaults();
            new FormScenario(diz, sm).ShowDialog(this);
        }

        private void B_ok_Click(object sender, EventArgs e)
        {
            // SelectedItem is one of the two IfcSettings constants added to the list, so IfcVer
            // receives that constant itself.
            settings.IfcVer = (string)cb_versione.SelectedItem;
            settings.GivenName = tb_givenName.Text;
            settings.FamilyName = tb_familyName.Text;
            settings.Organization = tb_organization.Text;
            // The list position is stored directly as the decomposition value, matching the clamp
            // used when the form loads.
            settings.SpaceDecomposition = cb_decomposition.SelectedIndex;
            settings.SplitLV_ByLayer = ck_splitLayer.Checked;
            settings.Alignment_offset = ck_offset.Checked;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
