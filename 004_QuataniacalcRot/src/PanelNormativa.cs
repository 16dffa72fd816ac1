using System;
using System.Windows.Forms;
using Quatania.CDEngineeringMix;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;
using Quatania.GenericForms;

namespace Quatania.PaletteNormativaTracciato
{
	/// <summary>
	/// The standards page of an alignment: the road category of the standard (choosing one sets the alignment's
	/// platform: half widths, shoulders and crossfalls, and the limits of its superelevation) and the platform changes
	/// along the chainage (the alignment's platform group, in a grid; "prog" adds one at a point picked in the drawing).
	/// </summary>
	public class PanelNormativa : UserControl
	{
		public delegate void PiattaformaEventHandler(object sender, DatiTableEventArgs e);
		public delegate void ProgPiattaformaButtonClickEventHandler(object sender, ProgPiattaformaButtonClickEventArgs e);

		/// <summary>The prompt of a point pick; the handler sets Pnt to the point picked.</summary>
		public class ProgPiattaformaButtonClickEventArgs : EventArgs
		{
			public ProgPiattaformaButtonClickEventArgs(string msg)
			{
				Msg = msg;
			}

			public string Msg { get; }
			public IPoint3DMgd Pnt { get; set; }
		}

		public event PiattaformaEventHandler PiattaformaInitChange;
		public event PiattaformaEventHandler PiattaformaEndChange;
		public event PiattaformaEventHandler PiattaformaAdded;
		public event PiattaformaEventHandler PiattaformaChanged;
		public event PiattaformaEventHandler PiattaformaRemoved;
		public event EventHandler NormaChanged;
		public event ProgPiattaformaButtonClickEventHandler ProgPiattaformaButtonClick;

		/// <summary>Single-carriageway road categories of the Italian standard (D.M. 5/11/2001): lane and shoulder width [m],
		/// least design speed [km/h] and least radius [m] (the radius that takes the greatest crossfall at that speed).</summary>
		private static readonly (string Nome, double Corsia, double Banchina, double Vmin, double Rmin)[] Categorie =
		{
			("DM 2001 C1", 3.75, 1.50, 60, 118),
			("DM 2001 C2", 3.50, 1.25, 60, 118),
			("DM 2001 F1", 3.50, 1.00, 40, 45),
			("DM 2001 F2", 3.25, 1.00, 40, 45),
		};
		/// <summary>Crossfall on straights and greatest crossfall on arcs (extra-urban roads) [%].</summary>
		private const double PENDENZA = 2.5, PENDENZA_MAX = 7;

		private readonly IDizionarioMgd _diz = IDizionarioFactoryMgd.getFactory().getDizionario("calcrot.dll");
		private readonly int _codiceGruppo;
		private readonly ComboBox norma;
		private readonly Button prog;
		private CDGridControl griglia;
		private ITracciato _tracciato;
		private IGroup _gruppo;

		public PanelNormativa(int tipoTracciato)
		{
			Name = _diz.TrMsg("NORMATIVA");
			_codiceGruppo = tipoTracciato == (int)ITracciato.TipoTracciato.TRACCIATO_FERROVIARIO
				? (int)ICDObjectMgd.CdIstanceTypes.IS_CASSECPOINT_PIATTAFORMA_FERROVIA
				: (int)ICDObjectMgd.CdIstanceTypes.IS_CASSECPOINT_PIATTAFORMA_STRADA;
			var barra = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
			barra.Controls.Add(new Label { Text = _diz.TrMsg("Norma"), AutoSize = true, Margin = new Padding(3, 7, 3, 0) });
			norma = new ComboBox { Name = "norma", DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
			if (tipoTracciato == (int)ITracciato.TipoTracciato.TRACCIATO_STRADALE)
				foreach (var c in Categorie) norma.Items.Add(c.Nome);
			norma.SelectedIndexChanged += Norma_SelectedIndexChanged;
			barra.Controls.Add(norma);
			prog = new Button { Name = "prog", Text = _diz.TrMsg("Progressiva da punto"), AutoSize = true };
			prog.Click += Prog_Click;
			barra.Controls.Add(prog);
			Controls.Add(barra);
		}

		/// <summary>Shows the platform group of the alignment.</summary>
		public void aggiorna(ITracciato tracciato)
		{
			_tracciato = tracciato;
			if (_gruppo != null)
			{
				_gruppo.RecordAdded -= Gruppo_RecordAdded;
				_gruppo.RecordChanged -= Gruppo_RecordChanged;
				_gruppo.RecordRemoved -= Gruppo_RecordRemoved;
			}
			_gruppo = tracciato?.getGroup(_codiceGruppo);
			if (_gruppo != null)
			{
				_gruppo.RecordAdded += Gruppo_RecordAdded;
				_gruppo.RecordChanged += Gruppo_RecordChanged;
				_gruppo.RecordRemoved += Gruppo_RecordRemoved;
			}
			if (griglia != null) Controls.Remove(griglia);
			griglia = new CDGridControl(_gruppo, 7000) { Dock = DockStyle.Fill };
			griglia.CDGridControlInitChange += (s, e) => PiattaformaInitChange?.Invoke(this, e);
			griglia.CDGridControlEndChange += (s, e) => PiattaformaEndChange?.Invoke(this, e);
			Controls.Add(griglia);
			griglia.BringToFront();
		}

		/// <summary>The grid is filled when the page shows, as the dialog fills its other grids.</summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (Visible) griglia?.aggiorna();
		}

