/*
 * Opens palette sets for the sewer, acquisition and watershed palettes, and sends command
 * notifications to the palettes that exist. Each Start method first checks that the project is
 * initialized. It then builds a translation dictionary and creates its palette for the active
 * document. Next it wraps the palette in a new palette set, shows and activates it, and keeps both
 * in static fields. Update reads those fields: it does nothing until a palette set exists and is
 * visible, then dispatches on the upper-cased command string. The last three helpers call user32
 * on the current process's main window handle.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Windows;
using Quatania.CDPalette;
using Quatania.CADInterfaceMgd;
using Autodesk.AutoCAD.EditorInput;

namespace Quatania.PaletteHyd
{
    public class CDPaletteCommand
    {
        /// <summary>
        /// Set by the Start methods. The helpers at the end declare their own local of the same
        /// name, so they read the handle afresh instead of using this field.
        /// </summary>
        static IntPtr _cadHwnd;
        [DllImport("user32.dll")]
        private static extern IntPtr SetActiveWindow(IntPtr hwnd);

        [DllImport("user32.dll")]
        public static extern bool EnableWindow(IntPtr HWnd, bool Enabled);

        [DllImport("user32.dll")]
        private static extern IntPtr SetFocus(IntPtr hwnd);

        /// <summary>
        /// Adapts a raw window handle to IWin32Window, the interface WinForms APIs take when they
        /// need an owner window.
        /// </summary>
        public class WindowWrapper : System.Windows.Forms.IWin32Window
        {
            private IntPtr _hwnd;

            public WindowWrapper(IntPtr handle)
            {
                _hwnd = handle;
            }

            public IntPtr Handle
            {
                get { return _hwnd; }
            }
        }

        // Colori
        public static System.Drawing.Color BgColor = System.Drawing.Color.FromArgb(59, 68, 83);
        public static System.Drawing.Color BgColor2 = System.Drawing.Color.FromArgb(46, 52, 64);
        public static System.Drawing.Color BgColor3 = System.Drawing.Color.FromArgb(140, 149, 164);
        public static System.Drawing.Color BgButtonColor = System.Drawing.Color.FromArgb(195, 238, 252);
        public static System.Drawing.Color FgColor = System.Drawing.Color.White;

        /// <summary>
        /// Only one palette set reference is kept, and each Start call replaces it, so Update
        /// checks the visibility of the most recently created set. The per-palette fields below are
        /// never cleared here.
        /// </summary>
        private static CDPaletteSet _pltSet = null;
        private static CDPaletteSewer _plt_Sewer = null;
        private static CDPaletteAcq _plt_Acq = null;
        private static CDPaletteWatershed _plt_Watershed = null;

        public static void StartSewer(int activationType)
        {
            // Without an initialized project the method returns silently, with no message and no
            // palette.
            if (!Quatania.ProjectManager.CDProjectManager.IsCDInizializzato())
            {
                return;
            }

            _cadHwnd = Process.GetCurrentProcess().MainWindowHandle;
            // The dictionary and document lookup sit outside the try, so a failure here is not
            // reported through the editor.
            var dict = new TranslationManager();
            dict.CreateDictionary();
            Document doc = Application.DocumentManager.MdiActiveDocument;
            try
            {
                var plt_Sewer = new CDPaletteSewer(dict, doc);
                // _pltSet is replaced here, but the palette field is assigned only after every
                // later step succeeds. If showing or activating throws, the new set is kept while
                // the old palette reference stays.
                _pltSet = CDPaletteSetInitializer.CreateCDPaletteSet(plt_Sewer); // creazione nuovo PaletteSet
                _pltSet.Visible = true;
                _pltSet.ActivatePalette(plt_Sewer.PaletteName);
                plt_Sewer.PaletteSet = _pltSet;
                _plt_Sewer = plt_Sewer;
            }
            catch (System.Exception ex)
            {
                // Errors are written to the command line of the active document.
                doc.Editor.WriteMessage("\nError: " + ex.Message);
            }
        }

        public static void StartAcq(int activationType)
        {
            if (!Quatania.ProjectManager.CDProjectManager.IsCDInizializzato())
            {
                return;
            }

            _cadHwnd = Process.GetCurrentProcess().MainWindowHandle;
            var dict = new TranslationManager();
            dict.CreateDictionary();
            Document doc = Application.DocumentManager.MdiActiveDocument;
            try
            {
                var plt_Acq = new CDPaletteAcq(dict, doc);
                _pltSet = CDPaletteSetInitializer.CreateCDPaletteSet(plt_Acq); // creazione nuovo PaletteSet
                _pltSet.Visible = true;
                _pltSet.ActivatePalette(plt_Acq.PaletteName);
                plt_Acq.PaletteSet = _pltSet;
                _plt_Acq = plt_Acq;
            }
            catch (System.Exception ex)
            {
                doc.Editor.WriteMessage("\nError: " + ex.Message);
            }
        }

        public static void StartWatershed(int activationType)
        {
            if (!Quatania.ProjectManager.CDProjectManager.IsCDInizializzato())
            {
                return;
            }

            _cadHwnd = Process.GetCurrentProcess().MainWindowHandle;
            var dict = new TranslationManager();
            dict.CreateDictionary();
            Document doc = Application.DocumentManager.MdiActiveDocument;
            try
            {
                var plt_Watershed = new CDPaletteWatershed(dict, doc);
                _pltSet = CDPaletteSetInitializer.CreateCDPaletteSet(plt_Watershed); // creazione nuovo PaletteSet
                _pltSet.Visible = true;
                _pltSet.ActivatePalette(plt_Watershed.PaletteName);
                plt_Watershed.PaletteSet = _pltSet;
                _plt_Watershed = plt_Watershed;
            }
            catch (System.Exception ex)
            {
                doc.Editor.WriteMessage("\nError: " + ex.Message);
            }
        }



        public static void Update(IEntityIDMgd idMgd, int evento, string cmdStr)
        {
            //gestione comandi dalla palette
            if (_pltSet == null)
            {
                return;
            }
            if (!_pltSet.Visible)
            {
                return;
            }

            // Every branch calls ToUpper on cmdStr, so a null command string throws. If the sewer
            // palette is null, control falls through to the later checks.
            if (cmdStr.ToUpper() == "CDSETSEW" || cmdStr.ToUpper() == "CDIOSEW")
            {
                if (_plt_Sewer != null)
                {
                    _plt_Sewer.LoadReti();
                    return;
                }
            }

            if (cmdStr.ToUpper() == "CDADDEPA" || cmdStr.ToUpper() == "CDIMPINP")
            {
                if (_plt_Acq != null)
                {
                    // CanUpdate works as a one-shot gate: the network loads once, then the flag is
                    // cleared until other code sets it again. For example, CDIMPINP calls
                    // LoadRete(true) and CDADDEPA calls LoadRete(false).
                    if (_plt_Acq.CanUpdate)
                    {
                        bool b_SkipCheck = false;
                        if (cmdStr.ToUpper() == "CDIMPINP")
                        {
                            b_SkipCheck = true;
                        }
                        _plt_Acq.LoadRete(b_SkipCheck);
                        _plt_Acq.CanUpdate = false;
                    }
                    // Returns even when CanUpdate is false, so the simulation-status reset at the
                    // end is skipped for these commands.
                    return;
                }
            }
            
            //caso di epacalc
            if (cmdStr.ToUpper() == "EPACALC")
            {
                if (_plt_Acq != null)
                {
                    _plt_Acq.ReloadSettings();
                    return;
                }
            }
            //caso di reset
            if (cmdStr.ToUpper() == "RESET")
            {
                // When both palettes are visible, RESET goes to the sewer palette. The acquisition
                // palette handles it only when the sewer palette is absent or hidden.
                if (_plt_Sewer != null && _plt_Sewer.Visible)
                {
                    _plt_Sewer.ManageReset();
                    return;
                }
                else if (_plt_Acq != null && _plt_Acq.Visible)
                {
                    _plt_Acq.ManageReset();
                    return;
                }
            }
            //caso di selezione
            if (cmdStr.ToUpper() == "SELECT")
            {
                if (_plt_Sewer != null && _plt_Sewer.Visible)
                {
                    // A SELECT with a null id still returns, without touching either palette.
                    if (idMgd != null)
                    {                        
                        _plt_Sewer.ManageSelect(evento, idMgd);
                    }
                    return;
                }
                else if (_plt_Acq != null && _plt_Acq.Visible)
                {
                    if (idMgd != null)
                    {
                        _plt_Acq.ManageSelect(evento, idMgd);
                    }
                    return;
                }
            }

            //in caso di modifiche alle entità, reimposta i bottoni
            if (idMgd != null && _plt_Sewer != null)
            {                
                _plt_Sewer.SetSimulationStatus(false);
            }
        }

        /// <summary>
        /// Set active window to Autocad MainWindow
        /// </summary>
        public static void SetActiveMainWindow()
        {
            // The window handle is read again on each call, and the result of SetActiveWindow is
            // ignored.
            IntPtr _cadHwnd = Process.GetCurrentProcess().MainWindowHandle;
            IntPtr hwndResult = SetActiveWindow(_cadHwnd);
        }

        /// <summary>
        /// Enable Autocad MainWindow
        /// </summary>
        /// <param name="enable">Enable state</param>
        public static void EnableMainWindow(bool enable)
        {
            IntPtr _cadHwnd = Process.GetCurrentProcess().MainWindowHandle;
            // Passing false blocks mouse and keyboard input to the main window until a later call
            // passes true.
            bool hwndResult = EnableWindow(_cadHwnd, enable);
        }

        /// <summary>
        /// Set Focus on Autocad MainWindow
        /// </summary>
        public static void SetFocusMainWindow()
        {
            IntPtr _cadHwnd = Process.GetCurrentProcess().MainWindowHandle;
            // The returned handle of the window that held focus before is discarded.
            IntPtr hwndResult = SetFocus(_cadHwnd);
        }
    }
}
