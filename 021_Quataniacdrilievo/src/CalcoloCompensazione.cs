/*
 * Displays and edits the compensation-calculation parameters held in an IDatiDictionary: a mode
 * shown as seven radio buttons, an iteration count and a minimum increment. setData must run
 * first. It fills labels and values from the dictionary and, when the mode flag bit is set, names
 * the buttons from a combo list and clicks the one matching the stored mode. Each radio Click and
 * textbox Validated handler then writes its value back through setDato, reusing the shared dato
 * buffer.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Quatania.GenericForms;
using Quatania.GenericDatoMgd;
namespace Quatania.cdrilievo
{
	/// <summary>
	/// Controllo per la definizione del calcolo di compensazione.
	/// </summary>
	public class CalcoloCompensazione : System.Windows.Forms.UserControl
	{
		private GroupBox groupBoxCompensazione;
		private RadioButton radioButtonCompensazione0;
		private RadioButton radioButtonCompensazione6;
		private RadioButton radioButtonCompensazione5;
		private RadioButton radioButtonCompensazione4;
		private RadioButton radioButtonCompensazione3;
		private RadioButton radioButtonCompensazione2;
		private RadioButton radioButtonCompensazione1;
		private TextBox textBoxIncrementoMin;
		private TextBox textBoxNumeroIterazioni;
		private Label labelIncrementoMin;
		private Label labelNumeroIterazioni;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Codes filled by getCodici in setData; getLabel searches them for label texts.
		/// </summary>
		private ArrayList _codiciParCalc = new ArrayList();
		/// <summary>
		/// Scratch value shared by setData and every handler; each overwrites tipo and one field
		/// before setDato, so its content is meaningful only right after being written.
		/// </summary>
		private DatoMgd dato = new DatoMgd();
		/// <summary>
		/// After the CALC_COMPENSAZIONE lookup, its intero is the key read and its cdObj supplies
		/// the mode list.
		/// </summary>
		private DatoMgd cod = new DatoMgd();
		/// <summary>
		/// Null until setData runs, yet every handler dereferences it, so no event may fire before
		/// setData.
		/// </summary>
		private IDatiDictionary _datiDictParCalc;

		public CalcoloCompensazione()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Inizializza il controllo in base ai dati passati.
		/// </summary>
		public bool setData(IDatiDictionary datiDictParCalc)
		{
			IParametri dummyParams = null;
			_datiDictParCalc = datiDictParCalc;

			// Any result other than INQ_NORMAL returns false before any control is touched,
			// leaving the designer texts in place.
			if (_datiDictParCalc.getCodici(_codiciParCalc, out dummyParams, (int)xCTC.MODI_COMPENSAZIONE) != (int)gfaCTC.INQ_NORMAL)
				return false;
			
			if (utility.getLabel(_codiciParCalc, (int)xCTC.CALC_COMPENSAZIONE, ref cod))
			{
				groupBoxCompensazione.Text = cod.stringa;
				
				// se le direttive forniscono un modo di compensazione lo uso
				if (utility.hasBit(_datiDictParCalc.getDato(cod.intero, dato), DatoMgd.RES.INFOBIT1))
				{
					if (cod.cdObj != null)
					{
						ICombo combo = (ICombo)cod.cdObj;
						ArrayList modi = new ArrayList();

						combo.getLista(modi);
						// Names go to buttons by position, so the first entry names button 0.
						// Entries past the seventh are ignored, and buttons past the list's end
						// keep their previous text.
						int i = 0;
						foreach(DatoMgd d in modi)
						{
							switch (i)
							{
								case 0: radioButtonCompensazione0.Text = d.stringa; break;
								case 1: radioButtonCompensazione1.Text = d.stringa; break;
								case 2: radioButtonCompensazione2.Text = d.stringa; break;
								case 3: radioButtonCompensazione3.Text = d.stringa; break;
								case 4: radioButtonCompensazione4.Text = d.stringa; break;
								case 5: radioButtonCompensazione5.Text = d.stringa; break;
								case 6: radioButtonCompensazione6.Text = d.stringa; break;
							}

							i++;
						}

						// dato still holds the value read by getDato above. The first button whose
						// text equals it is clicked, so with duplicate names the lower index wins.
						// PerformClick raises Click, whose handler writes the same mode back.
						if (dato.stringa == radioButtonCompensazione0.Text)
							this.radioButtonCompensazione0.PerformClick();
						else if (dato.stringa == radioButtonCompensazione1.Text)
							this.radioButtonCompensazione1.PerformClick();
						else if (dato.stringa == radioButtonCompensazione2.Text)
							this.radioButtonCompensazione2.PerformClick();
						else if (dato.stringa == radioButtonCompensazione3.Text)
							this.radioButtonCompensazione3.PerformClick();
						else if (dato.stringa == radioButtonCompensazione4.Text)
							this.radioButtonCompensazione4.PerformClick();
						else if (dato.stringa == radioButtonCompensazione5.Text)
							this.radioButtonCompensazione5.PerformClick();
						else if (dato.stringa == radioButtonCompensazione6.Text)
							this.radioButtonCompensazione6.PerformClick();
					}
				}
			}

			if (utility.getLabel(_codiciParCalc, (int)xCTC.NUM_ITER, ref cod))
				labelNumeroIterazioni.Text = cod.stringa;
			// The value is read whether or not a label was found.
			_datiDictParCalc.getDato((int)xCTC.NUM_ITER, dato);
			textBoxNumeroIterazioni.Text = dato.intero.ToString();

			if (utility.getLabel(_codiciParCalc, (int)xCTC.INCR_MIN, ref cod))
				labelIncrementoMin.Text = cod.stringa;
			_datiDictParCalc.getDato((int)xCTC.INCR_MIN, dato);
			// ToString uses the current culture, the same one double.TryParse uses when the text
			// is read back.
			textBoxIncrementoMin.Text = dato.reale.ToString();

			return true;
		}

		/// <summary>
		/// Each mode button stores its own text, so the dictionary holds the display name rather
		/// than an index.
		/// </summary>
		private void radioButtonCompensazione0_Click(object sender, System.EventArgs e)
		{
			dato.tipo = (int)xCTC.CALC_COMPENSAZIONE;
			dato.stringa = radioButtonCompensazione0.Text;
			_datiDictParCalc.setDato(dato);
		}

		private void radioButtonCompensazione1_Click(object sender, System.EventArgs e)
		{
			dato.tipo = (int)xCTC.CALC_COMPENSAZIONE;
			dato.stringa = radioButtonCompensazione1.Text;
			_datiDictParCalc.setDato(dato);
		}

		private void radioButtonCompensazione2_Click(object sender, System.EventArgs e)
		{
			dato.tipo = (int)xCTC.CALC_COMPENSAZIONE;
			dato.stringa = radioButtonCompensazione2.Text;
			_datiDictParCalc.setDato(dato);
		}

		private void radioButtonCompensazione3_Click(object sender, System.EventArgs e)
		{
			dato.tipo = (int)xCTC.CALC_COMPENSAZIONE;
			dato.stringa = radioButtonCompensazione3.Text;
			_datiDictParCalc.setDato(dato);
		}

		private void radioButtonCompensazione4_Click(object sender, System.EventArgs e)
		{
			dato.tipo = (int)xCTC.CALC_COMPENSAZIONE;
			dato.stringa = radioButtonCompensazione4.Text;
			_datiDictParCalc.setDato(dato);
		}

		private void radioButtonCompensazione5_Click(object sender, System.EventArgs e)
		{
			dato.tipo = (int)xCTC.CALC_COMPENSAZIONE;
			dato.stringa = radioButtonCompensazione5.Text;
			_datiDictParCalc.setDato(dato);
		}

		private void radioButtonCompensazione6_Click(object sender, System.EventArgs e)
		{
			dato.tipo = (int)xCTC.CALC_COMPENSAZIONE;
			dato.stringa = radioButtonCompensazione6.Text;
			_datiDictParCalc.setDato(dato);
			
			// verifica di consistenza con la definizione eseguita da direttive
			_datiDictParCalc.getDato((int)xCTC.CALC_COMPENSAZIONE, dato);
			if (dato.stringa == radioButtonCompensazione0.Text)
				this.radioButtonCompensazione0.PerformClick();
			else if (dato.stringa == radioButtonCompensazione1.Text)
				this.radioButtonCompensazione1.PerformClick();
			else if (dato.stringa == radioButtonCompensazione2.Text)
				this.radioButtonCompensazione2.PerformClick();
			else if (dato.stringa == radioButtonCompensazione3.Text)
				this.radioButtonCompensazione3.PerformClick();
			else if (dato.stringa == radioButtonCompensazione4.Text)
				this.radioButtonCompensazione4.PerformClick();
			else if (dato.stringa == radioButtonCompensazione5.Text)
				this.radioButtonCompensazione5.PerformClick();
		}

		private void textBoxIncrementoMin_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			double increm;

			// Empty or non-numeric text fails to parse and cancels validation, which keeps focus
			// in the box.
			if (!double.TryParse(textBoxIncrementoMin.Text, out increm))
				e.Cancel = true;
		}

		private void textBoxIncrementoMin_Validated(object sender, System.EventArgs e)
		{
			dato.tipo = (int)xCTC.INCR_MIN;
			// Validated follows only an uncancelled Validating, so this parse succeeds and writes
			// straight into dato.reale.
			double.TryParse(textBoxIncrementoMin.Text, out dato.reale);
			_datiDictParCalc.setDato(dato);
		}

		private void textBoxNumeroIterazioni_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int numeroIterazioni;

			// Values outside the int range, such as 3000000000, also fail and are rejected.
			if (!int.TryParse(textBoxNumeroIterazioni.Text, out numeroIterazioni))
				e.Cancel = true;
		}

		private void textBoxNumeroIterazioni_Validated(object sender, System.EventArgs e)
		{
			dato.tipo = (int)xCTC.NUM_ITER;
			int.TryParse(textBoxNumeroIterazioni.Text, out dato.intero);
			_datiDictParCalc.setDato(dato);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on explicit disposal, not when called from a
			// finalizer.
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
			this.groupBoxCompensazione = new System.Windows.Forms.GroupBox();
			this.textBoxIncrementoMin = new System.Windows.Forms.TextBox();
			this.textBoxNumeroIterazioni = new System.Windows.Forms.TextBox();
			this.labelIncrementoMin = new System.Windows.Forms.Label();
			this.labelNumeroIterazioni = new System.Windows.Forms.Label();
			this.radioButtonCompensazione6 = new System.Windows.Forms.RadioButton();
			this.radioButtonCompensazione5 = new System.Windows.Forms.RadioButton();
			this.radioButtonCompensazione4 = new System.Windows.Forms.RadioButton();
			this.radioButtonCompensazione3 = new System.Windows.Forms.RadioButton();
			this.radioButtonCompensazione2 = new System.Windows.Forms.RadioButton();
			this.radioButtonCompensazione1 = new System.Windows.Forms.RadioButton();
			this.radioButtonCompensazione0 = new System.Windows.Forms.RadioButton();
			this.groupBoxCompensazione.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxCompensazione
			// 
			this.groupBoxCompensazione.Controls.Add(this.textBoxIncrementoMin);
			this.groupBoxCompensazione.Controls.Add(this.textBoxNumeroIterazioni);
			this.groupBoxCompensazione.Controls.Add(this.labelIncrementoMin);
			this.groupBoxCompensazione.Controls.Add(this.labelNumeroIterazioni);
			this.groupBoxCompensazione.Controls.Add(this.radioButtonCompensazione6);
			this.groupBoxCompensazione.Controls.Add(this.radioButtonCompensazione5);
			this.groupBoxCompensazione.Controls.Add(this.radioButtonCompensazione4);
			this.groupBoxCompensazione.Controls.Add(this.radioButtonCompensazione3);
			this.groupBoxCompensazione.Controls.Add(this.radioButtonCompensazione2);
			this.groupBoxCompensazione.Controls.Add(this.radioButtonCompensazione1);
			this.groupBoxCompensazione.Controls.Add(this.radioButtonCompensazione0);
			this.groupBoxCompensazione.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxCompensazione.Location = new System.Drawing.Point(0, 0);
			this.groupBoxCompensazione.Name = "groupBoxCompensazione";
			this.groupBoxCompensazione.Size = new System.Drawing.Size(440, 303);
			this.groupBoxCompensazione.TabIndex = 0;
			this.groupBoxCompensazione.TabStop = false;
			this.groupBoxCompensazione.Text = "groupBox1";
			// 
			// textBoxIncrementoMin
			// 
			this.textBoxIncrementoMin.Location = new System.Drawing.Point(250, 234);
			this.textBoxIncrementoMin.Name = "textBoxIncrementoMin";
			this.textBoxIncrementoMin.Size = new System.Drawing.Size(81, 20);
			this.textBoxIncrementoMin.TabIndex = 10;
			this.textBoxIncrementoMin.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxIncrementoMin_Validating);
			this.textBoxIncrementoMin.Validated += new System.EventHandler(this.textBoxIncrementoMin_Validated);
			// 
			// textBoxNumeroIterazioni
			// 
			this.textBoxNumeroIterazioni.Location = new System.Drawing.Point(250, 209);
			this.textBoxNumeroIterazioni.Name = "textBoxNumeroIterazioni";
			this.textBoxNumeroIterazioni.Size = new System.Drawing.Size(81, 20);
			this.textBoxNumeroIterazioni.TabIndex = 9;
			this.textBoxNumeroIterazioni.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxNumeroIterazioni_Validating);
			this.textBoxNumeroIterazioni.Validated += new System.EventHandler(this.textBoxNumeroIterazioni_Validated);
			// 
			// labelIncrementoMin
			// 
			this.labelIncrementoMin.AutoSize = true;
			this.labelIncrementoMin.Location = new System.Drawing.Point(18, 237);
			this.labelIncrementoMin.Name = "labelIncrementoMin";
			this.labelIncrementoMin.Size = new System.Drawing.Size(35, 13);
			this.labelIncrementoMin.TabIndex = 8;
			this.labelIncrementoMin.Text = "label2";
			// 
			// labelNumeroIterazioni
			// 
			this.labelNumeroIterazioni.AutoSize = true;
			this.labelNumeroIterazioni.Location = new System.Drawing.Point(18, 212);
			this.labelNumeroIterazioni.Name = "labelNumeroIterazioni";
			this.labelNumeroIterazioni.Size = new System.Drawing.Size(35, 13);
			this.labelNumeroIterazioni.TabIndex = 7;
			this.labelNumeroIterazioni.Text = "label1";
			// 
			// radioButtonCompensazione6
			// 
			this.radioButtonCompensazione6.AutoSize = true;
			this.radioButtonCompensazione6.Location = new System.Drawing.Point(18, 164);
			this.radioButtonCompensazione6.Name = "radioButtonCompensazione6";
			this.radioButtonCompensazione6.Size = new System.Drawing.Size(85, 17);
			this.radioButtonCompensazione6.TabIndex = 6;
			this.radioButtonCompensazione6.TabStop = true;
			this.radioButtonCompensazione6.Text = "radioButton7";
			this.radioButtonCompensazione6.UseVisualStyleBackColor = true;
			this.radioButtonCompensazione6.Click += new System.EventHandler(this.radioButtonCompensazione6_Click);
			// 
			// radioButtonCompensazione5
			// 
			this.radioButtonCompensazione5.AutoSize = true;
			this.radioButtonCompensazione5.Location = new System.Drawing.Point(18, 141);
			this.radioButtonCompensazione5.Name = "radioButtonCompensazione5";
			this.radioButtonCompensazione5.Size = new System.Drawing.Size(85, 17);
			this.radioButtonCompensazione5.TabIndex = 5;
			this.radioButtonCompensazione5.TabStop = true;
			this.radioButtonCompensazione5.Text = "radioButton6";
			this.radioButtonCompensazione5.UseVisualStyleBackColor = true;
			this.radioButtonCompensazione5.Click += new System.EventHandler(this.radioButtonCompensazione5_Click);
			// 
			// radioButtonCompensazione4
			// 
			this.radioButtonCompensazione4.AutoSize = true;
			this.radioButtonCompensazione4.Location = new System.Drawing.Point(18, 118);
			this.radioButtonCompensazione4.Name = "radioButtonCompensazione4";
			this.radioButtonCompensazione4.Size = new System.Drawing.Size(85, 17);
			this.radioButtonCompensazione4.TabIndex = 4;
			this.radioButtonCompensazione4.TabStop = true;
			this.radioButtonCompensazione4.Text = "radioButton5";
			this.radioButtonCompensazione4.UseVisualStyleBackColor = true;
			this.radioButtonCompensazione4.Click += new System.EventHandler(this.radioButtonCompensazione4_Click);
			// 
			// radioButtonCompensazione3
			// 
			this.radioButtonCompensazione3.AutoSize = true;
			this.radioButtonCompensazione3.Location = new System.Drawing.Point(18, 95);
			this.radioButtonCompensazione3.Name = "radioButtonCompensazione3";
			this.radioButtonCompensazione3.Size = new System.Drawing.Size(85, 17);
			this.radioButtonCompensazione3.TabIndex = 3;
			this.radioButtonCompensazione3.TabStop = true;
			this.radioButtonCompensazione3.Text = "radioButton4";
			this.radioButtonCompensazione3.UseVisualStyleBackColor = true;
			this.radioButtonCompensazione3.Click += new System.EventHandler(this.radioButtonCompensazione3_Click);
			// 
			// radioButtonCompensazione2
			// 
			this.radioButtonCompensazione2.AutoSize = true;
			this.radioButtonCompensazione2.Location = new System.Drawing.Point(18, 72);
			this.radioButtonCompensazione2.Name = "radioButtonCompensazione2";
			this.radioButtonCompensazione2.Size = new System.Drawing.Size(85, 17);
			this.radioButtonCompensazione2.TabIndex = 2;
			this.radioButtonCompensazione2.TabStop = true;
			this.radioButtonCompensazione2.Text = "radioButton3";
			this.radioButtonCompensazione2.UseVisualStyleBackColor = true;
			this.radioButtonCompensazione2.Click += new System.EventHandler(this.radioButtonCompensazione2_Click);
			// 
			// radioButtonCompensazione1
			// 
			this.radioButtonCompensazione1.AutoSize = true;
			this.radioButtonCompensazione1.Location = new System.Drawing.Point(18, 49);
			this.radioButtonCompensazione1.Name = "radioButtonCompensazione1";
			this.radioButtonCompensazione1.Size = new System.Drawing.Size(85, 17);
			this.radioButtonCompensazione1.TabIndex = 1;
			this.radioButtonCompensazione1.TabStop = true;
			this.radioButtonCompensazione1.Text = "radioButton2";
			this.radioButtonCompensazione1.UseVisualStyleBackColor = true;
			this.radioButtonCompensazione1.Click += new System.EventHandler(this.radioButtonCompensazione1_Click);
			// 
			// radioButtonCompensazione0
			// 
			this.radioButtonCompensazione0.AutoSize = true;
			this.radioButtonCompensazione0.Location = new System.Drawing.Point(18, 26);
			this.radioButtonCompensazione0.Name = "radioButtonCompensazione0";
			this.radioButtonCompensazione0.Size = new System.Drawing.Size(85, 17);
			this.radioButtonCompensazione0.TabIndex = 0;
			this.radioButtonCompensazione0.TabStop = true;
			this.radioButtonCompensazione0.Text = "radioButton1";
			this.radioButtonCompensazione0.UseVisualStyleBackColor = true;
			this.radioButtonCompensazione0.Click += new System.EventHandler(this.radioButtonCompensazione0_Click);
			// 
			// CalcoloCompensazione
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBoxCompensazione);
			this.Name = "CalcoloCompensazione";
			this.Size = new System.Drawing.Size(440, 303);
			this.groupBoxCompensazione.ResumeLayout(false);
			this.groupBoxCompensazione.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
