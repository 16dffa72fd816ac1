using System;
using System.Windows.Forms;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDFoundationMix;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;

namespace Quatania.calcRot
{
	/// <summary>
	/// The "general data" page: what the redraw of the alignment draws besides the axis, kept as bits of the
	/// alignment's drawing-output value (DISEGNO_IN_USCITA): shoulders and the hatches of the platform.
	/// </summary>
	public class CalcRotParameters : UserControl
	{
		public const int DISEGNA_BANCHINE = 1;
		public const int DISEGNA_RETINI = 2;

		private readonly ITracciato _tracciato;
		private readonly CheckBox checkBoxBanchine;
		private readonly CheckBox checkBoxRetini;

		public CalcRotParameters(ITracciato tracciato)
		{
			_tracciato = tracciato;
			IDizionarioMgd diz = IDizionarioFactoryMgd.getFactory().getDizionario("calcrot.dll");
			checkBoxBanchine = new CheckBox { Name = "checkBoxBanchine", Text = diz.TrMsg("Disegna banchine"), Left = 12, Top = 12, AutoSize = true };
			checkBoxRetini = new CheckBox { Name = "checkBoxRetini", Text = diz.TrMsg("Disegna retini"), Left = 12, Top = 40, AutoSize = true };
			int bit = Uscita();
			checkBoxBanchine.Checked = (bit & DISEGNA_BANCHINE) != 0;
			checkBoxRetini.Checked = (bit & DISEGNA_RETINI) != 0;
			checkBoxBanchine.CheckedChanged += Cambiato;
			checkBoxRetini.CheckedChanged += Cambiato;
			Controls.Add(checkBoxBanchine);
			Controls.Add(checkBoxRetini);
		}

		/// <summary>The hatches are drawn on the shoulders, so they need the shoulders too.</summary>
		public bool CheckBoxBanchineIsOk
		{
			get { return !checkBoxRetini.Checked || checkBoxBanchine.Checked; }
		}

		private int Uscita()
		{
			DatoMgd d = new DatoMgd();
			return _tracciato.getDato((int)DatiTracciato.DISEGNO_IN_USCITA, d) != 0 ? d.intero : 0;
		}

		private void Cambiato(object sender, EventArgs e)
		{
			int bit = Uscita() & ~(DISEGNA_BANCHINE | DISEGNA_RETINI);
			if (checkBoxBanchine.Checked) bit |= DISEGNA_BANCHINE;
			if (checkBoxRetini.Checked) bit |= DISEGNA_RETINI;
			_tracciato.setDato(new DatoMgd((int)DatiTracciato.DISEGNO_IN_USCITA) { intero = bit });
		}
	}
}
