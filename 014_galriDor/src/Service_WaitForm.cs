using System.Drawing;
using System.Windows.Forms;

namespace galriDor
{
    /// <summary>Modal "downloading" notice shown while a service request runs; the caller closes it.</summary>
    public class Service_WaitForm : Form
    {
        public Service_WaitForm()
        {
            Text = "Wait...";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(240, 60);
            BackColor = Color.Azure;
            Controls.Add(new Label { Text = "Downloading data from service...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }
    }
}
