/*
 * Lets the user pick a WCS service from a list read from a text file beside the executable, list
 * its coverages, pick one, set a filter box, a resolution and a format, and download it. Loading
 * the form fills the service list; picking a service fetches its coverages; picking a coverage
 * fills in formats, default resolutions and the computed pixel size. checkFilterExtents checks the
 * text boxes and writes the extents, resolutions and sizes into the shared WCS_Manager, which the
 * download steps then read. After tiling, more than one tile is downloaded on the BackgroundWorker
 * with progress and a stop button; a single tile is downloaded on a Task while a modal wait form
 * is shown.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;

using RaldaDor.WcsServiceClient;
using RaldaDor.WcsServiceClient.Errors;
using RaldaDor.WcsServiceClient.WcsEntities;
using System.Diagnostics;

namespace galriDor
{
	public partial class WCS_ServicesForm : Form
	{ 
		/// <summary>
		/// Shared with the caller: this form writes the filter corners, resolutions and image size
		/// into it, and the download methods read them back.
		/// </summary>
		private WCS_Manager wcs_manager;
		/// <summary>
		/// Modal wait dialog for a single-tile download; it is closed either by the task or by the
		/// client's progress event.
		/// </summary>
		private Service_WaitForm wf;
		/// <summary>
		/// Set only by a user stop, so RunWorkerCompleted can tell a user cancel apart from a
		/// failed tile, which also ends with e.Cancel.
		/// </summary>
		private bool isCanceled = false;
		private string selCapability = "";
		/// <summary>
		/// Name of the coverage last selected or clicked for download; empty until the user selects
		/// one.
		/// </summary>
		public string SelCapability
		{
			get { return selCapability;  }
		}		

		/// <summary>
		/// Extents are pre-filled from an earlier filter only when a corner list holds at least two
		/// values: the lower corner is (left, down) and the upper corner is (right, up).
		/// </summary>
		public WCS_ServicesForm(WCS_Manager _wcs_manager)
		{
			InitializeComponent();
			this.wcs_manager = _wcs_manager;
			
			if (this.wcs_manager.FilterLowerCorner.Count >= 2)
			{
				this.tb_left.Text = this.wcs_manager.FilterLowerCorner[0].ToString();
				this.tb_down.Text = this.wcs_manager.FilterLowerCorner[1].ToString();
			}
			if (this.wcs_manager.FilterUpperCorner.Count >= 2)
			{
				this.tb_right.Text = this.wcs_manager.FilterUpperCorner[0].ToString();
				this.tb_up.Text = this.wcs_manager.FilterUpperCorner[1].ToString();
			}

			// Base address for the EPSG link; linkLabel1_LinkClicked appends the code of the
			// current coordinate system.
			LinkLabel.Link ll = new LinkLabel.Link();
			ll.LinkData = "http://spatialreference.org/ref/epsg/";
			this.linkLabel1.Links.Add(ll);

			// Format and resolution inputs stay disabled until a coverage with known formats is
			// selected; stop and progress stay hidden until a multi-tile download starts.
			this.groupBox4.Enabled = false;
			this.b_stop.Enabled = false;
			this.b_stop.Visible = false;
			this.progressBarImage.Visible = false;
			this.b_download.Width = 132;
			this.labelProgress.Visible = false;
		}

		private void InitializeForm()
		{
			this.groupBox1.Text = "WCS Services";
			this.groupBox2.Text = "WCS Capabilities";
			this.Text = "WCS Services";

			// A result of 0 means the service file could not be loaded, so the combo box stays
			// empty.
			if (wcs_manager.LoadWCS_ServicesFromFile(System.Windows.Forms.Application.StartupPath + "\\WCS_Services.txt") == 0)
				return;
			
			foreach (Tuple<string, string> item in this.wcs_manager.WCS_Services)
			{
				this.cb_services.Items.Add(item.Item1);
			}

			this.cb_services.SelectedIndex = -1;
		}

		private void cb_services_SelectedIndexChanged(object sender, EventArgs e)
		{
			//find url from service name and add it to the menù
			var ss = this.cb_services.Text;
			string url = "";
			// The URL is found by matching the shown name against the first tuple item; with
			// duplicate names the first entry wins.
			Tuple<string, string> matchingVal = this.wcs_manager.WCS_Services.FirstOrDefault(t => t.Item1 == ss);
			if (matchingVal != null)
			{
				url = matchingVal.Item2;
			}
			else
			{
				System.Windows.Forms.MessageBox.Show(null, "Service not found", "Warning");
                return;
			}

			int result = this.wcs_manager.RetrieveCapabilities(url);
			if (result == 0)
			{
				System.Windows.Forms.MessageBox.Show(null, this.wcs_manager.ErrorMsg, "Warning");
                return;
			}			
			
			//visualizza le capabilities
			this.lb_capabilities.DataSource = this.wcs_manager.WCS_Coverages; 
			this.lb_capabilities.DisplayMember = "Name";
			this.lb_capabilities.ValueMember = "Name";

			// Called directly so that format, resolution and extent fields follow the coverage
			// selected after the list is rebound.
			this.lb_capabilities_SelectedIndexChanged(sender, e);
		}
		
		private void b_download_Click(object sender, EventArgs e)
		{
			this.selCapability = this.lb_capabilities.Text;

			if (this.lb_capabilities.Text == "")
			{
				System.Windows.Forms.MessageBox.Show(null, "Select a capability to download!", "Warning");
				return;
			}

			int result = this.wcs_manager.SetWcsCoverageDescription(this.lb_capabilities.Text);
			if (result == 0)
			{
				System.Windows.Forms.MessageBox.Show(null, "Cannot download feature", "Warning");
				return;
			}

			//test di validazione 
			bool check = this.checkFilterExtents();
			if (!check)
			{
				System.Windows.Forms.MessageBox.Show(null, "Insert valid filter extents!", "Warning");
				return;
			}

			//inserisco filter extents
			this.wcs_manager.CreateFilterBound(this.tb_up.Text, this.tb_down.Text, this.tb_left.Text, this.tb_right.Text);

			// checkFilterExtents can succeed with empty resolution boxes, because its six checks
			// cover only the four extents, so resolutions are checked separately here.
			if (this.tb_resX.Text == "" || this.tb_resY.Text == "")
			{
				System.Windows.Forms.MessageBox.Show(null, "Insert coverage resolutions!", "Warning");
				return;
			}

			//inserisco formato
			string format = this.cb_format.Text;
			result = this.wcs_manager.SetRequestWcsFormatExtension(format);
			if (result == 0)
			{
				System.Windows.Forms.MessageBox.Show(null, "Invalid coverage format!", "Warning");
				return;
			}

			// The result is used as a tile count: 0 is a failure, above 1 goes to the background
			// worker, and 1 takes the single-tile path below.
			int ret = this.wcs_manager.PerformCoverageTiling();
			if (ret == 0)
			{
				System.Windows.Forms.MessageBox.Show(null, "Impossible to perform download operation!", "Warning");
				return;
			}
			if (ret > 1)
			{
				System.Windows.Forms.DialogResult dr = System.Windows.Forms.MessageBox.Show(null, 
					"Operation may take several minutes!\nDo you want to proceed?", "Warning", 
					MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

				if (dr == DialogResult.No)
				{
					return;
				}
				
				// The download button is swapped for the stop button and progress bar while the
				// worker runs.
				this.b_download.Width = 80;
				this.b_download.Visible = false;
				this.labelProgress.Visible = true;
				this.b_stop.Visible = true;
				this.b_stop.Enabled = true;
				this.progressBarImage.Visible = true;
				this.m_Worker.RunWorkerAsync();

			}
			else
			{
				this.b_download.Width = 132;
				this.b_download.Enabled = false;
				this.b_stop.Visible = false;
				this.b_stop.Enabled = false;

				// The progress handler is attached before the task starts so a client event can
				// close the wait form; ShowDialog blocks until some path closes it.
				this.wf = new Service_WaitForm();				
				this.wcs_manager.WcsClient.OnProgressEvent += OnDownloadTerminate;
				var t = Task.Factory.StartNew(() => {
					try {
                        // Every failure path closes the wait form through BeginInvoke, so
                        // ShowDialog returns even when the download fails.
                        if (this.wcs_manager.DownloadCoverage(this.wcs_manager.WcsTiles[0]) == 0) {
                            this.BeginInvoke(new MethodInvoker(() => {
                                wf.Close();
                            }));
                            return false;
                        }
						return true;
					}
					catch (WcsClientException ex) {
						if (ex.IsApiError) {
							string msg = string.Format("Api Error Code: {0}  Message: {1}", ex.ApiError.Code, ex.ApiError.Message);
							// The task runs off the UI thread, so dialogs and closing the wait
							// form are posted with BeginInvoke.
							this.BeginInvoke(new Action(() => OnShowError(ex, msg)));
                        }
                        else {
                            this.BeginInvoke(new Action(() => OnShowError(ex)));
                        }
                        this.BeginInvoke(new MethodInvoker(() => {
                            wf.Close();
                        }));
					}
					catch (Exception ex) {
						this.BeginInvoke(new Action(() => OnShowError(ex)));
                        this.BeginInvoke(new MethodInvoker(() => {
                            wf.Close();
                        }));
                    }
                    return false;
				});
				wf.ShowDialog();
				this.wcs_manager.WcsClient.OnProgressEvent -= OnDownloadTerminate;
                // t.Result waits for the task if the wait form was closed by a progress event
                // before the task returned.
                if (t.Result != true)
                {
                    System.Windows.Forms.MessageBox.Show(null, "Download failed!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DialogResult = DialogResult.Cancel;                    
                }
                else
                {
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
		}
		
		/// <summary>
		/// msg goes on its own line after the exception text; with the default empty msg only a
		/// trailing newline is added.
		/// </summary>
		private void OnShowError(Exception ex, string msg = "")
		{
			//inserisco il messaggio
            MessageBox.Show(this, ex.Message + "\n" + msg, "Warning");
        }

        /// <summary>
        /// Invoke runs the close on the UI thread, as the task does with BeginInvoke.
        /// </summary>
        private void OnDownloadTerminate(WcsClient.ProgressStatus t)
        {
            this.Invoke(new MethodInvoker(() => {
                wf.Close();
            }));
        }

        private void ServicesForm_Load(object sender, EventArgs e)
		{
			this.InitializeForm();
		}

		
		/// <summary>
		/// Loads the selected coverage's description; on failure (result 0) the fields keep their
		/// earlier values.
		/// </summary>
		private void lb_capabilities_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.selCapability = this.lb_capabilities.Text;
			
			int result = this.wcs_manager.SetWcsCoverageDescription(this.lb_capabilities.Text);
			if (result != 0)
			{ 
				//filter extent
				string defaultSRS = this.wcs_manager.getDeafaultSRS();
				this.groupBox3.Text = "Filter (Coord. Sys.: " + defaultSRS + ")";				

				//proposta di formato da controllare per evitare possibile sforamento
				List<WcsFormats> formats = this.wcs_manager.GetWcsFormats();
				if (formats != null)
				{
					this.groupBox4.Enabled = true;
					this.cb_format.DataSource = formats;
					this.cb_format.ValueMember = "Name";
					this.cb_format.DisplayMember = "Name";
				}
				
				//risoluzione iniziale
				this.tb_resX.Text = this.wcs_manager.ExactResX.ToString("0.##########");
				this.tb_resY.Text = this.wcs_manager.ExactResY.ToString("0.##########");

				//controllo filter extent
				this.checkFilterExtents();				
			}
		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{	
			// The default group title means no coordinate system is known yet, so the base page
			// opens; otherwise the text after the last colon is used, e.g. "Filter (Coord. Sys.:
			// EPSG:4326)" gives "4326" and opens the base address plus "4326/".
			if (this.groupBox3.Text == "Filter extents")
			{
				Process.Start(e.Link.LinkData as string);
			}
			else
			{
				int xlast = this.groupBox3.Text.LastIndexOf(":");
				if (xlast != -1)
				{
					string epsgmsg = this.groupBox3.Text.Substring(xlast + 1).TrimEnd(')').Trim();
					Process.Start(e.Link.LinkData as string + epsgmsg + "/");
				}
				else
				{
					Process.Start(e.Link.LinkData as string);
				}
			}
		}

		/// <summary>
		/// Counts six conditions: four extents parse, left &lt; right and down &lt; up. A box that
		/// fails to parse leaves its value at 0, so valid reaches 6 only when all four parse and
		/// both orderings hold.
		/// </summary>
		private bool checkFilterExtents()
		{
			double dUP;
			double dDOWN;
			double dLEFT;
			double dRIGHT;
			int W=0, H=0;
			uint valid = 0;
			double resX = 0;
			double resY = 0;

			if (double.TryParse(this.tb_up.Text, out dUP)) valid++;
			if (double.TryParse(this.tb_down.Text, out dDOWN)) valid++;
			if (double.TryParse(this.tb_left.Text, out dLEFT)) valid++;
			if (double.TryParse(this.tb_right.Text, out dRIGHT)) valid++;
			if (dLEFT < dRIGHT) valid++;
			if (dDOWN < dUP) valid++;			
			
			if (double.TryParse(this.tb_resX.Text, out resX) && double.TryParse(this.tb_resY.Text, out resY))
			{
				if (valid == 6)
				{
					// Pixel sizes are truncated, e.g. left 0, right 1005, resX 10 gives 100.5 and
					// so W = 100.
					W = (int)((dRIGHT - dLEFT) / resX);
					H = (int)((dUP - dDOWN) / resY);
					this.tb_W.Text = W.ToString();
					this.tb_H.Text = H.ToString();
				}
				else
				{
					this.tb_W.Text = "";
					this.tb_H.Text = "";
				}
			}

			// When the resolution boxes do not parse, resX, resY, W and H are still written here
			// as 0.
			if (valid == 6)
			{
				this.wcs_manager.DimX = W;
				this.wcs_manager.DimY = H;
				this.wcs_manager.ResX = resX;
				this.wcs_manager.ResY = resY;
				
				this.wcs_manager.FilterLowerCorner.Clear();
				this.wcs_manager.FilterLowerCorner.Add(dLEFT);
				this.wcs_manager.FilterLowerCorner.Add(dDOWN);
	
				this.wcs_manager.FilterUpperCorner.Clear();
				this.wcs_manager.FilterUpperCorner.Add(dRIGHT);
				this.wcs_manager.FilterUpperCorner.Add(dUP);
			
				return true;
			}
			else
				return false;			
		}

		/// <summary>
		/// Every extent and resolution box runs this on losing focus; e.Cancel is never set, so
		/// focus always moves on. A resolution finer than the coverage's exact one is raised back
		/// to it and the sizes are computed again.
		/// </summary>
		private void tb_Validating(object sender, CancelEventArgs e)
		{		
			this.checkFilterExtents();	

			if (sender is TextBox)
			{ 
				TextBox tb = sender as TextBox;
				if (tb.Name == "tb_resX" || tb.Name == "tb_resY")
				{
					double value;
					//se ho toccato altri TB devo controllare poi la reslution							
					if (double.TryParse(this.tb_resX.Text, out value) && value < this.wcs_manager.ExactResX)
					{
						this.tb_resX.Text = this.wcs_manager.ExactResX.ToString("0.##########");
						this.checkFilterExtents();
					}

					if (double.TryParse(this.tb_resY.Text, out value) && value < this.wcs_manager.ExactResY)
					{
						this.tb_resY.Text = this.wcs_manager.ExactResY.ToString("0.##########");
						this.checkFilterExtents();
					}
				}
			}
		}

		#region Background worker

		/// <summary>
		/// Runs on the worker thread and downloads the tiles one by one; progress is i/n*100
		/// truncated, e.g. tile 3 of 8 gives 37.5 and reports 37.
		/// </summary>
		private void m_Worker_DoWork(object sender, DoWorkEventArgs e)
		{
			int i = 1;
			int n = this.wcs_manager.WcsTiles.Count;

			//_____resetto il valore del progress		
			this.m_Worker.ReportProgress(0);
			
			foreach (WcsCoverageTile item in this.wcs_manager.WcsTiles)
			{
				int ret = this.wcs_manager.DownloadCoverage(item);
				if (ret == 0)
				{
					// A failed tile ends the run with e.Cancel but leaves isCanceled false, so
					// completion reports a download problem rather than a user cancel.
					MessageBox.Show(null, this.wcs_manager.ErrorMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);					
					e.Cancel = true;
					this.m_Worker.ReportProgress(0);
					return;
				}			

				double percentage = i / (double)n * 100;
				if (percentage > 100.0)
				{
					percentage = 100.0;
				}

				this.m_Worker.ReportProgress((int)percentage);

				// Cancellation is checked only after a tile finishes, so a stop request waits for
				// the current tile.
				if (this.m_Worker.CancellationPending)
				{
					e.Cancel = true;
					this.isCanceled = true;					
					this.m_Worker.ReportProgress(0);
					return;
				}
				
				i += 1;
			}
		}

		private void m_Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{						
			// Runs on the UI thread, where the worker raises ProgressChanged.
			this.progressBarImage.Value = e.ProgressPercentage;
			this.labelProgress.Text = "Progress: " + this.progressBarImage.Value.ToString() + "%";
		}

		private void m_Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			//caso cancel
			if (e.Cancelled)
			{
				if (this.isCanceled)
				{
					MessageBox.Show(null, "Download operation cancelled!", this.Text);
				}
				else
				{
					MessageBox.Show(null, "Problem during download process!", this.Text);
				}
			}
			else
			{
				if (e.Error != null)
				{					
					MessageBox.Show(null, "Error while performing download operation:\n" + e.Error.Message, this.Text);
				}
				else
				{					
					MessageBox.Show(null, "Download process terminated!", this.Text);
				}
			}

			// The form closes with OK in every outcome: cancel, error or success.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
				
		private void b_stop_Click(object sender, EventArgs e)
		{
			// IsBusy guards against cancelling when no download is running.
			if (this.m_Worker.IsBusy)
			{
				this.isCanceled = true;
				this.m_Worker.CancelAsync();
			}
		}

		#endregion
        
    }
}
