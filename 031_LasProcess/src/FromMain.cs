/*
 * Gathers LAS files in a list and runs LasManager operations on them, logging each result. Files
 * come in from the open dialogs through AddFiles or ImportAscii. An operation button sets the
 * shared action field through SetAction, which also shows only the parameter fields that action
 * uses. Esegui then runs that action on the files from Selected(). Success is judged by whether
 * the expected output file exists on disk, and most outputs are added to the list for further
 * work. On load, checkExe disables the buttons that need LasManager if something is missing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LasProcess
{
    /// <summary>
    /// Main window: a list of LAS files and one button per LasManager operation. View, LAZ and ASCII
    /// import act at once; the processing buttons choose an ACTION whose parameters are then run with
    /// "Esegui" on the selected files (all files when none is selected).
    /// </summary>
    public class FromMain : Form
    {
        LasManager lm = new LasManager();
        /// <summary>
        /// The current operation; NONE until an operation button is pressed, and b_run stays
        /// disabled while it is NONE.
        /// </summary>
        ACTION action = ACTION.NONE;
        private ListBox lb_files;
        private Button b_open, b_ascii, b_remove, b_view, b_run, b_output;
        private Button b_filter, b_join, b_info, b_thin, b_raster, b_tile, b_clip;
        private TextBox tb_parse, tb_param1, tb_param2, tb_output, tb_log;
        private Label l_parse, l_action, l_param1, l_param2, l_output;
        private ComboBox cb_method;

        public FromMain()
        {
            InitializeComponent();
            cb_method.Items.AddRange(new object[] { "lowest", "highest", "first", "last", "nearest" });
            cb_method.SelectedIndex = 0;
            // Each operation button carries its ACTION in Tag, so one shared handler serves all
            // seven.
            b_filter.Tag = ACTION.FILTER_CLASS; b_join.Tag = ACTION.JOIN; b_info.Tag = ACTION.INFO; b_thin.Tag = ACTION.THIN;
            b_raster.Tag = ACTION.RASTER; b_tile.Tag = ACTION.TILE; b_clip.Tag = ACTION.CLIP_POLYGON;
            foreach (var b in new[] { b_filter, b_join, b_info, b_thin, b_raster, b_tile, b_clip })
                b.Click += (s, e) => SetAction((ACTION)((Button)s).Tag);
            SetAction(ACTION.NONE);
        }

        void FromMain_Load(object sender, EventArgs e)
        {
            var missing = lm.checkExe();
            // A non-empty result from checkExe disables every button that calls LasManager; only
            // b_remove and b_output stay usable.
            if (missing != "")
            {
                MessageBox.Show(this, missing + " non trovato!", "LasProcess");
                foreach (var b in new[] { b_open, b_ascii, b_view, b_run, b_filter, b_join, b_info, b_thin, b_raster, b_tile, b_clip })
                    b.Enabled = false;
                Log(missing + " non trovato!");
            }
        }

        void Log(string s)
        {
            tb_log.AppendText(s + Environment.NewLine);
        }

        void SetAction(ACTION a)
        {
            action = a;
            l_action.Text = a == ACTION.NONE ? "Scegliere un'operazione" : "Operazione: " + a;
            // Each label doubles as a switch, since a blank label hides its field below. The first
            // parameter is the excluded classes for FILTER_CLASS, the resolution for THIN and
            // RASTER, and the width for TILE.
            l_param1.Text = a == ACTION.FILTER_CLASS ? "Classi escluse" : a == ACTION.THIN || a == ACTION.RASTER ? "Risoluzione" : a == ACTION.TILE ? "Larghezza" : "";
            l_param2.Text = a == ACTION.RASTER ? "Lato max triangoli" : a == ACTION.TILE ? "Altezza" : a == ACTION.THIN ? "Metodo" : "";
            l_output.Text = a == ACTION.JOIN ? "File unito" : a == ACTION.CLIP_POLYGON ? "Poligoni (shp)" : "";
            tb_param1.Visible = l_param1.Text != "";
            // THIN's second parameter is the method combo, which sits exactly where tb_param2
            // does, so only one of the two is visible.
            tb_param2.Visible = a == ACTION.RASTER || a == ACTION.TILE;
            cb_method.Visible = a == ACTION.THIN;
            tb_output.Visible = b_output.Visible = l_output.Text != "";
            // b_open.Enabled stands for the tools having been found, because the load check
            // disables b_open when they are missing.
            b_run.Enabled = a != ACTION.NONE && b_open.Enabled;
        }

        List<string> Selected()
        {
            var l = lb_files.SelectedItems.Cast<string>().ToList();
            // With nothing selected, every listed file is used; an empty list yields an empty
            // result, which b_run_Click refuses.
            return l.Count > 0 ? l : lb_files.Items.Cast<string>().ToList();
        }

        void AddFile(string f)
        {
            // Files that do not exist, such as the output of a failed conversion, and files
            // already listed are skipped.
            if (File.Exists(f) && !lb_files.Items.Contains(f)) lb_files.Items.Add(f);
        }

        /// <summary>LAZ files are unpacked to LAS beside them; LAS files are listed as they are.</summary>
        void AddFiles(string[] files)
        {
            Cursor.Current = Cursors.WaitCursor;
            foreach (var f in files)
            {
                // The extension is compared in lower case, so ".LAZ" is converted too.
                if (Path.GetExtension(f).ToLower() == ".laz")
                {
                    lm.ConvertLaz(f);
                    var las = Path.ChangeExtension(f, ".las");
                    // Whether the conversion worked is judged only by the LAS file existing beside
                    // the LAZ afterwards.
                    Log(File.Exists(las) ? "LAZ -> LAS: " + las : "Conversione non riuscita: " + f);
                    AddFile(las);
                }
                else AddFile(f);
            }
            Cursor.Current = Cursors.Default;
        }

        void ImportAscii(string file)
        {
            var las = lm.ImportLasFormAscii(file, tb_parse.Text);
            Log(File.Exists(las) ? "ASCII -> LAS: " + las : "Importazione non riuscita: " + file);
            AddFile(las);
        }

        void b_open_Click(object sender, EventArgs e)
        {
            var ofd = new OpenFileDialog { Multiselect = true, Filter = "LAS/LAZ (*.las;*.laz)|*.las;*.laz" };
            if (ofd.ShowDialog(this) == DialogResult.OK) AddFiles(ofd.FileNames);
        }

        void b_ascii_Click(object sender, EventArgs e)
        {
            var ofd = new OpenFileDialog { Filter = "File ASCII (*.txt;*.xyz;*.csv;*.pts)|*.txt;*.xyz;*.csv;*.pts|Tutti i file (*.*)|*.*" };
            if (ofd.ShowDialog(this) == DialogResult.OK) ImportAscii(ofd.FileName);
        }

        void b_remove_Click(object sender, EventArgs e)
        {
            foreach (var f in lb_files.SelectedItems.Cast<string>().ToList()) lb_files.Items.Remove(f);
        }

        void b_view_Click(object sender, EventArgs e)
        {
            lm.ViewLasFiles(Selected());
        }

        void b_output_Click(object sender, EventArgs e)
        {
            // JOIN asks where to save the merged LAS file, while CLIP_POLYGON asks for an existing
            // shapefile of polygons.
            FileDialog fd = action == ACTION.JOIN ? (FileDialog)new SaveFileDialog { Filter = "LAS (*.las)|*.las" } : new OpenFileDialog { Filter = "Shapefile (*.shp)|*.shp" };
            if (fd.ShowDialog(this) == DialogResult.OK) tb_output.Text = fd.FileName;
        }

        void b_run_Click(object sender, EventArgs e)
        {
            var files = Selected();
            // The checks follow the visibility SetAction gave each field; tb_param2 is required
            // only for TILE, so RASTER can run with it blank.
            if (files.Count == 0 || (tb_param1.Visible && tb_param1.Text == "") || (tb_param2.Visible && action == ACTION.TILE && tb_param2.Text == "")
                || (tb_output.Visible && tb_output.Text == ""))
            {
                MessageBox.Show(this, "Parametri non corretti!", "LasProcess");
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            // JOIN is the only action run once on all files together; every other action runs file
            // by file.
            if (action == ACTION.JOIN)
            {
                lm.JoinLasFiles(files, tb_output.Text);
                Result(tb_output.Text);
            }
            else foreach (var f in files)
            {
                switch (action)
                {
                    // Output names are derived from the input: for C:\d\a.las, FILTER_CLASS
                    // expects C:\d\a_filtered.las, because ChangeExtension with null drops the
                    // extension.
                    case ACTION.FILTER_CLASS: lm.ExtractLas(f, tb_param1.Text); Result(Path.ChangeExtension(f, null) + "_filtered.las"); break;
                    // INFO and RASTER outputs are logged but not listed, since they are not LAS
                    // files.
                    case ACTION.INFO: lm.InfoLas(f); Result(f.Replace(".las", "_summary.html"), false); break;
                    case ACTION.THIN: lm.ThinLas(f, tb_param1.Text, cb_method.Text); Result(Path.ChangeExtension(f, null) + "_thinned.las"); break;
                    case ACTION.RASTER: lm.LasToRaster(f, tb_param1.Text, tb_param2.Text); Result(Path.ChangeExtension(f, ".tif"), false); break;
                    case ACTION.CLIP_POLYGON: lm.ClipLAS_To_Polygon(f, tb_output.Text); Result(Path.ChangeExtension(f, null) + "_clip.las"); break;
                    case ACTION.TILE:
                        lm.SplitLasFile(f, tb_param1.Text, tb_param2.Text);
                        // The tiles go to a folder named as the file, beside it.
                        var dir = Path.Combine(Path.GetDirectoryName(f), Path.GetFileNameWithoutExtension(f));
                        var tiles = Directory.Exists(dir) ? Directory.GetFiles(dir, "*.las") : new string[0];
                        Log("Tile: " + tiles.Length + " file in " + dir);
                        // The tiles found are added to the list so they can be processed further.
                        foreach (var t in tiles) AddFile(t);
                        break;
                }
            }
            Cursor.Current = Cursors.Default;
        }

        void Result(string file, bool list = true)
        {
            // Each result is logged as a success or a failure depending only on whether the
            // expected file exists.
            Log((File.Exists(file) ? action + ": " : action + " non riuscito: ") + file);
            if (list) AddFile(file);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The operation buttons' Click handlers are not hooked here; the constructor hooks them
        /// after this runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.lb_files = new ListBox();
            this.b_open = new Button(); this.b_ascii = new Button(); this.b_remove = new Button(); this.b_view = new Button();
            this.b_run = new Button(); this.b_output = new Button();
            this.b_filter = new Button(); this.b_join = new Button(); this.b_info = new Button(); this.b_thin = new Button();
            this.b_raster = new Button(); this.b_tile = new Button(); this.b_clip = new Button();
            this.tb_parse = new TextBox(); this.tb_param1 = new TextBox(); this.tb_param2 = new TextBox(); this.tb_output = new TextBox(); this.tb_log = new TextBox();
            this.l_parse = new Label(); this.l_action = new Label(); this.l_param1 = new Label(); this.l_param2 = new Label(); this.l_output = new Label();
            this.cb_method = new ComboBox();
            this.SuspendLayout();
            this.lb_files.Location = new Point(12, 12); this.lb_files.Name = "lb_files"; this.lb_files.Size = new Size(460, 160);
            this.lb_files.SelectionMode = SelectionMode.MultiExtended; this.lb_files.HorizontalScrollbar = true;
            Action<Button, string, string, int, int, int> btn = (b, name, text, x, y, w) => { b.Name = name; b.Text = text; b.Location = new Point(x, y); b.Size = new Size(w, 23); b.UseVisualStyleBackColor = true; };
            btn(this.b_open, "b_open", "Apri LAS/LAZ...", 480, 12, 140);
            btn(this.b_ascii, "b_ascii", "ASCII -> LAS...", 480, 41, 140);
            btn(this.b_remove, "b_remove", "Rimuovi", 480, 120, 140);
            btn(this.b_view, "b_view", "Visualizza", 480, 149, 140);
            this.l_parse.Location = new Point(480, 72); this.l_parse.Size = new Size(60, 20); this.l_parse.Text = "Formato";
            this.tb_parse.Location = new Point(545, 70); this.tb_parse.Name = "tb_parse"; this.tb_parse.Size = new Size(75, 20); this.tb_parse.Text = "xyz";
            btn(this.b_filter, "b_filter", "Filtra classi", 12, 182, 84);
            btn(this.b_join, "b_join", "Unisci", 100, 182, 84);
            btn(this.b_info, "b_info", "Info", 188, 182, 84);
            btn(this.b_thin, "b_thin", "Sfoltisci", 276, 182, 84);
            btn(this.b_raster, "b_raster", "Raster DEM", 364, 182, 84);
            btn(this.b_tile, "b_tile", "Dividi in tile", 452, 182, 84);
            btn(this.b_clip, "b_clip", "Ritaglia", 540, 182, 80);
            this.l_action.Location = new Point(12, 214); this.l_action.Size = new Size(300, 20); this.l_action.Name = "l_action";
            this.l_param1.Location = new Point(12, 240); this.l_param1.Size = new Size(110, 20);
            this.tb_param1.Location = new Point(125, 238); this.tb_param1.Name = "tb_param1"; this.tb_param1.Size = new Size(90, 20);
            this.l_param2.Location = new Point(230, 240); this.l_param2.Size = new Size(110, 20);
            this.tb_param2.Location = new Point(345, 238); this.tb_param2.Name = "tb_param2"; this.tb_param2.Size = new Size(90, 20);
            this.cb_method.Location = new Point(345, 238); this.cb_method.Name = "cb_method"; this.cb_method.Size = new Size(90, 20); this.cb_method.DropDownStyle = ComboBoxStyle.DropDownList;
            this.l_output.Location = new Point(12, 268); this.l_output.Size = new Size(110, 20);
            this.tb_output.Location = new Point(125, 266); this.tb_output.Name = "tb_output"; this.tb_output.Size = new Size(400, 20);
            btn(this.b_output, "b_output", "...", 530, 265, 30);
            btn(this.b_run, "b_run", "Esegui", 540, 236, 80);
            this.tb_log.Location = new Point(12, 296); this.tb_log.Name = "tb_log"; this.tb_log.Size = new Size(608, 140);
            this.tb_log.Multiline = true; this.tb_log.ReadOnly = true; this.tb_log.ScrollBars = ScrollBars.Vertical;
            this.b_open.Click += new EventHandler(this.b_open_Click);
            this.b_ascii.Click += new EventHandler(this.b_ascii_Click);
            this.b_remove.Click += new EventHandler(this.b_remove_Click);
            this.b_view.Click += new EventHandler(this.b_view_Click);
            this.b_output.Click += new EventHandler(this.b_output_Click);
            this.b_run.Click += new EventHandler(this.b_run_Click);
            this.ClientSize = new Size(632, 448);
            this.Controls.AddRange(new Control[] { this.lb_files, this.b_open, this.b_ascii, this.l_parse, this.tb_parse, this.b_remove, this.b_view,
                this.b_filter, this.b_join, this.b_info, this.b_thin, this.b_raster, this.b_tile, this.b_clip, this.l_action,
                this.l_param1, this.tb_param1, this.l_param2, this.tb_param2, this.cb_method, this.l_output, this.tb_output, this.b_output,
                this.b_run, this.tb_log });
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FromMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "LAS Process";
            this.Load += new EventHandler(this.FromMain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
