/*
 * Runs the contour-line step of the WBT manager from a dialog. The user picks a .tif or .asc
 * raster, whose statistics are shown, and sets the interval. The form writes these settings onto
 * the shared WBTmanager and calls StartWBT. It adjusts smooth and tolerance only for that one
 * call, then puts their values back. A result of 1 shows the view and draw buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quatania.ProjectManager;
using Quatania.CDTranslatorMgd;
using System.IO;

namespace WBTManager
{
    public class FormContours : Form
    {
        WBTmanager wbt;
        IDizionarioMgd diz;
        private IContainer components = null;
        private Button b_dem;
        private TextBox tb_dem;
        private Label label1;
        private RichTextBox rtb;
        private Button b_crea;
        private Button b_cancel;
        private Button b_draw;
        private Button b_view;
        private Label label2;
        private TextBox tb_eq;
        /// <summary>
        /// Copies of the manager's smooth and tolerance strings, taken once in the constructor, so
        /// the manager's values can be put back after each run.
        /// </summary>
        string smooth = "", tolerance = "";
        public FormContours(WBTmanager _wbt, IDizionarioMgd _diz)
        {
            InitializeComponent();
            wbt = _wbt;
            diz = _diz;
            // Both buttons stay hidden until a run returns 1.
            b_view.Visible = b_draw.Visible = false;
            tb_eq.Text = wbt.ISO_interval;
            smooth = wbt.ISO_smooth;
            tolerance = wbt.ISO_tolerance;
            b_dem.Click += B_dem_Click;
            b_crea.Click += B_crea_Click;
            b_view.Click += B_view_Click;
            // The form title and every direct child control's caption go through the dictionary;
            // nested controls are not visited.
            Text = diz.TrMsg(Text);
            foreach (Control c in Controls)
            {
                c.Text = diz.TrMsg(c.Text);
            }
        }

        void B_view_Click(object sender, EventArgs e)
        {
            if (File.Exists(wbt.ISO_out)) wbt.ViewResult(RESULT_TYPE.CONTOURS);
        }

        void B_crea_Click(object sender, EventArgs e)
        {
            // Only empty fields are rejected; tb_dem is read-only, so it can be filled only
            // through the browse dialog.
            if (tb_dem.Text == "" || tb_eq.Text == "")
            {
                MessageBox.Show(diz.TrMsg("Parametri non corretti!"), "CIVIL Design");
                return;
            }
            wbt.ISO_dem = tb_dem.Text;
            wbt.ISO_interval = tb_eq.Text;
            double eqv = Convert.ToDouble(smooth);
            if (eqv == 0) wbt.ISO_smooth = "";
            else
            {
                // Scales by 10, truncates, and rounds odd values up to even: "1.5" gives 15, then
                // 16; "0.4" gives 4, which stays 4.
                int intsm = (int)(Convert.ToDouble(smooth) * 10);
                int resto = 0;
                Math.DivRem(intsm, 2, out resto);
                if (resto != 0) intsm++;
                
                wbt.ISO_smooth = intsm.ToString();
            }
            // A tolerance of 2 is sent as an empty string.
            if (Convert.ToInt32(tolerance) == 2) wbt.ISO_tolerance = "";
            int res = wbt.StartWBT(null, "", 0, false, rtb);
            // Puts back the untransformed values so later runs and readers of the manager see what
            // the user had set.
            wbt.ISO_smooth = smooth;
            wbt.ISO_tolerance = tolerance;
            if (res == 1)
            {
                b_view.Visible = true;
                b_draw.Visible = true;
            }
        }

        void B_dem_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.RestoreDirectory = true;
            ofd.Multiselect = false;
            ofd.Filter = "Raster file(*.tif; *.asc)|*.tif;*.asc";
            if(ofd.ShowDialog() == DialogResult.OK)
            {
                tb_dem.Text = ofd.FileName;
                // The stats call gets the box, but the box is then cleared and shows only the
                // returned string.
                string rs = wbt.GetRasterStats(ofd.FileName, rtb);
                rtb.Clear();
                rtb.Text = rs;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.b_dem = new Button();
            this.tb_dem = new TextBox();
            this.label1 = new Label();
            this.rtb = new RichTextBox();
            this.b_crea = new Button();
            this.b_cancel = new Button();
            this.b_draw = new Button();
            this.b_view = new Button();
            this.label2 = new Label();
            this.tb_eq = new TextBox();
            this.SuspendLayout();
            // 
            // b_dem
            // 
            this.b_dem.Location = new Point(408, 14);
            this.b_dem.Name = "b_dem";
            this.b_dem.Size = new Size(46, 23);
            this.b_dem.TabIndex = 0;
            this.b_dem.Text = "...";
            this.b_dem.UseVisualStyleBackColor = true;
            // 
            // tb_dem
            // 
            this.tb_dem.Location = new Point(85, 16);
            this.tb_dem.Name = "tb_dem";
            this.tb_dem.ReadOnly = true;
            this.tb_dem.Size = new Size(317, 20);
            this.tb_dem.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new Size(50, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "File DEM";
            // 
            // rtb
            // 
            this.rtb.Location = new Point(15, 86);
            this.rtb.Name = "rtb";
            this.rtb.Size = new Size(441, 302);
            this.rtb.TabIndex = 3;
            this.rtb.Text = "";
            // 
            // b_crea
            // 
            this.b_crea.Location = new Point(278, 55);
            this.b_crea.Name = "b_crea";
            this.b_crea.Size = new Size(178, 23);
            this.b_crea.TabIndex = 4;
            this.b_crea.Text = "Calcola Curve di Livello";
            this.b_crea.UseVisualStyleBackColor = true;
            // 
            // b_cancel
            // 
            this.b_cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.b_cancel.DialogResult = DialogResult.Cancel;
            this.b_cancel.Location = new Point(381, 394);
            this.b_cancel.Name = "b_cancel";
            this.b_cancel.Size = new Size(75, 23);
            this.b_cancel.TabIndex = 4;
            this.b_cancel.Text = "Annulla";
            this.b_cancel.UseVisualStyleBackColor = true;
            // 
            // b_draw
            // 
            this.b_draw.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.b_draw.DialogResult = DialogResult.OK;
            this.b_draw.Location = new Point(300, 394);
            this.b_draw.Name = "b_draw";
            this.b_draw.Size = new Size(75, 23);
            this.b_draw.TabIndex = 4;
            this.b_draw.Text = "Disegna";
            this.b_draw.UseVisualStyleBackColor = true;
            // 
            // b_view
            // 
            this.b_view.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.b_view.Location = new Point(15, 394);
            this.b_view.Name = "b_view";
            this.b_view.Size = new Size(81, 23);
            this.b_view.TabIndex = 4;
            this.b_view.Text = "Visualizza";
            this.b_view.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 60);
            this.label2.Name = "label2";
            this.label2.Size = new Size(67, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Equidistanza";
            // 
            // tb_eq
            // 
            this.tb_eq.Location = new Point(85, 57);
            this.tb_eq.Name = "tb_eq";
            this.tb_eq.Size = new Size(74, 20);
            this.tb_eq.TabIndex = 1;
            this.tb_eq.TextAlign = HorizontalAlignment.Center;
            // 
            // FormContours
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(465, 427);
            this.Controls.Add(this.b_draw);
            this.Controls.Add(this.b_cancel);
            this.Controls.Add(this.b_view);
            this.Controls.Add(this.b_crea);
            this.Controls.Add(this.rtb);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_eq);
            this.Controls.Add(this.tb_dem);
            this.Controls.Add(this.b_dem);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormContours";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Curve di livello da DEM";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
