/*
 * Shows a borderless dialog with one checkbox per layer entry and writes the user's choices back
 * into those entries. Each entry's array holds the layer name at index 0 and an integer flag at
 * index 1. Load fills the list in entry order, so the item at position i belongs to entry i.
 * Pressing OK sets each flag to 1 when its box is checked and 0 otherwise.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quatania.CADInterfaceMgd;

namespace CDProject3D
{
    public class FormLayScarpate : Form
    {
        /// <summary>
        /// Layer entries shown by Load and updated by B_ok_Click; the constructor argument replaces
        /// this initial empty instance.
        /// </summary>
        private CADDatoArrayMgd list = new CADDatoArrayMgd();

        public FormLayScarpate(CADDatoArrayMgd _list)
        {
            
            this.InitializeComponent();
            this.list = _list;
            this.Load += new EventHandler(this.FormLayScarpate_Load);
            this.lv_layers.View = View.Details;
            this.b_ok.Click += new EventHandler(this.B_ok_Click);
        }
        /// <summary>
        /// Matches items to entries by position, so it relies on Load having added exactly one item
        /// per entry in list order; the button's DialogResult of OK also ends a modal showing.
        /// </summary>
        private void B_ok_Click(object sender, EventArgs e)
        {
            int index = 0;
            foreach (ListViewItem item in lv_layers.Items)
            {
                bool check = item.Checked;
                var dato = this.list[index].GetArray();
                if (check)
                {
                    dato[1].Set((int)1);
                }
                else
                {
                    dato[1].Set((int)0);
                }

                index++;
            }
            
        }
        private void FormLayScarpate_Load(object sender, EventArgs e)
        {
            lv_layers.Columns.Add("layer", "Layer da estendere", lv_layers.Width-10, 
                HorizontalAlignment.Center,-1);
            for (int i = 0; i < this.list.GetCount(); i++)
            {
                var dato = list[i].GetArray();
                string name = dato[0].GetStringa();
                ListViewItem lest = lv_layers.Items.Add(name);
                // Any nonzero flag shows as checked, so a stored 2 is written back as 1 when OK is
                // pressed.
                lest.Checked = dato[1].GetIntero()!=0;
            }
            lv_layers.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);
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
            this.lv_layers = new System.Windows.Forms.ListView();
            this.b_ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lv_layers
            // 
            this.lv_layers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_layers.CheckBoxes = true;
            this.lv_layers.HideSelection = false;
            this.lv_layers.Location = new System.Drawing.Point(0, 0);
            this.lv_layers.Name = "lv_layers";
            this.lv_layers.Size = new System.Drawing.Size(225, 221);
            this.lv_layers.TabIndex = 0;
            this.lv_layers.UseCompatibleStateImageBehavior = false;
            // 
            // b_ok
            // 
            this.b_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.b_ok.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.b_ok.Location = new System.Drawing.Point(0, 222);
            this.b_ok.Name = "b_ok";
            this.b_ok.Size = new System.Drawing.Size(225, 28);
            this.b_ok.TabIndex = 1;
            this.b_ok.Text = "OK";
            this.b_ok.UseVisualStyleBackColor = true;
            // 
            // FormLayScarpate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(225, 250);
            this.Controls.Add(this.b_ok);
            this.Controls.Add(this.lv_layers);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLayScarpate";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Layers da estendere...";
            this.ResumeLayout(false);

        }

        #endregion

        private ListView lv_layers;
        private Button b_ok;
    }
}
