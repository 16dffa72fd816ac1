// PCloaderForm.cs : Implementa la form del caricatore di modelli,
// 					 costruisce il modello e la lista dei modelli attualmente
//					 in gestione.

using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using WaitWnd;
using PointCloudModel;
using Quatania.CDTranslatorMgd;

namespace PointCloudForm
{
	public partial class CLoaderForm : System.Windows.Forms.Form
	{
		#region Variables

		/// <summary>
		/// Created in the Load handler, not in the constructor, so every button handler depends on
		/// the form having loaded first. Each handler asks it again for the models in memory
		/// through GetModelsInMemoryMgd instead of keeping its own copy, so the loader stays the
		/// single source of what is loaded.
		/// </summary>
		private PointCloudLoader.CLoader modelLoader;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Button button_LoadAsciiFile;
		private System.Windows.Forms.ListView listView_Models;
		/// <summary>
		/// Name of the row picked in the list. The delete, save, save-as, export and draw handlers
		/// match it by name against the loader's models. It is set to "" after a model is destroyed
		/// or when nothing is selected, and with "" none of those handlers finds a match, so they
		/// do nothing.
		/// </summary>
		private string selectedModel;
		/// <summary>
		/// Every user-visible string goes through TrMsg on this dictionary, so headers, tooltips
		/// and message boxes appear in the loaded language.
		/// </summary>
		private IDizionarioMgd diz;
		/// <summary>
		/// Built once in the constructor and reused. button_ExportFile_Click shows it before each
		/// export and closes it in its finally block.
		/// </summary>
		private WaitWndFun waitControl;
		private System.Windows.Forms.Button button_SaveAsciiFile;
        private System.Windows.Forms.Button button_WriteBinaryFileAs;
		private System.Windows.Forms.Button button_DeleteModel;
		private System.Windows.Forms.Button button_WriteBinaryFile;
		private System.Windows.Forms.Button button_DeleteAll;
		private System.Windows.Forms.Button button_LoadBinaryFile;
		private System.Windows.Forms.Button button_Ok;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.Button button_Help;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.Button button_Draw;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.Button button_CloudMerge;
		private System.Windows.Forms.CheckBox checkBox_saveBPC;
		/// <summary>
		/// Static, so the folder persists across instances of the form; it starts at the
		/// application folder. The binary load and merge handlers rewrite it, and the export dialog
		/// uses it as its starting folder.
		/// </summary>
		private static string lastOpenFilePath = System.Windows.Forms.Application.StartupPath;
		/// <summary>
		/// Fixed en-US culture, so elevations keep a dot as decimal separator and a comma as group
		/// separator whatever the system locale. For example, 1234.5 with "N3" shows as 1,234.500.
		/// </summary>
		private System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
		/// <summary>
		/// Static flag handed to InsertModelFromBinaryMgd when a binary file is loaded. It is reset
		/// from the persisted setting on each Load and then follows the check box.
		/// </summary>
		private static bool save_bpcOnLoad = true;
		
		#endregion

