using System.Globalization;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace QuavaLio
{
    /// <summary>The broken-back data of the culvert (single: one break; double: two), as distances from the inlet and
    /// break invert elevations, and the Manning of the lower barrel. OK writes them into the culvert.</summary>
    public class FormBrokenBackData : Form
    {
        private readonly CulvertHY8 hy8;
        private readonly IDizionarioMgd diz;
        private readonly bool doppio;
        private readonly TextBox tb_L1 = new TextBox { Name = "tb_L1", Left = 200, Top = 10, Width = 90 };
        private readonly TextBox tb_Q1 = new TextBox { Name = "tb_Q1", Left = 200, Top = 40, Width = 90 };
        private readonly TextBox tb_L2 = new TextBox { Name = "tb_L2", Left = 200, Top = 70, Width = 90 };
        private readonly TextBox tb_Q2 = new TextBox { Name = "tb_Q2", Left = 200, Top = 100, Width = 90 };
        private readonly TextBox tb_n = new TextBox { Name = "tb_n", Left = 200, Top = 130, Width = 90 };

        public FormBrokenBackData(CulvertHY8 _hy8, IDizionarioMgd _diz)
        {
            hy8 = _hy8;
            diz = _diz;
            doppio = hy8.isDoubleBB();
            Name = "FormBrokenBackData";
            Text = diz.TrMsg(doppio ? "Broken-Back doppio" : "Broken-Back singolo");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(300, 195);
            AddRow("Lunghezza tratto 1 [m]", tb_L1, doppio ? hy8.Lunghezza_1_DBB : hy8.Lunghezza_1_SBB);
            AddRow("Quota fine tratto 1 [m]", tb_Q1, doppio ? hy8.Quota_in_1_DBB : hy8.Quota_in_1_SBB);
            AddRow("Lunghezza tratto 2 [m]", tb_L2, hy8.Lunghezza_2_DBB);
            AddRow("Quota fine tratto 2 [m]", tb_Q2, hy8.Quota_in_2_DBB);
            AddRow("Manning tratto inferiore", tb_n, hy8.ManningLower);
            tb_L2.Enabled = tb_Q2.Enabled = doppio;
            var b_ok = new Button { Name = "b_OK", Text = "OK", Left = 130, Top = 162 };
            var b_cancel = new Button { Name = "b_cancel", Text = diz.TrMsg("Annulla"), DialogResult = DialogResult.Cancel, Left = 215, Top = 162 };
            b_ok.Click += B_ok_Click;
            Controls.AddRange(new Control[] { b_ok, b_cancel });
            AcceptButton = b_ok;
            CancelButton = b_cancel;
        }

        private void AddRow(string text, TextBox tb, double value)
        {
            tb.Text = value.ToString(CultureInfo.InvariantCulture);
            Controls.Add(new Label { Text = diz.TrMsg(text), Left = 10, Top = tb.Top + 3, Width = 185 });
            Controls.Add(tb);
        }

        private static bool Read(TextBox tb, out double v) => double.TryParse(tb.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out v);

        private void B_ok_Click(object sender, System.EventArgs e)
        {
            if (!Read(tb_L1, out double l1) || !Read(tb_Q1, out double q1) || !Read(tb_L2, out double l2) || !Read(tb_Q2, out double q2) || !Read(tb_n, out double n))
            {
                MessageBox.Show(this, diz.TrMsg("Valore non valido!"), Text);
                return;
            }
            if (doppio)
            {
                hy8.Lunghezza_1_DBB = l1;
                hy8.Quota_in_1_DBB = q1;
                hy8.Lunghezza_2_DBB = l2;
                hy8.Quota_in_2_DBB = q2;
            }
            else
            {
                hy8.Lunghezza_1_SBB = l1;
                hy8.Quota_in_1_SBB = q1;
            }
            hy8.ManningLower = n;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
