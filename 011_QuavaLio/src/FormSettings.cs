using System.Globalization;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace QuavaLio
{
    /// <summary>Edits the settings: HY-8 program path, label height, chainage format (number or "Km x+yyy.y") and
    /// arrow scale. OK writes them into the object given; FormMain saves them when it closes.</summary>
    public class FormSettings : Form
    {
        private readonly Settings settings;
        private readonly IDizionarioMgd diz;
        private readonly TextBox tb_exe = new TextBox { Name = "tb_exe", Left = 150, Top = 10, Width = 240 };
        private readonly TextBox tb_htxt = new TextBox { Name = "tb_htxt", Left = 150, Top = 40, Width = 80 };
        private readonly ComboBox cb_prog = new ComboBox { Name = "cb_prog", Left = 150, Top = 70, Width = 120, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox tb_scale = new TextBox { Name = "tb_scale", Left = 150, Top = 100, Width = 80 };

        public FormSettings(Settings _settings, IDizionarioMgd _diz)
        {
            settings = _settings;
            diz = _diz;
            Name = "FormSettings";
            Text = diz.TrMsg("Impostazioni");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(430, 165);
            AddLabel("Eseguibile HY-8", 13);
            AddLabel("Altezza testi", 43);
            AddLabel("Formato progressiva", 73);
            AddLabel("Scala freccia", 103);
            var b_exe = new Button { Name = "b_exe", Text = "...", Left = 395, Top = 9, Width = 28 };
            b_exe.Click += (s, e) =>
            {
                var op = new OpenFileDialog { Filter = "HY-8|hy8.exe|*.exe|*.exe", FileName = tb_exe.Text };
                if (op.ShowDialog(this) == DialogResult.OK) tb_exe.Text = op.FileName;
            };
            cb_prog.Items.AddRange(new object[] { diz.TrMsg("Numero"), "Km x+yyy.y" });
            tb_exe.Text = settings.Hy8_exe_path;
            tb_htxt.Text = settings.Htxt.ToString(CultureInfo.InvariantCulture);
            cb_prog.SelectedIndex = settings.Tipo_prog == 1 ? 1 : 0;
            tb_scale.Text = settings.Scale_dir.ToString(CultureInfo.InvariantCulture);
            var b_ok = new Button { Name = "b_OK", Text = "OK", Left = 260, Top = 132 };
            var b_cancel = new Button { Name = "b_cancel", Text = diz.TrMsg("Annulla"), DialogResult = DialogResult.Cancel, Left = 345, Top = 132 };
            b_ok.Click += B_ok_Click;
            Controls.AddRange(new Control[] { tb_exe, b_exe, tb_htxt, cb_prog, tb_scale, b_ok, b_cancel });
            AcceptButton = b_ok;
            CancelButton = b_cancel;
        }

        private void AddLabel(string text, int top)
        {
            Controls.Add(new Label { Text = diz.TrMsg(text), Left = 10, Top = top, Width = 135 });
        }

        private void B_ok_Click(object sender, System.EventArgs e)
        {
            if (!double.TryParse(tb_htxt.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out double htxt) || htxt <= 0 ||
                !double.TryParse(tb_scale.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out double scale) || scale <= 0)
            {
                MessageBox.Show(this, diz.TrMsg("Valore non valido!"), Text);
                return;
            }
            settings.Hy8_exe_path = tb_exe.Text.Trim();
            settings.Htxt = htxt;
            settings.Tipo_prog = cb_prog.SelectedIndex;
            settings.Scale_dir = scale;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
