/*
 * Runs one calculation chosen by the WBT_CALC value: it initializes a shared manager with a
 * translation dictionary, then opens the matching modal form. Outcomes are kept in static fields
 * and exposed through the properties, so callers read Result and the import flags after Run
 * returns.
 */
using Quatania.CDTranslatorMgd;
using System.Windows.Forms;

namespace WBTManager
{
    public class WBT
    {
        /// <summary>
        /// The same manager instance is reused by every Run call and exposed through Wm.
        /// </summary>
        static WBTmanager wm = new WBTmanager();
        static int result = 0;
        static bool importBasins = true;
        static bool importStreams = false;
        static bool importSubbasins = false;

        public static WBTmanager Wm => wm;

        public static int Result => result;

        public static bool ImportBasins => importBasins;

        public static bool ImportStreams => importStreams;

        public static bool ImportSubbasins => importSubbasins;

        public static void Run(WBT_CALC _calc)
        {
            IDizionarioMgd dict = IDizionarioFactoryMgd.getFactory().getDizionario("WBTManager.dll");
            // An Init result of 0 ends the run before any form opens, leaving Result and the
            // import flags as before.
            if (wm.Init(_calc, dict)==0)
            {                
                MessageBox.Show(dict.TrMsg("Whitebox Tools non trovato!"), dict.TrMsg("Attenzione"));
                return;
            }

            if (_calc == WBT_CALC.WATERSHED || _calc == WBT_CALC.STRAHLER)
            {
                WatershedForm bf = new WatershedForm(wm, dict);
                bf.ShowDialog();
                // The flags are copied only after the modal dialog closes, and Result becomes 1
                // however it was closed.
                importBasins =  bf.ImportBasins;
                importStreams = bf.ImportStreams;
                importSubbasins = bf.ImportSubbasins;
                result = 1;
                return;
            }
            // Tin gridding and stand-alone basin analysis leave Result unchanged.
            if (_calc == WBT_CALC.TINGRIDDING)
            {
                FormTinGridding foTin = new FormTinGridding(wm, dict);
                foTin.ShowDialog();
                return;
            }
            if (_calc == WBT_CALC.CONTOURS)
            {
                FormContours foCont = new FormContours(wm, dict);
                // Only an OK close sets Result to 1; any other close sets it to 0.
                if (foCont.ShowDialog() == DialogResult.OK)
                {
                    result = 1;
                    return;
                }
                result = 0;
                return;
            }
            if (_calc == WBT_CALC.ONLY_WATERSHED)
            {
                BasinAnalysisStandAloneForm basin = new BasinAnalysisStandAloneForm(wm, dict);
                basin.ShowDialog();
                return;
            }
        }
    }
}
