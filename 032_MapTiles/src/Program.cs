/*
 * Starts the Windows Forms app, setting visual styles and GDI text rendering before any window
 * exists, then runs a MapTilesForm given the command-line arguments.
 */
using System;
using System.Windows.Forms;

namespace MapTiles {
    static class Program {
        /// <summary>
        /// Application entry point.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MapTilesForm(args));
        }
    }
}
