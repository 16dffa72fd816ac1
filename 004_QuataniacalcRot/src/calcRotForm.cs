/*
 * Shows a dialog whose tab pages are supplied from outside through addTab, with a chart docked in
 * the lower half of a split container and a toolbar that acts on the grid of the selected tab.
 * Each tab change enables toolbar buttons by page index, moves the Click handlers from the
 * previously wired grid to the grid on the new page, refreshes that grid and shows its creation
 * and modification dates. The two recompute buttons run a calculation on the tracciato object,
 * raise an event on it, refresh the current page's grids and ask calcRot to redraw the chart.
 * Labels are translated once through a dictionary after the controls are built.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Quatania.GenericForms;
using Quatania.CDChartControl;
using Quatania.CDGeometryMix;
using Quatania.CDChartElements;
using Quatania.ProjectManager;
using System.Drawing;
#endregion

namespace Quatania.calcRot
{
    public class CalcRotForm : Form
    {
        public bool cdChartControlLabels;
        /// <summary>
        /// Created in the constructor rather than in InitializeComponent, and docked to fill the
        /// lower panel of splitContainer1.
        /// </summary>
        public CDChartControl.CDChartControl cdChartControl1;
        private CDEngineeringMix.Tracciato.ITracciato tracciato;
        /// <summary>
        /// Grid whose methods are attached to the toolbar Click events; null until a page with
        /// index 1, 3, 4, 5 or 6 containing a grid is selected. It is kept so those handlers can be
        /// detached before new ones are attached, which stops one click from reaching several
        /// grids.
        /// </summary>
        public CDGridControl gridControlCurrent;
        public DatiTableEventArgs args;
        /// <summary>
        /// Used by the recompute handlers to redraw the chart after a recalculation.
        /// </summary>
        private calcRotCommand calcRot;
        private calcRotFormExitCode exitCode;
        /// <summary>
        /// Ok and Cancel both set this to None; how the form closes comes from each button's
        /// DialogResult.
        /// </summary>
        public calcRotFormExitCode ExitCode
        {
            get { return exitCode; }
            set { exitCode = value; }
        }
        public TabControl TabControl1
        {
            get { return tabControl1; }
        }

        /// <summary>
        /// InitializeComponent must run before the chart is added, because it creates
        /// splitContainer1, and before traduciStringhe, which reads the texts it assigns.
        /// </summary>
        public CalcRotForm(CDEngineeringMix.Tracciato.ITracciato _tracciato, calcRotCommand _calcRot)
        {

            calcRot = _calcRot;
            tracciato = _tracciato;
            InitializeComponent();
            cdChartControl1 = new CDChartControl.CDChartControl();
            splitContainer1.Panel2.Controls.Add(cdChartControl1);

            cdChartControl1.ChartColor = SystemColors.ButtonFace;
            cdChartControl1.ChartFont = new Font("Verdana", 6F);
            cdChartControl1.ChartScale = 1D;
            cdChartControl1.CurrentProg = 0D;
            cdChartControl1.CurrentProgColor = Color.Red;
            cdChartControl1.Dock = DockStyle.Fill;
            cdChartControl1.EndProg = 0D;
            cdChartControl1.GridColor = Color.Gray;
            cdChartControl1.IniProg = 0D;
            cdChartControl1.Legend = false;
            cdChartControl1.LegendWidth = 150;
            cdChartControl1.Location = new Point(0, 0);
            cdChartControl1.Margin = new Padding(4, 4, 4, 4);
            cdChartControl1.Name = "cdChartControl1";
            cdChartControl1.ResizeChart = true;
            cdChartControl1.Size = new Size(918, 171);
            cdChartControl1.TabIndex = 4;
            cdChartControl1.TextColor = Color.Black;
            cdChartControl1.Title = "";
            cdChartControl1.TitleColor = Color.Gray;
            cdChartControl1.TitleFont = new Font("Verdana", 10F);
            cdChartControl1.ToolTip = false;
            traduciStringhe();


            // Every toolbar button starts disabled and is enabled only by
            // CalcRotFormSelectedIndexChanged.
            Copia.Enabled = false;
            Incolla.Enabled = false;
            ImpostaPagina.Enabled = false;
            AnteprimaDiStampa.Enabled = false;
            Stampa.Enabled = false;
            RicalcolaAllargamenti.Enabled = false;
            RicalcolaRotazioni.Enabled = false;
            Personalizza.Enabled = false;
        }
        /// <summary>
        /// A field initializer, so the dictionary exists before the constructor body calls
        /// traduciStringhe.
        /// </summary>
        CDTranslatorMgd.IDizionarioMgd _diz1 = CDTranslatorMgd.IDizionarioFactoryMgd.getFactory().getDizionario("calcrot.dll");
        /// <summary>
        /// Each control's current text is the lookup key, so a second call would pass already
        /// translated text back as keys.
        /// </summary>
        void traduciStringhe()
        {

            Aiuto.Text = _diz1.TrMsg(Aiuto.Text);
            AnteprimaDiStampa.Text = _diz1.TrMsg(AnteprimaDiStampa.Text);
            Cancel.Text = _diz1.TrMsg(Cancel.Text);
            Copia.Text = _diz1.TrMsg(Copia.Text);
            ImpostaPagina.Text = _diz1.TrMsg(ImpostaPagina.Text);
            Incolla.Text = _diz1.TrMsg(Incolla.Text);
            Ok.Text = _diz1.TrMsg(Ok.Text);
            Personalizza.Text = _diz1.TrMsg(Personalizza.Text);
            RicalcolaAllargamenti.Text = _diz1.TrMsg(RicalcolaAllargamenti.Text);
            RicalcolaRotazioni.Text = _diz1.TrMsg(RicalcolaRotazioni.Text);
            Stampa.Text = _diz1.TrMsg(Stampa.Text);

            toolStripTab.Text = _diz1.TrMsg(toolStripTab.Text);
            foreach (ToolStripItem item in toolStripTab.Items)
            {
                item.Text = _diz1.TrMsg(item.Text);
            }
            Text = _diz1.TrMsg(Text);
        }
        /// <summary>
        /// Selection is reset to the first page after every addition.
        /// </summary>
        public void addTab(TabPage tab)
        {
            tabControl1.TabPages.Add(tab);
            tabControl1.SelectedIndex = 0;
        }
        /// <summary>
        /// Runs on every tab change, so the handler detach and attach below must stay paired.
        /// </summary>
        private void CalcRotFormSelectedIndexChanged(object sender, EventArgs e)
        {
            TabPage pd = tabControl1.TabPages[tabControl1.SelectedIndex];
            // Cleared first so a page without a grid shows no dates.
            DataCreazione.Text = "";
            DataModifica.Text = "";
            switch (TabControl1.SelectedIndex)
            {
                // Pages 0 and 2 get no clipboard, print or column buttons; every other index gets
                // all of them.
                case 0:
                case 2:
                    Copia.Enabled = false;
                    Incolla.Enabled = false;
                    ImpostaPagina.Enabled = false;
                    AnteprimaDiStampa.Enabled = false;
                    Stampa.Enabled = false;
                    Personalizza.Enabled = false;
                    break;
                default:
                    Copia.Enabled = true;
                    Incolla.Enabled = true;
                    ImpostaPagina.Enabled = true;
                    AnteprimaDiStampa.Enabled = true;
                    Stampa.Enabled = true;
                    Personalizza.Enabled = true;
                    break;
            }
            // Rotation recompute is offered only on page 3, widening recompute only on page 4.
            RicalcolaAllargamenti.Enabled = false;
            RicalcolaRotazioni.Enabled = false;
            switch (TabControl1.SelectedIndex)
            {
                case 3:
                    RicalcolaRotazioni.Enabled = true;
                    break;
                case 4:
                    RicalcolaAllargamenti.Enabled = true;
                    break;
            }
            // The exact type test skips controls derived from CDGridControl.
            foreach (Control c in pd.Controls)
            {
                if (c.GetType() == typeof(CDGridControl))
                {
                    // A newly built delegate with the same target and method equals the one added
                    // earlier, so each -= removes the earlier subscription. The Personalizza
                    // detach uses the same ColonneVisual test as the attach.
                    if (gridControlCurrent != null)
                    {
                        Copia.Click -= new EventHandler(gridControlCurrent.DataGridView1Copia);
                        Incolla.Click -= new EventHandler(gridControlCurrent.DataGridView1Incolla);
                        ImpostaPagina.Click -= new EventHandler(gridControlCurrent.DataGridView1ImpostaPagina);
                        AnteprimaDiStampa.Click -= new EventHandler(gridControlCurrent.DataGridView1AnteprimaDiStampa);
                        Stampa.Click -= new EventHandler(gridControlCurrent.DataGridView1Stampa);
                        if (gridControlCurrent.ColonneVisual.Count > 0)
                        {
                            Personalizza.Click -= new EventHandler(gridControlCurrent.DataGridView1ImpostazioneColonne);
                        }
                    }
                    CDGridControl g = ((CDGridControl)c);
                    g.aggiorna();
                    try
                    {
                        // Substring keeps the first ten characters of the date string. A failed
                        // cast or a shorter string throws, and the catch leaves only the
                        // translated label.
                        DataCreazione.Text = _diz1.TrMsg("Data creaz:") + ((Quatania.CDFoundationMix.Group.IGroup)g.DataTable).getDataCreazione().ToString().Substring(0, 10);
                    }
                    catch
                    {
                        DataCreazione.Text = _diz1.TrMsg("Data creaz:");
                    }
                    try
                    {
                        DataModifica.Text = _diz1.TrMsg("Data mod:") + ((Quatania.CDFoundationMix.Group.IGroup)g.DataTable).getDataModifica().ToString().Substring(0, 10);
                    }
                    catch
                    {
                        DataModifica.Text = _diz1.TrMsg("Data mod:");
                    }
                    // On pages 0 and 2 the grid is still refreshed and its dates shown, but no
                    // handlers are attached and gridControlCurrent keeps its previous grid.
                    switch (TabControl1.SelectedIndex)
                    {
                        case 1:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                            Copia.Click += new EventHandler(g.DataGridView1Copia);
                            Incolla.Click += new EventHandler(g.DataGridView1Incolla);
                            ImpostaPagina.Click += new EventHandler(g.DataGridView1ImpostaPagina);
                            AnteprimaDiStampa.Click += new EventHandler(g.DataGridView1AnteprimaDiStampa);
                            Stampa.Click += new EventHandler(g.DataGridView1Stampa);
                            // Personalizza is wired only when the grid has visible column
                            // settings. Otherwise it is disabled, overriding the default branch
                            // above.
                            if (g.ColonneVisual.Count > 0)
                            {
                                Personalizza.Click += new EventHandler(g.DataGridView1ImpostazioneColonne);
                            }
                            else
                            {
                                Personalizza.Enabled = false;
                            }
                            gridControlCurrent = ((CDGridControl)c);
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalcRotForm));
            this.Ok = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.Aiuto = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.toolStripTab = new System.Windows.Forms.ToolStrip();
            this.Copia = new System.Windows.Forms.ToolStripButton();
            this.Incolla = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ImpostaPagina = new System.Windows.Forms.ToolStripButton();
            this.AnteprimaDiStampa = new System.Windows.Forms.ToolStripButton();
            this.Stampa = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.RicalcolaRotazioni = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.RicalcolaAllargamenti = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.Personalizza = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.DataCreazione = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.DataModifica = new System.Windows.Forms.ToolStripLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.toolStripTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Ok
            // 
            this.Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Ok.Location = new System.Drawing.Point(536, 645);
            this.Ok.Name = "Ok";
            this.Ok.Size = new System.Drawing.Size(121, 23);
            this.Ok.TabIndex = 0;
            this.Ok.Text = "Ok";
            this.Ok.UseVisualStyleBackColor = true;
            this.Ok.Click += new System.EventHandler(this.Ok_Click);
            // 
            // Cancel
            // 
            this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(667, 645);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(121, 23);
            this.Cancel.TabIndex = 1;
            this.Cancel.Text = "Annulla";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // Aiuto
            // 
            this.Aiuto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Aiuto.Location = new System.Drawing.Point(798, 645);
            this.Aiuto.Name = "Aiuto";
            this.Aiuto.Size = new System.Drawing.Size(121, 23);
            this.Aiuto.TabIndex = 2;
            this.Aiuto.Text = "?";
            this.Aiuto.UseVisualStyleBackColor = true;
            this.Aiuto.Click += new System.EventHandler(this.Aiuto_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(918, 428);
            this.tabControl1.TabIndex = 5;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.CalcRotFormSelectedIndexChanged);
            // 
            // toolStripTab
            // 
            this.toolStripTab.AutoSize = false;
            this.toolStripTab.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Copia,
            this.Incolla,
            this.toolStripSeparator1,
            this.ImpostaPagina,
            this.AnteprimaDiStampa,
            this.Stampa,
            this.toolStripSeparator2,
            this.RicalcolaRotazioni,
            this.toolStripSeparator3,
            this.RicalcolaAllargamenti,
            this.toolStripSeparator4,
            this.Personalizza,
            this.toolStripSeparator5,
            this.DataCreazione,
            this.toolStripSeparator7,
            this.DataModifica});
            this.toolStripTab.Location = new System.Drawing.Point(0, 0);
            this.toolStripTab.Name = "toolStripTab";
            this.toolStripTab.Size = new System.Drawing.Size(922, 25);
            this.toolStripTab.TabIndex = 8;
            this.toolStripTab.Text = "toolStrip1";
            // 
            // Copia
            // 
            this.Copia.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Copia.Image = ((System.Drawing.Image)(resources.GetObject("Copia.Image")));
            this.Copia.ImageTransparentColor = System.Drawing.Color.Black;
            this.Copia.Name = "Copia";
            this.Copia.Size = new System.Drawing.Size(23, 22);
            this.Copia.Text = "Copia";
            // 
            // Incolla
            // 
            this.Incolla.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Incolla.Image = ((System.Drawing.Image)(resources.GetObject("Incolla.Image")));
            this.Incolla.ImageTransparentColor = System.Drawing.Color.Black;
            this.Incolla.Name = "Incolla";
            this.Incolla.Size = new System.Drawing.Size(23, 22);
            this.Incolla.Text = "Incolla";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // ImpostaPagina
            // 
            this.ImpostaPagina.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ImpostaPagina.Image = ((System.Drawing.Image)(resources.GetObject("ImpostaPagina.Image")));
            this.ImpostaPagina.ImageTransparentColor = System.Drawing.Color.Black;
            this.ImpostaPagina.Name = "ImpostaPagina";
            this.ImpostaPagina.Size = new System.Drawing.Size(23, 22);
            this.ImpostaPagina.Text = "Imposta pagina";
            // 
            // AnteprimaDiStampa
            // 
            this.AnteprimaDiStampa.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AnteprimaDiStampa.Image = ((System.Drawing.Image)(resources.GetObject("AnteprimaDiStampa.Image")));
            this.AnteprimaDiStampa.ImageTransparentColor = System.Drawing.Color.Black;
            this.AnteprimaDiStampa.Name = "AnteprimaDiStampa";
            this.AnteprimaDiStampa.Size = new System.Drawing.Size(23, 22);
            this.AnteprimaDiStampa.Text = "Anteprima di stampa";
            // 
            // Stampa
            // 
            this.Stampa.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Stampa.Image = ((System.Drawing.Image)(resources.GetObject("Stampa.Image")));
            this.Stampa.ImageTransparentColor = System.Drawing.Color.Black;
            this.Stampa.Name = "Stampa";
            this.Stampa.Size = new System.Drawing.Size(23, 22);
            this.Stampa.Text = "Stampa";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // RicalcolaRotazioni
            // 
            this.RicalcolaRotazioni.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.RicalcolaRotazioni.Image = ((System.Drawing.Image)(resources.GetObject("RicalcolaRotazioni.Image")));
            this.RicalcolaRotazioni.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RicalcolaRotazioni.Name = "RicalcolaRotazioni";
            this.RicalcolaRotazioni.Size = new System.Drawing.Size(110, 22);
            this.RicalcolaRotazioni.Text = "Ricalcola Rotazioni";
            this.RicalcolaRotazioni.Click += new System.EventHandler(this.RicalcolaRotazioni_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // RicalcolaAllargamenti
            // 
            this.RicalcolaAllargamenti.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.RicalcolaAllargamenti.Image = ((System.Drawing.Image)(resources.GetObject("RicalcolaAllargamenti.Image")));
            this.RicalcolaAllargamenti.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RicalcolaAllargamenti.Name = "RicalcolaAllargamenti";
            this.RicalcolaAllargamenti.Size = new System.Drawing.Size(129, 22);
            this.RicalcolaAllargamenti.Text = "Ricalcola Allargamenti";
            this.RicalcolaAllargamenti.Click += new System.EventHandler(this.RicalcolaAllargamenti_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // Personalizza
            // 
            this.Personalizza.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Personalizza.Image = ((System.Drawing.Image)(resources.GetObject("Personalizza.Image")));
            this.Personalizza.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Personalizza.Name = "Personalizza";
            this.Personalizza.Size = new System.Drawing.Size(108, 22);
            this.Personalizza.Text = "Impostaz. colonne";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // DataCreazione
            // 
            this.DataCreazione.Name = "DataCreazione";
            this.DataCreazione.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.DataCreazione.Size = new System.Drawing.Size(0, 22);
            this.DataCreazione.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // DataModifica
            // 
            this.DataModifica.Name = "DataModifica";
            this.DataModifica.Size = new System.Drawing.Size(0, 22);
            this.DataModifica.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Location = new System.Drawing.Point(0, 28);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tabControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.splitContainer1.Size = new System.Drawing.Size(922, 611);
            this.splitContainer1.SplitterDistance = 432;
            this.splitContainer1.TabIndex = 10;
            // 
            // CalcRotForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(922, 672);
            this.Controls.Add(this.toolStripTab);
            this.Controls.Add(this.Aiuto);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Ok);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(700, 600);
            this.Name = "CalcRotForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Calcolo Rotazioni e Andamento Cigli";
            this.toolStripTab.ResumeLayout(false);
            this.toolStripTab.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button Ok;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Button Aiuto;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.ToolStrip toolStripTab;
        private System.Windows.Forms.ToolStripButton RicalcolaRotazioni;
        private System.Windows.Forms.ToolStripButton Copia;
        private System.Windows.Forms.ToolStripButton Incolla;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton ImpostaPagina;
        private System.Windows.Forms.ToolStripButton AnteprimaDiStampa;
        private System.Windows.Forms.ToolStripButton Stampa;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton RicalcolaAllargamenti;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton Personalizza;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripLabel DataModifica;
        private System.Windows.Forms.ToolStripLabel DataCreazione;

        #endregion

        /// <summary>
        /// The form closes through the DialogResult set in InitializeComponent; this only resets
        /// ExitCode.
        /// </summary>
        private void Ok_Click(object sender, EventArgs e)
        {
            ExitCode = calcRotFormExitCode.None;
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            ExitCode = calcRotFormExitCode.None;
        }

        private void Aiuto_Click(object sender, EventArgs e)
        {
            // The argument is the product path and the help page name joined by a pipe and wrapped
            // in quotes so paths with spaces stay one argument.
            string commands = "\"" + CDProjectManager.Utils().GetCDPath() + "|Comando_Calcola_Rotazioni_e_Allargamenti_Calcrot_.htm\"";
            try
            {
                // Any failure to start the help program, such as a missing executable, is ignored
                // and the dialog stays open.
                System.Diagnostics.Process.Start(CDProjectManager.Utils().GetCDPath() + "cdhelp.exe", commands);
            }
            catch
            {
                // cdhelp.exe non trovato
            }
            return;
        }

        /// <summary>
        /// Without a tracciato nothing happens. Otherwise the same code goes to CalcolaContainer
        /// and to the event args, the grids on the current page are refreshed to show the new
        /// values, and the chart is redrawn last so it reflects them.
        /// </summary>
        private void RicalcolaRotazioni_Click(object sender, EventArgs e)
        {
            if (tracciato == null)
                return;
            tracciato.CalcolaContainer(1500, null);
            DatiTableEventArgs args1 = new DatiTableEventArgs(1500, null, null);
            tracciato.gestisciEvento(7000, 2, (EventArgs)args1);
            foreach (Control c in TabControl1.TabPages[TabControl1.SelectedIndex].Controls)
            {
                if (c.GetType() == typeof(CDGridControl))
                {
                    CDGridControl g = ((CDGridControl)c);
                    g.aggiorna();
                }
            }
            calcRot.drawChart();
        }

        /// <summary>
        /// Same sequence as RicalcolaRotazioni_Click, using code 1502 instead of 1500 for both the
        /// calculation and the event args.
        /// </summary>
        private void RicalcolaAllargamenti_Click(object sender, EventArgs e)
        {
            if (tracciato == null)
                return;
            tracciato.CalcolaContainer(1502, null);
            DatiTableEventArgs args1 = new DatiTableEventArgs(1502, null, null);
            tracciato.gestisciEvento(7000, 2, (EventArgs)args1);
            foreach (Control c in TabControl1.TabPages[TabControl1.SelectedIndex].Controls)
            {
                if (c.GetType() == typeof(CDGridControl))
                {
                    CDGridControl g = ((CDGridControl)c);
                    g.aggiorna();
                }
            }
            calcRot.drawChart();
        }
    }
}
