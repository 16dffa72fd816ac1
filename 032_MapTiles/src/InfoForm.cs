/*
 * Builds a read-only text window with scroll bars that fills the window above an OK button docked
 * at the bottom; OK closes it with OK on both Enter and Escape.
 */
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace MapTiles
{
    /// <summary>Shows a text (the licence) read-only, with an OK button.</summary>
    public class InfoForm : Form
    {
        public InfoForm(StringBuilder text)
        {
            Text = "Info";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(520, 420);
            var ok = new Button { Name = "b_OK", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var tb = new TextBox { Name = "tb_info", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = text.ToString() };
            // The text box is added before the button so docking lays out the bottom button first
            // and the text box fills what is left.
            Controls.Add(tb);
            Controls.Add(ok);
            AcceptButton = CancelButton = ok;
        }
    }
}
