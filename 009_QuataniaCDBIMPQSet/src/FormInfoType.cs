/*
 * Shows a borderless dialog that explains one IFC value type and, for date and time types, lets
 * the user pick a value. The caller builds the form with the type name, then calls SetDescription,
 * which fills the label and decides which pickers are enabled. The OK handler reads those enabled
 * flags to choose the output format, and the caller reads the result through GetRetVal. With
 * onlyManage set, the form only shows information and always closes as Cancel.
 */
using Quatania.CDTranslatorMgd;
using System;
using System.Windows.Forms;

namespace Quatania.CDBIM_PQ_Set
{
    public partial class FormInfoType : Form
    {
        /// <summary>
        /// Used only in SetDescription, where each Italian description text is passed through TrMsg
        /// before it is shown.
        /// </summary>
        private IDizionarioMgd diz;
        /// <summary>
        /// When true, SetDescription leaves the pickers hidden and B_ok_Click closes as Cancel, so
        /// no value is ever produced.
        /// </summary>
        private bool onlyManage;

        private string ifctype = "";
        /// <summary>
        /// Stays null unless OK is pressed with at least one picker enabled; Escape, Cancel and
        /// types without pickers all leave it null.
        /// </summary>
        private string retVal;
        public string GetRetVal() { return retVal; }


        /// <summary>
        /// Both pickers start hidden and disabled, so SetDescription must be called before showing
        /// the form or OK yields no value.
        /// </summary>
        public FormInfoType(IDizionarioMgd _diz, string _ifctype, bool _onlyManage)
        {
            InitializeComponent();
            diz = _diz;
            ifctype = _ifctype;
            onlyManage = _onlyManage;
            pDate.Visible = pDate.Enabled = false;
            pTime.Visible = pTime.Enabled = false;
            b_ok.Click += B_ok_Click;
            b_info.Click += B_info_Click;
            KeyDown += FormInfoType_KeyDown;
            this.KeyDown += new KeyEventHandler(FormInfoType_KeyDown);
        }
        /// <summary>
        /// KeyPreview, set in the designer, lets the form see Escape even while a picker or button
        /// has focus; closing here never writes retVal.
        /// </summary>
        private void FormInfoType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }
        
        
        private void B_info_Click(object sender, EventArgs e)
        {
            //https://standards.buildingsmart.org/IFC/RELEASE/IFC4_3/HTML/lexical/IfcText.htm

            string url = "https://standards.buildingsmart.org/IFC/RELEASE/IFC4_3/HTML/lexical/" + ifctype + ".htm";
            // Any failure to launch a browser is swallowed, so the dialog stays open and usable.
            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch { }
        }
        private void B_ok_Click(object sender, EventArgs e)
        {
            // In information-only mode the picker values are ignored and the caller sees Cancel.
            if(onlyManage)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }
            DialogResult = DialogResult.OK;

