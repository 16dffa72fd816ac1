using System.Windows.Forms;
using Quatania.GenericDatoMgd;
using Quatania.GenericForms;

namespace Quatania.cdrilievo
{
	/// <summary>
	/// Descrizione di riepilogo per CalcoloControlloErrori.
	/// </summary>
	public class CalcoloControlloErrori : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Variabile di progettazione richiesta.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Empty panel: the constructor only builds the designer layout, with no data or checks
		/// bound to it.
		/// </summary>
		public CalcoloControlloErrori()
		{
			// Chiamata richiesta da Progettazione Windows Form.
			InitializeComponent();
		}


		/// <summary> 
		/// Pulire le risorse in uso.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is released only on an explicit Dispose, not on the finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Codice generato da Progettazione componenti
		/// <summary> 
		/// Metodo necessario per il supporto della finestra di progettazione. Non modificare
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CalcoloControlloErrori
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CalcoloControlloErrori";
			this.Size = new System.Drawing.Size(346, 299);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
