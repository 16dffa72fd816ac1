/*
 * Runs an export with a progress window on the calling thread. ShowDialog shows WaitFormBRX
 * non-modally, and DoHeavyWork feeds each element marked for export to the native model through
 * CDIFCApp.unmanagedAddElementToIFCModel. Only if that succeeds without cancellation does
 * ShowDialog write the file and free the model. The form is both the progress display and the
 * cancel signal: each isCancelledTask call pumps window messages, which is where a click on its
 * button gets handled during the loop. ifcMgd supplies the element lists and the per-section
 * counts, and settings goes to every add call and is modified along the way.
 */
using Quatania.CDTranslatorMgd;
using System.Collections.Generic;
using System.Linq;

namespace CDIFCApp
{
    public class WaitControl
    {
        private string file = "";
        private IDizionarioMgd diz;
        private IFCManagerMgd ifcMgd;
        private Settings settings;
        private WaitFormBRX waitForm;

        public WaitControl(IDizionarioMgd _diz, IFCManagerMgd _ifcMgd, string _file, Settings _settings)
        {
            this.diz = _diz;
            this.ifcMgd = _ifcMgd;
            this.file = _file;
            this.settings = _settings;
            this.waitForm = new WaitFormBRX(this.diz);
        }


        /// <summary>
        /// On success, the form stays open with an OK button for the user to close; each other path
        /// shows a message box and closes the form here.
        /// </summary>
        internal bool ShowDialog()
        {
            this.waitForm.Show();
            this.waitForm.Update();
            // Show followed by Update paints the form before the synchronous export below starts.
            bool result = this.DoHeavyWork();
            if (result && !this.waitForm.isCancelledTask())
            {
                // Keeps the button visible but disabled, so no cancel can be requested while the
                // file is written.
                this.waitForm.updatCancelButton(diz.TrMsg("Annulla"), true, false);
                result = CDIFCApp.unmanagedWriteIFC(file);
                // With &=, unmanagedFreeModel is still called when the write failed, and result
                // then reports a failure of either call.
                result &= CDIFCApp.unmanagedFreeModel();
                if (result)
                {
                    this.HeavyWorkCompleted();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(diz.TrMsg("Errore"), "CIVIL Design", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    waitForm.Close();
                }
            }
            else if (waitForm.isCancelledTask())
            {
                System.Windows.Forms.MessageBox.Show(diz.TrMsg("Operazione interrotta!"), "CIVIL Design", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                waitForm.Close();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(diz.TrMsg("Errore"), "CIVIL Design", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                waitForm.Close();
            }
            return result;
        }

        /// <summary>
        /// total must be positive. The ratio is truncated; for example, section 2 of 7 gives 28.57
        /// and shows 28.
        /// </summary>
        private void SetMacroElementBarPercentage(int current, int total)
        {
            double ratio = ((double)current / (double)total) * 100;
            this.waitForm.updateProgressBar1((int)ratio);
        }

        /// <summary>
        /// Forces bar 1 to 100 via 1 of 1 and turns the button into an enabled OK that closes the
        /// form through the same click handler. It then hides bar 2 and shrinks the window.
        /// </summary>
        internal void HeavyWorkCompleted()
        {
            this.SetMacroElementBarPercentage(1, 1);
            this.waitForm.updatCancelButton("OK", true, true);
            this.waitForm.updateLabel1(diz.TrMsg("Esportazione terminata!"));
            this.waitForm.updateProgressBar2(100, false);
            this.waitForm.ReduceSize();
        }

        /// <summary>
        /// Exports the sections in a fixed order. Bar 1 shows the section index out of
        /// GetMacroElementNumber. Bar 2 shows the position within the section. The return value is
        /// false as soon as an add call fails (a network's header included) or when cancelled. It
        /// is also false when no element is marked for export, and the caller then reports an error.
        /// </summary>
        internal bool DoHeavyWork()
        {
            bool result = false;
            // iMacroElement steps from 1 to 7 through the sections below and is shown on bar 1
            // against nMacroElement; with nMacroElement 7, the network section shows 28%.
            int iMacroElement = 1;
            int nMacroElement = ifcMgd.GetMacroElementNumber();
            int i = 1;
            // n is the section's count of elements to export, and i counts only exported ones, so
            // bar 2 reaches 100 at the last one (n = 4 gives 25, 50, 75, 100). n must match the
            // IsToExport items, because updateProgressBar2 does not clamp and a value above 100
            // makes ProgressBar.Value throw.
            int n = ifcMgd.GetSubElementNumberToExport(MACRO_ELEMENT.OBJ3D);

            //Oggetti 3d
            this.SetMacroElementBarPercentage(iMacroElement, nMacroElement);
            this.waitForm.updateLabel1(diz.TrMsg("Esportazione Oggetti 3D..."));

            foreach (OBJ3D_Single_Element elem in ifcMgd.OBJ3D_Elements)
            {
                if (elem.IsToExport)
                {
                    this.waitForm.updateLabel2(diz.TrMsg("Oggetto 3D: ") + Quatania.CDBIM_Objects.CdObjectsManager.GetObjectName(elem.ObjType));
                    // Plain = means each flat section replaces result, but any false returns
                    // before the next call, so reaching the end means the last call succeeded.
                    result = CDIFCApp.unmanagedAddElementToIFCModel((int)elem.ElementType, elem.Handle, this.settings, elem.LateralVerticalSpaceName);
                    double percentage = (double)i / (double)n * 100;
                    this.waitForm.updateProgressBar2((int)percentage);
                    // Checking for cancel after each element both reads the flag and lets the form
                    // process a pending click.
                    if (!result || this.waitForm.isCancelledTask() == true) { return false; }
                    i++;
                }
            }

            //Reti
            this.waitForm.updateProgressBar1(0);
            iMacroElement++;
            i = 1;
            n = ifcMgd.GetSubElementNumberToExport(MACRO_ELEMENT.NET);
            this.SetMacroElementBarPercentage(iMacroElement, nMacroElement);
            this.waitForm.updateLabel1(diz.TrMsg("Esportazione reti tecnologiche..."));

            foreach (List<NET_Single_Element> rete in ifcMgd.GetRetiTecnologiche())
            {
                // addFlag makes the network header (fixed type 9, keyed by the network name) go in
                // once, just before the network's first exported element; a network with nothing
                // to export gets no header.
                bool addFlag = true;
                foreach (NET_Single_Element elem in rete)
                {
                    if (elem.IsToExport)
                    {
                        if (addFlag)
                        {
                            this.waitForm.updateLabel1(diz.TrMsg("Rete: ") + elem.NomeRete);
                            // A header failure sets result to false, and the &= below keeps it
                            // false, so the failure is only acted on after the first element's add
                            // call has already run.
                            result = CDIFCApp.unmanagedAddElementToIFCModel(9, elem.NomeRete, this.settings, "");
                            addFlag = false;
                        }

                        Quatania.CADInterfaceMgd.IEntityIDMgd entityID = elem.EntID;
                        int objType = (int)elem.ElementType;
                        string idString = "";
                        // Network elements carry an entity id rather than a handle string;
                        // GetAsciiHandle fills idString, which is passed where the flat sections
                        // pass elem.Handle.
                        entityID.GetAsciiHandle(ref idString);

                        this.waitForm.updateLabel2(diz.TrMsg("Oggetto 3D: ") + Quatania.CDBIM_Objects.CdObjectsManager.GetObjectName(elem.ObjType));
                        result &= CDIFCApp.unmanagedAddElementToIFCModel(objType, idString, this.settings, elem.LateralVerticalSpaceName);
                        double percentage = (double)i / (double)n * 100;
                        this.waitForm.updateProgressBar2((int)percentage);
                        if (!result || this.waitForm.isCancelledTask() == true) { return false; }
                        i++;
                    }
                }
                // Closes each network with the same type code as its header; it is called for
                // every network list, including those that got no header.
                CDIFCApp.unmanagedFinalizeIFCModel(9);
                addFlag = true;
            }

            //Reti a pelo libero
            this.waitForm.updateProgressBar1(0);
            iMacroElement++;
            i = 1;
            n = ifcMgd.GetSubElementNumberToExport(MACRO_ELEMENT.SEWER);
            this.SetMacroElementBarPercentage(iMacroElement, nMacroElement);
            this.waitForm.updateLabel1(diz.TrMsg("Esportazione reti a pelo libero..."));

            // Follows the same per-network sequence as above, with type code 1 for both the header
            // and the finalize call.
            foreach (List<SEWER_Single_Element> rete in ifcMgd.GetRetiSewer())
            {
                bool addFlag = true;
                foreach (SEWER_Single_Element elem in rete)
                {
                    if (elem.IsToExport)
                    {
                        if (addFlag)
                        {
                            this.waitForm.updateLabel1(diz.TrMsg("Rete: ") + elem.NomeRete);
                            result = CDIFCApp.unmanagedAddElementToIFCModel(1, elem.NomeRete, this.settings, "");
                            addFlag = false;
                        }

                        Quatania.CADInterfaceMgd.IEntityIDMgd entityID = elem.EntID;
                        int objType = (int)elem.ElementType;
                        string idString = "";
                        entityID.GetAsciiHandle(ref idString);

                        this.waitForm.updateLabel2(diz.TrMsg("Oggetto 3D: ") + Quatania.CDBIM_Objects.CdObjectsManager.GetObjectName(elem.ObjType));
                        result &= CDIFCApp.unmanagedAddElementToIFCModel(objType, idString, this.settings, elem.LateralVerticalSpaceName);
                        double percentage = (double)i / (double)n * 100;
                        this.waitForm.updateProgressBar2((int)percentage);
                        if (!result || this.waitForm.isCancelledTask() == true) { return false; }
                        i++;
                    }
                }
                CDIFCApp.unmanagedFinalizeIFCModel(1);
                addFlag = true;
            }

            //Tombini Idraulici
            this.waitForm.updateProgressBar1(0);
            iMacroElement++;
            i = 1;
            n = ifcMgd.GetSubElementNumberToExport(MACRO_ELEMENT.CULVERT);
            this.SetMacroElementBarPercentage(iMacroElement, nMacroElement);
            this.waitForm.updateLabel1(diz.TrMsg("Esportazione tombini idraulici..."));

            foreach (CULVERT_Single_Element elem in ifcMgd.CULVERT_Elements)
            {
                if (elem.IsToExport)
                {
                    this.waitForm.updateLabel2(diz.TrMsg("Tombino idraulico: ") + elem.Nome);
                    result = CDIFCApp.unmanagedAddElementToIFCModel((int)elem.ElementType, elem.Handle, this.settings, elem.LateralVerticalSpaceName);
                    double percentage = (double)i / (double)n * 100;
                    this.waitForm.updateProgressBar2((int)percentage);
                    if (!result || this.waitForm.isCancelledTask() == true) { return false; }
                    i++;
                }
            }

            //Punti
            this.waitForm.updateProgressBar1(0);
            iMacroElement++;
            i = 1;
            n = ifcMgd.GetSubElementNumberToExport(MACRO_ELEMENT.POINT);
            this.SetMacroElementBarPercentage(iMacroElement, nMacroElement);
            this.waitForm.updateLabel1(diz.TrMsg("Esportazione Punti..."));

            foreach (POINT_Single_Element elem in ifcMgd.POINT_elements)
            {
                if (elem.IsToExport)
                {
                    this.waitForm.updateLabel2(diz.TrMsg("Layer: ") + elem.Layer);
                    // Settings is shared by all later add calls; nothing here resets this flag
                    // after the point section, so the polyline sections see the last point's
                    // value.
                    this.settings.isCDPunto = elem.IsCDPunto;
                    result = CDIFCApp.unmanagedAddElementToIFCModel((int)elem.ElementType, elem.Handle, this.settings, "");
                    double percentage = (double)i / (double)n * 100;
                    this.waitForm.updateProgressBar2((int)percentage);
                    if (!result || this.waitForm.isCancelledTask() == true) { return false; }
                    i++;
                }
            }

            //Polilinee 2D
            {
                this.waitForm.updateProgressBar1(0);
                iMacroElement++;
                i = 1;
                n = ifcMgd.GetSubElementNumberToExport(MACRO_ELEMENT.POLYLINE2D);
                this.SetMacroElementBarPercentage(iMacroElement, nMacroElement);
                this.waitForm.updateLabel1(diz.TrMsg("Esportazione Polilinee 2D..."));

                // Polylines are split into two sections by Is2D; ToList builds the list before
                // iteration starts.
                foreach (POLYLINE_Single_Element elem in ifcMgd.POLYLINE_elements.Where(t=>t.Is2D).ToList())
                {
                    if (elem.IsToExport)
                    {
                        this.waitForm.updateLabel2(diz.TrMsg("Layer: ") + elem.Layer);
                        result = CDIFCApp.unmanagedAddElementToIFCModel((int)elem.ElementType, elem.Handle, this.settings, "");
                        double percentage = (double)i / (double)n * 100;
                        this.waitForm.updateProgressBar2((int)percentage);
                        if (!result || this.waitForm.isCancelledTask() == true) { return false; }
                        i++;
                    }
                }
            }

            //Polilinee 3D
            {
                this.waitForm.updateProgressBar1(0);
                iMacroElement++;
                i = 1;
                n = ifcMgd.GetSubElementNumberToExport(MACRO_ELEMENT.POLYLINE3D);
                this.SetMacroElementBarPercentage(iMacroElement, nMacroElement);
                this.waitForm.updateLabel1(diz.TrMsg("Esportazione Polilinee 3D..."));

                foreach (POLYLINE_Single_Element elem in ifcMgd.POLYLINE_elements.Where(t => !t.Is2D).ToList())
                {
                    if (elem.IsToExport)
                    {
                        this.waitForm.updateLabel2(diz.TrMsg("Layer: ") + elem.Layer);
                        result = CDIFCApp.unmanagedAddElementToIFCModel((int)elem.ElementType, elem.Handle, this.settings, "");
                        double percentage = (double)i / (double)n * 100;
                        this.waitForm.updateProgressBar2((int)percentage);
                        if (!result || this.waitForm.isCancelledTask() == true) { return false; }
                        i++;
                    }
                }
            }

            // The write itself happens in ShowDialog after this method returns; these labels stay
            // on screen during it.
            this.waitForm.updateLabel1(diz.TrMsg("Scrittura file IFC..."));
            this.waitForm.updateLabel2("");

            return result;
        }
    }
}
