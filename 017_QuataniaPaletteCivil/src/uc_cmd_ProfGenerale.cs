/*
 * Shows four full-width picture buttons stacked one per row in tbl_cmd. Each click hands a fixed
 * command string to the host through LaunchCommandCallBack. The constructor relabels the buttons
 * through the TranslationManager, wires the four click handlers and passes each button to
 * ButtonHelper.Define.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
	public class uc_cmd_ProfGenerale : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Stays null until the host assigns it. Every handler invokes it without a check, so a
		/// click before assignment throws NullReferenceException.
		/// </summary>
		public uc_cmd_ProfGenerale.LaunchCommandDelegate LaunchCommandCallBack;
		
		private System.Windows.Forms.TableLayoutPanel tbl_cmd;
		private System.Windows.Forms.Button b_profs;
		private System.Windows.Forms.Button b_cdprsez1;
		private System.Windows.Forms.Button b_cdprsez;
		private System.Windows.Forms.Button b_cursc;
		
		#region costruttore
		
		public uc_cmd_ProfGenerale(TranslationManager diz)
		{
			//
			// Required for Windows Forms Designer support
			//
			InitializeComponent();
			
			// The leading newline adds a blank first line to the label, which sits under the image
			// (ImageAboveText).
			b_profs.Text = "\n" + diz.TrMsg(b_profs.Text);
			b_cdprsez1.Text = "\n" + diz.TrMsg(b_cdprsez1.Text);
			b_cdprsez.Text = "\n" + diz.TrMsg(b_cdprsez.Text);
			b_cursc.Text = "\n" + diz.TrMsg(b_cursc.Text);
			
			b_cdprsez1.Click += new System.EventHandler(B_cdprsez1_Click);
			b_profs.Click += new System.EventHandler(B_profs_Click);
			b_cdprsez.Click += new System.EventHandler(B_cdprsez_Click);
			b_cursc.Click += new System.EventHandler(B_cursc_Click);
			
			// tbl_cmd holds only these four buttons, so each label goes through TrMsg a second
			// time. For b_profs the input is "\n" + TrMsg("PROFILO DI PROGETTO").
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

		private void B_cursc_Click(object sender, EventArgs e)
		{
			// The command name ends in a newline, like every command string sent from this
			// control.
			this.LaunchCommandCallBack("cursc\n");
		}
		
		private void B_cdprsez_Click(object sender, EventArgs e)
		{
			this.LaunchCommandCallBack("cdprsez\n");
		}
		
		private void B_profs_Click(object sender, EventArgs e)
		{
			this.LaunchCommandCallBack("profs\n");
		}
		
		private void B_cdprsez1_Click(object sender, EventArgs e)
		{
			this.LaunchCommandCallBack("cdprsez1\n");
		}
		#endregion
		
		#region Delegates
		/// <summary>
		/// Signature shared by the host method that receives the command text.
		/// </summary>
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
			this.b_profs = new System.Windows.Forms.Button();
			this.b_cdprsez1 = new System.Windows.Forms.Button();
			this.b_cdprsez = new System.Windows.Forms.Button();
			this.b_cursc = new System.Windows.Forms.Button();
			this.tbl_cmd.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbl_cmd
			// 
			this.tbl_cmd.ColumnCount = 2;
			this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.99998F));
			this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.00002F));
			this.tbl_cmd.Controls.Add(this.b_profs, 0, 0);
			this.tbl_cmd.Controls.Add(this.b_cdprsez1, 0, 2);
			this.tbl_cmd.Controls.Add(this.b_cdprsez, 0, 1);
			this.tbl_cmd.Controls.Add(this.b_cursc, 0, 3);
			this.tbl_cmd.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbl_cmd.Location = new System.Drawing.Point(0, 0);
			this.tbl_cmd.Name = "tbl_cmd";
			this.tbl_cmd.RowCount = 4;
			this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tbl_cmd.Size = new System.Drawing.Size(300, 280);
			this.tbl_cmd.TabIndex = 0;
			// 
			// b_profs
			// 
			this.b_profs.BackColor = System.Drawing.Color.White;
			this.tbl_cmd.SetColumnSpan(this.b_profs, 2);
			this.b_profs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.b_profs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b_profs.ForeColor = System.Drawing.Color.Blue;
			this.b_profs.Image = global::Quatania.PaletteCivil.Properties.Resources.PROFS;
			this.b_profs.Location = new System.Drawing.Point(3, 3);
			this.b_profs.Name = "b_profs";
			this.b_profs.Size = new System.Drawing.Size(294, 64);
			this.b_profs.TabIndex = 0;
			this.b_profs.Text = "PROFILO DI PROGETTO";
			this.b_profs.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.b_profs.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.b_profs.UseVisualStyleBackColor = false;
			// 
			// b_cdprsez1
			// 
			this.b_cdprsez1.BackColor = System.Drawing.Color.White;
			this.tbl_cmd.SetColumnSpan(this.b_cdprsez1, 2);
			this.b_cdprsez1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.b_cdprsez1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b_cdprsez1.ForeColor = System.Drawing.Color.FromArgb(192, 64, 0);
			this.b_cdprsez1.Image = global::Quatania.PaletteCivil.Properties.Resources.PRSEZ1;
			this.b_cdprsez1.Location = new System.Drawing.Point(3, 143);
			this.b_cdprsez1.Name = "b_cdprsez1";
			this.b_cdprsez1.Size = new System.Drawing.Size(294, 64);
			this.b_cdprsez1.TabIndex = 1;
			this.b_cdprsez1.Text = "SEZIONE SINGOLA";
			this.b_cdprsez1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.b_cdprsez1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.b_cdprsez1.UseVisualStyleBackColor = false;
			// 
			// b_cdprsez
			// 
			this.b_cdprsez.BackColor = System.Drawing.Color.White;
			this.tbl_cmd.SetColumnSpan(this.b_cdprsez, 2);
			this.b_cdprsez.Dock = System.Windows.Forms.DockStyle.Fill;
			this.b_cdprsez.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b_cdprsez.ForeColor = System.Drawing.Color.FromArgb(192, 64, 0);
			this.b_cdprsez.Image = global::Quatania.PaletteCivil.Properties.Resources.PRSEZ;
			this.b_cdprsez.Location = new System.Drawing.Point(3, 73);
			this.b_cdprsez.Name = "b_cdprsez";
			this.b_cdprsez.Size = new System.Drawing.Size(294, 64);
			this.b_cdprsez.TabIndex = 2;
			this.b_cdprsez.Text = "SEZIONI PROFILO";
			this.b_cdprsez.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.b_cdprsez.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.b_cdprsez.UseVisualStyleBackColor = false;
			// 
			// b_cursc
			// 
			this.b_cursc.BackColor = System.Drawing.Color.White;
			this.tbl_cmd.SetColumnSpan(this.b_cursc, 2);
			this.b_cursc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.b_cursc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b_cursc.ForeColor = System.Drawing.Color.FromArgb(128, 64, 0);
			this.b_cursc.Image = global::Quatania.PaletteCivil.Properties.Resources.cursc;
			this.b_cursc.Location = new System.Drawing.Point(3, 213);
			this.b_cursc.Name = "b_cursc";
			this.b_cursc.Size = new System.Drawing.Size(294, 64);
			this.b_cursc.TabIndex = 3;
			this.b_cursc.Text = "SCOSTAMENTI DA PROFILO";
			this.b_cursc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.b_cursc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.b_cursc.UseVisualStyleBackColor = false;
			// 
			// uc_cmd_ProfGenerale
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.tbl_cmd);
			this.Name = "uc_cmd_ProfGenerale";
			this.Size = new System.Drawing.Size(300, 280);
			this.tbl_cmd.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		#endregion
	}
}
