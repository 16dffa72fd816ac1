/*
 * Shows one of two kinds of error report in a read-only rich text box, chosen by the error type
 * given to the constructor. For AFTER_SEZAUT it loads the text file LASTSEZAUTERRORS.TXT from the
 * CD path. If that file is missing, Load sets a flag and the Shown handler closes the form right
 * away. For AFTER_PASTE it writes a translated heading, then one bullet line for each string in
 * ErrorsPaste, which must be filled before the form loads. The copy button puts the whole report
 * on the clipboard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quatania.CADFactoryMgd;
using Quatania.CDTranslatorMgd;

namespace CDProject3D
{
    public class FormViewErrors : Form
    {

        /// <summary>
        /// Set by Load only when the sezaut error file is missing, and read by the Shown handler,
        /// which does the closing.
        /// </summary>
        private bool dontshow = false;
        private IDizionarioMgd diz;
        public enum TIPO_ERRORE
        {
            AFTER_SEZAUT,
            AFTER_PASTE
        };

        private TIPO_ERRORE tipoErr;

        /// <summary>
        /// Read only in the AFTER_PASTE case, so entries added after Load never appear.
        /// </summary>
        public List<string> ErrorsPaste { get; set; } = new List<string>();

        public FormViewErrors(IDizionarioMgd _diz, TIPO_ERRORE _tipoErr)
        {

            this.InitializeComponent();
            this.diz = _diz;
            this.tipoErr = _tipoErr;
            this.Load += new EventHandler(this.FormViewErrors_Load);
            this.Shown += new EventHandler(this.FormViewErrors_Shown);
            this.b_copy.Click += new EventHandler(this.B_copy_Click);
            this.b_ok.Click += new EventHandler(this.B_ok_Click);
        }
        private void B_ok_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void B_copy_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(this.rtb_err.Text);
        }
        private void FormViewErrors_Shown(object sender, EventArgs e)
        {
            if (dontshow) this.Close();
            
        }
        private void FormViewErrors_Load(object sender, EventArgs e)
        {
            

            switch (tipoErr)
            {
                case TIPO_ERRORE.AFTER_SEZAUT:
                    // The file name is appended directly to the returned path, with no separator
                    // added here.
                    string path = CADFactory.GetGeneralUtils().GetCDPath() + "LASTSEZAUTERRORS.TXT";
                    if (!System.IO.File.Exists(path))
                    {
                        this.dontshow = true;
                        return;
                    }
                    else this.Size = new Size(600, 400);
                    // Shifts the window 100 pixels left and 75 up, for example from (300, 200) to
                    // (200, 125), after growing it to 600 by 400.
                    Point l = this.Location;
                    l.X += -100; l.Y += -75;
                    this.Location = l;

                    System.IO.StreamReader file = new System.IO.StreamReader(path);
                    string text = file.ReadToEnd();
                   
                    // Keeps the form's font family but drops the size to 8.25, replacing the
                    // designer's 12-point font for the file text.
                    rtb_err.Font = new Font(this.Font.FontFamily, 8.25f, FontStyle.Regular);
                    rtb_err.AppendText(text);
                    file.Close();
                    break;
                case TIPO_ERRORE.AFTER_PASTE:
              
                    // Only the heading goes through the dictionary's TrMsg; the block names are
                    // added as they are.
                    rtb_err.AppendText(this.diz.TrMsg(@"Impossibile trovare i seguenti blocchi ""CD-T"" di sezione:" + "\n\n"));
                    this.ErrorsPaste.ForEach(t => {
                        this.rtb_err.AppendText("•) " + t + "\n");
                    });
                    // Selects all the text to indent every line by 10 pixels on both sides, then
                    // collapses the selection so no text is left highlighted.
                    rtb_err.SelectAll();
                    rtb_err.SelectionIndent += 10;
                    rtb_err.SelectionRightIndent += 10;
                    rtb_err.SelectionLength = 0;
                    break;
                default:
                    break;
            }
            
            // Puts the caret at the start so the report opens at its first line.
            rtb_err.SelectionStart = 0;
            
        }
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rtb_err = new System.Windows.Forms.RichTextBox();
            this.b_ok = new System.Windows.Forms.Button();
            this.b_copy = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rtb_err
            // 
            this.rtb_err.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtb_err.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtb_err.Location = new System.Drawing.Point(0, 0);
            this.rtb_err.Name = "rtb_err";
            this.rtb_err.ReadOnly = true;
            this.rtb_err.Size = new System.Drawing.Size(384, 183);
            this.rtb_err.TabIndex = 0;
            this.rtb_err.Text = "";
            // 
            // b_ok
            // 
            this.b_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.b_ok.Location = new System.Drawing.Point(280, 185);
            this.b_ok.Name = "b_ok";
            this.b_ok.Size = new System.Drawing.Size(103, 23);
            this.b_ok.TabIndex = 1;
            this.b_ok.Text = "OK";
            this.b_ok.UseVisualStyleBackColor = true;
            // 
            // b_copy
            // 
            this.b_copy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_copy.Location = new System.Drawing.Point(171, 185);
            this.b_copy.Name = "b_copy";
            this.b_copy.Size = new System.Drawing.Size(103, 23);
            this.b_copy.TabIndex = 1;
            this.b_copy.Text = "Copia testo";
            this.b_copy.UseVisualStyleBackColor = true;
            // 
            // FormViewErrors
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 211);
            this.Controls.Add(this.b_copy);
            this.Controls.Add(this.b_ok);
            this.Controls.Add(this.rtb_err);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormViewErrors";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Errori riscontrati";
            this.ResumeLayout(false);

        }

        #endregion

        private RichTextBox rtb_err;
        private Button b_ok;
        private Button b_copy;
    }
}