		#region Form_Designer_Code
		// Dispose della form
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout. The column order here (name, points, entity, BPC, min elevation, max
		/// elevation, path) must match the order in which Load and ReloadList add sub-items.
		/// StringTraduction overwrites the header texts set here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CLoaderForm));
			this.button_DeleteAll = new System.Windows.Forms.Button();
			this.button_Help = new System.Windows.Forms.Button();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.listView_Models = new System.Windows.Forms.ListView();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.button_Ok = new System.Windows.Forms.Button();
			this.button_Draw = new System.Windows.Forms.Button();
			this.button_LoadBinaryFile = new System.Windows.Forms.Button();
            this.button_DeleteModel = new System.Windows.Forms.Button();
            this.button_WriteBinaryFile = new System.Windows.Forms.Button();
            this.button_WriteBinaryFileAs = new System.Windows.Forms.Button();
            this.button_LoadAsciiFile = new System.Windows.Forms.Button();
            this.button_SaveAsciiFile = new System.Windows.Forms.Button();
            this.button_CloudMerge = new System.Windows.Forms.Button();
            this.checkBox_saveBPC = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // button_DeleteAll
            // 
            this.button_DeleteAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_DeleteAll.BackColor = System.Drawing.SystemColors.Control;
            this.button_DeleteAll.Enabled = false;
            this.button_DeleteAll.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_DeleteAll.Location = new System.Drawing.Point(638, 14);
            this.button_DeleteAll.Name = "button_DeleteAll";
            this.button_DeleteAll.Size = new System.Drawing.Size(34, 32);
            this.button_DeleteAll.TabIndex = 4;
            this.button_DeleteAll.TabStop = false;
            this.button_DeleteAll.Text = "ST";
            this.button_DeleteAll.UseVisualStyleBackColor = false;
            this.button_DeleteAll.Visible = false;
            this.button_DeleteAll.Click += new System.EventHandler(this.button_DeleteAll_Click);
            // 
            // button_Help
            // 
            this.button_Help.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_Help.BackColor = System.Drawing.SystemColors.Control;
            this.button_Help.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_Help.Location = new System.Drawing.Point(401, 289);
            this.button_Help.Name = "button_Help";
            this.button_Help.Size = new System.Drawing.Size(90, 27);
            this.button_Help.TabIndex = 7;
            this.button_Help.Text = "?";
            this.button_Help.UseVisualStyleBackColor = false;
            this.button_Help.Click += new System.EventHandler(this.button_Help_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Nome";
            this.columnHeader1.Width = 200;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Punti";
            this.columnHeader2.Width = 70;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Entita";
            this.columnHeader3.Width = 50;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "File BPC";
            this.columnHeader4.Width = 66;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Min. Elev.";
            this.columnHeader5.Width = 80;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Max. Elev.";
            this.columnHeader6.Width = 80;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Percorso";
            this.columnHeader7.Width = 300;
            // 
            // listView_Models
            // 
            this.listView_Models.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_Models.BackColor = System.Drawing.SystemColors.Window;
            this.listView_Models.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
            this.listView_Models.FullRowSelect = true;
            this.listView_Models.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView_Models.HideSelection = false;
            this.listView_Models.Location = new System.Drawing.Point(14, 65);
            this.listView_Models.MultiSelect = false;
            this.listView_Models.Name = "listView_Models";
            this.listView_Models.Size = new System.Drawing.Size(658, 172);
            this.listView_Models.TabIndex = 1;
            this.listView_Models.UseCompatibleStateImageBehavior = false;
            this.listView_Models.View = System.Windows.Forms.View.Details;
            this.listView_Models.SelectedIndexChanged += new System.EventHandler(this.listView_Models_SelectedIndexChanged);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_Cancel.BackColor = System.Drawing.SystemColors.Control;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_Cancel.Location = new System.Drawing.Point(300, 289);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(90, 27);
            this.button_Cancel.TabIndex = 21;
            this.button_Cancel.Text = "Annulla";
            this.button_Cancel.UseVisualStyleBackColor = false;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_Ok
            // 
            this.button_Ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_Ok.BackColor = System.Drawing.SystemColors.Control;
            this.button_Ok.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_Ok.Location = new System.Drawing.Point(201, 289);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(90, 27);
            this.button_Ok.TabIndex = 22;
            this.button_Ok.Text = "OK";
            this.button_Ok.UseVisualStyleBackColor = false;
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // button_Draw
            // 
            this.button_Draw.BackColor = System.Drawing.SystemColors.Control;
            this.button_Draw.Image = ((System.Drawing.Image)(resources.GetObject("button_Draw.Image")));
            this.button_Draw.Location = new System.Drawing.Point(257, 14);
            this.button_Draw.Name = "button_Draw";
            this.button_Draw.Size = new System.Drawing.Size(33, 32);
            this.button_Draw.TabIndex = 27;
            this.button_Draw.UseVisualStyleBackColor = false;
            this.button_Draw.Click += new System.EventHandler(this.button_Draw_Click);
            // 
            // button_LoadBinaryFile
            // 
            this.button_LoadBinaryFile.BackColor = System.Drawing.SystemColors.Control;
            this.button_LoadBinaryFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_LoadBinaryFile.Image = ((System.Drawing.Image)(resources.GetObject("button_LoadBinaryFile.Image")));
            this.button_LoadBinaryFile.Location = new System.Drawing.Point(14, 14);
            this.button_LoadBinaryFile.Name = "button_LoadBinaryFile";
            this.button_LoadBinaryFile.Size = new System.Drawing.Size(34, 32);
            this.button_LoadBinaryFile.TabIndex = 2;
            this.button_LoadBinaryFile.UseVisualStyleBackColor = false;
            this.button_LoadBinaryFile.Click += new System.EventHandler(this.button_LoadBinaryFile_Click);
            // 
            // button_DeleteModel
            // 
            this.button_DeleteModel.BackColor = System.Drawing.SystemColors.Control;
            this.button_DeleteModel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_DeleteModel.Image = ((System.Drawing.Image)(resources.GetObject("button_DeleteModel.Image")));
            this.button_DeleteModel.Location = new System.Drawing.Point(49, 14);
            this.button_DeleteModel.Name = "button_DeleteModel";
            this.button_DeleteModel.Size = new System.Drawing.Size(34, 32);
            this.button_DeleteModel.TabIndex = 3;
            this.button_DeleteModel.UseVisualStyleBackColor = false;
            this.button_DeleteModel.Click += new System.EventHandler(this.button_DeleteModel_Click);
            // 
            // button_WriteBinaryFile
            // 
            this.button_WriteBinaryFile.BackColor = System.Drawing.SystemColors.Control;
            this.button_WriteBinaryFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_WriteBinaryFile.Image = ((System.Drawing.Image)(resources.GetObject("button_WriteBinaryFile.Image")));
            this.button_WriteBinaryFile.Location = new System.Drawing.Point(84, 14);
            this.button_WriteBinaryFile.Name = "button_WriteBinaryFile";
            this.button_WriteBinaryFile.Size = new System.Drawing.Size(32, 32);
            this.button_WriteBinaryFile.TabIndex = 5;
            this.button_WriteBinaryFile.UseVisualStyleBackColor = false;
            this.button_WriteBinaryFile.Click += new System.EventHandler(this.button_WriteBinaryFile_Click);
            // 
            // button_WriteBinaryFileAs
            // 
            this.button_WriteBinaryFileAs.BackColor = System.Drawing.SystemColors.Control;
            this.button_WriteBinaryFileAs.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_WriteBinaryFileAs.Image = ((System.Drawing.Image)(resources.GetObject("button_WriteBinaryFileAs.Image")));
            this.button_WriteBinaryFileAs.Location = new System.Drawing.Point(118, 14);
            this.button_WriteBinaryFileAs.Name = "button_WriteBinaryFileAs";
            this.button_WriteBinaryFileAs.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.button_WriteBinaryFileAs.Size = new System.Drawing.Size(34, 32);
            this.button_WriteBinaryFileAs.TabIndex = 6;
            this.button_WriteBinaryFileAs.UseVisualStyleBackColor = false;
            this.button_WriteBinaryFileAs.Click += new System.EventHandler(this.button_WriteBinaryFileAs_Click);
            // 
            // button_LoadAsciiFile
            // 
            this.button_LoadAsciiFile.BackColor = System.Drawing.SystemColors.Control;
            this.button_LoadAsciiFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_LoadAsciiFile.Image = ((System.Drawing.Image)(resources.GetObject("button_LoadAsciiFile.Image")));
            this.button_LoadAsciiFile.Location = new System.Drawing.Point(152, 14);
            this.button_LoadAsciiFile.Name = "button_LoadAsciiFile";
            this.button_LoadAsciiFile.Size = new System.Drawing.Size(34, 32);
            this.button_LoadAsciiFile.TabIndex = 10;
            this.button_LoadAsciiFile.UseVisualStyleBackColor = false;
            this.button_LoadAsciiFile.Click += new System.EventHandler(this.button_LoadAsciiFile_Click);
            // 
            // button_SaveAsciiFile
            // 
            this.button_SaveAsciiFile.BackColor = System.Drawing.SystemColors.Control;
            this.button_SaveAsciiFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_SaveAsciiFile.Image = ((System.Drawing.Image)(resources.GetObject("button_SaveAsciiFile.Image")));
            this.button_SaveAsciiFile.Location = new System.Drawing.Point(187, 14);
            this.button_SaveAsciiFile.Name = "button_SaveAsciiFile";
            this.button_SaveAsciiFile.Size = new System.Drawing.Size(34, 32);
            this.button_SaveAsciiFile.TabIndex = 11;
            this.button_SaveAsciiFile.UseVisualStyleBackColor = false;
            this.button_SaveAsciiFile.Click += new System.EventHandler(this.button_ExportFile_Click);
            // 
            // button_CloudMerge
            // 
            this.button_CloudMerge.BackColor = System.Drawing.SystemColors.Control;
            this.button_CloudMerge.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button_CloudMerge.Font = new System.Drawing.Font("Microsoft Sans Serif", 5.910448F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_CloudMerge.Image = ((System.Drawing.Image)(resources.GetObject("button_CloudMerge.Image")));
            this.button_CloudMerge.Location = new System.Drawing.Point(222, 14);
            this.button_CloudMerge.Name = "button_CloudMerge";
            this.button_CloudMerge.Size = new System.Drawing.Size(34, 32);
            this.button_CloudMerge.TabIndex = 28;
            this.button_CloudMerge.UseVisualStyleBackColor = false;
            this.button_CloudMerge.Click += new System.EventHandler(this.Cloud_Merge_Click);
            // 
            // checkBox_saveBPC
            // 
            this.checkBox_saveBPC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox_saveBPC.Checked = true;
            this.checkBox_saveBPC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_saveBPC.Location = new System.Drawing.Point(14, 244);
            this.checkBox_saveBPC.Name = "checkBox_saveBPC";
            this.checkBox_saveBPC.Size = new System.Drawing.Size(795, 21);
            this.checkBox_saveBPC.TabIndex = 29;
            this.checkBox_saveBPC.Text = "Save BPC";
            this.checkBox_saveBPC.UseVisualStyleBackColor = false;
            this.checkBox_saveBPC.CheckedChanged += new System.EventHandler(this.saveBPC_CheckedChanged);
            // 
            // CLoaderForm
            // 
            this.AcceptButton = this.button_Ok;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(686, 327);
            this.Controls.Add(this.button_CloudMerge);
            this.Controls.Add(this.button_Draw);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.listView_Models);
            this.Controls.Add(this.button_LoadBinaryFile);
            this.Controls.Add(this.button_DeleteModel);
            this.Controls.Add(this.button_DeleteAll);
            this.Controls.Add(this.button_Help);
            this.Controls.Add(this.button_WriteBinaryFile);
            this.Controls.Add(this.button_WriteBinaryFileAs);
            this.Controls.Add(this.button_LoadAsciiFile);
            this.Controls.Add(this.button_SaveAsciiFile);
            this.Controls.Add(this.checkBox_saveBPC);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(360, 231);
            this.Name = "CLoaderForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Carica Nuvole Punti";
            this.Closed += new System.EventHandler(this.PointCloudDialogInterface_Closed);
            this.Load += new System.EventHandler(this.PointCloudDialogInterface_Load);
            this.ResumeLayout(false);
        }
		#endregion

		// Costruttore di classe.
		public CLoaderForm()
		{
			// Legge il dizionario 
			diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");

			// Inizializza la finestra da utilizzare per visualizzare l'attesa
			waitControl = new WaitWndFun(diz.TrMsg("Esportazione in corso..."), GIF_TYPE.RECYCLE,Color.White,Color.Black);

			// InitializeComponent must run before StringTraduction, because that method writes the
			// Text of controls created here. diz is read earlier because waitControl's message
			// also needs it.
			InitializeComponent();

			/////////
			// Traduzione delle stringhe non appartenenti a nessun dizionario di defaultClass
			/////////
			StringTraduction();
		}

		// Distruttore di classe
		~CLoaderForm()
		{
		}

		///////
		// StringTraduction
		///////
		private void StringTraduction()
		{
			// Replaces designer texts with dictionary translations; the lookup keys are the same
			// Italian strings the designer uses.
			columnHeader1.Text = diz.TrMsg("Nome");
			columnHeader2.Text = diz.TrMsg("Punti");
			columnHeader3.Text = diz.TrMsg("Entita");
			columnHeader4.Text = diz.TrMsg("File BPC");
			columnHeader5.Text = diz.TrMsg("Min. Elev.");
			columnHeader6.Text = diz.TrMsg("Max. Elev.");
			columnHeader7.Text = diz.TrMsg("Percorso");
			button_Cancel.Text = diz.TrMsg("Annulla");
			button_Ok.Text = diz.TrMsg("OK");
			checkBox_saveBPC.Text = diz.TrMsg("Scrivi BPC in lettura");
			this.Text = diz.TrMsg("Carica Nuvole Punti");
		}

		// Al caricamento della form inizializza la lista e la variabile 
		// di comunicazione interform
		private void PointCloudDialogInterface_Load(object sender, System.EventArgs e)
		{			
			// A fresh loader object is made each time the form loads; the models it reports come
			// from GetModelsInMemoryMgd.
			modelLoader = new PointCloudLoader.CLoader();
			
			// Caricamento della reference della form di tipo loaderForm in interforms
			CRunningFormReference.loaderForm = this;

			// Controlla se esiste un loaderThreadForm,
			// per determinare se il thread operante e' di caricamento
			if(CRunningFormReference.loaderThreadForm == null)
			{
				// The persisted setting overrides whatever the static flag held from an earlier
				// instance, and the loader is given the same value.
				save_bpcOnLoad = PointCloudForm.Properties.Settings.Default.check_SaveBpcOnLoad;
				modelLoader.SetDialogSaveBPC(save_bpcOnLoad);

				// A null result means there is nothing to show, and the list stays empty.
				ArrayList modelList = modelLoader.GetModelsInMemoryMgd();

				if(modelList != null)
				{
					foreach(CManagedModel model in modelList)
					{
						// Sub-items are added in column order: points, entity yes/no, BPC yes/no,
						// min and max elevation, path.
						ListViewItem itemModel = new ListViewItem(model.Name);
						itemModel.SubItems.Add(model.PointsNum.ToString());

						// Controlla la presenza di entita' custom del modello
						if(modelLoader.GetIsEntityMgd(model.Name) == 1)
							itemModel.SubItems.Add(diz.TrMsg("Si"));
						else 
							itemModel.SubItems.Add(diz.TrMsg("No"));

						// AutomaticSavedBPC   get the value if this point cloud 
						// was previuosly automatically loaded
						if (model.AutomaticSavedBPC == 1) itemModel.SubItems.Add(diz.TrMsg("Si"));
						else itemModel.SubItems.Add(diz.TrMsg("No"));

						// "N3" gives three decimals with grouping, using the en-US culture held in
						// ci.
						itemModel.SubItems.Add(model.MinElev.ToString("N3",ci));
						itemModel.SubItems.Add(model.MaxElev.ToString("N3",ci));
						itemModel.SubItems.Add(model.Path);
						listView_Models.Items.Add(itemModel);
					}
				}
			}
			else
			{
				// When a loader thread form is registered, the list is not filled and the action
				// buttons and check box are disabled. OK, Cancel and Help stay usable.
				ControlAbilitation(false);
			}
			
			// Mostra il tooltip per ogni controllo
			ToolTip toolTip = new ToolTip();
			// Delays are in milliseconds: a tip stays 5 s, appears after 1 s, and takes 0.5 s
			// between controls. ShowAlways shows tips even when the form is inactive.
			toolTip.AutoPopDelay = 5000;
			toolTip.InitialDelay = 1000;
			toolTip.ReshowDelay = 500;
			toolTip.ShowAlways = true;
			
			toolTip.SetToolTip(this.button_LoadBinaryFile, diz.TrMsg("Carica Modello"));
			toolTip.SetToolTip(this.button_DeleteModel, diz.TrMsg("Scarica Modello"));
            toolTip.SetToolTip(this.button_WriteBinaryFile, diz.TrMsg("Salva Modello"));
            toolTip.SetToolTip(this.button_WriteBinaryFileAs, diz.TrMsg("Salva Modello Come"));
            toolTip.SetToolTip(this.button_LoadAsciiFile, diz.TrMsg("Importa Modello Da File"));
            toolTip.SetToolTip(this.button_SaveAsciiFile, diz.TrMsg("Esporta Modello Su File"));
            toolTip.SetToolTip(this.button_Draw, diz.TrMsg("Disegna Modello"));
            toolTip.SetToolTip(this.button_CloudMerge, diz.TrMsg("Unisci Nuvole Punti"));
            toolTip.SetToolTip(this.checkBox_saveBPC, diz.TrMsg("Scrive file BPC quando importa un modello"));

            // Forces an immediate repaint so the filled list and state appear at once.
            this.Refresh();
		}

		// Alla chiusura della form azzera la variabile 
		// di comunicazione interform
		private void PointCloudDialogInterface_Closed(object sender, System.EventArgs e)
		{			
			// Clearing the shared reference tells other code reading CRunningFormReference that
			// this form is no longer open.
			CRunningFormReference.loaderForm = null;
		}

		// Funzione di abilitazione/disabilitazione di ogni controllo
		public void ControlAbilitation(bool abilitation)
		{
			// Toggles the same nine controls both ways. The list, OK, Cancel and Help are left
			// alone, and so is the hidden DeleteAll button.
			if(abilitation != true)
			{
                button_LoadBinaryFile.Enabled = false;
                button_DeleteModel.Enabled = false;
                button_WriteBinaryFile.Enabled = false;
                button_WriteBinaryFileAs.Enabled = false;
                button_LoadAsciiFile.Enabled = false;
                button_SaveAsciiFile.Enabled = false;
                button_CloudMerge.Enabled = false;
                button_Draw.Enabled = false;
                checkBox_saveBPC.Enabled = false;
			}
			else
			{
                button_LoadBinaryFile.Enabled = true;
                button_DeleteModel.Enabled = true;
                button_WriteBinaryFile.Enabled = true;
                button_WriteBinaryFileAs.Enabled = true;
                button_LoadAsciiFile.Enabled = true;
                button_SaveAsciiFile.Enabled = true;
                button_CloudMerge.Enabled = true;
                button_Draw.Enabled = true;
                checkBox_saveBPC.Enabled = true;
			}
		}
		
		// Funzione di ricarica elenco modelli
		public void ReloadList()
		{
			// Svuota l'elenco
			foreach(ListViewItem list_item in listView_Models.Items)
			{
				// The list is rebuilt from scratch from the loader after each change, so its rows
				// always mirror the loader's current models.
				listView_Models.Items.Remove(list_item);
			}

			// Ricarica l'elenco
			ArrayList modelList = modelLoader.GetModelsInMemoryMgd();

			if(modelList != null)
			{
				foreach(CManagedModel model in modelList)
				{
					// Same row layout as in the Load handler; both places must change together if
					// a column is added.
					ListViewItem itemModel = new ListViewItem(model.Name);
					itemModel.SubItems.Add(model.PointsNum.ToString());

					// Controlla la presenza di entita' custom del modello
					if(modelLoader.GetIsEntityMgd(model.Name) == 1)
						itemModel.SubItems.Add(diz.TrMsg("Si"));
					else 
						itemModel.SubItems.Add(diz.TrMsg("No"));
						
					// AutomaticSavedBPC   get the value if this point cloud  
					// was previuosly automatically loaded
                    if (model.AutomaticSavedBPC == 1) itemModel.SubItems.Add(diz.TrMsg("Sì"));
                    else itemModel.SubItems.Add(diz.TrMsg("No"));

					itemModel.SubItems.Add(model.MinElev.ToString("N3",ci));
					itemModel.SubItems.Add(model.MaxElev.ToString("N3",ci));
					itemModel.SubItems.Add(model.Path);
					listView_Models.Items.Add(itemModel);
				}
			}

			this.Refresh();
		}

		// Funzione apertura file binario
		private void button_LoadBinaryFile_Click(object sender, System.EventArgs e)
		{
			// The filter matches *.BPC first. CheckFileExists makes the dialog reject names that
			// do not exist.
			OpenFileDialog openBinary = new OpenFileDialog();
			openBinary.Filter = "Binary Files (*.bpc)|*.BPC|All files (*.*)|*.*" ;
			openBinary.CheckFileExists = true;
            openBinary.InitialDirectory = PointCloudForm.Properties.Settings.Default.last_folder;
			
			// Nome del modello 
			string modelName="";

			if(openBinary.ShowDialog() == DialogResult.OK)
			{
				// Prelevo il path del file selezionato
				// e imposto il path di default della save path
				string filePath = openBinary.FileName;
				
				// Prelevo il path del file selezionato
				// e imposto il path di default della save path
				modelName = filePath.Substring(filePath.LastIndexOf('\\'));
				// Worked example: filePath "C:\data\scan.bpc". Substring at the last '\' gives
				// "\scan.bpc", and dropping the first character gives "scan.bpc". The next line
				// removes 8+1 characters from the last '\', leaving "C:\data". The line after
				// strips four characters at the last '.', the dot plus a three-letter extension,
				// giving "scan".
				modelName = modelName.Remove(0,1);
				lastOpenFilePath = filePath.Remove(filePath.LastIndexOf('\\'),modelName.Length+1);
				modelName = modelName.Remove(modelName.LastIndexOf('.'),4);
                // The saved folder becomes the starting folder of later open, save-as and merge
                // dialogs, even across sessions.
                PointCloudForm.Properties.Settings.Default.last_folder = lastOpenFilePath;
                PointCloudForm.Properties.Settings.Default.Save();

				// Names are compared with the file name minus its extension. When a match is
				// found, confirming destroys the loaded model first, and cancelling aborts the
				// whole load.
				ArrayList modelList = modelLoader.GetModelsInMemoryMgd();

				// Controllo esistenza gia' in memoria del modello letto
				if(modelList != null)
				{
					foreach(CManagedModel model in modelList)
					{
						if(model.Name == modelName)
						{
							DialogResult resultOverwrite;								
							resultOverwrite = MessageBox.Show(diz.TrMsg("Il modello verra' sovrascritto! Continuare?"),
								diz.TrMsg("Manager Modelli"),MessageBoxButtons.OKCancel,MessageBoxIcon.Warning);
							if(resultOverwrite == DialogResult.OK)
							{
								modelLoader.DestroyModelByNameMgd(model.Name);
								ReloadList();
								selectedModel = "";
								break;
							}
							else return;
						}
					}
				}

				// Caricamento del modello
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					// The loader receives the model name and the folder separately, not the full
					// path. save_bpcOnLoad tells it whether to write a BPC on load.
					modelLoader.InsertModelFromBinaryMgd(modelName,lastOpenFilePath, save_bpcOnLoad);
					ReloadList();
				}
				finally
				{
					// The finally block restores the cursor even if loading throws; the exception
					// still propagates to the caller.
					Cursor.Current = Cursors.Default;
				}
			}
		}

