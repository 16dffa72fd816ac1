/*
 * Builds, validates and draws a structure in a profile window. The constructor registers the
 * fields of the instance type and seeds the name, identifier and defaults. setDato stores values
 * and raises the modified flag, while calcola supplies values worked out from others.
 * setCartiglio, setProfilo and setTerreno have to come first: valida needs the title block and
 * resolves the profiles by handle. disegna then runs valida, erases the old entities by
 * identifier, maps chainages through Vista and tags each new entity; the two flags and the
 * deletion queue are the object's shared state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.CDGeometryMix;
using Quatania.GenericDatoMgd;

namespace Quatania.CDManufatti
{
	/// <summary>
	/// A structure drawn in the window of a longitudinal profile (its title block, "cartiglio"): bridge (deck along the
	/// design profile and its piers down to the terrain), tunnel (the ground between the design and terrain profiles),
	/// pier or abutment (the body between the two profiles and its plinth), block (a drawing inserted as a block). Its
	/// chainages become drawing x through the title block (origin, initial chainage, scale X); thicknesses and heights in
	/// metres become drawing units through scale Y. Each entity drawn carries the application data CD-MANUFATTO: the
	/// title block, the structure's identifier and (on the first) the structure's data, from which getManufatti reads it.
	/// </summary>
	unsafe partial class CDManufatto
	{
		/// <summary>
		/// Taggate selects entities by this application name and getManufatti reads structures back
		/// through it, so entities tagged under another name are never found.
		/// </summary>
		internal const string APP = "CD-MANUFATTO";
		/// <summary>
		/// Layer given to every polygon and block reference that disegna draws.
		/// </summary>
		internal const string LAYER = "CD-RR-MANUFATTI";
		/// <summary>The structure's own identifier (stringa), the key of its entities in the drawing.</summary>
		internal const int ID = 419;
		// Data codes of the title block: scales and the alignment's internal name.
		internal const int SCALA_X = 22178, SCALA_Y = 22179, NOME_TRACCIATO = 22403;
		/// <summary>
		/// Short aliases for the value types passed to addCodice.
		/// </summary>
		const DatoMgd.tipi R = DatoMgd.tipi.REALE, S = DatoMgd.tipi.STRINGA;
		/// <summary>
		/// calcola returns BOTTONE for fields edited through a button and OK for values it
		/// computes.
		/// </summary>
		const int OK = (int)DatoMgd.RES.VALIDAZIONE_OK, BOTTONE = OK | (int)DatoMgd.RES.TIPO_COSTO_AUXOUT_TEXT;

		/// <summary>
		/// Set by setCartiglio or impostaProfilo. valida returns 0 while it is null, and disegna
		/// reads the title block's frame and key from it.
		/// </summary>
		private IGestioneOggettoMgd _cartiglio;
		/// <summary>
		/// Starts true for a new structure. setDato, setModificato and
		/// aggiungiElementoInCancellazione raise it; a successful disegna and Caricato(true) clear
		/// it.
		/// </summary>
		private bool _modificato = true;
		/// <summary>
		/// True after a successful disegna or Caricato(true) and false after cancellaDaDisegno;
		/// calcola reports CANCELLABILE as its negation.
		/// </summary>
		private bool _disegnato;
		/// <summary>
		/// Filled by aggiungiElementoInCancellazione and emptied by disegna once the old entities
		/// are erased.
		/// </summary>
		private readonly List<ICDObjectMgd> _inCancellazione = new List<ICDObjectMgd>();

		/// <summary>
		/// Fields are registered before any value is set, and the defaults go through base.setDato
		/// so the override neither rejects nor reformats them.
		/// </summary>
		internal CDManufatto(int tipo, string descrizione)
			: base((int)INTERFACE_TYPES.OT_ICCDMANUFATTO, tipo, descrizione)
		{
			addCodice((int)GISGenericType.CDGIS_CDNOME, "Nome", S);
			addCodice((int)GISGenericType.CDGIS_PROGINIZIALE, "Progressiva iniziale", R);
			addCodice((int)GISGenericType.CDGIS_PROGFINALE, "Progressiva finale", R);
			addCodice((int)GISGenericType.CDGIS_LUNGHEZZA, "Lunghezza", R);
			addCodice((int)CAMPIMANUFATTO.PROFILO, "Profilo di progetto", S);
			addCodice((int)CAMPIMANUFATTO.TERRENO, "Profilo del terreno", S);
			base.setDato(new DatoMgd((int)GISGenericType.CDGIS_CDNOME) { stringa = descrizione }, 0);
			// Formatted as N, the Guid gives 32 hex digits with no hyphens. This identifier is the
			// second extended-data string of every entity the structure draws, and Entita matches
			// on it.
			base.setDato(new DatoMgd(ID) { stringa = Guid.NewGuid().ToString("N") }, 0);
			switch (tipo)
			{
				// The deck thickness defaults to 1.5 m. The piers live in a CDGruppoPile under
				// GRUPPO_RIFERIMENTI, while GRUPPO_COMPONENTI is only the field shown, whose text
				// calcola fills with the pier count.
				case (int)INSTANCE_TYPES.IS_CCDPONTE:
					addCodice((int)DATO_PONTE.SPESSORE_IMPALCATO, "Spessore impalcato", R);
					addCodice((int)CAMPIMANUFATTO.GRUPPO_COMPONENTI, "Pile", S);
					base.setDato(new DatoMgd((int)DATO_PONTE.SPESSORE_IMPALCATO) { reale = 1.5 }, 0);
					base.setDato(new DatoMgd((int)CAMPIMANUFATTO.GRUPPO_RIFERIMENTI) { cdObj = new CDGruppoPile() }, 0);
					break;
				// Piers and abutments share the plinth fields that disegna uses to draw a plinth
				// under the body.
				case (int)INSTANCE_TYPES.IS_CCDPILA:
				case (int)INSTANCE_TYPES.IS_CCDSPALLA:
					addCodice((int)DATO_PILA.H_PLINTO, "Altezza plinto", R);
					addCodice((int)DATO_PILA.LARGH_PLINTO, "Larghezza plinto", R);
					break;
				// Block name, insertion point and height offset over the design profile; BLOCCO
				// itself is kept through the hidden codes that Scrivi writes.
				case (int)INSTANCE_TYPES.IS_CCDBLOCCO_MANUFATTO:
					addCodice((int)CAMPIMANUFATTO.BLOCCO_LAYER, "Blocco", S);
					addCodice((int)CAMPIMANUFATTO.PUNTO_INSERIMENTO, "Punto di inserimento", S);
					addCodice((int)DATO_BLOCCO.OFFSET_QUOTA_SU_PROGETTO, "Offset quota su progetto", R);
					break;
			}
		}

		/// <summary>The list of structures shows name, chainages and length; the dictionary every field.</summary>
		public override int getCodici(ArrayList arrayCodiciMgd, out IParametri parametriMgd, int richiedente)
		{
			// Any other requester gets the plain list. For the list of structures, the two
			// chainage codes receive a TestoConBottone, and only the name, the length and codes
			// already carrying a cdObj are kept, so the result holds at least name, start, end and
			// length.
			parametriMgd = null;
			if (richiedente != (int)TABELLA_RICHIEDENTE.LISTA_MANUFATTI)
				return getCodici(arrayCodiciMgd);
			var tutti = new ArrayList();
			getCodici(tutti);
			foreach (DatoMgd c in tutti)
			{
				if (c.intero == (int)GISGenericType.CDGIS_PROGINIZIALE || c.intero == (int)GISGenericType.CDGIS_PROGFINALE)
					c.cdObj = new TestoConBottone();
				if (c.intero == (int)GISGenericType.CDGIS_CDNOME || c.intero == (int)GISGenericType.CDGIS_LUNGHEZZA || c.cdObj != null)
					arrayCodiciMgd.Add(c);
			}
			// Returns 1 even when no code was added.
			return 1;
		}

		/// <summary>The values worked out rather than kept, and the fields edited through a button.</summary>
		private int calcola(int tipo, DatoMgd dato)
		{
			// Returns 0 for codes it does not compute, OK after filling a computed value, and
			// BOTTONE for button fields; among those, only GRUPPO_COMPONENTI gets a value.
			switch (tipo)
			{
				case (int)GISGenericType.CDGIS_LUNGHEZZA:
					// Chainages 120.5 and 245 give 124.5; a missing chainage reads as 0 through
					// Reale.
					dato.reale = Reale((int)GISGenericType.CDGIS_PROGFINALE) - Reale((int)GISGenericType.CDGIS_PROGINIZIALE);
					break;
				case (int)CAMPIMANUFATTO.CANCELLABILE:
					// A structure counts as deletable only while nothing of it is drawn.
					dato.booleano = !_disegnato;
					break;
				case (int)DATO_MANUFATTO.IS_DIRTY:
					dato.booleano = _modificato;
					break;
				case (int)CAMPIMANUFATTO.PROFILO_OBJECT:
					// The handle is resolved on every request, and the result is null when the
					// handle is empty or the polyline is not valid.
					dato.cdObj = CDManufattiUtils.Polilinea(Stringa((int)DATO_MANUFATTO.HANDLE_PROGETTO));
					break;
				case (int)CAMPIMANUFATTO.TERRENO_OBJECT:
					dato.cdObj = CDManufattiUtils.Polilinea(Stringa((int)DATO_MANUFATTO.HANDLE_TERRENO));
					break;
				case (int)CAMPIMANUFATTO.GRUPPO_COMPONENTI:
					IGroup g = Gruppo;
					if (g == null) return 0;
					// Three piers give the text "3"; a structure without a group gets 0 here.
					dato.stringa = g.Cast<object>().Count().ToString(CultureInfo.InvariantCulture);
					dato.tipo = tipo;
					return BOTTONE;
				case (int)CAMPIMANUFATTO.PROFILO:
				case (int)CAMPIMANUFATTO.TERRENO:
				case (int)CAMPIMANUFATTO.BLOCCO:
				case (int)CAMPIMANUFATTO.BLOCCO_LAYER:
				case (int)CAMPIMANUFATTO.PUNTO_INSERIMENTO:
					return BOTTONE;
				default:
					return 0;
			}
			// Only the computed cases reach this point, where the result is labelled with the
			// requested code.
			dato.tipo = tipo;
			return OK;
		}

		public override int setDato(DatoMgd dato, int ricalcola_tutto)
		{
			// Derived codes are refused with 0 before the modified flag is touched.
			switch (dato.tipo)
			{
				case (int)GISGenericType.CDGIS_LUNGHEZZA:
				case (int)CAMPIMANUFATTO.CANCELLABILE:
				case (int)CAMPIMANUFATTO.PROFILO_OBJECT:
				case (int)CAMPIMANUFATTO.TERRENO_OBJECT:
				case (int)CAMPIMANUFATTO.GRUPPO_COMPONENTI:
					return 0;
				case (int)CAMPIMANUFATTO.PUNTO_TMP:
				case (int)CAMPIMANUFATTO.PUNTO_INSERIMENTO:
					// A point is required. It is stored under PUNTO_INSERIMENTO together with
					// invariant text to three decimals, so (10.12345, 5, 0) becomes "10.123, 5,
					// 0".
					if (dato.punto == null) return 0;
					DatoMgd p = new DatoMgd((int)CAMPIMANUFATTO.PUNTO_INSERIMENTO) { punto = dato.punto };
					p.stringa = string.Format(CultureInfo.InvariantCulture, "{0:0.###}, {1:0.###}, {2:0.###}", dato.punto.x, dato.punto.y, dato.punto.z);
					// For PUNTO_INSERIMENTO, p replaces the incoming value. For PUNTO_TMP, p is
					// saved under PUNTO_INSERIMENTO and the temporary point itself is then also
					// saved below.
					if (dato.tipo == (int)CAMPIMANUFATTO.PUNTO_INSERIMENTO) dato = p;
					else base.setDato(p, ricalcola_tutto);
					break;
			}
			// The flag is raised before the base decides, so a value the base rejects still marks
			// the structure modified.
			_modificato = true;
			return base.setDato(dato, ricalcola_tutto);
		}

		/// <summary>
		/// Reads the base store directly and gives 0 when no value comes back.
		/// </summary>
		internal double Reale(int tipo)
		{
			DatoMgd d = new DatoMgd();
			return base.getDato(tipo, d) != 0 ? d.reale : 0;
		}

		/// <summary>
		/// Never null: a missing value or a null string becomes "", which valida compares against
		/// and Polilinea treats as no handle.
		/// </summary>
		internal string Stringa(int tipo)
		{
			DatoMgd d = new DatoMgd();
			return base.getDato(tipo, d) != 0 ? d.stringa ?? "" : "";
		}

		/// <summary>
		/// Null when no group is stored; among the constructor's types, only the bridge stores one.
		/// </summary>
		internal IGroup Gruppo
		{
			get
			{
				DatoMgd d = new DatoMgd();
				return base.getDato((int)CAMPIMANUFATTO.GRUPPO_RIFERIMENTI, d) != 0 ? d.cdObj as IGroup : null;
			}
		}

		/// <summary>Marks the structure as read from the drawing: drawn and not modified.</summary>
		internal void Caricato(bool disegnato)
		{
			// Caricato(true) means drawn and unmodified; Caricato(false) means not drawn and
			// modified.
			_disegnato = disegnato;
			_modificato = !disegnato;
		}

		public int setCartiglio(IGestioneOggettoMgd cartiglio)
		{
			_cartiglio = cartiglio;
			// A null title block is stored as well, and the method reports 0 for it.
			return cartiglio != null ? 1 : 0;
		}

		public int setProfilo(IEntityIDMgd idProfilo, IGestioneOggettoMgd cartiglio)
		{
			return impostaProfilo(idProfilo, cartiglio, (int)CAMPIMANUFATTO.PROFILO, (int)DATO_MANUFATTO.HANDLE_PROGETTO, (int)DATO_MANUFATTO.LAYER_PROGETTO);
		}

		public int setTerreno(IEntityIDMgd idTerreno, IGestioneOggettoMgd cartiglio)
		{
			return impostaProfilo(idTerreno, cartiglio, (int)CAMPIMANUFATTO.TERRENO, (int)DATO_MANUFATTO.HANDLE_TERRENO, (int)DATO_MANUFATTO.LAYER_TERRENO);
		}

		/// <summary>Accepts only a polyline of the title block's profiles; the field shows its layer.</summary>
		private int impostaProfilo(IEntityIDMgd id, IGestioneOggettoMgd cartiglio, int campo, int codiceHandle, int codiceLayer)
		{
			// The picked entity must be one of the title block's polylines, matched by handle
			// text; otherwise nothing changes and 0 is returned.
			string handle = CDManufattiUtils.Handle(id);
			if (handle == null || cartiglio == null)
				return 0;
			bool delCartiglio = false;
			foreach (IGroupMember m in cartiglio.GetGruppoICPolilinee())
			{
				IEntityIDMgd pid = null;
				if (m.getContenuto() is IPolilinea pl && pl.GetEntityId(ref pid) > 0 && CDManufattiUtils.Handle(pid) == handle)
					delCartiglio = true;
			}
			if (!delCartiglio)
				return 0;
			// The handle is kept so Polilinea can resolve the profile later, and the layer name is
			// what the field shows. Each setDato goes through the override, so each raises the
			// modified flag.
			CADDatoArrayMgd layer = new CADDatoArrayMgd((int)CADDATOTYPE.CADDATO_LAYERNAME);
			id.GetDato(layer);
			setCartiglio(cartiglio);
			setDato(new DatoMgd(codiceHandle) { stringa = handle });
			setDato(new DatoMgd(codiceLayer) { stringa = layer[0].GetStringa() });
			setDato(new DatoMgd(campo) { stringa = layer[0].GetStringa() });
			return 1;
		}

		public int isModificato()
		{
			return _modificato ? 1 : 0;
		}

		public void setModificato()
		{
			_modificato = true;
		}

		public int aggiungiElementoInCancellazione(ICDObjectMgd elementoDaCancellare)
		{
			// Null is refused. Any other object is queued, duplicates included, and the structure
			// is marked modified.
			if (elementoDaCancellare == null)
				return 0;
			_inCancellazione.Add(elementoDaCancellare);
			_modificato = true;
			return 1;
		}

		public int getTipoGruppoComponenti(int tipoRappresentato)
		{
			// Maps the shown field GRUPPO_COMPONENTI to the storage code GRUPPO_RIFERIMENTI, the
			// only code validaGruppoComponenti accepts.
			return tipoRappresentato == (int)CAMPIMANUFATTO.GRUPPO_COMPONENTI && Gruppo != null ? (int)CAMPIMANUFATTO.GRUPPO_RIFERIMENTI : 0;
		}

		public int getTipoGruppoComponenti()
		{
			return Gruppo != null ? (int)INSTANCE_TYPES.IS_CCDPONTE_GRUPPO_PILE : 0;
		}

		/// <summary>Each pier stands strictly inside the bridge, with a positive thickness.</summary>
		public int validaGruppoComponenti(int tipoGruppo, IGroup nuovoGruppoComponenti)
		{
			// A wrong code or a null group fails. An empty group passes, because the loop never
			// runs.
			if (tipoGruppo != (int)CAMPIMANUFATTO.GRUPPO_RIFERIMENTI || nuovoGruppoComponenti == null)
				return 0;
			double ini = Reale((int)GISGenericType.CDGIS_PROGINIZIALE), fin = Reale((int)GISGenericType.CDGIS_PROGFINALE);
			foreach (IGroupMember m in nuovoGruppoComponenti)
			{
				ICDObjectMgd pila = m.getContenuto();
				double prog = CDManufattiUtils.Reale(pila, (int)DATO_PILA.PROGRESSIVA);
				// The bounds are strict: on a bridge from 100 to 200, a pier at 100 fails and one
				// at 150 passes. A pier with no thickness reads 0 and fails.
				if (prog <= ini || prog >= fin || CDManufattiUtils.Reale(pila, (int)DATO_PILA.SPESSORE) <= 0)
					return 0;
			}
			return 1;
		}

		/// <summary>
		/// 1 when the structure can be drawn: a title block, 0 &lt;= chainage range inside the title block's, the design
		/// profile (a block with an insertion point needs none), the terrain profile for all but blocks, a block's
		/// drawing, a bridge's deck thickness and piers.
		/// </summary>
		public int valida()
		{
			if (_cartiglio == null)
				return 0;
			double ini = Reale((int)GISGenericType.CDGIS_PROGINIZIALE), fin = Reale((int)GISGenericType.CDGIS_PROGFINALE);
			// !(ini < fin) also rejects equal chainages and NaN. The 1e-6 tolerance lets a start
			// of -0.0000005 pass in a title block that begins at 0.
			if (!(ini < fin) || ini < _cartiglio.getProgressivaIniziale() - 1e-6 || fin > _cartiglio.getProgressivaFinale() + 1e-6)
				return 0;
			int tipo = getCDIstanceType();
			DatoMgd punto = new DatoMgd();
			bool haPunto = base.getDato((int)CAMPIMANUFATTO.PUNTO_INSERIMENTO, punto) != 0 && punto.punto != null;
			bool blocco = tipo == (int)INSTANCE_TYPES.IS_CCDBLOCCO_MANUFATTO;
			// A block without an insertion point still needs the design profile, because disegna
			// takes its height from the profile at x1.
			if (!(blocco && haPunto) && CDManufattiUtils.Polilinea(Stringa((int)DATO_MANUFATTO.HANDLE_PROGETTO)) == null)
				return 0;
			if (!blocco && CDManufattiUtils.Polilinea(Stringa((int)DATO_MANUFATTO.HANDLE_TERRENO)) == null)
				return 0;
			if (blocco && Stringa((int)CAMPIMANUFATTO.BLOCCO) == "")
				return 0;
			// A bridge with an empty pier group passes this check, but one without a group fails
			// it.
			if (tipo == (int)INSTANCE_TYPES.IS_CCDPONTE && (Reale((int)DATO_PONTE.SPESSORE_IMPALCATO) <= 0 || validaGruppoComponenti((int)CAMPIMANUFATTO.GRUPPO_RIFERIMENTI, Gruppo) == 0))
				return 0;
			return 1;
		}

		/// <summary>Erases what the structure drew before, draws it again and tags the new entities; 0 when it is not valid.</summary>
		public int disegna()
		{
			// Validation runs before anything is erased, so a structure that fails it keeps its
			// previous drawing.
			if (valida() == 0)
				return 0;
			// Old entities are found by identifier across the whole drawing.
			cancellaDaDisegno();
			_inCancellazione.Clear();
			var v = new Vista(_cartiglio);
			IPolilinea progetto = CDManufattiUtils.Polilinea(Stringa((int)DATO_MANUFATTO.HANDLE_PROGETTO));
			IPolilinea terreno = CDManufattiUtils.Polilinea(Stringa((int)DATO_MANUFATTO.HANDLE_TERRENO));
			// With origin x 1000, initial chainage 500 and scale X 0.1, chainage 700 maps to 1000
			// + 200 * 0.1 = 1020.
			double x1 = v.X(Reale((int)GISGenericType.CDGIS_PROGINIZIALE)), x2 = v.X(Reale((int)GISGenericType.CDGIS_PROGFINALE));
			var disegnate = new List<IEntityIDMgd>();
			switch (getCDIstanceType())
			{
				case (int)INSTANCE_TYPES.IS_CCDPONTE:
					double sp = Reale((int)DATO_PONTE.SPESSORE_IMPALCATO) * v.Sy;
					List<Point3DMgd> sopra = Vista.Tratto(progetto, x1, x2);
					// The top edge runs left to right, then returns shifted down by sp. With sp
					// 15, the top points (0,50) and (10,52) give (0,50), (10,52), (10,37), (0,35).
					List<Point3DMgd> impalcato = sopra.Concat(sopra.AsEnumerable().Reverse().Select(p => new Point3DMgd(p.x, p.y - sp, 0))).ToList();
					disegnate.Add(Vista.Poligono(impalcato));
					// The deck is added first, so it is the entity that carries the structure's
					// XML; pier rectangles follow.
					foreach (IGroupMember m in Gruppo)
						disegnate.AddRange(disegnaPila(v, m.getContenuto(), progetto, terreno, sp));
					break;
				case (int)INSTANCE_TYPES.IS_CCDBLOCCO_MANUFATTO:
					DatoMgd punto = new DatoMgd();
					// A stored insertion point wins. Otherwise the block sits at x1, at the design
					// profile's y plus the offset in metres times Sy.
					Point3DMgd ins = base.getDato((int)CAMPIMANUFATTO.PUNTO_INSERIMENTO, punto) != 0 && punto.punto != null ? punto.punto
						: new Point3DMgd(x1, Vista.Y(progetto, x1) + Reale((int)DATO_BLOCCO.OFFSET_QUOTA_SU_PROGETTO) * v.Sy, 0);
					var dati = new CADDatoArrayMgd();
					dati.Add((int)CADDATOTYPE.CADDATO_POINT1, ins);
					dati.Add((int)CADDATOTYPE.CADDATO_LAYERNAME, LAYER);
					// On failure 0 is returned after cancellaDaDisegno has already run, so
					// _disegnato stays false.
					if (CADFactory.GetEntityUtils().DrawBlockRef(out IBlockRefIDMgd blocco, Stringa((int)CAMPIMANUFATTO.BLOCCO), dati, null) <= 0)
						return 0;
					disegnate.Add(blocco);
					// The handle of the inserted block is written by Scrivi among the hidden codes
					// and skipped by Leggi when a file is loaded as new structures.
					base.setDato(new DatoMgd((int)CAMPIMANUFATTO.BLOCCO_INSERITO) { stringa = CDManufattiUtils.Handle(blocco) }, 0);
					break;
				default:
					// Tunnel, pier, abutment: the body between the design and the terrain profile.
					List<Point3DMgd> corpo = Vista.Tratto(progetto, x1, x2);
					// The terrain is reversed so the outline runs along the design profile and
					// back along the terrain.
					corpo.AddRange(Enumerable.Reverse(Vista.Tratto(terreno, x1, x2)));
					disegnate.Add(Vista.Poligono(corpo));
					double hp = Reale((int)DATO_PILA.H_PLINTO) * v.Sy;
					if (hp > 0)
					{
						// The plinth is never narrower than the structure. A 4 m plinth at Sx 1
						// over x 100..102 gives lp = 4 and spans 99..103, hanging hp below the
						// lower terrain end.
						double lp = Math.Max(Reale((int)DATO_PILA.LARGH_PLINTO) * v.Sx, x2 - x1), xm = (x1 + x2) / 2;
						double yt = Math.Min(Vista.Y(terreno, x1), Vista.Y(terreno, x2));
						disegnate.Add(Vista.Rettangolo(xm - lp / 2, xm + lp / 2, yt - hp, yt));
					}
					break;
			}
			// Poligono returns null when a polyline cannot be drawn; in that case nothing is
			// tagged.
			if (disegnate.Contains(null))
				return 0;
			string chiave = CDManufattiUtils.Chiave(_cartiglio);
			// Every entity gets the application name, the title block key and the identifier. Only
			// the first also gets the unformatted XML, which is the third string that getManufatti
			// parses.
			for (int i = 0; i < disegnate.Count; i++)
			{
				var x = new CADDatoArrayMgd();
				x.Add((int)CADDATOTYPE.CADDATO_XDATA_REGAPPNAME, APP);
				x.Add((int)CADDATOTYPE.CADDATO_XDATA_STRING, chiave);
				x.Add((int)CADDATOTYPE.CADDATO_XDATA_STRING, Stringa(ID));
				if (i == 0)
					x.Add((int)CADDATOTYPE.CADDATO_XDATA_STRING, CDManufattiUtils.Scrivi(this).ToString(System.Xml.Linq.SaveOptions.DisableFormatting));
				disegnate[i].SetXData(x);
			}
			// The structure is now drawn and unmodified until the next setDato.
			_disegnato = true;
			_modificato = false;
			return 1;
		}

		/// <summary>A pier of the bridge: shaft from the deck's underside to the terrain, pier cap and plinth.</summary>
		private static IEnumerable<IEntityIDMgd> disegnaPila(Vista v, ICDObjectMgd pila, IPolilinea progetto, IPolilinea terreno, double spessoreImpalcato)
		{
			// Half widths come from metres times Sx over 2, so a 2 m shaft at Sx 1 spans x - 1 to
			// x + 1. The shaft runs from the ground to the underside of the pier cap. Entities are
			// drawn only as the sequence is enumerated, and disegna's AddRange does that at once.
			double x = v.X(CDManufattiUtils.Reale(pila, (int)DATO_PILA.PROGRESSIVA));
			double top = Vista.Y(progetto, x) - spessoreImpalcato, suolo = Vista.Y(terreno, x);
			double s = CDManufattiUtils.Reale(pila, (int)DATO_PILA.SPESSORE) * v.Sx / 2;
			double hpu = CDManufattiUtils.Reale(pila, (int)DATO_PILA.H_PULVINO) * v.Sy, lpu = CDManufattiUtils.Reale(pila, (int)DATO_PILA.LARGH_PULVINO) * v.Sx / 2;
			double hpl = CDManufattiUtils.Reale(pila, (int)DATO_PILA.H_PLINTO) * v.Sy, lpl = CDManufattiUtils.Reale(pila, (int)DATO_PILA.LARGH_PLINTO) * v.Sx / 2;
			yield return Vista.Rettangolo(x - s, x + s, suolo, top - hpu);
			if (hpu > 0)
				yield return Vista.Rettangolo(x - lpu, x + lpu, top - hpu, top);
			if (hpl > 0)
				yield return Vista.Rettangolo(x - lpl, x + lpl, suolo - hpl, suolo);
		}

		/// <summary>Erases every entity the structure drew.</summary>
		public int cancellaDaDisegno()
		{
			// Returns 1 when at least one entity was erased, and clears _disegnato in every case.
			int n = 0;
			foreach (IEntityIDMgd id in CDManufattiUtils.Entita(Stringa(ID)))
				n += CADFactory.GetEntityUtils().EraseEntity(id) > 0 ? 1 : 0;
			_disegnato = false;
			return n > 0 ? 1 : 0;
		}

		/// <summary>The title block's frame: chainage to drawing x, metres to drawing units, a profile's y at an x.</summary>
		private class Vista
		{
			private readonly double _x0, _prog0;
			internal readonly double Sx, Sy;

			internal Vista(IGestioneOggettoMgd c)
			{
				_x0 = c.getOrigine().x;
				_prog0 = c.getProgressivaIniziale();
				// A missing or zero scale reads as 0 through Reale and falls back to 1.
				Sx = CDManufattiUtils.Reale(c, SCALA_X) is double sx && sx != 0 ? sx : 1;
				Sy = CDManufattiUtils.Reale(c, SCALA_Y) is double sy && sy != 0 ? sy : 1;
			}

			/// <summary>
			/// Scales the chainage offset from the title block's start and adds the frame origin.
			/// </summary>
			internal double X(double prog) => _x0 + (prog - _prog0) * Sx;

			internal static double Y(IPolilinea p, double x)
			{
				var punti = new CADDatoArrayMgd();
				// Intersects the profile with a vertical line from -1e7 to 1e7 at x and takes the
				// first intersection. A profile that does not reach x throws, and the exception
				// leaves disegna.
				if (p.InterSegPolilinea(punti, new Point3DMgd(x, -1e7, 0), new Point3DMgd(x, 1e7, 0)) == 0)
					throw new InvalidOperationException("profile does not reach x " + x.ToString(CultureInfo.InvariantCulture));
				return punti[0].GetPunto().y;
			}

			/// <summary>The profile from x1 to x2: its ends and the vertices between.</summary>
			internal static List<Point3DMgd> Tratto(IPolilinea p, double x1, double x2)
			{
				// Inner vertices are kept only at least 1e-9 away from the ends, so no vertex
				// duplicates an end point. Sorting happens before x2 is appended; vertices at 0, 5
				// and 10 with x1 = 0 and x2 = 10 give points at 0, 5 and 10.
				var l = new List<Point3DMgd> { new Point3DMgd(x1, Y(p, x1), 0) };
				foreach (IGroupMember m in p.getVertexGroup())
				{
					DatoMgd d = new DatoMgd();
					m.getContenuto().getDato((int)Geometria.PUNTO, d);
					if (d.punto != null && d.punto.x > x1 + 1e-9 && d.punto.x < x2 - 1e-9)
						l.Add(new Point3DMgd(d.punto.x, d.punto.y, 0));
				}
				l.Sort((a, b) => a.x.CompareTo(b.x));
				l.Add(new Point3DMgd(x2, Y(p, x2), 0));
				return l;
			}

			internal static IEntityIDMgd Rettangolo(double xa, double xb, double ya, double yb)
			{
				// With xa < xb and ya < yb, the corners run counter-clockwise from the lower left.
				return Poligono(new List<Point3DMgd> { new Point3DMgd(xa, ya, 0), new Point3DMgd(xb, ya, 0), new Point3DMgd(xb, yb, 0), new Point3DMgd(xa, yb, 0) });
			}

			internal static IEntityIDMgd Poligono(List<Point3DMgd> punti)
			{
				var vertici = new CADDatoArrayMgd();
				foreach (Point3DMgd p in punti)
					vertici.Add((int)CADDATOTYPE.CADDATO_POINT1, p);
				var dati = new CADDatoArrayMgd();
				dati.Add((int)CADDATOTYPE.CADDATO_VERTEXES, vertici);
				dati.Add((int)CADDATOTYPE.CADDATO_LAYERNAME, LAYER);
				dati.Add(10204, 1);
				// Draws the points in list order on LAYER and returns null when the polyline is
				// not created, which disegna checks for.
				return CADFactory.GetEntityUtils().DrawPolyline(out IPolylineIDMgd id, 10021, dati) > 0 ? id : null;
			}
		}
	}

	/// <summary>A column whose cells carry a button (the list's chainage columns).</summary>
	internal class TestoConBottone : IText
	{
		public int getDato(int tipo_dato, DatoMgd datoMgd)
		{
			// Sets booleano to true only for code 0 and reports success for every code.
			datoMgd.booleano = tipo_dato == 0;
			return 1;
		}

		public System.Drawing.Color BackColor => System.Drawing.Color.Empty;
		public System.Drawing.Color ForeColor => System.Drawing.Color.Empty;
		public bool IsBold => false;
		public bool IsItalic => false;
		/// <summary>
		/// Cells show a button and their text box stays editable, while the colours are left Empty
		/// and the font is plain.
		/// </summary>
		public bool HasButton => true;
		public bool TextBoxEditingReadOnly => false;
	}
}
