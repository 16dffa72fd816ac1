/*
 * Modal dialog that lists the given sections by name and progressive, sorted by progressive, next
 * to a checklist of layers taken from the caller's list of (layer name, checked) pairs. The
 * constructor builds the controls, stores the inputs, hooks the handlers and fills both lists
 * through Init. Pressing OK writes each layer's checked state back into the caller's list object,
 * while Cancel leaves that list as it was. OrderSez pairs each section's name with its progressive
 * so the rows can be sorted.
 */
using Quatania.CDEngineeringMix.Sezione;
using Quatania.CDFoundationMix;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace TALVIVIO
{
	public class TestFormLoftSections : Form
	{
		List<ISezioneMgd> sezioni;
		/// <summary>
		/// Shared with the caller: B_ok_Click replaces entries in this same list, so the caller
		/// sees the choices after the dialog closes with OK.
		/// </summary>
		List<Tuple<string, bool>> layers;
		IDizionarioMgd diz;

		private System.ComponentModel.IContainer components;
		private SplitContainer splitContainer1;
		private Button b_ok;
		private Button b_cancel;
		private ListView lv_sez;
		private SplitContainer splitContainer2;
		private ListView lv_layers;
		CultureInfo ci = CultureInfo.CurrentCulture;

		public TestFormLoftSections(List<ISezioneMgd> _sezioni, List<Tuple<string, bool>> _layers, IDizionarioMgd _diz)
		{
			InitializeComponent();

			sezioni = _sezioni;
			layers = _layers;
			diz = _diz;

			lv_sez.DrawColumnHeader += Lv_sez_DrawColumnHeader;
			lv_sez.DrawItem += Lv_sez_DrawItem;
			lv_sez.DrawSubItem += Lv_sez_DrawSubItem;

			lv_layers.ColumnClick += Lv_layers_ColumnClick;

			b_ok.Click += B_ok_Click;

			// Init must run after InitializeComponent, because it adds columns and rows to list
			// views created there.
			Init();
		}

		private void B_ok_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem lvi in lv_layers.Items)
			{
				// Matches by layer name, so every entry with that name takes the row's state. A
				// new Tuple replaces the old one because tuple items are read-only.
				for (int i = 0; i < layers.Count; i++)
				{
					if (layers[i].Item1 == lvi.Text)
					{
						layers[i] = new Tuple<string, bool>(lvi.Text, lvi.Checked);
					}
				}
			}
		}

		private void Lv_sez_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			e.DrawBackground();
			e.DrawText();
		}

		private void Lv_sez_DrawItem(object sender, DrawListViewItemEventArgs e)
		{
			e.DrawBackground();
			e.DrawText();
		}

		private void Lv_layers_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Clicking any column header toggles all rows. With none checked, all become checked;
			// with one or more checked, all are cleared.
			if (lv_layers.CheckedItems.Count == 0)
			{
				foreach (ListViewItem item in lv_layers.Items)
				{
					item.Checked = true;
				}
			}
			else
			{
				foreach (ListViewItem item in lv_layers.Items)
				{
					item.Checked = false;
				}
			}
		}

		private void Lv_sez_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			e.Graphics.FillRectangle(Brushes.Yellow, e.Bounds);
			e.Graphics.DrawRectangle(Pens.Black, e.Bounds);
			e.Graphics.DrawString(e.Header.Text, new Font(new FontFamily("Microsoft Sans Serif"), 8.0f, FontStyle.Bold), Brushes.Black, e.Bounds);
		}

		void Init()
		{
			this.Text = diz.TrMsg("Oggetti 3D da Sezioni");

			lv_sez.Columns.Add("Nome", "Nome Sezione", 100);
			// The second column takes the rest of the width less a margin: with a width of 300 it
			// gets 300 - 100 - 10 = 190.
			lv_sez.Columns.Add("Prog", "Progressiva", lv_sez.Width - 100 - 10);

			List<OrderSez> temp = new List<OrderSez>();

			foreach (ISezioneMgd s in sezioni)
			{
				string nome = "";
				double prog = 0.0;
				DatoMgd d = new DatoMgd();
				((ICDObjectMgd)s).getDato((int)CDObjectDataKeyMgd.DATA_SECTION_NAME, d);
				nome = d.stringa;
				d = new DatoMgd();
				((ICDObjectMgd)s).getDato((int)CDObjectDataKeyMgd.DATA_SECTION_PROG, d);
				prog = d.reale;
				OrderSez os = new OrderSez(nome, prog);
				temp.Add(os);
			}

			// OrderBy is a stable sort, so sections with equal progressive keep their input order.
			foreach (OrderSez o in temp.OrderBy(t => t.prog))
			{
				ListViewItem item = new ListViewItem(o.nome);
				// Shows three decimals with group separators in the current culture, e.g. 1234.5
				// shows as 1,234.500 under en-US.
				item.SubItems.Add(o.prog.ToString("N3", ci));
				lv_sez.Items.Add(item);
			}

			lv_layers.Columns.Add("Layer", "Layer Sezioni", lv_layers.Width - 5);

			for (int i = 0; i < layers.Count; i++)
			{
				ListViewItem item = new ListViewItem(layers[i].Item1);
				item.Checked = layers[i].Item2;
				lv_layers.Items.Add(item);
			}

		}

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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.lv_sez = new System.Windows.Forms.ListView();
            this.lv_layers = new System.Windows.Forms.ListView();
            this.b_ok = new System.Windows.Forms.Button();
            this.b_cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.b_ok);
            this.splitContainer1.Panel2.Controls.Add(this.b_cancel);
            this.splitContainer1.Size = new System.Drawing.Size(484, 311);
            this.splitContainer1.SplitterDistance = 259;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.lv_sez);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.lv_layers);
            this.splitContainer2.Size = new System.Drawing.Size(484, 259);
            this.splitContainer2.SplitterDistance = 300;
            this.splitContainer2.TabIndex = 0;
            // 
            // lv_sez
            // 
            this.lv_sez.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lv_sez.FullRowSelect = true;
            this.lv_sez.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lv_sez.HideSelection = false;
            this.lv_sez.Location = new System.Drawing.Point(0, 0);
            this.lv_sez.MultiSelect = false;
            this.lv_sez.Name = "lv_sez";
            this.lv_sez.Size = new System.Drawing.Size(300, 259);
            this.lv_sez.TabIndex = 0;
            this.lv_sez.UseCompatibleStateImageBehavior = false;
            this.lv_sez.View = System.Windows.Forms.View.Details;
            // 
            // lv_layers
            // 
            this.lv_layers.CheckBoxes = true;
            this.lv_layers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lv_layers.HideSelection = false;
            this.lv_layers.Location = new System.Drawing.Point(0, 0);
            this.lv_layers.Name = "lv_layers";
            this.lv_layers.Size = new System.Drawing.Size(180, 259);
            this.lv_layers.TabIndex = 0;
            this.lv_layers.UseCompatibleStateImageBehavior = false;
            this.lv_layers.View = System.Windows.Forms.View.Details;
            // 
            // b_ok
            // 
            this.b_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.b_ok.Location = new System.Drawing.Point(316, 13);
            this.b_ok.Name = "b_ok";
            this.b_ok.Size = new System.Drawing.Size(75, 23);
            this.b_ok.TabIndex = 0;
            this.b_ok.Text = "OK";
            this.b_ok.UseVisualStyleBackColor = true;
            // 
            // b_cancel
            // 
            this.b_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancel.Location = new System.Drawing.Point(397, 13);
            this.b_cancel.Name = "b_cancel";
            this.b_cancel.Size = new System.Drawing.Size(75, 23);
            this.b_cancel.TabIndex = 0;
            this.b_cancel.Text = "Annulla";
            this.b_cancel.UseVisualStyleBackColor = true;
            // 
            // TestFormLoftSections
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 311);
            this.Controls.Add(this.splitContainer1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TestFormLoftSections";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormLoftSections";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        #endregion
    }

	public class OrderSez
	{
		public string nome;
		public double prog;

		public OrderSez(string _nome, double _prog)
		{
			nome = _nome;
			prog = _prog;
		}
	}
}