		// Funzione di scaricamento del modello selezionato
		private void button_DeleteModel_Click(object sender, System.EventArgs e)
		{
			// Does nothing when no model name equals selectedModel. After the first match it
			// returns, whether or not the user confirmed.
			ArrayList modelList = modelLoader.GetModelsInMemoryMgd();

			if(modelList != null)
			{
				foreach(CManagedModel model in modelList)
				{
					if(model.Name == selectedModel)
					{
						DialogResult resultDelete;								
						resultDelete = MessageBox.Show(diz.TrMsg("Il modello selezionato verra' cancellato! Continuare?"),
							diz.TrMsg("Manager Modelli"),MessageBoxButtons.OKCancel,MessageBoxIcon.Warning);
						if(resultDelete == DialogResult.OK)
						{
							modelLoader.DestroyModelByNameMgd(model.Name);
							ReloadList();
							selectedModel = "";
						}
						return;
					}
				}
			}
		}

		// Distruzione di tutta la memoria occupata dal manager
		private void button_DeleteAll_Click(object sender, System.EventArgs e)
		{
			// The confirmation is asked before the list is checked. Cancelling returns on the
			// first model, so nothing is destroyed, and a null list destroys nothing.
			ArrayList modelList2 = modelLoader.GetModelsInMemoryMgd();

			DialogResult resultDelete;								
			resultDelete = MessageBox.Show(diz.TrMsg("Tutti i modelli verranno cancellati! Continuare?"),
				diz.TrMsg("Manager Modelli"),MessageBoxButtons.OKCancel,MessageBoxIcon.Warning);

			if(modelList2 != null)
			{
				foreach(CManagedModel model in modelList2)
				{
					if(resultDelete == DialogResult.OK)
					{
						modelLoader.DestroyModelByNameMgd(model.Name);
					}
					else return;
				}

				// The list is reloaded only once, after all models have been destroyed.
				ReloadList();
				selectedModel = "";
			}
		}

