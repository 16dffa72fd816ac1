/*
 * Builds a topmost splash window, hidden from the taskbar and without a control box, showing only
 * the given message centred in a 300 x 70 area. The user cannot close it, so the caller must.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MapTiles
{
    /// <summary>A small borderless window with a message, shown while the program starts.</summary>
    public class WaitForm : Form
    {
        public WaitForm(string message)
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ControlBox = false;
            TopMost = true;
            ClientSize = new Size(300, 70);
            Text = "MapTiles";
            Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }
    }
}
