/*
 * Provides a "Varia..." dialog that asks the user how to change a value. The designer lays out
 * four group boxes: a typed value with assign, increment and scaled-increment options, a pick
 * list, a yes/no pair, and a status choice of four image buttons. The caller picks a mode by
 * calling one of the setDataGridView... methods, which hides the other boxes, moves the remaining
 * one to the top and shrinks the form. After the dialog closes, the caller reads the choice
 * through the read-only properties.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;

namespace Quatania.GenericForms
{
	/// <summary>Form generico per la chiamata di "Varia...".</summary>
	public class Varia : System.Windows.Forms.Form
	{
		/// <summary>Required designer variable.</summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button Annulla;
		private System.Windows.Forms.Button Ok;
		private System.Windows.Forms.Label labelValore;
		private System.Windows.Forms.TextBox valore;
		/// <summary>Oggetto RadioButton di controllo</summary>
		private System.Windows.Forms.RadioButton assegna;
		/// <summary>Oggetto RadioButton di controllo</summary>
		private System.Windows.Forms.RadioButton incrementa;
		/// <summary>Oggetto RadioButton di controllo</summary>
		private System.Windows.Forms.RadioButton incrementascala;
		private System.Windows.Forms.GroupBox groupBoxValore;
		private System.Windows.Forms.GroupBox groupBoxValoreDaScelta;
		private System.Windows.Forms.ComboBox comboBoxScelta;
		private System.Windows.Forms.GroupBox groupBoxValoreSiNo;
		private System.Windows.Forms.RadioButton radioButtonNo;
		private System.Windows.Forms.RadioButton radioButtonSi;
		private System.Windows.Forms.GroupBox groupBoxVerifica;
		private System.Windows.Forms.RadioButton radioButtonVNo;
		private System.Windows.Forms.RadioButton radioButtonVLimite;
		private System.Windows.Forms.RadioButton radioButtonVGrey;
		private System.Windows.Forms.RadioButton radioButtonVOk;
		/// <summary>Oggetto Dizionario di riferimento</summary>
		private IDizionarioMgd _diz = IDizionarioFactoryMgd.getFactory().getDizionario("genericforms.dll");

		/// <summary>Costruttore</summary>
		public Varia()
		{
			InitializeComponent();
			// Must come after InitializeComponent, because translation reads the designer's
			// caption texts and the controls do not exist before that call.
			TraduciStringhe();
		}

		/// <summary>Metodo di traduzione delle stringhe</summary>
		public void TraduciStringhe()
		{
			// Each caption's current text is the lookup key. Running this a second time would look
			// up texts that are already translated.
			Text=_diz.TrMsg(Text);
			groupBoxValore.Text=_diz.TrMsg(groupBoxValore.Text);
			assegna.Text=_diz.TrMsg(assegna.Text);
			incrementa.Text=_diz.TrMsg(incrementa.Text);
			incrementascala.Text=_diz.TrMsg(incrementascala.Text);
			labelValore.Text=_diz.TrMsg(labelValore.Text);
			groupBoxValoreDaScelta.Text=_diz.TrMsg(groupBoxValoreDaScelta.Text);
			groupBoxValoreSiNo.Text=_diz.TrMsg(groupBoxValoreSiNo.Text);
			radioButtonSi.Text=_diz.TrMsg(radioButtonSi.Text);
			radioButtonNo.Text=_diz.TrMsg(radioButtonNo.Text);
			Ok.Text=_diz.TrMsg(Ok.Text);
			Annulla.Text=_diz.TrMsg(Annulla.Text);
		}

		/// <summary>Ritorna la stringa contenente il valore</summary>
		public string Valore
		{
			// Returns the raw text, unparsed, which may be empty.
			get {return(valore.Text);}
		}

		/// <summary>True se il radiobutton assegna è spuntato</summary>
		public bool Assegna
		{get{return(assegna.Checked);}}
		/// <summary>True se il radiobutton incrementa è spuntato</summary>
		public bool Incrementa
		{get{return(incrementa.Checked);}}
		/// <summary>True se il radiobutton incrementascala è spuntato</summary>
		public bool Incrementascala
		{get{return(incrementascala.Checked);}}
		/// <summary>True se il radiobutton Si è spuntato</summary>
		public bool RadioButtonSi
		{get{return(radioButtonSi.Checked);}}
		/// <summary>
		/// setDataGridViewVerifica gives these buttons their images: Limite yellow, No red, Ok
		/// green, Grey grey.
		/// </summary>
		public bool RadioButtonVLimite
		{get{return(radioButtonVLimite.Checked);}}
		public bool RadioButtonVNo
		{get{return(radioButtonVNo.Checked);}}
		public bool RadioButtonVOk
		{get{return(radioButtonVOk.Checked);}}
		public bool RadioButtonVGrey
		{get{return(radioButtonVGrey.Checked);}}
		public string Scelta
		{
			get 
			{
				// Returns an empty string when nothing is selected. The combo is a DropDownList,
				// so only listed items can be chosen.
				if (comboBoxScelta.SelectedItem != null)
				{
					return(comboBoxScelta.SelectedItem.ToString());
				}
				else
				{
					return("");
				}
			}
		}

		/// <summary>
		/// Every element of values is cast to DatoMgd by the foreach, so any other type throws
		/// InvalidCastException. Items are appended, so a second call duplicates the list.
		/// </summary>
		public void setDataGridViewCDComboBox(System.Collections.ArrayList values)
		{
			groupBoxValore.Visible=false;
			groupBoxValoreSiNo.Visible=false;
			groupBoxVerifica.Visible=false;
			groupBoxValoreDaScelta.Location=new System.Drawing.Point(12,5);
			foreach (DatoMgd d in values) comboBoxScelta.Items.Add(d.stringa);
			// Ok and Annulla are anchored to the bottom and keep their 35-pixel gap from it (347 −
			// 312). At height 100 they move up to y = 65.
			ClientSize=new System.Drawing.Size(227,100);
		}
		public void setDataGridViewCDCheckBoxs()
		{
			groupBoxValore.Visible=false;
			groupBoxValoreDaScelta.Visible=false;
			groupBoxVerifica.Visible=false;
			groupBoxValoreSiNo.Location=new System.Drawing.Point(12,5);
			ClientSize=new System.Drawing.Size(227,100);
		}
		/// <summary>
		/// groupBoxValore already sits at (12,5) from the designer, so only the other boxes are
		/// hidden. The height of 189 leaves room for its 111-pixel group and the buttons.
		/// </summary>
		public void setDataGridViewTextCell()
		{
			groupBoxValoreDaScelta.Visible=false;
			groupBoxValoreSiNo.Visible=false;
			groupBoxVerifica.Visible=false;
			ClientSize=new System.Drawing.Size(227,189);
		}
		public void setDataGridViewVerifica()
		{
			groupBoxValore.Visible=false;
			groupBoxValoreDaScelta.Visible=false;
			groupBoxValoreSiNo.Visible=false;
			// Each bitmap is read from an embedded resource of this assembly. If a resource name
			// does not match, the stream is null and the Bitmap constructor throws.
			radioButtonVLimite.Image=new System.Drawing.Bitmap(
				(System.Reflection.IntrospectionExtensions.GetTypeInfo(this.GetType()))
				.Assembly.GetManifestResourceStream("Quatania.GenericForms.yellow.bmp"));
			radioButtonVNo.Image=new System.Drawing.Bitmap(
				(System.Reflection.IntrospectionExtensions.GetTypeInfo(this.GetType()))
				.Assembly.GetManifestResourceStream("Quatania.GenericForms.red.bmp"));
			radioButtonVOk.Image=new System.Drawing.Bitmap(
				(System.Reflection.IntrospectionExtensions.GetTypeInfo(this.GetType()))
				.Assembly.GetManifestResourceStream("Quatania.GenericForms.green.bmp"));
			radioButtonVGrey.Image=new System.Drawing.Bitmap(
				(System.Reflection.IntrospectionExtensions.GetTypeInfo(this.GetType()))
				.Assembly.GetManifestResourceStream("Quatania.GenericForms.grey.bmp"));
			// The status group moves up from its designer position (16,248) to the top-left.
			groupBoxVerifica.Location=new System.Drawing.Point(12,5);
			ClientSize=new System.Drawing.Size(227,100);
		}

		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not during
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>Designer Method</summary>
		private void InitializeComponent()
		{
			this.Annulla = new System.Windows.Forms.Button();
			this.Ok = new System.Windows.Forms.Button();
			this.valore = new System.Windows.Forms.TextBox();
			this.labelValore = new System.Windows.Forms.Label();
			this.assegna = new System.Windows.Forms.RadioButton();
			this.incrementa = new System.Windows.Forms.RadioButton();
			this.incrementascala = new System.Windows.Forms.RadioButton();
			this.groupBoxValore = new System.Windows.Forms.GroupBox();
			this.groupBoxValoreDaScelta = new System.Windows.Forms.GroupBox();
			this.comboBoxScelta = new System.Windows.Forms.ComboBox();
			this.groupBoxValoreSiNo = new System.Windows.Forms.GroupBox();
			this.radioButtonNo = new System.Windows.Forms.RadioButton();
			this.radioButtonSi = new System.Windows.Forms.RadioButton();
			this.groupBoxVerifica = new System.Windows.Forms.GroupBox();
			this.radioButtonVGrey = new System.Windows.Forms.RadioButton();
			this.radioButtonVOk = new System.Windows.Forms.RadioButton();
			this.radioButtonVNo = new System.Windows.Forms.RadioButton();
			this.radioButtonVLimite = new System.Windows.Forms.RadioButton();
			this.groupBoxValore.SuspendLayout();
			this.groupBoxValoreDaScelta.SuspendLayout();
			this.groupBoxValoreSiNo.SuspendLayout();
			this.groupBoxVerifica.SuspendLayout();
			this.SuspendLayout();
			// 
			// Annulla
			// 
			this.Annulla.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.Annulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Annulla.Location = new System.Drawing.Point(113, 312);
			this.Annulla.Name = "Annulla";
			this.Annulla.Size = new System.Drawing.Size(64, 23);
			this.Annulla.TabIndex = 9;
			this.Annulla.Text = "Annulla";
			this.Annulla.UseVisualStyleBackColor = true;
			// 
			// Ok
			// 
			this.Ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Ok.Location = new System.Drawing.Point(43, 312);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(64, 23);
			this.Ok.TabIndex = 8;
			this.Ok.Text = "Ok";
			this.Ok.UseVisualStyleBackColor = true;
			// 
			// valore
			// 
			this.valore.Location = new System.Drawing.Point(49, 84);
			this.valore.Name = "valore";
			this.valore.Size = new System.Drawing.Size(144, 20);
			this.valore.TabIndex = 4;
			// 
			// labelValore
			// 
			this.labelValore.AutoSize = true;
			this.labelValore.Location = new System.Drawing.Point(6, 87);
			this.labelValore.Name = "labelValore";
			this.labelValore.Size = new System.Drawing.Size(37, 13);
			this.labelValore.TabIndex = 8;
			this.labelValore.Text = "Valore";
			// 
			// assegna
			// 
			this.assegna.AutoSize = true;
			this.assegna.Checked = true;
			this.assegna.Location = new System.Drawing.Point(6, 15);
			this.assegna.Name = "assegna";
			this.assegna.Size = new System.Drawing.Size(98, 17);
			this.assegna.TabIndex = 1;
			this.assegna.TabStop = true;
			this.assegna.Text = "Assegna valore";
			this.assegna.UseVisualStyleBackColor = true;
			// 
			// incrementa
			// 
			this.incrementa.AutoSize = true;
			this.incrementa.Location = new System.Drawing.Point(6, 38);
			this.incrementa.Name = "incrementa";
			this.incrementa.Size = new System.Drawing.Size(110, 17);
			this.incrementa.TabIndex = 2;
			this.incrementa.Text = "Incrementa valore";
			this.incrementa.UseVisualStyleBackColor = true;
			// 
			// incrementascala
			// 
			this.incrementascala.AutoSize = true;
			this.incrementascala.Location = new System.Drawing.Point(6, 61);
			this.incrementascala.Name = "incrementascala";
			this.incrementascala.Size = new System.Drawing.Size(159, 17);
			this.incrementascala.TabIndex = 3;
			this.incrementascala.Text = "Incrementa valore con scala";
			this.incrementascala.UseVisualStyleBackColor = true;
			// 
			// groupBoxValore
			// 
			this.groupBoxValore.Controls.Add(this.incrementascala);
			this.groupBoxValore.Controls.Add(this.assegna);
			this.groupBoxValore.Controls.Add(this.incrementa);
			this.groupBoxValore.Controls.Add(this.valore);
			this.groupBoxValore.Controls.Add(this.labelValore);
			this.groupBoxValore.Location = new System.Drawing.Point(12, 5);
			this.groupBoxValore.Name = "groupBoxValore";
			this.groupBoxValore.Size = new System.Drawing.Size(200, 111);
			this.groupBoxValore.TabIndex = 9;
			this.groupBoxValore.TabStop = false;
			this.groupBoxValore.Text = "Valore";
			// 
			// groupBoxValoreDaScelta
			// 
			this.groupBoxValoreDaScelta.Controls.Add(this.comboBoxScelta);
			this.groupBoxValoreDaScelta.Location = new System.Drawing.Point(13, 125);
			this.groupBoxValoreDaScelta.Name = "groupBoxValoreDaScelta";
			this.groupBoxValoreDaScelta.Size = new System.Drawing.Size(198, 55);
			this.groupBoxValoreDaScelta.TabIndex = 10;
			this.groupBoxValoreDaScelta.TabStop = false;
			this.groupBoxValoreDaScelta.Text = "Valore da scelta";
			// 
			// comboBoxScelta
			// 
			this.comboBoxScelta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxScelta.FormattingEnabled = true;
			this.comboBoxScelta.Location = new System.Drawing.Point(6, 21);
			this.comboBoxScelta.Name = "comboBoxScelta";
			this.comboBoxScelta.Size = new System.Drawing.Size(186, 21);
			this.comboBoxScelta.TabIndex = 5;
			// 
			// groupBoxValoreSiNo
			// 
			this.groupBoxValoreSiNo.Controls.Add(this.radioButtonNo);
			this.groupBoxValoreSiNo.Controls.Add(this.radioButtonSi);
			this.groupBoxValoreSiNo.Location = new System.Drawing.Point(15, 191);
			this.groupBoxValoreSiNo.Name = "groupBoxValoreSiNo";
			this.groupBoxValoreSiNo.Size = new System.Drawing.Size(196, 42);
			this.groupBoxValoreSiNo.TabIndex = 11;
			this.groupBoxValoreSiNo.TabStop = false;
			this.groupBoxValoreSiNo.Text = "Valore Si/No";
			// 
			// radioButtonNo
			// 
			this.radioButtonNo.AutoSize = true;
			this.radioButtonNo.Location = new System.Drawing.Point(98, 20);
			this.radioButtonNo.Name = "radioButtonNo";
			this.radioButtonNo.Size = new System.Drawing.Size(39, 17);
			this.radioButtonNo.TabIndex = 7;
			this.radioButtonNo.TabStop = true;
			this.radioButtonNo.Text = "No";
			this.radioButtonNo.UseVisualStyleBackColor = true;
			// 
			// radioButtonSi
			// 
			this.radioButtonSi.AutoSize = true;
			this.radioButtonSi.Location = new System.Drawing.Point(10, 20);
			this.radioButtonSi.Name = "radioButtonSi";
			this.radioButtonSi.Size = new System.Drawing.Size(34, 17);
			this.radioButtonSi.TabIndex = 6;
			this.radioButtonSi.TabStop = true;
			this.radioButtonSi.Text = "Si";
			this.radioButtonSi.UseVisualStyleBackColor = true;
			// 
			// groupBoxVerifica
			// 
			this.groupBoxVerifica.Controls.Add(this.radioButtonVGrey);
			this.groupBoxVerifica.Controls.Add(this.radioButtonVOk);
			this.groupBoxVerifica.Controls.Add(this.radioButtonVNo);
			this.groupBoxVerifica.Controls.Add(this.radioButtonVLimite);
			this.groupBoxVerifica.Location = new System.Drawing.Point(16, 248);
			this.groupBoxVerifica.Name = "groupBoxVerifica";
			this.groupBoxVerifica.Size = new System.Drawing.Size(196, 47);
			this.groupBoxVerifica.TabIndex = 12;
			this.groupBoxVerifica.TabStop = false;
			this.groupBoxVerifica.Text = "Valore Verifica";
			// 
			// radioButtonVGrey
			// 
			this.radioButtonVGrey.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonVGrey.Location = new System.Drawing.Point(151, 19);
			this.radioButtonVGrey.Name = "radioButtonVGrey";
			this.radioButtonVGrey.Size = new System.Drawing.Size(37, 24);
			this.radioButtonVGrey.TabIndex = 9;
			this.radioButtonVGrey.TabStop = true;
			this.radioButtonVGrey.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.radioButtonVGrey.UseVisualStyleBackColor = true;
			// 
			// radioButtonVOk
			// 
			this.radioButtonVOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonVOk.Location = new System.Drawing.Point(104, 20);
			this.radioButtonVOk.Name = "radioButtonVOk";
			this.radioButtonVOk.Size = new System.Drawing.Size(37, 24);
			this.radioButtonVOk.TabIndex = 8;
			this.radioButtonVOk.TabStop = true;
			this.radioButtonVOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.radioButtonVOk.UseVisualStyleBackColor = true;
			// 
			// radioButtonVNo
			// 
			this.radioButtonVNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonVNo.Location = new System.Drawing.Point(57, 20);
			this.radioButtonVNo.Name = "radioButtonVNo";
			this.radioButtonVNo.Size = new System.Drawing.Size(37, 24);
			this.radioButtonVNo.TabIndex = 7;
			this.radioButtonVNo.TabStop = true;
			this.radioButtonVNo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.radioButtonVNo.UseVisualStyleBackColor = true;
			// 
			// radioButtonVLimite
			// 
			this.radioButtonVLimite.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonVLimite.Location = new System.Drawing.Point(10, 20);
			this.radioButtonVLimite.Name = "radioButtonVLimite";
			this.radioButtonVLimite.Size = new System.Drawing.Size(37, 24);
			this.radioButtonVLimite.TabIndex = 6;
			this.radioButtonVLimite.TabStop = true;
			this.radioButtonVLimite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.radioButtonVLimite.UseVisualStyleBackColor = true;
			// 
			// Varia
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(227, 347);
			this.Controls.Add(this.groupBoxVerifica);
			this.Controls.Add(this.groupBoxValoreSiNo);
			this.Controls.Add(this.groupBoxValoreDaScelta);
			this.Controls.Add(this.Annulla);
			this.Controls.Add(this.Ok);
			this.Controls.Add(this.groupBoxValore);
			this.Name = "Varia";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Varia...";
			this.groupBoxValore.ResumeLayout(false);
			this.groupBoxValore.PerformLayout();
			this.groupBoxValoreDaScelta.ResumeLayout(false);
			this.groupBoxValoreSiNo.ResumeLayout(false);
			this.groupBoxValoreSiNo.PerformLayout();
			this.groupBoxVerifica.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
