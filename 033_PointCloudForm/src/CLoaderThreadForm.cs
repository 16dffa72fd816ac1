/*
 * Shows a small dialog that imports one point cloud file on a background thread while a second
 * thread keeps a progress bar cycling. When the form loads, it registers itself in
 * CRunningFormReference, disables the main loader form, and starts both threads. The import thread
 * picks a CLoaderThread insert method from formatType, then uses Invoke to send the outcome to
 * Terminating on the UI thread. Terminating shows a message and closes the form on OK, and the
 * Closed handler re-enables the main form and reloads its list. The data-format setters must run
 * before the form is shown, because the import thread reads those fields.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using PointCloudLoaderThread;
using System.Collections.Generic;
using PointCloudManager;

namespace PointCloudForm
{
	public class CLoaderThreadForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created in the Load handler rather than the constructor; both the import thread and the
		/// abort cleanup use this same instance.
		/// </summary>
		private CLoaderThread modelLoaderThread;

		// INPUT FILE FORMAT
		private FormatType formatType;

		// THREAD OPERATIVI
		private System.Threading.Thread importationThread;
		/// <summary>
		/// Never ends on its own, because its loop is infinite; every path that stops the import
		/// calls Abort on it.
		/// </summary>
		private System.Threading.Thread progressThread;
		// Set on the UI thread when the import's own close (normal or error) runs.
		private bool importEnded;

		/// <summary>
		/// Picks the branch Terminating takes; only ABORT_CLOSE can return without closing the
		/// form.
		/// </summary>
		private enum FormCloseType
		{
			NORMAL_CLOSE,
			ABORT_CLOSE,
			ERROR_CLOSE
		}

		private Quatania.CDTranslatorMgd.IDizionarioMgd diz;

		/// <summary>
		/// Passed to every insert call; on abort it is also joined with asciiName to name the
		/// binary file to delete.
		/// </summary>
		private string asciiPath = "";
		private string asciiName = "";
		private bool checkSaveBpcOnLoad = true;

		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button_StopThread;
		private System.Windows.Forms.TextBox textBox_File;
		private System.Windows.Forms.TextBox textBox_Importation;
		private System.Windows.Forms.ProgressBar progressBar_Importation;

		/// <summary>
		/// Read only by the zfs branch of WorkerThread1.
		/// </summary>
		private Dizfs_namespaceMgd.IDizf idizf;

		/// <summary>
		/// Read only by the fls branch of WorkerThread1.
		/// </summary>
		private PCDataFormatMgd _dataFormat;
		/// <summary>
		/// Read only by the e57 branch; each entry with _inImport set to 1 is imported.
		/// </summary>
		private List<PCDataFormatMgd> _pcList;

		public void SetIdzf(Dizfs_namespaceMgd.IDizf id)
		{
			idizf = id;
		}

		public Dizfs_namespaceMgd.IDizf GetIdzf()
		{
			return idizf;
		}

		public void SetDataFormatE57(List<PCDataFormatMgd> pcList)
		{
			_pcList = pcList;
		}

		public void SetDataFormat(PCDataFormatMgd format)
		{ _dataFormat = format; }

		public PCDataFormatMgd GetDataFormat()
		{ return _dataFormat; }

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CLoaderThreadForm));
			this.button_StopThread = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_File = new System.Windows.Forms.TextBox();
			this.textBox_Importation = new System.Windows.Forms.TextBox();
			this.progressBar_Importation = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// button_StopThread
			// 
			this.button_StopThread.BackColor = System.Drawing.SystemColors.Control;
			this.button_StopThread.Location = new System.Drawing.Point(110, 96);
			this.button_StopThread.Name = "button_StopThread";
			this.button_StopThread.Size = new System.Drawing.Size(75, 23);
			this.button_StopThread.TabIndex = 2;
			this.button_StopThread.Text = "Annulla";
			this.button_StopThread.UseVisualStyleBackColor = false;
			this.button_StopThread.Click += new System.EventHandler(this.button_StopThread_Click);
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label1.Location = new System.Drawing.Point(9, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 13);
			this.label1.TabIndex = 7;
			this.label1.Text = "File :";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox_File
			// 
			this.textBox_File.BackColor = System.Drawing.SystemColors.Control;
			this.textBox_File.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox_File.ForeColor = System.Drawing.SystemColors.ControlText;
			this.textBox_File.Location = new System.Drawing.Point(48, 12);
			this.textBox_File.Name = "textBox_File";
			this.textBox_File.Size = new System.Drawing.Size(236, 13);
			this.textBox_File.TabIndex = 8;
			this.textBox_File.Text = "Nome File";
			// 
			// textBox_Importation
			// 
			this.textBox_Importation.BackColor = System.Drawing.SystemColors.Control;
			this.textBox_Importation.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox_Importation.ForeColor = System.Drawing.SystemColors.ControlText;
			this.textBox_Importation.Location = new System.Drawing.Point(12, 36);
			this.textBox_Importation.Name = "textBox_Importation";
			this.textBox_Importation.Size = new System.Drawing.Size(272, 13);
			this.textBox_Importation.TabIndex = 11;
			this.textBox_Importation.Text = "Importazione in corso!...";
			// 
			// progressBar_Importation
			// 
			this.progressBar_Importation.BackColor = System.Drawing.Color.Silver;
			this.progressBar_Importation.Location = new System.Drawing.Point(12, 60);
			this.progressBar_Importation.Maximum = 1000;
			this.progressBar_Importation.Name = "progressBar_Importation";
			this.progressBar_Importation.Size = new System.Drawing.Size(272, 16);
			this.progressBar_Importation.Step = 1;
			this.progressBar_Importation.TabIndex = 12;
			// 
			// CLoaderThreadForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(294, 132);
			this.ControlBox = false;
			this.Controls.Add(this.progressBar_Importation);
			this.Controls.Add(this.textBox_File);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox_Importation);
			this.Controls.Add(this.button_StopThread);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(150, 150);
			this.Name = "CLoaderThreadForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Importazione Nuvole Punti";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.ImportDialogInterface_Load);
			this.Closed += new System.EventHandler(this.ImportDialogInterface_Closed);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public CLoaderThreadForm()
		{
			// The dictionary must exist before StringTraduction runs, since that method reads it.
			diz = Quatania.CDTranslatorMgd.IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
			InitializeComponent();
			StringTraduction();
		}

		// Constructor
		public CLoaderThreadForm(string path,
								 string name,
								 bool saveBpcOnLoad,
								 FormatType format)
		{
			diz = Quatania.CDTranslatorMgd.IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
			InitializeComponent();
			StringTraduction();
			asciiPath = path;
			asciiName = name;
			checkSaveBpcOnLoad = saveBpcOnLoad;
			// Because the path, name and format are only set here, the parameterless constructor
			// leaves the path and name empty.
			formatType = format;
		}

		~CLoaderThreadForm()
		{

		}

		// TRADUCI STRINGHE
		void StringTraduction()
		{
			button_StopThread.Text = diz.TrMsg("Annulla");
			textBox_File.Text = diz.TrMsg("Nome File");
			textBox_Importation.Text = diz.TrMsg("Importazione in corso!...");

			this.Text = diz.TrMsg("Importazione Nuvole Punti");
		}

		private void ImportDialogInterface_Load(object sender, System.EventArgs e)
		{
			modelLoaderThread = new CLoaderThread();
			// Published so other forms can reach the running import dialog; the Closed handler
			// clears it again.
			CRunningFormReference.loaderThreadForm = this;

			if (CRunningFormReference.loaderForm != null)
			{
				// disabilito l'interfaccia del form principale
				CRunningFormReference.loaderForm.ControlAbilitation(false);
			}

			// NOME MODELLO
			textBox_File.Text = asciiName;
			textBox_Importation.Text = diz.TrMsg("Importazione in corso!...");

			// CREO I THREAD
			progressThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.WorkerThread2));
			// Both threads are created here, on each Load, so each dialog instance runs one
			// import.
			importationThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.WorkerThread1));

			// IMPOSTO PRIORITA'
			progressThread.Priority = System.Threading.ThreadPriority.Lowest;
			// Both priorities are below the UI thread's, so the dialog stays responsive while the
			// import runs.
			importationThread.Priority = System.Threading.ThreadPriority.BelowNormal;

			// LANCIO I THREAD
			progressThread.Start();
			importationThread.Start();
		}

		private void ImportDialogInterface_Closed(object sender, System.EventArgs e)
		{
			// Cleared before the main form is re-enabled, so that form no longer sees a running
			// import.
			CRunningFormReference.loaderThreadForm = null;

			if (CRunningFormReference.loaderForm != null)
			{
				// abilito l'interfaccia del form principale
				CRunningFormReference.loaderForm.ControlAbilitation(true);
				// Runs after every close path, including abort, so the list shows the models as
				// they are after the import.
				CRunningFormReference.loaderForm.ReloadList();
			}
		}

		private void button_StopThread_Click(object sender, System.EventArgs e)
		{
			// The Cancel button only opens the confirmation; the threads are stopped inside
			// Terminating.
			Terminating(FormCloseType.ABORT_CLOSE);
		}

		// DELEGATE CALLBACK

		// Set control property
		private delegate void SetControlPropertyCallback(Control oControl, string propName, object propValue);

		// Incrementa Barra Progressione
		private delegate void SetProgressBarCallback(Control oControl);

		// CHIUDE IL FORM
		private delegate void CloseFormCallback(Form oForm);

		// COMPONENTI THREAD
		private void SetControlProperty(Control oControl, string propName, object propValue)
		{
			// Calls from a worker thread are re-sent to the control's own thread, and the property
			// is then set on that thread.
			if (oControl.InvokeRequired)
			{
				SetControlPropertyCallback d = new SetControlPropertyCallback(SetControlProperty);
				oControl.Invoke(d, new object[] { oControl, propName, propValue });
			}
			else
			{
				System.Reflection.PropertyInfo[] myPropertyInfo;
				myPropertyInfo = oControl.GetType().GetProperties();

				for (int i = 0; i < myPropertyInfo.Length; i++)
				{
					// Matches the property name case-insensitively, so "text" sets Text; the first
					// match is set, and an unknown name changes nothing.
					if (myPropertyInfo[i].Name.ToUpper() == propName.ToUpper())
					{
						myPropertyInfo[i].SetValue(oControl, propValue, null);
						break;
					}
				}
			}
		}

		private void SetProgressBar(Control oControl)
		{
			if (oControl.InvokeRequired)
			{
				SetProgressBarCallback d = new SetProgressBarCallback(SetProgressBar);
				oControl.Invoke(d, new object[] { oControl });
			}
			else
			{
				((ProgressBar)oControl).PerformStep();

				// With Maximum 1000 and Step 1, the thousandth step reaches 1000 and resets the
				// value to 0, so the bar keeps cycling instead of showing real progress.
				if (((ProgressBar)oControl).Value == ((ProgressBar)oControl).Maximum)
				{
					((ProgressBar)oControl).Value = 0;
				}
			}
		}

		/// <summary>
		/// Lets a worker thread close the form; here Terminating already runs on the UI thread, so
		/// Close is called directly.
		/// </summary>
		private void CloseForm(Form oForm)
		{
			if (oForm.InvokeRequired)
			{
				CloseFormCallback d = new CloseFormCallback(CloseForm);
				oForm.Invoke(d, new object[] { oForm });
			}
			else
			{
				oForm.Close();
			}
		}

		private void WorkerThread1()
		{
			// Starts as success, so an unmatched format, or an e57 list with no entries flagged,
			// counts as a normal end.
			int try_InsertModel = 1;

			if (formatType == FormatType.xyz)
				try_InsertModel = modelLoaderThread.InsertModelFromASCIIMgd(this.asciiPath, this.asciiName, this.checkSaveBpcOnLoad);
			else if (formatType == FormatType.ply)
				try_InsertModel = modelLoaderThread.InsertModelFromPLYMgd(this.asciiPath, this.asciiName, this.checkSaveBpcOnLoad);
			else if (formatType == FormatType.zfs)
				try_InsertModel = modelLoaderThread.InsertModelFromZFSMgd(this.asciiPath, this.asciiName, this.checkSaveBpcOnLoad, idizf);
			else if (formatType == FormatType.las)
				try_InsertModel = modelLoaderThread.InsertModelFromLASMgd(this.asciiPath, this.asciiName, this.checkSaveBpcOnLoad);
			else if (formatType == FormatType.laz)
				try_InsertModel = modelLoaderThread.InsertModelFromLAZMgd(this.asciiPath, this.asciiName, this.checkSaveBpcOnLoad);
			else if (formatType == FormatType.fls)
				try_InsertModel = modelLoaderThread.InsertModelFromFLSMgd(this.asciiPath, this.asciiName, this.checkSaveBpcOnLoad, _dataFormat);
			else if (formatType == FormatType.e57)
			{
				// Every flagged cloud is inserted, but only the last insert's result decides
				// between normal and error close.
				for (int i = 0; i < _pcList.Count; i++)
				{
					if (_pcList[i]._inImport == 1)
						try_InsertModel = modelLoaderThread.InsertModelFromE57Mgd(this.asciiPath, this.asciiName, this.checkSaveBpcOnLoad, _pcList[i]);
				}
			}
			else if (formatType == FormatType.asc)
				try_InsertModel = modelLoaderThread.InsertModelFromASCMgd(this.asciiPath, this.asciiName, this.checkSaveBpcOnLoad);

			// Invoke blocks this thread until Terminating, including its message box, returns on
			// the UI thread.
			if (try_InsertModel == 1)
			{
				//fine importazione
				Invoke(new MethodInvoker(() => Terminating(FormCloseType.NORMAL_CLOSE)));
			}
			else
			{
				//importazione terminata con errore
				Invoke(new MethodInvoker(() => Terminating(FormCloseType.ERROR_CLOSE)));
			}
		}

		private void WorkerThread2()
		{
			while (true)
			{
				// A counting loop of ten million steps sets the refresh pace, so the bar's speed
				// depends on the processor.
				for (int i = 0; i < 10000000; i++)
				{
					// TIMER
				}

				// AGGIORNO PROGRESSBAR
				SetProgressBar(progressBar_Importation);
			}
		}

		/// <summary>
		/// Runs on the UI thread: the import thread hands it NORMAL_CLOSE and ERROR_CLOSE, so those
		/// message boxes are shown from the UI thread too. ABORT_CLOSE comes from the Cancel button.
		/// </summary>
		private void Terminating(FormCloseType closeType)
		{
			// CHIUDO FORM

			string message = "";
			string caption = "";
			DialogResult result = DialogResult.None;
			MessageBoxButtons buttons = MessageBoxButtons.OK;

			switch (closeType)
			{
				// This branch can run while the abort prompt is still open, because the modal
				// message box keeps processing Invoke calls.
				case FormCloseType.NORMAL_CLOSE:
					// A cancel prompt still open under this message then only closes the form: the
					// model reported here stays.
					importEnded = true;
					// FERMO THREAD PROGRESSIVO BARRA
					progressThread.Abort();
					// The progress thread was aborted above, so filling the bar here is not reset
					// by another step.
					SetControlProperty(textBox_Importation, "text", diz.TrMsg("Importazione terminata!"));
					SetControlProperty(progressBar_Importation, "value", progressBar_Importation.Maximum);

					message = diz.TrMsg("Importazione terminata!");
					caption = diz.TrMsg("Manager Modelli");

					result = MessageBox.Show(
						message,
						caption,
						buttons,
						MessageBoxIcon.Exclamation);
					break;

				case FormCloseType.ABORT_CLOSE:
					// MessageBox

					message = diz.TrMsg("Sospendere l'importazione?");
					caption = diz.TrMsg("Manager Modelli");

					buttons = MessageBoxButtons.OKCancel;

					result = MessageBox.Show(
						message,
						caption,
						buttons,
						MessageBoxIcon.Exclamation);

					// Skipped if the import already ended while the prompt was open; OK then only
					// closes the form.
					if (result == DialogResult.OK && !importEnded)
					{
						SetControlProperty(button_StopThread, "enabled", false);
						SetControlProperty(textBox_Importation, "text", diz.TrMsg("Importazione in sospensione!..."));
						SetControlProperty(progressBar_Importation, "value", progressBar_Importation.Maximum);

						progressThread.Abort();
						importationThread.Abort();
						// Join waits until the import thread has stopped, so the model is not
						// deleted while the insert is still writing it.
						importationThread.Join();

						// ELIMINO MODELLO IN CASO DI ANNULLAMENTO
						modelLoaderThread.DestroyModelByNameMgd(asciiName);
						// For example, a path of "dir" and a name of "scan" give "dir\scan".
						string modelBinaryFileName = asciiPath + "\\" + asciiName;
						modelLoaderThread.DestroyModelBinaryFileMgd(modelBinaryFileName);
					}
					else if (result == DialogResult.Cancel)
					{
						// Cancel keeps the import running and the form open.
						return;
					}
					break;

				case FormCloseType.ERROR_CLOSE:
					// Set for the same reason as in the normal branch, so a later abort
					// confirmation does not delete anything.
					importEnded = true;
					// FERMO THREAD PROGRESSIVO BARRA
					progressThread.Abort();
					SetControlProperty(textBox_Importation, "text", diz.TrMsg("Importazione terminata con errore!"));
					SetControlProperty(progressBar_Importation, "value", progressBar_Importation.Maximum);

					message = diz.TrMsg("Importazione terminata con errore!");
					caption = diz.TrMsg("Manager Modelli");

					result = MessageBox.Show(
						message,
						caption,
						buttons,
						MessageBoxIcon.Warning);

					break;
			}

			// All three branches reach here; only an OK answer closes the form and so triggers the
			// Closed handler.
			if (result == DialogResult.OK)
			{
				CloseForm(this);
			}
		}
	}
}
