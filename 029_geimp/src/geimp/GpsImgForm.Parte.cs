// The form's missing half: constructor, fields, the acquisition and DTM workers, the settings reader and the
// calls into the coordinate transformation library (Trasformazioni) and the drawing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EARTHLib;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDTranslatorMgd;
using Quatania.CDTranslatorMix;
using Quatania.GenericDatoMgd;

namespace geimp
{
    /// <summary>A point as the transformation library takes it.</summary>
    public struct Point3D
    {
        /// <summary>
        /// Holds longitude, latitude and altitude when sampled from Google Earth. After
        /// TrasformaPtArray, val_X and val_Y hold destination-system coordinates, while val_Z keeps
        /// the sampled altitude.
        /// </summary>
        public double val_X;
        public double val_Y;
        public double val_Z;
    }

    /// <summary>The language the window is shown in.</summary>
    public enum InterpolationKind { Italian = 1, English }

    public partial class GpsImgForm
    {
        IContainer components;
        OpenFileDialog imageOpenDialog, kmlDialog;
        SaveFileDialog imageSaveDialog;
        /// <summary>
        /// dtmWorker runs AcquireView and Worker runs CreateDtm, as wired in the constructor. Both
        /// stop early only when OnCancelClick has set their cancellation flag.
        /// </summary>
        BackgroundWorker dtmWorker, Worker;
        ToolTip toolTip;
        TableLayoutPanel mainLayout;
        Panel controlsPanel, buttonsPanel;
        Label requirementsLabel, importModeLabel, gridLabel, imageLabel, systemLabel, geoidLabel;
        CheckBox ImageCheckBox, DtmCheckBox;
        ComboBox gridComboBox;
        TextBox imageTextBox, systemTextBox, geoidTextBox;
        Button refreshButton, exportButton, importButton, CreateDtmButton, exitButton, helpButton, StartButton, cancelButton;
        DataGridView pointGrid;
        DataGridViewTextBoxColumn pointColumn, longitudeColumn, latitudeColumn, altitudeColumn;
        GroupBox imageGroupBox;
        PictureBox imageBox;
        StatusStrip statusStrip;
        ToolStripStatusLabel statusLabel, statusSpacerLabel;
        ToolStripProgressBar StatusProgressBar;

        /// <summary>
        /// Every message shown to the user passes through TrMsg of this dictionary with its Italian
        /// text.
        /// </summary>
        readonly IDizionarioMgd translator = IDizionarioFactoryMgd.getFactory().getDizionario("geimp.dll");
        readonly object syncLock = new object();
        int originalHeight, geoidCode, defaultIndex, UnitCode, gridDimension, maxIndex;
        string cdPath, OutputFilePath, AppCaption = "geimp", geoidSourceName, ErrorDetailText, completionMessage, datumName,
            lastFileName, defaultSysName, defaultDtmGrid, LastSavePath, KmlPath, LocSysDescription, GeoidOutput, GeoidDescription,
            LastDtmGrid, ImagePath, DtmFilePath, backupFilePath;
        StringBuilder SourceCoordinateSystem, TargetCoordinateSystem, egmBuffer;
        bool workDone, restoreBackup, hasLoadedFile;
        /// <summary>
        /// CreateDtm sets this false when it starts and true only after every face is drawn, so a
        /// cancelled or failed run leaves it false. It is null until the first run.
        /// </summary>
        bool? LastInsertResult;
        InterpolationKind interpolationMode;
        /// <summary>
        /// AcquireView writes these on the worker thread. Point* hold the bottom-left corner,
        /// MidPoint* the bottom-right and ExtraPoint* the top-left, each as longitude, latitude and
        /// altitude.
        /// </summary>
        double PointX, PointY, PointZ, MidPointX, MidPointY, MidPointZ, ExtraPointX, ExtraPointY, ExtraPointZ;
        Image currentImage;

        public GpsImgForm()
        {
            // The handlers are attached only after InitializeImportForm, which has to have created
            // both workers.
            InitializeImportForm();
            dtmWorker.DoWork += AcquireView;
            Worker.DoWork += CreateDtm;
        }

        InterpolationKind InterpolationKindForLanguage()
        {
            // Any language other than Language.ITA gives English.
            return Language.Current() == Language.ITA ? InterpolationKind.Italian : InterpolationKind.English;
        }

