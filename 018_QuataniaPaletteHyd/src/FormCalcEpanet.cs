using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Quatania.PaletteHyd;

namespace Quatania.EpanetMgd
{
    /// <summary>
    /// EPANET calculation dialog: runs the network's input file and writes its report
    /// (<net>.rpt beside the .inp), then shows the messages of the run.
    /// </summary>
    public class FormCalcEpanet : Form
    {
        private string inpFile = "";
        private string rptFile = "";
        private TranslationManager diz;
        private TextBox tb_log;
        private Button b_calc;
        private Button b_close;

        public FormCalcEpanet()
        {
            Name = "FormCalcEpanet";
            Size = new Size(420, 300);
            tb_log = new TextBox { Name = "tb_log", Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };
            b_calc = new Button { Name = "b_calc", Dock = DockStyle.Bottom };
            b_close = new Button { Name = "b_close", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            b_calc.Click += Calc_Click;
            Controls.Add(tb_log);
            Controls.Add(b_calc);
            Controls.Add(b_close);
            AcceptButton = b_calc;
            CancelButton = b_close;
        }

        /// <summary>Prepares the run of the input file of network net; 0 when the file is missing.</summary>
        public int Init(string inpFile, string net, TranslationManager diz)
        {
            if (!File.Exists(inpFile)) return 0;
            this.inpFile = inpFile;
            this.diz = diz;
            rptFile = Path.Combine(Path.GetDirectoryName(inpFile), Path.GetFileNameWithoutExtension(inpFile) + ".rpt");
            Text = diz.TrMsg("Calcolo rete") + " " + net;
            b_calc.Text = diz.TrMsg("Calcola");
            b_close.Text = diz.TrMsg("Chiudi");
            return 1;
        }

        private void Calc_Click(object sender, EventArgs e)
        {
            if (File.Exists(rptFile)) File.Delete(rptFile);
            var errors = Epanet.Engine.Run(inpFile, rptFile);
            if (errors.Count > 0)
            {
                // A failed run leaves no report to import.
                File.Delete(rptFile);
                tb_log.Text = string.Join(Environment.NewLine, errors);
            }
            else
            {
                tb_log.Text = diz.TrMsg("Calcolo eseguito") + ": " + rptFile;
            }
        }
    }
}
