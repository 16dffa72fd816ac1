using System;
using System.Windows.Forms;

namespace Rational
{
    static class Program
    {
        /// <summary>
        /// No arguments: the Q-SEM window. With the positional arguments of SetPassedPatrameters:
        /// the batch run that writes ..\Temp\TcQResults.txt.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Application.Run(new MainForm());
                return;
            }
            MainForm form = new MainForm();
            form.SetPassedPatrameters(args);
            form.CalculateFromParameters(false);
        }
    }
}
