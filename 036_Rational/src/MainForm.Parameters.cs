/*
 * Copies numeric arguments into the shared calc object, then runs each time-of-concentration
 * formula in turn and stores its Tc and CPP discharge in calc.ListaTcQ. SetPassedPatrameters must
 * run first, because CalculateFromParameters uses only what is already stored in calc. The results
 * can be shown in a dialog and are then written to a text file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace Rational
{
    public partial class MainForm : Form
    {

        /// <summary>
        /// Needs at least 14 entries, parsed with the current culture. S is divided by 1,000,000
        /// (2500000 becomes 2.5), L by 1000, and both slopes by 100 (5 becomes 0.05). The last
        /// three integers are cast directly to their enum types.
        /// </summary>
        public void SetPassedPatrameters(string[] args)
        {
            double s = Convert.ToDouble(args[0]);
            s /= 1000000;
            calc.S = s;

            double l = Convert.ToDouble(args[1]);
            l /= 1000;
            calc.L = l;


            calc.Ia = Convert.ToDouble(args[2]) / 100;
            calc.Im = Convert.ToDouble(args[3]) / 100;
            double zmax = Convert.ToDouble(args[4]);
            double zmin = Convert.ToDouble(args[5]);
            // Hm is the elevation range, for example 850 - 250 = 600.
            calc.Hm = zmax - zmin;

            calc.Cd = Convert.ToDouble(args[6]);
            calc.A = Convert.ToDouble(args[7]);
            calc.N = Convert.ToDouble(args[8]);
            calc.Ks = Convert.ToDouble(args[9]);
            calc.CN = Convert.ToDouble(args[10]);
            calc.CurrentCopertura = (Copertura)Convert.ToInt32(args[11]);
            calc.CurrentPermeability = (Permeability)Convert.ToInt32(args[12]);
            calc.CurrentCoperturaKirpich = (CoperturaKirpich)Convert.ToInt32(args[13]);
        }
        public void CalculateFromParameters(bool viewDialog)
        {

            calc.CurrentFormula = tipoFormulaTc.Tutte;
            calc.ListaTcQ.Clear();
            // Covers formula indices 0 through Formule.Count - 3. If the Tc routine returns zero
            // or less, that formula gets NaN for both Tc and Q, and Q is not computed.
            for (int n = 0; n < calc.Formule.Count - 2; n++)
            {
                TcQ tcq = new TcQ();
                tcq.Formula = calc.Formule[(tipoFormulaTc)n];
                calc.CurrentFormula = (tipoFormulaTc)n;

                int result = calc.calcolaTempoCorrivazione();
                if ( result > 0)
                {
                    tcq.Tc = calc.Tc.ToString("N5", ci);


                    calc.calcolaPortataCPP();
                    tcq.Q = calc.Q.ToString("N3", ci);
                }
                else
                {
                    tcq.Tc = "NaN";
                    tcq.Q = "NaN";
                }
                    
                calc.ListaTcQ.Add(tcq);
            }
            if (viewDialog)
            {
                ListTcQForm frm = new ListTcQForm(calc);
                frm.ShowDialog();
            }

            // The file goes one level above the assembly's folder, so an executable in X\bin
            // writes X\Temp\TcQResults.txt. Any earlier file is overwritten, and each entry
            // becomes one Formula;Tc;Q line.
            string dir = Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName;
            int index = dir.LastIndexOf(Path.DirectorySeparatorChar);
            StreamWriter resultFile = new StreamWriter(dir.Substring(0, index) + "\\Temp\\TcQResults.txt");
            if (resultFile != null)
            {
                foreach (TcQ r in calc.ListaTcQ)
                {
                    resultFile.WriteLine(r.Formula + ";" + r.Tc + ";" + r.Q);
                }
                resultFile.Close();
            }
        }

    }
}