		// Funzione di salvataggio file binario del modello selezionato
		private void button_WriteBinaryFile_Click(object sender, System.EventArgs e)
		{
			ArrayList modelList = modelLoader.GetModelsInMemoryMgd();
			
			if(modelList != null)
			{
				foreach(CManagedModel model in modelList)
				{
					if(model.Name == selectedModel)
					{
						// Get the current value of AutomaticSavedBPC
						int automatic_saved_bpc_value = model.AutomaticSavedBPC;

						DialogResult resultOverwrite;
						resultOverwrite = MessageBox.Show(diz.TrMsg("Il file binario verra' sovrascritto! Continuare?"),
							diz.TrMsg("Manager Modelli"),MessageBoxButtons.OKCancel,MessageBoxIcon.Warning);
						if(resultOverwrite == DialogResult.OK)
						{
							try
							{
								Cursor.Current = Cursors.WaitCursor;
								// Writes the model to its own binary file, replacing it, only
								// after the user confirms.
								modelLoader.WriteBinaryMgd(model.Name);

								// If this point cloud was def loaded and 
								// you push on WriteBinaryFile you have to 
								// reload the list to allow the closing of the point cloud editor
								if (automatic_saved_bpc_value == 0) ReloadList();
							}
							finally
							{
								Cursor.Current = Cursors.Default;
							}
						}
						return;
					}
				}
			}
		}

