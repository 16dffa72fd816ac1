using DgvFilterPopup;

namespace Quatania.GenericForms
{
	partial class CDGridControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ContextMenuStrip DataGridView1MenuStrip;
        private System.Windows.Forms.ToolStripMenuItem DataGridView1MenuCopia;
        private System.Windows.Forms.ToolStripMenuItem DataGridView1MenuIncolla;
        private System.Windows.Forms.ToolStripMenuItem cancellaRigaToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem ImpostaPaginaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AnteprimaDiStampaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem StampaToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem impostazioneColonneToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem DataGridView1MenuNuovo;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem DataGridView1MenuInserisci;
		private System.Windows.Forms.ToolStripMenuItem variaToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem cancellaContenutiToolStripMenuItem;
		private CDDataGridView dataGridView1;
		private System.Windows.Forms.ToolStripMenuItem esportaInExcelToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;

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

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
        this.components = new System.ComponentModel.Container();
            this.DataGridView1MenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DataGridView1MenuNuovo = new System.Windows.Forms.ToolStripMenuItem();
            this.DataGridView1MenuInserisci = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.DataGridView1MenuCopia = new System.Windows.Forms.ToolStripMenuItem();
            this.DataGridView1MenuIncolla = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cancellaRigaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancellaContenutiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.variaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ImpostaPaginaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AnteprimaDiStampaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StampaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.impostazioneColonneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.esportaInExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridView1 = new Quatania.GenericForms.CDDataGridView();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.DataGridView1MenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // DataGridView1MenuStrip
            // 
            this.DataGridView1MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DataGridView1MenuNuovo,
            this.DataGridView1MenuInserisci,
            this.toolStripSeparator4,
            this.DataGridView1MenuCopia,
            this.DataGridView1MenuIncolla,
            this.toolStripSeparator1,
            this.cancellaRigaToolStripMenuItem,
            this.cancellaContenutiToolStripMenuItem,
            this.toolStripSeparator5,
            this.variaToolStripMenuItem,
            this.toolStripSeparator2,
            this.ImpostaPaginaToolStripMenuItem,
            this.AnteprimaDiStampaToolStripMenuItem,
            this.StampaToolStripMenuItem,
            this.toolStripSeparator6,
            this.esportaInExcelToolStripMenuItem,
            this.toolStripSeparator3,
            this.impostazioneColonneToolStripMenuItem});
            this.DataGridView1MenuStrip.Name = "DataGridView1MenuStrip";
            this.DataGridView1MenuStrip.Size = new System.Drawing.Size(203, 326);
            // 
            // DataGridView1MenuNuovo
            // 
            this.DataGridView1MenuNuovo.Name = "DataGridView1MenuNuovo";
            this.DataGridView1MenuNuovo.Size = new System.Drawing.Size(202, 22);
            this.DataGridView1MenuNuovo.Text = "Nuovo...";
            this.DataGridView1MenuNuovo.Click += new System.EventHandler(this.DataGridView1MenuNuovo_Click);
            // 
            // DataGridView1MenuInserisci
            // 
            this.DataGridView1MenuInserisci.Name = "DataGridView1MenuInserisci";
            this.DataGridView1MenuInserisci.Size = new System.Drawing.Size(202, 22);
            this.DataGridView1MenuInserisci.Text = "Inserisci";
            this.DataGridView1MenuInserisci.Click += new System.EventHandler(this.DataGridView1MenuInserisci_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(199, 6);
            // 
            // DataGridView1MenuCopia
            // 
            this.DataGridView1MenuCopia.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.DataGridView1MenuCopia.Name = "DataGridView1MenuCopia";
            this.DataGridView1MenuCopia.Size = new System.Drawing.Size(202, 22);
            this.DataGridView1MenuCopia.Text = "Copia";
            this.DataGridView1MenuCopia.Click += new System.EventHandler(this.DataGridView1Copia);
            // 
            // DataGridView1MenuIncolla
            // 
            this.DataGridView1MenuIncolla.Name = "DataGridView1MenuIncolla";
            this.DataGridView1MenuIncolla.Size = new System.Drawing.Size(202, 22);
            this.DataGridView1MenuIncolla.Text = "Incolla";
            this.DataGridView1MenuIncolla.Click += new System.EventHandler(this.DataGridView1Incolla);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(199, 6);
            // 
            // cancellaRigaToolStripMenuItem
            // 
            this.cancellaRigaToolStripMenuItem.Name = "cancellaRigaToolStripMenuItem";
            this.cancellaRigaToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.cancellaRigaToolStripMenuItem.Text = "Elimina righe";
            this.cancellaRigaToolStripMenuItem.Click += new System.EventHandler(this.DataGridView1CancellaRiga);
            // 
            // cancellaContenutiToolStripMenuItem
            // 
            this.cancellaContenutiToolStripMenuItem.Name = "cancellaContenutiToolStripMenuItem";
            this.cancellaContenutiToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.cancellaContenutiToolStripMenuItem.Text = "Elimina contenuti";
            this.cancellaContenutiToolStripMenuItem.Click += new System.EventHandler(this.cancellaContenutiToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(199, 6);
            // 
            // variaToolStripMenuItem
            // 
            this.variaToolStripMenuItem.Name = "variaToolStripMenuItem";
            this.variaToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.variaToolStripMenuItem.Text = "Varia...";
            this.variaToolStripMenuItem.Click += new System.EventHandler(this.variaToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(199, 6);
            // 
            // ImpostaPaginaToolStripMenuItem
            // 
            this.ImpostaPaginaToolStripMenuItem.Name = "ImpostaPaginaToolStripMenuItem";
            this.ImpostaPaginaToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.ImpostaPaginaToolStripMenuItem.Text = "Imposta pagina...";
            this.ImpostaPaginaToolStripMenuItem.Click += new System.EventHandler(this.DataGridView1ImpostaPagina);
            // 
            // AnteprimaDiStampaToolStripMenuItem
            // 
            this.AnteprimaDiStampaToolStripMenuItem.Name = "AnteprimaDiStampaToolStripMenuItem";
            this.AnteprimaDiStampaToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.AnteprimaDiStampaToolStripMenuItem.Text = "Anteprima di stampa";
            this.AnteprimaDiStampaToolStripMenuItem.Click += new System.EventHandler(this.DataGridView1AnteprimaDiStampa);
            // 
            // StampaToolStripMenuItem
            // 
            this.StampaToolStripMenuItem.Name = "StampaToolStripMenuItem";
            this.StampaToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.StampaToolStripMenuItem.Text = "Stampa...";
            this.StampaToolStripMenuItem.Click += new System.EventHandler(this.DataGridView1Stampa);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(199, 6);
            // 
            // impostazioneColonneToolStripMenuItem
            // 
            this.impostazioneColonneToolStripMenuItem.Enabled = false;
            this.impostazioneColonneToolStripMenuItem.Name = "impostazioneColonneToolStripMenuItem";
            this.impostazioneColonneToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.impostazioneColonneToolStripMenuItem.Text = "Impostazione Colonne...";
            this.impostazioneColonneToolStripMenuItem.Click += new System.EventHandler(this.DataGridView1ImpostazioneColonne);
            // 
            // esportaInExcelToolStripMenuItem
            // 
            this.esportaInExcelToolStripMenuItem.Name = "esportaInExcelToolStripMenuItem";
            this.esportaInExcelToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.esportaInExcelToolStripMenuItem.Text = "Esporta in Excel";
            this.esportaInExcelToolStripMenuItem.Click += new System.EventHandler(this.DataGridView1EsportaInExcel);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowDrop = true;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 25;
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView1.Size = new System.Drawing.Size(693, 296);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseClick);
            this.dataGridView1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);
            this.dataGridView1.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseMove);
            this.dataGridView1.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseUp);
            this.dataGridView1.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValidated);
            this.dataGridView1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView1_CellValidating);
            this.dataGridView1.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView1_ColumnDisplayIndexChanged);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_RowEnter);
            this.dataGridView1.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_UserAddedRow);
            this.dataGridView1.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_UserDeletedRow);
            this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(199, 6);
            // 
            // CDGridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView1);
            this.Name = "CDGridControl";
            this.Size = new System.Drawing.Size(693, 296);
            this.DataGridView1MenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