		private void Gruppo_RecordAdded(object sender, DatiTableEventArgs e) => PiattaformaAdded?.Invoke(this, e);

		private void Gruppo_RecordChanged(object sender, DatiTableEventArgs e) => PiattaformaChanged?.Invoke(this, e);

		private void Gruppo_RecordRemoved(object sender, DatiTableEventArgs e) => PiattaformaRemoved?.Invoke(this, e);

		private void Norma_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_tracciato == null || norma.SelectedIndex < 0) return;
			var c = Categorie[norma.SelectedIndex];
			Imposta(_tracciato, c.Corsia + c.Banchina, c.Banchina);
			// What the superelevation of the arcs and its runs need: the greatest crossfall, the least radius and speed.
			_tracciato.setDato(new DatoMgd((int)Piattaforma.SOPRAELEVAZIONESX) { reale = PENDENZA_MAX });
			_tracciato.setDato(new DatoMgd((int)Piattaforma.SOPRAELEVAZIONEDX) { reale = PENDENZA_MAX });
			_tracciato.setDato(new DatoMgd((int)Geometria.RAGGIO) { reale = c.Rmin });
			_tracciato.setDato(new DatoMgd((int)Dinamica.VELOCITAMINIMA) { reale = c.Vmin });
			NormaChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Platform values: half width, shoulder and crossfall on both sides.</summary>
		private static void Imposta(IDatiComplex o, double larghezza, double banchina)
		{
			o.setDato(new DatoMgd((int)Piattaforma.LARGHEZZASX) { reale = larghezza });
			o.setDato(new DatoMgd((int)Piattaforma.LARGHEZZADX) { reale = larghezza });
			o.setDato(new DatoMgd((int)Piattaforma.BANCHINASX) { reale = banchina });
			o.setDato(new DatoMgd((int)Piattaforma.BANCHINADX) { reale = banchina });
			o.setDato(new DatoMgd((int)Piattaforma.PENDENZATRASVERSALESX) { reale = PENDENZA });
			o.setDato(new DatoMgd((int)Piattaforma.PENDENZATRASVERSALEDX) { reale = PENDENZA });
		}

		/// <summary>A platform change at the chainage of a picked point, with the alignment's present platform.</summary>
		private void Prog_Click(object sender, EventArgs e)
		{
			if (_tracciato == null || _gruppo == null) return;
			var args = new ProgPiattaformaButtonClickEventArgs(_diz.TrMsg("Seleziona punto: "));
			ProgPiattaformaButtonClick?.Invoke(this, args);
			double progressiva = 0;
			if (args.Pnt == null || _tracciato.getDatiSuPunto(args.Pnt, ref progressiva) == 0) return;
			ICDObjectMgd piattaforma = CDEngineeringFactory.allocaICDObject(_codiceGruppo);
			piattaforma.setDato(new DatoMgd((int)Geometria.PROGRESSIVA) { reale = progressiva });
			foreach (int codice in new[] { (int)Piattaforma.LARGHEZZASX, (int)Piattaforma.LARGHEZZADX, (int)Piattaforma.PENDENZATRASVERSALESX, (int)Piattaforma.PENDENZATRASVERSALEDX })
			{
				var d = new DatoMgd();
				if (_tracciato.getDato(codice, d) != 0) piattaforma.setDato(new DatoMgd(codice) { reale = d.reale });
			}
			var evento = new DatiTableEventArgs(_codiceGruppo, null, null);
			PiattaformaInitChange?.Invoke(this, evento);
			_gruppo.addNew(piattaforma, null);
			PiattaformaEndChange?.Invoke(this, evento);
			griglia.aggiorna();
		}
	}
}
