/*
 * Lets the user pick a WMS service, choose layers, coordinate system, extents, format and image
 * size, then download the map images and legend through the shared WMS_Manager. Choosing a service
 * loads its capabilities into the layer list, and changing the layer selection refills the CRS,
 * format, limit and size fields. The extent textboxes are parsed by checkFilterExtents, which
 * writes the corners back into the manager and caches the extent spans used to keep the image
 * aspect ratio. On download the manager tiles the coverage: more than one tile runs on the
 * BackgroundWorker with a progress bar and a stop button, and a single tile runs as a Task behind
 * a modal wait dialog.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.ComponentModel;

using DotSpatial.Projections;
using RaldaDor.WmsServiceClient;
using RaldaDor.WmsServiceClient.WmsEntities;
using RaldaDor.WmsServiceClient.Interface;



namespace galriDor
{
    public partial class WMS_ServicesForm : Form
    {
        WMS_Manager wms_manager;
        /// <summary>
        /// Modal wait dialog used only on the single-tile path; it is closed by the client's
        /// progress event or by a catch block in the download task.
        /// </summary>
        Service_WaitForm wf;
        /// <summary>
        /// Layers picked in the list when DOWNLOAD was pressed, handed to the manager before
        /// tiling.
        /// </summary>
        List<WmsLayer> selectedLayers;
        /// <summary>
        /// Set when the user pressed STOP, so the completion handler can tell a user cancel from a
        /// failed tile, which also ends with Cancel set.
        /// </summary>
        bool isCanceled;

        /// <summary>
        /// Extent spans (east minus west, north minus south), refreshed by each successful
        /// checkFilterExtents and used as the aspect ratio when deriving one image side from the
        /// other.
        /// </summary>
        double deltaCoordW;
        double deltaCoordH;

        /// <summary>
        /// Selects which services are listed and how the CRS is chosen; read in the Load handler,
        /// so it must be set before the form is shown.
        /// </summary>
        SERVICE_PROVIDER provider;

        public SERVICE_PROVIDER Provider
        {
            get { return provider; }
            set { provider = value; }
        }

        public WMS_ServicesForm(WMS_Manager _wms_manager)
        {

            // Controls must exist before the manager's stored state is copied into them below.
            InitializeComponent();

            wms_manager = _wms_manager;

            // Index 0 of each corner list is the x value (west or east) and index 1 is the y value
            // (south or north), matching how checkFilterExtents fills them.
            if (wms_manager.FilterLowerCorner.Count >= 2)
            {
                tb_left.Text = wms_manager.FilterLowerCorner[0].ToString();
                tb_down.Text = wms_manager.FilterLowerCorner[1].ToString();
            }

            if (wms_manager.FilterUpperCorner.Count >= 2)
            {
                tb_right.Text = wms_manager.FilterUpperCorner[0].ToString();
                tb_up.Text = wms_manager.FilterUpperCorner[1].ToString();
            }

            System.Windows.Forms.LinkLabel.Link link = new System.Windows.Forms.LinkLabel.Link();
            link.LinkData = "http://spatialreference.org/ref/epsg/";
            linkLabel1.Links.Add(link);

            // Map data settings stay disabled until a layer selection finds custom formats, and
            // STOP only appears during a multi-tile download.
            groupBox4.Enabled = false;
            b_stop.Enabled = false;
            b_stop.Visible = false;

            progressBarImage.Visible = false;
            // DOWNLOAD is widened to 132 while it stands alone and narrowed to 80 when STOP is
            // shown beside it.
            b_download.Width = 132;
            labelProgress.Visible = false;

            // Paths over 50 characters show only their first 45 characters plus "..."; the full
            // path stays in the manager.
            if (wms_manager.SaveFolder.Length > 50)
                l_folder.Text = wms_manager.SaveFolder.Substring(0, 45) + "...";
            else
                l_folder.Text = wms_manager.SaveFolder;

            l_numImg.Text = "";

        }

        private void InitializeForm()
        {
            groupBox1.Text = "WMS Services";
            groupBox2.Text = "WMS Layers";
            this.Text = "WMS Services";

            // The service list is read from a text file in the application folder; a zero result
            // leaves the combo empty and the form otherwise unchanged.
            if (wms_manager.LoadWMS_ServicesFromFile(Application.StartupPath + "\\WMS_Services.txt") == 0)
                return;

            // USER lists every service, while the other two providers keep only services whose
            // name contains their fixed marker text.
            foreach (var a in wms_manager.WMS_Services)
            {
                if (provider == SERVICE_PROVIDER.USER)
                    cb_services.Items.Add(a.Item1);
                else if (provider == SERVICE_PROVIDER.MINAMBIENTE) {
                     if (a.Item1.Contains("Geoportale Nazionale"))
                        cb_services.Items.Add(a.Item1);
                }
                else if (provider == SERVICE_PROVIDER.FVG) {
                     if (a.Item1.Contains("Regione FVG"))
                        cb_services.Items.Add(a.Item1);
                }
            }


            // No service is preselected, so capabilities are fetched only once the user chooses
            // one.
            cb_services.SelectedIndex = -1;

            // Only USER picks the CRS by hand; the other providers pick a fixed EPSG code in
            // lb_capabilities_SelectedIndexChanged.
            if (provider == SERVICE_PROVIDER.USER)
                cb_epsg.Visible = true;
            else
                cb_epsg.Visible = false;

        }


        private void cb_services_SelectedIndexChanged(object sender, EventArgs e)
        {
            string serv_name = cb_services.Text;
            string serv_link = "";

            // The URL is found by exact match of the displayed name against the loaded name/URL
            // pairs.
            Tuple<string, string> t = wms_manager.WMS_Services.FirstOrDefault(t1 => t1.Item1 == serv_name);

            if (t != null)
                serv_link = t.Item2;
            else
            {
                MessageBox.Show("Service not found", "Warning");
                return;
            }

            // A zero result means the capabilities request failed, and the manager's error text is
            // shown instead.
            if (wms_manager.RetrieveCapabilities(serv_link) == 0)
            {
                MessageBox.Show(wms_manager.ErrorMsg, "Warning");
                return;
            }

            // Layers show their Title, while SelectedValue yields the layer Name used to look up
            // its abstract.
            lb_capabilities.DataSource = wms_manager.Wms_layers.Items;
            lb_capabilities.DisplayMember = "Title";
            lb_capabilities.ValueMember = "Name";

            // Called directly so the abstract, CRS, format and size fields refresh for the newly
            // bound list.
            lb_capabilities_SelectedIndexChanged(sender, e);
        }

        private void b_download_Click(object sender, EventArgs e)
        {
            selectedLayers = lb_capabilities.SelectedItems.Cast<WmsLayer>().ToList();
            if (selectedLayers == null)
                return;

            if (selectedLayers.Count == 0)
            {
                MessageBox.Show("Select a capability to download!", "Warning");
                return;
            }

            // Besides validating, this call copies the current extents into the manager's corner
            // lists and recomputes the spans.
            if (!checkFilterExtents())
            {
                MessageBox.Show("Insert valid filter extents!", "Warning");
                return;
            }

            wms_manager.SelectedLayers = selectedLayers;

            wms_manager.CreateFilterBound(tb_up.Text, tb_down.Text, tb_left.Text, tb_right.Text);

            string s_format = cb_format.Text;
            // The format text must be one the manager accepts; zero aborts before any tiling is
            // done.
            if (wms_manager.SetRequestWmsCustomFormat(s_format) == 0)
            {
                MessageBox.Show("Invalid map format!", "Warning");
                return;
            }

            // The return value is the tile count: zero means tiling failed, one takes the
            // single-request path, more than one asks for confirmation and runs in the background.
            int iRet = wms_manager.PerformCoverageTiling();
            if (iRet == 0)
            {
                MessageBox.Show("Impossible to perform download operation!", "Warning");
                return;
            }


            if (iRet > 1)
            {
                DialogResult dlgRes = MessageBox.Show("Operation may take several minutes!\nDo you want to proceed?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (dlgRes == DialogResult.No)
                    return;

                b_download.Width = 80;
                b_download.Visible = false;
                labelProgress.Visible = true;
                b_stop.Visible = true;
                b_stop.Enabled = true;
                progressBarImage.Visible = true;

                // DoWork runs on a worker thread; progress and completion come back through the
                // ProgressChanged and RunWorkerCompleted handlers.
                m_Worker.RunWorkerAsync();
            }
            else
            {

                wf = new Service_WaitForm();
                b_download.Width = 132;
                b_download.Enabled = false;
                b_stop.Visible = false;
                b_stop.Enabled = false;

                // The client's progress event is used as the finished signal that closes the wait
                // dialog; it is unsubscribed after the dialog returns.
                wms_manager.WmsClient.OnProgressEvent += OnDownloadTerminate;

                // The download runs off the UI thread so the wait dialog can stay responsive; any
                // exception is turned into a false result.
                var task = Task<bool>.Factory.StartNew(() =>
                {
                    try
                    {
                        wms_manager.DownloadMap(wms_manager.WmsTiles[0]);
                        wms_manager.DownloadLegend();
                        return true;
                    }
                    catch (RaldaDor.WmsServiceClient.Errors.WmsClientException wmsEx)
                    {
                        // API errors carry a code and message from the service, which are added to
                        // the exception text.
                        if (wmsEx.IsApiError)
                        {
                            string WmsResponse = string.Format("Api Error Code: {0}  Message: {1}", wmsEx.ApiError.Code, wmsEx.ApiError.Message);

                            // BeginInvoke runs the message box on the UI thread, owned by this form.
                            this.BeginInvoke(new Action(() => { OnShowError(wmsEx, WmsResponse); }));

                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                wf.Close();
                            }));
                        }
                        else
                        {
                            this.BeginInvoke(new Action(() => { OnShowError(wmsEx); }));

                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                wf.Close();
                            }));
                        }
                    }
                    catch (Exception ex)
                    {

                        this.BeginInvoke(new Action(() => { OnShowError(ex); }));

                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            wf.Close();
                        }));

                    }
                    return false;
                }
                );

                // ShowDialog blocks here until something closes wf, either the progress event or a
                // catch block. The modal loop keeps pumping messages, so those posted calls can
                // run.
                wf.ShowDialog();
                // task.Result waits for the task if it has not finished yet and yields false when
                // a catch block ran.
                wms_manager.WmsClient.OnProgressEvent -= OnDownloadTerminate;


                if (!task.Result)
                {
                    MessageBox.Show("Download failed!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                    // A failed download leaves the form with a Cancel result; success sets OK and
                    // closes.
                    this.DialogResult = DialogResult.Cancel;
                    return;
                }

                this.DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// The optional text is appended on a new line below the exception message, and the form is
        /// the owner of the box.
        /// </summary>
        private void OnShowError(Exception ex, string msg = "")
        {
                MessageBox.Show(this, ex.Message + "\n" + msg, "Warning");
        }

        /// <summary>
        /// Invoke is needed because the event is raised by the client, off the UI thread.
        /// </summary>
        private void OnDownloadTerminate(WmsClient.ProgressStatus t)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                wf.Close();
            }));
        }

        /// <summary>
        /// Work that depends on Provider is done on Load rather than in the constructor, so a
        /// caller can set Provider in between.
        /// </summary>
        private void ServicesForm_Load(object sender, EventArgs e)
        {
            InitializeForm();
        }

        private void lb_capabilities_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The CRS list below is taken from the first layer, so nothing can be done while the
            // list is empty.
            if (lb_capabilities.Items.Count == 0)
                return;

            // The abstract is shown only for a single selection; a multi-selection clears it.
            if (lb_capabilities.SelectedItems.Count == 1)
            {
                string layername = lb_capabilities.SelectedValue as string;
                if (layername != null)
                {
                    var t = wms_manager.Wms_layers.Items.FirstOrDefault(t1 => t1.Name == layername);
                    rtb_abstract.Text = t.Abstract;
                }
            }
            else
            {
                rtb_abstract.Text = "";
            }

            string s_coordsys = "";
            // CRS choices always come from the first layer of the capabilities, whatever is
            // selected.
            WmsLayer layer1 = wms_manager.Wms_layers.Items.FirstOrDefault();

            cb_epsg.DataSource = layer1.CRSs.Items;
            cb_epsg.DisplayMember = "AbsoluteUri";

            // MINAMBIENTE requires a CRS whose URI contains 4326 and FVG one containing 3004;
            // without a match DOWNLOAD is disabled.
            if (provider == SERVICE_PROVIDER.MINAMBIENTE)
            {
                Uri crs = layer1.CRSs.Items.FirstOrDefault(t => t.AbsoluteUri.Contains("4326"));

                if (crs != null)
                {
                    wms_manager.EPSG_code = "4326";
                    s_coordsys = "EPSG::4326";
                    b_download.Enabled = true;
                }
                else
                {
                    s_coordsys = "Not defined";
                    b_download.Enabled = false;
                }
            }
            else if (provider == SERVICE_PROVIDER.FVG)
            {
                Uri crs = layer1.CRSs.Items.FirstOrDefault(t => t.AbsoluteUri.Contains("3004"));

                if (crs != null)
                {
                    wms_manager.EPSG_code = "3004";
                    s_coordsys = "EPSG::3004";
                    b_download.Enabled = true;
                }
                else
                {
                    s_coordsys = "Not defined";
                    b_download.Enabled = false;
                }
            }
            else
            {
                int idx = cb_epsg.SelectedIndex;
                Uri crs = idx >= 0 ? layer1.CRSs.Items[idx] : null;
                if (crs != null)
                {
                    // The code is the text after the first colon, e.g. "epsg:4326" gives "4326".
                    int i = crs.AbsoluteUri.IndexOf(":");
                    if (i > 0)
                        wms_manager.EPSG_code = crs.AbsoluteUri.Substring(i + 1);
                    s_coordsys = crs.AbsoluteUri.ToUpper();
                    b_download.Enabled = true;
                }
                else
                {
                    s_coordsys = "Not defined";
                    b_download.Enabled = false;
                }
            }


            // The caption text is read back by linkLabel1_LinkClicked to build the reference link,
            // so its format ending in the code matters.
            if (provider != SERVICE_PROVIDER.USER)
                groupBox3.Text = "Filter (Coord. Sys.: " + s_coordsys + ")";

            // Format choices appear only when the service advertises custom formats, and that also
            // enables the map data group.
            if (wms_manager.CustomFormats != null)
            {
                groupBox4.Enabled = true;
                cb_format.DataSource = wms_manager.CustomFormats;
                cb_format.ValueMember = "DisplayType";
                cb_format.DisplayMember = "DisplayType";
            }
            
            // When the service limits request size, the limits are shown and also cap the default
            // image size below.
            if (wms_manager.isImageLimit())
            {
                tb_maxW.Text = String.Format("{0:0}", wms_manager.MaxWidth);
                tb_maxH.Text = String.Format("{0:0}", wms_manager.MaxHeight);
            }
            else
            {
                tb_maxW.Text = "-";
                tb_maxH.Text = "-";
            }
            
            if (checkFilterExtents())
            {
                // The longer side of the extent gets the full size and the other side is scaled by
                // the span ratio, e.g. spans 4 by 2 with no limit give width 2048 and height
                // 2048*2/4 = 1024.
                if (deltaCoordW > deltaCoordH)
                {
                    if (wms_manager.isImageLimit())
                    {
                        tb_Width.Text = wms_manager.MaxWidth.ToString();
                        tb_Height.Text = ((int)(wms_manager.MaxWidth * deltaCoordH / deltaCoordW)).ToString();
                    }
                    else
                    {
                        tb_Width.Text = "2048";
                        tb_Height.Text = ((int)(2048 * deltaCoordH / deltaCoordW)).ToString();
                    }
                    wms_manager.Width = Convert.ToInt32(tb_Width.Text);
                    wms_manager.Height= Convert.ToInt32(tb_Height.Text);
                }
                else
                {
                    if (wms_manager.isImageLimit())
                    {
                        tb_Height.Text = wms_manager.MaxHeight.ToString();
                        tb_Width.Text = ((int)(wms_manager.MaxHeight * deltaCoordW / deltaCoordH)).ToString();
                    }
                    else
                    {
                        tb_Height.Text = "2048";
                        tb_Width.Text = ((int)(2048 * deltaCoordW / deltaCoordH)).ToString();
                    }
                    wms_manager.Width  = Convert.ToInt32(tb_Width.Text);
                    wms_manager.Height = Convert.ToInt32(tb_Height.Text);
                }
            }
                       
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
           
            // "Filter extents" is the caption only while no provider caption was set, and then the
            // base reference page is opened.
            if (groupBox3.Text == "Filter extents")
            {
                Process.Start(e.Link.LinkData as string);
            }
            else
            {
                int idx = groupBox3.Text.LastIndexOf(":");
                if (idx != -1)
                {
                    // Takes the four characters after the last colon, e.g. "Filter (Coord. Sys.:
                    // EPSG::4326)" gives "4326".
                    string search_epsg = groupBox3.Text.Substring(idx + 1, 4);
                    Process.Start(e.Link.LinkData as string + search_epsg + "/");
                }
                else
                {
                    Process.Start(e.Link.LinkData as string);
                }
            }
        }

       
        /// <summary>
        /// Returns true only when all four boxes parse as numbers and west is below east and south
        /// below north, so the counter reaches 6; only then are the corners and spans stored.
        /// </summary>
        private bool checkFilterExtents()
        {
            double filter_north = 0;
            double filter_south = 0;
            double filter_west = 0;
            double filter_east = 0;
            int i = 0;

            // A failed parse leaves the value 0, which may still pass an ordering test, so the
            // count of 6 is needed for all six checks to hold.
            if (double.TryParse(tb_up.Text, out filter_north))
                i++;
            if (double.TryParse(tb_down.Text, out filter_south))
                i++;
            if (double.TryParse(tb_left.Text, out filter_west))
                i++;
            if (double.TryParse(tb_right.Text, out filter_east))
                i++;
            if (filter_west < filter_east)
                i++;
            if (filter_south < filter_north)
                i++;

            if (i == 6)
            {
                // The lower corner holds west and south, the upper corner east and north, each as
                // x then y.
                wms_manager.FilterLowerCorner.Clear();
                wms_manager.FilterLowerCorner.Add(filter_west);
                wms_manager.FilterLowerCorner.Add(filter_south);

                wms_manager.FilterUpperCorner.Clear();
                wms_manager.FilterUpperCorner.Add(filter_east);
                wms_manager.FilterUpperCorner.Add(filter_north);

                deltaCoordW = wms_manager.FilterUpperCorner[0] - wms_manager.FilterLowerCorner[0];
                deltaCoordH = wms_manager.FilterUpperCorner[1] - wms_manager.FilterLowerCorner[1];


                return true;
            }

            return false;
        }

        /// <summary>
        /// The call is made for its side effect of storing valid extents in the manager; invalid
        /// text does not cancel focus change.
        /// </summary>
        private void tb_Validating(object sender, CancelEventArgs e)
        {
            if (!checkFilterExtents())
            {
                return;
            }
        }
        private void tb_ValidatingWidth(object sender, CancelEventArgs e)
        {
            int iW = 0;
            int iH = 0;

            
            // Non-integer text cancels validation, keeping focus in the box.
            if (!int.TryParse(tb_Width.Text, out iW))
            {
                e.Cancel = true;
                return;
            }
            
            wms_manager.Width = iW;

            // An empty height box means no size has been set yet, so only the width is stored.
            if (tb_Height.Text == "")
                return;

            if (checkFilterExtents())
            {
                // Height follows the extent aspect ratio, truncated to an integer.
                iH = (int)(iW * deltaCoordH / deltaCoordW);
                tb_Height.Text = iH.ToString();
                wms_manager.Height = iH;
                
                if( wms_manager.isImageLimit()) {
                    // The tile estimate uses integer division plus one per side, e.g. 5000 by 2500
                    // with limits 2048 gives 3 times 2 = 6 images.
                    int NumW = iW / wms_manager.MaxWidth + 1;
                    int NumH = iH / wms_manager.MaxHeight + 1;
                    l_numImg.Text = (NumW * NumH).ToString() + " images";
                } else
                    l_numImg.Text = "1 image";
            }
        }
        
        private void tb_ValidatingHeight(object sender, CancelEventArgs e)
        {
            int iW = 0;
            int iH = 0;
            
            // Mirror of the width handler: the height is entered and the width is derived from the
            // extent ratio.
            if(!int.TryParse(tb_Height.Text, out iH))
            {
                e.Cancel = true;
                return;
            } 
            
            wms_manager.Height = iH;

            if (tb_Width.Text == "")
                return;

            if (checkFilterExtents())
            {
                iW = (int)(iH * deltaCoordW / deltaCoordH);
                tb_Width.Text = iW.ToString();
                wms_manager.Width = iW;

                if (wms_manager.isImageLimit())
                {
                    int NumW = iW / wms_manager.MaxWidth + 1;
                    int NumH = iH / wms_manager.MaxHeight + 1;
                    l_numImg.Text = (NumW * NumH).ToString() + " images";
                }
                else
                    l_numImg.Text = "1 image";
            }
        }

        private void m_Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // count is the 1-based number of the tile just downloaded, used for the percentage.
            int count = 1;
            int total = wms_manager.WmsTiles.Count;
            
            m_Worker.ReportProgress(0);

            foreach (WmsCoverageTile tl in wms_manager.WmsTiles)
            {               
                // A failed tile stops the loop with Cancel set but isCanceled left as is, so
                // completion reports a problem rather than a user cancel.
                if (wms_manager.DownloadMap(tl) == 0)
                {
                    MessageBox.Show(wms_manager.ErrorMsg, "Error", MessageBoxButtons.OK , MessageBoxIcon.Error);
                    e.Cancel = true;
                    m_Worker.ReportProgress(0);
                    return;
                }

                // Percent done is truncated to an int, e.g. 3 tiles report 33, 66 and 100.
                double fPercent = ((double)count / (double)total)*100;
                if (fPercent > 100) fPercent = 100;

                m_Worker.ReportProgress((int)fPercent);
                
                // Cancellation is checked only between tiles, so STOP takes effect after the
                // current tile finishes.
                if (m_Worker.CancellationPending)
                {
                    e.Cancel = true;
                    isCanceled = true;
                    m_Worker.ReportProgress(0);
                    return;
                }
                count++;
            }
            // The legend is fetched once, after every tile has been downloaded.
            wms_manager.DownloadLegend();
        }

        private void m_Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread, so the bar and label can be updated directly.
            progressBarImage.Value = e.ProgressPercentage;
            labelProgress.Text = "Progress: " + progressBarImage.Value.ToString() + "%";
        }

        private void m_Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                if(isCanceled)
                    MessageBox.Show("Download operation cancelled!", this.Text);
                else
                    MessageBox.Show("Problem during download process!", this.Text);
            }
            else if (e.Error != null)
            {
                MessageBox.Show("Error while performing download operation:\n" + e.Error.Message, this.Text);
            }
            else
            {
                MessageBox.Show("Download process terminated!", this.Text);
            }

            // Every outcome, including cancel and error, closes the form with an OK result after
            // the message.
            this.DialogResult = DialogResult.OK;
            Close();
        }


        private void b_stop_Click(object sender, EventArgs e)
        {
            // STOP only acts while the worker runs; it sets the flag first so completion reports a
            // user cancel.
            if (m_Worker.IsBusy)
            {
                isCanceled = true;
                m_Worker.CancelAsync();
            }
        }

        private void b_folder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fd = new FolderBrowserDialog();
            fd.ShowNewFolderButton = true;
            fd.Description = "Select save folder...";
            fd.SelectedPath = wms_manager.SaveFolder;
            if (fd.ShowDialog() == DialogResult.OK)
            {
                // Same 50/45 character display rule as in the constructor.
                if (fd.SelectedPath.Length > 50)
                    l_folder.Text = fd.SelectedPath.Substring(0, 45) + "...";
                else
                    l_folder.Text = fd.SelectedPath;

                    wms_manager.SaveFolder = fd.SelectedPath;
            }
        }

        private void cb_epsg_SelectedIndexChanged(object sender, EventArgs e)
        {
            string s_coordsys = "";
            WmsLayer layer1 = wms_manager.Wms_layers.Items.FirstOrDefault();


            int idx = cb_epsg.SelectedIndex;
            // The combo is bound to the first layer's CRS list, so its index maps straight into
            // that list.
            Uri crs = layer1.CRSs.Items[idx];

            if (crs != null)
            {
                // Same rule as in the USER branch of the layer handler: the EPSG code is the text
                // after the first colon.
                int i = crs.AbsoluteUri.IndexOf(":");
                if (i > 0)
                    wms_manager.EPSG_code = crs.AbsoluteUri.Substring(i + 1);
                s_coordsys = crs.AbsoluteUri.ToUpper();
            }
        }

    }
}
