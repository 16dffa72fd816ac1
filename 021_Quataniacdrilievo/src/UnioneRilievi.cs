/*
 * A modal Windows Forms dialog that gathers options for merging another survey into the current
 * one. The caller passes the current survey's name through setData, shows the dialog, and after it
 * closes reads the chosen categories, the coordinate target and the file path from get-only
 * properties that mirror the controls. Labels are translated in the constructor once
 * InitializeComponent has created the controls. The browse handler refuses the current file, and
 * the closing handler keeps an OK close from going through until a file has been chosen.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Xml.XPath;

using Quatania.CDTranslatorMgd;


namespace Quatania.cdrilievo
{
	/// <summary>
	/// Descrizione di UnioneRilievi.
	/// </summary>
	public class UnioneRilievi : System.Windows.Forms.Form
	{
		#region Proprietà
		/// <summary>
		/// Each property reads its control directly and nothing is copied into fields, so a value
		/// is the control's state at the moment it is read.
		/// </summary>
		public bool StazioniLetture
		{
			get {return checkBoxStazioniLetture.Checked;}
		}
		public bool AllineamentiSquadri
		{
			get {return checkBoxAllineamentiSquadri.Checked;}
		}
		public bool GPS
		{
			get {return checkBoxGPS.Checked;}
		}
		public bool LivellazioneGeometrica
		{
			get {return checkBoxLivellazioneGeometrica.Checked;}
		}
		public bool PuntiNoti
		{
			get {return checkBoxPuntiNoti.Checked;}
		}
		public bool Poligonali
		{
			get {return checkBoxPoligonali.Checked;}
		}
		public bool Contorni
		{
			get {return checkBoxContorni.Checked;}
		}
		public bool Linee
		{
			get {return checkBoxLinee.Checked;}
		}
		public bool Coordinate
		{
			get {return checkBoxCoordinate.Checked;}
		}
		/// <summary>
		/// Unticking Coordinate only disables these radio buttons and leaves their Checked state as
		/// it was, so read them together with Coordinate.
		/// </summary>
		public bool InCoordinate
		{
			get {return radioButtonInCoordinate.Checked;}
		}
		public bool InPuntiNoti
		{
			get {return radioButtonInPuntiNoti.Checked;}
		}
		/// <summary>
		/// Empty until a file is picked in buttonRilievo_Click, because the text box is read-only
		/// and that handler is the only code here that writes it.
		/// </summary>
		public string RilievoDaImportare
		{
			get {return textBoxRilievoDaImportare.Text;}
		}
		#endregion

		#region Variabili Locali
		//dizionario per le stringhe
		private IDizionarioMgd _diz1 = IDizionarioFactoryMgd.getFactory().getDizionario("cdrilievo.dll");
		private System.Windows.Forms.CheckBox checkBoxStazioniLetture;
		private System.Windows.Forms.CheckBox checkBoxAllineamentiSquadri;
		private System.Windows.Forms.CheckBox checkBoxGPS;
		private System.Windows.Forms.CheckBox checkBoxLivellazioneGeometrica;
		private System.Windows.Forms.CheckBox checkBoxPuntiNoti;
		private System.Windows.Forms.CheckBox checkBoxPoligonali;
		private System.Windows.Forms.CheckBox checkBoxContorni;
		private System.Windows.Forms.CheckBox checkBoxLinee;
		private System.Windows.Forms.CheckBox checkBoxCoordinate;
		private System.Windows.Forms.RadioButton radioButtonInCoordinate;
		private System.Windows.Forms.RadioButton radioButtonInPuntiNoti;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.TextBox textBoxRilievoCorrente;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxRilievoDaImportare;
		private System.Windows.Forms.Button buttonRilievo;
    /// <summary>
    /// Variabile di progettazione necessaria.
    /// </summary>
    private System.ComponentModel.IContainer components;
		#endregion
    #region Costruzione
		/// <summary>
		/// Costruttore
		/// </summary>
		public UnioneRilievi()
		{
			//
			// Necessario per il supporto di Progettazione finestre.
			//
			InitializeComponent();

			// Must run after InitializeComponent, since it writes Text on controls that method
			// creates and replaces the designer's Italian texts.
			traduciStringhe();

		}
		/// <summary>
		/// traduce le stringhe
		/// </summary>
		void traduciStringhe()
		{
			// Each line passes the designer's Italian text to TrMsg and shows the result.
			// checkBoxGPS and buttonOk are not set here and keep their designer text.
			buttonCancel.Text = _diz1.TrMsg("Annulla");
			checkBoxAllineamentiSquadri.Text = _diz1.TrMsg("Allineamenti / Squadri");
			checkBoxContorni.Text = _diz1.TrMsg("Contorni");
			checkBoxCoordinate.Text = _diz1.TrMsg("Coordinate");
      checkBoxLinee.Text = _diz1.TrMsg("Linee");
			checkBoxLivellazioneGeometrica.Text = _diz1.TrMsg("Livellazione Geometrica");
      checkBoxPoligonali.Text = _diz1.TrMsg("Poligonali");
			checkBoxPuntiNoti.Text = _diz1.TrMsg("Punti Noti");
			checkBoxStazioniLetture.Text = _diz1.TrMsg("Stazioni / Letture");
      label1.Text = _diz1.TrMsg("Rilievo corrente:");
			label2.Text = _diz1.TrMsg("Rilievo da importare:");
			radioButtonInCoordinate.Text = _diz1.TrMsg("Coordinate");
      radioButtonInPuntiNoti.Text = _diz1.TrMsg ("Punti Noti");
			Text = _diz1.TrMsg("Unione Rilievi");
		}
		#endregion

    #region metodi pubblici
		/// <summary>
		/// inserisce i dati passati
		/// </summary>
		public void setData(string rilievoCorrente)
		{
			// Fills the box that buttonRilievo_Click compares against to refuse the same survey,
			// so call it before ShowDialog.
			textBoxRilievoCorrente.Text = rilievoCorrente;
		}
    #endregion

		#region gestione eventi 
		/// <summary>
		/// gestisce la selezione delle coordinate
		/// </summary>
		void checkBoxCoordinate_Click(object sender, System.EventArgs e)
		{
			if (checkBoxCoordinate.Checked)
			{
				radioButtonInCoordinate.Enabled = true;
        // Ticking Coordinate defaults the target to InCoordinate and clears InPuntiNoti, so
        // exactly one radio button is selected while they are enabled.
        radioButtonInCoordinate.Checked = true;
				radioButtonInPuntiNoti.Enabled = true;
				radioButtonInPuntiNoti.Checked = false;
			}
			else
			{
				radioButtonInCoordinate.Enabled = false;
				radioButtonInPuntiNoti.Enabled = false;
			}
		}
		/// <summary>
		/// gestisce la selezione del nome del file
		/// </summary>
		void buttonRilievo_Click(object sender, System.EventArgs e)
		{
			// definisce la finestra di dialogo
			OpenFileDialog dlg = new OpenFileDialog();
			// The filter string is translated too, so the translation must keep the label|pattern
			// pairs separated by pipes, as OpenFileDialog requires.
			dlg.Filter = _diz1.TrMsg("Rilievo (*.lll)|*.lll|Rilievo (*.xml)|*.xml");
			dlg.RestoreDirectory = true;

			// visualizza la finestra e aspetta la risposta
			if (dlg.ShowDialog() != DialogResult.OK)
				return;

			// The check below compares path strings exactly and case-sensitively, so "C:\a.lll"
			// and "c:\a.lll" count as different files.
			string percorso = dlg.FileName;

			// se il file non è quello corrente va bene
			if (percorso != textBoxRilievoCorrente.Text)
				textBoxRilievoDaImportare.Text = percorso;
			else
				MessageBox.Show(_diz1.TrMsg("Selezionare un altro rilievo."));
		}
		/// <summary>
		/// gestisce la chiusura della finestra
		/// </summary>
		void UnioneRilievi_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// DialogResult is already OK when buttonOk or Enter closes the form. Annulla, Escape
			// and the close box give Cancel and close without this check.
			if (DialogResult == DialogResult.OK && textBoxRilievoDaImportare.Text == "")
			{
				MessageBox.Show(_diz1.TrMsg("Inserire il nome del file da importare"));
				// Cancelling the close keeps the dialog open so the user can pick a file or press
				// Annulla.
				e.Cancel = true;
			}
		}
		#endregion

		#region chiusura
		/// <summary>
		/// Pulire le risorse in uso.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components holds components the designer creates and may be null. Child controls are
			// disposed by base.Dispose.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Codice generato da Progettazione Win Form
		/// <summary>
		/// Metodo necessario per il supporto di Progettazione. Non modificare
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UnioneRilievi));
			this.checkBoxStazioniLetture = new System.Windows.Forms.CheckBox();
			this.checkBoxAllineamentiSquadri = new System.Windows.Forms.CheckBox();
			this.checkBoxGPS = new System.Windows.Forms.CheckBox();
			this.checkBoxLivellazioneGeometrica = new System.Windows.Forms.CheckBox();
			this.checkBoxPuntiNoti = new System.Windows.Forms.CheckBox();
			this.checkBoxPoligonali = new System.Windows.Forms.CheckBox();
			this.checkBoxContorni = new System.Windows.Forms.CheckBox();
			this.checkBoxLinee = new System.Windows.Forms.CheckBox();
			this.checkBoxCoordinate = new System.Windows.Forms.CheckBox();
			this.radioButtonInCoordinate = new System.Windows.Forms.RadioButton();
			this.radioButtonInPuntiNoti = new System.Windows.Forms.RadioButton();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.textBoxRilievoCorrente = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxRilievoDaImportare = new System.Windows.Forms.TextBox();
			this.buttonRilievo = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// checkBoxStazioniLetture
			// 
			this.checkBoxStazioniLetture.AutoSize = true;
			this.checkBoxStazioniLetture.Location = new System.Drawing.Point(15, 85);
			this.checkBoxStazioniLetture.Name = "checkBoxStazioniLetture";
			this.checkBoxStazioniLetture.Size = new System.Drawing.Size(107, 17);
			this.checkBoxStazioniLetture.TabIndex = 0;
			this.checkBoxStazioniLetture.Text = "Stazioni / Letture";
			this.checkBoxStazioniLetture.UseVisualStyleBackColor = true;
			// 
			// checkBoxAllineamentiSquadri
			// 
			this.checkBoxAllineamentiSquadri.AutoSize = true;
			this.checkBoxAllineamentiSquadri.Location = new System.Drawing.Point(15, 108);
			this.checkBoxAllineamentiSquadri.Name = "checkBoxAllineamentiSquadri";
			this.checkBoxAllineamentiSquadri.Size = new System.Drawing.Size(129, 17);
			this.checkBoxAllineamentiSquadri.TabIndex = 1;
			this.checkBoxAllineamentiSquadri.Text = "Allineamenti / Squadri";
			this.checkBoxAllineamentiSquadri.UseVisualStyleBackColor = true;
			// 
			// checkBoxGPS
			// 
			this.checkBoxGPS.AutoSize = true;
			this.checkBoxGPS.Location = new System.Drawing.Point(15, 131);
			this.checkBoxGPS.Name = "checkBoxGPS";
			this.checkBoxGPS.Size = new System.Drawing.Size(48, 17);
			this.checkBoxGPS.TabIndex = 2;
			this.checkBoxGPS.Text = "GPS";
			this.checkBoxGPS.UseVisualStyleBackColor = true;
			// 
			// checkBoxLivellazioneGeometrica
			// 
			this.checkBoxLivellazioneGeometrica.AutoSize = true;
			this.checkBoxLivellazioneGeometrica.Location = new System.Drawing.Point(15, 154);
			this.checkBoxLivellazioneGeometrica.Name = "checkBoxLivellazioneGeometrica";
			this.checkBoxLivellazioneGeometrica.Size = new System.Drawing.Size(138, 17);
			this.checkBoxLivellazioneGeometrica.TabIndex = 3;
			this.checkBoxLivellazioneGeometrica.Text = "Livellazione Geometrica";
			this.checkBoxLivellazioneGeometrica.UseVisualStyleBackColor = true;
			// 
			// checkBoxPuntiNoti
			// 
			this.checkBoxPuntiNoti.AutoSize = true;
			this.checkBoxPuntiNoti.Location = new System.Drawing.Point(15, 177);
			this.checkBoxPuntiNoti.Name = "checkBoxPuntiNoti";
			this.checkBoxPuntiNoti.Size = new System.Drawing.Size(72, 17);
			this.checkBoxPuntiNoti.TabIndex = 4;
			this.checkBoxPuntiNoti.Text = "Punti Noti";
			this.checkBoxPuntiNoti.UseVisualStyleBackColor = true;
			// 
			// checkBoxPoligonali
			// 
			this.checkBoxPoligonali.AutoSize = true;
			this.checkBoxPoligonali.Location = new System.Drawing.Point(234, 85);
			this.checkBoxPoligonali.Name = "checkBoxPoligonali";
			this.checkBoxPoligonali.Size = new System.Drawing.Size(71, 17);
			this.checkBoxPoligonali.TabIndex = 5;
			this.checkBoxPoligonali.Text = "Poligonali";
			this.checkBoxPoligonali.UseVisualStyleBackColor = true;
			// 
			// checkBoxContorni
			// 
			this.checkBoxContorni.AutoSize = true;
			this.checkBoxContorni.Location = new System.Drawing.Point(234, 108);
			this.checkBoxContorni.Name = "checkBoxContorni";
			this.checkBoxContorni.Size = new System.Drawing.Size(65, 17);
			this.checkBoxContorni.TabIndex = 6;
			this.checkBoxContorni.Text = "Contorni";
			this.checkBoxContorni.UseVisualStyleBackColor = true;
			// 
			// checkBoxLinee
			// 
			this.checkBoxLinee.AutoSize = true;
			this.checkBoxLinee.Location = new System.Drawing.Point(234, 131);
			this.checkBoxLinee.Name = "checkBoxLinee";
			this.checkBoxLinee.Size = new System.Drawing.Size(52, 17);
			this.checkBoxLinee.TabIndex = 7;
			this.checkBoxLinee.Text = "Linee";
			this.checkBoxLinee.UseVisualStyleBackColor = true;
			// 
			// checkBoxCoordinate
			// 
			this.checkBoxCoordinate.AutoSize = true;
			this.checkBoxCoordinate.Location = new System.Drawing.Point(234, 154);
			this.checkBoxCoordinate.Name = "checkBoxCoordinate";
			this.checkBoxCoordinate.Size = new System.Drawing.Size(77, 17);
			this.checkBoxCoordinate.TabIndex = 8;
			this.checkBoxCoordinate.Text = "Coordinate";
			this.checkBoxCoordinate.UseVisualStyleBackColor = true;
			this.checkBoxCoordinate.Click += new System.EventHandler(this.checkBoxCoordinate_Click);
			// 
			// radioButtonInCoordinate
			// 
			this.radioButtonInCoordinate.AutoSize = true;
			this.radioButtonInCoordinate.Enabled = false;
			this.radioButtonInCoordinate.Location = new System.Drawing.Point(260, 178);
			this.radioButtonInCoordinate.Name = "radioButtonInCoordinate";
			this.radioButtonInCoordinate.Size = new System.Drawing.Size(76, 17);
			this.radioButtonInCoordinate.TabIndex = 9;
			this.radioButtonInCoordinate.TabStop = true;
			this.radioButtonInCoordinate.Text = "Coordinate";
			this.radioButtonInCoordinate.UseVisualStyleBackColor = true;
			// 
			// radioButtonInPuntiNoti
			// 
			this.radioButtonInPuntiNoti.AutoSize = true;
			this.radioButtonInPuntiNoti.Enabled = false;
			this.radioButtonInPuntiNoti.Location = new System.Drawing.Point(260, 201);
			this.radioButtonInPuntiNoti.Name = "radioButtonInPuntiNoti";
			this.radioButtonInPuntiNoti.Size = new System.Drawing.Size(71, 17);
			this.radioButtonInPuntiNoti.TabIndex = 10;
			this.radioButtonInPuntiNoti.TabStop = true;
			this.radioButtonInPuntiNoti.Text = "Punti Noti";
			this.radioButtonInPuntiNoti.UseVisualStyleBackColor = true;
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point(151, 243);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 11;
			this.buttonOk.Text = "Ok";
			this.buttonOk.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(232, 243);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 12;
			this.buttonCancel.Text = "Annulla";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// textBoxRilievoCorrente
			// 
			this.textBoxRilievoCorrente.Location = new System.Drawing.Point(120, 15);
			this.textBoxRilievoCorrente.Name = "textBoxRilievoCorrente";
			this.textBoxRilievoCorrente.ReadOnly = true;
			this.textBoxRilievoCorrente.Size = new System.Drawing.Size(298, 20);
			this.textBoxRilievoCorrente.TabIndex = 13;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(84, 13);
			this.label1.TabIndex = 14;
			this.label1.Text = "Rilievo corrente:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(103, 13);
			this.label2.TabIndex = 16;
			this.label2.Text = "Rilievo da importare:";
			// 
			// textBoxRilievoDaImportare
			// 
			this.textBoxRilievoDaImportare.Location = new System.Drawing.Point(120, 41);
			this.textBoxRilievoDaImportare.Name = "textBoxRilievoDaImportare";
			this.textBoxRilievoDaImportare.ReadOnly = true;
			this.textBoxRilievoDaImportare.Size = new System.Drawing.Size(298, 20);
			this.textBoxRilievoDaImportare.TabIndex = 15;
			// 
			// buttonRilievo
			// 
			this.buttonRilievo.Location = new System.Drawing.Point(424, 39);
			this.buttonRilievo.Name = "buttonRilievo";
			this.buttonRilievo.Size = new System.Drawing.Size(23, 23);
			this.buttonRilievo.TabIndex = 17;
			this.buttonRilievo.Text = "...";
			this.buttonRilievo.UseVisualStyleBackColor = true;
			this.buttonRilievo.Click += new System.EventHandler(this.buttonRilievo_Click);
			// 
			// UnioneRilievi
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(459, 276);
			this.Controls.Add(this.buttonRilievo);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxRilievoDaImportare);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBoxRilievoCorrente);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.radioButtonInPuntiNoti);
			this.Controls.Add(this.radioButtonInCoordinate);
			this.Controls.Add(this.checkBoxCoordinate);
			this.Controls.Add(this.checkBoxLinee);
			this.Controls.Add(this.checkBoxContorni);
			this.Controls.Add(this.checkBoxPoligonali);
			this.Controls.Add(this.checkBoxPuntiNoti);
			this.Controls.Add(this.checkBoxLivellazioneGeometrica);
			this.Controls.Add(this.checkBoxGPS);
			this.Controls.Add(this.checkBoxAllineamentiSquadri);
			this.Controls.Add(this.checkBoxStazioniLetture);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "UnioneRilievi";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Unione Rilievi";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UnioneRilievi_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
