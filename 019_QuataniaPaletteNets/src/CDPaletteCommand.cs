/*
 * Sets up and drives the Nets palette inside the running AutoCAD session, and gives small Win32
 * helpers for the host's main window. StartNets builds the translation dictionary. It then creates
 * a CDPaletteReti bound to the active document, wraps it in a palette set, shows and activates it,
 * and keeps it in a static field. UpdateNets forwards entity events to that stored palette, so
 * StartNets must have run first. GetScenarioFolder turns the content of a scenario file under the
 * CD path into a relative folder name. The window helpers act on the current process's main window
 * handle.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Quatania.CADInterfaceMgd;
using static Quatania.ProjectManager.CDProjectManager;
using Quatania.ProjectManager;
using Quatania.CADFactoryMgd;
using Quatania.CDPalette;

namespace Quatania.PaletteNets
{
    /// <summary>
    /// Classe CDPaletteCommand (Comandi Nets)
    /// </summary>
    public class CDPaletteCommand
    {
        #region Variabili Private
        /// <summary>
        /// Interfaccia di personalizzazione PalettaNets
        /// </summary>
        private static CDPaletteSet _pltSet = null;

        /// <summary>
        /// Interfaccia di personalizzazione PalettaNets
        /// </summary>
        private static CDPaletteReti _plt_Nets = null;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SetActiveWindow(IntPtr hwnd);
        #endregion

        #region Proprietà

        /// <summary>
        /// Shared static colours for the palette UI; being public static fields, any code can
        /// reassign them for all users at once.
        /// </summary>
        public static Color BgColor = Color.FromArgb(59, 68, 83);//{R=59 G=68 B=83}
        public static Color BgColor2 = Color.FromArgb(46, 52, 64);//{R=46 G=52 B=64}
        public static Color BgColor3 = Color.FromArgb(170, 181, 199);//{R=170 G=181 B=199}
        public static Color FgColor = Color.Black;
        public static Color BtColor = Color.FromArgb(140, 149, 164);//{R=140 G=149 B=164}
        #endregion
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool EnableWindow(IntPtr HWnd, bool Enabled);

        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr SetFocus(IntPtr hWnd);

        /// <summary>
        /// Adapts a raw window handle to IWin32Window, so it can be passed where WinForms expects
        /// an owner window, such as a dialog owner.
        /// </summary>
        public class WindowWrapper : IWin32Window
        {
            public WindowWrapper(IntPtr handle)
            {
                _hwnd = handle;
            }
            public IntPtr Handle
            {
                get { return _hwnd; }
            }
            private IntPtr _hwnd;
        }
        private static IntPtr _cadHwnd;
        #region comandi
        /// <summary>
        /// Attivazione Nets
        /// </summary>
        /// <param name="activationType">
        /// activationType = 0 -> ATTIVAZIONE INIT
        /// activationType = 1 -> ATTIVAZIONE NetsNOTABBED
        /// </param>
        public static void StartNets(int activationType)
        {
            // The handle of the host's main window is read from the current process and kept in a
            // static field.
            Process curprocess = Process.GetCurrentProcess();
            _cadHwnd = curprocess.MainWindowHandle;

            // The dictionary is built before the palette is constructed, because the palette
            // receives the TranslationManager in its constructor.
            TranslationManager tm = new TranslationManager();
            tm.CreateDictionary();

            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            
            try
            {
                // Any activationType of 0 or below gives an active palette, and any positive value
                // gives an inactive one; for example, 1 passes false.
                bool isActive = true;
                if(activationType>0)
                    isActive = false;
                CDPaletteReti pl = new CDPaletteReti(tm, doc, isActive);
                pl.AutoScroll = true;
                // The palette set is made from the already configured palette, then shown, and
                // only then asked to activate the palette by its name.
                _pltSet = CDPaletteSetInitializer.CreateCDPaletteSet(pl);
                _pltSet.Visible = true; //mostra la palette

                _pltSet.ActivatePalette(pl.PaletteName);

                // _plt_Nets is assigned last, so if any earlier step throws, it keeps its previous
                // value.
                _plt_Nets = pl;
            }
            catch (System.Exception e)
            {
                // Failures are only reported on the document's command line and are not rethrown
                // to the caller.
                doc.Editor.WriteMessage("\nError: " + e.Message);
            }
        }
        /// <summary>
        /// Events below 3 are dropped unless idMgd is non-null and valid. Events 3 and above are
        /// forwarded even with a null id; for example, (null, 3) reaches Update, while (null, 2)
        /// returns.
        /// </summary>
        public static void UpdateNets(IEntityIDMgd idMgd, int evento, string cmdStr)
        {
            if (idMgd != null && !idMgd.IsValid() && evento < 3)
                return;

            if (idMgd == null && evento < 3)
                return;
            _plt_Nets.Update(idMgd,evento, cmdStr);
        }
        #endregion
        /// <summary>
        /// Gives a folder relative to the CD path, with "CDBIM" as the fallback. For example, the
        /// first line "Roads" with an existing CDBIM\Scenarios\Roads folder gives that path.
        /// "Default" in any casing, an empty file or a missing folder gives "CDBIM".
        /// </summary>
        public static string GetScenarioFolder()
        {
            String returnFolder = "CDBIM";
            String cdPath = CDProjectManager.Utils().GetCDPath();
            // The paths are joined by plain concatenation, so GetCDPath must return a path that
            // ends with a separator.
            String FilePath = cdPath + @"CDBIM\CurrentScenario.set";

            if (!File.Exists(FilePath))
                return returnFolder;

            StreamReader sr = new StreamReader(FilePath);
            // Only the first line is used; ReadLine gives null for an empty file, and that case is
            // handled below.
            string cfgScen = sr.ReadLine();
            sr.Close();

            if (cfgScen == null || cfgScen.ToLower() == "default")
                return returnFolder;

            returnFolder = @"CDBIM\Scenarios\" + cfgScen;
            // The scenario folder must exist on disk, or the result falls back to the base folder.
            if (!Directory.Exists(cdPath + returnFolder))
                returnFolder = @"CDBIM";

            return returnFolder;
        }

        public static void SetActiveMainWindow()
        {
            Process curprocess = Process.GetCurrentProcess();
            IntPtr hwnd = curprocess.MainWindowHandle;
            SetActiveWindow(hwnd);            
        }

        /// <summary>
        /// Passing false makes the main window stop taking mouse and keyboard input until it is
        /// called again with true.
        /// </summary>
        public static void EnableMainWindow(bool enable)
        {
            Process curprocess = Process.GetCurrentProcess();
            IntPtr hwnd = curprocess.MainWindowHandle;
            EnableWindow(hwnd, enable);            
        }

        public static void SetFocusMainWindow()
        {
            Process curprocess = Process.GetCurrentProcess();
            IntPtr hwnd = curprocess.MainWindowHandle;
            SetFocus(hwnd);
        }
    }
}
