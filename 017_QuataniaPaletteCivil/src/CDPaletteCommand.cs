/*
 * Opens the road and rail toolbox palettes inside the CAD host and keeps the road palette in step
 * with drawing events. StartRoad and StartRail each build a translation dictionary, wrap a new
 * palette in a palette set and keep both in static fields, where UpdateRoad later finds them. The
 * remaining helpers pass the host process's main window handle to user32 to activate, enable or
 * focus that window.
 */
using System;

using Teigha.DatabaseServices; // Database, Transaction, BlockTable, BlockTableRecord, Entity
using BrxApp = Bricscad.ApplicationServices.Application;
using BrDocument = Bricscad.ApplicationServices.Document;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Bricscad.ApplicationServices;
using Quatania.CDPalette;
using IntPtr = System.IntPtr;
using Type = System.Type;
using System.Diagnostics;
using Quatania.CADInterfaceMgd;

namespace Quatania.PaletteCivil
{
    public class CDPaletteCommand
    {
        /// <summary>
        /// Exposes a raw window handle through IWin32Window, which is the form Windows Forms
        /// dialogs accept as an owner.
        /// </summary>
        public class WindowWrapper : IWin32Window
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

        /// <summary>
        /// Each Start call refreshes this from the current process's main window handle.
        /// </summary>
        private static IntPtr _cadHwnd;

        /// <summary>
        /// Both palettes share this field. It holds the set from the most recent StartRoad or
        /// StartRail call that got as far as creating one, so UpdateRoad checks the visibility of
        /// whichever set was made last.
        /// </summary>
        private static CDPaletteSet _pltSet;
        private static CDPaletteRoad _plt_Road;
        private static CDPaletteRoad _plt_Rail;

        [DllImport("user32.dll")]
        private static extern IntPtr SetActiveWindow(IntPtr hwnd);

        [DllImport("user32.dll")]
        public static extern bool EnableWindow(IntPtr HWnd, bool Enabled);

        [DllImport("user32.dll")]
        private static extern IntPtr SetFocus(IntPtr hwnd);

        public static void StartRoad(int activationType)
        {
            // Returns early when a road palette already exists and is visible, so repeated calls
            // don't open a second copy. A closed or hidden palette is replaced by a new one.
            if (_plt_Road != null && _plt_Road.Visible) return;

            _cadHwnd = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;

            TranslationManager dic = new TranslationManager();
            dic.CreateDictionary();

            BrDocument acDoc = BrxApp.DocumentManager.MdiActiveDocument;

            try
            {
                // Any positive activationType, for example 1, makes startByButton false. A value
                // of 0 or below leaves it true.
                bool startByButton = true;
                if (activationType > 0) startByButton = false;

                // Creo la finestra
                CDPaletteRoad plt = new CDPaletteRoad(dic, acDoc, startByButton, false);
                plt.AutoScroll = true;
                _pltSet = CDPaletteSetInitializer.CreateCDPaletteSet(plt);
                // The set is shown and then switched to the new palette by name. _plt_Road is
                // stored last, so if any step throws it keeps its previous value and the error is
                // written to the command line.
                _pltSet.Visible = true;
                _pltSet.ActivatePalette(plt.PaletteName);
                _plt_Road = plt;
            }
            catch (Exception exc)
            {
                acDoc.Editor.WriteMessage("\nError: " + exc.Message);
            }
        }

        public static void StartRail(int activationType)
        {
            if (_plt_Rail != null && _plt_Rail.Visible) return;

            _cadHwnd = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;

            TranslationManager dic = new TranslationManager();
            dic.CreateDictionary();

            BrDocument acDoc = BrxApp.DocumentManager.MdiActiveDocument;

            try
            {
                bool startByButton = true;
                if (activationType > 0) startByButton = false;
                // Follows the same steps as StartRoad, but builds the palette with its last
                // argument true and stores it in _plt_Rail.
                CDPaletteRoad plt = new CDPaletteRoad(dic, acDoc,startByButton, true);
                plt.AutoScroll = true;
                _pltSet = CDPaletteSetInitializer.CreateCDPaletteSet(plt);
                _pltSet.Visible = true;
                _pltSet.ActivatePalette(plt.PaletteName);
                _plt_Rail = plt;
            }
            catch (Exception exc)
            {
                acDoc.Editor.WriteMessage("\nError: " + exc.Message);
            }
        }

        public static void UpdateRoad(IEntityIDMgd idMgd, int evento, string cmdStr)
        {
            // Does nothing unless a road palette has been opened and the shared palette set is
            // visible.
            if (_pltSet == null || _plt_Road == null) return;
            if (!_pltSet.Visible) return;

            // For these two command names, an error box is shown and then the road palette is
            // closed. For any other command, the palette refreshes only when the entity ID is
            // valid and evento is below 2, so 0 or 1 refresh it but 2 does not.
            if (cmdStr == "CDINTERSRASO" || cmdStr == "CDROTAT")
            {
                MessageBox.Show("Per utilizzare questo comando la TOOLBOX STRADE deve essere chiusa!", "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Error);

                _plt_Road.Close();
            }               
            else if (idMgd.IsValid() && evento < 2)
            {
                _plt_Road.UpdatePalletteRoad();
            }
        }

        public static void SetActiveMainWindow()
        {
            // Each of these helpers looks up the main window handle again instead of reading
            // _cadHwnd.
            SetActiveWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
        }

        public static void EnableMainWindow(bool enable)
        {
            EnableWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle, enable);
        }

        public static void SetFocusMainWindow()
        {
            SetFocus(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
        }
    }
}
