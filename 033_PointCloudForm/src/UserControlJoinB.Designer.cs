namespace PointCloudForm
{
    partial class UserControlJoinB
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlJoinB));
            this.label_selpt = new System.Windows.Forms.Label();
            this.userControlImgDest = new PointCloudForm.UserControlImg();
            this.SuspendLayout();
            // 
            // label_selpt
            // 
            this.label_selpt.AutoSize = true;
            this.label_selpt.Location = new System.Drawing.Point(18, 21);
            this.label_selpt.Name = "label_selpt";
            this.label_selpt.Size = new System.Drawing.Size(136, 13);
            this.label_selpt.TabIndex = 0;
            this.label_selpt.Text = "Seleziona punti su immagini";
            // 
            // userControlImgDest
            // 
            this.userControlImgDest.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.userControlImgDest.BackColor = System.Drawing.SystemColors.Control;
            this.userControlImgDest.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.userControlImgDest.DeleteDraw = false;
            this.userControlImgDest.DrawPoint = false;
            this.userControlImgDest.IsPickpoint = false;
            this.userControlImgDest.Location = new System.Drawing.Point(21, 54);
            this.userControlImgDest.Name = "userControlImgDest";
            this.userControlImgDest.Newline = true;
            this.userControlImgDest.Pts = ((System.Collections.Generic.List<System.Drawing.Point>)(resources.GetObject("userControlImgDest.Pts")));
            this.userControlImgDest.ScalaDisegno = 1F;
            this.userControlImgDest.Size = new System.Drawing.Size(268, 215);
            this.userControlImgDest.TabIndex = 5;
            this.userControlImgDest.XOriginImg = 0F;
            this.userControlImgDest.XTarget = -1;
            this.userControlImgDest.YOriginImg = 0F;
            this.userControlImgDest.YTarget = -1;
            this.userControlImgDest.Zfbmp = null;
            // 
            // UserControlJoinB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.userControlImgDest);
            this.Controls.Add(this.label_selpt);
            this.Name = "UserControlJoinB";
            this.Size = new System.Drawing.Size(316, 291);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label_selpt;
        private UserControlImg userControlImgDest;
    }
}
