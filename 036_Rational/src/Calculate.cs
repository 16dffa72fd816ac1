/*
 * Computes a catchment's time of concentration Tc with one of several empirical formulas, and a
 * peak flow either from rainfall intensity or from the rainfall-curve parameters a and n. It also
 * offers a separate zoned method that derives 10- and 100-year flows from area and rainfall.
 * Calculate holds the inputs as fields, coefficient and label tables filled by its constructor,
 * and the current formula, cover and permeability selections. For SETRA, calcolaTempoCorrivazione
 * writes CT into the shared SetraTC object and calcolaPortataCPP reads it back, so Tc must be
 * computed first with the same selection. CrupedixTransition works only on its own properties and
 * stores its result in Q.
 */
using System;
using System.Collections.Generic;

namespace Rational
{

    /// <summary>
    /// Classe per raccogliere le costanti della formula SETRA
    /// </summary>
    public class SetraTC
    {
        /// <summary>
        /// calcolaTempoCorrivazione compares PT with P10; when they differ it rescales Tc and sets
        /// CT, which calcolaPortataCPP then uses instead of Cd.
        /// </summary>
        private double _PT;
        private double _P10;
        private double _C10;
        private double _CT;
        /// <summary>
        /// R starts at 1, so the non-layer SETRA branch divides by Ks·√Ia·1 until R is set.
        /// </summary>
        private double _R = 1;
        /// <summary>
        /// The default of true makes SETRA use the fixed 1.4 coefficient rather than Ks and R.
        /// </summary>
        private bool _isLayer = true;

        public double PT
        {
            get { return _PT; }
            set { _PT = value; }
        }
        public double P10
        {
            get { return _P10; }
            set { _P10 = value; }
        }
        public double C10
        {
            get { return _C10; }
            set { _C10 = value; }
        }
        public double CT
        {
            get { return _CT; }
            set { _CT = value; }
        }
        public double R
        {
            get { return _R; }
            set { _R = value; }
        }
        public bool IsLayer
        {
            get { return _isLayer; }
            set { _isLayer = value; }
        }


    }

    /// <summary>
    /// Classe per raccogliere le costanti dei 3 casi della zona Appennino Ligure
    /// </summary>
    public class CrupedixTransition
    {
        private double _S;
        private double _p10;
        /// <summary>
        /// With the default of 100 the result is the 100-year flow; 10 selects the 10-year flow,
        /// and any other value uses the interpolated flow.
        /// </summary>
        private double _Tr = 100;
        /// <summary>
        /// B is the ratio Q100/Q10 applied by the private calcolaPortata.
        /// </summary>
        private double _b = 2;
        private double _R = 1;
        /// <summary>
        /// Zone 0 uses the area thresholds 1 and 10; any other value, including the default 1, uses
        /// 10 and 50.
        /// </summary>
        private int _zona = 1;
        /// <summary>
        /// Holds the last computed flow; the public calcolaPortata overwrites it only when it
        /// returns 1.
        /// </summary>
        private double _Q = 0;
        private bool isTransizione;

        public double S
        {
            get { return _S; }
            set { _S = value; }

        }

        public double P10
        {
            get { return _p10; }
            set { _p10 = value; }
        }

        public double Tr
        {
            get { return _Tr; }
            set { _Tr = value; }
        }

        public double B
        {
            get { return _b; }
            set { _b = value; }
        }
        public double R
        {
            get { return _R; }
            set { _R = value; }
        }
        public int Zona
        {
            get { return _zona; }
            set { _zona = value; }
        }

        public double Q
        {
            get { return _Q; }
            set { _Q = value; }
        }


        /// <summary>
        /// Returns 0 below the lower area threshold and -1 in the transition band when Qtr is 0; in
        /// both cases Q is left unchanged. Otherwise it stores the flow in Q and returns 1. The
        /// band is 1 &lt; S &lt; 10 for zone 0 and 10 &lt; S &lt; 50 otherwise. An S exactly on a
        /// threshold at or above the lower one, such as 10 in zone 0 or 50 elsewhere, is outside
        /// the band and takes the full-formula branch.
        /// </summary>
        internal int calcolaPortata(double Qtr)
        {

            if (Zona == 0)
            {
                if (S < 1)
                {
                    return 0;
                }
                else if (S > 1 && S < 10)
                {
                    // The transition blend needs Qtr as one of its two terms, so a zero value
                    // stops the call before Q is touched.
                    if (Qtr == 0) return -1;
                    isTransizione = true;
                }
                else
                {
                    isTransizione = false;
                }
                Q = calcolaPortata(isTransizione, Qtr);
            }
            else
            {
                if (S < 10)
                {
                    return 0;
                }
                else if (S > 10 && S < 50)
                {
                    if (Qtr == 0) return -1;
                    isTransizione = true;
                }
                else
                {
                    isTransizione = false;
                }
                Q = calcolaPortata(isTransizione, Qtr);
            }

            return 1;
        }

