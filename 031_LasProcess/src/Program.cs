/*
 * Starts the FromMain form only when launched with a recognised argument pattern; any other
 * arguments end the program without a window.
 */
using System;
using System.Windows.Forms;

namespace LasProcess
{
    public enum ACTION
    {
        NONE,
        FILTER_CLASS,
        JOIN,
        INFO,
        THIN,
        RASTER,
        TILE,
        CLIP_POLYGON,
    }
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(String[] args)
        {
            // Mode 1 needs exactly one argument "-r"; mode 2 needs exactly two arguments with the
            // second "-e", the first being any value.
            var mode = 0;
            if (args.Length == 1 && args[0] == "-r")
            {
                mode = 1;
            }  
            if (args.Length == 2 && args[1] == "-e")
            {
                mode = 2;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            
            // In mode 2 only, explorer.exe is also started maximised, with windir as working
            // directory and "," as its argument, before the form opens.
            var psi = new System.Diagnostics.ProcessStartInfo();
            psi.FileName = @"explorer.exe";
            psi.WorkingDirectory = Environment.GetEnvironmentVariable("windir");
            psi.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
            psi.Arguments = ",";
            if (mode == 2) System.Diagnostics.Process.Start(psi);
            
            // Application.Run blocks until the form closes.
            if(mode>0)
                Application.Run(new FromMain());
        }
    }
}
