/*
 * Lets the user choose one of three reduction types and edit the values each type needs, keeping
 * two data dictionaries in step with the controls. setData must be called first: it stores the
 * dictionaries and code lists, labels the three radio buttons from the list attached to code
 * 25506, and clicks the button matching the stored value. Each radio handler writes the choice
 * back and then loads and shows, or hides, the fields for that type. Text box and combo handlers
 * write edits back right away. All handlers share the dato and cod fields as scratch objects.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;


using Quatania.GenericDatoMgd;
using Quatania.GenericForms;



namespace Quatania.cdrilievo
{
    public partial class CalcoloTipoCalcolo3D : UserControl
    {
        /// <summary>
        /// Parameter dictionary; it holds codes 25506, 25509 and 25510 here.
        /// </summary>
        IDatiDictionary _datiDictParCalc;
        /// <summary>
        /// Dictionary holding the numeric values for codes 25121, 25126 and 25120, which the text
        /// boxes edit.
        /// </summary>
        IDatiDictionary _datiDictDatiAmbGeo;

        /// <summary>
        /// Code lists that utility.getLabel searches for captions; they stay null until setData
        /// runs, so handlers must not fire before then.
        /// </summary>
        ArrayList _codiciParCalc = null;
        ArrayList _codiciDatiAmbGeo = null;




        public CalcoloTipoCalcolo3D()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Always returns true. When code 25506 has no label, the group box keeps its designer
        /// caption and no radio button is chosen.
        /// </summary>
        public bool setData(IDatiDictionary datiDictParCalc, ArrayList codiciParCalc, IDatiDictionary datiDictDatiAmbGeo,ArrayList codiciDatiAmbGeo)
        {
            _datiDictParCalc = datiDictParCalc;
            _datiDictDatiAmbGeo = datiDictDatiAmbGeo;

            _codiciParCalc = codiciParCalc;
            _codiciDatiAmbGeo = codiciDatiAmbGeo;

            if (utility.getLabel(_codiciParCalc, 25506, ref cod))
            {

                groupBoxTipoRiduzione3D.Text = cod.stringa;

                // Only reads the choice list when getDato's result has the DDICT bit and the label
                // carries a list object; otherwise the radio buttons keep their designer text.
                if (utility.hasBit(_datiDictParCalc.getDato(cod.intero, dato), DatoMgd.RES.DDICT) && cod.cdObj != null)
                {
                    ICombo combo = (ICombo)cod.cdObj;


                    ArrayList items = new ArrayList();

                    combo.getLista(items);

                    int idx = 0;

                    // Items map to buttons by position: the first three get captions and any
                    // further items are ignored. With two items, the third button keeps its
                    // designer text.
                    foreach (DatoMgd itm in items)
                    {

                        switch (idx)
                        {

                            case 0:
                                {
                                    radioButtonRiduzione0.Text = itm.stringa;
                                    break;
                                }
                            case 1:
                                {
                                    radioButtonRiduzione1.Text = itm.stringa;
                                    break;
                                }
                            case 2:
                                {
                                    radioButtonRiduzione2.Text = itm.stringa;
                                    break;
                                }

                        }

                        idx += 1;

                    }

                    // getDato above filled dato with the stored choice. PerformClick raises the
                    // matching Click handler, which stores the choice again and sets up the
                    // fields. If nothing matches, no handler runs and every field stays hidden.
                    if (dato.stringa == radioButtonRiduzione0.Text)
                        radioButtonRiduzione0.PerformClick();
                    else if (dato.stringa == radioButtonRiduzione1.Text)
                        radioButtonRiduzione1.PerformClick();
                    else if (dato.stringa == radioButtonRiduzione2.Text)
                        radioButtonRiduzione2.PerformClick();
                }


            }

            return true;
        }




        /// <summary>
        /// Shared scratch objects: every handler overwrites tipo and the value it needs before
        /// calling setDato, so a handler that skips that step would store stale data.
        /// </summary>
        Quatania.GenericDatoMgd.DatoMgd dato = new DatoMgd();
        Quatania.GenericDatoMgd.DatoMgd cod = new DatoMgd();

        /// <summary>
        /// The first type needs no extra input, so every field and the Calcola button are hidden.
        /// </summary>
        private void radioButtonRiduzione0_Click(object sender, EventArgs e)
        {
            dato.tipo = 25506;
            dato.stringa = radioButtonRiduzione0.Text;
            _datiDictParCalc.setDato(dato);



            labelQuota.Visible = false;
            buttonCalcola.Visible = false;
            labelRaggio.Visible = false;
            labelRifrazione.Visible = false;

            labelTrasformazionePNoti.Visible = false;
            labelTrasformazioneCoordinate.Visible = false;

            textBoxQuota.Visible = false;
            textBoxRaggio.Visible = false;
            textBoxRifrazione.Visible = false;

            comboBoxTrasformazionePNoti.Visible = false;
            comboBoxTrasformazioneCoordinate.Visible = false;
        }

        /// <summary>
        /// The second type needs radius, height and the two transformation choices but not
        /// refraction, which stays hidden.
        /// </summary>
        private void radioButtonRiduzione1_Click(object sender, EventArgs e)
        {
            dato.tipo = 25506;
            dato.stringa = radioButtonRiduzione1.Text;
            _datiDictParCalc.setDato(dato);


            if (utility.getLabel(_codiciDatiAmbGeo, 25121, ref cod))
                labelRaggio.Text = cod.stringa;
            // Reuses dato, so the choice just written is overwritten here; setDato has already run
            // with it.
            _datiDictDatiAmbGeo.getDato(25121, dato);
            textBoxRaggio.Text = dato.reale.ToString();


            if (utility.getLabel(_codiciDatiAmbGeo, 25126, ref cod))
                labelQuota.Text = cod.stringa;
            _datiDictDatiAmbGeo.getDato(25126, dato);
            textBoxQuota.Text = dato.reale.ToString();


            if (utility.getLabel(_codiciParCalc, 25509, ref cod))
            {
                labelTrasformazionePNoti.Text = cod.stringa;
                // Fills the combo with the allowed strings and selects the stored one. When that
                // string is not in the list, IndexOf gives -1 and nothing is selected. Selecting
                // an item raises SelectedIndexChanged, which writes the same string back.
                if (utility.hasBit(_datiDictParCalc.getDato(cod.intero, dato), DatoMgd.RES.DDICT) && cod.cdObj != null)
                {
                    ICombo combo = (ICombo)cod.cdObj;
                    ArrayList items = new ArrayList();
                    combo.getLista(items);

                    comboBoxTrasformazionePNoti.Items.Clear();

                    foreach (DatoMgd itm in items)
                    {
                        comboBoxTrasformazionePNoti.Items.Add(itm.stringa);

                    }
                    comboBoxTrasformazionePNoti.SelectedIndex = comboBoxTrasformazionePNoti.Items.IndexOf(dato.stringa);
                }

            }

            if (utility.getLabel(_codiciParCalc, 25510, ref cod))
            {
                labelTrasformazioneCoordinate.Text = cod.stringa;
                if (utility.hasBit(_datiDictParCalc.getDato(cod.intero, dato), DatoMgd.RES.DDICT) && cod.cdObj != null)
                {
                    ICombo combo = (ICombo)cod.cdObj;
                    ArrayList items = new ArrayList();
                    combo.getLista(items);

                    comboBoxTrasformazioneCoordinate.Items.Clear();

                    foreach (DatoMgd itm in items)
                    {
                        comboBoxTrasformazioneCoordinate.Items.Add(itm.stringa);

                    }
                    comboBoxTrasformazioneCoordinate.SelectedIndex = comboBoxTrasformazioneCoordinate.Items.IndexOf(dato.stringa);
                }
            }


            labelRaggio.Visible = true;
            labelQuota.Visible = true;
            buttonCalcola.Visible = true;
            labelRifrazione.Visible = false;

            labelTrasformazionePNoti.Visible = true;
            labelTrasformazioneCoordinate.Visible = true;

            textBoxQuota.Visible = true;
            textBoxRaggio.Visible = true;
            textBoxRifrazione.Visible = false;

            comboBoxTrasformazionePNoti.Visible = true;
            comboBoxTrasformazioneCoordinate.Visible = true;
        }

        /// <summary>
        /// Same as the second type, plus the refraction field from code 25120, so all fields become
        /// visible.
        /// </summary>
        private void radioButtonRiduzione2_Click(object sender, EventArgs e)
        {
            dato.tipo = 25506;
            dato.stringa = radioButtonRiduzione2.Text;
            _datiDictParCalc.setDato(dato);


            if (utility.getLabel(_codiciDatiAmbGeo, 25121, ref cod))
                labelRaggio.Text = cod.stringa;
            _datiDictDatiAmbGeo.getDato(25121, dato);
            textBoxRaggio.Text = dato.reale.ToString();


            if (utility.getLabel(_codiciDatiAmbGeo, 25126, ref cod))
                labelQuota.Text = cod.stringa;
            _datiDictDatiAmbGeo.getDato(25126, dato);
            textBoxQuota.Text = dato.reale.ToString();


            if (utility.getLabel(_codiciDatiAmbGeo, 25120, ref cod))
                labelRifrazione.Text = cod.stringa;
            _datiDictDatiAmbGeo.getDato(25120, dato);
            textBoxRifrazione.Text = dato.reale.ToString();


            if (utility.getLabel(_codiciParCalc, 25509, ref cod))
            {
                labelTrasformazionePNoti.Text = cod.stringa;
                if (utility.hasBit(_datiDictParCalc.getDato(cod.intero, dato), DatoMgd.RES.DDICT) && cod.cdObj != null)
                {
                    ICombo combo = (ICombo)cod.cdObj;
                    ArrayList items = new ArrayList();
                    combo.getLista(items);

                    comboBoxTrasformazionePNoti.Items.Clear();

                    foreach (DatoMgd itm in items)
                    {
                        comboBoxTrasformazionePNoti.Items.Add(itm.stringa);

                    }
                    comboBoxTrasformazionePNoti.SelectedIndex = comboBoxTrasformazionePNoti.Items.IndexOf(dato.stringa);
                }

            }

            if (utility.getLabel(_codiciParCalc, 25510, ref cod))
            {
                labelTrasformazioneCoordinate.Text = cod.stringa;
                if (utility.hasBit(_datiDictParCalc.getDato(cod.intero, dato), DatoMgd.RES.DDICT) && cod.cdObj != null)
                {
                    ICombo combo = (ICombo)cod.cdObj;
                    ArrayList items = new ArrayList();
                    combo.getLista(items);

                    comboBoxTrasformazioneCoordinate.Items.Clear();

                    foreach (DatoMgd itm in items)
                    {
                        comboBoxTrasformazioneCoordinate.Items.Add(itm.stringa);

                    }
                    comboBoxTrasformazioneCoordinate.SelectedIndex = comboBoxTrasformazioneCoordinate.Items.IndexOf(dato.stringa);
                }
            }


            labelQuota.Visible = true;
            buttonCalcola.Visible = true;
            labelRaggio.Visible = true;
            labelRifrazione.Visible = true;

            labelTrasformazionePNoti.Visible = true;
            labelTrasformazioneCoordinate.Visible = true;

            textBoxQuota.Visible = true;
            textBoxRaggio.Visible = true;
            textBoxRifrazione.Visible = true;

            comboBoxTrasformazionePNoti.Visible = true;
            comboBoxTrasformazioneCoordinate.Visible = true;

        }

        /// <summary>
        /// Opens a modal dialog that edits the geo dictionary through CDDictionaryControl with code
        /// 26186. The title is the radius caption when one is found.
        /// </summary>
        private void buttonCalcola_Click(object sender, EventArgs e)
        {
            FormOk f = new FormOk();
            if (utility.getLabel(_codiciDatiAmbGeo, 25121, ref cod))
            {
                f.Text = cod.stringa;
            }

            CDDictionaryControl ctrl = new CDDictionaryControl();
            ctrl.Dock = DockStyle.Fill;
            ctrl.setDictionaryData(_datiDictDatiAmbGeo, 26186);
            f.panel.Controls.Add(ctrl);

            f.ShowDialog();

            // The dialog may have changed the radius in the dictionary, so it is read back once
            // ShowDialog returns. Height and refraction are not refreshed here.
            _datiDictDatiAmbGeo.getDato(25121, dato);
            textBoxRaggio.Text = dato.reale.ToString();

        }

        /// <summary>
        /// Cancelling keeps focus in the box until the text parses as a double in the current
        /// culture; for example "abc" or an empty box blocks leaving it. Validated then runs only
        /// for text that parsed.
        /// </summary>
        private void textBoxRaggio_Validating(object sender, CancelEventArgs e)
        {

            double d;

            if (!double.TryParse(textBoxRaggio.Text, out d))
            {
                e.Cancel = true;
            }

        }

        /// <summary>
        /// Runs after Validating passed, so the parse succeeds and dato.reale holds the typed value
        /// before it is stored under code 25121.
        /// </summary>
        private void textBoxRaggio_Validated(object sender, EventArgs e)
        {
            dato.tipo = 25121;

            double.TryParse(textBoxRaggio.Text, out dato.reale);

            _datiDictDatiAmbGeo.setDato(dato);
        }

        /// <summary>
        /// Same check as the radius box, for the height.
        /// </summary>
        private void textBoxQuota_Validating(object sender, CancelEventArgs e)
        {

            double d;

            if (!double.TryParse(textBoxQuota.Text, out d))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Stores the height under code 25126 through the shared dato.
        /// </summary>
        private void textBoxQuota_Validated(object sender, EventArgs e)
        {
            dato.tipo = 25126;

            double.TryParse(textBoxQuota.Text, out dato.reale);

            _datiDictDatiAmbGeo.setDato(dato);
        }

        /// <summary>
        /// Same check as the radius box, for the refraction value.
        /// </summary>
        private void textBoxRifrazione_Validating(object sender, CancelEventArgs e)
        {

            double d;

            if (!double.TryParse(textBoxRifrazione.Text, out d))
            {
                e.Cancel = true;
            }

        }

        /// <summary>
        /// Stores refraction under code 25120; this box is visible only for the third type.
        /// </summary>
        private void textBoxRifrazione_Validated(object sender, EventArgs e)
        {
            dato.tipo = 25120;

            double.TryParse(textBoxRifrazione.Text, out dato.reale);

            _datiDictDatiAmbGeo.setDato(dato);
        }

        /// <summary>
        /// Also raised when the radio handlers set SelectedIndex while refilling the list, so it
        /// rewrites the loaded value as well as user picks.
        /// </summary>
        private void comboBoxTrasformazionePNoti_SelectedIndexChanged(object sender, EventArgs e)
        {
            dato.tipo = 25509;
            dato.stringa = comboBoxTrasformazionePNoti.SelectedItem.ToString();
            _datiDictParCalc.setDato(dato);
        }

        /// <summary>
        /// Stores the coordinate transformation choice under code 25510, sharing dato like every
        /// other handler.
        /// </summary>
        private void comboBoxTrasformazioneCoordinate_SelectedIndexChanged(object sender, EventArgs e)
        {
            dato.tipo = 25510;
            dato.stringa = comboBoxTrasformazioneCoordinate.SelectedItem.ToString();
            _datiDictParCalc.setDato(dato);
        }
    }
}
