/*
 * Main picks one import or conversion action from the first command-line argument, compared
 * exactly and case-sensitively, and returns once that action ends. Service flags open an
 * OGC_ImportForm with the matching SERVICE_TYPE. The file, shapefile, DEM, ECW and fallback paths
 * build an ImportForm from the arguments and show it only while IsToClose is false. The -tfw and
 * -RCONVERT flags call ImportSilentForm methods without showing any form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace galriDor {
    internal static class Program {

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // With no arguments at all, the program exits without opening a window.
            if (args.Length == 0) {
                return;
            }
            // importazione dati da WFS service
            if (args[0] == "-wfs_service") {
                Application.Run(new OGC_ImportForm(SERVICE_TYPE.WFS));
                return;
            }
            // importazione dati da WCS service
            if (args[0] == "-wcs_service") {
                Application.Run(new OGC_ImportForm(SERVICE_TYPE.WCS));
                return;
            }
            // importazione dati da WMS service
            if (args[0] == "-wms_service") {
                Application.Run(new OGC_ImportForm(SERVICE_TYPE.WMS));
                return;
            }
            // importazione dati da WFS service FVG CTRN 25000
            if (args[0] == "-wfs_FVG_CTRN_25000") {
                Application.Run(new OGC_ImportForm(SERVICE_TYPE.FVG_CTRN_25000));
                return;
            }
            // importazione dati da WFS service FVG CTRN 5000
            if (args[0] == "-wfs_FVG_CTRN_5000") {
                Application.Run(new OGC_ImportForm(SERVICE_TYPE.FVG_CTRN_5000));
                return;
            }
            // importazione dati da file sul filesystem
            if (args[0] == "-file") {
                Application.Run(new ImportForm(args));
                return;
            }
            // crea il file .tfw per il file raster passato come argomento
            if (args[0] == "-tfw") {
                // -tfw takes exactly one path, so "-tfw a.tif" calls CreateWorldFile("a.tif"); any
                // other argument count does nothing.
                if (args.Length == 2) {
                    ImportSilentForm frm = new ImportSilentForm();
                    frm.CreateWorldFile(args[1]);
                }
                return;
            }

            if (args[0] == "-SHP_import") {
                if (args.Length == 2) {
                    ImportForm f = new ImportForm(args);
                    // The shapefile name is assigned after construction, so the constructor itself
                    // only sees the raw args array.
                    f.SHP_Import_FileName = args[1];
                    if (!(f.IsToClose)) Application.Run(f);
                }
                return;
            }
            // CALCDEM
            if (args[0] == "-CALCDEM") {
                if (args.Length == 2) {
                    ImportForm f = new ImportForm(args);
                    f.Calcdem_Filename = args[1];
                    if (!(f.IsToClose)) f.ShowDialog();
                }
                return;
            }

            if (args[0] == "-WBT" || args[0] == "-ECW") {
                // When paths follow -WBT or -ECW, the form receives them directly; with only the
                // flag, the user picks ECW files instead.
                if (args.Length > 1) {
                    var frm = new ImportForm(args);
                    if (!frm.IsToClose)
                        frm.ShowDialog();
                    return;
                }
                //Creazione di un FileDialog
                OpenFileDialog openDialog = new OpenFileDialog();
                openDialog.Filter = "ECW file|*.ecw";
                openDialog.RestoreDirectory = true;
                openDialog.Multiselect = true;
                DialogResult result = openDialog.ShowDialog();
                // The list starts with "-ECW" so the form gets the same shape as a command line,
                // and a bare -WBT also ends up as -ECW.
                List<string> listaArgomenti = new List<string>();
                listaArgomenti.Add("-ECW");
                foreach(string path in openDialog.FileNames){ listaArgomenti.Add(path); }

                var frm2 = new ImportForm(listaArgomenti.ToArray());
                // On cancel the form is still built, but SaveInteropDataNONE is called instead of
                // showing it.
                if (result == DialogResult.OK) { frm2.ShowDialog(); } else { frm2.SaveInteropDataNONE(); }
                return;
            }
            // -RTP is accepted and exits immediately.
            if (args[0] == "-RTP") return;
            if (args[0] == "-RCONVERT") {
                // -RCONVERT needs at least two values after the flag; any further ones are
                // ignored.
                if (args.Length >= 3) {
                    ImportSilentForm frm = new ImportSilentForm();
                    frm.RasterConverter(args[1], args[2]);
                }
                return;
            }

            // se gli argomenti sono diversi non sono riconosciuti, e vengono visualizzati i file trovati nella cartella selezionata
            ImportForm myF = new ImportForm(args);
            if (!myF.IsToClose)
                myF.ShowDialog();
            return;
        }
    }
}