		// Funzione di salvataggio file binario del modello selezionato
		private void button_WriteBinaryFileAs_Click(object sender, System.EventArgs e)
		{
			string filePath="";
			SaveFileDialog saveBinary = new SaveFileDialog();
			saveBinary.Filter = "Binary Files (*.bpc)|*.BPC|All files (*.*)|*.*" ;
			saveBinary.CheckFileExists = false;
            saveBinary.InitialDirectory = PointCloudForm.Properties.Settings.Default.last_folder;
			
			ArrayList modelList = modelLoader.GetModelsInMemoryMgd();

			if(modelList != null)
			{
				foreach(CManagedModel model in modelList)
				{
					// Because of && short-circuiting, the dialog opens only for a row whose name
					// equals selectedModel. The loop does not break after a match.
					if((model.Name == selectedModel) &&
						(saveBinary.ShowDialog() == DialogResult.OK))
					{
						try
						{
							Cursor.Current = Cursors.WaitCursor;
							filePath = saveBinary.FileName;
							// Unlike the binary load, the full chosen path is passed, and neither
							// lastOpenFilePath nor the saved folder is updated.
							modelLoader.WriteBinaryAsMgd(model.Name,filePath);
						}
						finally
						{
							Cursor.Current = Cursors.Default;
						}
					}
				}
			}
		}

