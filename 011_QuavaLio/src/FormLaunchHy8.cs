using System.Threading;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace QuavaLio
{
    /// <summary>Shown while HY-8 runs on the culvert's file: OK (once the user has closed HY-8) waits for the program to
    /// end and lets FormMain read the file back; Cancel reads nothing.</summary>
    public class FormLaunchHy8 : Form
    {
        private readonly HY8_IO hy8_io;

        public FormLaunchHy8(HY8_IO _hy8_io, IDizionarioMgd diz)
        {
            hy8_io = _hy8_io;
            Name = "FormLaunchHy8";
            Text = "HY-8";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(330, 95);
            var l_info = new Label { Name = "l_info", Left = 10, Top = 10, Width = 310, Height = 45,
                Text = diz.TrMsg("Modificare il tombino in HY-8, salvare e chiudere HY-8,\npoi premere OK per leggere i dati.") };
            var b_ok = new Button { Name = "b_OK", Text = "OK", Left = 160, Top = 62 };
            var b_cancel = new Button { Name = "b_cancel", Text = diz.TrMsg("Annulla"), DialogResult = DialogResult.Cancel, Left = 245, Top = 62 };
            b_ok.Click += (s, e) =>
            {
                UseWaitCursor = true;
                while (!hy8_io.isHY8Exited())
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
                DialogResult = DialogResult.OK;
                Close();
            };
            Controls.AddRange(new Control[] { l_info, b_ok, b_cancel });
            AcceptButton = b_ok;
            CancelButton = b_cancel;
        }
    }
}