            // The Enabled flags set by SetDescription, not Visible, select the format: IfcDate
            // shows both pickers but enables only pDate.
            if (pDate.Enabled)
            {
                DateTime d = pDate.Value;
                if(pTime.Enabled)   //data e ora
                {
                    DateTime t = pTime.Value;
                    // The date part comes from pDate and the clock part from pTime; seconds are
                    // copied but fractions are dropped, so 14:30:15.7 on pTime contributes
                    // 14:30:15.
                    d = d.Date.AddHours(t.Hour);
                    d = d.AddMinutes(t.Minute);
                    d = d.AddSeconds(t.Second);
                    // The round-trip "o" format gives the ISO 8601 date, a T separator and the
                    // time with seven fractional digits, here all zero.
                    retVal = d.ToString("o", System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {   //solo data
                    // Produces a four-digit year, two-digit month and day joined by hyphens,
                    // matching the IfcDate layout described in SetDescription.
                    retVal = d.ToString("yyyy-MM-dd");
                }
            }
            else if(pTime.Enabled)
            {
                //solo ora
                DateTime t = pTime.Value;
                // Uses a 24-hour clock, so 2:05:09 PM becomes "14:05:09".
                retVal = t.ToString("HH:mm:ss");
            }

            Close();
        }


        /// <summary>
        /// Builds the label text from the quoted type name, a "Tipo" line from
        /// PQ_Manager.GetPropertyTypeDesc and a per-type explanation; an unlisted type gets only
        /// the first two lines.
        /// </summary>
        public void SetDescription()
        {
            // At 110 pixels the bottom-docked OK button covers the picker row, so the short layout
            // is the default; only editable date and time types grow to 150.
            Height = 110;
            string p = PQ_Manager.GetPropertyTypeDesc(ifctype);
            string d = "\"" + ifctype + "\"\n";
            d += "Tipo = " + p + "\n\n";
            switch (ifctype)
            {
                case "IfcText":
                    d += diz.TrMsg("Testo semplice");
                    break;
                case "IfcReal":
                    d += diz.TrMsg("Numero decimale");
                    break;
                case "IfcInteger":
                    d += diz.TrMsg("Numero intero");
                    break;
                case "IfcBoolean":
                    d += diz.TrMsg("Valore booleano (TRUE o FALSE)");
                    break;
                case "IfcURIReference":
                    d += diz.TrMsg("Indirizzo web o locale");
                    break;
                case "IfcDate":
                    d += diz.TrMsg("Data rappresentata nel formato YYYY-MM-DD\nAltri formati devono rispettare lo standard ISO 8601");
                    // In information-only mode the form keeps its short height and both pickers
                    // stay hidden and disabled.
                    if (onlyManage)
                        break;
                    Height = 150;
                    // Both pickers are made visible for each date or time type, but only the
                    // matching ones are enabled, which is what B_ok_Click checks.
                    pDate.Visible = pTime.Visible = true;
                    pDate.Enabled = true;
                    pTime.Enabled = false;
                    break;
                case "IfcTime":
                    d += diz.TrMsg("Ora rappresentata nel formato hh:mm::ss\nAltri formati devono rispettare lo standard ISO 8601");
                    if (onlyManage)
                        break;
                    Height = 150;
                    pDate.Visible = pTime.Visible = true;
                    pTime.Enabled = true;
                    pDate.Enabled = false;
                    break;
                case "IfcDateTime":
                    d += diz.TrMsg("Data e ora rappresentati nel formato YYYY-MM-DDThh:mm:ss (T = separatore)\nAltri formati devono rispettare lo standard ISO 8601");
                    if (onlyManage)
                        break;
                    Height = 150;
                    pDate.Visible = pTime.Visible = true;
                    pDate.Enabled = pTime.Enabled = true;
                    break;
                case "IfcDuration":
                    d += diz.TrMsg("Durata di un evento nel formato: PnYnMnDTnHnMnS\n");
                    // The worked example is appended untranslated, after the translated format
                    // line.
                    d += "Ex: P2Y10M15DT10H30M20S (2 years, 10 months, 15 days, 10 h, 30 min, 20 sec)";
                    break;
                case "IfcIdentifier":
                    d += diz.TrMsg("Identificativo di un oggetto\nMax 255 caratteri");
                    break;
                case "IfcLabel":
                    d += diz.TrMsg("Etichetta\nMax 255 caratteri");
                    break;
                case "IfcLengthMeasure":
                    d += diz.TrMsg("Valore di distanza");
                    break;
                case "IfcNonNegativeLengthMeasure":
                    d += diz.TrMsg("Valore di distanza maggiore o uguale a zero");
                    break;
                case "IfcPositiveLengthMeasure":
                    d += diz.TrMsg("Valore di distanza maggiore zero");
                    break;
                case "IfcRatioMeasure":
                    d += diz.TrMsg("Numero reale indicante il rapporto fra due quantità dfisiche");
                    break;
                case "IfcPositiveRatioMeasure":
                    d += diz.TrMsg("Numero reale maggiore di zero indicante il rapporto fra due quantità fisiche");
                    break;
                case "IfcNormalisedRatioMeasure":
                    d += diz.TrMsg("Numero reale compreso tra 0.0 e 1.0");
                    break;
                case "IfcPlaneAngleMeasure":
                    d += diz.TrMsg("Angolo piano espresso solitamente in radianti");
                    break;
                case "IfcThermalTransmittanceMeasure":
                    d += diz.TrMsg("Trasmittività termica solitamente espressa in W/m2K");
                    break;
                case "IfcCountMeasure":
                    d += diz.TrMsg("Numero di occorrenze");
                    break;
                case "IfcNumericMeasure":
                    d += diz.TrMsg("Valore numerico di una quantità fisica");
                    break;
                case "IfcAreaMeasure":
                    d += diz.TrMsg("Valore di area espressa solitamente in m2");
                    break;
                case "IfcThermodynamicTemperatureMeasure":
                    d += diz.TrMsg("Valore di temperatira espresso solitamente in Kelvin");
                    break;
                case "IfcTimeMeasure":
                    d += diz.TrMsg("Valore di durata di un periodo espresso in sec o giorni o altra unità di tempo");
                    break;
                case "IfcVolumeMeasure":
                    d += diz.TrMsg("Valore di volume espresso solitamente in m3");
                    break;
                case "IfcLogical":
                    d += diz.TrMsg("Valore logico");
                    break;
                case "IfcPropertyEnumeratedValue":
                    d += diz.TrMsg("Valore stringa di un enumeratore");
                    break;
                case "IfcPressureMeasure":
                    d += diz.TrMsg("Valore di pressione espressa solitamente in Pa");
                    break;
                case "IfcMassMeasure":
                    d += diz.TrMsg("Valore di massa espressa solitamente in Kg o g");
                    break;
                case "IfcRotationalFrequencyMeasure":
                    d += diz.TrMsg("Valore di frequenza di rotazione espressa solitamente in cicli/s");
                    break;
            }

            // The label is docked at the top with a fixed 85-pixel height, so long texts may be
            // cut off rather than resizing the form.
            l_desc.Text = d;
        }
    }
}
