/*
 * Shows three full-width buttons in a three-row table, two with images and one text-only. Each
 * click sends a fixed newline-terminated command string to the host through LaunchCommandCallBack.
 * The constructor translates the labels, wires the handlers and passes every button to
 * ButtonHelper.Define.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
	public class uc_cmd_ProfVestizione : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// The host must assign this before any click, since the handlers call it unchecked and a
		/// null delegate throws.
		/// </summary>
		public uc_cmd_ProfVestizione.LaunchCommandDelegate LaunchCommandCallBack;
		
		private System.Windows.Forms.TableLayoutPanel tbl_cmd;
		private System.Windows.Forms.Button b_disprof;
		private System.Windows.Forms.Button b_quotapro;
		private System.Windows.Forms.Button b_propp;
		
		#region costruttore
		
		public uc_cmd_ProfVestizione(TranslationManager diz)
		{
			//
			// Required for Windows Forms Designer support
			//
			InitializeComponent();
			
			b_disprof.Text = "\n" + diz.TrMsg(b_disprof.Text);
			b_quotapro.Text = "\n" + diz.TrMsg(b_quotapro.Text);
			// b_propp has no image, so it gets no blank first line; its label is still translated
			// here.
			b_propp.Text = diz.TrMsg(b_propp.Text);
			
			b_quotapro.Click += new System.EventHandler(B_quotapro_Click);
			b_disprof.Click += new System.EventHandler(B_disprof_Click);
			b_propp.Click += new System.EventHandler(B_propp_Click);
			
			// Every button here is translated once more. The loop input is the already translated
			// label, with the newline prefix for b_disprof and b_quotapro.
			foreach(Control c in tbl_cmd.Controls)
			{
				if(c is Button)
				{
					ButtonHelper.Define(c as Button);
					c.Text = diz.TrMsg(c.Text);
				}
			}
		}
		#endregion

		#region Handlers

		private void B_propp_Click(object sender, EventArgs e)
		{
			// Hands the command text, trailing newline included, to the host callback.
			this.LaunchCommandCallBack("propp\n");
		}
		
		private void B_quotapro_Click(object sender, EventArgs e)
		{
			this.LaunchCommandCallBack("quotapro\n");
		}
		
		private void B_disprof_Click(object sender, EventArgs e)
		{
			this.LaunchCommandCallBack("disprof\n");
		}
		#endregion
		
		#region Delegates
		public delegate void LaunchCommandDelegate(string cmd);
		#endregion
		
		#region Codice del Windows Form Designer

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent() {
			this.tbl_cmd = new System.Windows.Forms.TableLayoutPanel();
			this.b_disprof = new System.Windows.Forms.Button();
			this.b_quotapro = new System.Windows.Forms.Button();
			this.b_propp = new System.Windows.Forms.Button();
			this.tbl_cmd.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbl_cmd
			// 
			this.tbl_cmd.ColumnCount = 2;
			this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.99998F));
			this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.00002F));
			this.tbl_cmd.Controls.Add(this.b_disprof, 0, 0);
			this.tbl_cmd.Controls.Add(this.b_quotapro, 0, 1);
			this.tbl_cmd.Controls.Add(this.b_propp, 0, 2);
			this.tbl_cmd.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbl_cmd.Location = new System.Drawing.Point(0, 0);
			this.tbl_cmd.Name = "tbl_cmd";
			this.tbl_cmd.RowCount = 3;
			this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tbl_cmd.Size = new System.Drawing.Size(300, 210);
			this.tbl_cmd.TabIndex = 0;
			// 
			// b_disprof
			// 
			this.b_disprof.BackColor = System.Drawing.Color.White;
			this.tbl_cmd.SetColumnSpan(this.b_disprof, 2);
			this.b_disprof.Dock = System.Windows.Forms.DockStyle.Fill;
			this.b_disprof.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b_disprof.ForeColor = System.Drawing.Color.Blue;
			this.b_disprof.Image = global::Quatania.PaletteCivil.Properties.Resources.DISPROF;
			this.b_disprof.Location = new System.Drawing.Point(3, 3);
			this.b_disprof.Name = "b_disprof";
			this.b_disprof.Size = new System.Drawing.Size(294, 64);
			this.b_disprof.TabIndex = 0;
			this.b_disprof.Text = "IMPAGINA PROFILO";
			this.b_disprof.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.b_disprof.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.b_disprof.UseVisualStyleBackColor = false;
			// 
			// b_quotapro
			// 
			this.b_quotapro.BackColor = System.Drawing.Color.White;
			this.tbl_cmd.SetColumnSpan(this.b_quotapro, 2);
			this.b_quotapro.Dock = System.Windows.Forms.DockStyle.Fill;
			this.b_quotapro.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b_quotapro.ForeColor = System.Drawing.Color.Blue;
			this.b_quotapro.Image = global::Quatania.PaletteCivil.Properties.Resources.QUOTAPRO;
			this.b_quotapro.Location = new System.Drawing.Point(3, 73);
			this.b_quotapro.Name = "b_quotapro";
			this.b_quotapro.Size = new System.Drawing.Size(294, 64);
			this.b_quotapro.TabIndex = 1;
			this.b_quotapro.Text = "QUOTA PROFILO";
			this.b_quotapro.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.b_quotapro.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.b_quotapro.UseVisualStyleBackColor = false;
			// 
			// b_propp
			// 
			this.b_propp.BackColor = System.Drawing.Color.White;
			this.tbl_cmd.SetColumnSpan(this.b_propp, 2);
			this.b_propp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.b_propp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b_propp.ForeColor = System.Drawing.Color.FromArgb(192, 64, 0);
			this.b_propp.Location = new System.Drawing.Point(3, 143);
			this.b_propp.Name = "b_propp";
			this.b_propp.Size = new System.Drawing.Size(294, 64);
			this.b_propp.TabIndex = 2;
			this.b_propp.Text = "SPAZIO CARTA -> SPAZIO MODELLO";
			this.b_propp.UseVisualStyleBackColor = false;
			// 
			// uc_cmd_ProfVestizione
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.tbl_cmd);
			this.Name = "uc_cmd_ProfVestizione";
			this.Size = new System.Drawing.Size(300, 210);
			this.tbl_cmd.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		#endregion
	}
}