        /// <summary>
        /// Q10 = R·(P10/80)²·S^0.8 and Q100 = B·Q10. Example: R=1, P10=80, S=32 gives Q10 = 32^0.8
        /// = 16, and with B=2, Q100 = 32.
        /// </summary>
        private double calcolaPortata(bool isTransizione, double Qr)
        {

            double Q10 = R * Math.Pow((P10 / 80), 2) * Math.Pow(S, 0.8);
            double Q100 = Q10 * B;
            // tmp2 scales the Q10-to-Q100 gap by y/2.3 − 1, where y = −ln(−ln(1−1/Tr)). For Tr=10,
            // y≈2.25 and the factor is ≈−0.02; for Tr=100, y≈4.60 and the factor is ≈1.0. Tr at or
            // below 1 gives a non-finite factor.
            double tmp2 = Q10 + (Q100 - Q10) * ((-Math.Log(-Math.Log(1 - 1 / Tr))) / 2.3 - 1);
            if (!isTransizione)
            {

                if (Tr == 10) return Q10;
                if (Tr == 100) return Q100;
                return tmp2;
            }
            else
            {
                // alfa weights the supplied flow Qr and beta the formula flow, so the mix moves
                // from all Qr at the lower threshold to all formula flow at the upper one.
                double alfa = 0;
                double beta = 0;
                if (Zona == 0)
                {
                    // Example: S=4 gives alfa = 6/9 ≈ 0.667 and beta ≈ 0.333, so at Tr=10 the
                    // result is about 0.667·Qr + 0.333·Q10.
                    alfa = ((10 - S) / (9));
                }
                else
                {
                    // Example: S=30 gives alfa = 20/40 = 0.5, an even mix of Qr and the formula
                    // flow.
                    alfa = ((50 - S) / (40));

                }
                beta = 1 - alfa;
                if (Tr == 10) return (alfa * Qr) + (beta * Q10);
                if (Tr == 100) return alfa * Qr + beta * Q100;
                return alfa * Qr + beta * tmp2;

            }

        }
    }

    /// <summary>
    /// Carries a formula name, a Tc and a Q as display strings, each empty by default.
    /// </summary>
    public class TcQ
    {
        private string formula = "";
        private string tc = "";
        private string _Q = "";

        public string Formula
        {
            get { return formula; }
            set { formula = value; }
        }
        public string Tc
        {
            get { return tc; }
            set { tc = value; }
        }
        public string Q
        {
            get { return _Q; }
            set { _Q = value; }
        }
    }


    /// <summary>
    /// Holds the inputs, lookup tables and selections that drive the Tc formulas and the two flow
    /// methods; results are written back to Tc, Q and Qsl.
    /// </summary>
    public class Calculate
    {
        /// <summary>
        /// Q is the main peak flow. calcolaPortataCPP sets Qsl to a second flow from 0.7·Tc and a
        /// 0.65 factor, while calcolaPortataIntensity sets it to -1.
        /// </summary>
        private double _Q;
        private double _Qsl;


        /// <summary>
        /// Each Tc case validates only the inputs it tests, so the others keep whatever was last
        /// assigned, 0 by default.
        /// </summary>
        private double s;
        private double cd;
        private double i;
        private double a;
        private double n;
        private double tc;
        private double l;
        private double ia;
        private double im;
        private double hm;
        private double ks;


