/*
 * Shows an image of one of the two point clouds in a pair so that points can be picked on it. The
 * second constructor uses the IsDest flag of the first JoinData entry to tell which entry is the
 * origin and which is the destination. It then builds the model's path and asks getImage to make
 * sure a .bmp exists beside the point cloud file. For zfs data getImage runs the external
 * edizfs.exe through getImageFromExe, and for fls and e57 it uses the managed format managers. The
 * constructor then loads that .bmp into userControlImgDest.Zfbmp. UI text is translated through
 * the dictionary, so _diz must be set before translate runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.IO;

using Quatania.CDTranslatorMgd;
using PCFormat_Management;
using Dizfs_namespaceMgd;

namespace PointCloudForm
{
    public partial class UserControlJoinB : UserControl
    {
        /// <summary>
        /// Holds JoinData entries. Only the first two are read, picked through the two index fields
        /// below.
        /// </summary>
        private ArrayList _pcData = null;

        /// <summary>
        /// These defaults, with origin at entry 1 and destination at entry 0, stay in force when
        /// pcData has fewer than two entries.
        /// </summary>
        private int _fromOrig_index = 1; 
        private int _toDest_index = 0;

        /// <summary>
        /// Set only when the format is zfs. For every other format it stays null.
        /// </summary>
        IDizf _idizf = null;
        IDizionarioMgd _diz = null;
        private Registration _diag_reg;
        public Registration Reg
        {
            set { this._diag_reg = value; }
            get { return this._diag_reg; }
        }
        private FormatType _format_type = FormatType.zfs;

        public UserControlJoinB(FormatType format_type)
        {
            InitializeComponent();
            // The dictionary is fetched first because translate reads _diz right after.
            _diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll") as IDizionarioMgd;
            translate();
            this._format_type = format_type;
            switch (this._format_type)
            {
                case FormatType.zfs:
                    {
                        IDizfFactoryMgd factory = IDizfFactoryMgd.getFactory();
                        _idizf = factory.getDizf();
                        break;
                    }
                default:
                    break;
            }           
        }

        /// <summary>
        /// Creazione usercontrol eseguita al termine dell'allineamento in manuale di tipo 3punti
        /// </summary>
        /// <param name="pcData">array contenente i dati delle due nuvole di punti (pcOrigin, pcDestination)</param>
        /// <param name="isTodest">flag indicante se visualiazzare la nuvola origine o destinazione</param>
        /// <param name="format_type">Tipo formato richiesto per la visualizzazione dell'immagine</param>
        public UserControlJoinB(ArrayList pcData, bool isTodest, FormatType format_type) :
            this(format_type)
        {
            this._pcData = pcData;
            // If entry 0 has IsDest == 0, it is the origin, so the destination becomes entry 1.
            // Any other IsDest value makes entry 0 the destination.
            if (this._pcData != null && this._pcData.Count > 1)
            {
                if (((JoinData)this._pcData[0]).IsDest == 0)
                {
                    this._toDest_index = 1;
                    this._fromOrig_index = 0;
                }
                else
                {
                    this._toDest_index = 0;
                    this._fromOrig_index = 1;
                }
            }
            int index = 0;
            if (isTodest)
                index = this._toDest_index;
            else
                index = this._fromOrig_index;

            string file_ext = "";
            string full_pathname;
            
            full_pathname = ((JoinData)this._pcData[index]).Modelpath;
            // IndexOf looks for ModelName anywhere in Modelpath. For example, Modelpath "C:\scans"
            // with ModelName "s1" gives -1, so the path becomes "C:\scans\s1". Modelpath
            // "C:\scans\s1" is left as it is. The result has no extension.
            int pos = ((JoinData)this._pcData[index]).Modelpath.IndexOf(((JoinData)this._pcData[index]).ModelName, 0);
            if (pos < 0 || pos > ((JoinData)this._pcData[index]).Modelpath.Length)
            {
                full_pathname = full_pathname + @"\" + ((JoinData)this._pcData[index]).ModelName;
            }
            
            // On success getImage sets file_ext to ".bmp", so the file read below is the path plus
            // ".bmp", such as "C:\scans\s1.bmp".
            if (this.getImage(full_pathname, ((JoinData)this._pcData[index]).ModelName, ref file_ext, format_type))
            {
                // Any bitmap already shown is disposed before the new one replaces it.
                if (userControlImgDest.Zfbmp != null)
                {
                    userControlImgDest.Zfbmp.Dispose();
                    userControlImgDest.Zfbmp = null;
                }
                GC.Collect();

                FileStream fs = null;
                
                try
                {
                    string file = (full_pathname + file_ext); 
                    // The stream is not closed on success, because a Bitmap made by FromStream
                    // needs its stream to stay open for the bitmap's lifetime.
                    fs = new FileStream(file, FileMode.Open, FileAccess.Read);
                    userControlImgDest.Zfbmp = (Bitmap)Bitmap.FromStream(fs, true, false);
                }
                catch (Exception ex)
                {
                    if (fs != null)
                    {
                        try
                        {
                            fs.Close();
                        }
                        catch 
                        {
                        }
                        fs = null;
                    }
                    if (userControlImgDest.Zfbmp != null)
                    {
                        userControlImgDest.Zfbmp.Dispose();
                        userControlImgDest.Zfbmp = null;
                    }
                    MessageBox.Show(ex.Message);
                }
                // Invalidate followed by Update forces an immediate repaint with the new image and
                // no drawn points.
                userControlImgDest.DrawPoint = false;
                userControlImgDest.Invalidate();
                userControlImgDest.Update();
                return;
            }
            // Reached only when getImage returns false.
            MessageBox.Show(_diz.TrMsg("Impossibile creare l'immagine per il modello ") + ((JoinData)this._pcData[index]).ModelName, "");
        }

        /// <summary>
        /// Traduzione dei dati visualizzati
        /// </summary>
        private void translate()
        {
            // The label's designer text serves as the lookup key for the translated message.
            this.label_selpt.Text = _diz.TrMsg(this.label_selpt.Text);
        }

        /// <summary>
        /// Caricamento dell'immagine utilizzabile per il calcolo dei puntidi interesse
        /// </summary>
        /// <param name="bmp">Immagine da assegnare</param>
        /// <param name="fullpathname">Percorso completo del file immagine</param>
        /// <returns></returns>
        public bool assignImage(ref Bitmap bmp, string fullpathname)
        {
            // The caller's variable is replaced through ref. Its old bitmap is disposed first, and
            // the new one is read from fullpathname. On any exception the variable ends up null,
            // the error is shown, and false is returned.
            bool result = false;
            FileStream fs = null;
            try
            {
                if (bmp != null)
                {
                    bmp.Dispose();
                    bmp = null;
                }
                GC.Collect();
                fs = new FileStream(fullpathname, FileMode.Open, FileAccess.Read);
                // As in the constructor, the stream stays open for as long as the bitmap is in
                // use.
                bmp = (Bitmap)Bitmap.FromStream(fs, true, false);
                result = true;
            }
            catch (Exception ex)
            {
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
                if (bmp != null)
                {
                    bmp.Dispose();
                    bmp = null;
                }
                MessageBox.Show(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Ricavo del file .bmp relativo ad un certo file di nuvola di punti
        /// </summary>
        /// <param name="filepathname">Percorso del file di nuvola di punti senza estensione</param>
        /// <param name="filename">Nome del file senza estensione</param>
        /// <param name="bmpfile_ext">Estensione del file</param>
        /// <param name="formattype">Tipo di file relativo alla immagine da caricare</param>
        /// <returns></returns>
        public bool getImage(string filepathname, string filename, ref string bmpfile_ext, FormatType formattype)
        {
            // Starts as true, so when the .bmp already exists the method returns true without
            // generating anything.
            bool result = true;
            string full_filepathname = filepathname;
            IDizf zfmanager = null;
            // Adds the format's extension string, which is needed to open the point cloud file
            // itself.
            full_filepathname = filepathname + Util.GetFormatTypeStr(formattype);
            if (formattype == FormatType.zfs)
            {
                zfmanager = IDizfFactoryMgd.getFactory().getDizf();
                // For zfs the file is always read first, even when the .bmp exists. The width and
                // height used further down come from this read. A return of 0 means failure.
                if (zfmanager.GetGeneralData(full_filepathname) == 0)
                {
                    MessageBox.Show("Error in zfs data reading.", "");
                    result = false;
                    return result;
                }
            }
            // Splits the path at its last backslash. For "C:\scans\s1.zfs", pathname is "\s1.zfs"
            // and pathpart1 is "C:\scans". The path must contain a backslash.
            string pathname = full_filepathname.Substring(full_filepathname.LastIndexOf('\\'));
            string pathpart1 = full_filepathname.Remove(full_filepathname.LastIndexOf('\\'), pathname.Length);
            bmpfile_ext = ".bmp";
            // The existence check uses the path without the format extension, such as
            // "C:\scans\s1.bmp".
            if (!File.Exists(filepathname + bmpfile_ext))
            {
                // ret stays 0 for unsupported formats, so they produce false.
                int ret = 0;
                int applyfilter = 0;
                if (formattype == FormatType.zfs)
                {
                    int minpixel = 0;
                    int maxpixel = zfmanager.GetImgWidth();
                    int minline = 0;
                    int maxline = zfmanager.GetImgHeight();
                    //opentype = 5 tutti i punti (valori negativi compresi)
                    //applyfilter = 0 non preleva immagine intensita'
                    ret = getImageFromExe(pathpart1, filename, 5, minline, maxline, minpixel, maxpixel, applyfilter);
                }
                else if (formattype == FormatType.fls)
                {
                    FaroManagerMgd faroManager = new FaroManagerMgd();
                    string name_op = "GetFaroBmpMix";
                    int minRg = 0;
                    int minIt = 1;  //prelevo l'immagine di intensita'
                    int type = 2;
                    double[] min_max_rg = new double[2];
                    // A return of 0 from GetFaroBitmap is taken as failure.
                    if (faroManager.GetFaroBitmap(name_op, pathpart1, filename, pathpart1, minRg, minIt, type, min_max_rg) == 0)
                    {
                        MessageBox.Show("Error in reading " + pathpart1 + filename, "");
                        ret = 0;
                    }
                    else
                        ret = 1;
                }
                else if (formattype == FormatType.e57)
                {
                    E57ManagerMgd e57Manager = new E57ManagerMgd();
                    int nImage = 0, typeImage = 0;
                    // The e57 manager is given pathpart1\filename_img.pnt as an extra output path.
                    string fileName = pathpart1 + @"\" + filename + "_img.pnt";
                    double[] range = new double[2];
                    if (((IPCFormatMgd)e57Manager).GetImage(pathpart1, filename, fileName, nImage, typeImage, range) == 0)
                    {
                        MessageBox.Show("Error in reading " + pathpart1 + filename, "");
                        ret = 0;
                    }
                    else
                        ret = 1;
                }
                else
                {
                    MessageBox.Show("Not supported pointcloud format", "Warning");
                }
                // For zfs, ret is the helper's exit code, so only exit code 1 counts as success.
                if (ret == 1)
                    result = true;
                else
                    result = false;
            }
            return result;
        }

        /// <summary>
        /// richiamo per creare bmp da zfs(per riferimento vedi edizfs.cpp in progetto edizfs)
        /// </summary>
        /// <param name="filepathname">percorso del file</param>
        /// <param name="filename">il nome del file senza alcun carattere</param>
        /// <param name="opentype">valore per prelevare tutti i punti o solo valori positivi</param>
        /// <param name="minline">intervallo minimo delle linee da utilizzare</param>
        /// <param name="maxline">intervallo massimo delle linee da utilizzare </param>
        /// <param name="minpixel">intervallo minimo dei pixel da utilizzare</param>
        /// <param name="maxpixel">intervallo massimo dei pixel da utilizzare</param>
        /// <returns></returns>
        public int getImageFromExe(string filepathname, string filename, int opentype, int minline, int maxline, int minpixel, int maxpixel, int applyfilter)
        {
            // Stays 0 when the helper is missing or the process cannot be started.
            int res = 0;
            //costruisco il percorso verso il programma eDizfs
            string app = "edizfs.exe";
            string dllpth = Assembly.GetExecutingAssembly().Location;
            int pos = dllpth.LastIndexOf(Path.DirectorySeparatorChar);
            // The helper is looked for in the folder of this assembly. pos + 1 keeps the trailing
            // separator.
            string pth = dllpth.Remove(pos + 1) + app;
            if (!File.Exists(pth))
            {
                MessageBox.Show("Not found the support file " + pth, "");
                return res;
            }
            // Builds the helper's command line: the command name, the quoted directory, the quoted
            // file name, then six integers. An example is GetBmpFromRangePoint "C:\scans" "s1" 5 0
            // 480 0 640 0.
            string argument = " GetBmpFromRangePoint";
            // The trailing backslash is removed because, under Windows command-line parsing, a
            // backslash right before the closing quote would escape that quote. An empty
            // filepathname would make this index throw.
            if (filepathname[filepathname.Length - 1] == '\\')
                argument = argument + " \"" + filepathname.Substring(0, filepathname.Length - 1) + "\"";
            else
                argument = argument + " \"" + filepathname + "\"";
            argument = argument + " \"" + filename + "\"";
            argument = argument + " " + opentype.ToString();
            argument = argument + " " + minline.ToString();
            argument = argument + " " + maxline.ToString();
            argument = argument + " " + minpixel.ToString();
            argument = argument + " " + maxpixel.ToString();
            argument = argument + " " + applyfilter.ToString();

            // Configure the process using the StartInfo properties.
            System.Diagnostics.ProcessStartInfo si = new ProcessStartInfo(pth);
            si.Arguments = argument;
            si.CreateNoWindow = true;
            si.WindowStyle = ProcessWindowStyle.Hidden;
            // WaitForExit blocks the UI thread, so the wait cursor is the only feedback until the
            // helper ends.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(si))
                {
                    process.WaitForExit();
                    // The exit code is passed back as the result, and getImage treats 1 as
                    // success.
                    res = process.ExitCode;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + " " + pth);
            }
            // Start failures are caught above, so the cursor is reset on both the success path and
            // the failure path.
            Cursor.Current = Cursors.Default;
            return res;
        }
    }
}
