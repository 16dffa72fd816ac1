using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Quatania.CADFactoryMgd;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.CDGeometryMix;
using Quatania.CDManufatti;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;
using Quatania.GenericForms;

namespace Quatania.CDManufattiAPP
{
	/// <summary>
	/// Edits the components of a structure (a bridge's piers) on a copy of their group: add, remove, edit in the grid,
	/// pick a chainage in the profile. OK is accepted only when the structure validates the new group.
	/// </summary>
	internal class GestioneComponentiForm : Form
	{
		private readonly ICDManufatto manufatto;
		private readonly IGroup componenti;
		private readonly int tipoDatoGruppo;
		private readonly IGestioneOggettoMgd cartiglio;
		private readonly IDizionarioMgd diz;
		private readonly string prodotto;
		private readonly List<ICDObjectMgd> daCancellare = new List<ICDObjectMgd>();
		private readonly CDGridControl griglia = new CDGridControl();

		internal event GenericDataEventHandler CADInteractionRequested;
		internal event GenericDataEventHandler CADInteractionCompleted;

		public GestioneComponentiForm(ref ICDManufatto manufatto, IGroup componenti, int tipoDatoGruppo, string nomeGruppo, IGestioneOggettoMgd cartiglio,
			IPolilinea progetto, IPolilinea terreno, IDizionarioMgd diz, string language, string prodotto)
		{
			this.manufatto = manufatto;
			this.componenti = componenti;
			this.tipoDatoGruppo = tipoDatoGruppo;
			this.cartiglio = cartiglio;
			this.diz = diz;
			this.prodotto = prodotto;

			Name = "GestioneComponentiForm";
			Text = diz.TrMsg(nomeGruppo);
			ClientSize = new Size(520, 300);
			StartPosition = FormStartPosition.CenterParent;
			var pannello = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
			var buttonCanc = new Button { Name = "buttonCanc", Text = diz.TrMsg("Annulla"), DialogResult = DialogResult.Cancel };
			var buttonOK = new Button { Name = "buttonOK", Text = diz.TrMsg("OK") };
			var buttonElimina = new Button { Name = "buttonElimina", Text = diz.TrMsg("Elimina") };
			var buttonNuovo = new Button { Name = "buttonNuovo", Text = diz.TrMsg("Nuovo") };
			pannello.Controls.AddRange(new Control[] { buttonCanc, buttonOK, buttonElimina, buttonNuovo });
			griglia.Name = "griglia";
			griglia.Dock = DockStyle.Fill;
			Controls.Add(griglia);
			Controls.Add(pannello);
			AcceptButton = buttonOK;
			CancelButton = buttonCanc;

			buttonNuovo.Click += buttonNuovo_Click;
			buttonElimina.Click += buttonElimina_Click;
			buttonOK.Click += buttonOK_Click;
			griglia.CDButtonClick += griglia_CDButtonClick;
			// New components come from Nuovo only, as in the list of structures. The grid is held to that before it is
			// filled: under Mono its new row, made current while filling an empty table, counts as a user's new record.
			griglia.DataGridView1.AllowUserToAddRows = false;
			griglia.DataGridView1.AllowUserToAddRowsChanged += (s, e) => griglia.DataGridView1.AllowUserToAddRows = false;
			griglia.setDatiTable(componenti, (int)TABELLA_RICHIEDENTE.GESTIONE_COMPONENTI);
		}

		public IGroup Componenti
		{
			get { return componenti; }
		}

		public IEnumerable<ICDObjectMgd> ComponentiDaCancellare
		{
			get { return daCancellare; }
		}

		/// <summary>A new component halfway along the structure.</summary>
		private void buttonNuovo_Click(object sender, EventArgs e)
		{
			ICDObjectMgd pila = componenti.CDObjectFactory.AllocaICDObject(componenti.getTipo());
			DatoMgd ini = new DatoMgd(), fin = new DatoMgd();
			manufatto.getDato((int)GISGenericType.CDGIS_PROGINIZIALE, ini);
			manufatto.getDato((int)GISGenericType.CDGIS_PROGFINALE, fin);
			pila.setDato(new DatoMgd((int)DATO_PILA.PROGRESSIVA) { reale = (ini.reale + fin.reale) / 2 });
			componenti.addRiferimento(pila, null);
			griglia.aggiorna();
		}

		private void buttonElimina_Click(object sender, EventArgs e)
		{
			IDatiRecord record = griglia.CurrentRecord;
			if (record == null)
				return;
			daCancellare.Add((record as IGroupMember).getContenuto());
			componenti.Remove(record);
			griglia.aggiorna();
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (manufatto.validaGruppoComponenti(tipoDatoGruppo, componenti) == 0)
			{
				MessageBox.Show(diz.TrMsg("Componenti non validi: ogni pila deve stare all'interno del manufatto."), prodotto, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>The chainage picked in the profile: the point's X distance from the title block's origin.</summary>
		private void griglia_CDButtonClick(object sender, DatiTableEventArgs e)
		{
			if (e.Dato.tipo != (int)DATO_PILA.PROGRESSIVA)
				return;
			CADInteractionRequested?.Invoke(this, new GenericDataEventArgs());
			if (CADFactory.GetGeneralUtils().GetPoint(null, diz.TrMsg("Seleziona"), out Point3DMgd punto) > 0)
				e.Dato.reale = punto.x - cartiglio.getOrigine().x;
			CADInteractionCompleted?.Invoke(this, new GenericDataEventArgs());
		}
	}
}
