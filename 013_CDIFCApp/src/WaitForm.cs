/*
 * Runs an IFC export on a BackgroundWorker behind a borderless dialog with two bars: pBar1 steps
 * through element categories and pBar2 through the elements of the current category. Once the form
 * is shown, the worker adds OBJ3D, NET, SEWER, CULVERT, POINT, 2D and 3D polyline elements, in
 * that order, to the native model through CDIFCApp.unmanagedAddElementToIFCModel. Labels and pBar1
 * are updated through BeginInvoke, and pBar2 through ReportProgress. After a normal finish, the
 * completion handler writes the file with unmanagedWriteIFC and frees the model. The cancel button
 * requests cancellation while the worker is busy and closes the form otherwise.
 */
using CDIFCApp.Properties;
using Quatania.CDTranslatorMgd;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CDIFCApp
{
    public partial class WaitForm : Form
    {
        /// <summary>
        /// Every user-visible message, caption and label prefix goes through TrMsg on this
        /// dictionary before display.
        /// </summary>
        private IDizionarioMgd diz;
        /// <summary>
        /// Output path; it is read only after the worker completes, when unmanagedWriteIFC writes
        /// the model.
        /// </summary>
        private string file = "";
        private IFCManagerMgd ifcMgd;
        /// <summary>
        /// Held by value, so the caller's struct is never changed; DoWork overwrites isCDPunto in
        /// this copy before each exported point, and the last value written stays for the polyline
        /// calls that follow.
        /// </summary>
        private Settings settings;
        public WaitForm(IDizionarioMgd _diz, IFCManagerMgd _ifcMgd, string _file, Settings _settings)
        {
            InitializeComponent();
            diz = _diz;
            ifcMgd = _ifcMgd;
            file = _file;
            // Runs after InitializeComponent so that it translates the designer texts, i.e. the
            // form caption and the button caption.
            traduciStringhe();
            settings = _settings;

            // Clears the designer placeholder texts so nothing shows until the worker posts its
            // first message.
            label1.Text = "";
            label2.Text = "";
        }
        private void traduciStringhe()
        {
            Text = diz.TrMsg(Text);
            b_cancel.Text = diz.TrMsg(b_cancel.Text);
        }

        /// <summary>
        /// Runs on the worker thread, so it touches controls only through BeginInvoke helpers or
        /// ReportProgress. Each category repeats one pattern: reset the element counter, fetch that
        /// category's total, advance pBar1, then for each element marked IsToExport add it, report
        /// the percentage and check for cancellation.
        /// </summary>
        private void m_Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            /* OBJECTS 3D*/
            int progressivo = 1;
            // Denominator for pBar1, while progressivo counts categories from 1; with a total of
            // 7, the first category shows 14% and the seventh 100%.
            int numeroElementi = ifcMgd.GetMacroElementNumber();
            int progressivoelementi = 1;
            // Denominator for pBar2 in this category; only elements with IsToExport advance
            // progressivoelementi, so with 4 such elements the bar shows 25, 50, 75 and 100.
            int totalelementi = ifcMgd.GetSubElementNumberToExport(MACRO_ELEMENT.OBJ3D);
            SetMacroElementBarPercentage(pBar1,progressivo,numeroElementi);
            setLabelText(label1, diz.TrMsg("Esportazione Oggetti 3D..."));
            foreach (OBJ3D_Single_Element obj in ifcMgd.OBJ3D_Elements)
            {
                if (obj.IsToExport)
                {
                    setLabelText(label2, diz.TrMsg("Oggetto 3D: ") + Quatania.CDBIM_Objects.CdObjectsManager.GetObjectName(obj.ObjType));
                    CDIFCApp.unmanagedAddElementToIFCModel((int)obj.ElementType, obj.Handle, settings, obj.LateralVerticalSpaceName );
                    // The int cast truncates: element 1 of 3 reports 33.
                    double percentageExported = ((double)progressivoelementi / (double)totalelementi) * 100;
                    m_Worker.ReportProgress((int)percentageExported);

                    // Cancellation is checked only after the current element has been added, so a
                    // cancel request takes effect between elements; setting e.Cancel makes
                    // RunWorkerCompleted see Cancelled.
                    if (m_Worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    progressivoelementi++;
                }
            }
            // Resets pBar2 before the next category starts.
            m_Worker.ReportProgress(0);
            progressivo++;
            progressivoelementi = 1;
            totalelementi = ifcMgd.GetSubElementNumberToExport(MACRO_ELEMENT.NET);
            SetMacroElementBarPercentage(pBar1,progressivo,numeroElementi);
            setLabelText(label1, diz.TrMsg("Esportazione reti tecnologiche..."));
            foreach (List<NET_Single_Element> lstrete in ifcMgd.GetRetiTecnologiche())
            {
                // Makes the network-level add happen once per list, and only when at least one
                // element in the list is exported; the network name is taken from that first
                // exported element.
                bool add = true;
                foreach (NET_Single_Element nse in lstrete)
                {
                    if (nse.IsToExport)
                    {
                        if (add)
                        {
                            setLabelText(label1, diz.TrMsg("Rete: ") + nse.NomeRete);
                            // The network name goes in the handle argument, with an empty space
                            // name.
                            CDIFCApp.unmanagedAddElementToIFCModel((int)IFCElementTypes.NET, nse.NomeRete, settings, "");
                            add = false;
                        }
                        Quatania.CADInterfaceMgd.IEntityIDMgd entID = nse.EntID;
                        int elem_type = (int)nse.ElementType;
                        string handle = "";
                        // GetAsciiHandle fills handle through the ref parameter; that string
                        // identifies the entity to the native add.
                        entID.GetAsciiHandle(ref handle);
                        setLabelText(label2, diz.TrMsg("Oggetto 3D: ") + Quatania.CDBIM_Objects.CdObjectsManager.GetObjectName(nse.ObjType));
                        CDIFCApp.unmanagedAddElementToIFCModel(elem_type, handle, settings, nse.LateralVerticalSpaceName);
                        double percentageExported = ((double)progressivoelementi / (double)totalelementi) * 100;
                        m_Worker.ReportProgress((int)percentageExported);
                        if (m_Worker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                        progressivoelementi++;
                    }
                }
                // Runs after every network list, including lists where no element was exported and
                // no network-level add was made.
                CDIFCApp.unmanagedFinalizeIFCModel((int)IFCElementTypes.NET);
                add = true;
            }
            m_Worker.ReportProgress(0);
            progressivo++;
            progressivoelementi = 1;
            totalelementi = ifcMgd.GetSubElementNumberToExport(MACRO_ELEMENT.SEWER);
            SetMacroElementBarPercentage(pBar1, progressivo, numeroElementi);
            setLabelText(label1, diz.TrMsg("Esportazione reti a pelo libero..."));
            foreach (List<SEWER_Single_Element> lstrete in ifcMgd.GetRetiSewer())
            {
                // Same per-network pattern as the NET lists above, using the SEWER element type
                // for the network-level add and for the finalize call.
                bool add = true;
                foreach (SEWER_Single_Element ties in lstrete)
                {
                    if (ties.IsToExport)
                    {
                        if (add)
                        {
                            setLabelText(label1, diz.TrMsg("Rete: ") + ties.NomeRete);
                            CDIFCApp.unmanagedAddElementToIFCModel((int)IFCElementTypes.SEWER, ties.NomeRete, settings, "");
                            add = false;
                        }
                        Quatania.CADInterfaceMgd.IEntityIDMgd entID = ties.EntID;
                        int elem_type = (int)ties.ElementType;
                        string handle = "";
                        entID.GetAsciiHandle(ref handle);
                        setLabelText(label2, diz.TrMsg("Oggetto 3D: ") + Quatania.CDBIM_Objects.CdObjectsManager.GetObjectName(ties.ObjType));
                        CDIFCApp.unmanagedAddElementToIFCModel(elem_type, handle, settings, ties.LateralVerticalSpaceName);
                        double percentageExported = ((double)progressivoelementi / (double)totalelementi) * 100;
                        m_Worker.ReportProgress((int)percentageExported);
                        if (m_Worker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                        progressivoelementi++;
                    }
                }
                CDIFCApp.unmanagedFinalizeIFCModel((int)IFCElementTypes.SEWER);
                add = true;
            }
            m_Worker.ReportProgress(0);

            /* TOMBINI IDRAULICI */
            progressivo++;
            progressivoelementi = 1;
            totalelementi = ifcMgd.GetSubElementNumberToExport(MACRO_ELEMENT.CULVERT);
            SetMacroElementBarPercentage(pBar1, progressivo, numeroElementi);
            setLabelText(label1, diz.TrMsg("Esportazione tombini idraulici..."));
            foreach (CULVERT_Single_Element obj in ifcMgd.CULVERT_Elements)
            {
                if (obj.IsToExport)
                {
                    setLabelText(label2, diz.TrMsg("Tombino idraulico: ") + obj.Nome);
                    CDIFCApp.unmanagedAddElementToIFCModel((int)obj.ElementType, obj.Handle, settings, obj.LateralVerticalSpaceName);
                    double percentageExported = ((double)progressivoelementi / (double)totalelementi) * 100;
                    m_Worker.ReportProgress((int)percentageExported);

                    if (m_Worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    progressivoelementi++;
                }
            }
            m_Worker.ReportProgress(0);
            /* POINTS */
            progressivo++;
            progressivoelementi = 1;
            totalelementi = ifcMgd.GetSubElementNumberToExport(MACRO_ELEMENT.POINT);
            SetMacroElementBarPercentage(pBar1, progressivo, numeroElementi);
            setLabelText(label1, diz.TrMsg("Esportazione Punti..."));
            foreach (POINT_Single_Element pnt in ifcMgd.POINT_elements)
            {
                if (pnt.IsToExport)
                {
                    setLabelText(label2, diz.TrMsg("Layer: ") + pnt.Layer);
                    // The native call reads this flag from the struct it receives, so it has to be
                    // set before the add.
                    settings.isCDPunto = pnt.IsCDPunto;
                    CDIFCApp.unmanagedAddElementToIFCModel((int)pnt.ElementType, pnt.Handle, settings,"");
                    double percentageExported = ((double)progressivoelementi / (double)totalelementi) * 100;
                    m_Worker.ReportProgress((int)percentageExported);
                    if (m_Worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    progressivoelementi++;
                }
            }


            /* POLYLINE 2D */
            m_Worker.ReportProgress(0);
            progressivo++;
            progressivoelementi = 1;
            totalelementi = ifcMgd.GetSubElementNumberToExport(MACRO_ELEMENT.POLYLINE2D);
            SetMacroElementBarPercentage(pBar1,progressivo,numeroElementi);
            setLabelText(label1, diz.TrMsg("Esportazione Polilinee 2D..."));
            // The Where filter splits polylines into a 2D pass and, below, a 3D pass; the ToList
            // snapshot is what the loop iterates.
            foreach (POLYLINE_Single_Element pol in ifcMgd.POLYLINE_elements.Where(t => t.Is2D).ToList())
            {
                if (pol.IsToExport)
                {
                    setLabelText(label2, diz.TrMsg("Layer: ") + pol.Layer);
                    CDIFCApp.unmanagedAddElementToIFCModel((int)pol.ElementType, pol.Handle, settings,"");
                    double percentageExported = ((double)progressivoelementi / (double)totalelementi) * 100;
                    m_Worker.ReportProgress((int)percentageExported);
                    if (m_Worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    progressivoelementi++;
                }
            }
            /*POLYLINE 3D*/
            m_Worker.ReportProgress(0);
            progressivo++;
            progressivoelementi = 1;
            totalelementi = ifcMgd.GetSubElementNumberToExport(MACRO_ELEMENT.POLYLINE3D);
            SetMacroElementBarPercentage(pBar1, progressivo, numeroElementi);
            setLabelText(label1, diz.TrMsg("Esportazione Polilinee 3D..."));
            foreach (POLYLINE_Single_Element pol in ifcMgd.POLYLINE_elements.Where(t => !t.Is2D).ToList())
            {
                if (pol.IsToExport)
                {
                    setLabelText(label2, diz.TrMsg("Layer: ") + pol.Layer);
                    CDIFCApp.unmanagedAddElementToIFCModel((int)pol.ElementType, pol.Handle, settings,"");
                    double percentageExported = ((double)progressivoelementi / (double)totalelementi) * 100;
                    m_Worker.ReportProgress((int)percentageExported);
                    if (m_Worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    progressivoelementi++;
                }
            }

            // The worker ends here; the actual file write happens later, in
            // m_Worker_RunWorkerCompleted on the UI thread.
            setLabelText(label1, diz.TrMsg("Scrittura file IFC..."));
            setLabelText(label2, "");

        }

        /// <summary>
        /// Raised on the UI thread for each ReportProgress call. The percentage is drawn straight
        /// onto the bar with CreateGraphics, so the next repaint can erase it. On the
        /// 460-pixel-wide bar, the text starts near x = 220, y = 4.
        /// </summary>
        private void m_Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            pBar2.Value = e.ProgressPercentage;
            using (Graphics g = pBar2.CreateGraphics())
            using (Font f = new Font("Arial", (float)8.25, FontStyle.Regular))
                g.DrawString(e.ProgressPercentage.ToString() + "%", f, Brushes.Black, new PointF(pBar2.Width / 2 - 10, pBar2.Height / 2 - 7));
        }

        /// <summary>
        /// Checks run in order: cancellation, then error, then the write. Either of the first two
        /// shows a message and closes the form without writing. On success the form drops pBar2 and
        /// shrinks from 155 to 96 pixels high (155 / 1.6, truncated). It then writes the file and
        /// frees the model, and finally turns the button into an OK that closes the form, because
        /// the worker is no longer busy.
        /// </summary>
        private void m_Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                MessageBox.Show(this, diz.TrMsg("Operazione interrotta!"), "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, diz.TrMsg("Errore"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            b_cancel.Visible = false;
            Size = new System.Drawing.Size(Width, (int)(Height / 1.6));
            label2.Visible = false;
            pBar2.Visible = false;
            bool written = CDIFCApp.unmanagedWriteIFC(file);
            // The model is freed right after the write, whether or not the write succeeded.
            CDIFCApp.unmanagedFreeModel();
            if (!written)
            {
                MessageBox.Show(this, diz.TrMsg("Errore"), "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            // One of one gives 100%, filling pBar1 at the end.
            SetMacroElementBarPercentage(this.pBar1, 1, 1);
            b_cancel.Visible = true;
            label1.Text = diz.TrMsg("Esportazione terminata!");
            b_cancel.Text = "OK";
        }
        /// <summary>
        /// BeginInvoke posts the update to the control's thread and returns at once, so the worker
        /// does not wait for the repaint; posted updates run in the order they were posted.
        /// </summary>
        void setLabelText(Control myControl, string message)
        {
            myControl.BeginInvoke((MethodInvoker)delegate () {
                myControl.Text = message;
            });
        }
        /// <summary>
        /// Computes current/total as a percentage, caps it at 100 and truncates it: 3 of 7 gives
        /// 42.857, which becomes 42. The update is posted through BeginInvoke, so the method works
        /// from both the worker thread and the UI thread. The text is drawn from pBar1's value and
        /// size.
        /// </summary>
        void SetMacroElementBarPercentage(Control myControl, int current, int total)
        {
            double perc = ((double)current/ (double)total)*100;
            if (perc > 100) perc = 100;            
            myControl.BeginInvoke((MethodInvoker)delegate ()
            {
                ((ProgressBar)myControl).Value = (int)perc;
                using (Graphics g = ((ProgressBar)myControl).CreateGraphics())
                using (Font f = new Font("Arial", (float)8.25, FontStyle.Regular))
                    g.DrawString(pBar1.Value.ToString() + "%", f, Brushes.Black, new PointF(pBar1.Width / 2 - 10, pBar1.Height / 2 - 7));
            });

        }

        /// <summary>
        /// While the worker runs, the click only requests cancellation, which DoWork notices after
        /// its current element; after completion the same button closes the form.
        /// </summary>
        private void b_cancel_Click(object sender, EventArgs e)
        {
            if (m_Worker.IsBusy)
            {
                m_Worker.CancelAsync();
            }
            else Close();
        }

        /// <summary>
        /// Starting the worker in Shown, rather than in the constructor, ensures the control
        /// handles exist before DoWork posts BeginInvoke updates to them.
        /// </summary>
        private void WaitForm_Shown(object sender, EventArgs e)
        {
            m_Worker.RunWorkerAsync();
        }
    }
}
