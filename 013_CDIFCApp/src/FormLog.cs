/*
 * A read-only, dockable text view of a log, with one button that closes it through Enter, Esc or a
 * click.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CDIFCApp
{
    /// <summary>Shows a log file's text (read-only), titled with the log's file name.</summary>
    public class FormLog : Form
    {
        public FormLog(string title, string logFile, string text)
        {
            Name = "FormLog";
            Text = title + " - " + System.IO.Path.GetFileName(logFile);
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(600, 400);
            // Line endings are first folded to \n and then widened to \r\n, because a multiline
            // TextBox breaks lines only on \r\n; folding first avoids producing \r\r\n from text
            // that already had CRLF.
            TextBox tb_log = new TextBox { Name = "tb_log", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = text.Replace("\r\n", "\n").Replace("\n", "\r\n") };
            Button b_ok = new Button { Name = "b_ok", Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(tb_log);
            Controls.Add(b_ok);
            AcceptButton = b_ok;
            // The same button serves as both accept and cancel, so Enter and Esc both close the
            // window.
            CancelButton = b_ok;
        }
    }
}
