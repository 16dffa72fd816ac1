/*
 * Drives the rational-method form. Each Validated event and each combo change ends in calcolaTC,
 * which calls verificaCampiTC to copy the enabled inputs into calc, then computes Tc, then calls
 * CalculateQ, which copies the discharge inputs and computes Q. EnableCampiFormula decides which
 * inputs are enabled for the chosen formula, and that in turn decides which inputs the checks
 * require and copy. A separate path computes the transition/Crupedix discharge from the last
 * rational Q. The info buttons extract embedded PDFs to the working directory, and closing the
 * form deletes two of them and saves a and n.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;

namespace Rational
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Setting SelectedIndex on the combos raises their SelectedIndexChanged handlers. Each
        /// assignment here can therefore run the whole recompute chain while other fields are still
        /// empty. The empty fields make the checks fail, so the result labels only show
        /// placeholders.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            foreach (string f in calc.Formule.Values)
                cb_tc.Items.Add(f);
            cb_tc.SelectedIndex = 0;

            foreach (string s in calc.CopSTR.Values)
                cb_M.Items.Add(s);
            cb_M.SelectedIndex = 0;

            foreach (string s in calc.PermSTR.Values)
                cb_d.Items.Add(s);
            cb_d.SelectedIndex = 0;

            // Selects CPP mode. Setting rb_cpp.Checked also fires the radio handlers, which settle
            // once the values stop changing.
            AttivaCPP(true);

            EnableCampiFormula(0);
            l_Q.Text = "Q = -";

            l_Qsl.Text = "Q = -";

            tb_Rh.Text = "1";
            // Checking rbLayer runs rbLayer_CheckedChanged, which disables ks and Rh, sets
            // Setra.IsLayer and recomputes.
            rbLayer.Checked = true;

            l_Qcx.Text = "Q = - mc/s";
            tb_p10.Text = "";
            tb_b.Text = "2.0";

            // cb_Tr is an editable combo, so a typed return period other than 10 or 100 is also
            // accepted once DoubleCBValidating passes it.
            cb_Tr.Items.Add("10");
            cb_Tr.Items.Add("100");
            cb_Tr.SelectedIndex = 1;

            cb_zona.Items.Add("Francia");
            cb_zona.Items.Add("Mediterraneo");
            // This selection fires CalculateQcxTransition. tb_S and tb_p10 are still empty at this
            // point, so the label becomes "Q = -".
            cb_zona.SelectedIndex = 1;

            // The order of these entries is tied to the index-to-R mapping in
            // CalculateQcxTransition (0 gives 0.2, 1 to 4 give 1.5 to 1.8, 5 gives 1.0). Change
            // both together.
            cb_R.Items.Add("Zona permeabile R = 0.2");
            cb_R.Items.Add("Zona impermeabile R = 1.5");
            cb_R.Items.Add("Zona impermeabile R = 1.6");
            cb_R.Items.Add("Zona impermeabile R = 1.7");
            cb_R.Items.Add("Zona impermeabile R = 1.8");
            cb_R.Items.Add("Zona intermedia R = 1.0");
            cb_R.SelectedIndex = 5;

            // Delays are in milliseconds: the tip appears after 1 s, stays 5 s, and reappears
            // after 0.5 s.
            toolTip.AutoPopDelay = 5000;
            toolTip.InitialDelay = 1000;
            toolTip.ReshowDelay = 500;
            toolTip.ShowAlways = true;

            toolTip.SetToolTip(l_b, "1.4 - 4 per S < 20kmq\n2 per S > 20 kmq");
            toolTip.SetToolTip(l_P10, "Pioggia giornaliera con Tr = 10 anni");
            toolTip.SetToolTip(l_cd, "Coefficiente di deflusso (C10 per metodo SETRA)");

            // Restores a and n as saved by MainForm_FormClosing. Assigning Text raises no
            // Validated event, so nothing is computed here.
            tb_a.Text = Rational.Properties.Settings.Default.a;
            tb_n.Text = Rational.Properties.Settings.Default.n;
        }

        /// <summary>
        /// Takes the cb_tc index and sets Enabled on each label and input that the formula uses.
        /// verificaCampiTC reads only enabled boxes, so this state defines which fields are
        /// required and copied into calc. Indices without a case fall to default, which enables L
        /// and Hm only.
        /// </summary>
        private void EnableCampiFormula(int nFormula)
        {
            // Resets the button icon, because case 13 alone swaps it for the calculator image.
            b_info.Image = Rational.Properties.Resources.info_icon;
            switch (nFormula)
            {
                case 0:
                    {
                        gb_setra.Enabled = false;

                        l_l.Enabled = true;
                        tb_L.Enabled = true;
                        l_Hm.Enabled = true;
                        tb_Hm.Enabled = true;

                        l_ia.Enabled = false;
                        l_im.Enabled = false;
                        tb_ia.Enabled = false;
                        tb_im.Enabled = false;
                        l_ks.Enabled = false;
                        tb_ks.Enabled = false;
                        l_M.Enabled = false;
                        l_d.Enabled = false;
                        cb_M.Enabled = false;
                        cb_d.Enabled = false;
                        gb_setra.Enabled = false;
                        l_CN.Enabled = false;
                        tb_CN.Enabled = false;
                    }
                    break;
                // Refills cb_M with the CopSTR list, since cases 5, 6 and 13 replace its items.
                // Setting SelectedIndex then fires cb_M_SelectedIndexChanged and recomputes. That
                // recompute still sees the previous CurrentFormula, because
                // cb_tc_SelectedIndexChanged assigns it only after this method returns.
                case 1:
                    {
                        gb_setra.Enabled = false;

                        l_l.Enabled = true;
                        tb_L.Enabled = true;
                        l_Hm.Enabled = true;
                        tb_Hm.Enabled = true;

                        l_ia.Enabled = false;
                        l_im.Enabled = false;
                        tb_ia.Enabled = false;
                        tb_im.Enabled = false;
                        l_ks.Enabled = false;
                        tb_ks.Enabled = false;
                        l_M.Enabled = true;

                        cb_M.Items.Clear();
                        foreach (string s in calc.CopSTR.Values)
                            cb_M.Items.Add(s);
                        cb_M.SelectedIndex = 0;

                        l_d.Enabled = true;
                        cb_M.Enabled = true;
                        cb_d.Enabled = true;

                        cb_d.SelectedIndex = 0;
                        gb_setra.Enabled = false;
                        l_CN.Enabled = false;
                        tb_CN.Enabled = false;
                    }
                    break;
                // Uses L and ia, with cb_M holding the CopKirSTR list; calcolaTC maps that list to
                // CurrentCoperturaKirpich.
                case 5:
                    {
                        gb_setra.Enabled = false;

                        l_l.Enabled = true;
                        tb_L.Enabled = true;
                        l_Hm.Enabled = false;
                        tb_Hm.Enabled = false;

                        l_ia.Enabled = true;
                        l_im.Enabled = true;
                        tb_ia.Enabled = true;
                        tb_im.Enabled = false;
                        l_ks.Enabled = false;
                        tb_ks.Enabled = false;
                        l_CN.Enabled = false;
                        tb_CN.Enabled = false;

                        l_M.Enabled = true;

                        cb_M.Items.Clear();
                        foreach (string s in calc.CopKirSTR.Values)
                            cb_M.Items.Add(s);
                        cb_M.SelectedIndex = 0;

                        l_d.Enabled = false;
                        cb_M.Enabled = true;
                        cb_d.Enabled = false;

                        gb_setra.Enabled = false;
                    }
                    break;
                // Same as case 5, plus CN. l_im is enabled and then disabled again, so it ends
                // disabled.
                case 6:
                    {
                        gb_setra.Enabled = false;

                        l_l.Enabled = true;
                        tb_L.Enabled = true;
                        l_Hm.Enabled = false;
                        tb_Hm.Enabled = false;

                        l_ia.Enabled = true;
                        l_im.Enabled = true;
                        tb_ia.Enabled = true;
                        tb_im.Enabled = false;

                        l_im.Enabled = false;
                        l_ks.Enabled = false;
                        tb_ks.Enabled = false;

                        l_CN.Enabled = true;
                        tb_CN.Enabled = true;

                        l_M.Enabled = true;

                        cb_M.Items.Clear();
                        foreach (string s in calc.CopKirSTR.Values)
                            cb_M.Items.Add(s);
                        cb_M.SelectedIndex = 0;

                        l_d.Enabled = false;
                        cb_M.Enabled = true;
                        cb_d.Enabled = false;

                        gb_setra.Enabled = false;
                    }
                    break;
                case 7:
                    {
                        gb_setra.Enabled = false;

                        l_l.Enabled = true;
                        tb_L.Enabled = true;
                        l_Hm.Enabled = true;
                        tb_Hm.Enabled = true;

                        l_ia.Enabled = false;
                        l_im.Enabled = false;
                        tb_ia.Enabled = false;
                        tb_im.Enabled = false;

                        l_ks.Enabled = false;
                        tb_ks.Enabled = false;

                        l_M.Enabled = false;
                        l_d.Enabled = false;
                        cb_M.Enabled = false;
                        cb_d.Enabled = false;
                        gb_setra.Enabled = false;
                        l_CN.Enabled = false;
                        tb_CN.Enabled = false;
                    }
                    break;
                // Needs L, im and ks, with no slope ia and no cover combos.
                case 11:
                    {
                        gb_setra.Enabled = false;

                        l_l.Enabled = true;
                        tb_L.Enabled = true;
                        l_Hm.Enabled = false;
                        tb_Hm.Enabled = false;

                        l_ia.Enabled = false;
                        l_im.Enabled = true;
                        tb_ia.Enabled = false;
                        tb_im.Enabled = true;
                        l_ks.Enabled = true;
                        tb_ks.Enabled = true;
                        l_M.Enabled = false;
                        l_d.Enabled = false;
                        cb_M.Enabled = false;
                        cb_d.Enabled = false;
                        gb_setra.Enabled = false;
                        l_CN.Enabled = false;
                        tb_CN.Enabled = false;
                    }
                    break;
                // Enables the Setra group and fills P(T) as a·24^n truncated to an integer. For a
                // = 30 and n = 0.3, 24^0.3 ≈ 2.594, so tb_PT shows 77. If a or n does not parse,
                // the method returns early. tb_PT and the ks/Rh toggles below are then left as set
                // above.
                case 12:
                    {
                        l_l.Enabled = true;
                        tb_L.Enabled = true;
                        l_Hm.Enabled = false;
                        tb_Hm.Enabled = false;

                        l_ia.Enabled = true;
                        l_im.Enabled = false;
                        tb_ia.Enabled = true;
                        tb_im.Enabled = false;
                        l_ks.Enabled = true;
                        tb_ks.Enabled = true;
                        l_M.Enabled = false;
                        l_d.Enabled = false;
                        cb_M.Enabled = false;
                        cb_d.Enabled = false;
                        gb_setra.Enabled = true;
                        l_CN.Enabled = false;
                        tb_CN.Enabled = false;
                        gb_setra.Enabled = true;

                        // Setra
                        double a = 0;
                        double n = 0;
                        if (!double.TryParse(tb_a.Text, out a))
                            return;
                        if (!double.TryParse(tb_n.Text, out n))
                            return;
                        tb_PT.Text = ((int)(a * Math.Pow(24, n))).ToString("N0", ci);

                        // Surface runoff (rbLayer) needs neither ks nor Rh, while concentrated
                        // flow needs both; rbLayer_CheckedChanged and rbConc_CheckedChanged apply
                        // the same rule.
                        if (rbLayer.Checked)
                        {
                            tb_ks.Enabled = false;
                            tb_Rh.Enabled = false;
                            l_ks.Enabled = false;
                            l_Rh.Enabled = false;
                        }
                        else
                        {
                            tb_ks.Enabled = true;
                            tb_Rh.Enabled = true;
                            l_ks.Enabled = true;
                            l_Rh.Enabled = true;
                        }
                    }
                    break;
                case 8:
                    {
                        gb_setra.Enabled = false;

                        l_l.Enabled = true;
                        tb_L.Enabled = true;
                        l_Hm.Enabled = false;
                        tb_Hm.Enabled = false;

                        l_ia.Enabled = true;
                        l_im.Enabled = false;
                        tb_ia.Enabled = true;
                        tb_im.Enabled = false;
                        l_ks.Enabled = false;
                        tb_ks.Enabled = false;
                        l_M.Enabled = false;
                        l_d.Enabled = false;
                        cb_M.Enabled = false;
                        cb_d.Enabled = false;
                        gb_setra.Enabled = false;
                        l_CN.Enabled = false;
                        tb_CN.Enabled = false;
                    }
                    break;
                case 4:
                    {
                        gb_setra.Enabled = false;

                        l_l.Enabled = true;
                        tb_L.Enabled = true;
                        l_Hm.Enabled = false;
                        tb_Hm.Enabled = false;

                        l_ia.Enabled = true;
                        l_im.Enabled = false;
                        tb_ia.Enabled = true;
                        tb_im.Enabled = false;
                        l_ks.Enabled = false;
                        tb_ks.Enabled = false;
                        l_M.Enabled = false;
                        l_d.Enabled = false;
                        cb_M.Enabled = false;
                        cb_d.Enabled = false;
                        gb_setra.Enabled = false;
                        l_CN.Enabled = false;
                        tb_CN.Enabled = false;
                    }
                    break;
                case 2:
                    {
                        gb_setra.Enabled = false;

                        l_l.Enabled = true;
                        tb_L.Enabled = true;
                        l_Hm.Enabled = false;
                        tb_Hm.Enabled = false;

                        l_ia.Enabled = true;
                        l_im.Enabled = true;
                        tb_ia.Enabled = true;
                        tb_im.Enabled = true;
                        l_ks.Enabled = false;
                        tb_ks.Enabled = false;
                        l_M.Enabled = false;
                        l_d.Enabled = false;
                        cb_M.Enabled = false;
                        cb_d.Enabled = false;
                        gb_setra.Enabled = false;
                        l_CN.Enabled = false;
                        tb_CN.Enabled = false;
                    }
                    break;
                // Cases 3 and 9 disable every per-formula input, so verificaCampiTC checks only
                // the S and the formula-specific blocks.
                case 3:
                    {
                        gb_setra.Enabled = false;

                        l_l.Enabled = false;
                        tb_L.Enabled = false;
                        l_Hm.Enabled = false;
                        tb_Hm.Enabled = false;

                        l_ia.Enabled = false;
                        l_im.Enabled = false;
                        tb_ia.Enabled = false;
                        tb_im.Enabled = false;
                        l_ks.Enabled = false;
                        tb_ks.Enabled = false;
                        l_M.Enabled = false;
                        l_d.Enabled = false;
                        cb_M.Enabled = false;
                        cb_d.Enabled = false;
                        gb_setra.Enabled = false;
                        l_CN.Enabled = false;
                        tb_CN.Enabled = false;
                    }
                    break;
                case 9:
                    {
                        gb_setra.Enabled = false;

                        l_l.Enabled = false;
                        tb_L.Enabled = false;
                        l_Hm.Enabled = false;
                        tb_Hm.Enabled = false;

                        l_ia.Enabled = false;
                        l_im.Enabled = false;
                        tb_ia.Enabled = false;
                        tb_im.Enabled = false;
                        l_ks.Enabled = false;
                        tb_ks.Enabled = false;
                        l_M.Enabled = false;
                        l_d.Enabled = false;
                        cb_M.Enabled = false;
                        cb_d.Enabled = false;
                        gb_setra.Enabled = false;
                        l_CN.Enabled = false;
                        tb_CN.Enabled = false;
                    }
                    break;
                // Needs ia only; L and Hm are disabled.
                case 10:
                    {
                        gb_setra.Enabled = false;

                        l_l.Enabled = false;
                        tb_L.Enabled = false;
                        l_Hm.Enabled = false;
                        tb_Hm.Enabled = false;

                        l_ia.Enabled = true;
                        l_im.Enabled = false;
                        tb_ia.Enabled = true;
                        tb_im.Enabled = false;
                        l_ks.Enabled = false;
                        tb_ks.Enabled = false;
                        l_M.Enabled = false;
                        l_d.Enabled = false;
                        cb_M.Enabled = false;
                        cb_d.Enabled = false;
                        gb_setra.Enabled = false;
                        l_CN.Enabled = false;
                        tb_CN.Enabled = false;
                    }
                    break;
                // The mode that lists every formula. Blank inputs get defaults and everything is
                // enabled, so verificaCampiTC can pass for most formulas when b_info_Click loops
                // over them. cb_M keeps only two entries because b_info_Click maps index 0 to Nudo
                // and any other index to Erbe.
                case 13:
                    {
                        if (tb_L.Text == "")
                            tb_L.Text = "0.5";
                        if (tb_ia.Text == "")
                            tb_ia.Text = "0.01";
                        if (tb_im.Text == "")
                            tb_im.Text = "0.01";
                        if (tb_ks.Text == "")
                            tb_ks.Text = "15";
                        if (tb_Hm.Text == "")
                            tb_Hm.Text = "100.0";
                        if (tb_Pdieci.Text == "")
                            tb_Pdieci.Text = "50";
                        if (tb_CN.Text == "")
                            tb_CN.Text = "70";

                        cb_M.Items.Clear();
                        cb_M.Items.Add(calc.CopSTR[Copertura.Nudo]);
                        cb_M.Items.Add(calc.CopSTR[Copertura.Erbe]);
                        cb_M.SelectedIndex = 0;

                        b_info.Image = Rational.Properties.Resources.calc;
                        l_l.Enabled = true;
                        tb_L.Enabled = true;
                        l_Hm.Enabled = true;
                        tb_Hm.Enabled = true;

                        l_ia.Enabled = true;
                        l_im.Enabled = true;
                        tb_ia.Enabled = true;
                        tb_im.Enabled = true;
                        l_ks.Enabled = true;
                        tb_ks.Enabled = true;

                        l_M.Enabled = true;
                        l_d.Enabled = true;
                        cb_M.Enabled = true;
                        cb_d.Enabled = true;
                        gb_setra.Enabled = true;
                        l_CN.Enabled = true;
                        tb_CN.Enabled = true;
                        gb_setra.Enabled = true;

                        double a = 0;
                        double n = 0;
                        if (!double.TryParse(tb_a.Text, out a))
                            return;
                        if (!double.TryParse(tb_n.Text, out n))
                            return;
                        tb_PT.Text = ((int)(a * Math.Pow(24, n))).ToString("N0", ci);

                        // Unlike case 12, ks stays enabled in both flow types here, because other
                        // formulas in the loop read it.
                        if (rbLayer.Checked)
                        {
                            tb_ks.Enabled = true;
                            tb_Rh.Enabled = false;
                            l_ks.Enabled = true;
                            l_Rh.Enabled = false;
                        }
                        else
                        {
                            tb_ks.Enabled = true;
                            tb_Rh.Enabled = true;
                            l_ks.Enabled = true;
                            l_Rh.Enabled = true;
                        }
                    }
                    break;
                default:
                    {
                        l_l.Enabled = true;
                        tb_L.Enabled = true;
                        l_Hm.Enabled = true;
                        tb_Hm.Enabled = true;

                        l_ia.Enabled = false;
                        l_im.Enabled = false;
                        tb_ia.Enabled = false;
                        tb_im.Enabled = false;
                        l_ks.Enabled = false;
                        tb_ks.Enabled = false;
                        l_M.Enabled = false;
                        l_d.Enabled = false;
                        cb_M.Enabled = false;
                        cb_d.Enabled = false;
                        gb_setra.Enabled = false;
                        l_CN.Enabled = false;
                        tb_CN.Enabled = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// rb_i sits on the form and rb_cpp inside gb_cpp, so Windows Forms does not group them;
        /// this method and the two handlers keep them exclusive. gb_cpp stays enabled in both modes
        /// so rb_cpp remains clickable. Intensity mode disables a, n and the whole Tc group.
        /// </summary>
        private void AttivaCPP(bool checkCpp)
        {
            if (checkCpp)
            {
                rb_i.Checked = false;
                tb_i.Enabled = false;

                rb_cpp.Checked = true;
                gb_cpp.Enabled = true;
                tb_a.Enabled = true;
                tb_n.Enabled = true;
                gb_tc.Enabled = true;
            }
            else
            {
                rb_i.Checked = true;
                tb_i.Enabled = true;

                rb_cpp.Checked = false;
                gb_cpp.Enabled = true;
                tb_a.Enabled = false;
                tb_n.Enabled = false;
                gb_tc.Enabled = false;
            }
        }

        /// <summary>
        /// Setting the other button's Checked re-enters the opposite handler. The recursion stops
        /// because CheckedChanged fires only when the value actually changes.
        /// </summary>
        private void rb_i_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_i.Checked)
            {
                rb_cpp.Checked = false;
                AttivaCPP(false);
            }
            else
            {
                rb_cpp.Checked = true;
                AttivaCPP(true);
            }
        }
        private void rb_cpp_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_cpp.Checked)
            {
                rb_i.Checked = false;
                AttivaCPP(true);
            }
            else
            {
                rb_i.Checked = true;
                AttivaCPP(false);
            }
        }

        /// <summary>
        /// The combo index is cast directly to tipoFormulaTc, so cb_tc's item order (from
        /// Formule.Values) must match the enum values. l_tc is reset first, so a failed input check
        /// leaves "Tc = 0.0 h" rather than a stale value.
        /// </summary>
        private void cb_tc_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = cb_tc.SelectedIndex;
            EnableCampiFormula(index);

            l_tc.Text = "Tc = 0.0 h";
            if (index != 13)
            {
                l_tc.Enabled = true;
                l_Q.Enabled = true;

                calc.CurrentFormula = (tipoFormulaTc)index;
                calcolaTC(sender, e);
            }
            else
            {
                // Index 13 only records the formula and blanks the results; the listing itself is
                // built in b_info_Click.
                calc.CurrentFormula = (tipoFormulaTc)index;
                l_tc.Enabled = false;
                l_Q.Enabled = false;
                l_tc.Text = "-";
                l_Q.Text = "-";
                l_Qsl.Text = "-";
            }
        }

        private void cb_M_SelectedIndexChanged(object sender, EventArgs e)
        {
            calcolaTC(sender, e);
        }
        /// <summary>
        /// The cb_d index is cast directly to Permeability, so the PermSTR order must match the
        /// enum.
        /// </summary>
        private void cb_d_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = cb_d.SelectedIndex;
            calc.CurrentPermeability = (Permeability)index;
            calcolaTC(sender, e);
        }

        /// <summary>
        /// Shared handler for all input Validated events. cb_M holds different lists depending on
        /// the formula, so its index is stored as Copertura for Giandotti2 and as CoperturaKirpich
        /// for Kirpich and KirpichM. In Tutte mode nothing is computed here.
        /// </summary>
        private void calcolaTC(object sender, EventArgs e)
        {
            int index = cb_M.SelectedIndex;

            if (calc.CurrentFormula == tipoFormulaTc.Giandotti2)
                calc.CurrentCopertura = (Copertura)index;
            else if (calc.CurrentFormula == tipoFormulaTc.Kirpich || calc.CurrentFormula == tipoFormulaTc.KirpichM)
                calc.CurrentCoperturaKirpich = (CoperturaKirpich)index;
            if (calc.CurrentFormula != tipoFormulaTc.Tutte)
                calcolaTcQ(sender, e);
        }

        /// <summary>
        /// Shows Tc to three decimals in en-US format. CT is filled only for Setra and cleared
        /// otherwise. Q is then computed from the Tc now held in calc.
        /// </summary>
        private void calcolaTcQ(object sender, EventArgs e)
        {
            if (verificaCampiTC())
            {
                calc.calcolaTempoCorrivazione();

                l_tc.Text = "Tc = " + calc.Tc.ToString("N3", ci) + " h";

                if (calc.CurrentFormula == tipoFormulaTc.Setra)
                    tb_CT.Text = calc.Setra.CT.ToString("N2", ci);
                else
                    tb_CT.Text = "";

                CalculateQ(sender, e);
            }
            else
            {
                // l_tc is not touched on this path, so it keeps whatever was last written.
                l_Q.Text = "Q = -";
                l_Qsl.Text = "Q = -";
            }
        }

        private bool verificaCampi()
        {
            if (tb_S.Text == "")
                return false;
            else
                calc.S = Convert.ToDouble(tb_S.Text);

            if (tb_cd.Text == "")
                return false;
            else
                calc.Cd = Convert.ToDouble(tb_cd.Text);

            if (rb_i.Checked)
            {
                if (tb_i.Text == "")
                    return false;
                else
                    calc.I = Convert.ToDouble(tb_i.Text);
            }
            else
            {
                if (tb_a.Text == "")
                    return false;
                else
                    calc.A = Convert.ToDouble(tb_a.Text);
                if (tb_n.Text == "")
                    return false;
                else
                    calc.N = Convert.ToDouble(tb_n.Text);

                if (l_tc.Text == "")
                    return false;

            }

            return true;
        }
        /// <summary>
        /// Only enabled boxes are read, and a disabled box leaves its calc value as last stored.
        /// The first empty required field returns false, but values copied before it stay in calc.
        /// </summary>
        private bool verificaCampiTC()
        {
            if (tb_L.Enabled)
            {
                if (tb_L.Text == "")
                    return false;
                else
                    calc.L = Convert.ToDouble(tb_L.Text);
            }

            if (tb_ia.Enabled)
            {
                if (tb_ia.Text == "")
                    return false;
                else
                    calc.Ia = Convert.ToDouble(tb_ia.Text);
            }

            if (tb_im.Enabled)
            {
                if (tb_im.Text == "")
                    return false;
                else
                    calc.Im = Convert.ToDouble(tb_im.Text);
            }

            if (tb_CN.Enabled)
            {
                if (tb_CN.Text == "")
                    return false;
                else
                    calc.CN = Convert.ToDouble(tb_CN.Text);
            }

            if (tb_Hm.Enabled)
            {
                if (tb_Hm.Text == "")
                    return false;
                else
                    calc.Hm = Convert.ToDouble(tb_Hm.Text);
            }

            if (tb_ks.Enabled)
            {
                if (tb_ks.Text == "")
                    return false;
                else
                    calc.Ks = Convert.ToDouble(tb_ks.Text);
            }

            // Pezzoli, Kirpich, KirpichM and Maryland do not require S here; every other formula
            // does.
            if (calc.CurrentFormula != tipoFormulaTc.Pezzoli && calc.CurrentFormula != tipoFormulaTc.Kirpich && calc.CurrentFormula != tipoFormulaTc.KirpichM && calc.CurrentFormula != tipoFormulaTc.Maryland)
            {
                if (tb_S.Text == "")
                    return false;
                else
                    calc.S = Convert.ToDouble(tb_S.Text);
            }

            // Maryland also needs a and n, because its Tc depends on rainfall parameters even
            // though tb_a and tb_n are not managed by EnableCampiFormula.
            if (calc.CurrentFormula == tipoFormulaTc.Maryland)
            {
                if (tb_a.Text == "")
                    return false;
                else
                    calc.A = Convert.ToDouble(tb_a.Text);
                if (tb_n.Text == "")
                    return false;
                else
                    calc.N = Convert.ToDouble(tb_n.Text);
            }

            if (calc.CurrentFormula == tipoFormulaTc.Setra)
            {
                if (tb_cd.Text == "")
                    return false;
                else
                    calc.Cd = Convert.ToDouble(tb_cd.Text);

                // Both flow types need P10 and P(T); only concentrated flow adds the Rh value,
                // stored as Setra.R.
                if (rbLayer.Checked)
                {
                    if (tb_Pdieci.Text == "")
                        return false;
                    else
                        calc.Setra.P10 = Convert.ToDouble(tb_Pdieci.Text);

                    if (tb_PT.Text == "")
                        return false;
                    else
                        calc.Setra.PT = Convert.ToDouble(tb_PT.Text);
                }
                else
                {
                    if (tb_Rh.Text == "")
                        return false;
                    else
                        calc.Setra.R = Convert.ToDouble(tb_Rh.Text);

                    if (tb_Pdieci.Text == "")
                        return false;
                    else
                        calc.Setra.P10 = Convert.ToDouble(tb_Pdieci.Text);

                    if (tb_PT.Text == "")
                        return false;
                    else
                        calc.Setra.PT = Convert.ToDouble(tb_PT.Text);
                }
                // The Cd field doubles as Setra's C10, as its label "Cd ( C10 SETRA )" states.
                calc.Setra.C10 = calc.Cd;
            }

            return true;
        }

        #region Validazione
        /// <summary>
        /// Shared by all numeric text boxes. Empty text is accepted, so the check methods can treat
        /// it as not ready yet. Text that double.TryParse rejects cancels the event, which keeps
        /// focus in the box and skips Validated and the recompute.
        /// </summary>
        private void DoubleValidating(object sender, CancelEventArgs e)
        {
            string txtValue = (sender as TextBox).Text;
            double value = 0;

            if (txtValue == "")
            {
                e.Cancel = false;
                return;
            }

            if (!double.TryParse(txtValue, out value))
            {
                e.Cancel = true;
                return;
            }

            // CN alone has a range rule, matched by control name: 80 passes, 80.5 is rejected with
            // a message.
            if ((sender as TextBox).Name == "tb_CN")
            {
                if (value > 80)
                {
                    MessageBox.Show("Il CN deve essere minore di 80");
                    e.Cancel = true;
                    return;
                }
            }
            e.Cancel = false;
        }
        /// <summary>
        /// Same rule for the editable cb_Tr, without a range check. On success e.Cancel keeps its
        /// incoming value.
        /// </summary>
        private void DoubleCBValidating(object sender, CancelEventArgs e)
        {
            string txtValue = (sender as ComboBox).Text;
            double value = 0;

            if (txtValue == "")
            {
                e.Cancel = false;
                return;
            }

            if (!double.TryParse(txtValue, out value))
                e.Cancel = true;
        }
        #endregion

        /// <summary>
        /// Chooses the intensity or CPP discharge routine from the radio state. A Qsl of -1 means
        /// no linear-reservoir value, shown as "Q = -".
        /// </summary>
        private void CalculateQ(object sender, EventArgs e)
        {
            if (verificaCampi())
            {
                if (rb_i.Checked)
                    calc.calcolaPortataIntensity();
                else
                    calc.calcolaPortataCPP();

                l_Q.Text = "Q = " + calc.Q.ToString("N3", ci);
                if (calc.Qsl != -1)
                    l_Qsl.Text = "Q = " + calc.Qsl.ToString("N3", ci);
                else
                    l_Qsl.Text = "Q = -";
            }
            else
            {
                l_Q.Text = "Q = -";
                l_Qsl.Text = "Q = -";
            }
        }

        /// <summary>
        /// Runs only when S, P10, Tr and b are all non-empty. Tr comes from cb_Tr.Text, so typed
        /// values count, and the zone is passed as its combo index.
        /// </summary>
        private void CalculateQcxTransition(object sender, EventArgs e)
        {
            if (tb_S.Text != "" && tb_p10.Text != "" && cb_Tr.Text != "" && tb_b.Text != "")
            {
                calc.Cpx.S = Convert.ToDouble(tb_S.Text);
                calc.Cpx.P10 = Convert.ToDouble(tb_p10.Text);
                calc.Cpx.Zona = cb_zona.SelectedIndex;
                calc.Cpx.Tr = Convert.ToDouble(cb_Tr.Text);
                calc.Cpx.B = Convert.ToDouble(tb_b.Text);

                // Maps the cb_R position to R. An index outside 0 to 5 leaves Cpx.R at its
                // previous value.
                int index = cb_R.SelectedIndex;
                if (index == 0)
                    calc.Cpx.R = 0.2;
                else if (index == 1)
                    calc.Cpx.R = 1.5;
                else if (index == 2)
                    calc.Cpx.R = 1.6;
                else if (index == 3)
                    calc.Cpx.R = 1.7;
                else if (index == 4)
                    calc.Cpx.R = 1.8;
                else if (index == 5)
                    calc.Cpx.R = 1;

                // Uses calc.Q from the last rational calculation. 0 means the rational method
                // applies and -1 means no rational Q yet. Other negative codes leave the label
                // unchanged.
                int r = calc.Cpx.calcolaPortata(calc.Q);
                if (r > 0)
                    l_Qcx.Text = "Q = " + calc.Cpx.Q.ToString("N3", ci);
                else if (r == 0)
                    l_Qcx.Text = "Usare il metodo razionale";
                else if (r == -1)
                    l_Qcx.Text = "Calcola prima Q(razionale)";
            }
            else
                l_Qcx.Text = "Q = -";
        }

        /// <summary>
        /// In Tutte mode it evaluates formula indices 0 through Formule.Count - 2. For each one it
        /// switches CurrentFormula, runs verificaCampiTC and then verificaCampi, and records "-"
        /// for whichever step fails. It then shows the list modally. Otherwise it opens the Tc
        /// reference PDF.
        /// </summary>
        private void b_info_Click(object sender, EventArgs e)
        {
            if (calc.CurrentFormula == tipoFormulaTc.Tutte)
            {
                calc.ListaTcQ.Clear();
                // cb_M holds the two-item list set by case 13, so the index maps to both cover
                // enums at once.
                calc.CurrentCopertura = cb_M.SelectedIndex == 0 ? Copertura.Nudo : Copertura.Erbe;
                calc.CurrentCoperturaKirpich = cb_M.SelectedIndex == 0 ? CoperturaKirpich.Nudo : CoperturaKirpich.Erbe;
                for (int n = 0; n < calc.Formule.Count - 1; n++)
                {
                    TcQ tcq = new TcQ();
                    tcq.Formula = calc.Formule[(tipoFormulaTc)n];
                    calc.CurrentFormula = (tipoFormulaTc)n;

                    if (verificaCampiTC())
                    {
                        calc.calcolaTempoCorrivazione();
                        tcq.Tc = calc.Tc.ToString("N3", ci);

                        if (calc.CurrentFormula == tipoFormulaTc.Setra)
                            tb_CT.Text = calc.Setra.CT.ToString("N2", ci);
                        else
                            tb_CT.Text = "";

                        if (verificaCampi())
                        {
                            if (rb_i.Checked)
                                calc.calcolaPortataIntensity();
                            else
                                calc.calcolaPortataCPP();

                            tcq.Q = calc.Q.ToString("N3", ci);
                        }
                        else
                            tcq.Q = "-";
                    }
                    else
                    {
                        tcq.Tc = "-";
                        tcq.Q = "-";
                    }
                    calc.ListaTcQ.Add(tcq);
                }
                ListTcQForm frm = new ListTcQForm(calc);
                frm.ShowDialog();

                // The loop leaves CurrentFormula at the last index, so this restores Tutte; that
                // is what keeps calcolaTC from computing a single formula afterwards.
                calc.CurrentFormula = tipoFormulaTc.Tutte;
            }
            else
            {
                // Writes the embedded PDF to the working directory and opens it with the shell's
                // default viewer. Any failure is ignored without a message.
                try
                {
                    System.IO.File.WriteAllBytes(".\\Tc.pdf", Rational.Properties.Resources.Tc);
                    Process.Start(".\\Tc.pdf");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Deletes the Tc and SETRA help PDFs extracted by the info buttons, ignoring deletion
        /// errors. a and n are then saved as user settings for the constructor to reload.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Eliminazione Tc.pdf
            if (System.IO.File.Exists(".\\Tc.pdf"))
            {
                try
                {
                    System.IO.File.Delete(".\\Tc.pdf");
                }
                catch
                {
                }
            }
            if (System.IO.File.Exists(".\\Help_SETRA.pdf"))
            {
                try
                {
                    System.IO.File.Delete(".\\Help_SETRA.pdf");
                }
                catch
                {
                }
            }

            Rational.Properties.Settings.Default.a = tb_a.Text;
            Rational.Properties.Settings.Default.n = tb_n.Text;
            Rational.Properties.Settings.Default.Save();
        }

        private void help_setra_Click(object sender, EventArgs e)
        {
            try
            {
                System.IO.File.WriteAllBytes(".\\Help_SETRA.pdf", Rational.Properties.Resources.Help_SETRA);
                Process.Start(".\\Help_SETRA.pdf");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Toggles the window height between 514 and 393. The smaller height hides the
        /// transition/Crupedix group below the split button, and the arrow text shows the next
        /// action.
        /// </summary>
        private void buttonSplit_Click(object sender, EventArgs e)
        {
            if (buttonSplit.Text == "v")
            {
                Size userSized = new System.Drawing.Size(655, 514); ;
                this.Size = userSized;
                buttonSplit.Text = "^";
            }
            else if (buttonSplit.Text == "^")
            {
                Size userSized = new System.Drawing.Size(655, 393); ;
                this.Size = userSized;
                buttonSplit.Text = "v";
            }
        }

        /// <summary>
        /// rbLayer and rbConc share gb_setra, so Windows Forms unchecks one when the other is
        /// checked; both handlers run on a single click, and calcolaTC runs twice. Checking rbLayer
        /// here disables tb_ks even in the list-all mode, where EnableCampiFormula keeps it
        /// enabled.
        /// </summary>
        private void rbLayer_CheckedChanged(object sender, EventArgs e)
        {
            if (rbLayer.Checked)
            {
                rbConc.Checked = false;
                tb_ks.Enabled = false;
                tb_Rh.Enabled = false;
                l_ks.Enabled = false;
                l_Rh.Enabled = false;
            }
            else
            {
                rbConc.Checked = true;
                tb_ks.Enabled = true;
                tb_Rh.Enabled = true;
                l_ks.Enabled = true;
                l_Rh.Enabled = true;
            }

            // Setra reads the flow type from IsLayer, so it must be set before recomputing.
            calc.Setra.IsLayer = rbLayer.Checked;
            calcolaTC(sender, e);
        }

        private void rbConc_CheckedChanged(object sender, EventArgs e)
        {
            if (rbConc.Checked)
            {
                rbLayer.Checked = false;
                tb_ks.Enabled = true;
                tb_Rh.Enabled = true;
                l_ks.Enabled = true;
                l_Rh.Enabled = true;
            }
            else
            {
                rbLayer.Checked = true;
                tb_ks.Enabled = false;
                tb_Rh.Enabled = false;
                l_ks.Enabled = false;
                l_Rh.Enabled = false;
            }

            calc.Setra.IsLayer = rbLayer.Checked;
            calcolaTC(sender, e);
        }

        /// <summary>
        /// Double-clicking the Cd label extracts and opens the C10 help PDF, ignoring any error.
        /// </summary>
        private void l_cd_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                System.IO.File.WriteAllBytes(".\\Help_SETRA_C10.pdf", Rational.Properties.Resources.Help_SETRA_C10);
                Process.Start(".\\Help_SETRA_C10.pdf");
            }
            catch
            {
            }
        }
    }
}
