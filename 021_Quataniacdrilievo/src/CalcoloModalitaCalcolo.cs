/*
 * Binds a panel of radio buttons, check boxes and text boxes to a parameter dictionary passed in
 * through setData. The panel fills its captions and choices from that dictionary and writes each
 * user change back at once. setData must run first. It stores the dictionary, fills the code list
 * and then clicks the stored mode choice in code. That click starts a chain in which each Click
 * handler saves its value, loads the next level of options and clicks the stored option there. All
 * handlers share the dato and cod scratch objects, so every write sets dato.tipo just before
 * setDato. Numeric boxes are checked on Validating and saved on Validated.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quatania;
using Quatania.GenericForms;
using Quatania.GenericDatoMgd;

namespace Quatania.cdrilievo
{
	/// <summary>
	/// The designer part nests the verification group inside the mode group, and nests the angular,
	/// linear and altimetric groups inside the verification group, so hiding an outer group also
	/// hides everything within it.
	/// </summary>
	public class CalcoloModalitaCalcolo : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Stays null until setData runs, so any handler that fires earlier fails on its first use
		/// of the dictionary.
		/// </summary>
		GenericForms.IDatiDictionary _datiDictParCalc = null;
		/// <summary>
		/// Filled by getCodici in setData and searched by utility.getLabel for captions, codes and
		/// combo objects.
		/// </summary>
		ArrayList _codiciParCalc = new ArrayList();
		/// <summary>
		/// Scratch value reused for every read and write; each getDato overwrites it, so a value
		/// must be used before the next read.
		/// </summary>
		DatoMgd dato = new DatoMgd();
		/// <summary>
		/// Scratch label entry filled by getLabel: stringa becomes a caption, intero is the code
		/// passed to getDato, and cdObj may hold the ICombo with the allowed values.
		/// </summary>
		DatoMgd cod = new DatoMgd();
		/// <summary>
		/// Result flags of the latest getDato, tested with utility.hasBit before a combo is used.
		/// </summary>
		int resDato;
		private System.Windows.Forms.GroupBox groupBoxTipoModalitaCalcolo;
		private System.Windows.Forms.GroupBox groupBoxTipoVerifica;
		/// <summary>
		/// Of the three verification choices, only the third calls radioButtonVerifica(true) and
		/// loads the tolerance controls.
		/// </summary>
		private System.Windows.Forms.RadioButton radioButtonTipoVerifica0;
		private System.Windows.Forms.RadioButton radioButtonTipoVerifica1;
		private System.Windows.Forms.RadioButton radioButtonTipoVerifica2;
		private System.Windows.Forms.RadioButton radioButtonTipoModalitaCalcolo1;
		private System.Windows.Forms.RadioButton radioButtonTipoModalitaCalcolo0;
		private System.Windows.Forms.CheckBox checkBoxAltimetrica;
		private System.Windows.Forms.CheckBox checkBoxLineare;
		private System.Windows.Forms.CheckBox checkBoxAngolare;
		private System.Windows.Forms.TextBox textBoxVerificaAngolare;
		private System.Windows.Forms.TextBox textBoxAltimetrica3;
		private System.Windows.Forms.TextBox textBoxAltimetrica2;
		private System.Windows.Forms.TextBox textBoxAltimetrica;
		private System.Windows.Forms.TextBox textBoxLineare5;
		private System.Windows.Forms.TextBox textBoxLineare4;
		private System.Windows.Forms.TextBox textBoxLineare3;
		private System.Windows.Forms.TextBox textBoxLineare2;
		private System.Windows.Forms.TextBox textBoxLineare;
		private System.Windows.Forms.RadioButton radioButtonTipoLunghezza1;
		private System.Windows.Forms.RadioButton radioButtonTipoLunghezza0;
		private System.Windows.Forms.Label labelTipoLunghezza;
		private System.Windows.Forms.GroupBox groupBoxAngolare;
		private System.Windows.Forms.GroupBox groupBoxLineare;
		private System.Windows.Forms.GroupBox groupBoxAltimetrica;
		private System.Windows.Forms.Label labelTollLin;
		private System.Windows.Forms.Label labelTollAng;
		private System.Windows.Forms.Label labelUAltimetrica3;
		private System.Windows.Forms.Label labelUAltimetrica2;
		private System.Windows.Forms.Label labelUAltimetrica;
		private System.Windows.Forms.Label labelAltimetrica3;
		private System.Windows.Forms.Label labelAltimetrica2;
		private System.Windows.Forms.Label labelAltimetrica;
		private System.Windows.Forms.Label labelULineare4;
		private System.Windows.Forms.Label labelULineare3;
		private System.Windows.Forms.Label labelULineare2;
		private System.Windows.Forms.Label labelULineare;
		private System.Windows.Forms.Label labelUVerificaAngolare;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public CalcoloModalitaCalcolo()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Returns false only when getCodici does not return 1, and in that case no caption is
		/// touched. If the mode label is missing or the flags test fails, it still returns true and
		/// the designer texts stay in place.
		/// </summary>
		public bool setData(IDatiDictionary datiDictParCalc)
		{
			_datiDictParCalc = datiDictParCalc;

			IParametri p = null;
			if (_datiDictParCalc.getCodici(_codiciParCalc, out p, Defines.CD_CALCOLO_MOD_CALCOLO_DATO) != 1)
				return false;
			
			if(utility.getLabel(_codiciParCalc, Defines.PAR_TIPO_MOD_CALCOLO, ref cod))
			{
				this.groupBoxTipoModalitaCalcolo.Text = cod.stringa;
				resDato = _datiDictParCalc.getDato(cod.intero, dato);
				// The combined DBG_OBJECTREF | DBG_CONTROLREF mask goes to hasBit, and cod.cdObj
				// must also be non-null before it is cast to ICombo.
				if(utility.hasBit(resDato,(DatoMgd.RES)(DatoMgd.RES.DBG_OBJECTREF | DatoMgd.RES.DBG_CONTROLREF)) && cod.cdObj != null)
				{
					ICombo combo = (ICombo)cod.cdObj;
					ArrayList valoriAmmessi = new ArrayList();
					combo.getLista(valoriAmmessi);
					int count = 0;
					// Only the first two allowed values label the buttons; later entries are
					// counted and ignored, and with fewer entries the unused button keeps its
					// designer text.
					foreach(DatoMgd d in valoriAmmessi)
					{
						switch(count)
						{
							case 0:
								this.radioButtonTipoModalitaCalcolo0.Text = d.stringa;
								break;
							case 1:
								this.radioButtonTipoModalitaCalcolo1.Text = d.stringa;
								break;
						}
						count++;
					}

					// Compared after the texts are set, so the stored value selects the button
					// whose text now matches it. PerformClick runs the same handler as a user
					// click, which saves the value again; for button 0 it also loads the
					// verification options. If nothing matches, no button is clicked.
					if(dato.stringa == this.radioButtonTipoModalitaCalcolo0.Text)
					{
						this.radioButtonTipoModalitaCalcolo0.PerformClick();
					}
					else if(dato.stringa == this.radioButtonTipoModalitaCalcolo1.Text)
					{
						this.radioButtonTipoModalitaCalcolo1.PerformClick();
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Saves mode 0 under code 25501, then reads the verification value through the label found
		/// for 25518 and fills up to three buttons from its combo.
		/// </summary>
		private void radioButtonTipoModalitaCalcolo0_Click(object sender, EventArgs e)
		{
			dato.tipo = 25501;
			dato.stringa = this.radioButtonTipoModalitaCalcolo0.Text;
			// The mode is written before the next getDato, because that read overwrites dato with
			// the verification value used in the comparisons below.
			_datiDictParCalc.setDato(dato);

			if(utility.getLabel(_codiciParCalc, 25518, ref cod))
			{
				this.groupBoxTipoVerifica.Text = cod.stringa;
			}
			resDato = _datiDictParCalc.getDato(cod.intero, dato);
			if(utility.hasBit(resDato, DatoMgd.RES.DBG_OBJECTREF) && cod.cdObj != null)
			{
				ICombo combo = (ICombo)cod.cdObj;
				ArrayList valoriAmmessi = new ArrayList();
				combo.getLista(valoriAmmessi);
				int count = 0;
				foreach(DatoMgd d in valoriAmmessi)
				{
					switch(count)
					{
						case 0:
							this.radioButtonTipoVerifica0.Text = d.stringa;
							break;
						case 1:
							this.radioButtonTipoVerifica1.Text = d.stringa;
							break;
						case 2:
							this.radioButtonTipoVerifica2.Text = d.stringa;
							break;
					}
					count++;
				}
				// The group becomes visible only when the combo branch runs; mode 1 hides it
				// again.
				this.groupBoxTipoVerifica.Visible = true;

				// Clicking the stored choice continues the chain; a match on the third button goes
				// on to load all tolerance controls.
				if(dato.stringa == this.radioButtonTipoVerifica0.Text)
				{
					this.radioButtonTipoVerifica0.PerformClick();
				}
				else if(dato.stringa == this.radioButtonTipoVerifica1.Text)
				{
					this.radioButtonTipoVerifica1.PerformClick();
				}
				else if(dato.stringa == this.radioButtonTipoVerifica2.Text)
				{
					this.radioButtonTipoVerifica2.PerformClick();
				}
			}
		}

		/// <summary>
		/// Hides the whole verification group, including every tolerance control inside it. The
		/// values already stored in the dictionary are left as they are.
		/// </summary>
		private void radioButtonTipoModalitaCalcolo1_Click(object sender, EventArgs e)
		{
			dato.tipo = 25501;
			dato.stringa = this.radioButtonTipoModalitaCalcolo1.Text;
			_datiDictParCalc.setDato(dato);

			this.groupBoxTipoVerifica.Visible = false;
		}

		/// <summary>
		/// Sets Visible on every control of the angular, linear and altimetric groups together, and
		/// changes nothing else; verification choices 0 and 1 pass false, and choice 2 passes true.
		/// </summary>
		private void radioButtonVerifica(bool enable)
		{
			this.groupBoxAngolare.Visible = enable;
			this.checkBoxAngolare.Visible = enable;
			this.labelTollAng.Visible = enable;
			this.textBoxVerificaAngolare.Visible = enable;
			this.labelUVerificaAngolare.Visible = enable;

			this.groupBoxLineare.Visible = enable;
			this.checkBoxLineare.Visible = enable;
			this.labelTollLin.Visible = enable;
			this.textBoxLineare.Visible = enable;
			this.labelULineare.Visible = enable;
			this.textBoxLineare2.Visible = enable;
			this.labelULineare2.Visible = enable;
			this.textBoxLineare3.Visible = enable;
			this.labelULineare3.Visible = enable;
			this.textBoxLineare4.Visible = enable;
			this.labelULineare4.Visible = enable;
			this.textBoxLineare5.Visible = enable;
			this.labelTipoLunghezza.Visible = enable;
			this.radioButtonTipoLunghezza0.Visible = enable;
			this.radioButtonTipoLunghezza1.Visible = enable;

			this.groupBoxAltimetrica.Visible = enable;
			this.checkBoxAltimetrica.Visible = enable;
			this.labelAltimetrica.Visible = enable;
			this.labelAltimetrica2.Visible = enable;
			this.labelAltimetrica3.Visible = enable;
			this.textBoxAltimetrica.Visible = enable;
			this.textBoxAltimetrica2.Visible = enable;
			this.textBoxAltimetrica3.Visible = enable;
			this.labelUAltimetrica.Visible = enable;
			this.labelUAltimetrica2.Visible = enable;
			this.labelUAltimetrica3.Visible = enable;
		}

		/// <summary>
		/// Choices 0 and 1 differ only in the text saved under code 25518.
		/// </summary>
		private void radioButtonTipoVerifica0_Click(object sender, EventArgs e)
		{
			dato.tipo = 25518;
			dato.stringa = this.radioButtonTipoVerifica0.Text;
			_datiDictParCalc.setDato(dato);

			this.radioButtonVerifica(false);
		}

		private void radioButtonTipoVerifica1_Click(object sender, EventArgs e)
		{
			dato.tipo = 25518;
			dato.stringa = this.radioButtonTipoVerifica1.Text;
			_datiDictParCalc.setDato(dato);

			this.radioButtonVerifica(false);
		}

		/// <summary>
		/// After saving choice 2, every tolerance control is reloaded from the dictionary, so text
		/// typed earlier and never validated is replaced by the stored value.
		/// </summary>
		private void radioButtonTipoVerifica2_Click(object sender, EventArgs e)
		{
			dato.tipo = 25518;
			dato.stringa = this.radioButtonTipoVerifica2.Text;
			_datiDictParCalc.setDato(dato);

			this.radioButtonVerifica(true);
			
			// Each check box caption comes from its label, and its checked state is read through
			// the intero code of that same label.
			if (utility.getLabel(_codiciParCalc, 26187, ref cod))
			{
				this.checkBoxAngolare.Text = cod.stringa;
			}
			resDato = _datiDictParCalc.getDato(cod.intero, dato);
			this.checkBoxAngolare.Checked = dato.booleano;

			resDato = _datiDictParCalc.getDato(25523, dato);
			// double.ToString uses the current culture, the same culture double.TryParse uses when
			// the box is saved, so the text round-trips.
			this.textBoxVerificaAngolare.Text = dato.reale.ToString();
			this.labelUVerificaAngolare.Text = _datiDictParCalc.getDescrizioneDato(25523, 4);

			
			if (utility.getLabel(_codiciParCalc, 26188, ref cod))
			{
				this.checkBoxLineare.Text = cod.stringa;
			}
			resDato = _datiDictParCalc.getDato(cod.intero, dato);
			this.checkBoxLineare.Checked = dato.booleano;

			resDato = _datiDictParCalc.getDato(25524, dato);
			this.textBoxLineare.Text = dato.reale.ToString();
			this.labelULineare.Text = _datiDictParCalc.getDescrizioneDato(25524, 4);
			// Each of the four linear unit labels ends with " + ", so the row reads as one sum,
			// for example "2 mm + 3 mm + ... + 5" when the description is "mm".
			this.labelULineare.Text += " + ";

			resDato = _datiDictParCalc.getDato(25525, dato);
			this.textBoxLineare2.Text = dato.reale.ToString();
			this.labelULineare2.Text = _datiDictParCalc.getDescrizioneDato(25525, 4);
			this.labelULineare2.Text += " + ";

			resDato = _datiDictParCalc.getDato(25526, dato);
			this.textBoxLineare3.Text = dato.reale.ToString();
			this.labelULineare3.Text = _datiDictParCalc.getDescrizioneDato(25526, 4);
			this.labelULineare3.Text += " + ";

			resDato = _datiDictParCalc.getDato(25527, dato);
			this.textBoxLineare4.Text = dato.reale.ToString();
			this.labelULineare4.Text = _datiDictParCalc.getDescrizioneDato(25527, 4);
			this.labelULineare4.Text += " + ";

			// The fifth linear value has no unit label of its own; it closes the sum.
			resDato = _datiDictParCalc.getDato(25528, dato);
			this.textBoxLineare5.Text = dato.reale.ToString();


			if (utility.getLabel(_codiciParCalc, 25530, ref cod))
			{
				this.labelTipoLunghezza.Text = cod.stringa;
			}
			resDato = _datiDictParCalc.getDato(cod.intero, dato);
			// Same combo pattern as the mode group: two length-type buttons are filled, and the
			// stored one is clicked, which saves it again under 25530.
			if(utility.hasBit(resDato, DatoMgd.RES.DBG_OBJECTREF) && cod.cdObj != null)
			{
				ICombo combo = (ICombo)cod.cdObj;
				ArrayList valoriAmmessi = new ArrayList();
				combo.getLista(valoriAmmessi);
				int count = 0;
				foreach(DatoMgd d in valoriAmmessi)
				{
					switch(count)
					{
						case 0:
							this.radioButtonTipoLunghezza0.Text = d.stringa;
							break;
						case 1:
							this.radioButtonTipoLunghezza1.Text = d.stringa;
							break;
					}
					count++;
				}

				if(dato.stringa == this.radioButtonTipoLunghezza0.Text)
				{
					this.radioButtonTipoLunghezza0.PerformClick();
				}
				else if(dato.stringa == this.radioButtonTipoLunghezza1.Text)
				{
					this.radioButtonTipoLunghezza1.PerformClick();
				}
			}

			if (utility.getLabel(_codiciParCalc, 26189, ref cod))
			{
				this.checkBoxAltimetrica.Text = cod.stringa;
			}
			resDato = _datiDictParCalc.getDato(cod.intero, dato);
			this.checkBoxAltimetrica.Checked = dato.booleano;
			
			// Each altimetric row loads only when its label is found; otherwise it keeps its
			// designer texts. The left caption uses description selector 1 and the unit label on
			// the right uses selector 4.
			if (utility.getLabel(_codiciParCalc, 25529, ref cod))
			{
				this.labelAltimetrica.Text = _datiDictParCalc.getDescrizioneDato(cod.intero, 1);
				resDato = _datiDictParCalc.getDato(cod.intero, dato);
				this.textBoxAltimetrica.Text = dato.reale.ToString();
				this.labelUAltimetrica.Text = _datiDictParCalc.getDescrizioneDato(cod.intero, 4);
			}
			if (utility.getLabel(_codiciParCalc, 25531, ref cod))
			{
				this.labelAltimetrica2.Text = _datiDictParCalc.getDescrizioneDato(cod.intero, 1);
				resDato = _datiDictParCalc.getDato(cod.intero, dato);
				this.textBoxAltimetrica2.Text = dato.reale.ToString();
				this.labelUAltimetrica2.Text = _datiDictParCalc.getDescrizioneDato(cod.intero, 4);
			}
			if (utility.getLabel(_codiciParCalc, 25532, ref cod))
			{
				this.labelAltimetrica3.Text = _datiDictParCalc.getDescrizioneDato(cod.intero, 1);
				resDato = _datiDictParCalc.getDato(cod.intero, dato);
				this.textBoxAltimetrica3.Text = dato.reale.ToString();
				this.labelUAltimetrica3.Text = _datiDictParCalc.getDescrizioneDato(cod.intero, 4);
			}
		}
		
		/// <summary>
		/// A check box has already toggled Checked when Click is raised, so the new state is what
		/// gets saved under 26187.
		/// </summary>
		private void checkBoxAngolare_Click(object sender, EventArgs e)
		{
			dato.tipo = 26187;
			dato.booleano = this.checkBoxAngolare.Checked;
			_datiDictParCalc.setDato(dato);
		}

		/// <summary>
		/// Setting Cancel keeps focus in the box until utility.isValidAsDouble accepts the text, so
		/// the Validated handler only ever sees accepted text.
		/// </summary>
		private void textBoxVerificaAngolare_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(!utility.isValidAsDouble(this.textBoxVerificaAngolare.Text))
				e.Cancel = true;
		}

		/// <summary>
		/// Parses straight into dato.reale with the current culture and saves the result under
		/// 25523. Each text box below repeats this Validating/Validated pair with its own code.
		/// </summary>
		private void textBoxVerificaAngolare_Validated(object sender, EventArgs e)
		{
			dato.tipo = 25523;
			double.TryParse(this.textBoxVerificaAngolare.Text,out dato.reale);
			_datiDictParCalc.setDato(dato);
		}

		private void checkBoxLineare_Click(object sender, EventArgs e)
		{
			dato.tipo = 26188;
			dato.booleano = this.checkBoxLineare.Checked;
			_datiDictParCalc.setDato(dato);
		}

		private void textBoxLineare_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(!utility.isValidAsDouble(this.textBoxLineare.Text))
				e.Cancel = true;
		}

		private void textBoxLineare_Validated(object sender, EventArgs e)
		{
			dato.tipo = 25524;
			// Saved under 25524, the first term of the linear sum.
			double.TryParse(this.textBoxLineare.Text,out dato.reale);
			_datiDictParCalc.setDato(dato);
		}

		private void textBoxLineare2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(!utility.isValidAsDouble(this.textBoxLineare2.Text))
				e.Cancel = true;
		}

		private void textBoxLineare2_Validated(object sender, EventArgs e)
		{
			dato.tipo = 25525;
			// Saved under 25525, the second term of the linear sum.
			double.TryParse(this.textBoxLineare2.Text,out dato.reale);
			_datiDictParCalc.setDato(dato);
		}

		private void textBoxLineare3_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(!utility.isValidAsDouble(this.textBoxLineare3.Text))
				e.Cancel = true;
		}

		private void textBoxLineare3_Validated(object sender, EventArgs e)
		{
			dato.tipo = 25526;
			// Saved under 25526, the third term of the linear sum.
			double.TryParse(this.textBoxLineare3.Text,out dato.reale);
			_datiDictParCalc.setDato(dato);
		}

		private void textBoxLineare4_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(!utility.isValidAsDouble(this.textBoxLineare4.Text))
				e.Cancel = true;
		}

		private void textBoxLineare4_Validated(object sender, EventArgs e)
		{
			dato.tipo = 25527;
			// Saved under 25527, the fourth term of the linear sum.
			double.TryParse(this.textBoxLineare4.Text,out dato.reale);
			_datiDictParCalc.setDato(dato);
		}

		private void textBoxLineare5_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(!utility.isValidAsDouble(this.textBoxLineare5.Text))
				e.Cancel = true;
		}

		private void textBoxLineare5_Validated(object sender, EventArgs e)
		{
			dato.tipo = 25528;
			// Saved under 25528, the last term, which has no unit label.
			double.TryParse(this.textBoxLineare5.Text,out dato.reale);
			_datiDictParCalc.setDato(dato);
		}

		/// <summary>
		/// Reached both by a user click and by PerformClick from radioButtonTipoVerifica2_Click; it
		/// saves the button text under 25530.
		/// </summary>
		private void radioButtonTipoLunghezza0_Click(object sender, EventArgs e)
		{
			dato.tipo = 25530;
			dato.stringa = this.radioButtonTipoLunghezza0.Text;
			_datiDictParCalc.setDato(dato);
		}

		/// <summary>
		/// Saves the second length type under the same code 25530, so only the last clicked choice
		/// is kept.
		/// </summary>
		private void radioButtonTipoLunghezza1_Click(object sender, EventArgs e)
		{
			dato.tipo = 25530;
			dato.stringa = this.radioButtonTipoLunghezza1.Text;
			_datiDictParCalc.setDato(dato);
		}

		/// <summary>
		/// Saves the new checked state under 26189, following the same pattern as the angular and
		/// linear check boxes.
		/// </summary>
		private void checkBoxAltimetrica_Click(object sender, EventArgs e)
		{
			dato.tipo = 26189;
			dato.booleano = this.checkBoxAltimetrica.Checked;
			_datiDictParCalc.setDato(dato);
		}

		private void textBoxAltimetrica_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(!utility.isValidAsDouble(this.textBoxAltimetrica.Text))
				e.Cancel = true;
		}

		private void textBoxAltimetrica_Validated(object sender, EventArgs e)
		{
			dato.tipo = 25529;
			// Saved under 25529, the code also used to fetch this row's caption and unit label
			// when the row was loaded.
			double.TryParse(this.textBoxAltimetrica.Text,out dato.reale);
			_datiDictParCalc.setDato(dato);
		}

		private void textBoxAltimetrica2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(!utility.isValidAsDouble(this.textBoxAltimetrica2.Text))
				e.Cancel = true;
		}

		private void textBoxAltimetrica2_Validated(object sender, EventArgs e)
		{
			dato.tipo = 25531;
			// Saved under 25531, matching the code this row was loaded from.
			double.TryParse(this.textBoxAltimetrica2.Text,out dato.reale);
			_datiDictParCalc.setDato(dato);
		}

		private void textBoxAltimetrica3_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(!utility.isValidAsDouble(this.textBoxAltimetrica3.Text))
				e.Cancel = true;
		}

		private void textBoxAltimetrica3_Validated(object sender, EventArgs e)
		{
			dato.tipo = 25532;
			// Saved under 25532, matching the code this row was loaded from.
			double.TryParse(this.textBoxAltimetrica3.Text,out dato.reale);
			_datiDictParCalc.setDato(dato);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on explicit disposal; the base call then
			// disposes the child controls.
			if( disposing )
			{
				if (components != null) 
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
			this.groupBoxTipoModalitaCalcolo = new System.Windows.Forms.GroupBox();
			this.groupBoxTipoVerifica = new System.Windows.Forms.GroupBox();
			this.radioButtonTipoVerifica0 = new System.Windows.Forms.RadioButton();
			this.radioButtonTipoVerifica1 = new System.Windows.Forms.RadioButton();
			this.radioButtonTipoVerifica2 = new System.Windows.Forms.RadioButton();
			this.groupBoxAngolare = new System.Windows.Forms.GroupBox();
			this.labelUVerificaAngolare = new System.Windows.Forms.Label();
			this.textBoxVerificaAngolare = new System.Windows.Forms.TextBox();
			this.labelTollAng = new System.Windows.Forms.Label();
			this.checkBoxAngolare = new System.Windows.Forms.CheckBox();
			this.groupBoxAltimetrica = new System.Windows.Forms.GroupBox();
			this.labelUAltimetrica3 = new System.Windows.Forms.Label();
			this.labelUAltimetrica2 = new System.Windows.Forms.Label();
			this.labelUAltimetrica = new System.Windows.Forms.Label();
			this.labelAltimetrica3 = new System.Windows.Forms.Label();
			this.textBoxAltimetrica3 = new System.Windows.Forms.TextBox();
			this.labelAltimetrica2 = new System.Windows.Forms.Label();
			this.textBoxAltimetrica2 = new System.Windows.Forms.TextBox();
			this.labelAltimetrica = new System.Windows.Forms.Label();
			this.textBoxAltimetrica = new System.Windows.Forms.TextBox();
			this.checkBoxAltimetrica = new System.Windows.Forms.CheckBox();
			this.groupBoxLineare = new System.Windows.Forms.GroupBox();
			this.labelTipoLunghezza = new System.Windows.Forms.Label();
			this.radioButtonTipoLunghezza1 = new System.Windows.Forms.RadioButton();
			this.textBoxLineare5 = new System.Windows.Forms.TextBox();
			this.checkBoxLineare = new System.Windows.Forms.CheckBox();
			this.textBoxLineare4 = new System.Windows.Forms.TextBox();
			this.radioButtonTipoLunghezza0 = new System.Windows.Forms.RadioButton();
			this.textBoxLineare3 = new System.Windows.Forms.TextBox();
			this.textBoxLineare2 = new System.Windows.Forms.TextBox();
			this.labelULineare4 = new System.Windows.Forms.Label();
			this.textBoxLineare = new System.Windows.Forms.TextBox();
			this.labelULineare3 = new System.Windows.Forms.Label();
			this.labelULineare2 = new System.Windows.Forms.Label();
			this.labelULineare = new System.Windows.Forms.Label();
			this.labelTollLin = new System.Windows.Forms.Label();
			this.radioButtonTipoModalitaCalcolo1 = new System.Windows.Forms.RadioButton();
			this.radioButtonTipoModalitaCalcolo0 = new System.Windows.Forms.RadioButton();
			this.groupBoxTipoModalitaCalcolo.SuspendLayout();
			this.groupBoxTipoVerifica.SuspendLayout();
			this.groupBoxAngolare.SuspendLayout();
			this.groupBoxAltimetrica.SuspendLayout();
			this.groupBoxLineare.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxTipoModalitaCalcolo
			// 
			this.groupBoxTipoModalitaCalcolo.Controls.Add(this.groupBoxTipoVerifica);
			this.groupBoxTipoModalitaCalcolo.Controls.Add(this.radioButtonTipoModalitaCalcolo1);
			this.groupBoxTipoModalitaCalcolo.Controls.Add(this.radioButtonTipoModalitaCalcolo0);
			this.groupBoxTipoModalitaCalcolo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxTipoModalitaCalcolo.Location = new System.Drawing.Point(0, 0);
			this.groupBoxTipoModalitaCalcolo.Name = "groupBoxTipoModalitaCalcolo";
			this.groupBoxTipoModalitaCalcolo.Size = new System.Drawing.Size(508, 418);
			this.groupBoxTipoModalitaCalcolo.TabIndex = 0;
			this.groupBoxTipoModalitaCalcolo.TabStop = false;
			this.groupBoxTipoModalitaCalcolo.Text = "groupBox1";
			// 
			// groupBoxTipoVerifica
			// 
			this.groupBoxTipoVerifica.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxTipoVerifica.Controls.Add(this.radioButtonTipoVerifica0);
			this.groupBoxTipoVerifica.Controls.Add(this.radioButtonTipoVerifica1);
			this.groupBoxTipoVerifica.Controls.Add(this.radioButtonTipoVerifica2);
			this.groupBoxTipoVerifica.Controls.Add(this.groupBoxAngolare);
			this.groupBoxTipoVerifica.Controls.Add(this.groupBoxAltimetrica);
			this.groupBoxTipoVerifica.Controls.Add(this.groupBoxLineare);
			this.groupBoxTipoVerifica.Location = new System.Drawing.Point(10, 36);
			this.groupBoxTipoVerifica.Name = "groupBoxTipoVerifica";
			this.groupBoxTipoVerifica.Size = new System.Drawing.Size(488, 369);
			this.groupBoxTipoVerifica.TabIndex = 2;
			this.groupBoxTipoVerifica.TabStop = false;
			this.groupBoxTipoVerifica.Text = "groupBox2";
			// 
			// radioButtonTipoVerifica0
			// 
			this.radioButtonTipoVerifica0.AutoSize = true;
			this.radioButtonTipoVerifica0.Location = new System.Drawing.Point(6, 17);
			this.radioButtonTipoVerifica0.Name = "radioButtonTipoVerifica0";
			this.radioButtonTipoVerifica0.Size = new System.Drawing.Size(85, 17);
			this.radioButtonTipoVerifica0.TabIndex = 3;
			this.radioButtonTipoVerifica0.TabStop = true;
			this.radioButtonTipoVerifica0.Text = "radioButton5";
			this.radioButtonTipoVerifica0.UseVisualStyleBackColor = true;
			this.radioButtonTipoVerifica0.Click += new System.EventHandler(this.radioButtonTipoVerifica0_Click);
			// 
			// radioButtonTipoVerifica1
			// 
			this.radioButtonTipoVerifica1.AutoSize = true;
			this.radioButtonTipoVerifica1.Location = new System.Drawing.Point(140, 17);
			this.radioButtonTipoVerifica1.Name = "radioButtonTipoVerifica1";
			this.radioButtonTipoVerifica1.Size = new System.Drawing.Size(85, 17);
			this.radioButtonTipoVerifica1.TabIndex = 2;
			this.radioButtonTipoVerifica1.TabStop = true;
			this.radioButtonTipoVerifica1.Text = "radioButton4";
			this.radioButtonTipoVerifica1.UseVisualStyleBackColor = true;
			this.radioButtonTipoVerifica1.Click += new System.EventHandler(this.radioButtonTipoVerifica1_Click);
			// 
			// radioButtonTipoVerifica2
			// 
			this.radioButtonTipoVerifica2.AutoSize = true;
			this.radioButtonTipoVerifica2.Location = new System.Drawing.Point(347, 17);
			this.radioButtonTipoVerifica2.Name = "radioButtonTipoVerifica2";
			this.radioButtonTipoVerifica2.Size = new System.Drawing.Size(85, 17);
			this.radioButtonTipoVerifica2.TabIndex = 1;
			this.radioButtonTipoVerifica2.TabStop = true;
			this.radioButtonTipoVerifica2.Text = "radioButton3";
			this.radioButtonTipoVerifica2.UseVisualStyleBackColor = true;
			this.radioButtonTipoVerifica2.Click += new System.EventHandler(this.radioButtonTipoVerifica2_Click);
			// 
			// groupBoxAngolare
			// 
			this.groupBoxAngolare.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxAngolare.Controls.Add(this.labelUVerificaAngolare);
			this.groupBoxAngolare.Controls.Add(this.textBoxVerificaAngolare);
			this.groupBoxAngolare.Controls.Add(this.labelTollAng);
			this.groupBoxAngolare.Controls.Add(this.checkBoxAngolare);
			this.groupBoxAngolare.Location = new System.Drawing.Point(6, 36);
			this.groupBoxAngolare.Name = "groupBoxAngolare";
			this.groupBoxAngolare.Size = new System.Drawing.Size(476, 49);
			this.groupBoxAngolare.TabIndex = 19;
			this.groupBoxAngolare.TabStop = false;
			// 
			// labelUVerificaAngolare
			// 
			this.labelUVerificaAngolare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelUVerificaAngolare.AutoSize = true;
			this.labelUVerificaAngolare.Location = new System.Drawing.Point(377, 27);
			this.labelUVerificaAngolare.Name = "labelUVerificaAngolare";
			this.labelUVerificaAngolare.Size = new System.Drawing.Size(35, 13);
			this.labelUVerificaAngolare.TabIndex = 16;
			this.labelUVerificaAngolare.Text = "label3";
			// 
			// textBoxVerificaAngolare
			// 
			this.textBoxVerificaAngolare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxVerificaAngolare.Location = new System.Drawing.Point(289, 24);
			this.textBoxVerificaAngolare.Name = "textBoxVerificaAngolare";
			this.textBoxVerificaAngolare.Size = new System.Drawing.Size(80, 20);
			this.textBoxVerificaAngolare.TabIndex = 15;
			this.textBoxVerificaAngolare.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxVerificaAngolare_Validating);
			this.textBoxVerificaAngolare.Validated += new System.EventHandler(this.textBoxVerificaAngolare_Validated);
			// 
			// labelTollAng
			// 
			this.labelTollAng.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelTollAng.AutoSize = true;
			this.labelTollAng.Location = new System.Drawing.Point(215, 27);
			this.labelTollAng.Name = "labelTollAng";
			this.labelTollAng.Size = new System.Drawing.Size(33, 13);
			this.labelTollAng.TabIndex = 1;
			this.labelTollAng.Text = "Toll =";
			// 
			// checkBoxAngolare
			// 
			this.checkBoxAngolare.AutoSize = true;
			this.checkBoxAngolare.Location = new System.Drawing.Point(13, 13);
			this.checkBoxAngolare.Name = "checkBoxAngolare";
			this.checkBoxAngolare.Size = new System.Drawing.Size(80, 17);
			this.checkBoxAngolare.TabIndex = 4;
			this.checkBoxAngolare.Text = "checkBox1";
			this.checkBoxAngolare.UseVisualStyleBackColor = true;
			this.checkBoxAngolare.Click += new System.EventHandler(this.checkBoxAngolare_Click);
			// 
			// groupBoxAltimetrica
			// 
			this.groupBoxAltimetrica.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxAltimetrica.Controls.Add(this.labelUAltimetrica3);
			this.groupBoxAltimetrica.Controls.Add(this.labelUAltimetrica2);
			this.groupBoxAltimetrica.Controls.Add(this.labelUAltimetrica);
			this.groupBoxAltimetrica.Controls.Add(this.labelAltimetrica3);
			this.groupBoxAltimetrica.Controls.Add(this.textBoxAltimetrica3);
			this.groupBoxAltimetrica.Controls.Add(this.labelAltimetrica2);
			this.groupBoxAltimetrica.Controls.Add(this.textBoxAltimetrica2);
			this.groupBoxAltimetrica.Controls.Add(this.labelAltimetrica);
			this.groupBoxAltimetrica.Controls.Add(this.textBoxAltimetrica);
			this.groupBoxAltimetrica.Controls.Add(this.checkBoxAltimetrica);
			this.groupBoxAltimetrica.Location = new System.Drawing.Point(6, 260);
			this.groupBoxAltimetrica.Name = "groupBoxAltimetrica";
			this.groupBoxAltimetrica.Size = new System.Drawing.Size(476, 104);
			this.groupBoxAltimetrica.TabIndex = 20;
			this.groupBoxAltimetrica.TabStop = false;
			// 
			// labelUAltimetrica3
			// 
			this.labelUAltimetrica3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelUAltimetrica3.AutoSize = true;
			this.labelUAltimetrica3.Location = new System.Drawing.Point(377, 80);
			this.labelUAltimetrica3.Name = "labelUAltimetrica3";
			this.labelUAltimetrica3.Size = new System.Drawing.Size(35, 13);
			this.labelUAltimetrica3.TabIndex = 10;
			this.labelUAltimetrica3.Text = "label1";
			// 
			// labelUAltimetrica2
			// 
			this.labelUAltimetrica2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelUAltimetrica2.AutoSize = true;
			this.labelUAltimetrica2.Location = new System.Drawing.Point(377, 57);
			this.labelUAltimetrica2.Name = "labelUAltimetrica2";
			this.labelUAltimetrica2.Size = new System.Drawing.Size(35, 13);
			this.labelUAltimetrica2.TabIndex = 9;
			this.labelUAltimetrica2.Text = "label2";
			// 
			// labelUAltimetrica
			// 
			this.labelUAltimetrica.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelUAltimetrica.AutoSize = true;
			this.labelUAltimetrica.Location = new System.Drawing.Point(377, 34);
			this.labelUAltimetrica.Name = "labelUAltimetrica";
			this.labelUAltimetrica.Size = new System.Drawing.Size(35, 13);
			this.labelUAltimetrica.TabIndex = 8;
			this.labelUAltimetrica.Text = "label3";
			// 
			// labelAltimetrica3
			// 
			this.labelAltimetrica3.AutoSize = true;
			this.labelAltimetrica3.Location = new System.Drawing.Point(45, 80);
			this.labelAltimetrica3.Name = "labelAltimetrica3";
			this.labelAltimetrica3.Size = new System.Drawing.Size(35, 13);
			this.labelAltimetrica3.TabIndex = 7;
			this.labelAltimetrica3.Text = "label1";
			// 
			// textBoxAltimetrica3
			// 
			this.textBoxAltimetrica3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxAltimetrica3.Location = new System.Drawing.Point(289, 77);
			this.textBoxAltimetrica3.Name = "textBoxAltimetrica3";
			this.textBoxAltimetrica3.Size = new System.Drawing.Size(80, 20);
			this.textBoxAltimetrica3.TabIndex = 14;
			this.textBoxAltimetrica3.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxAltimetrica3_Validating);
			this.textBoxAltimetrica3.Validated += new System.EventHandler(this.textBoxAltimetrica3_Validated);
			// 
			// labelAltimetrica2
			// 
			this.labelAltimetrica2.AutoSize = true;
			this.labelAltimetrica2.Location = new System.Drawing.Point(45, 57);
			this.labelAltimetrica2.Name = "labelAltimetrica2";
			this.labelAltimetrica2.Size = new System.Drawing.Size(35, 13);
			this.labelAltimetrica2.TabIndex = 2;
			this.labelAltimetrica2.Text = "label2";
			// 
			// textBoxAltimetrica2
			// 
			this.textBoxAltimetrica2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxAltimetrica2.Location = new System.Drawing.Point(289, 54);
			this.textBoxAltimetrica2.Name = "textBoxAltimetrica2";
			this.textBoxAltimetrica2.Size = new System.Drawing.Size(80, 20);
			this.textBoxAltimetrica2.TabIndex = 13;
			this.textBoxAltimetrica2.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxAltimetrica2_Validating);
			this.textBoxAltimetrica2.Validated += new System.EventHandler(this.textBoxAltimetrica2_Validated);
			// 
			// labelAltimetrica
			// 
			this.labelAltimetrica.AutoSize = true;
			this.labelAltimetrica.Location = new System.Drawing.Point(45, 34);
			this.labelAltimetrica.Name = "labelAltimetrica";
			this.labelAltimetrica.Size = new System.Drawing.Size(35, 13);
			this.labelAltimetrica.TabIndex = 1;
			this.labelAltimetrica.Text = "label3";
			// 
			// textBoxAltimetrica
			// 
			this.textBoxAltimetrica.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxAltimetrica.Location = new System.Drawing.Point(289, 31);
			this.textBoxAltimetrica.Name = "textBoxAltimetrica";
			this.textBoxAltimetrica.Size = new System.Drawing.Size(80, 20);
			this.textBoxAltimetrica.TabIndex = 12;
			this.textBoxAltimetrica.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxAltimetrica_Validating);
			this.textBoxAltimetrica.Validated += new System.EventHandler(this.textBoxAltimetrica_Validated);
			// 
			// checkBoxAltimetrica
			// 
			this.checkBoxAltimetrica.AutoSize = true;
			this.checkBoxAltimetrica.Location = new System.Drawing.Point(13, 14);
			this.checkBoxAltimetrica.Name = "checkBoxAltimetrica";
			this.checkBoxAltimetrica.Size = new System.Drawing.Size(80, 17);
			this.checkBoxAltimetrica.TabIndex = 6;
			this.checkBoxAltimetrica.Text = "checkBox3";
			this.checkBoxAltimetrica.UseVisualStyleBackColor = true;
			this.checkBoxAltimetrica.Click += new System.EventHandler(this.checkBoxAltimetrica_Click);
			// 
			// groupBoxLineare
			// 
			this.groupBoxLineare.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxLineare.Controls.Add(this.labelTipoLunghezza);
			this.groupBoxLineare.Controls.Add(this.radioButtonTipoLunghezza1);
			this.groupBoxLineare.Controls.Add(this.textBoxLineare5);
			this.groupBoxLineare.Controls.Add(this.checkBoxLineare);
			this.groupBoxLineare.Controls.Add(this.textBoxLineare4);
			this.groupBoxLineare.Controls.Add(this.radioButtonTipoLunghezza0);
			this.groupBoxLineare.Controls.Add(this.textBoxLineare3);
			this.groupBoxLineare.Controls.Add(this.textBoxLineare2);
			this.groupBoxLineare.Controls.Add(this.labelULineare4);
			this.groupBoxLineare.Controls.Add(this.textBoxLineare);
			this.groupBoxLineare.Controls.Add(this.labelULineare3);
			this.groupBoxLineare.Controls.Add(this.labelULineare2);
			this.groupBoxLineare.Controls.Add(this.labelULineare);
			this.groupBoxLineare.Controls.Add(this.labelTollLin);
			this.groupBoxLineare.Location = new System.Drawing.Point(6, 88);
			this.groupBoxLineare.Name = "groupBoxLineare";
			this.groupBoxLineare.Size = new System.Drawing.Size(476, 169);
			this.groupBoxLineare.TabIndex = 20;
			this.groupBoxLineare.TabStop = false;
			// 
			// labelTipoLunghezza
			// 
			this.labelTipoLunghezza.AutoSize = true;
			this.labelTipoLunghezza.Location = new System.Drawing.Point(10, 147);
			this.labelTipoLunghezza.Name = "labelTipoLunghezza";
			this.labelTipoLunghezza.Size = new System.Drawing.Size(35, 13);
			this.labelTipoLunghezza.TabIndex = 16;
			this.labelTipoLunghezza.Text = "label1";
			// 
			// radioButtonTipoLunghezza1
			// 
			this.radioButtonTipoLunghezza1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonTipoLunghezza1.AutoSize = true;
			this.radioButtonTipoLunghezza1.Location = new System.Drawing.Point(380, 145);
			this.radioButtonTipoLunghezza1.Name = "radioButtonTipoLunghezza1";
			this.radioButtonTipoLunghezza1.Size = new System.Drawing.Size(85, 17);
			this.radioButtonTipoLunghezza1.TabIndex = 18;
			this.radioButtonTipoLunghezza1.TabStop = true;
			this.radioButtonTipoLunghezza1.Text = "radioButton7";
			this.radioButtonTipoLunghezza1.UseVisualStyleBackColor = true;
			this.radioButtonTipoLunghezza1.Click += new System.EventHandler(this.radioButtonTipoLunghezza1_Click);
			// 
			// textBoxLineare5
			// 
			this.textBoxLineare5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxLineare5.Location = new System.Drawing.Point(289, 118);
			this.textBoxLineare5.Name = "textBoxLineare5";
			this.textBoxLineare5.Size = new System.Drawing.Size(80, 20);
			this.textBoxLineare5.TabIndex = 11;
			this.textBoxLineare5.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxLineare5_Validating);
			this.textBoxLineare5.Validated += new System.EventHandler(this.textBoxLineare5_Validated);
			// 
			// checkBoxLineare
			// 
			this.checkBoxLineare.AutoSize = true;
			this.checkBoxLineare.Location = new System.Drawing.Point(13, 16);
			this.checkBoxLineare.Name = "checkBoxLineare";
			this.checkBoxLineare.Size = new System.Drawing.Size(80, 17);
			this.checkBoxLineare.TabIndex = 5;
			this.checkBoxLineare.Text = "checkBox2";
			this.checkBoxLineare.UseVisualStyleBackColor = true;
			this.checkBoxLineare.Click += new System.EventHandler(this.checkBoxLineare_Click);
			// 
			// textBoxLineare4
			// 
			this.textBoxLineare4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxLineare4.Location = new System.Drawing.Point(289, 95);
			this.textBoxLineare4.Name = "textBoxLineare4";
			this.textBoxLineare4.Size = new System.Drawing.Size(80, 20);
			this.textBoxLineare4.TabIndex = 10;
			this.textBoxLineare4.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxLineare4_Validating);
			this.textBoxLineare4.Validated += new System.EventHandler(this.textBoxLineare4_Validated);
			// 
			// radioButtonTipoLunghezza0
			// 
			this.radioButtonTipoLunghezza0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonTipoLunghezza0.AutoSize = true;
			this.radioButtonTipoLunghezza0.Location = new System.Drawing.Point(289, 145);
			this.radioButtonTipoLunghezza0.Name = "radioButtonTipoLunghezza0";
			this.radioButtonTipoLunghezza0.Size = new System.Drawing.Size(85, 17);
			this.radioButtonTipoLunghezza0.TabIndex = 17;
			this.radioButtonTipoLunghezza0.TabStop = true;
			this.radioButtonTipoLunghezza0.Text = "radioButton6";
			this.radioButtonTipoLunghezza0.UseVisualStyleBackColor = true;
			this.radioButtonTipoLunghezza0.Click += new System.EventHandler(this.radioButtonTipoLunghezza0_Click);
			// 
			// textBoxLineare3
			// 
			this.textBoxLineare3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxLineare3.Location = new System.Drawing.Point(289, 72);
			this.textBoxLineare3.Name = "textBoxLineare3";
			this.textBoxLineare3.Size = new System.Drawing.Size(80, 20);
			this.textBoxLineare3.TabIndex = 9;
			this.textBoxLineare3.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxLineare3_Validating);
			this.textBoxLineare3.Validated += new System.EventHandler(this.textBoxLineare3_Validated);
			// 
			// textBoxLineare2
			// 
			this.textBoxLineare2.AcceptsReturn = true;
			this.textBoxLineare2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxLineare2.Location = new System.Drawing.Point(289, 49);
			this.textBoxLineare2.Name = "textBoxLineare2";
			this.textBoxLineare2.Size = new System.Drawing.Size(80, 20);
			this.textBoxLineare2.TabIndex = 8;
			this.textBoxLineare2.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxLineare2_Validating);
			this.textBoxLineare2.Validated += new System.EventHandler(this.textBoxLineare2_Validated);
			// 
			// labelULineare4
			// 
			this.labelULineare4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelULineare4.AutoSize = true;
			this.labelULineare4.Location = new System.Drawing.Point(377, 98);
			this.labelULineare4.Name = "labelULineare4";
			this.labelULineare4.Size = new System.Drawing.Size(35, 13);
			this.labelULineare4.TabIndex = 14;
			this.labelULineare4.Text = "label3";
			// 
			// textBoxLineare
			// 
			this.textBoxLineare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxLineare.Location = new System.Drawing.Point(289, 26);
			this.textBoxLineare.Name = "textBoxLineare";
			this.textBoxLineare.Size = new System.Drawing.Size(80, 20);
			this.textBoxLineare.TabIndex = 7;
			this.textBoxLineare.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxLineare_Validating);
			this.textBoxLineare.Validated += new System.EventHandler(this.textBoxLineare_Validated);
			// 
			// labelULineare3
			// 
			this.labelULineare3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelULineare3.AutoSize = true;
			this.labelULineare3.Location = new System.Drawing.Point(377, 75);
			this.labelULineare3.Name = "labelULineare3";
			this.labelULineare3.Size = new System.Drawing.Size(35, 13);
			this.labelULineare3.TabIndex = 13;
			this.labelULineare3.Text = "label1";
			// 
			// labelULineare2
			// 
			this.labelULineare2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelULineare2.AutoSize = true;
			this.labelULineare2.Location = new System.Drawing.Point(377, 53);
			this.labelULineare2.Name = "labelULineare2";
			this.labelULineare2.Size = new System.Drawing.Size(35, 13);
			this.labelULineare2.TabIndex = 12;
			this.labelULineare2.Text = "label2";
			// 
			// labelULineare
			// 
			this.labelULineare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelULineare.AutoSize = true;
			this.labelULineare.Location = new System.Drawing.Point(377, 29);
			this.labelULineare.Name = "labelULineare";
			this.labelULineare.Size = new System.Drawing.Size(35, 13);
			this.labelULineare.TabIndex = 11;
			this.labelULineare.Text = "label3";
			// 
			// labelTollLin
			// 
			this.labelTollLin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelTollLin.AutoSize = true;
			this.labelTollLin.Location = new System.Drawing.Point(215, 29);
			this.labelTollLin.Name = "labelTollLin";
			this.labelTollLin.Size = new System.Drawing.Size(33, 13);
			this.labelTollLin.TabIndex = 0;
			this.labelTollLin.Text = "Toll =";
			// 
			// radioButtonTipoModalitaCalcolo1
			// 
			this.radioButtonTipoModalitaCalcolo1.AutoSize = true;
			this.radioButtonTipoModalitaCalcolo1.Location = new System.Drawing.Point(228, 16);
			this.radioButtonTipoModalitaCalcolo1.Name = "radioButtonTipoModalitaCalcolo1";
			this.radioButtonTipoModalitaCalcolo1.Size = new System.Drawing.Size(85, 17);
			this.radioButtonTipoModalitaCalcolo1.TabIndex = 1;
			this.radioButtonTipoModalitaCalcolo1.TabStop = true;
			this.radioButtonTipoModalitaCalcolo1.Text = "radioButton2";
			this.radioButtonTipoModalitaCalcolo1.UseVisualStyleBackColor = true;
			this.radioButtonTipoModalitaCalcolo1.Click += new System.EventHandler(this.radioButtonTipoModalitaCalcolo1_Click);
			// 
			// radioButtonTipoModalitaCalcolo0
			// 
			this.radioButtonTipoModalitaCalcolo0.AutoSize = true;
			this.radioButtonTipoModalitaCalcolo0.Location = new System.Drawing.Point(7, 16);
			this.radioButtonTipoModalitaCalcolo0.Name = "radioButtonTipoModalitaCalcolo0";
			this.radioButtonTipoModalitaCalcolo0.Size = new System.Drawing.Size(85, 17);
			this.radioButtonTipoModalitaCalcolo0.TabIndex = 0;
			this.radioButtonTipoModalitaCalcolo0.TabStop = true;
			this.radioButtonTipoModalitaCalcolo0.Text = "radioButton1";
			this.radioButtonTipoModalitaCalcolo0.UseVisualStyleBackColor = true;
			this.radioButtonTipoModalitaCalcolo0.Click += new System.EventHandler(this.radioButtonTipoModalitaCalcolo0_Click);
			// 
			// CalcoloModalitaCalcolo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBoxTipoModalitaCalcolo);
			this.Name = "CalcoloModalitaCalcolo";
			this.Size = new System.Drawing.Size(508, 418);
			this.groupBoxTipoModalitaCalcolo.ResumeLayout(false);
			this.groupBoxTipoModalitaCalcolo.PerformLayout();
			this.groupBoxTipoVerifica.ResumeLayout(false);
			this.groupBoxTipoVerifica.PerformLayout();
			this.groupBoxAngolare.ResumeLayout(false);
			this.groupBoxAngolare.PerformLayout();
			this.groupBoxAltimetrica.ResumeLayout(false);
			this.groupBoxAltimetrica.PerformLayout();
			this.groupBoxLineare.ResumeLayout(false);
			this.groupBoxLineare.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
