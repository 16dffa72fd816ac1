/*
 * Lets the user pick two kinds of reduction for a survey calculation and edit the values each
 * choice needs, and stores every edit straight into the dictionaries passed to setData. setData
 * must run before any handler, because every handler uses the fields it sets. It keeps the survey
 * object and three dictionaries with their code lists, takes control titles from the code lists,
 * and selects the stored choices by clicking the matching radio buttons, so the Click handlers
 * fill and show the dependent fields. After that, the Click, Validated and SelectedIndexChanged
 * handlers write each change back under a fixed numeric code. The Calcola buttons run a
 * computation or a dialog and then reread the result. All methods share the dato and cod fields as
 * scratch buffers that each call overwrites.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using CDTOPOGRAFIA_MGD;
using Quatania.GenericDatoMgd;
using Quatania.GenericForms;

namespace Quatania.cdrilievo
{
    /// <summary>
    /// Summary description for CalcoloTipoCalcolo.
    /// </summary>
    public class CalcoloTipoCalcolo2D : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Scratch value shared by every method. getDato calls are given it and its contents are
        /// then shown, and handlers set its tipo plus stringa or reale before passing it to
        /// setDato, so what it holds lasts only until the next call.
        /// </summary>
        DatoMgd dato = new DatoMgd();
        /// <summary>
        /// Scratch label entry filled by ref from utility.getLabel. Its stringa titles a control,
        /// intero is used as the key for reading the value, and cdObj, when not null, is cast to
        /// ICombo to list the choices.
        /// </summary>
        DatoMgd cod = new DatoMgd();
        /// <summary>
        /// Calculation-parameter dictionary; the two radio groups store their choices in it under
        /// 25505 and 25507.
        /// </summary>
        IDatiDictionary _datiDictParCalc;
        /// <summary>
        /// Holds the values keyed 25126, 25121, 25120 and 25125, which are edited by
        /// textBoxQuotaRif, textBoxRaggio, textBoxRifrazione and comboBoxFuso.
        /// </summary>
        IDatiDictionary _datiDictDatiAmbGeo;
        /// <summary>
        /// Holds the values keyed 25108 and 25111, shown in textBoxQuotaMedia and textBoxEstMedia
        /// and reread after the Calcola buttons.
        /// </summary>
        IDatiDictionary _datiDictDatiPregeo;
        ITO_Rilievo _rilievo;
        /// <summary>
        /// Code lists that utility.getLabel searches for each code's label text and combo object;
        /// each list pairs with the dictionary of the same suffix.
        /// </summary>
        ArrayList _codiciParCalc;
        ArrayList _codiciDatiAmbGeo;
        ArrayList _codiciDatiPregeo;
        private System.Windows.Forms.GroupBox groupBoxTipoRiduzioneCart;
        private System.Windows.Forms.ComboBox comboBoxFuso;
        private System.Windows.Forms.Button buttonCalcolaEstMedia;
        private System.Windows.Forms.TextBox textBoxEstMedia;
        private System.Windows.Forms.Label labelFuso;
        private System.Windows.Forms.Label labelEstMedia;
        private System.Windows.Forms.GroupBox groupBoxTipoRiduzione2D;
        private System.Windows.Forms.TextBox textBoxRifrazione;
        private System.Windows.Forms.Label labelRifrazione;
        private System.Windows.Forms.Button buttonCalcolaQuotaMedia;
        private System.Windows.Forms.TextBox textBoxRaggio;
        private System.Windows.Forms.TextBox textBoxQuotaMedia;
        private System.Windows.Forms.TextBox textBoxQuotaRif;
        private System.Windows.Forms.Label labelRaggio;
        private System.Windows.Forms.Label labelQuotaMedia;
        private System.Windows.Forms.Label labelQuotaRif;
        private System.Windows.Forms.RadioButton radioButtonRiduzione2;
        private System.Windows.Forms.RadioButton radioButtonRiduzione1;
        private System.Windows.Forms.RadioButton radioButtonRiduzione0;
        private System.Windows.Forms.RadioButton radioButtonTipoRiduzioneCart2;
        private System.Windows.Forms.RadioButton radioButtonTipoRiduzioneCart1;
        private System.Windows.Forms.RadioButton radioButtonTipoRiduzioneCart0;
        private System.Windows.Forms.Button buttonCalcolaRaggio;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public CalcoloTipoCalcolo2D()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Keeps references to all arguments for the handlers, titles the controls and selects the
        /// stored choices. Calling it twice adds the fuso items again, since the combo is never
        /// cleared. Every path ends in return true, and a label that is not found only leaves the
        /// designer text in place.
        /// </summary>
        public bool setData(ITO_Rilievo rilievo, IDatiDictionary datiDictParCalc, ArrayList codiciParCalc,
            IDatiDictionary datiDictDatiAmbGeo, ArrayList codiciDatiAmbGeo,
            IDatiDictionary datiDictDatiPregeo, ArrayList codiciDatiPregeo)
        {
            _rilievo = rilievo;
            _datiDictParCalc = datiDictParCalc;
            _datiDictDatiAmbGeo = datiDictDatiAmbGeo;
            _datiDictDatiPregeo = datiDictDatiPregeo;
            _codiciParCalc = codiciParCalc;
            _codiciDatiAmbGeo = codiciDatiAmbGeo;
            _codiciDatiPregeo = codiciDatiPregeo;

            // The code 25505 supplies both the group title and, through cod.intero, the key of the
            // stored choice. Radio texts are filled only when the value returned by getDato has
            // the READONLY bit per utility.hasBit and the label entry carries a combo object.
            if (utility.getLabel(_codiciParCalc, 25505, ref cod))
            {
                groupBoxTipoRiduzione2D.Text = cod.stringa;

                // qualunque sia il numero degli elementi li metto a posto comunque
                if (utility.hasBit(_datiDictParCalc.getDato(cod.intero, dato), DatoMgd.RES.READONLY) &&
                    cod.cdObj != null)
                {

                    // List positions 0, 1 and 2 set the texts of the three radio buttons. Extra
                    // entries are ignored, and if there are fewer than three, the remaining
                    // buttons keep their designer text.
                    ICombo iCombo = (ICombo)cod.cdObj;
                    ArrayList lista = new ArrayList();
                    iCombo.getLista(lista);
                    int i = 0;
                    foreach (DatoMgd o in lista)
                    {
                        switch (i)
                        {
                            case 0:
                                radioButtonRiduzione0.Text = o.stringa;
                                break;
                            case 1:
                                radioButtonRiduzione1.Text = o.stringa;
                                break;
                            case 2:
                                radioButtonRiduzione2.Text = o.stringa;
                                break;
                            default: break;
                        }
                        i++;
                    }
                    // dato was filled by the getDato call above, and the radio whose text equals
                    // the stored choice is clicked so that its Click handler stores the choice and
                    // sets the field visibility. If no text matches, nothing is clicked and the
                    // height fields stay hidden as in the designer.
                    if (dato.stringa == radioButtonRiduzione0.Text)
                        radioButtonRiduzione0.PerformClick();
                    else if (dato.stringa == radioButtonRiduzione1.Text)
                        radioButtonRiduzione1.PerformClick();
                    else if (dato.stringa == radioButtonRiduzione2.Text)
                        radioButtonRiduzione2.PerformClick();
                }
            }
            // Same pattern for code 25507. Its own getDato call refills dato, so values left there
            // by the handlers clicked above do not affect this comparison.
            if (utility.getLabel(_codiciParCalc, 25507, ref cod))
            {
                groupBoxTipoRiduzioneCart.Text = cod.stringa;

                // qualunque sia il numero degli elementi li metto a posto comunque
                if (utility.hasBit(_datiDictParCalc.getDato(cod.intero, dato), DatoMgd.RES.READONLY) &&
                    cod.cdObj != null)
                {
                    ICombo iCombo = (ICombo)cod.cdObj;
                    ArrayList lista = new ArrayList();
                    iCombo.getLista(lista);
                    int i = 0;
                    foreach (DatoMgd o in lista)
                    {
                        switch (i)
                        {
                            case 0:
                                radioButtonTipoRiduzioneCart0.Text = o.stringa;
                                break;
                            case 1:
                                radioButtonTipoRiduzioneCart1.Text = o.stringa;
                                break;
                            case 2:
                                radioButtonTipoRiduzioneCart2.Text = o.stringa;
                                break;
                            default: break;
                        }
                        i++;
                    }
                    // If no text matches, the EstMedia and Fuso controls stay visible, as set in
                    // the designer.
                    if (dato.stringa == radioButtonTipoRiduzioneCart0.Text)
                        radioButtonTipoRiduzioneCart0.PerformClick();
                    else if (dato.stringa == radioButtonTipoRiduzioneCart1.Text)
                        radioButtonTipoRiduzioneCart1.PerformClick();
                    else if (dato.stringa == radioButtonTipoRiduzioneCart2.Text)
                        radioButtonTipoRiduzioneCart2.PerformClick();
                }
            }

            if (utility.getLabel(_codiciDatiPregeo, 25111, ref cod))
            {
                labelEstMedia.Text = cod.stringa;
            }
            // The value is read even when the label is not found. It is shown as stored text and
            // is checked as a number only when the user leaves the box.
            _datiDictDatiPregeo.getDato(25111, dato);
            textBoxEstMedia.Text = dato.stringa;

            if (utility.getLabel(_codiciDatiAmbGeo, 25125, ref cod))
            {
                labelFuso.Text = cod.stringa;
            }
            // qualunque sia il numero degli elementi li metto a posto comunque
            if (utility.hasBit(_datiDictDatiAmbGeo.getDato(cod.intero, dato), DatoMgd.RES.READONLY) &&
                    cod.cdObj != null)
            {
                // Each choice is added in list order, and the one equal to the stored text is
                // selected. Setting SelectedIndex raises comboBoxFuso_SelectedIndexChanged, which
                // overwrites dato with tipo 25125 and that same text and stores it. Because the
                // text is unchanged, the comparisons for the later items still behave the same.
                ICombo iCombo = (ICombo)cod.cdObj;
                ArrayList lista = new ArrayList();
                iCombo.getLista(lista);
                int i = 0;
                foreach (DatoMgd o in lista)
                {
                    comboBoxFuso.Items.Add(o.stringa);
                    if (dato.stringa == o.stringa)
                        comboBoxFuso.SelectedIndex = i;
                    i++;
                }
            }

            return true;
        }

        /// <summary>
        /// Stores this radio's text under 25505 and hides every height, radius and refraction
        /// control, including both Calcola buttons.
        /// </summary>
        private void radioButtonRiduzione0_Click(object sender, System.EventArgs e)
        {
			dato.tipo = 25505;
            dato.stringa = radioButtonRiduzione0.Text;
            _datiDictParCalc.setDato(dato);

            labelQuotaRif.Visible = false;
            labelQuotaMedia.Visible = false;
            buttonCalcolaQuotaMedia.Visible = false;
            labelRaggio.Visible = false;
            buttonCalcolaRaggio.Visible = false;
            labelRifrazione.Visible = false;

            textBoxQuotaRif.Visible = false;
            textBoxQuotaMedia.Visible = false;
            textBoxRaggio.Visible = false;
            textBoxRifrazione.Visible = false;
        }
        /// <summary>
        /// Stores this radio's text, then fills and shows reference height 25126, radius 25121 and
        /// mean height 25108 with their buttons, keeping refraction hidden. The numbers are printed
        /// with ToString in the current culture, the same culture the Validating handlers parse
        /// with, so a shown value passes validation.
        /// </summary>
        private void radioButtonRiduzione1_Click(object sender, System.EventArgs e)
        {
            dato.tipo = 25505;
            dato.stringa = radioButtonRiduzione1.Text;
            _datiDictParCalc.setDato(dato);

            if (utility.getLabel(_codiciDatiAmbGeo, 25126, ref cod))
            {
                labelQuotaRif.Text = cod.stringa;
            }
            _datiDictDatiAmbGeo.getDato(25126, dato);
            textBoxQuotaRif.Text = dato.reale.ToString();
            if (utility.getLabel(_codiciDatiAmbGeo, 25121, ref cod))
            {
                labelRaggio.Text = cod.stringa;
            }
            _datiDictDatiAmbGeo.getDato(25121, dato);
            textBoxRaggio.Text = dato.reale.ToString();
            if (utility.getLabel(_codiciDatiPregeo, 25108, ref cod))
            {
                labelQuotaMedia.Text = cod.stringa;
            }
            _datiDictDatiPregeo.getDato(25108, dato);
            textBoxQuotaMedia.Text = dato.reale.ToString();

            labelQuotaRif.Visible = true;
            labelQuotaMedia.Visible = true;
            buttonCalcolaQuotaMedia.Visible = true;
            labelRaggio.Visible = true;
            buttonCalcolaRaggio.Visible = true;
            labelRifrazione.Visible = false;

            textBoxQuotaRif.Visible = true;
            textBoxQuotaMedia.Visible = true;
            textBoxRaggio.Visible = true;
            textBoxRifrazione.Visible = false;
        }
        /// <summary>
        /// Same as the second choice, plus refraction 25120, so all four fields and both buttons
        /// are shown.
        /// </summary>
        private void radioButtonRiduzione2_Click(object sender, System.EventArgs e)
        {
            dato.tipo = 25505;
            dato.stringa = radioButtonRiduzione2.Text;
            _datiDictParCalc.setDato(dato);

            if (utility.getLabel(_codiciDatiAmbGeo, 25126, ref cod))
            {
                labelQuotaRif.Text = cod.stringa;
            }
            _datiDictDatiAmbGeo.getDato(25126, dato);
            textBoxQuotaRif.Text = dato.reale.ToString();
            if (utility.getLabel(_codiciDatiAmbGeo, 25121, ref cod))
            {
                labelRaggio.Text = cod.stringa;
            }
            _datiDictDatiAmbGeo.getDato(25121, dato);
            textBoxRaggio.Text = dato.reale.ToString();
            if (utility.getLabel(_codiciDatiPregeo, 25108, ref cod))
            {
                labelQuotaMedia.Text = cod.stringa;
            }
            _datiDictDatiPregeo.getDato(25108, dato);
            textBoxQuotaMedia.Text = dato.reale.ToString();
            if (utility.getLabel(_codiciDatiAmbGeo, 25120, ref cod))
            {
                labelRifrazione.Text = cod.stringa;
            }
            _datiDictDatiAmbGeo.getDato(25120, dato);
            textBoxRifrazione.Text = dato.reale.ToString();

            labelQuotaRif.Visible = true;
            labelQuotaMedia.Visible = true;
            buttonCalcolaQuotaMedia.Visible = true;
            labelRaggio.Visible = true;
            buttonCalcolaRaggio.Visible = true;
            labelRifrazione.Visible = true;

            textBoxQuotaRif.Visible = true;
            textBoxQuotaMedia.Visible = true;
            textBoxRaggio.Visible = true;
            textBoxRifrazione.Visible = true;
        }

        /// <summary>
        /// Cancelling keeps focus in the box until its text parses as a double in the current
        /// culture. For example, with a comma-decimal culture "12,5" passes and "abc" is refused,
        /// so Validated runs only on parsable text.
        /// </summary>
        private void textBoxQuotaRif_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double dummy;
            if (!double.TryParse(textBoxQuotaRif.Text, out dummy))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs only after Validating passed, so the parse succeeds. Only tipo and reale are set on
        /// the shared dato before it is stored in _datiDictDatiAmbGeo.
        /// </summary>
        private void textBoxQuotaRif_Validated(object sender, System.EventArgs e)
        {
            dato.tipo = 25126;
            double.TryParse(textBoxQuotaRif.Text, out dato.reale);
            _datiDictDatiAmbGeo.setDato(dato);
        }

        private void textBoxQuotaMedia_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {

            double dummy;
            if (!double.TryParse(textBoxQuotaMedia.Text, out dummy))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Stores under 25108 in _datiDictDatiPregeo, the same entry that
        /// buttonCalcolaQuotaMedia_Click rereads.
        /// </summary>
        private void textBoxQuotaMedia_Validated(object sender, System.EventArgs e)
        {
            dato.tipo = 25108;
            double.TryParse(textBoxQuotaMedia.Text, out dato.reale);
            _datiDictDatiPregeo.setDato(dato);
        }

        private void textBoxRaggio_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double dummy;
            if (!double.TryParse(textBoxRaggio.Text, out dummy))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Stores the radius under 25121 in _datiDictDatiAmbGeo, the same entry
        /// buttonCalcolaRaggio_Click rereads after its dialog.
        /// </summary>
        private void textBoxRaggio_Validated(object sender, System.EventArgs e)
        {
            dato.tipo = 25121;
            double.TryParse(textBoxRaggio.Text, out dato.reale);
            _datiDictDatiAmbGeo.setDato(dato);
		}

        private void textBoxRifrazione_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double dummy;
            if (!double.TryParse(textBoxRifrazione.Text, out dummy))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Stores the refraction value under 25120 in _datiDictDatiAmbGeo.
        /// </summary>
        private void textBoxRifrazione_Validated(object sender, System.EventArgs e)
        {
            dato.tipo = 25120;
            double.TryParse(textBoxRifrazione.Text, out dato.reale);
            _datiDictDatiAmbGeo.setDato(dato);
        }

        /// <summary>
        /// Runs C_CalcolaQuotaMedia on the survey object, then rereads 25108 from
        /// _datiDictDatiPregeo, so the box shows whatever that dictionary holds after the call.
        /// </summary>
        private void buttonCalcolaQuotaMedia_Click(object sender, System.EventArgs e)
        {
			_rilievo.C_CalcolaQuotaMedia();
            _datiDictDatiPregeo.getDato(25108, dato);
            textBoxQuotaMedia.Text = dato.reale.ToString();
        }

        /// <summary>
        /// Opens a modal FormOk holding a CDDictionaryControl bound to _datiDictDatiAmbGeo for the
        /// RaggioEquivalenteNew data type. ShowDialog blocks until the form closes, and 25121 is
        /// then reread so that edits made in the dialog reach textBoxRaggio.
        /// </summary>
        private void buttonCalcolaRaggio_Click(object sender, System.EventArgs e)
        {
            FormOk frmTest = new FormOk();
            if(utility.getLabel(_codiciDatiAmbGeo, 25121, ref cod))
            {
				frmTest.Text = cod.stringa;
            }
            CDDictionaryControl ucDati = new CDDictionaryControl();
            ucDati.Dock = DockStyle.Fill;
            ucDati.setDictionaryData(_datiDictDatiAmbGeo, (int)ICDDataType2.RaggioEquivalenteNew);
			frmTest.panel.Controls.Add(ucDati);
            frmTest.ShowDialog();
            _datiDictDatiAmbGeo.getDato(25121, dato);
            textBoxRaggio.Text = dato.reale.ToString();
        }

        /// <summary>
        /// Stores this radio's text under 25507 and hides the EstMedia and Fuso controls along with
        /// their Calcola button.
        /// </summary>
        private void radioButtonTipoRiduzioneCart0_Click(object sender, EventArgs e)
        {
            dato.tipo = 25507;
            dato.stringa = radioButtonTipoRiduzioneCart0.Text;
            _datiDictParCalc.setDato(dato);

            labelEstMedia.Visible = false;
            textBoxEstMedia.Visible = false;
            buttonCalcolaEstMedia.Visible = false;
            labelFuso.Visible = false;
            comboBoxFuso.Visible = false;
        }

        /// <summary>
        /// Stores this radio's text under 25507 and shows the EstMedia and Fuso controls; the next
        /// radio does the same, differing only in the stored text.
        /// </summary>
        private void radioButtonTipoRiduzioneCart1_Click(object sender, EventArgs e)
        {
            dato.tipo = 25507;
            dato.stringa = radioButtonTipoRiduzioneCart1.Text;
            _datiDictParCalc.setDato(dato);

            labelEstMedia.Visible = true;
            textBoxEstMedia.Visible = true;
            buttonCalcolaEstMedia.Visible = true;
            labelFuso.Visible = true;
            comboBoxFuso.Visible = true;
        }

        private void radioButtonTipoRiduzioneCart2_Click(object sender, EventArgs e)
        {
            dato.tipo = 25507;
            dato.stringa = radioButtonTipoRiduzioneCart2.Text;
            _datiDictParCalc.setDato(dato);

            labelEstMedia.Visible = true;
            textBoxEstMedia.Visible = true;
            buttonCalcolaEstMedia.Visible = true;
            labelFuso.Visible = true;
            comboBoxFuso.Visible = true;
        }

        /// <summary>
        /// Checked as a double like the other boxes, although textBoxEstMedia_Validated stores the
        /// raw text in stringa rather than a parsed reale.
        /// </summary>
        private void textBoxEstMedia_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {

            double dummy;
            if (!double.TryParse(textBoxEstMedia.Text, out dummy))
            {
                e.Cancel = true;
            }
        }

        private void textBoxEstMedia_Validated(object sender, System.EventArgs e)
        {
            dato.tipo = 25111;
            dato.stringa = textBoxEstMedia.Text; 
            _datiDictDatiPregeo.setDato(dato);
        }

        /// <summary>
        /// Runs C_CalcolaEstMedia on the survey object, then rereads 25111 and shows it as text.
        /// </summary>
        private void buttonCalcolaEstMedia_Click(object sender, System.EventArgs e)
        {
            _rilievo.C_CalcolaEstMedia();
            _datiDictDatiPregeo.getDato(25111, dato);
            textBoxEstMedia.Text = dato.stringa;
        }

        /// <summary>
        /// Also raised when setData selects the stored item, so loading writes that value back once
        /// under 25125.
        /// </summary>
        private void comboBoxFuso_SelectedIndexChanged(object sender, EventArgs e)
        {
            dato.tipo = 25125;
            dato.stringa = comboBoxFuso.SelectedItem.ToString();
            _datiDictDatiAmbGeo.setDato(dato);
        }
		#region codice nascosto
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are released only on explicit disposal, while the base call runs
            // in both cases.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.groupBoxTipoRiduzioneCart = new System.Windows.Forms.GroupBox();
			this.radioButtonTipoRiduzioneCart2 = new System.Windows.Forms.RadioButton();
			this.radioButtonTipoRiduzioneCart1 = new System.Windows.Forms.RadioButton();
			this.radioButtonTipoRiduzioneCart0 = new System.Windows.Forms.RadioButton();
			this.comboBoxFuso = new System.Windows.Forms.ComboBox();
			this.buttonCalcolaEstMedia = new System.Windows.Forms.Button();
			this.textBoxEstMedia = new System.Windows.Forms.TextBox();
			this.labelFuso = new System.Windows.Forms.Label();
			this.labelEstMedia = new System.Windows.Forms.Label();
			this.groupBoxTipoRiduzione2D = new System.Windows.Forms.GroupBox();
			this.buttonCalcolaRaggio = new System.Windows.Forms.Button();
			this.textBoxRifrazione = new System.Windows.Forms.TextBox();
			this.labelRifrazione = new System.Windows.Forms.Label();
			this.buttonCalcolaQuotaMedia = new System.Windows.Forms.Button();
			this.textBoxRaggio = new System.Windows.Forms.TextBox();
			this.textBoxQuotaMedia = new System.Windows.Forms.TextBox();
			this.textBoxQuotaRif = new System.Windows.Forms.TextBox();
			this.labelRaggio = new System.Windows.Forms.Label();
			this.labelQuotaMedia = new System.Windows.Forms.Label();
			this.labelQuotaRif = new System.Windows.Forms.Label();
			this.radioButtonRiduzione2 = new System.Windows.Forms.RadioButton();
			this.radioButtonRiduzione1 = new System.Windows.Forms.RadioButton();
			this.radioButtonRiduzione0 = new System.Windows.Forms.RadioButton();
			this.groupBoxTipoRiduzioneCart.SuspendLayout();
			this.groupBoxTipoRiduzione2D.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxTipoRiduzioneCart
			// 
			this.groupBoxTipoRiduzioneCart.Controls.Add(this.radioButtonTipoRiduzioneCart2);
			this.groupBoxTipoRiduzioneCart.Controls.Add(this.radioButtonTipoRiduzioneCart1);
			this.groupBoxTipoRiduzioneCart.Controls.Add(this.radioButtonTipoRiduzioneCart0);
			this.groupBoxTipoRiduzioneCart.Controls.Add(this.comboBoxFuso);
			this.groupBoxTipoRiduzioneCart.Controls.Add(this.buttonCalcolaEstMedia);
			this.groupBoxTipoRiduzioneCart.Controls.Add(this.textBoxEstMedia);
			this.groupBoxTipoRiduzioneCart.Controls.Add(this.labelFuso);
			this.groupBoxTipoRiduzioneCart.Controls.Add(this.labelEstMedia);
			this.groupBoxTipoRiduzioneCart.Location = new System.Drawing.Point(3, 201);
			this.groupBoxTipoRiduzioneCart.Name = "groupBoxTipoRiduzioneCart";
			this.groupBoxTipoRiduzioneCart.Size = new System.Drawing.Size(432, 95);
			this.groupBoxTipoRiduzioneCart.TabIndex = 18;
			this.groupBoxTipoRiduzioneCart.TabStop = false;
			this.groupBoxTipoRiduzioneCart.Text = "groupBox1";
			// 
			// radioButtonTipoRiduzioneCart2
			// 
			this.radioButtonTipoRiduzioneCart2.AutoSize = true;
			this.radioButtonTipoRiduzioneCart2.Location = new System.Drawing.Point(277, 19);
			this.radioButtonTipoRiduzioneCart2.Name = "radioButtonTipoRiduzioneCart2";
			this.radioButtonTipoRiduzioneCart2.Size = new System.Drawing.Size(85, 17);
			this.radioButtonTipoRiduzioneCart2.TabIndex = 17;
			this.radioButtonTipoRiduzioneCart2.TabStop = true;
			this.radioButtonTipoRiduzioneCart2.Text = "radioButton3";
			this.radioButtonTipoRiduzioneCart2.UseVisualStyleBackColor = true;
			this.radioButtonTipoRiduzioneCart2.Click += new System.EventHandler(this.radioButtonTipoRiduzioneCart2_Click);
			// 
			// radioButtonTipoRiduzioneCart1
			// 
			this.radioButtonTipoRiduzioneCart1.AutoSize = true;
			this.radioButtonTipoRiduzioneCart1.Location = new System.Drawing.Point(140, 19);
			this.radioButtonTipoRiduzioneCart1.Name = "radioButtonTipoRiduzioneCart1";
			this.radioButtonTipoRiduzioneCart1.Size = new System.Drawing.Size(85, 17);
			this.radioButtonTipoRiduzioneCart1.TabIndex = 16;
			this.radioButtonTipoRiduzioneCart1.TabStop = true;
			this.radioButtonTipoRiduzioneCart1.Text = "radioButton2";
			this.radioButtonTipoRiduzioneCart1.UseVisualStyleBackColor = true;
			this.radioButtonTipoRiduzioneCart1.Click += new System.EventHandler(this.radioButtonTipoRiduzioneCart1_Click);
			// 
			// radioButtonTipoRiduzioneCart0
			// 
			this.radioButtonTipoRiduzioneCart0.AutoSize = true;
			this.radioButtonTipoRiduzioneCart0.Location = new System.Drawing.Point(9, 19);
			this.radioButtonTipoRiduzioneCart0.Name = "radioButtonTipoRiduzioneCart0";
			this.radioButtonTipoRiduzioneCart0.Size = new System.Drawing.Size(85, 17);
			this.radioButtonTipoRiduzioneCart0.TabIndex = 15;
			this.radioButtonTipoRiduzioneCart0.TabStop = true;
			this.radioButtonTipoRiduzioneCart0.Text = "radioButton1";
			this.radioButtonTipoRiduzioneCart0.UseVisualStyleBackColor = true;
			this.radioButtonTipoRiduzioneCart0.Click += new System.EventHandler(this.radioButtonTipoRiduzioneCart0_Click);
			// 
			// comboBoxFuso
			// 
			this.comboBoxFuso.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFuso.FormattingEnabled = true;
			this.comboBoxFuso.Location = new System.Drawing.Point(211, 68);
			this.comboBoxFuso.Name = "comboBoxFuso";
			this.comboBoxFuso.Size = new System.Drawing.Size(215, 21);
			this.comboBoxFuso.TabIndex = 14;
			this.comboBoxFuso.SelectedIndexChanged += new System.EventHandler(this.comboBoxFuso_SelectedIndexChanged);
			// 
			// buttonCalcolaEstMedia
			// 
			this.buttonCalcolaEstMedia.Location = new System.Drawing.Point(356, 42);
			this.buttonCalcolaEstMedia.Name = "buttonCalcolaEstMedia";
			this.buttonCalcolaEstMedia.Size = new System.Drawing.Size(68, 23);
			this.buttonCalcolaEstMedia.TabIndex = 13;
			this.buttonCalcolaEstMedia.Text = "Calcola...";
			this.buttonCalcolaEstMedia.UseVisualStyleBackColor = true;
			this.buttonCalcolaEstMedia.Click += new System.EventHandler(this.buttonCalcolaEstMedia_Click);
			// 
			// textBoxEstMedia
			// 
			this.textBoxEstMedia.Location = new System.Drawing.Point(259, 45);
			this.textBoxEstMedia.Name = "textBoxEstMedia";
			this.textBoxEstMedia.Size = new System.Drawing.Size(80, 20);
			this.textBoxEstMedia.TabIndex = 8;
			this.textBoxEstMedia.Validated += new System.EventHandler(this.textBoxEstMedia_Validated);
			this.textBoxEstMedia.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxEstMedia_Validating);
			// 
			// labelFuso
			// 
			this.labelFuso.AutoSize = true;
			this.labelFuso.Location = new System.Drawing.Point(6, 71);
			this.labelFuso.Name = "labelFuso";
			this.labelFuso.Size = new System.Drawing.Size(35, 13);
			this.labelFuso.TabIndex = 4;
			this.labelFuso.Text = "label2";
			// 
			// labelEstMedia
			// 
			this.labelEstMedia.AutoSize = true;
			this.labelEstMedia.Location = new System.Drawing.Point(6, 48);
			this.labelEstMedia.Name = "labelEstMedia";
			this.labelEstMedia.Size = new System.Drawing.Size(35, 13);
			this.labelEstMedia.TabIndex = 3;
			this.labelEstMedia.Text = "label1";
			// 
			// groupBoxTipoRiduzione2D
			// 
			this.groupBoxTipoRiduzione2D.Controls.Add(this.buttonCalcolaRaggio);
			this.groupBoxTipoRiduzione2D.Controls.Add(this.textBoxRifrazione);
			this.groupBoxTipoRiduzione2D.Controls.Add(this.labelRifrazione);
			this.groupBoxTipoRiduzione2D.Controls.Add(this.buttonCalcolaQuotaMedia);
			this.groupBoxTipoRiduzione2D.Controls.Add(this.textBoxRaggio);
			this.groupBoxTipoRiduzione2D.Controls.Add(this.textBoxQuotaMedia);
			this.groupBoxTipoRiduzione2D.Controls.Add(this.textBoxQuotaRif);
			this.groupBoxTipoRiduzione2D.Controls.Add(this.labelRaggio);
			this.groupBoxTipoRiduzione2D.Controls.Add(this.labelQuotaMedia);
			this.groupBoxTipoRiduzione2D.Controls.Add(this.labelQuotaRif);
			this.groupBoxTipoRiduzione2D.Controls.Add(this.radioButtonRiduzione2);
			this.groupBoxTipoRiduzione2D.Controls.Add(this.radioButtonRiduzione1);
			this.groupBoxTipoRiduzione2D.Controls.Add(this.radioButtonRiduzione0);
			this.groupBoxTipoRiduzione2D.Location = new System.Drawing.Point(3, 3);
			this.groupBoxTipoRiduzione2D.Name = "groupBoxTipoRiduzione2D";
			this.groupBoxTipoRiduzione2D.Size = new System.Drawing.Size(432, 195);
			this.groupBoxTipoRiduzione2D.TabIndex = 17;
			this.groupBoxTipoRiduzione2D.TabStop = false;
			this.groupBoxTipoRiduzione2D.Text = "groupBox1";
			// 
			// buttonCalcolaRaggio
			// 
			this.buttonCalcolaRaggio.Location = new System.Drawing.Point(356, 141);
			this.buttonCalcolaRaggio.Name = "buttonCalcolaRaggio";
			this.buttonCalcolaRaggio.Size = new System.Drawing.Size(68, 23);
			this.buttonCalcolaRaggio.TabIndex = 16;
			this.buttonCalcolaRaggio.Text = "Calcola...";
			this.buttonCalcolaRaggio.UseVisualStyleBackColor = true;
			this.buttonCalcolaRaggio.Visible = false;
			this.buttonCalcolaRaggio.Click += new System.EventHandler(this.buttonCalcolaRaggio_Click);
			// 
			// textBoxRifrazione
			// 
			this.textBoxRifrazione.AcceptsReturn = true;
			this.textBoxRifrazione.Location = new System.Drawing.Point(259, 167);
			this.textBoxRifrazione.Name = "textBoxRifrazione";
			this.textBoxRifrazione.Size = new System.Drawing.Size(80, 20);
			this.textBoxRifrazione.TabIndex = 15;
			this.textBoxRifrazione.Visible = false;
			this.textBoxRifrazione.Validated += new System.EventHandler(this.textBoxRifrazione_Validated);
			this.textBoxRifrazione.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxRifrazione_Validating);
			// 
			// labelRifrazione
			// 
			this.labelRifrazione.AutoSize = true;
			this.labelRifrazione.Location = new System.Drawing.Point(6, 168);
			this.labelRifrazione.Name = "labelRifrazione";
			this.labelRifrazione.Size = new System.Drawing.Size(35, 13);
			this.labelRifrazione.TabIndex = 14;
			this.labelRifrazione.Text = "label6";
			this.labelRifrazione.Visible = false;
			// 
			// buttonCalcolaQuotaMedia
			// 
			this.buttonCalcolaQuotaMedia.Location = new System.Drawing.Point(356, 117);
			this.buttonCalcolaQuotaMedia.Name = "buttonCalcolaQuotaMedia";
			this.buttonCalcolaQuotaMedia.Size = new System.Drawing.Size(68, 23);
			this.buttonCalcolaQuotaMedia.TabIndex = 13;
			this.buttonCalcolaQuotaMedia.Text = "Calcola...";
			this.buttonCalcolaQuotaMedia.UseVisualStyleBackColor = true;
			this.buttonCalcolaQuotaMedia.Visible = false;
			this.buttonCalcolaQuotaMedia.Click += new System.EventHandler(this.buttonCalcolaQuotaMedia_Click);
			// 
			// textBoxRaggio
			// 
			this.textBoxRaggio.Location = new System.Drawing.Point(259, 143);
			this.textBoxRaggio.Name = "textBoxRaggio";
			this.textBoxRaggio.Size = new System.Drawing.Size(80, 20);
			this.textBoxRaggio.TabIndex = 10;
			this.textBoxRaggio.Visible = false;
			this.textBoxRaggio.Validated += new System.EventHandler(this.textBoxRaggio_Validated);
			this.textBoxRaggio.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxRaggio_Validating);
			// 
			// textBoxQuotaMedia
			// 
			this.textBoxQuotaMedia.Location = new System.Drawing.Point(259, 119);
			this.textBoxQuotaMedia.Name = "textBoxQuotaMedia";
			this.textBoxQuotaMedia.Size = new System.Drawing.Size(80, 20);
			this.textBoxQuotaMedia.TabIndex = 9;
			this.textBoxQuotaMedia.Visible = false;
			this.textBoxQuotaMedia.Validated += new System.EventHandler(this.textBoxQuotaMedia_Validated);
			this.textBoxQuotaMedia.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxQuotaMedia_Validating);
			// 
			// textBoxQuotaRif
			// 
			this.textBoxQuotaRif.Location = new System.Drawing.Point(259, 95);
			this.textBoxQuotaRif.Name = "textBoxQuotaRif";
			this.textBoxQuotaRif.Size = new System.Drawing.Size(80, 20);
			this.textBoxQuotaRif.TabIndex = 8;
			this.textBoxQuotaRif.Visible = false;
			this.textBoxQuotaRif.Validated += new System.EventHandler(this.textBoxQuotaRif_Validated);
			this.textBoxQuotaRif.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxQuotaRif_Validating);
			// 
			// labelRaggio
			// 
			this.labelRaggio.AutoSize = true;
			this.labelRaggio.Location = new System.Drawing.Point(6, 144);
			this.labelRaggio.Name = "labelRaggio";
			this.labelRaggio.Size = new System.Drawing.Size(35, 13);
			this.labelRaggio.TabIndex = 5;
			this.labelRaggio.Text = "label3";
			this.labelRaggio.Visible = false;
			// 
			// labelQuotaMedia
			// 
			this.labelQuotaMedia.AutoSize = true;
			this.labelQuotaMedia.Location = new System.Drawing.Point(6, 120);
			this.labelQuotaMedia.Name = "labelQuotaMedia";
			this.labelQuotaMedia.Size = new System.Drawing.Size(35, 13);
			this.labelQuotaMedia.TabIndex = 4;
			this.labelQuotaMedia.Text = "label2";
			this.labelQuotaMedia.Visible = false;
			// 
			// labelQuotaRif
			// 
			this.labelQuotaRif.AutoSize = true;
			this.labelQuotaRif.Location = new System.Drawing.Point(6, 98);
			this.labelQuotaRif.Name = "labelQuotaRif";
			this.labelQuotaRif.Size = new System.Drawing.Size(35, 13);
			this.labelQuotaRif.TabIndex = 3;
			this.labelQuotaRif.Text = "label1";
			this.labelQuotaRif.Visible = false;
			// 
			// radioButtonRiduzione2
			// 
			this.radioButtonRiduzione2.AutoSize = true;
			this.radioButtonRiduzione2.Location = new System.Drawing.Point(9, 69);
			this.radioButtonRiduzione2.Name = "radioButtonRiduzione2";
			this.radioButtonRiduzione2.Size = new System.Drawing.Size(85, 17);
			this.radioButtonRiduzione2.TabIndex = 2;
			this.radioButtonRiduzione2.TabStop = true;
			this.radioButtonRiduzione2.Text = "radioButton3";
			this.radioButtonRiduzione2.UseVisualStyleBackColor = true;
			this.radioButtonRiduzione2.Click += new System.EventHandler(this.radioButtonRiduzione2_Click);
			// 
			// radioButtonRiduzione1
			// 
			this.radioButtonRiduzione1.AutoSize = true;
			this.radioButtonRiduzione1.Location = new System.Drawing.Point(9, 46);
			this.radioButtonRiduzione1.Name = "radioButtonRiduzione1";
			this.radioButtonRiduzione1.Size = new System.Drawing.Size(85, 17);
			this.radioButtonRiduzione1.TabIndex = 1;
			this.radioButtonRiduzione1.TabStop = true;
			this.radioButtonRiduzione1.Text = "radioButton2";
			this.radioButtonRiduzione1.UseVisualStyleBackColor = true;
			this.radioButtonRiduzione1.Click += new System.EventHandler(this.radioButtonRiduzione1_Click);
			// 
			// radioButtonRiduzione0
			// 
			this.radioButtonRiduzione0.AutoSize = true;
			this.radioButtonRiduzione0.Location = new System.Drawing.Point(9, 23);
			this.radioButtonRiduzione0.Name = "radioButtonRiduzione0";
			this.radioButtonRiduzione0.Size = new System.Drawing.Size(85, 17);
			this.radioButtonRiduzione0.TabIndex = 0;
			this.radioButtonRiduzione0.TabStop = true;
			this.radioButtonRiduzione0.Text = "radioButton1";
			this.radioButtonRiduzione0.UseVisualStyleBackColor = true;
			this.radioButtonRiduzione0.Click += new System.EventHandler(this.radioButtonRiduzione0_Click);
			// 
			// CalcoloTipoCalcolo2D
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBoxTipoRiduzioneCart);
			this.Controls.Add(this.groupBoxTipoRiduzione2D);
			this.Name = "CalcoloTipoCalcolo2D";
			this.Size = new System.Drawing.Size(440, 303);
			this.groupBoxTipoRiduzioneCart.ResumeLayout(false);
			this.groupBoxTipoRiduzioneCart.PerformLayout();
			this.groupBoxTipoRiduzione2D.ResumeLayout(false);
			this.groupBoxTipoRiduzione2D.PerformLayout();
			this.ResumeLayout(false);

        }
        #endregion
		#endregion
    }
}
