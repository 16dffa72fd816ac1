/*
 * A read-only dialog that lists each entry of the given Calculate object's ListaTcQ as one grid
 * row showing its Formula, Tc and Q. The constructor builds the controls, stores the object and
 * then fills the grid once, so later changes to the list are not shown unless LoadGrid runs again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Rational
{
    public class ListTcQForm : Form
    {
        Calculate calc;
        private IContainer components;
        private DataGridView dgv_tcq;

        public ListTcQForm(Calculate _calc)
        {
            InitializeComponent();
            dgv_tcq.AllowUserToResizeRows = false;
            // LoadGrid reads calc.ListaTcQ, so calc must be assigned before the call.
            calc = _calc;
            LoadGrid();
        }

        private void LoadGrid()
        {
            //Add Columns
            this.dgv_tcq.Columns.Add("columnFormula", "Formula");
            this.dgv_tcq.Columns.Add("columnTc", "Tc [h]");
            this.dgv_tcq.Columns.Add("columnQ", "Q [mc/s]");


            //Set Column Width
            this.dgv_tcq.Columns[0].Width = 280;
            this.dgv_tcq.Columns[1].Width = 100;
            this.dgv_tcq.Columns[2].Width = 100;

            //Set Column data type
            this.dgv_tcq.Columns[0].ValueType = typeof(string);
            this.dgv_tcq.Columns[1].ValueType = typeof(string);
            this.dgv_tcq.Columns[2].ValueType = typeof(string);

            //Set Alignment
            this.dgv_tcq.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dgv_tcq.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.dgv_tcq.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dgv_tcq.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //Clear rows
            this.dgv_tcq.Rows.Clear();

            //add records
            if (calc.ListaTcQ.Count > 0)
                dgv_tcq.Rows.Add(calc.ListaTcQ.Count);
            // Rows are created in a single call first, so the indexer can address cells by row
            // number. The Count guard above is needed because Rows.Add rejects a count below one.
            for (int i = 0; i < calc.ListaTcQ.Count; i++)
            {
                dgv_tcq[0, i].Value = calc.ListaTcQ[i].Formula;

                dgv_tcq[1, i].Value = calc.ListaTcQ[i].Tc;
                dgv_tcq[2, i].Value = calc.ListaTcQ[i].Q;
            }

            //adjust to width
            dgv_tcq.AutoResizeColumns();

            //Adjust height
            if (calc.ListaTcQ.Count > 0)
            {
                // The rows share the grid's height less 20 pixels, using integer division. For
                // example, a height of 361 with 3 entries gives (361 - 20) / 3 = 113 pixels per
                // row.
                int height = (dgv_tcq.Height - 20) / calc.ListaTcQ.Count;
                foreach (DataGridViewRow row in dgv_tcq.Rows)
                    row.Height = height;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Turning off AllowUserToAddRows removes the blank new row, so the number of grid rows
        /// matches the list count.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ListTcQForm));
            this.dgv_tcq = new DataGridView();
            ((ISupportInitialize)(this.dgv_tcq)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv_tcq
            // 
            this.dgv_tcq.AllowUserToAddRows = false;
            this.dgv_tcq.AllowUserToDeleteRows = false;
            this.dgv_tcq.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_tcq.Dock = DockStyle.Fill;
            this.dgv_tcq.Location = new Point(0, 0);
            this.dgv_tcq.Name = "dgv_tcq";
            this.dgv_tcq.ReadOnly = true;
            this.dgv_tcq.Size = new Size(534, 361);
            this.dgv_tcq.TabIndex = 0;
            // 
            // ListTcQForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(534, 361);
            this.Controls.Add(this.dgv_tcq);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ListTcQForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Tc-Q";
            ((ISupportInitialize)(this.dgv_tcq)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
