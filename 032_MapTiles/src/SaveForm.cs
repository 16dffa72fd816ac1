/*
 * Runs the save on a BackgroundWorker and closes with OK when it ends without error. In image mode
 * the tile manager splits the area into groups no larger than the chosen image size. Each group's
 * tiles are drawn on a white bitmap at their offset from the group's lowest tile, saved in the
 * first tile's format, and followed by the group's .mrf. In elevation mode the listed HGT tiles
 * are downloaded and unzipped, then each grid point is sampled from its tile and written as a text
 * line. The caller fills Hgts, Grid and SRTM_folder after construction.
 */
using GMap.NET;
using GMap.NET.MapProviders;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace MapTiles
{
    /// <summary>
    /// Saves the selected area: either its tiles stitched into images of the chosen maximum size, each with its .mrf
    /// georeference (through TilesManager), or (elevation) the SRTM3 points of the grid, after downloading and
    /// unzipping the HGT tiles that are missing. Closes with OK when all is written.
    /// </summary>
    public class SaveForm : Form
    {
        readonly TilesManager tMgr;
        readonly GMapProvider provider;
        readonly Settings settings;
        readonly bool elevation;
        readonly bool fromCDCP;
        readonly TextBox tb_folder = new TextBox { Name = "tb_folder" };
        readonly TextBox tb_name = new TextBox { Name = "tb_name" };
        readonly Button b_browse = new Button { Name = "b_browse", Text = "..." };
        readonly Button b_save = new Button { Name = "b_save", Text = "Save" };
        readonly Button b_cancel = new Button { Name = "b_cancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
        readonly ProgressBar progress = new ProgressBar { Name = "progress" };
        readonly Label l_info = new Label { Name = "l_info" };
        /// <summary>
        /// WorkerReportsProgress must be true for the ReportProgress calls in both save methods,
        /// which throw without it.
        /// </summary>
        readonly BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };

        /// <summary>The HGT files to download (elevation).</summary>
        public List<HGTFILE> Hgts { get; set; } = new List<HGTFILE>();
        /// <summary>The points whose elevation is written (elevation).</summary>
        public List<PointLatLng> Grid { get; set; } = new List<PointLatLng>();
        /// <summary>The folder of the HGT files (elevation).</summary>
        public string SRTM_folder { get; set; } = "";

        public SaveForm(TilesManager tMgr, GMapProvider provider, Settings settings, bool elevation, bool fromCDCP)
        {
            this.tMgr = tMgr;
            this.provider = provider;
            this.settings = settings;
            this.elevation = elevation;
            this.fromCDCP = fromCDCP;

            Text = elevation ? "Save elevation points" : "Save map images";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(420, 170);
            Controls.Add(new Label { Text = "Save folder:", Location = new Point(10, 12), AutoSize = true });
            tb_folder.SetBounds(100, 10, 270, 22);
            b_browse.SetBounds(376, 9, 34, 24);
            Controls.Add(new Label { Text = elevation ? "File name:" : "File prefix:", Location = new Point(10, 42), AutoSize = true });
            tb_name.SetBounds(100, 40, 160, 22);
            l_info.SetBounds(10, 70, 400, 36);
            progress.SetBounds(10, 106, 400, 18);
            b_save.SetBounds(254, 134, 75, 26);
            b_cancel.SetBounds(335, 134, 75, 26);
            Controls.AddRange(new Control[] { tb_folder, b_browse, tb_name, l_info, progress, b_save, b_cancel });
            CancelButton = b_cancel;

            // Launched by the CAD program, the points go to the Points folder beside the program, where it reads them.
            tb_folder.Text = elevation && fromCDCP ? Application.StartupPath + "\\Points" : settings.SaveFolder;
            tb_name.Text = elevation ? "SRTM3_points.txt" : settings.ImagePrefix;
            // In elevation mode Grid and Hgts are still the empty defaults here, since the caller
            // can only set them after construction, so this text reads zero until Shown writes it
            // again.
            if (elevation)
                l_info.Text = string.Format("{0} points, {1} HGT file(s) to download.", Grid.Count, Hgts.Count);
            else
                l_info.Text = string.Format("Zoom {0}: {1} tiles, images up to {2} x {3} pixels.", settings.Zoom_user,
                    tMgr.TilesPoints.Count, settings.MaxImgSize.Width, settings.MaxImgSize.Height);

            b_browse.Click += (s, e) =>
            {
                using (var fb = new FolderBrowserDialog { SelectedPath = tb_folder.Text })
                    if (fb.ShowDialog(this) == DialogResult.OK) tb_folder.Text = fb.SelectedPath;
            };
            b_save.Click += b_save_Click;
            worker.DoWork += (s, e) =>
            {
                // The argument is the folder and name array passed by b_save_Click. The result is
                // the count returned by the save method.
                var a = (string[])e.Argument;
                e.Result = elevation ? SaveElevations(a[0], a[1]) : SaveImages(a[0], a[1]);
            };
            worker.ProgressChanged += (s, e) =>
            {
                // Math.Min keeps the value within the bar's 0 to 100 range. A null UserState
                // leaves the text as it is.
                progress.Value = Math.Min(100, e.ProgressPercentage);
                if (e.UserState != null) l_info.Text = (string)e.UserState;
            };
            worker.RunWorkerCompleted += (s, e) =>
            {
                // On error the form stays open and both buttons come back, so the user can try
                // again or cancel.
                if (e.Error != null)
                {
                    l_info.Text = "Error: " + e.Error.Message;
                    b_save.Enabled = b_cancel.Enabled = true;
                    MessageBox.Show(this, e.Error.Message, "Warning!");
                    return;
                }
                DialogResult = DialogResult.OK;
                Close();
            };
            // Runs after the caller has filled Grid and Hgts, so the counts shown are now the real
            // ones.
            Shown += (s, e) =>
            {
                if (elevation) l_info.Text = string.Format("{0} points, {1} HGT file(s) to download.", Grid.Count, Hgts.Count);
            };
        }

        void b_save_Click(object sender, EventArgs e)
        {
            string folder = tb_folder.Text.Trim(), name = tb_name.Text.Trim();
            if (folder == "")
            {
                MessageBox.Show(this, "Select a folder.", "Warning!");
                return;
            }
            // Makes the folder and any missing parent folders. An existing folder is left as it
            // is.
            Directory.CreateDirectory(folder);
            if (!elevation)
            {
                // Only image mode keeps the folder and prefix in the settings. The elevation file
                // name is never stored.
                settings.SaveFolder = folder;
                settings.ImagePrefix = name;
            }
            // Both buttons stay disabled while the worker runs, so a second save cannot start.
            // They come back only on error.
            b_save.Enabled = b_cancel.Enabled = false;
            // The worker gets folder and name as plain strings, so it never reads the text boxes
            // off the UI thread.
            worker.RunWorkerAsync(new[] { folder, name });
        }

        /// <summary>Downloads each group's tiles, draws them into one image and writes it with its .mrf.</summary>
        int SaveImages(string folder, string prefix)
        {
            PureProjection prj = provider.Projection;
            int zoom = settings.Zoom_user;
            GSize ts = tMgr.TileSize;
            // Each inner list holds one output image's tiles. total counts tiles over all groups,
            // so progress spans the whole save.
            List<List<GPoint>> groups = tMgr.CalculateSubTiles(settings.MaxImgSize, prj);
            int total = groups.Sum(g => g.Count), done = 0;
            foreach (List<GPoint> group in groups)
            {
                // The manager now describes this image: its corner tiles give the .mrf's corners and its name.
                tMgr.UpdateTilesManager(group, ts, zoom);
                // Example: prefix "map_", zoom 15 and PtMin (17000, 11000) give
                // map_15_17000x11000.
                string name = string.Format("{0}{1}_{2}x{3}", prefix, zoom, tMgr.PtMin.X, tMgr.PtMin.Y);
                ImageFormat format = null;
                string ext = "";
                using (var bmp = new Bitmap(tMgr.TotalTiles_W, tMgr.TotalTiles_H))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        // Places whose tile is missing stay white.
                        g.Clear(Color.White);
                        foreach (GPoint p in group)
                        {
                            // A null tile is skipped but still counts toward progress.
                            using (Image tile = GMaps.Instance.GetImageFrom(provider, p, zoom))
                                if (tile != null)
                                {
                                    // The first tile drawn sets the format and extension for the
                                    // whole image.
                                    if (ext == "") ext = Utility.ImageType(tile, ref format);
                                    // Example: with 256-pixel tiles and PtMin (17000, 11000), tile
                                    // (17002, 11001) is drawn at (512, 256).
                                    g.DrawImage(tile, (p.X - tMgr.PtMin.X) * ts.Width, (p.Y - tMgr.PtMin.Y) * ts.Height, ts.Width, ts.Height);
                                }
                            done++;
                            // Integer percent: 3 of 8 tiles gives 300 / 8 = 37.
                            worker.ReportProgress(100 * done / total, "Downloading tile " + done + " of " + total + "...");
                        }
                    }
                    // Falls back to PNG when no tile was drawn or the format is the in-memory
                    // bitmap format, which has no file encoder.
                    if (ext == "" || format == null || format.Equals(ImageFormat.MemoryBmp))
                    {
                        format = ImageFormat.Png;
                        ext = "png";
                    }
                    bmp.Save(Path.Combine(folder, name + "." + ext), format);
                }
                // The .mrf is written after its image, from the same group. A false return throws,
                // which ends the save and reaches the completed handler as an error.
                if (!tMgr.SaveGeorefFile(group, prj, folder, prefix))
                    throw new IOException("Cannot write " + name + ".mrf");
            }
            return groups.Count;
        }

        /// <summary>Downloads and unzips an HGT tile unless it is already in its folder.</summary>
        void Fetch(HGTFILE h)
        {
            // An HGT file already in place means nothing is downloaded.
            if (File.Exists(h.LocalFileNamePath))
                return;
            using (var client = new WebClient())
            {
                if (settings.IsProxy)
                    client.Proxy = settings.GetProxyHost();
                // The zip is saved at its local path and left there after extraction.
                client.DownloadFile(h.WebFileUrl, h.LocalZipFileNamePath);
            }
            using (ZipArchive zip = ZipFile.OpenRead(h.LocalZipFileNamePath))
            {
                // The entry whose name matches the HGT file, ignoring case, is preferred.
                // Otherwise the first entry is used, and an empty archive throws.
                ZipArchiveEntry entry = zip.Entries.FirstOrDefault(z => string.Equals(z.Name, h.FileName, StringComparison.OrdinalIgnoreCase))
                                        ?? zip.Entries.First();
                entry.ExtractToFile(h.LocalFileNamePath, true);
            }
        }

        /// <summary>Writes "lon,lat,elevation" for each grid point, sampled from its SRTM3 tile (voids left out).</summary>
        int SaveElevations(string folder, string fileName)
        {
            // Downloads fill the first half of the bar. With 4 files the reports are 0, 12, 25 and
            // 37.
            for (int i = 0; i < Hgts.Count; i++)
            {
                worker.ReportProgress(50 * i / Math.Max(1, Hgts.Count), "Downloading " + Hgts[i].ZipFileName + "...");
                Fetch(Hgts[i]);
            }
            // Each tile's bytes are read once and kept by file name, so later points in the same
            // tile reuse them.
            var tiles = new Dictionary<string, byte[]>();
            int written = 0;
            using (var w = new StreamWriter(Path.Combine(folder, fileName)))
            {
                for (int i = 0; i < Grid.Count; i++)
                {
                    PointLatLng pt = Grid[i];
                    var h = new HGTFILE(pt, SRTM_folder);
                    byte[] data;
                    if (!tiles.TryGetValue(h.FileName, out data))
                    {
                        // Fetching here also covers a point whose tile was not in Hgts.
                        Fetch(h);
                        tiles[h.FileName] = data = File.ReadAllBytes(h.LocalFileNamePath);
                    }
                    // HGT data is a square of 2-byte samples, so the side is the square root of
                    // half the length. For example, 2,884,802 bytes give 1201.
                    int size = (int)Math.Round(Math.Sqrt(data.Length / 2));
                    double lat0 = Math.Floor(pt.Lat), lon0 = Math.Floor(pt.Lng);
                    // Rows run from the north edge southwards, columns from the west edge eastwards.
                    int row = Math.Min(size - 1, Math.Max(0, (int)Math.Round((lat0 + 1 - pt.Lat) * (size - 1))));
                    int col = Math.Min(size - 1, Math.Max(0, (int)Math.Round((pt.Lng - lon0) * (size - 1))));
                    // Byte offset of the sample: two bytes per sample, stored row by row.
                    int k = 2 * (row * size + col);
                    // Samples are big-endian signed 16-bit values. short.MinValue marks a void,
                    // which is skipped.
                    short z = (short)((data[k] << 8) | data[k + 1]);
                    if (z != short.MinValue)
                    {
                        // Invariant culture keeps the dot as the decimal point, so the comma stays
                        // a field separator. Longitude is written first.
                        w.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:0.0000000},{1:0.0000000},{2}", pt.Lng, pt.Lat, z));
                        written++;
                    }
                    // Every 2000th point reports progress in the second half of the bar.
                    if (i % 2000 == 0)
                        worker.ReportProgress(50 + 50 * i / Grid.Count, "Sampling point " + i + " of " + Grid.Count + "...");
                }
            }
            // Voids are not counted, so this can be less than Grid.Count.
            return written;
        }
    }
}
