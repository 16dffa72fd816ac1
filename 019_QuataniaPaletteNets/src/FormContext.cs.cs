/*
 * A borderless, always-on-top popup lists the read-only properties of either a junction or a link
 * in a two-column grid. Labels are translated through the TranslationManager, and numbers are
 * formatted with a fixed culture. The constructor builds the controls, applies the palette colors,
 * wires the handlers, translates the controls and then fills the grid. Callers must set cdpr
 * before the edit button is clicked, because Modifica_Click calls cdpr.PerformEdit with the form's
 * location and the form itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using acdb = Autodesk.AutoCAD.DatabaseServices;

using acApp = Autodesk.AutoCAD.ApplicationServices.Application;
using System.Globalization;

namespace Quatania.PaletteNets
{
    public class FormContext : Form
    {
        public CDPaletteReti cdpr;

        private CdJunction junc = null;
        private CdLink link = null;
        /// <summary>
        /// The constructor replaces this with "N" plus the requested digits, so the default applies
        /// only until then.
        /// </summary>
        string decMask = "N3";  // default number decimals
        /// <summary>
        /// A fixed en-US culture makes numbers print with a dot as the decimal separator whatever
        /// the user's locale is.
        /// </summary>
        CultureInfo ci = new CultureInfo("en-US");
        TranslationManager diz;

        private IContainer components = null;
        private Panel panel1;
        private Button b_modifica;
        private SplitContainer splitContainer1;
        private DataGridView dgv_prop;


        public FormContext(CdJunction _junc, CdLink _link, int _numdec, TranslationManager _diz)
        {

            InitializeComponent();

            junc = _junc;
            link = _link;
            // For example, _numdec 2 gives "N2", so 1234.5 prints as "1,234.50".
            decMask = "N" + _numdec.ToString();
            diz = _diz;

            panel1.BackColor = CDPaletteCommand.BgColor;
            dgv_prop.BackgroundColor = CDPaletteCommand.BgColor3;
            b_modifica.BackColor = CDPaletteCommand.BtColor;

            dgv_prop.DefaultCellStyle.BackColor = CDPaletteCommand.BgColor3;
            dgv_prop.DefaultCellStyle.ForeColor = Color.Black;
            b_modifica.ForeColor = Color.Black;

            dgv_prop.KeyDown += FormContext_KeyDown;
            this.dgv_prop.SelectionChanged += new System.EventHandler(this.Dgv_prop_SelectionChanged);

            b_modifica.Click += Modifica_Click;
            TranslateForm.Translate(this.Controls, diz);

            // Each row below is added with a label and a value, so the grid needs exactly two
            // columns before LoadProperties runs.
            dgv_prop.ColumnCount = 2;
            dgv_prop.Columns[0].Width = 150;

            LoadProperties();
        }

        #region Events
        /// <summary>
        /// Clearing the selection on every change keeps any row from staying highlighted.
        /// </summary>
        private void Dgv_prop_SelectionChanged(object sender, EventArgs e)
        {
            this.dgv_prop.ClearSelection();
        }

        private void Modifica_Click(object sender, EventArgs e)
        {
            cdpr.PerformEdit(new Point(this.Location.X, this.Location.Y), this);
        }

        private void FormContext_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Close();

        }
        #endregion

        #region MyRegion        

        /// <summary>
        /// A junction takes priority over a link, and if both are null the form closes itself.
        /// </summary>
        private void LoadProperties()
        {

            dgv_prop.Rows.Clear();


            if (junc != null) // fill data for junction
            {

                // A Tipo of 0 maps to the Pozzetto label, and any other value maps to Raccordo.
                string tipo = junc.Tipo == 0 ? diz.TrMsg( "Pozzetto" ): diz.TrMsg( "Raccordo" );

                dgv_prop.Rows.Add(diz.TrMsg("Nome"), junc.Nome);
                dgv_prop.Rows.Add(diz.TrMsg("Descrizione"), junc.Descrizione);
                dgv_prop.Rows.Add(diz.TrMsg("Quota testa [m]"), junc.Qt.ToString(decMask, ci));
                dgv_prop.Rows.Add(diz.TrMsg("Quota fondo [m]"), junc.Qf.ToString(decMask, ci));
                dgv_prop.Rows.Add(diz.TrMsg("Altezza [m]"), junc.H.ToString(decMask, ci));
                dgv_prop.Rows.Add(diz.TrMsg("Tipo"), tipo);
                dgv_prop.Rows.Add(diz.TrMsg("Materiale"), junc.Material);

                // The height fits seven rows plus 35 pixels for the button and border; with rows
                // of 22 pixels this gives 189.
                this.Height = 7 * dgv_prop.RowTemplate.Height + 35;

                return;
            }


            if (link != null) // fill data for link
            {

                dgv_prop.Rows.Add(diz.TrMsg("Nodo IN"), link.J_in);
                dgv_prop.Rows.Add(diz.TrMsg("Nodo OUt"), link.J_out);
                dgv_prop.Rows.Add(diz.TrMsg("Offset nodo IN"), link.OffsetIN.ToString(decMask, ci));
                dgv_prop.Rows.Add(diz.TrMsg("Offset nodo OUT"), link.OffsetOUT.ToString(decMask, ci));
                dgv_prop.Rows.Add(diz.TrMsg("Tipo linea"), link.TipoLinea);
                dgv_prop.Rows.Add(diz.TrMsg("Materiale"), link.Material);

                // Same formula as for a junction, but for the six link rows.
                this.Height = 6 * dgv_prop.RowTemplate.Height + 35;

                return;
            }


            this.Close();

        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid sits in the upper panel and the button in the fixed lower panel of a horizontal
        /// split; the constructor later overrides some of these colors.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.splitContainer1 = new SplitContainer();
            this.dgv_prop = new DataGridView();
            this.b_modifica = new Button();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.dgv_prop)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(300, 170);
            this.panel1.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.dgv_prop);
            this.splitContainer1.Panel2.Controls.Add(this.b_modifica);
            this.splitContainer1.Size = new Size(298, 168);
            this.splitContainer1.SplitterDistance = 139;
            this.splitContainer1.TabIndex = 2;
            // 
            // dgv_prop
            // 
            this.dgv_prop.AllowUserToAddRows = false;
            this.dgv_prop.AllowUserToDeleteRows = false;
            this.dgv_prop.AllowUserToResizeColumns = false;
            this.dgv_prop.AllowUserToResizeRows = false;
            this.dgv_prop.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_prop.BackgroundColor = Color.FromArgb(64, 64, 64);
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = Color.FromArgb(64, 64, 64);
            headerStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            headerStyle.ForeColor = Color.White;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dgv_prop.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgv_prop.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_prop.ColumnHeadersVisible = false;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = Color.FromArgb(64, 64, 64);
            cellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cellStyle.ForeColor = Color.WhiteSmoke;
            cellStyle.SelectionBackColor = SystemColors.Highlight;
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.dgv_prop.DefaultCellStyle = cellStyle;
            this.dgv_prop.Dock = DockStyle.Fill;
            this.dgv_prop.Location = new Point(0, 0);
            this.dgv_prop.MultiSelect = false;
            this.dgv_prop.Name = "dgv_prop";
            this.dgv_prop.ReadOnly = true;
            this.dgv_prop.RowHeadersVisible = false;
            this.dgv_prop.Size = new Size(298, 139);
            this.dgv_prop.TabIndex = 0;
            // 
            // b_modifica
            // 
            this.b_modifica.Dock = DockStyle.Fill;
            this.b_modifica.FlatStyle = FlatStyle.Flat;
            this.b_modifica.Location = new Point(0, 0);
            this.b_modifica.Name = "b_modifica";
            this.b_modifica.Size = new Size(298, 25);
            this.b_modifica.TabIndex = 1;
            this.b_modifica.Text = "Modifica Elemento";
            this.b_modifica.UseVisualStyleBackColor = true;
            // 
            // FormContext
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(64, 64, 64);
            this.ClientSize = new Size(300, 170);
            this.Controls.Add(this.panel1);
            this.ForeColor = Color.WhiteSmoke;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FormContext";
            this.ShowInTaskbar = false;
            this.Text = "FormContext";
            this.TopMost = true;
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)(this.dgv_prop)).EndInit();
            this.ResumeLayout(false);
        }

    }

}
