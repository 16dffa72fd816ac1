// Stand-in for the CAD program's window: a log and a command line; prompts wait for the line typed at the command line.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CadDrawing;

namespace CadHost
{
    public class MainWindow : Form
    {
        readonly Host host;
        readonly string saveFile;
        readonly TextBox log = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
        readonly TextBox commandLine = new TextBox { Dock = DockStyle.Bottom };
        readonly Label prompt = new Label { Dock = DockStyle.Bottom, Text = "Command:", Height = 18 };
        string answer;
        bool waiting;

        public MainWindow(Host host, string saveFile)
        {
            this.host = host;
            this.saveFile = saveFile;
            Text = "CadHost";
            ClientSize = new Size(800, 500);
            Controls.Add(log);
            Controls.Add(prompt);
            Controls.Add(commandLine);
            Session.Log = text => { log.AppendText(text + Environment.NewLine); Console.WriteLine(text); };
            host.Input = WaitForLine;
            commandLine.KeyDown += CommandLineKeyDown;
        }

        void CommandLineKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter && e.KeyCode != Keys.Escape) return;
            e.SuppressKeyPress = true;
            string text = e.KeyCode == Keys.Escape ? Host.Cancel : commandLine.Text;
            commandLine.Clear();
            if (waiting) { answer = text; waiting = false; return; }
            if (text.Trim().Length > 0 && text != Host.Cancel) BeginInvoke((Action)(() => host.Execute(text)));
        }

        string WaitForLine(string text)
        {
            prompt.Text = text;
            answer = null;
            waiting = true;
            while (waiting && !IsDisposed)
            {
                Application.DoEvents();
                Thread.Sleep(15);
            }
            waiting = false;
            if (!IsDisposed) prompt.Text = "Command:";
            return answer;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            waiting = false;
            if (saveFile != null) Drawing.Current.Save(saveFile);
            base.OnFormClosed(e);
        }
    }
}