        private SetraTC _setra = new SetraTC();
        private CrupedixTransition cpx = new CrupedixTransition();
        /// <summary>
        /// Dictionary lookups use the current selections, so a selection whose key was not added in
        /// the constructor throws KeyNotFoundException.
        /// </summary>
        private Dictionary<Copertura, double> copertura = new Dictionary<Copertura, double>();
        private Dictionary<CoperturaKirpich, double> coperturaKirpich = new Dictionary<CoperturaKirpich, double>();
        private Dictionary<Permeability, double> perm = new Dictionary<Permeability, double>();
        /// <summary>
        /// The string tables hold Italian labels; the calculations in this class read only the
        /// numeric tables.
        /// </summary>
        private Dictionary<Copertura, String> coperturaSTR = new Dictionary<Copertura, String>();
        private Dictionary<Copertura, String> copertura_KirpichSTR = new Dictionary<Copertura, String>();
        private Dictionary<Permeability, String> permSTR = new Dictionary<Permeability, String>();
        private Dictionary<tipoFormulaTc, String> formule = new Dictionary<tipoFormulaTc, String>();
        private List<TcQ> listaTcQ = new List<TcQ>();

        /// <summary>
        /// currentFormula picks the branch in calcolaTempoCorrivazione and decides whether
        /// calcolaPortataCPP substitutes Setra.CT for Cd.
        /// </summary>
        private tipoFormulaTc currentFormula;
        private Copertura currentCopertura;
        private Permeability currentPermeability;
        private CoperturaKirpich currentCoperturaKirpich;

        public double Q
        {
            get { return _Q; }
            set { _Q = value; }

        }

        public double Qsl
        {
            get { return _Qsl; }
            set { _Qsl = value; }
        }

        public double S
        {

            get { return s; }
            set { s = value; }

        }

        public double Cd
        {
            get { return cd; }
            set { cd = value; }

        }

        public double I
        {
            get { return i; }
            set { i = value; }

        }

        public double A
        {
            get { return a; }
            set { a = value; }

        }

        public double N
        {
            get { return n; }
            set { n = value; }

        }

        public double Tc
        {
            get { return tc; }
            set { tc = value; }
        }

        public double L
        {
            get { return l; }
            set { l = value; }
        }

        public double Ia
        {
            get { return ia; }
            set { ia = value; }
        }
        public double Im
        {
            get { return im; }
            set { im = value; }
        }
        public double Hm
        {
            get { return hm; }
            set { hm = value; }
        }
        public double Ks
        {
            get { return ks; }
            set { ks = value; }
        }

        public SetraTC Setra
        {
            get { return _setra; }
            set { _setra = value; }
        }

        public CrupedixTransition Cpx
        {
            get { return cpx; }
            set { cpx = value; }
        }
        internal Dictionary<Copertura, double> Cop
        {
            get { return copertura; }
            set { copertura = value; }
        }

        internal Dictionary<CoperturaKirpich, double> CopKir
        {
            get { return coperturaKirpich; }
            set { coperturaKirpich = value; }
        }

        internal Dictionary<Permeability, double> Perm
        {
            get { return perm; }
            set { perm = value; }
        }
        internal Dictionary<Copertura, String> CopSTR
        {
            get { return coperturaSTR; }
            set { coperturaSTR = value; }
        }
        internal Dictionary<Copertura, String> CopKirSTR
        {
            get { return copertura_KirpichSTR; }
            set { copertura_KirpichSTR = value; }
        }
        internal Dictionary<Permeability, String> PermSTR
        {
            get { return permSTR; }
            set { permSTR = value; }
        }

        internal Dictionary<tipoFormulaTc, String> Formule
        {
            get { return formule; }
            set { formule = value; }
        }