        /// <summary>Reads the settings file written by WriteReportFile ("key: value" lines); a missing key reads as empty.</summary>
        void ReadGridInfo(string path, out string lastSavePath, out string locSys, out string locSysDescription, out string kmlPath,
            out string geoidOutput, out string geoidDescription, out int unit, out string lastDtmGrid)
        {
            // Each line is split at its first ": ", so a value may itself contain ": " ("a: b: c"
            // gives key "a" and value "b: c"). Lines without the separator, or starting with it,
            // are skipped, and a repeated key keeps its last value.
            var values = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(path))
            {
                int sep = line.IndexOf(": ");
                if (sep > 0) values[line.Substring(0, sep)] = line.Substring(sep + 2);
            }
            string Get(string key) => values.TryGetValue(key, out string v) ? v : "";
            lastSavePath = Get("lastSavePath");
            locSys = Get("locsys");
            locSysDescription = Get("locsysDesc");
            kmlPath = Get("kmlPath");
            geoidOutput = Get("geoid out");
            geoidDescription = Get("geoid desc");
            // A missing or non-numeric unit falls back to defaultIndex, not to zero.
            unit = int.TryParse(Get("unit"), out int u) ? u : defaultIndex;
            lastDtmGrid = Get("lastDTMgrid");
        }

        /// <summary>The altitude column takes a quarter of the grid's width as the window is resized.</summary>
        void UpdateLayoutColumns(object sender, EventArgs e)
        {
            // For example, a 400-pixel client width gives 100, unless the column's MinimumWidth is
            // larger.
            altitudeColumn.Width = Math.Max(altitudeColumn.MinimumWidth, pointGrid.ClientSize.Width / 4);
        }

        /// <summary>Shows the image in the preview (read into memory so the file stays free); null clears it.</summary>
        void LoadImage(string path)
        {
            if (path == null || !File.Exists(path))
            {
                imageBox.Image = null;
                imageBox.Visible = false;
                currentImage = null;
                return;
            }
            // Image.FromStream needs its stream for the image's lifetime, so the picture is copied
            // into a new Bitmap and the memory stream can be disposed. The file is read in one
            // call and is not held open.
            using (var stream = new MemoryStream(File.ReadAllBytes(path)))
                currentImage = new Bitmap(Image.FromStream(stream));
            imageBox.Image = currentImage;
            imageBox.Visible = true;
        }

        /// <summary>"Acquisisci e salva immagine": asks where to save the view, keeps a backup of a file it replaces, and
        /// reads the view from Google Earth in dtmWorker.</summary>
        void ShowInfo(object sender, EventArgs e)
        {
            // Cancelling the save dialog returns before any field, file or button changes.
            imageSaveDialog.InitialDirectory = LastSavePath;
            if (imageSaveDialog.ShowDialog() != DialogResult.OK)
                return;
            ImagePath = imageSaveDialog.FileName;
            LastSavePath = Path.GetDirectoryName(ImagePath);
            restoreBackup = false;
            backupFilePath = null;
            // An existing file is first copied to "<name>.bak", overwriting any older backup,
            // because the screenshot will be written over it. restoreBackup and backupFilePath
            // record that this copy exists.
            if (File.Exists(ImagePath))
            {
                backupFilePath = ImagePath + ".bak";
                File.Copy(ImagePath, backupFilePath, true);
                restoreBackup = true;
            }
            // While dtmWorker runs, the buttons that start other operations are disabled and
            // Cancel is shown.
            UseWaitCursor = true;
            refreshButton.Enabled = false;
            StartButton.Enabled = false;
            importButton.Enabled = false;
            exportButton.Enabled = false;
            CreateDtmButton.Enabled = false;
            cancelButton.Enabled = true;
            cancelButton.Visible = true;
            StatusProgressBar.Visible = true;
            statusLabel.Text = translator.TrMsg("Attendere...acquisizione immagine in corso");
            dtmWorker.RunWorkerAsync();
        }

