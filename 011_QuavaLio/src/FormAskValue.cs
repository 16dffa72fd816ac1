using System.Windows.Forms;

namespace QuavaLio
{
    /// <summary>Asks for one text value (the culvert's name); the caller sets the title.</summary>
    public class FormAskValue : Form
    {
        private readonly TextBox tb_value = new TextBox { Name = "tb_value", Left = 10, Top = 12, Width = 260 };

        public FormAskValue(string initial)
        {
            Name = "FormAskValue";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(280, 75);
            tb_value.Text = initial;
            var b_ok = new Button { Name = "b_OK", Text = "OK", DialogResult = DialogResult.OK, Left = 114, Top = 42 };
            var b_cancel = new Button { Name = "b_cancel", Text = "Annulla", DialogResult = DialogResult.Cancel, Left = 195, Top = 42 };
            Controls.AddRange(new Control[] { tb_value, b_ok, b_cancel });
            AcceptButton = b_ok;
            CancelButton = b_cancel;
        }

        public string Value => tb_value.Text.Trim();
    }
}
