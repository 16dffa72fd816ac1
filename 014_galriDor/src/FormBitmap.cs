/*
 * Collects resize settings for an image: a whole-number size factor, a resolution and an
 * interpolation mode. The constructor stores the current width, height and resolution and fills
 * the controls with them, and the OK handler parses the fields back into the public properties.
 * The OK button closes the dialog with DialogResult.OK unless the handler resets DialogResult to
 * None on bad input, so callers should read Molt, Res and Interp only after an OK result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace galriDor
{
    public partial class FormBitmap : Form
    {
        int res = 300;
        int molt = 1;
        int w, h;
        public int W { get { return w; } set { w = value; } }
        public int H { get { return h; } set { h = value; } }
        public int Res { get { return res; } set { res = value; } }
        public int Molt { get { return molt; } set { molt = value; } }
        public InterpolationMode Interp { get; set; }

        public FormBitmap(int _w, int _h, int _res)
        {
            InitializeComponent();
            W = _w;
            H = _h;
            Res = _res;
            Molt = 1;
            l_dim.Text = "Image current size (WxH): " + W.ToString() + " x " + H.ToString();
            cb_interp.Items.Add("Default");
            cb_interp.Items.Add("Bicubic");
            cb_interp.Items.Add("Bilinear");
            cb_interp.Items.Add("Nearest Neighbor");
            // Index 1 matches case 1 in buttonOK_Click, so Bicubic is preselected; the item order
            // here must stay in step with that switch.
            cb_interp.SelectedIndex = 1;
            tb_molt.Text = "1";
            tb_res.Text = Res.ToString();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            int _i = 0;
            if (!int.TryParse(tb_molt.Text, out _i))
            {
                MessageBox.Show("Invalid increase size factor!");
                // None cancels the OK result the button would otherwise return, keeping the dialog
                // open for correction.
                DialogResult = DialogResult.None;
                return;
            }
            Molt = _i;
            if (!int.TryParse(tb_res.Text, out _i))
            {
                MessageBox.Show("Invalid resolution value!");
                DialogResult = DialogResult.None;
                return;
            }
            Res = _i;
            switch (cb_interp.SelectedIndex)
            {
                case 0: Interp = InterpolationMode.Default; break;
                case 1: Interp = InterpolationMode.HighQualityBicubic; break;
                case 2: Interp = InterpolationMode.HighQualityBilinear; break;
                case 3: Interp = InterpolationMode.NearestNeighbor; break;
                default: Interp = InterpolationMode.Default; break;
            }
        }
    }
}