        /// <summary>Saves Google Earth's view as the chosen JPEG and reads the terrain under three of its corners.</summary>
        void AcquireView(object sender, DoWorkEventArgs e)
        {
            // This runs on the worker thread, so every touch of the grid or a message box goes
            // through Invoke.
            ApplicationGEClass ge;
            try
            {
                ge = new ApplicationGEClass();
                ge.SaveScreenShot(ImagePath, 100);
            }
            catch (Exception)
            {
                // Any failure in creating the Google Earth object or saving the screenshot is
                // reported as Google Earth not running. e.Result set to false marks the
                // acquisition as failed.
                Invoke((Action)(() => MessageBox.Show(translator.TrMsg("Google Earth non e' in esecuzione.") + "\n" + translator.TrMsg("Si prega di avviare Google Earth."), AppCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning)));
                e.Result = false;
                return;
            }
            // Cancellation is checked only here, between the screenshot and the terrain reads. A
            // cancel requested after this point lets the run finish.
            if (dtmWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            // Screen coordinates run from -1 to 1 on each axis. So (-1,-1) is the bottom-left
            // corner of the view, (1,-1) the bottom-right and (-1,1) the top-left, the same three
            // corners InsertImage3Points takes.
            IPointOnTerrainGE bottomLeft = ge.GetPointOnTerrainFromScreenCoords(-1, -1);
            IPointOnTerrainGE bottomRight = ge.GetPointOnTerrainFromScreenCoords(1, -1);
            IPointOnTerrainGE topLeft = ge.GetPointOnTerrainFromScreenCoords(-1, 1);
            PointX = bottomLeft.Longitude; PointY = bottomLeft.Latitude; PointZ = bottomLeft.Altitude;
            MidPointX = bottomRight.Longitude; MidPointY = bottomRight.Latitude; MidPointZ = bottomRight.Altitude;
            ExtraPointX = topLeft.Longitude; ExtraPointY = topLeft.Latitude; ExtraPointZ = topLeft.Altitude;
            Invoke((Action)(() =>
            {
                // Rows 0 to 2 of pointGrid receive the three corners in this order, so the grid
                // must already have at least three rows. ToString follows the current culture and
                // uses 7 decimals for degrees and 2 for altitude.
                IPointOnTerrainGE[] corners = { bottomLeft, bottomRight, topLeft };
                for (int row = 0; row < 3; row++)
                {
                    pointGrid[longitudeColumn.Index, row].Value = corners[row].Longitude.ToString("F7");
                    pointGrid[latitudeColumn.Index, row].Value = corners[row].Latitude.ToString("F7");
                    pointGrid[altitudeColumn.Index, row].Value = corners[row].Altitude.ToString("F2");
                }
                ImageCheckBox.Checked = true;
            }));
            e.Result = true;
        }

        /// <summary>Samples the terrain of Google Earth's view on the chosen grid, transforms it to the destination
        /// system and draws it as 3D faces (two triangles a cell) on layer GE_DTM.</summary>
        void CreateDtm(object sender, DoWorkEventArgs e)
        {
            // This is reset first so that a cancelled run or a failed transform, both of which
            // return early, reads as not inserted.
            LastInsertResult = false;
            // There is no try here: if Google Earth cannot be reached, the exception ends DoWork
            // and BackgroundWorker reports it through RunWorkerCompletedEventArgs.Error.
            var ge = new ApplicationGEClass();
            // Samples are stored row by row, at index row * gridDimension + col.
            var points = new Point3D[gridDimension * gridDimension];
            for (int row = 0; row < gridDimension; row++)
            {
                for (int col = 0; col < gridDimension; col++)
                {
                    if (Worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    // Each axis position is -1 + 2·i/maxIndex. For example, with gridDimension 3
                    // and maxIndex 2, columns 0, 1 and 2 map to -1, 0 and 1, covering the view
                    // edge to edge. Row 0 is the bottom of the view.
                    IPointOnTerrainGE p = ge.GetPointOnTerrainFromScreenCoords(-1 + 2.0 * col / maxIndex, -1 + 2.0 * row / maxIndex);
                    points[row * gridDimension + col] = new Point3D { val_X = p.Longitude, val_Y = p.Latitude, val_Z = p.Altitude };
                }
                // This is set after each completed row, so it is true once at least one full row
                // has been sampled.
                workDone = true;
            }
            // Only X and Y are transformed. A result of 0 returns without drawing and leaves
            // LastInsertResult false.
            if (TrasformaPtArray(SourceCoordinateSystem, TargetCoordinateSystem, points.Length, points) == 0)
                return;
            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            // The loops cover maxIndex by maxIndex cells and read the neighbours at col+1 and
            // row+1, so maxIndex must be at most gridDimension - 1. A 3×3 grid gives 4 cells and 8
            // faces.
            for (int row = 0; row < maxIndex; row++)
            {
                for (int col = 0; col < maxIndex; col++)
                {
                    // a, b, c and d go counter-clockwise from the cell's lower-left sample. The
                    // triangles a-b-c and a-c-d share the diagonal a-c.
                    Point3D a = points[row * gridDimension + col], b = points[row * gridDimension + col + 1];
                    Point3D c = points[(row + 1) * gridDimension + col + 1], d = points[(row + 1) * gridDimension + col];
                    Face(eu, a, b, c);
                    Face(eu, a, c, d);
                }
            }
            LastInsertResult = true;
        }

        /// <summary>
        /// Draws one face on layer GE_DTM. The fourth corner repeats the third, which makes the
        /// face a triangle. The id of the new entity is discarded.
        /// </summary>
        static void Face(IEntityUtilsMgd eu, Point3D a, Point3D b, Point3D c)
        {
            var data = new CADDatoArrayMgd();
            data.Add(8, "GE_DTM");
            data.Add(10, new Point3DMgd(a.val_X, a.val_Y, a.val_Z));
            data.Add(11, new Point3DMgd(b.val_X, b.val_Y, b.val_Z));
            data.Add(12, new Point3DMgd(c.val_X, c.val_Y, c.val_Z));
            data.Add(13, new Point3DMgd(c.val_X, c.val_Y, c.val_Z));
            eu.DrawEntity(out IEntityIDMgd id, 10024, data);
        }

        /// <summary>Inserts the image with its lower-left corner at (x1,y1), lower-right at (x2,y2) and upper-left at (x3,y3).</summary>
        bool InsertImage3Points(string imagePath, string dtmPath, double x1, double y1, double x2, double y2, double x3, double y3)
        {
            // A null path or a missing file returns false before anything is drawn.
            if (imagePath == null || !File.Exists(imagePath))
                return false;
            int width, height;
            // The image is opened only to read its pixel size and is disposed at once, releasing
            // the file.
            using (var img = Image.FromFile(imagePath))
            {
                width = img.Width;
                height = img.Height;
            }
            var data = new CADDatoArrayMgd();
            data.Add(1, imagePath);
            data.Add(10, new Point3DMgd(x1, y1, 0));
            // These are per-pixel vectors: the bottom edge divided by the width and the left edge
            // divided by the height. For example, a width of 1000 with x1 = 0, x2 = 500 and y1 =
            // y2 gives (0.5, 0). The image lies at Z = 0.
            data.Add(11, new Point3DMgd((x2 - x1) / width, (y2 - y1) / width, 0));
            data.Add(12, new Point3DMgd((x3 - x1) / height, (y3 - y1) / height, 0));
            data.Add(13, new Point3DMgd(width, height, 0));
            // Returns true only when DrawEntity returns 1.
            return CADFactory.GetEntityUtils().DrawEntity(out IEntityIDMgd id, 10033, data) == 1;
        }

        void ResetGeoidText(object sender, EventArgs e)
        {
            // The text is replaced only when requestGeoid returns true; otherwise the old
            // description stays.
            if (requestGeoid())
            {
                geoidTextBox.Clear();
                geoidTextBox.Text = GeoidDescription;
            }
        }

        void ShowHelp(object sender, EventArgs e)
        {
            // cdPath is joined by plain concatenation, so it must end with a directory separator.
            // Any failure to start the help program is ignored.
            try { Process.Start(cdPath + "cdhelp.exe", "geimp"); }
            catch (Exception) { }
        }

        void OnCancelClick(object sender, EventArgs e)
        {
            // CancelAsync only raises CancellationPending. AcquireView checks it once after the
            // screenshot, and CreateDtm checks it before each sample, so a worker may keep running
            // for a while after this click.
            lock (syncLock)
            {
                statusLabel.Text = translator.TrMsg("Attendere...annullamento operazione in corso");
                if (dtmWorker.IsBusy) dtmWorker.CancelAsync();
                if (Worker.IsBusy) Worker.CancelAsync();
            }
        }

        // The transformation library's entry points.
        static int LoadTrasLibs() { return 1; }

        static void LiberaTutto() { }

        static int TrasformaPtArray(StringBuilder source, StringBuilder target, int count, Point3D[] points)
        {
            // Only the first count points are sent, as [X, Y] pairs. The results are read back
            // from the same list, so Z never changes.
            var list = points.Take(count).Select(p => new[] { p.val_X, p.val_Y }).ToList();
            // A result of 0 returns 0 and leaves the points untouched.
            if (Trasformazioni.Trasforma(source.ToString(), target.ToString(), list) == 0)
                return 0;
            for (int i = 0; i < list.Count; i++)
            {
                points[i].val_X = list[i][0];
                points[i].val_Y = list[i][1];
            }
            return 1;
        }

        static int InizializzaDesc(StringBuilder code, StringBuilder description, StringBuilder projectionCode)
        {
            // Returns 0 when no choice is made. The builders are appended to rather than cleared,
            // so callers must pass empty ones. The chosen code goes into both code and
            // projectionCode.
            if (!Trasformazioni.Scegli("Sistema di coordinate", Trasformazioni.Sistemi, out string c, out string d))
                return 0;
            code.Append(c);
            description.Append(d);
            projectionCode.Append(c);
            return 1;
        }

        static int gestioneQuote(StringBuilder description, StringBuilder code, ref int unit, StringBuilder gridName, ref int interpolation, StringBuilder message)
        {
            // Unlike InizializzaDesc, this clears the builders first, so a second choice replaces
            // the first. The code also goes into gridName.
            if (!Trasformazioni.Scegli("Sistema delle quote", Trasformazioni.Geoidi, out string c, out string d))
                return 0;
            code.Clear().Append(c);
            description.Clear().Append(d);
            gridName.Clear().Append(c);
            return 1;
        }
    }

    /// <summary>The CAD command that opens the window.</summary>
    public static class Comandi
    {
        public static void GEIMP()
        {
            // The dialog is modal, and the form is disposed when ShowDialog returns.
            using (var form = new GpsImgForm())
                form.ShowDialog();
        }
    }
}