        internal tipoFormulaTc CurrentFormula
        {
            get { return currentFormula; }
            set { currentFormula = value; }
        }
        internal Copertura CurrentCopertura
        {
            get { return currentCopertura; }
            set { currentCopertura = value; }
        }
        internal Permeability CurrentPermeability
        {
            get { return currentPermeability; }
            set { currentPermeability = value; }
        }
        internal CoperturaKirpich CurrentCoperturaKirpich
        {
            get { return currentCoperturaKirpich; }
            set { currentCoperturaKirpich = value; }
        }
        public List<TcQ> ListaTcQ
        {
            get { return listaTcQ; }
            set { listaTcQ = value; }
        }

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each table entry is added once here; callers
        /// then set inputs and selections before calculating.
        /// </summary>
        public Calculate()
        {
            copertura.Add(Copertura.Nudo, 0.667);
            copertura.Add(Copertura.Erbe, 0.25);
            copertura.Add(Copertura.Bosco, 0.2);
            copertura.Add(Copertura.Prato, 0.167);
            perm.Add(Permeability.SemiImp, 1.27);
            perm.Add(Permeability.PocoImp, 0.96);
            perm.Add(Permeability.MedImp, 0.81);
            perm.Add(Permeability.MoltoImp, 0.69);

            coperturaKirpich.Add(CoperturaKirpich.Nudo, 1);
            coperturaKirpich.Add(CoperturaKirpich.Erbe, 1.5);
            coperturaKirpich.Add(CoperturaKirpich.Asfalto, 0.4);

            coperturaSTR.Add(Copertura.Nudo, "Terreno nudo");
            coperturaSTR.Add(Copertura.Erbe, "Terreni coperti con erbe rade");
            coperturaSTR.Add(Copertura.Bosco, "Terreni coperti da boschi");
            coperturaSTR.Add(Copertura.Prato, "Terreni coperti da prato permanente");

            copertura_KirpichSTR.Add(Copertura.Nudo, "Superfici nude");
            copertura_KirpichSTR.Add(Copertura.Erbe, "Superfici con erba o vegetazione");
            copertura_KirpichSTR.Add(Copertura.Bosco, "Superfici asfaltate");

            permSTR.Add(Permeability.SemiImp, "Terreni semi-impermeabili");
            permSTR.Add(Permeability.PocoImp, "Terreni poco permeabili");
            permSTR.Add(Permeability.MedImp, "Terreni mediamente permeabili");
            permSTR.Add(Permeability.MoltoImp, "Terreni molto permeabili");

            formule.Add(tipoFormulaTc.Giandotti, "Giandotti (S: 170-70000 kmq)");
            formule.Add(tipoFormulaTc.Giandotti2, "Giandotti(S < 10kmq)");
            formule.Add(tipoFormulaTc.Touron, "Tournon (S: 30-170 kmq)");
            formule.Add(tipoFormulaTc.Turazza, "Turazza (Bonifiche)");
            formule.Add(tipoFormulaTc.Pezzoli, "Pezzoli (Bacini piccoli)");
            formule.Add(tipoFormulaTc.Kirpich, "Kirpich (0.004-0.4 kmq)");
            formule.Add(tipoFormulaTc.KirpichM, "Kirpich (Bacini montani, 0.004-0.4 kmq)");
            formule.Add(tipoFormulaTc.Culvert, "California Culvert Design (Bacini piccoli montani)");
            formule.Add(tipoFormulaTc.Pasini, "Pasini (Bonifiche)");
            formule.Add(tipoFormulaTc.Ventura, "Ventura (Bonifiche)");
            formule.Add(tipoFormulaTc.Ventura2, "Ventura(2) (Bonifiche)");
            formule.Add(tipoFormulaTc.Maryland, "Maryland (Drenaggio stradale)");
            formule.Add(tipoFormulaTc.Setra, "SETRA (Assainessement Routier)");
            formule.Add(tipoFormulaTc.Tutte, "Tutte");








        }

        /// <summary>
        /// Metodo per calcolare la portata con la formula dell'intensità
        /// </summary>
        public double calcolaPortataIntensity()
        {
            // Example: Cd=0.5, S=2, I=36 gives 0.5·2·36·1000/3600 = 10. This path computes no
            // second flow and sets Qsl to -1.
            Q = cd * s * i * 1000 / 3600;
            Qsl = -1;
            return Q;
        }

        /// <summary>
        /// Metodo per calcolare la portata con tutte le altre formule
        /// </summary>
        public double calcolaPortataCPP()
        {
            // cd2 becomes Setra.CT only for SETRA with PT ≠ P10. That value comes from
            // calcolaTempoCorrivazione, so Tc must be computed first.
            double cd2 = cd;
            if (currentFormula == tipoFormulaTc.Setra)
            {
                if (Setra.PT != Setra.P10)
                {
                    cd2 = Setra.CT;
                }
            }

            // Intensity is a·Tc^n divided by Tc, giving Tc^(n−1). Example: cd2=0.5, S=2, a=36,
            // n=0.5, Tc=4 gives 4^−0.5 = 0.5, so Q = 0.5·2·36·0.5·1000/3600 = 5.
            Q = cd2 * s * a * Math.Pow(tc, n - 1) * 1000 / 3600;
            // With the same numbers, 2.8^−0.5 ≈ 0.598, so Qsl ≈ 0.65·0.5·2·36·0.598·1000/3600 ≈
            // 3.89.
            Qsl = 0.65 * cd2 * s * a * Math.Pow(tc * 0.7, n - 1) * 1000 / 3600;
            return Q;
        }

