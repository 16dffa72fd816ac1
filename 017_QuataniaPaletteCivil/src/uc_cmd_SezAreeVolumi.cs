/*
 * Shows six picture buttons in a two-column, three-row grid. Row by row they are dart and
 * areaglob, areasez and lineasez, then elsimid and calcvol. Each click forwards a fixed
 * newline-terminated command string to the host through LaunchCommandCallBack, which must be set
 * before the first click because the handlers invoke it unchecked. The constructor wires the
 * handlers, translates the labels once each with a blank first line, then passes every button to
 * ButtonHelper.Define.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
	public class uc_cmd_SezAreeVolumi : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// A null value here makes any button click throw NullReferenceException.
		/// </summary>
		public uc_cmd_SezAreeVolumi.LaunchCommandDelegate LaunchCommandCallBack;
		
		private System.Windows.Forms.TableLayoutPanel tbl_cmd;
		private System.Windows.Forms.Button b_dart;
		private System.Windows.Forms.Button b_areaglob;
		private System.Windows.Forms.Button b_elsimid;
		private System.Windows.Forms.Button b_calcvol;
		private System.Windows.Forms.Button b_areasez;
		private System.Windows.Forms.Button b_lineasez;

		#region costruttore
		public uc_cmd_SezAreeVolumi(TranslationManager diz)
		{
			//
			// Required for Windows Forms Designer support
			//
			InitializeComponent();

			b_areaglob.Click += new System.EventHandler(B_areaglob_Click);
			b_calcvol.Click += new System.EventHandler(B_calcvol_Click);
			b_dart.Click += new System.EventHandler(B_dart_Click);
			b_elsimid.Click += new System.EventHandler(B_elsimid_Click);
			b_areasez.Click += new System.EventHandler(B_areasez_Click);
			b_lineasez.Click += new System.EventHandler(B_lineasez_Click);
			
			// this.Controls holds only tbl_cmd, so this loop translates the table's own Text and
			// none of the button labels.
			foreach(Control c in this.Controls)
			{
				c.Text = diz.TrMsg(c.Text);
			}
			// Each button label passes through TrMsg exactly once, here. The "\n" prefix puts a
			// blank line above the text shown under the image.
			b_areaglob.Text = "\n" + diz.TrMsg(b_areaglob.Text);
			b_calcvol.Text = "\n" + diz.TrMsg(b_calcvol.Text);
			b_dart.Text = "\n" + diz.TrMsg(b_dart.Text);
			b_elsimid.Text = "\n" + diz.TrMsg(b_elsimid.Text);
			b_areasez.Text = "\n" + diz.TrMsg(b_areasez.Text);
			b_lineasez.Text = "\n" + diz.TrMsg(b_lineasez.Text);
			

			// This pass only calls ButtonHelper.Define and leaves the labels just set unchanged.
			foreach(Control c in tbl_cmd.Controls)
			{
				if(c is Button)
				{
					ButtonHelper.Define(c as Button);
				}
			}
		}
		#endregion

		#region Handlers

		private void B_lineasez_Click(object sender, EventArgs e)
		{
			// Each handler maps its button to one command name followed by a newline; b_lineasez
			// sends "lineasez\n".
			this.LaunchCommandCallBack("lineasez\n");
		}
		
		private void B_areasez_Click(object sender, EventArgs e)
		{
			this.LaunchCommandCallBack("areasez\n");
		}
		
		private void B_elsimid_Click(object sender, EventArgs e)
		{
			this.LaunchCommandCallBack("elsimid\n");
		}
		
		private void B_dart_Click(object sender, EventArgs e)
		{
			this.LaunchCommandCallBack("dart\n");
		}
		
		private void B_calcvol_Click(object sender, EventArgs e)
		{
			this.LaunchCommandCallBack("calcvol\n");
		}

		private void B_areaglob_Click(object sender, EventArgs e)
		{
			this.LaunchCommandCallBack("areaglob\n");
		}
		#endregion
		
		#region Delegates
		/// <summary>
		/// Host callbacks take one string: the command text including its trailing newline.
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
			this.b_dart = new System.Windows.Forms.Button();
			this.b_areaglob = new System.Windows.Forms.Button();
			this.b_elsimid = new System.Windows.Forms.Button();
			this.b_calcvol = new System.Windows.Forms.Button();
			this.b_areasez = new System.Windows.Forms.Button();
			this.b_lineasez = new System.Windows.Forms.Button();
			this.tbl_cmd.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbl_cmd
			// 
			this.tbl_cmd.ColumnCount = 2;
			this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tbl_cmd.Controls.Add(this.b_dart, 0, 0);
			this.tbl_cmd.Controls.Add(this.b_areaglob, 1, 0);
			this.tbl_cmd.Controls.Add(this.b_elsimid, 0, 2);
			this.tbl_cmd.Controls.Add(this.b_calcvol, 1, 2);
			this.tbl_cmd.Controls.Add(this.b_areasez, 0, 1);
			this.tbl_cmd.Controls.Add(this.b_lineasez, 1, 1);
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
			// b_dart
			// 
			this.b_dart.BackColor = System.Drawing.Color.White;
			this.b_dart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.b_dart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b_dart.ForeColor = System.Drawing.Color.Blue;
			this.b_dart.Image = global::Quatania.PaletteCivil.Properties.Resources.DART;
			this.b_dart.Location = new System.Drawing.Point(3, 3);
			this.b_dart.Name = "b_dart";
			this.b_dart.Size = new System.Drawing.Size(144, 64);
			this.b_dart.TabIndex = 0;
			this.b_dart.Text = "DEFINIZIONE ARTICOLI";
			this.b_dart.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.b_dart.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.b_dart.UseVisualStyleBackColor = true;
			// 
			// b_areaglob
			// 
			this.b_areaglob.BackColor = System.Drawing.Color.White;
			this.b_areaglob.Dock = System.Windows.Forms.DockStyle.Fill;
			this.b_areaglob.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b_areaglob.ForeColor = System.Drawing.Color.Blue;
			this.b_areaglob.Image = global::Quatania.PaletteCivil.Properties.Resources.AREAGLOB;
			this.b_areaglob.Location = new System.Drawing.Point(153, 3);
			this.b_areaglob.Name = "b_areaglob";
			this.b_areaglob.Size = new System.Drawing.Size(144, 64);
			this.b_areaglob.TabIndex = 1;
			this.b_areaglob.Text = "AREE e LUNGHEZZE";
			this.b_areaglob.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.b_areaglob.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.b_areaglob.UseVisualStyleBackColor = true;
			// 
			// b_elsimid
			// 
			this.b_elsimid.BackColor = System.Drawing.Color.White;
			this.b_elsimid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.b_elsimid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b_elsimid.ForeColor = System.Drawing.Color.FromArgb(192, 64, 0);
			this.b_elsimid.Image = global::Quatania.PaletteCivil.Properties.Resources.ATDISPEN;
			this.b_elsimid.Location = new System.Drawing.Point(3, 143);
			this.b_elsimid.Name = "b_elsimid";
			this.b_elsimid.Size = new System.Drawing.Size(144, 64);
			this.b_elsimid.TabIndex = 2;
			this.b_elsimid.Text = "TABELLA AREE";
			this.b_elsimid.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.b_elsimid.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.b_elsimid.UseVisualStyleBackColor = true;
			// 
			// b_calcvol
			// 
			this.b_calcvol.BackColor = System.Drawing.Color.White;
			this.b_calcvol.Dock = System.Windows.Forms.DockStyle.Fill;
			this.b_calcvol.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b_calcvol.ForeColor = System.Drawing.Color.FromArgb(192, 64, 0);
			this.b_calcvol.Image = global::Quatania.PaletteCivil.Properties.Resources.CALCVOL;
			this.b_calcvol.Location = new System.Drawing.Point(153, 143);
			this.b_calcvol.Name = "b_calcvol";
			this.b_calcvol.Size = new System.Drawing.Size(144, 64);
			this.b_calcvol.TabIndex = 3;
			this.b_calcvol.Text = "VOLUMI";
			this.b_calcvol.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.b_calcvol.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.b_calcvol.UseVisualStyleBackColor = true;
			// 
			// b_areasez
			// 
			this.b_areasez.Dock = System.Windows.Forms.DockStyle.Fill;
			this.b_areasez.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b_areasez.ForeColor = System.Drawing.Color.Blue;
			this.b_areasez.Image = global::Quatania.PaletteCivil.Properties.Resources.AREASEZ;
			this.b_areasez.Location = new System.Drawing.Point(3, 73);
			this.b_areasez.Name = "b_areasez";
			this.b_areasez.Size = new System.Drawing.Size(144, 64);
			this.b_areasez.TabIndex = 4;
			this.b_areasez.Text = "AREA SINGOLA";
			this.b_areasez.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.b_areasez.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.b_areasez.UseVisualStyleBackColor = true;
			// 
			// b_lineasez
			// 
			this.b_lineasez.Dock = System.Windows.Forms.DockStyle.Fill;
			this.b_lineasez.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b_lineasez.ForeColor = System.Drawing.Color.Blue;
			this.b_lineasez.Image = global::Quatania.PaletteCivil.Properties.Resources.LINEASEZ;
			this.b_lineasez.Location = new System.Drawing.Point(153, 73);
			this.b_lineasez.Name = "b_lineasez";
			this.b_lineasez.Size = new System.Drawing.Size(144, 64);
			this.b_lineasez.TabIndex = 5;
			this.b_lineasez.Text = "LINEA SINGOLA";
			this.b_lineasez.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.b_lineasez.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.b_lineasez.UseVisualStyleBackColor = true;
			// 
			// uc_cmd_SezAreeVolumi
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.tbl_cmd);
			this.Name = "uc_cmd_SezAreeVolumi";
			this.Size = new System.Drawing.Size(300, 210);
			this.tbl_cmd.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
