/*
 * Builds the whole import window in one method: it creates every control and lays them out in a
 * two-column table, with a button strip below and a status strip at the bottom, then attaches the
 * event handlers. The Start button picks one of three mode strings ("image", "DTM", "image + DTM")
 * from the two check boxes and passes it to RunProcess. The exit button asks both background
 * workers to cancel and then writes a report. The completion handler of dtmWorker resets the grid,
 * preview and buttons in one of three ways: cancelled, result true, or result false. Shared form
 * fields (hasLoadedFile, workDone, restoreBackup, backupFilePath, currentImage) decide which
 * branch each handler takes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace geimp;

public partial class GpsImgForm : Form
{
	/// <summary>
	/// Reassigns every control field and attaches handlers to the new instances, so the handlers
	/// below only ever see the controls created in this call.
	/// </summary>
	private void InitializeImportForm()
	{
		// Both styles stay empty until they are filled in further down and given to pointGrid as
		// its header style and default cell style.
		DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
		DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
		// The ToolTip is created with this container, so it is disposed together with it.
		components = new Container();
		imageOpenDialog = new OpenFileDialog();
		kmlDialog = new OpenFileDialog();
		imageSaveDialog = new SaveFileDialog();
		dtmWorker = new BackgroundWorker();
		Worker = new BackgroundWorker();
		toolTip = new ToolTip(components);
		mainLayout = new TableLayoutPanel();
		controlsPanel = new Panel();
		requirementsLabel = new Label();
		importModeLabel = new Label();
		ImageCheckBox = new CheckBox();
		DtmCheckBox = new CheckBox();
		gridLabel = new Label();
		gridComboBox = new ComboBox();
		imageLabel = new Label();
		imageTextBox = new TextBox();
		refreshButton = new Button();
		systemLabel = new Label();
		systemTextBox = new TextBox();
		exportButton = new Button();
		geoidLabel = new Label();
		geoidTextBox = new TextBox();
		importButton = new Button();
		CreateDtmButton = new Button();
		pointGrid = new DataGridView();
		pointColumn = new DataGridViewTextBoxColumn();
		longitudeColumn = new DataGridViewTextBoxColumn();
		latitudeColumn = new DataGridViewTextBoxColumn();
		altitudeColumn = new DataGridViewTextBoxColumn();
		buttonsPanel = new Panel();
		exitButton = new Button();
		helpButton = new Button();
		StartButton = new Button();
		cancelButton = new Button();
		imageGroupBox = new GroupBox();
		imageBox = new PictureBox();
		statusStrip = new StatusStrip();
		statusLabel = new ToolStripStatusLabel();
		statusSpacerLabel = new ToolStripStatusLabel();
		StatusProgressBar = new ToolStripProgressBar();
		// Layout stays suspended and initialization stays open until the matching ResumeLayout and
		// EndInit calls at the end, so setting each property does not trigger its own layout pass.
		mainLayout.SuspendLayout();
		controlsPanel.SuspendLayout();
		((ISupportInitialize)pointGrid).BeginInit();
		buttonsPanel.SuspendLayout();
		imageGroupBox.SuspendLayout();
		((ISupportInitialize)imageBox).BeginInit();
		statusStrip.SuspendLayout();
		SuspendLayout();

		// With several files allowed, the selection branch of CreateDtmButton counts FileNames,
		// and the image branch of Start checks FileNames.Length.
		imageOpenDialog.Multiselect = true;

		dtmWorker.WorkerSupportsCancellation = true;
		// Only one of three branches runs: cancelled, result true, or result false. When the run
		// was not cancelled, e.Result must be a boxed bool. If the worker ended with an exception,
		// reading e.Result rethrows it.
		dtmWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Cancelled)
			{
				// Column 0 holds the point names and is kept. Only the value columns from index 1
				// on are cleared.
				for (int row = 0; row < pointGrid.RowCount; row++)
				{
					for (int col = 1; col < pointGrid.ColumnCount; col++)
					{
						pointGrid[col, row].Value = null;
					}
				}
				// The backup is copied over the saved file with overwrite on. The copy sits
				// outside the try, so only a failure of the delete after it is caught and shown.
				if (restoreBackup)
				{
					File.Copy(backupFilePath.ToString(), imageSaveDialog.FileName, true);
					try
					{
						File.Delete(backupFilePath.ToString());
					}
					catch
					{
						MessageBox.Show(translator.TrMsg("Impossibile cancellare il file di backup:") + " " + backupFilePath.ToString() + ".\n" + translator.TrMsg("Il file risulta in uso da un altro programma.") + "\n" + ErrorDetailText + "\n", AppCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
				cancelButton.Enabled = false;
				cancelButton.Visible = false;
				UseWaitCursor = false;
				pointGrid.UseWaitCursor = false;
				// The button is enabled again only when a preview image is shown.
				if (imageBox.Image != null)
				{
					CreateDtmButton.Enabled = true;
				}
				statusLabel.Text = "Ready";
			}
			else if ((bool)e.Result)
			{
				// On success a leftover backup is no longer needed. If deleting it fails, a
				// message is shown and the rest of the branch still runs.
				if (backupFilePath != null)
				{
					try
					{
						File.Delete(backupFilePath.ToString());
					}
					catch
					{
						MessageBox.Show(translator.TrMsg("Impossibile cancellare il file:") + " " + backupFilePath.ToString() + ".\n" + translator.TrMsg("Il file risulta in uso da un altro programma.") + "\n" + translator.TrMsg("Chiudere il programma che sta utilizzando il file e ritentare."), AppCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
				ImageCheckBox.Enabled = true;
				// UpdateLayoutColumns is detached while the preview and height change, so it does
				// not run for each intermediate size. It is attached again below. The delete path
				// uses the same pattern.
				Resize -= UpdateLayoutColumns;
				imageTextBox.Text = ImagePath;
				LoadImage(ImagePath);
				imageTextBox.Enabled = true;
				imageLabel.Enabled = true;
				pointGrid.Enabled = true;
				pointGrid.Visible = true;
				// The form only grows back to originalHeight. This undoes the shrink made when the
				// grid is hidden in the delete path. A taller form is left as it is.
				if (Height < originalHeight)
				{
					Height = originalHeight;
				}
				Resize += UpdateLayoutColumns;
				UseWaitCursor = false;
				pointGrid.UseWaitCursor = false;
				// Lets pending paint and input messages run before the button is enabled again.
				Application.DoEvents();
				CreateDtmButton.Enabled = true;
				statusLabel.Text = "Ready";
			}
			else
			{
				// A false result clears the path and the preview and disables the grid, but leaves
				// its visibility unchanged.
				statusLabel.Text = "";
				imageTextBox.Text = "";
				LoadImage(null);
				pointGrid.Enabled = false;
				pointGrid.UseWaitCursor = false;
				UseWaitCursor = false;
			}
			// These lines run after every branch, so the main buttons come back whatever the
			// outcome.
			StatusProgressBar.Visible = false;
			exportButton.Enabled = true;
			StartButton.Enabled = true;
			importButton.Enabled = true;
			refreshButton.Enabled = true;
		};

		// Only cancellation is set up here for Worker. The exit handler calls CancelAsync on it.
		Worker.WorkerSupportsCancellation = true;

		mainLayout.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		// On the design width of 626, the 72/28 percent split gives about 451 and 175 pixels. That
		// fits controlsPanel (445 wide at x 3) and imageGroupBox (at x 454).
		mainLayout.ColumnCount = 2;
		mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 72.04473f));
		mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 27.95527f));
		mainLayout.Controls.Add(controlsPanel, 0, 0);
		mainLayout.Controls.Add(imageGroupBox, 1, 0);
		mainLayout.Controls.Add(buttonsPanel, 0, 1);
		mainLayout.Location = new Point(0, 0);
		mainLayout.Name = "tableLayoutPanel1";
		mainLayout.RowCount = 2;
		// Row 0 takes all remaining height. The fixed 30-pixel row holds buttonsPanel, which spans
		// both columns.
		mainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
		mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
		mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
		mainLayout.Size = new Size(626, 382);
		mainLayout.TabIndex = 37;

		controlsPanel.Controls.Add(requirementsLabel);
		controlsPanel.Controls.Add(importModeLabel);
		controlsPanel.Controls.Add(ImageCheckBox);
		controlsPanel.Controls.Add(DtmCheckBox);
		controlsPanel.Controls.Add(gridLabel);
		controlsPanel.Controls.Add(gridComboBox);
		controlsPanel.Controls.Add(imageLabel);
		controlsPanel.Controls.Add(imageTextBox);
		controlsPanel.Controls.Add(refreshButton);
		controlsPanel.Controls.Add(systemLabel);
		controlsPanel.Controls.Add(systemTextBox);
		controlsPanel.Controls.Add(exportButton);
		controlsPanel.Controls.Add(geoidLabel);
		controlsPanel.Controls.Add(geoidTextBox);
		controlsPanel.Controls.Add(importButton);
		controlsPanel.Controls.Add(CreateDtmButton);
		controlsPanel.Controls.Add(pointGrid);
		controlsPanel.Dock = DockStyle.Fill;
		controlsPanel.Location = new Point(3, 3);
		controlsPanel.Name = "panel2";
		controlsPanel.Size = new Size(445, 346);
		controlsPanel.TabIndex = 45;

		requirementsLabel.AutoSize = true;
		// An 11-pixel font, the same as the form font set at the end, so text size does not follow
		// the system DPI.
		requirementsLabel.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
		requirementsLabel.Location = new Point(3, 8);
		requirementsLabel.Name = "label2";
		requirementsLabel.Size = new Size(212, 13);
		requirementsLabel.TabIndex = 61;
		requirementsLabel.Text = "Requisiti: Google Earth 5.2, Windows XP, 7";

		importModeLabel.AutoSize = true;
		importModeLabel.Location = new Point(3, 181);
		importModeLabel.Name = "label6";
		importModeLabel.Size = new Size(111, 13);
		importModeLabel.TabIndex = 60;
		importModeLabel.Text = "Modalita' importazione";

		// Starts checked but disabled. It is enabled after a successful dtmWorker run, or after a
		// DTM run when currentImage is set. The delete path unchecks and disables it.
		ImageCheckBox.AutoSize = true;
		ImageCheckBox.Checked = true;
		ImageCheckBox.CheckState = CheckState.Checked;
		ImageCheckBox.Enabled = false;
		ImageCheckBox.Location = new Point(6, 200);
		ImageCheckBox.Name = "checkBoxImage";
		ImageCheckBox.Size = new Size(80, 17);
		ImageCheckBox.TabIndex = 57;
		ImageCheckBox.Text = "IMMAGINE";
		ImageCheckBox.UseVisualStyleBackColor = true;

		DtmCheckBox.AutoSize = true;
		DtmCheckBox.Location = new Point(188, 200);
		DtmCheckBox.Name = "checkBoxDTM";
		DtmCheckBox.Size = new Size(50, 17);
		DtmCheckBox.TabIndex = 58;
		DtmCheckBox.Text = "DTM";
		DtmCheckBox.UseVisualStyleBackColor = true;

		gridLabel.AutoSize = true;
		gridLabel.Location = new Point(244, 181);
		gridLabel.Margin = new Padding(3, 3, 0, 0);
		gridLabel.Name = "label5";
		gridLabel.Size = new Size(104, 13);
		gridLabel.TabIndex = 54;
		gridLabel.Text = "Definisci griglia DTM";

		gridComboBox.CausesValidation = false;
		// DropDownList allows only the six listed sizes. No item is selected here, so
		// SelectedIndex stays -1 until the user or other code picks one.
		gridComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		gridComboBox.FormattingEnabled = true;
		gridComboBox.Items.AddRange(new object[] { "9x9", "13x13", "17x17", "25x25", "33x33", "49x49" });
		gridComboBox.Location = new Point(247, 199);
		gridComboBox.Margin = new Padding(3, 3, 3, 0);
		gridComboBox.Name = "comboBox1";
		gridComboBox.Size = new Size(118, 21);
		gridComboBox.TabIndex = 53;

		imageLabel.AutoSize = true;
		imageLabel.Location = new Point(3, 30);
		imageLabel.Margin = new Padding(3, 3, 3, 0);
		imageLabel.Name = "label1";
		imageLabel.Size = new Size(52, 13);
		imageLabel.TabIndex = 39;
		imageLabel.Text = "Immagine";

		imageTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		imageTextBox.BackColor = SystemColors.Window;
		// Read-only and shown with the No cursor: the path is set by code, never typed.
		imageTextBox.Cursor = Cursors.No;
		imageTextBox.Enabled = false;
		imageTextBox.Location = new Point(6, 48);
		imageTextBox.Margin = new Padding(3, 3, 3, 0);
		imageTextBox.Name = "textBox1";
		imageTextBox.ReadOnly = true;
		imageTextBox.Size = new Size(359, 20);
		imageTextBox.TabIndex = 38;

		refreshButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		refreshButton.Location = new Point(272, 3);
		refreshButton.Name = "buttonLoad";
		refreshButton.Size = new Size(171, 23);
		refreshButton.TabIndex = 56;
		refreshButton.Text = "Acquisisci e salva immagine";
		refreshButton.UseVisualStyleBackColor = true;
		refreshButton.Click += ShowInfo;

		systemLabel.AutoSize = true;
		systemLabel.Location = new Point(3, 83);
		systemLabel.Name = "label3";
		systemLabel.Size = new Size(148, 13);
		systemLabel.TabIndex = 47;
		systemLabel.Text = "Sistema locale di destinazione";

		systemTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		systemTextBox.BackColor = SystemColors.Window;
		systemTextBox.Cursor = Cursors.No;
		systemTextBox.Location = new Point(6, 101);
		systemTextBox.Name = "textBox2";
		systemTextBox.ReadOnly = true;
		systemTextBox.Size = new Size(359, 20);
		systemTextBox.TabIndex = 46;
		systemTextBox.TabStop = false;

		exportButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		exportButton.Location = new Point(368, 99);
		exportButton.Name = "buttonSys";
		exportButton.Size = new Size(75, 23);
		exportButton.TabIndex = 50;
		exportButton.Text = "...";
		exportButton.UseVisualStyleBackColor = true;
		// The description is replaced only when requestSystemCoord returns true. Otherwise the old
		// text stays.
		exportButton.Click += delegate
		{
			if (requestSystemCoord())
			{
				systemTextBox.Clear();
				systemTextBox.Text = LocSysDescription;
			}
		};

		geoidLabel.AutoSize = true;
		geoidLabel.Location = new Point(3, 127);
		geoidLabel.Margin = new Padding(3, 3, 3, 0);
		geoidLabel.Name = "label4";
		geoidLabel.Size = new Size(114, 13);
		geoidLabel.TabIndex = 49;
		geoidLabel.Text = "Geoide di destinazione";

		geoidTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		geoidTextBox.BackColor = SystemColors.Window;
		geoidTextBox.Cursor = Cursors.No;
		geoidTextBox.Location = new Point(6, 146);
		geoidTextBox.Margin = new Padding(3, 3, 3, 0);
		geoidTextBox.Name = "textBox3";
		geoidTextBox.ReadOnly = true;
		geoidTextBox.Size = new Size(359, 20);
		geoidTextBox.TabIndex = 48;
		geoidTextBox.TabStop = false;

		importButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		importButton.Location = new Point(368, 144);
		importButton.Name = "buttonGeoid";
		importButton.Size = new Size(75, 23);
		importButton.TabIndex = 51;
		importButton.Text = "...";
		importButton.UseVisualStyleBackColor = true;
		importButton.Click += ResetGeoidText;

		CreateDtmButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		CreateDtmButton.Enabled = false;
		CreateDtmButton.Location = new Point(368, 46);
		CreateDtmButton.Margin = new Padding(0);
		CreateDtmButton.Name = "buttonDelete";
		CreateDtmButton.Size = new Size(75, 23);
		CreateDtmButton.TabIndex = 38;
		CreateDtmButton.Text = "Elimina";
		CreateDtmButton.UseVisualStyleBackColor = true;
		// Does two different jobs. When hasLoadedFile is set, it selects images and counts their
		// GPS data files. Otherwise it deletes the file named in imageTextBox.
		CreateDtmButton.Click += delegate
		{
			if (hasLoadedFile)
			{
				if (imageOpenDialog.ShowDialog() == DialogResult.OK)
				{
					string[] files = imageOpenDialog.FileNames;
					int imageCount = 0;
					int gpsCount = 0;
					// Each selected file counts as one image. It adds at most one to gpsCount,
					// when a .txt, .map or .mrf with the same base name exists in the same folder,
					// checked in that order. Example: a.jpg with a.txt and a.map, plus b.jpg with
					// none, gives 2 images and 1 GPS file, so the warning appears.
					for (int i = 0; i < files.Length; i++)
					{
						string file = files[i];
						imageCount++;
						string baseName = Path.GetFileNameWithoutExtension(file);
						// Paths are joined with a backslash, which matches the Windows separator.
						string txtPath = Path.GetDirectoryName(file) + "\\" + baseName + ".txt";
						string mapPath = Path.GetDirectoryName(file) + "\\" + baseName + ".map";
						string mrfPath = Path.GetDirectoryName(file) + "\\" + baseName + ".mrf";
						if (File.Exists(txtPath))
						{
							gpsCount++;
						}
						else if (File.Exists(mapPath))
						{
							gpsCount++;
						}
						else if (File.Exists(mrfPath))
						{
							gpsCount++;
						}
					}
					if (imageCount > gpsCount)
					{
						MessageBox.Show(translator.TrMsg("Attenzione! Per alcune immagini non esiste il file dati GPS relativo."), AppCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					imageLabel.Text = "- " + translator.TrMsg("Immagini selezionate:") + " " + imageCount.ToString() + "\n- " + translator.TrMsg("File dati GPS presenti:") + " " + gpsCount.ToString();
				}
				else
				{
					imageLabel.Text = "- " + translator.TrMsg("Immagini selezionate: 0");
				}
				// Returning here keeps the delete path below from ever running while hasLoadedFile
				// is set.
				return;
			}
			// The default button is No (Button2), and any answer other than Yes leaves the file
			// untouched.
			if (MessageBox.Show(translator.TrMsg("Il file:") + " " + imageTextBox.Text + " " + translator.TrMsg("verra' cancellato.") + "\n" + translator.TrMsg("Proseguire con la cancellazione?"), AppCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
			{
				return;
			}
			try
			{
				// The preview image is disposed before File.Delete runs on the path in
				// imageTextBox.
				if (currentImage != null)
				{
					currentImage.Dispose();
				}
				// Clears only the longitude, latitude and altitude cells, found by column Index,
				// and keeps the point names.
				for (int row = 0; row < pointGrid.RowCount; row++)
				{
					pointGrid[longitudeColumn.Index, row].Value = null;
					pointGrid[latitudeColumn.Index, row].Value = null;
					pointGrid[altitudeColumn.Index, row].Value = null;
				}
				ImageCheckBox.Checked = false;
				ImageCheckBox.Enabled = false;
				// Steps before this line have already run when the delete throws, so the grid is
				// cleared and the check box unchecked even if the file stays. The catch only shows
				// the exception message.
				File.Delete(imageTextBox.Text);
				imageTextBox.Text = null;
				imageTextBox.Enabled = false;
				imageLabel.Enabled = false;
				StartButton.Enabled = false;
				CreateDtmButton.Enabled = false;
				Resize -= UpdateLayoutColumns;
				pointGrid.Visible = false;
				// The form shrinks by the grid height while the grid is hidden. The success branch
				// of dtmWorker grows it back up to originalHeight.
				Height -= pointGrid.Height;
				LoadImage(null);
				Resize += UpdateLayoutColumns;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		};

		// Header text wraps inside the 30-pixel header row, while cell text stays on one line.
		headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
		headerStyle.BackColor = SystemColors.Control;
		headerStyle.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
		headerStyle.ForeColor = SystemColors.WindowText;
		headerStyle.SelectionBackColor = SystemColors.Control;
		headerStyle.SelectionForeColor = SystemColors.WindowText;
		headerStyle.WrapMode = DataGridViewTriState.True;

		cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
		cellStyle.BackColor = SystemColors.Window;
		cellStyle.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
		cellStyle.ForeColor = SystemColors.ControlText;
		cellStyle.SelectionBackColor = SystemColors.Window;
		cellStyle.SelectionForeColor = SystemColors.ControlText;
		cellStyle.WrapMode = DataGridViewTriState.False;

		// Rows come only from code, since users can neither add nor delete them.
		pointGrid.AllowUserToAddRows = false;
		pointGrid.AllowUserToDeleteRows = false;
		pointGrid.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		pointGrid.BackgroundColor = SystemColors.Window;
		pointGrid.BorderStyle = BorderStyle.Fixed3D;
		pointGrid.CausesValidation = false;
		pointGrid.ColumnHeadersDefaultCellStyle = headerStyle;
		pointGrid.ColumnHeadersHeight = 30;
		pointGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
		pointGrid.Columns.AddRange(new DataGridViewColumn[] { pointColumn, longitudeColumn, latitudeColumn, altitudeColumn });
		pointGrid.DefaultCellStyle = cellStyle;
		pointGrid.Enabled = false;
		pointGrid.Location = new Point(6, 236);
		pointGrid.Margin = new Padding(3, 0, 3, 3);
		pointGrid.MinimumSize = new Size(385, 0);
		pointGrid.Name = "dataGridView1";
		pointGrid.RowHeadersVisible = false;
		pointGrid.RowTemplate.Height = 25;
		pointGrid.RowTemplate.Resizable = DataGridViewTriState.False;
		pointGrid.ShowCellToolTips = false;
		pointGrid.Size = new Size(437, 107);
		pointGrid.TabIndex = 45;
		pointGrid.Visible = false;

		// Columns in Fill mode share the width left after the fixed altitude column, and never
		// drop below their MinimumWidth.
		pointColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		pointColumn.HeaderText = "Punto di inserimento";
		pointColumn.MaxInputLength = 127;
		pointColumn.MinimumWidth = 150;
		pointColumn.Name = "ColumnPoint";
		pointColumn.ReadOnly = true;
		pointColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

		longitudeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		longitudeColumn.HeaderText = "Longitudine";
		longitudeColumn.MaxInputLength = 127;
		longitudeColumn.MinimumWidth = 85;
		longitudeColumn.Name = "ColumnLong";
		longitudeColumn.ReadOnly = true;
		longitudeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

		latitudeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		latitudeColumn.HeaderText = "Latitudine";
		latitudeColumn.MaxInputLength = 127;
		latitudeColumn.MinimumWidth = 85;
		latitudeColumn.Name = "ColumnLat";
		latitudeColumn.ReadOnly = true;
		latitudeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

		// This column is the only one not set ReadOnly and not in Fill mode, so its width stays at
		// 104.
		altitudeColumn.HeaderText = "Altitudine";
		altitudeColumn.MaxInputLength = 127;
		altitudeColumn.MinimumWidth = 85;
		altitudeColumn.Name = "ColumnAltitude";
		altitudeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
		altitudeColumn.Width = 104;

		// The button strip spans both table columns, so its buttons anchor to the full form width.
		mainLayout.SetColumnSpan(buttonsPanel, 2);
		buttonsPanel.Controls.Add(exitButton);
		buttonsPanel.Controls.Add(helpButton);
		buttonsPanel.Controls.Add(StartButton);
		buttonsPanel.Controls.Add(cancelButton);
		buttonsPanel.Dock = DockStyle.Fill;
		buttonsPanel.Location = new Point(0, 352);
		buttonsPanel.Margin = new Padding(0);
		buttonsPanel.Name = "panel1";
		buttonsPanel.Size = new Size(626, 30);
		buttonsPanel.TabIndex = 46;

		exitButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		// When the form is shown with ShowDialog, this DialogResult closes it as Cancel after the
		// Click handler below has run.
		exitButton.DialogResult = DialogResult.Cancel;
		exitButton.Location = new Point(465, 3);
		exitButton.Name = "buttonExit";
		exitButton.Size = new Size(75, 23);
		exitButton.TabIndex = 63;
		exitButton.Text = "Esci";
		exitButton.UseVisualStyleBackColor = true;
		exitButton.Click += delegate
		{
			// Cancellation is only requested, never awaited. WriteReportFile runs right after the
			// lock is released, even if a worker has not stopped yet.
			lock (syncLock)
			{
				if (dtmWorker.IsBusy)
				{
					cancelButton.Visible = false;
					cancelButton.Enabled = false;
					exitButton.Enabled = false;
					statusLabel.Text = translator.TrMsg("Attendere...annullamento operazione in corso");
					dtmWorker.CancelAsync();
				}
				if (Worker.IsBusy)
				{
					cancelButton.Visible = false;
					cancelButton.Enabled = false;
					exitButton.Enabled = false;
					statusLabel.Text = translator.TrMsg("Attendere...annullamento operazione in corso");
					Worker.CancelAsync();
				}
			}
			WriteReportFile(OutputFilePath, LastSavePath, TargetCoordinateSystem.ToString(), LocSysDescription, KmlPath, GeoidOutput, GeoidDescription, UnitCode.ToString(), LastDtmGrid);
		};

		helpButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		helpButton.Location = new Point(546, 3);
		helpButton.Name = "buttonHelp";
		helpButton.Size = new Size(75, 23);
		helpButton.TabIndex = 62;
		helpButton.Text = "?";
		helpButton.UseVisualStyleBackColor = true;
		helpButton.Click += ShowHelp;

		StartButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		StartButton.Location = new Point(384, 3);
		StartButton.Name = "buttonImport";
		StartButton.Size = new Size(75, 23);
		StartButton.TabIndex = 61;
		StartButton.Text = "Importa...";
		StartButton.UseVisualStyleBackColor = true;
		// The two check boxes choose the mode: image only, DTM only, both, or neither (a prompt to
		// choose).
		StartButton.Click += delegate
		{
			if (ImageCheckBox.Checked && !DtmCheckBox.Checked)
			{
				// In hasLoadedFile mode, images must first be picked through CreateDtmButton.
				// Otherwise nothing is imported.
				if (hasLoadedFile && imageOpenDialog.FileNames.Length == 0)
				{
					MessageBox.Show(translator.TrMsg("Scegliere delle immagini da importare!"), AppCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				UseWaitCursor = true;
				cancelButton.UseWaitCursor = false;
				CreateDtmButton.Enabled = false;
				refreshButton.Enabled = false;
				StartButton.Enabled = false;
				importButton.Enabled = false;
				exportButton.Enabled = false;
				ImageCheckBox.Enabled = false;
				DtmCheckBox.Enabled = false;
				// RunProcess runs on the UI thread. The controls below are restored only after it
				// returns.
				RunProcess("image");
				statusLabel.Text = "Ready";
				UseWaitCursor = false;
				refreshButton.Enabled = true;
				importButton.Enabled = true;
				exportButton.Enabled = true;
				DtmCheckBox.Enabled = true;
				cancelButton.Enabled = false;
				cancelButton.Visible = false;
			}
			else if (!ImageCheckBox.Checked && DtmCheckBox.Checked)
			{
				cancelButton.Enabled = true;
				cancelButton.Visible = true;
				UseWaitCursor = true;
				gridComboBox.Enabled = false;
				cancelButton.UseWaitCursor = false;
				CreateDtmButton.Enabled = false;
				refreshButton.Enabled = false;
				StartButton.Enabled = false;
				importButton.Enabled = false;
				exportButton.Enabled = false;
				// workDone is reset before the run. The catch reads it to tell a failure before
				// any work from an interruption after work was done.
				workDone = false;
				ImageCheckBox.Enabled = false;
				DtmCheckBox.Enabled = false;
				try
				{
					RunProcess("DTM");
				}
				catch
				{
					if (!workDone)
					{
						// With nothing done yet, the message depends on whether Google Earth is
						// running.
						GoogleEarthDetector detector = new GoogleEarthDetector();
						if (!detector.IsGoogleEarthRunning)
						{
							statusLabel.Text = "";
							StatusProgressBar.Visible = false;
							Application.DoEvents();
							MessageBox.Show(translator.TrMsg("Google Earth non e' in esecuzione.") + "\n" + translator.TrMsg("Si prega di avviare Google Earth."), AppCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
							StartButton.Enabled = true;
						}
						else
						{
							statusLabel.Text = "";
							StatusProgressBar.Visible = false;
							Application.DoEvents();
							MessageBox.Show(translator.TrMsg("Errore sconosciuto"), AppCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
					}
					else
					{
						cancelButton.Enabled = false;
						cancelButton.Visible = false;
						statusLabel.Text = "";
						StatusProgressBar.Visible = false;
						Application.DoEvents();
					}
				}
				statusLabel.Text = "Ready";
				UseWaitCursor = false;
				refreshButton.Enabled = true;
				DtmCheckBox.Enabled = true;
				// The image mode is offered again only if a preview image is loaded.
				if (currentImage != null)
				{
					ImageCheckBox.Enabled = true;
				}
				importButton.Enabled = true;
				exportButton.Enabled = true;
				gridComboBox.Enabled = true;
				cancelButton.Enabled = false;
				cancelButton.Visible = false;
			}
			else if (ImageCheckBox.Checked && DtmCheckBox.Checked)
			{
				cancelButton.Enabled = true;
				cancelButton.Visible = true;
				UseWaitCursor = true;
				gridComboBox.Enabled = false;
				CreateDtmButton.Enabled = false;
				refreshButton.Enabled = false;
				importButton.Enabled = false;
				exportButton.Enabled = false;
				// In combined mode, a true workDone in the catch means the image part already
				// finished.
				workDone = false;
				DtmCheckBox.Enabled = false;
				try
				{
					RunProcess("image + DTM");
				}
				catch
				{
					if (!workDone)
					{
						GoogleEarthDetector detector = new GoogleEarthDetector();
						if (!detector.IsGoogleEarthRunning)
						{
							statusLabel.Text = "";
							StatusProgressBar.Visible = false;
							Application.DoEvents();
							MessageBox.Show(translator.TrMsg("Google Earth non e' in esecuzione.") + "\n" + translator.TrMsg("Si prega di avviare Google Earth."), AppCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
						else
						{
							statusLabel.Text = "";
							StatusProgressBar.Visible = false;
							Application.DoEvents();
							MessageBox.Show(translator.TrMsg("Errore sconosciuto"), AppCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
					}
					else
					{
						StatusProgressBar.Visible = false;
						statusLabel.Text = "";
						Application.DoEvents();
						// The image is already inserted, so it is unchecked. The next Start then
						// runs DTM only.
						ImageCheckBox.Checked = false;
						MessageBox.Show(translator.TrMsg("Creazione DTM interrotta.") + "\n" + translator.TrMsg("L'immagine e' gia' stata inserita"), AppCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
				statusLabel.Text = "Ready";
				UseWaitCursor = false;
				refreshButton.Enabled = true;
				DtmCheckBox.Enabled = true;
				importButton.Enabled = true;
				exportButton.Enabled = true;
				gridComboBox.Enabled = true;
				cancelButton.Enabled = false;
				cancelButton.Visible = false;
			}
			else
			{
				// With neither box checked, nothing runs and the controls keep their state.
				MessageBox.Show("\n" + translator.TrMsg("Selezionare modalita' importazione.") + "\n", AppCaption);
				cancelButton.Enabled = false;
				cancelButton.Visible = false;
			}
		};

		// Hidden and disabled until a DTM or combined run shows it. Its click goes to
		// OnCancelClick.
		cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		cancelButton.Enabled = false;
		cancelButton.Location = new Point(7, 3);
		cancelButton.Margin = new Padding(3, 3, 3, 0);
		cancelButton.Name = "buttonCancel";
		cancelButton.Size = new Size(75, 23);
		cancelButton.TabIndex = 35;
		cancelButton.Text = "Interrompi";
		toolTip.SetToolTip(cancelButton, "Interrompi importazione");
		cancelButton.UseVisualStyleBackColor = true;
		cancelButton.Visible = false;
		cancelButton.Click += OnCancelClick;

		imageGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		imageGroupBox.Controls.Add(imageBox);
		imageGroupBox.Location = new Point(454, 8);
		imageGroupBox.Margin = new Padding(3, 8, 3, 3);
		imageGroupBox.Name = "groupBox1";
		imageGroupBox.Size = new Size(169, 174);
		imageGroupBox.TabIndex = 55;
		imageGroupBox.TabStop = false;
		imageGroupBox.Text = "Anteprima";

		imageBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
		imageBox.Location = new Point(4, 19);
		imageBox.Name = "pictureBox1";
		imageBox.Size = new Size(163, 150);
		// Zoom scales the preview to fit the 163x150 box and keeps its aspect ratio.
		imageBox.SizeMode = PictureBoxSizeMode.Zoom;
		imageBox.TabIndex = 0;
		imageBox.TabStop = false;
		imageBox.Visible = false;

		statusStrip.Items.AddRange(new ToolStripItem[] { statusLabel, statusSpacerLabel, StatusProgressBar });
		statusStrip.Location = new Point(0, 382);
		statusStrip.Name = "statusStrip1";
		statusStrip.Size = new Size(626, 22);
		statusStrip.TabIndex = 51;
		statusStrip.Text = "statusStrip1";

		statusLabel.Name = "toolStripStatusLabel1";
		statusLabel.Size = new Size(42, 17);
		statusLabel.Text = " Ready";

		statusSpacerLabel.Name = "toolStripStatusLabel2";
		// A zero-width spacer between the status text and the progress bar.
		statusSpacerLabel.Size = new Size(0, 17);

		StatusProgressBar.Name = "toolStripProgressBar1";
		StatusProgressBar.Size = new Size(100, 16);
		// Marquee style shows constant motion with no progress value, so code only toggles
		// Visible.
		StatusProgressBar.Style = ProgressBarStyle.Marquee;
		StatusProgressBar.Visible = false;

		// With no auto scaling and pixel-sized fonts, every size here stays in pixels on any DPI
		// setting.
		AutoScaleMode = AutoScaleMode.None;
		CausesValidation = false;
		// The height of 404 is the table's 382 plus the status strip's 22.
		ClientSize = new Size(626, 404);
		Controls.Add(statusStrip);
		Controls.Add(mainLayout);
		Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
		MinimumSize = new Size(520, 310);
		Name = "GpsImgForm";
		ShowIcon = false;
		SizeGripStyle = SizeGripStyle.Show;
		StartPosition = FormStartPosition.CenterScreen;
		Text = "Importazione immagini / DTM da Google Earth";
		Load += OnFormLoad;

		// Children resume first and the form last. The final PerformLayout lays everything out
		// once with all properties set.
		mainLayout.ResumeLayout(false);
		controlsPanel.ResumeLayout(false);
		controlsPanel.PerformLayout();
		((ISupportInitialize)pointGrid).EndInit();
		buttonsPanel.ResumeLayout(false);
		imageGroupBox.ResumeLayout(false);
		((ISupportInitialize)imageBox).EndInit();
		statusStrip.ResumeLayout(false);
		statusStrip.PerformLayout();
		ResumeLayout(false);
		PerformLayout();
	}
}