        /// <summary>
        /// Metodo per calcolare il tempo di corrivazione
        /// </summary>
        public int calcolaTempoCorrivazione()
        {
            // Returns 1 after writing Tc, 0 when a case's input check fails with Tc left as it
            // was, and -1 with Tc set to 0 for any formula without a case, such as Tutte.
            int res = 0;
            switch (currentFormula)
            {
                case tipoFormulaTc.Giandotti:
                    if (s <= 0 || hm <= 0)
                    {
                        res = 0;
                    }
                    else
                    {
                        // Example: S=100, L=20, Hm=400 gives (4·10 + 30)/(0.8·20) = 70/16 = 4.375.
                        Tc = ((4 * (Math.Sqrt(s))) + 1.5 * l) / (0.8 * Math.Sqrt(hm));
                        res = 1;
                    }
                    break;

                case tipoFormulaTc.Giandotti2:
                    if (s <= 0 || hm <= 0)
                    {
                        res = 0;
                    }
                    else
                    {
                        // The constant 4 is replaced by 1/(cover·permeability). Example: Nudo
                        // 0.667 with SemiImp 1.27 gives about 1/0.847 ≈ 1.18.
                        Tc = ((((1 / (copertura[currentCopertura] * perm[currentPermeability])) * (Math.Sqrt(s))) + 1.5 * l) / (0.8 * Math.Sqrt(hm)));
                        res = 1;
                    }
                    break;

                case tipoFormulaTc.Pasini:
                    if (s <= 0 || l <= 0 || ia <= 0)
                    {
                        res = 0;
                    }
                    else
                    {
                        // Tc = 0.108·(S·L)^(1/3)/√Ia; the check rejects zero or negative S, L and
                        // Ia.
                        Tc = 0.108 * Math.Pow((s * l), (1.0 / 3.0)) / Math.Sqrt(ia);
                        res = 1;
                    }
                    break;
                case tipoFormulaTc.Ventura:
                    if (s <= 0)
                    {
                        res = 0;
                    }
                    else
                    {
                        // Both Ventura and Turazza multiply a √S term by 24; only the coefficient
                        // differs, 0.315 here and 1.085 below.
                        Tc = 0.315 * Math.Sqrt(s) * 24;
                        res = 1;
                    }
                    break;
                case tipoFormulaTc.Ventura2:
                    if (s <= 0)
                    {
                        res = 0;
                    }
                    else
                    {
                        // The second Ventura form divides S by Ia under the square root.
                        Tc = 0.127 * (Math.Sqrt(s / ia));
                        res = 1;
                    }
                    break;
                case tipoFormulaTc.Turazza:
                    if (s <= 0)
                    {
                        res = 0;
                    }
                    else
                    {
                        Tc = 1.085 * (Math.Sqrt(s)) * 24;
                        res = 1;
                    }
                    break;
                case tipoFormulaTc.Maryland:
                    if (l <= 0 || im <= 0 || ks <= 0)
                    {
                        res = 0;
                    }
                    else
                    {
                        // a is divided by 1000 and L is multiplied by 1000 before use. The formula
                        // is solved for Tc through the exponent 1/(0.6+0.4n), and n also enters
                        // the 3600 term.
                        double S2 = a / 1000;
                        double L2 = l * 1000;
                        Tc = Math.Pow(26.3 * Math.Pow((L2 / ks), 0.6) / (Math.Pow(3600, (1 - n) * 0.4) * Math.Pow(S2, 0.4) * Math.Pow(im, 0.3)), 1 / (0.6 + 0.4 * n));
                        // The division by 3600 brings the result into the same unit as the other
                        // SETRA and Maryland results.
                        Tc = Tc / 3600;
                        res = 1;
                    }

                    break;
                case tipoFormulaTc.Touron:
                    if (l <= 0 || ia < 0 || im < 0)
                    {
                        res = 0;
                    }
                    else
                    {
                        // Tc = 0.396·L/√Ia·(S·√Ia/(L²·√Im))^0.72.
                        Tc = (0.396 * l / Math.Sqrt(ia)) * Math.Pow(((s * Math.Sqrt(ia)) / (l * l * Math.Sqrt(im))), 0.72);
                        res = 1;
                    }
                    break;
                case tipoFormulaTc.Pezzoli:
                    if (ia < 0)
                    {
                        res = 0;
                    }
                    else
                    {
                        Tc = 0.055 * l / Math.Sqrt(ia);
                        res = 1;
                    }
                    break;
                case tipoFormulaTc.Kirpich:
                    if (ia < 0)
                    {
                        res = 0;
                    }
                    else
                    {
                        // The cover factor is 1 for Nudo, 1.5 for Erbe and 0.4 for Asfalto. It
                        // multiplies 0.000325·(1000·L/√Ia)^0.77.
                        Tc = 0.000325 * Math.Pow((l * 1000 / Math.Sqrt(ia)), 0.77) * coperturaKirpich[currentCoperturaKirpich];
                        res = 1;
                    }
                    break;
                case tipoFormulaTc.KirpichM:
                    if (ia < 0)
                    {
                        res = 0;
                    }
                    else
                    {

                        // f scales Kirpich by curve number. CN=80 gives f=1, CN=70 gives 1.4,
                        // CN=90 gives 0.6, and the default CN of 0 gives 4.2.
                        double f = 1.0 + (80.0 - CN) * 0.04;
                        Tc = 0.000325 * Math.Pow((l * 1000 / Math.Sqrt(ia)), 0.77) * coperturaKirpich[currentCoperturaKirpich] * f;
                        res = 1;

                    }
                    break;
                case tipoFormulaTc.Setra:
                    // The SETRA case has no input check and always returns 1. The layer form
                    // divides 1000·L by 1.4·√Ia; the other form divides it by Ks·√Ia·R^(2/3).
                    if (Setra.IsLayer)
                    {
                        Tc = (L * 1000) / (1.4 * (Math.Pow(Ia, 0.5)));
                    }
                    else
                    {
                        Tc = (L * 1000) / (Ks * Math.Pow(Ia, 0.5) * Math.Pow(Setra.R, (2.0 / 3.0)));
                    }
                    // When PT ≠ P10 and Cd < 0.8, the code derives a threshold P0 and a
                    // coefficient CT. Example: P10=50, C10=0.4, PT=100 gives P0 = 50·(1−0.5) = 25
                    // and CT = 0.8·(1−0.25) = 0.6. When Cd ≥ 0.8, P0 is 0 and CT equals Cd.
                    if (Setra.PT != Setra.P10)
                    {
                        double P0 = 0;
                        if (cd < 0.8)
                        {
                            P0 = Setra.P10 * (1.0 - (Setra.C10 / 0.8));
                            Setra.CT = 0.8 * (1.0 - (P0 / Setra.PT));
                        }
                        else
                        {
                            P0 = 0;
                            Setra.CT = cd;
                        }

                        // The scale factor is ((PT−P0)/(P10−P0))^−0.23; for the example above
                        // 3^−0.23 ≈ 0.777. The two divisions by 60 equal the single 3600 in the
                        // other branch.
                        Tc = Tc / 60 * Math.Pow(((Setra.PT - P0) / (Setra.P10 - P0)), -0.23);
                        Tc = Tc / 60;
                    }
                    else
                    {
                        Tc = Tc / 3600;
                    }
                    res = 1;

                    break;
                case tipoFormulaTc.Culvert:
                    if (Hm == 0)
                    {
                        res = 0;
                    }
                    else
                    {
                        // Tc = 0.948111·(L³/Hm)^0.385; only Hm equal to 0 is rejected.
                        Tc = 0.948111 * Math.Pow(Math.Pow(l, 3) / Hm, 0.385);
                        res = 1;
                    }
                    break;
                default:
                    Tc = 0;
                    res = -1;
                    break;
            }

            return res;
        }

        /// <summary>
        /// Only KirpichM reads CN, through the factor f, and it defaults to 0.
        /// </summary>
        public double CN { get; set; }

    }
}