		// Funzione di esportazione su file ascii
		private void button_ExportFile_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog saveAscii = new SaveFileDialog();
            // FilterIndex is 1-based: 1 is XYZ, 2 is PLY, 3 is LAS/LAZ. The branches below test
            // these indexes.
            saveAscii.Filter = "ASCII Files (*.xyz)|*.XYZ|PLY Files (*.ply)|*.PLY|LAS Files (*.las;*.laz)|*.LAS;*.LAZ";
			saveAscii.CheckFileExists = false;
			// Starts in lastOpenFilePath, not in the folder kept in settings.
			saveAscii.InitialDirectory = lastOpenFilePath;
			
			string filePath = "";
			// Starts true and becomes false only when the export call returns false or the PLY
			// options are cancelled. The finally block shows the success message only when it is
			// still true.
			bool return_value = true;

			// Ricerca del modello da esportare
			ArrayList modelList = modelLoader.GetModelsInMemoryMgd();

			if(modelList != null)
			{
				foreach(CManagedModel model in modelList)
				{
					if((model.Name == selectedModel) && 
						(saveAscii.ShowDialog() == DialogResult.OK))
					{
						try
						{
							filePath = saveAscii.FileName;

							#region NEZ
							// Opzione: XYZ
							if (saveAscii.FilterIndex == 1)
							{							
								// show the waitControl
								waitControl.Show();

								// export the point cloud
								return_value = modelLoader.WriteASCIIMgd(model.Name, filePath);
							}
							// Opzione: PLY
							else if (saveAscii.FilterIndex == 2)
							{
								// apertura del limb per prelevare le scelte dell'utente così come fatte su CIVIL 3D
								PointCloudForm.Loader_pc.PlyExportMessageBox plyExportForm = new PointCloudForm.Loader_pc.PlyExportMessageBox ();
								// On Cancel the flag is set false and the loop continues. The
								// finally block still runs, closing the wait window and skipping
								// the success message.
								if(plyExportForm.ShowDialog() == DialogResult.Cancel)
								{
									return_value = false;
									continue;
								}

								// get the user variables related to the click on OK button
								CLOUDFILE_ENUM_CODES_MGD.FILE_TYPES ply_file_otpion = (plyExportForm.IsBinary == false) ? CLOUDFILE_ENUM_CODES_MGD.FILE_TYPES.PLY_ASCII : CLOUDFILE_ENUM_CODES_MGD.FILE_TYPES.PLY_BINARY;

								// Two independent choices from the options dialog: binary versus
								// ASCII PLY, and Pixy-style versus common PLY layout. Both enums
								// are passed to the loader as ints.
								CLOUDFILE_ENUM_CODES_MGD.FILE_MODE ply_file_mode = (plyExportForm.IsPixyCompliant == false) ? CLOUDFILE_ENUM_CODES_MGD.FILE_MODE.COMMON_PLY : CLOUDFILE_ENUM_CODES_MGD.FILE_MODE.PIXY_PLY;

								// default coordinate precision
								int coordinate_precision = 4;
								// The dialog's precision is used only for ASCII PLY; binary PLY
								// keeps the default of 4. The LAS branch passes 0 for both mode
								// and precision.
								if (plyExportForm.IsBinary == false)
								{
									coordinate_precision = plyExportForm.CoordinatePrecision;
								}
								
								// show the waitControl
								waitControl.Show();

								// export the point cloud
								return_value = modelLoader.WriteFileCloudMgd ((int)ply_file_mode, (int)ply_file_otpion, 
									coordinate_precision, model.Name, filePath);
							}
							// Opzione: LAS
							else if (saveAscii.FilterIndex == 3)
							{
								// show the waitControl
								waitControl.Show();
								
								// Creation mode
								CLOUDFILE_ENUM_CODES_MGD.FILE_TYPES las_file_option = CLOUDFILE_ENUM_CODES_MGD.FILE_TYPES.LAS_NON_COMPRESSED;

								// export the point cloud
								return_value = modelLoader.WriteFileCloudMgd(0, (int)las_file_option,
								0, model.Name, filePath); // Coordinate precision is not relevant for las format
							}
							#endregion
						}
						finally
						{	
							// The wait window is closed on every path, including exceptions. A
							// false return from the loader gives no message here.
							waitControl.Close();

							// print the translated message to inform if the 
							// point cloud has been exported successfully or not
							if(return_value == true)
								MessageBox.Show(diz.TrMsg("Esportazione terminata!"),
								diz.TrMsg("Manager Modelli"),MessageBoxButtons.OK,MessageBoxIcon.Information);
						}
					}
				}
			}
		}

