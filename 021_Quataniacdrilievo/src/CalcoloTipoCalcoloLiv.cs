/*
 * A WinForms user control that lets the user choose between two kinds of levelling calculation and
 * edit the values each kind uses. setData stores two dictionaries and their code lists, titles the
 * group box, labels the two radio buttons from the combo list, and clicks the one matching the
 * stored choice. Each radio click saves the choice, loads labels and values for its own set of
 * fields, and shows that set while hiding the other. Each text box keeps focus until its text
 * parses as a double, then writes the number back to its dictionary. Every handler reuses the
 * shared dato and cod objects.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using Quatania.GenericForms;
using Quatania.GenericDatoMgd;

namespace Quatania.cdrilievo {
    public partial class CalcoloTipoCalcoloLiv : UserControl {

        /// <summary>
        /// The levelling type and the three TEM_ML values go to _datiDictParCalc; the radius,
        /// refraction and RIF_REGM values go to _datiDictDatiAmbGeo.
        /// </summary>
        private IDatiDictionary _datiDictParCalc;
        private IDatiDictionary _datiDictDatiAmbGeo;
        private ArrayList _codiciParCalc;
        private ArrayList _codiciDatiAmbGeo;
        /// <summary>
        /// A single scratch DatoMgd: getDato fills it in place and setDato reads tipo plus a value
        /// from it, so its contents only mean something within the handler that last set them.
        /// </summary>
        private DatoMgd dato = new DatoMgd();
        /// <summary>
        /// Receives label text, code and attached object from utility.getLabel.
        /// </summary>
        private DatoMgd cod = new DatoMgd();

        public CalcoloTipoCalcoloLiv() {
            InitializeComponent();
            
        }

        /// <summary>
        /// Must be called before any click or edit, because every handler dereferences the stored
        /// dictionaries and lists. Always returns true.
        /// </summary>
        public bool setData(IDatiDictionary datiDictParCalc, ArrayList codiciParCalc, IDatiDictionary datiDictDatiAmbGeo, ArrayList codiciDatiAmbGeo) {
            _datiDictParCalc = datiDictParCalc;
            _datiDictDatiAmbGeo = datiDictDatiAmbGeo;
            _codiciParCalc = codiciParCalc;
            _codiciDatiAmbGeo = codiciDatiAmbGeo;
            if (utility.getLabel(_codiciParCalc, (int)_codPar.TIPO_CALCOLO_LIVELLAZIONE, ref cod)) {
                groupBoxTipoLivellazione.Text = cod.stringa;
                // getDato both loads the stored choice into dato and returns flags; the radio
                // buttons are filled only when the COMBO flag is set and getLabel attached a combo
                // object.
                if (utility.hasBit(_datiDictParCalc.getDato(cod.intero, dato), DatoMgd.RES.COMBO) && cod.cdObj != null) {
                    ICombo combo = (ICombo) cod.cdObj;
                    ArrayList riferimentiCombo = new ArrayList();
                    combo.getLista(riferimentiCombo);
                    int i = 0;
                    // Only the first two combo entries are used; extra entries are skipped, and
                    // with fewer the designer text remains on the unfilled button.
                    foreach (DatoMgd elemento in riferimentiCombo) {
                        switch (i) {
                            case 0:
                                radioButtonTipoLivellazione0.Text = elemento.stringa;
                                break;
                            case 1:
                                radioButtonTipoLivellazione1.Text = elemento.stringa;
                                break;
                            default:
                            break;
                        }
                        ++i;
                    }
                    // PerformClick runs the Click handler, which loads and shows the matching
                    // fields. If the stored text matches neither button, nothing is clicked and
                    // both overlapping field sets stay as laid out by the designer.
                    if (dato.stringa == radioButtonTipoLivellazione0.Text) {
                        radioButtonTipoLivellazione0.PerformClick();
                    }
                    else if (dato.stringa == radioButtonTipoLivellazione1.Text) {
                        radioButtonTipoLivellazione1.PerformClick();
                    }
                }
            }
            return true;
        }

        private void radioButtonTipoLivellazione0_Click(object sender, EventArgs e) {
            // The choice is stored as the button's visible text, so setData can reselect it only
            // while the combo text is unchanged.
            dato.tipo = (int)_codPar.TIPO_CALCOLO_LIVELLAZIONE;
            dato.stringa = radioButtonTipoLivellazione0.Text;
            _datiDictParCalc.setDato(dato);
            if (utility.getLabel(_codiciDatiAmbGeo, (int)_codDatiAmb.RAGGIO_MEDIO, ref cod)) {
                labelRaggio.Text = cod.stringa;
            }
            // This overwrites dato, including the choice saved above; each following read reuses
            // it in turn.
            _datiDictDatiAmbGeo.getDato((int)_codDatiAmb.RAGGIO_MEDIO, dato);
            textBoxRaggio.Text = dato.reale.ToString();
            if (utility.getLabel(_codiciDatiAmbGeo, (int)_codDatiAmb.RIFRAZIONE, ref cod)) {
                labelRifrazione.Text = cod.stringa;
            }
            _datiDictDatiAmbGeo.getDato((int)_codDatiAmb.RIFRAZIONE, dato);
            textBoxRifrazione.Text = dato.reale.ToString();
            if (utility.getLabel(_codiciDatiAmbGeo, (int)_codDatiAmb.RIF_REGM, ref cod)) {
                labelQuota.Text = cod.stringa;
            }
            _datiDictDatiAmbGeo.getDato((int)_codDatiAmb.RIF_REGM, dato);
            textBoxQuota.Text = dato.reale.ToString();
            // Hiding the other set is required because both sets share the same positions, e.g.
            // labelQuota and labelAltimetrica3 both sit at (7, 95).
            labelAltimetrica.Visible = false;
            labelAltimetrica2.Visible = false;
            labelAltimetrica3.Visible = false;
            textBoxAltimetrica.Visible = false;
            textBoxAltimetrica2.Visible = false;
            textBoxAltimetrica3.Visible = false;
            labelRaggio.Visible = true;
            buttonCalcolaRaggio.Visible = true;
            labelRifrazione.Visible = true;
            labelQuota.Visible = true;
            textBoxRaggio.Visible = true;
            textBoxRifrazione.Visible = true;
            textBoxQuota.Visible = true;
        }

        private void radioButtonTipoLivellazione1_Click(object sender, EventArgs e) {
            dato.tipo = (int)_codPar.TIPO_CALCOLO_LIVELLAZIONE;
            dato.stringa = radioButtonTipoLivellazione1.Text;
            _datiDictParCalc.setDato(dato);
            // Same pattern as the other mode, but the three values come from the parameter
            // dictionary.
            if (utility.getLabel(_codiciParCalc, (int)_codPar.TEM_ML1, ref cod)) {
                labelAltimetrica.Text = cod.stringa;
            }
            _datiDictParCalc.getDato((int)_codPar.TEM_ML1, dato);
            textBoxAltimetrica.Text = dato.reale.ToString();
            if (utility.getLabel(_codiciParCalc, (int)_codPar.TEM_ML2, ref cod)) {
                labelAltimetrica2.Text = cod.stringa;
            }
            _datiDictParCalc.getDato((int)_codPar.TEM_ML2, dato);
            textBoxAltimetrica2.Text = dato.reale.ToString();
            if (utility.getLabel(_codiciParCalc, (int)_codPar.TEM_ML3, ref cod)) {
                labelAltimetrica3.Text = cod.stringa;
            }
            _datiDictParCalc.getDato((int)_codPar.TEM_ML3, dato);
            textBoxAltimetrica3.Text = dato.reale.ToString();
            labelAltimetrica.Visible = true;
            labelAltimetrica2.Visible = true;
            labelAltimetrica3.Visible = true;
            textBoxAltimetrica.Visible = true;
            textBoxAltimetrica2.Visible = true;
            textBoxAltimetrica3.Visible = true;
            labelRaggio.Visible = false;
            // The radius button applies only to the other mode.
            buttonCalcolaRaggio.Visible = false;
            labelRifrazione.Visible = false;
            labelQuota.Visible = false;
            textBoxRaggio.Visible = false;
            textBoxRifrazione.Visible = false;
            textBoxQuota.Visible = false;
        }

        /// <summary>
        /// Cancelling keeps focus in the box until the text parses; empty text fails. Parsing uses
        /// the current culture, so whether "6371.5" or "6371,5" is accepted depends on the locale.
        /// </summary>
        private void textBoxAltimetrica_Validating(object sender, CancelEventArgs e) {
            double val;
            if (!double.TryParse(textBoxAltimetrica.Text, out val)) {
                e.Cancel = true;
            }
        }
        
        /// <summary>
        /// Validated runs only after Validating was not cancelled, so this TryParse succeeds and
        /// writes the number straight into dato.reale.
        /// </summary>
        private void textBoxAltimetrica_Validated(object sender, EventArgs e) {
            dato.tipo = (int)_codPar.TEM_ML1;
            double.TryParse(textBoxAltimetrica.Text, out dato.reale);
            _datiDictParCalc.setDato(dato);
        }
        
        /// <summary>
        /// Same check as the first box, for the TEM_ML2 value.
        /// </summary>
        private void textBoxAltimetrica2_Validating(object sender, CancelEventArgs e) {
            double val;
            if (!double.TryParse(textBoxAltimetrica2.Text, out val)) {
                e.Cancel = true;
            }
        }
        
        private void textBoxAltimetrica2_Validated(object sender, EventArgs e) {
            dato.tipo = (int)_codPar.TEM_ML2;
            double.TryParse(textBoxAltimetrica2.Text, out dato.reale);
            _datiDictParCalc.setDato(dato);
        }
        
        /// <summary>
        /// Same check, for the TEM_ML3 value.
        /// </summary>
        private void textBoxAltimetrica3_Validating(object sender, CancelEventArgs e) {
            double val;
            if (!double.TryParse(textBoxAltimetrica3.Text, out val)) {
                e.Cancel = true;
            }
        }

        private void textBoxAltimetrica3_Validated(object sender, EventArgs e) {
            dato.tipo = (int)_codPar.TEM_ML3;
            double.TryParse(textBoxAltimetrica3.Text, out dato.reale);
            _datiDictParCalc.setDato(dato);
        }

        private void textBoxRaggio_Validating(object sender, CancelEventArgs e) {
            double val;
            if (!double.TryParse(textBoxRaggio.Text, out val)) {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Unlike the three TEM_ML boxes, this value is written to the environmental dictionary.
        /// </summary>
        private void textBoxRaggio_Validated(object sender, EventArgs e) {
            dato.tipo = (int)_codDatiAmb.RAGGIO_MEDIO;
            double.TryParse(textBoxRaggio.Text, out dato.reale);
            _datiDictDatiAmbGeo.setDato(dato);
        }

        /// <summary>
        /// Opens a modal dialog whose dictionary control edits _datiDictDatiAmbGeo directly, with
        /// EXCLUDE_DIZ_R passed as its second argument.
        /// </summary>
        private void buttonCalcolaRaggio_Click(object sender, EventArgs e) {
            FormOk formRaggio = new FormOk();
            if (utility.getLabel(_codiciDatiAmbGeo, (int)_codDatiAmb.RAGGIO_MEDIO, ref cod)) {
                formRaggio.Text = cod.stringa;
            }
            CDDictionaryControl dictControl = new CDDictionaryControl();
            dictControl.Dock = DockStyle.Fill;
            dictControl.setDictionaryData(_datiDictDatiAmbGeo, (int) _totDizAmbGeo.EXCLUDE_DIZ_R);
            formRaggio.panel.Controls.Add(dictControl);
            formRaggio.ShowDialog();
            // The dialog result is not checked; RAGGIO_MEDIO is reread in every case so the text
            // box shows whatever the dialog left in the dictionary.
            _datiDictDatiAmbGeo.getDato((int)_codDatiAmb.RAGGIO_MEDIO, dato);
            // Setting Text here does not raise Validated, so nothing is written back; the
            // dictionary already holds this value.
            textBoxRaggio.Text = dato.reale.ToString();
        }

        private void textBoxRifrazione_Validating(object sender, CancelEventArgs e) {
            double val;
            if (!double.TryParse(textBoxRifrazione.Text, out val)) {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Writes the refraction value into the environmental dictionary under RIFRAZIONE.
        /// </summary>
        private void textBoxRifrazione_Validated(object sender, EventArgs e) {
            dato.tipo = (int)_codDatiAmb.RIFRAZIONE;
            double.TryParse(textBoxRifrazione.Text, out dato.reale);
            _datiDictDatiAmbGeo.setDato(dato);
        }

        private void textBoxQuota_Validating(object sender, CancelEventArgs e) {
            double val;
            if (!double.TryParse(textBoxQuota.Text, out val)) {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Writes the value into the environmental dictionary under RIF_REGM.
        /// </summary>
        private void textBoxQuota_Validated(object sender, EventArgs e) {
            dato.tipo = (int)_codDatiAmb.RIF_REGM;
            double.TryParse(textBoxQuota.Text, out dato.reale);
            _datiDictDatiAmbGeo.setDato(dato);
        }
    }
}
