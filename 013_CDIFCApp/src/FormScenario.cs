/*
 * Shows the scenarios known to the ScenarioManager as a tree and lets the user mark one as
 * current, create a new one, archive one to a .sczip file, import one from a .sczip file, or
 * delete one. The constructor translates the captions, asks sm to load its scenarios, and then
 * builds the tree and the combo lists from sm. Until the form closes, the current scenario is
 * recorded only as image index 1 on a tree node. On closing, that node's text is written back to
 * sm.CurrentScenario and saved. Opening the new-scenario panel widens the form and disables the
 * toolbar and tree until OK succeeds or Cancel is pressed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;


namespace CDIFCApp
{
	/// <summary>
	/// Summary description for FormScenario.
	/// </summary>
	public class FormScenario : System.Windows.Forms.Form
	{
		private ToolStrip toolStrip1;
		private SplitContainer sc1;
        private TreeView tvScenari;
		private IDizionarioMgd diz;
		private ScenarioManager sm;
		private TreeNode root;
		private TreeNode nodeDefault;
		private GroupBox gb1;
		private Label l1;
		private ComboBox cb_def;
		private ComboBox cb_clas;
		private CheckBox ck_pq;
		private CheckBox ck_def;
		private CheckBox ck_clas;
		private CheckBox ck_mat;
		private TextBox tb_nome;
		private Button b_cancelNuovo;
		private Button b_okNuovo;
		private ImageList imageList1;
		private System.ComponentModel.IContainer components;
		private ToolStripSplitButton b_current;
		private ToolStripMenuItem b_archive;
		private ToolStripMenuItem b_delete;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripButton b_nuovo;
		private ToolStripButton b_importa;
		/// <summary>
		/// Form widths: w1 while the new-scenario panel is collapsed, w2 while it is open.
		/// </summary>
		private int w1 = 400;
		private int w2 = 600;
		string applicationNAME = "Civil DESIGN";

		public FormScenario(IDizionarioMgd _diz, ScenarioManager _sm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			diz = _diz;
			sm = _sm;
			TraduciForm();
			// Runs before the tree and combo lists are built, because both are filled from sm.
			sm.LoadScenari();
			InitTreeScenario();
			InitNuovoParam();
			sc1.Panel2Collapsed = true;
			Width = w1;

			b_current.ButtonClick += new EventHandler(B_current_Click);
			b_archive.Click += new EventHandler(B_archive_Click);
			b_delete.Click += new EventHandler(B_delete_Click);
			b_nuovo.Click += new EventHandler(B_nuovo_Click);
			b_okNuovo.Click += new EventHandler(B_okNuovo_Click);
			b_cancelNuovo.Click += new EventHandler(B_cancelNuovo_Click);
			b_importa.Click += new EventHandler(B_importa_Click);
			ck_clas.CheckedChanged += new EventHandler(Ck_clas_CheckedChanged);
			ck_def.CheckedChanged += new EventHandler(Ck_def_CheckedChanged);
			FormClosing += new FormClosingEventHandler(FormScenario_Closing);
		}

		/// <summary>
		/// Each caption's current text is used as the lookup key for its translation.
		/// </summary>
		private void TraduciForm()
		{
			Text = diz.TrMsg(Text);
			b_current.Text = diz.TrMsg(b_current.Text);
			b_archive.Text = diz.TrMsg(b_archive.Text);
			b_delete.Text = diz.TrMsg(b_delete.Text);
			b_nuovo.Text = diz.TrMsg(b_nuovo.Text);
			b_importa.Text = diz.TrMsg(b_importa.Text);
			l1.Text = diz.TrMsg(l1.Text);
			gb1.Text = diz.TrMsg(gb1.Text);
			ck_clas.Text = diz.TrMsg(ck_clas.Text);
			ck_def.Text = diz.TrMsg(ck_def.Text);
			ck_mat.Text = diz.TrMsg(ck_mat.Text);
			ck_pq.Text = diz.TrMsg(ck_pq.Text);
			b_cancelNuovo.Text = diz.TrMsg(b_cancelNuovo.Text);
		}

		/// <summary>
		/// Clearing the selection when unchecked leaves the combo empty. B_okNuovo passes null for
		/// it in that case anyway.
		/// </summary>
		private void Ck_def_CheckedChanged(object sender, EventArgs e)
		{
			cb_def.Enabled = ck_def.Checked;
			if (!ck_def.Checked)
				cb_def.SelectedIndex = -1;
		}

		private void Ck_clas_CheckedChanged(object sender, EventArgs e)
		{
			cb_clas.Enabled = ck_clas.Checked;
			if (!ck_clas.Checked)
				cb_clas.SelectedIndex = -1;
		}

		private void B_cancelNuovo_Click(object sender, EventArgs e)
		{
			Width = w1;
			sc1.Panel2Collapsed = true;
			toolStrip1.Enabled = tvScenari.Enabled = true;
		}

		private void B_okNuovo_Click(object sender, EventArgs e)
		{
			// "default" is rejected in any letter case because the Default node is fixed and
			// always present in the tree.
			if (tb_nome.Text == "" || tb_nome.Text.ToLower() == "default")
			{
				MessageBox.Show(diz.TrMsg("Inserire un nome valido per lo scenario!"), "CIVIL Design");
				return;
			}
			// The duplicate check ignores letter case.
			if (sm.Scenari.Any(t => string.Equals(t.Name, tb_nome.Text, StringComparison.OrdinalIgnoreCase)))
			{
				MessageBox.Show(
					diz.TrMsg("Nome dello scenario già esistente!\nAssegnare un'altro nome"),
					"CIVIL Design");
				return;
			}
			try
			{
				// ScenarioFolder is concatenated directly with the name, so it must already end
				// with a separator. The folder is created before CreateScenario runs, and its full
				// path is passed with a trailing backslash.
				DirectoryInfo dir = Directory.CreateDirectory(sm.ScenarioFolder + tb_nome.Text);
				string clas = ck_clas.Checked ? cb_clas.Text : null;
				string def = ck_def.Checked ? cb_def.Text : null;
				// A null result counts as failure: the folder just created is deleted recursively,
				// and the panel closes without adding a node.
				if (sm.CreateScenario(dir.Name, dir.FullName + "\\", ck_mat.Checked, clas, def, ck_pq.Checked) != null)
					root.Nodes.Add(tb_nome.Text, tb_nome.Text, 0, 0);
				else
				{
					MessageBox.Show(diz.TrMsg("Problemi nella creazione dei file e cartelle dello scenario!"), "CIVIL Design");
					dir.Delete(true);
				}
			}
			catch
			{
				// Any exception, such as one caused by characters that are invalid in a path,
				// removes the folder and returns early. The panel stays open so the user can
				// choose another name.
				MessageBox.Show(diz.TrMsg("Impossibile creare lo scenario con questo nome!"), "CIVIL Design");
				if (Directory.Exists(sm.ScenarioFolder + tb_nome.Text))
					Directory.Delete(sm.ScenarioFolder + tb_nome.Text, true);
				return;
			}
			Width = w1;
			sc1.Panel2Collapsed = true;
			toolStrip1.Enabled = tvScenari.Enabled = true;
		}

		private void FormScenario_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The first child with image index 1 becomes current, and this includes the Default
			// node. If no node has that image, CurrentScenario keeps its old value before saving.
			foreach (TreeNode t in root.Nodes)
			{
				if (t.ImageIndex == 1)
				{
					sm.CurrentScenario = t.Text;
					break;
				}
			}
			sm.SaveCurrentScenario();
		}

		private void B_nuovo_Click(object sender, EventArgs e)
		{
			Width = w2;
			sc1.Panel2Collapsed = false;
			toolStrip1.Enabled = tvScenari.Enabled = false;
		}

		private void B_current_Click(object sender, EventArgs e)
		{
			TreeNode t = tvScenari.SelectedNode;
			if (t != null && t != root)
			{
				// Marks the selected node and resets every other child to image 0, so at most one
				// node carries the current image.
				t.ImageIndex = t.SelectedImageIndex = 1;
				foreach (TreeNode tt in root.Nodes)
					if (tt != t)
						tt.ImageIndex = tt.SelectedImageIndex = 0;
			}
			else
				MessageBox.Show(diz.TrMsg("Selezionare uno scenario!"), "CIVIL Design");
		}

		private void B_archive_Click(object sender, EventArgs e)
		{
			TreeNode t = tvScenari.SelectedNode;
			// The root and Default nodes cannot be archived.
			if (t == null || t == root || t == nodeDefault)
			{
				MessageBox.Show(diz.TrMsg("Selezionare uno scenario valido!"), "CIVIL Design");
				return;
			}
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.Filter = "Scenario BIM|*.sczip";
			sfd.RestoreDirectory = true;
			sfd.FileName = t.Text;
			sfd.OverwritePrompt = true;
			if (sfd.ShowDialog() == DialogResult.OK)
			{
				string folderToArchive = sm.ScenarioFolder + t.Text;
				string folderResult = Path.GetDirectoryName(sfd.FileName);
				// The zip is written first to a random .tmp file in the target folder and only
				// then moved onto the chosen name. For example, if "Ponte.sczip" already exists,
				// it is deleted only after the new archive has been fully written.
				string tmpFilePath = folderResult + @"\" + Path.GetFileNameWithoutExtension(Path.GetRandomFileName()) + ".tmp";
				try
				{
					ZipFile.CreateFromDirectory(folderToArchive, tmpFilePath, CompressionLevel.Fastest, false);
					if (File.Exists(sfd.FileName))
						File.Delete(sfd.FileName);
					File.Move(tmpFilePath, sfd.FileName);
				}
				catch (System.UnauthorizedAccessException)
				{
					MessageBox.Show("Errore di scrittura nella cartella: " + folderResult, applicationNAME);
				}
				catch (Exception)
				{
					File.Delete(tmpFilePath);
					MessageBox.Show("Errore di scrittura nel file compresso: " + sfd.FileName, applicationNAME);
				}
			}
		}

		private void B_delete_Click(object sender, EventArgs e)
		{
			TreeNode t = tvScenari.SelectedNode;
			if (t == null || t == root)
			{
				MessageBox.Show(diz.TrMsg("Selezionare uno scenario!"), "CIVIL Design");
				return;
			}
			if (t == nodeDefault)
			{
				MessageBox.Show(diz.TrMsg("Lo scenario Default non può essere eliminato!"), "CIVIL Design");
				return;
			}
			if (MessageBox.Show(
								diz.TrMsg("Eliminare veramente lo scenario\"" + t.Text + "\"?"),
								"CIVIL Design",
								MessageBoxButtons.YesNo,
								MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// A return value of 0 is treated as failure, and the node stays in the tree.
				if (sm.DeleteScenario(t.Text) == 0)
				{
					MessageBox.Show(diz.TrMsg("Problemi durante l'eliminazione dello scenario!"), "CIVIL Design");
					return;
				}
				root.Nodes.Remove(t);
				// The removed node still holds its image index. If it was the current scenario,
				// Default becomes current.
				if (t.ImageIndex == 1)
					nodeDefault.ImageIndex = nodeDefault.SelectedImageIndex = 1;
			}
		}

		private void B_importa_Click(object sender, EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "Scenario BIM|*.sczip";
			ofd.RestoreDirectory = true;
			if (ofd.ShowDialog() == DialogResult.OK)
			{
				// The scenario name is the archive's file name without its extension, so
				// "Ponte.sczip" gives "Ponte". Existing names are matched ignoring case.
				string fold = Path.GetFileNameWithoutExtension(ofd.FileName);
				Scenario s = sm.Scenari.FirstOrDefault(t => t.Name.ToLower() == fold.ToLower());
				DialogResult dr = DialogResult.Yes;
				string p = Path.Combine(sm.ScenarioFolder, fold);
				// For an existing name the user is asked whether to overwrite. For a new name the
				// folder is created now, and it is removed again if the archive cannot be opened.
				if (s != null)
					dr = MessageBox.Show(diz.TrMsg("Esiste già uno scenario con questo nome. Sovrascriverlo?"), "CIVIL Design", MessageBoxButtons.YesNo);
				else
					Directory.CreateDirectory(p);

				if (dr == DialogResult.Yes)
				{
					ZipArchive archive;
					try
					{
						archive = ZipFile.OpenRead(ofd.FileName);
					}
					catch (Exception)
					{
						if (s == null && Directory.Exists(p))
							Directory.Delete(p, true);
						MessageBox.Show("Errore di lettura nel file compresso: " + ofd.FileName, applicationNAME);
						return;
					}
					using (archive)
					{
						// baseDir ends with exactly one separator, so the prefix check accepts
						// only paths inside the folder. For "Ponte", a path in a sibling folder
						// such as "Ponte2" is rejected, and an entry like "..\x" that resolves
						// outside the folder is skipped.
						string baseDir = Path.GetFullPath(p).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
						foreach (ZipArchiveEntry entry in archive.Entries)
						{
							string destinationPath = Path.GetFullPath(Path.Combine(p, entry.FullName));
							if (!destinationPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
								continue;
							string destinationDir = Path.GetDirectoryName(destinationPath);
							// An error on one entry is shown in a message box and extraction
							// continues with the next entry.
							try
							{
								Directory.CreateDirectory(destinationDir);
								// Entries with an empty Name are folder entries, so only their
								// directory is created.
								if (entry.Name.Length > 0)
									entry.ExtractToFile(destinationPath, true);
							}
							catch (System.UnauthorizedAccessException)
							{
								MessageBox.Show("Errore di scrittura nella cartella di destinazione", applicationNAME);
							}
							catch (Exception)
							{
								MessageBox.Show("Errore di scrittura nel percorso: " + destinationPath, applicationNAME);
							}
						}
					}
					// Only a new name is added to sm.Scenari and to the tree. Overwriting an
					// existing scenario leaves both unchanged.
					if (s == null)
					{
						sm.Scenari.Add(new Scenario() { Name = fold });
						root.Nodes.Add(fold, fold, 0, 0);
					}
				}
			}
		}

		private void InitTreeScenario()
		{
			// Default starts as current (image 1). It loses that image if a loaded scenario's name
			// equals sm.CurrentScenario exactly, including case.
			root = tvScenari.Nodes.Add("Scenari", diz.TrMsg("SCENARI"), 2, 2);
			nodeDefault = root.Nodes.Add("Default", "Default", 1, 1);
			nodeDefault.NodeFont = new Font(tvScenari.Font, FontStyle.Italic);
			foreach (Scenario s in sm.Scenari)
			{
				TreeNode n = root.Nodes.Add(s.Name, s.Name, 0, 0);
				if (s.Name == sm.CurrentScenario)
				{
					n.ImageIndex = n.SelectedImageIndex = 1;
					nodeDefault.ImageIndex = nodeDefault.SelectedImageIndex = 0;
				}
			}
			root.Expand();
		}

		private void InitNuovoParam()
		{
			// Each classification item is "key\file name without extension". For example, key
			// "IFC" with file "C:\s\Stile.xml" gives "IFC\Stile".
			foreach (string key in sm.Clas_dft.Keys)
			{
				for (int i = 0; i < sm.Clas_dft[key].Count; i++)
				{
					string path = key + "\\" + Path.GetFileNameWithoutExtension(sm.Clas_dft[key][i]);
					cb_clas.Items.Add(path);
				}
			}

			foreach (string t in sm.Objdef_dft)
			{
				cb_def.Items.Add(Path.GetFileNameWithoutExtension(t));
			}
			// Both combos stay disabled until their checkbox is ticked.
			cb_clas.Enabled = cb_def.Enabled = false;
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
					// components owns imageList1, which is created with it in InitializeComponent,
					// so disposing components releases the image list.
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormScenario));
			this.sc1 = new System.Windows.Forms.SplitContainer();
			this.tvScenari = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.b_current = new System.Windows.Forms.ToolStripSplitButton();
			this.b_archive = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.b_delete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.b_nuovo = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.b_importa = new System.Windows.Forms.ToolStripButton();
			this.gb1 = new System.Windows.Forms.GroupBox();
			this.ck_mat = new System.Windows.Forms.CheckBox();
			this.ck_clas = new System.Windows.Forms.CheckBox();
			this.cb_clas = new System.Windows.Forms.ComboBox();
			this.cb_def = new System.Windows.Forms.ComboBox();
			this.ck_def = new System.Windows.Forms.CheckBox();
			this.ck_pq = new System.Windows.Forms.CheckBox();
			this.b_cancelNuovo = new System.Windows.Forms.Button();
			this.b_okNuovo = new System.Windows.Forms.Button();
			this.tb_nome = new System.Windows.Forms.TextBox();
			this.l1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.sc1)).BeginInit();
			this.sc1.Panel1.SuspendLayout();
			this.sc1.Panel2.SuspendLayout();
			this.sc1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.gb1.SuspendLayout();
			this.SuspendLayout();
			// 
			// sc1
			// 
			this.sc1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sc1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.sc1.Location = new System.Drawing.Point(0, 0);
			this.sc1.Name = "sc1";
			// 
			// sc1.Panel1
			// 
			this.sc1.Panel1.Controls.Add(this.tvScenari);
			this.sc1.Panel1.Controls.Add(this.toolStrip1);
			// 
			// sc1.Panel2
			// 
			this.sc1.Panel2.Controls.Add(this.gb1);
			this.sc1.Panel2.Controls.Add(this.b_cancelNuovo);
			this.sc1.Panel2.Controls.Add(this.b_okNuovo);
			this.sc1.Panel2.Controls.Add(this.tb_nome);
			this.sc1.Panel2.Controls.Add(this.l1);
			this.sc1.Size = new System.Drawing.Size(584, 271);
			this.sc1.SplitterDistance = 370;
			this.sc1.TabIndex = 0;
			// 
			// tvScenari
			// 
			this.tvScenari.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tvScenari.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tvScenari.ImageIndex = 0;
			this.tvScenari.ImageList = this.imageList1;
			this.tvScenari.Location = new System.Drawing.Point(0, 28);
			this.tvScenari.Name = "tvScenari";
			this.tvScenari.SelectedImageIndex = 0;
			this.tvScenari.Size = new System.Drawing.Size(370, 243);
			this.tvScenari.TabIndex = 2;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "none.png");
			this.imageList1.Images.SetKeyName(1, "current.png");
			this.imageList1.Images.SetKeyName(2, "modelloTree.png");
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.b_current,
            this.toolStripSeparator1,
            this.b_nuovo,
            this.toolStripSeparator3,
            this.b_importa});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(370, 25);
			this.toolStrip1.TabIndex = 1;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// b_current
			// 
			this.b_current.DropDownButtonWidth = 25;
			this.b_current.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.b_archive,
            this.toolStripSeparator2,
            this.b_delete});
			this.b_current.Image = global::CDIFCApp.Properties.Resources.current;
			this.b_current.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.b_current.Name = "b_current";
			this.b_current.Size = new System.Drawing.Size(143, 22);
			this.b_current.Text = "Imposta corrente";
			// 
			// b_archive
			// 
			this.b_archive.Image = global::CDIFCApp.Properties.Resources.archive;
			this.b_archive.Name = "b_archive";
			this.b_archive.Size = new System.Drawing.Size(117, 22);
			this.b_archive.Text = "Archivia";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(114, 6);
			// 
			// b_delete
			// 
			this.b_delete.Image = global::CDIFCApp.Properties.Resources.delete;
			this.b_delete.Name = "b_delete";
			this.b_delete.Size = new System.Drawing.Size(117, 22);
			this.b_delete.Text = "Elimina";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// b_nuovo
			// 
			this.b_nuovo.Image = global::CDIFCApp.Properties.Resources.add;
			this.b_nuovo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.b_nuovo.Name = "b_nuovo";
			this.b_nuovo.Size = new System.Drawing.Size(63, 22);
			this.b_nuovo.Text = "Nuovo";
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// b_importa
			// 
			this.b_importa.Image = global::CDIFCApp.Properties.Resources.import;
			this.b_importa.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.b_importa.Name = "b_importa";
			this.b_importa.Size = new System.Drawing.Size(69, 22);
			this.b_importa.Text = "Importa";
			// 
			// gb1
			// 
			this.gb1.Controls.Add(this.ck_mat);
			this.gb1.Controls.Add(this.ck_clas);
			this.gb1.Controls.Add(this.cb_clas);
			this.gb1.Controls.Add(this.cb_def);
			this.gb1.Controls.Add(this.ck_def);
			this.gb1.Controls.Add(this.ck_pq);
			this.gb1.Location = new System.Drawing.Point(11, 35);
			this.gb1.Name = "gb1";
			this.gb1.Size = new System.Drawing.Size(185, 186);
			this.gb1.TabIndex = 5;
			this.gb1.TabStop = false;
			this.gb1.Text = "Eredita da Scenario Default";
			// 
			// ck_mat
			// 
			this.ck_mat.AutoSize = true;
			this.ck_mat.Location = new System.Drawing.Point(16, 30);
			this.ck_mat.Name = "ck_mat";
			this.ck_mat.Size = new System.Drawing.Size(65, 17);
			this.ck_mat.TabIndex = 1;
			this.ck_mat.Text = "Materiali";
			this.ck_mat.UseVisualStyleBackColor = true;
			// 
			// ck_clas
			// 
			this.ck_clas.AutoSize = true;
			this.ck_clas.Location = new System.Drawing.Point(16, 58);
			this.ck_clas.Name = "ck_clas";
			this.ck_clas.Size = new System.Drawing.Size(117, 17);
			this.ck_clas.TabIndex = 1;
			this.ck_clas.Text = "Stile classificazione";
			this.ck_clas.UseVisualStyleBackColor = true;
			// 
			// cb_clas
			// 
			this.cb_clas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_clas.DropDownWidth = 200;
			this.cb_clas.FormattingEnabled = true;
			this.cb_clas.Location = new System.Drawing.Point(15, 78);
			this.cb_clas.Name = "cb_clas";
			this.cb_clas.Size = new System.Drawing.Size(159, 21);
			this.cb_clas.TabIndex = 2;
			// 
			// cb_def
			// 
			this.cb_def.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_def.DropDownWidth = 159;
			this.cb_def.FormattingEnabled = true;
			this.cb_def.Location = new System.Drawing.Point(15, 129);
			this.cb_def.Name = "cb_def";
			this.cb_def.Size = new System.Drawing.Size(159, 21);
			this.cb_def.TabIndex = 2;
			// 
			// ck_def
			// 
			this.ck_def.AutoSize = true;
			this.ck_def.Location = new System.Drawing.Point(15, 109);
			this.ck_def.Name = "ck_def";
			this.ck_def.Size = new System.Drawing.Size(134, 17);
			this.ck_def.TabIndex = 1;
			this.ck_def.Text = "Stile definizione oggetti";
			this.ck_def.UseVisualStyleBackColor = true;
			// 
			// ck_pq
			// 
			this.ck_pq.AutoSize = true;
			this.ck_pq.Location = new System.Drawing.Point(16, 163);
			this.ck_pq.Name = "ck_pq";
			this.ck_pq.Size = new System.Drawing.Size(120, 17);
			this.ck_pq.TabIndex = 1;
			this.ck_pq.Text = "Proprietà e Quantità";
			this.ck_pq.UseVisualStyleBackColor = true;
			// 
			// b_cancelNuovo
			// 
			this.b_cancelNuovo.Location = new System.Drawing.Point(124, 236);
			this.b_cancelNuovo.Name = "b_cancelNuovo";
			this.b_cancelNuovo.Size = new System.Drawing.Size(74, 23);
			this.b_cancelNuovo.TabIndex = 4;
			this.b_cancelNuovo.Text = "Annulla";
			this.b_cancelNuovo.UseVisualStyleBackColor = true;
			// 
			// b_okNuovo
			// 
			this.b_okNuovo.Location = new System.Drawing.Point(11, 236);
			this.b_okNuovo.Name = "b_okNuovo";
			this.b_okNuovo.Size = new System.Drawing.Size(75, 23);
			this.b_okNuovo.TabIndex = 4;
			this.b_okNuovo.Text = "OK";
			this.b_okNuovo.UseVisualStyleBackColor = true;
			// 
			// tb_nome
			// 
			this.tb_nome.Location = new System.Drawing.Point(51, 9);
			this.tb_nome.Name = "tb_nome";
			this.tb_nome.Size = new System.Drawing.Size(145, 20);
			this.tb_nome.TabIndex = 3;
			// 
			// l1
			// 
			this.l1.AutoSize = true;
			this.l1.Location = new System.Drawing.Point(8, 12);
			this.l1.Name = "l1";
			this.l1.Size = new System.Drawing.Size(35, 13);
			this.l1.TabIndex = 0;
			this.l1.Text = "Nome";
			// 
			// FormScenario
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(584, 271);
			this.Controls.Add(this.sc1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormScenario";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Gestione degli Scenari";
			this.sc1.Panel1.ResumeLayout(false);
			this.sc1.Panel1.PerformLayout();
			this.sc1.Panel2.ResumeLayout(false);
			this.sc1.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sc1)).EndInit();
			this.sc1.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.gb1.ResumeLayout(false);
			this.gb1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