		// Variazione dell'indice di selezione nella listview
		private void listView_Models_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Highlighting is painted by hand. Rows still showing the highlight colour go back to
			// GhostWhite; red text is kept, and other text turns black.
			bool itemsSelected = false;
			ListView.SelectedListViewItemCollection items = listView_Models.SelectedItems;

			// Rimozione del colore di backGround su ogni elemento di listView
			foreach(ListViewItem item in listView_Models.Items)
			{
				if(item.BackColor == 
					Color.FromKnownColor(KnownColor.Highlight))
				{
					if(item.ForeColor == Color.Red)
					{
						item.BackColor = Color.GhostWhite;
						item.ForeColor = Color.Red;
					}
					else
					{
						item.BackColor = Color.GhostWhite;
						item.ForeColor = Color.Black;
					}
				}
			}

			// Colora gli elementi selezionati
			foreach(ListViewItem item in items)
			{					
				// Red text stays red when highlighted; other rows get white text on the highlight
				// colour.
				if(item.ForeColor == Color.Red)
				{
					item.BackColor = Color.FromKnownColor(KnownColor.Highlight);
					item.ForeColor = Color.Red;
				}
				else
				{
					item.BackColor = Color.FromKnownColor(KnownColor.Highlight);
					item.ForeColor = Color.White;
				}
				string selItem = item.SubItems[0].Text;
				selectedModel = selItem;
				itemsSelected = true;
				// Only the first selected item is used; MultiSelect is off, so there is at most
				// one.
				break;
			}

