/*
 * A grid of command buttons, each of which passes a command name through a host-supplied callback.
 * The constructor wires every Click handler, applies the rail variant when isRail is true, and
 * translates the labels. Each command string ends in "\n". The zoom button instead calls
 * ZoomTrCallBack with no argument. Both callbacks must be assigned before any button is clicked,
 * because the handlers invoke them without a null check.
 */
using System;
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
    public partial class uc_cmd_generale : UserControl
    {
        /// <summary>
        /// Receives the command text chosen by a button. Every string the handlers pass here
        /// carries a trailing "\n".
        /// </summary>
        public delegate void LaunchCommandDelegate(string cmd);
        public LaunchCommandDelegate LaunchCommandCallBack;
        public delegate void ZoomTrDelegate();
        public ZoomTrDelegate ZoomTrCallBack;

        /// <summary>
        /// Fixed in the constructor. The two dual-purpose handlers read it on every click to pick
        /// between road and rail commands.
        /// </summary>
        private bool isRail;

        public uc_cmd_generale(bool _isRail, TranslationManager diz)
        {
            InitializeComponent();
            isRail = _isRail;
            b_cdsetroad.Click += new EventHandler(B_cdsetroad_Click);
            b_3dsezaut.Click += new EventHandler(B_3dsezaut_Click);
            b_calcrot.Click += new EventHandler(B_calcrot_Click);
            b_cdplsez.Click += new EventHandler(B_cdplsez_Click);
            b_cdplsez1.Click += new EventHandler(B_cdplsez1_Click);
            b_calcprof.Click += new EventHandler(B_calcprof_Click);
            b_calcsez.Click += new EventHandler(B_calcsez_Click);
            b_cdmpoly.Click += new EventHandler(B_cdmpoly_Click);
            b_trsel.Click += new EventHandler(B_trsel_Click);
            b_trselpoly.Click += new EventHandler(B_trselpoly_Click);
            b_zoom.Click += new EventHandler(B_zoom_Click);
            b_cd3dsa.Click += new EventHandler(B_cd3dsa_Click);
            // The rail label is replaced here, before the translation passes below, so it also
            // goes through the later loop.
            if (isRail) {
                b_calcrot.Text = diz.TrMsg("Calcola SOPRAELEVAZIONI");
                b_calcrot.Image = Properties.Resources.CALCELEV;
                b_cdsetroad.Image = Properties.Resources.NORMFFSS;
            }
            // These seven labels are translated here and again in the loop below. The loop
            // therefore receives the string that already has the "\n" prefix.
            b_cdsetroad.Text = "\n" + diz.TrMsg(b_cdsetroad.Text);
            b_cdplsez.Text = "\n" + diz.TrMsg(b_cdplsez.Text);
            b_cdplsez1.Text = "\n" + diz.TrMsg(b_cdplsez1.Text);
            b_calcsez.Text = "\n" + diz.TrMsg(b_calcsez.Text);
            b_calcprof.Text = "\n" + diz.TrMsg(b_calcprof.Text);
            b_3dsezaut.Text = "\n" + diz.TrMsg(b_3dsezaut.Text);
            b_cd3dsa.Text = "\n" + diz.TrMsg(b_cd3dsa.Text);

            // Visits every Button inside tbl_cmd, including the five not prefixed above.
            // ButtonHelper.Define runs before each label is translated.
            foreach (Control c in tbl_cmd.Controls)
                if (c is Button)
                {
                    ButtonHelper.Define(c as Button);
                    c.Text = diz.TrMsg(c.Text);
                }

        }

        void B_cd3dsa_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cd3dsa\n");
        }

        void B_zoom_Click(object sender, EventArgs e)
        {
            // Uses the separate zoom callback, so no command string is built.
            ZoomTrCallBack();
        }

        void B_trselpoly_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("trselpoly\n");
        }

        void B_trsel_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("trsel\n");
        }

        void B_cdmpoly_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cdmpoly\n");
        }

        void B_calcsez_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("calcsez\n");
        }

        void B_calcprof_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("calcprof\n");
        }

        void B_plprog_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("plprog\n");
        }

        void B_cdplsez1_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cdplsez1\n");
        }

        void B_cdplsez_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cdplsez\n");
        }

        void B_calcrot_Click(object sender, EventArgs e)
        {
            // Road mode sends "calcrot\n". Rail mode sends "calcelev\n", matching the label set in
            // the constructor.
            if (!isRail)
                LaunchCommandCallBack("calcrot\n");
            else
                LaunchCommandCallBack("calcelev\n");
        }

        void B_3dsezaut_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("3dsezaut\n");
        }

        void B_cdsetroad_Click(object sender, EventArgs e)
        {
            // Road mode sends "cdsetroad\n". Rail mode sends "cdsetrail\n".
            if (!isRail)
                LaunchCommandCallBack("cdsetroad\n");
            else
                LaunchCommandCallBack("cdsetrail\n");
        }
    }
}