			if(itemsSelected == false)
			{
				// With no selection, the name is cleared so the action buttons match no model.
				selectedModel = "";
			}
		}

		// Disegna il modello selezionato
		private void button_Draw_Click(object sender, System.EventArgs e)
		{
			// Ricerca del modello da disegnare
			ArrayList modelList = modelLoader.GetModelsInMemoryMgd();

			if(modelList != null)
			{
				foreach(CManagedModel model in modelList)
				{
					if(model.Name == selectedModel)
					{
						Cursor.Current = Cursors.WaitCursor;
						// Asks the loader to create the entity for the selected model, then closes
						// the form.
						modelLoader.CreateCustomEntityMgd(selectedModel);
						Cursor.Current = Cursors.Default;
						this.Close();
						break;
					}
				}
			}
		}

		// Chiusura form con mantenimento in memoria del modello
		private void button_Ok_Click(object sender, System.EventArgs e)
		{
			// Neither OK nor Cancel calls the loader, so loaded models stay in memory. Cancel also
			// gets DialogResult.Cancel from its designer property.
			this.Close();
		}

		// Chiusura form
		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		// Funzione help della form
		private void button_Help_Click(object sender, System.EventArgs e)
		{
			// The help file is looked for in a Help folder beside this assembly. The topic name is
			// translated through the dictionary, so each language can point to its own page.
			string helpPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			helpPath = helpPath + "\\Help\\CDHelp.chm";
			Help.ShowHelp(this, helpPath, diz.TrMsg("Carica_Nuvole_Punti_cd_pcl_.htm"));		
		}

		// Unione delle nuvole di punti (NEZ)
		private void Cloud_Merge_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog saveBinaryMerge = new SaveFileDialog();
			saveBinaryMerge.Filter = "Binary Files (*.bpc)|*.BPC|All files (*.*)|*.*" ;
			saveBinaryMerge.CheckFileExists = false;
            saveBinaryMerge.InitialDirectory = PointCloudForm.Properties.Settings.Default.last_folder;

			ArrayList modelList = modelLoader.GetModelsInMemoryMgd();

			// Controlla la presenza di almeno due modelli nella list view
			if(modelList != null && modelList.Count > 1)
			{
				if(saveBinaryMerge.ShowDialog() == DialogResult.OK)
				{
					string filePath = saveBinaryMerge.FileName;
				
					// Prelevo il path del file selezionato
					// e imposto il path di default della save path
					string fileName = filePath.Substring(filePath.LastIndexOf('\\'));
					fileName = fileName.Remove(0,1);
					lastOpenFilePath = filePath.Remove(filePath.LastIndexOf('\\'),fileName.Length+1);
				
					try
					{
						Cursor.Current = Cursors.WaitCursor;
						// Which models are merged is decided by the loader. The resulting file is
						// not loaded into memory or added to the list.
						modelLoader.MergeBinaryMgd(lastOpenFilePath, fileName);
					}
					finally
					{
						Cursor.Current = Cursors.Default;
						// Being in finally, the completion message appears even if the merge
						// throws.
						MessageBox.Show(diz.TrMsg("Unione terminata"),
							diz.TrMsg("CIVIL Design"),MessageBoxButtons.OK,MessageBoxIcon.Information);
						//Il file di merge non viene caricato in memoria
					}
				}
			}
			else
				MessageBox.Show(diz.TrMsg("E' necessario caricare un numero di modelli maggiore di 1"),
					diz.TrMsg("CIVIL Design"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		// If you check this checkbox a BPC file will be written when a point cloud is imported
		private void saveBPC_CheckedChanged(object sender, System.EventArgs e)
		{
			// Updates only the static flag, which affects the next binary load in any instance.
			// The persisted setting is not written here.
			save_bpcOnLoad = checkBox_saveBPC.Checked;
		}
	}
}
