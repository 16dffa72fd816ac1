using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Quatania.GenericDatoMgd;
using Quatania.GenericForms;

namespace Quatania.CDFoundationMix.Group
{
	/// <summary>
	/// An ordered group of design objects, shown as a table: each member is a record whose values
	/// are those of the object it holds. Adding, removing, moving or changing a member raises
	/// RecordAdded, RecordRemoved or RecordChanged; a group ordered by a data code keeps its members
	/// sorted by that value.
	/// </summary>
	public class CDGroup : CDObjectMgd, IGroup
	{
		private List<CDGroupMember> _membri = new List<CDGroupMember>();
		private string _descrizione;
		private int _tipoContenuto;
		private int _tipoOrdine = -1;
		private ORDINAMENTO _senso = ORDINAMENTO.NON_ORDINATO;
		private DateTime _creazione = DateTime.Now;
		private DateTime _modifica = DateTime.Now;

		public event DatiTableEventHandler RecordChanged;
		public event DatiTableEventHandler RecordAdded;
		public event DatiTableEventHandler RecordRemoved;

		public CDGroup()
			: this("", 0)
		{
		}

		/// <summary>A group named descrizione whose new records hold objects of type tipoContenuto.</summary>
		public CDGroup(string descrizione, int tipoContenuto)
			: base((int)ICDObjectMgd.CdInterfaceTypes.OT_ICDOBJECT_GROUP, (int)ICDObjectMgd.CdIstanceTypes.IS_CDOBJECT_GROUP, descrizione)
		{
			_descrizione = descrizione;
			_tipoContenuto = tipoContenuto;
		}

		/// <summary>Makes the objects of the records added with addNew.</summary>
		public ICDFactory CDObjectFactory { get; set; }

		public override string getDescrizioneTipo()
		{
			return _descrizione;
		}

		public override int getDato(int tipo_dato, DatoMgd datoMgd)
		{
			switch (tipo_dato)
			{
				case (int)Dato.DESCRIZIONE_GRUPPO:
					datoMgd.stringa = _descrizione;
					break;
				case (int)Dato.NUMERO_ELEMENTI_GRUPPO:
					datoMgd.intero = _membri.Count;
					break;
				case (int)Dato.ICDOBJECT_CONTENUTO:
					datoMgd.intero = _tipoContenuto;
					break;
				default:
					return base.getDato(tipo_dato, datoMgd);
			}
			datoMgd.tipo = tipo_dato;
			return (int)DatoMgd.RES.VALIDAZIONE_OK;
		}

		public override int setDato(DatoMgd dato, int ricalcola_tutto)
		{
			if (dato.tipo == (int)Dato.DESCRIZIONE_GRUPPO)
				_descrizione = dato.stringa;
			return base.setDato(dato, ricalcola_tutto);
		}

		public int getTipo()
		{
			return _tipoContenuto;
		}

		public int setTipo(int tipoOggettoContenuto)
		{
			_tipoContenuto = tipoOggettoContenuto;
			return 1;
		}

		public string getDescrizioneTable()
		{
			return _descrizione;
		}

		public DateTime getDataCreazione()
		{
			return _creazione;
		}

		public DateTime getDataModifica()
		{
			return _modifica;
		}

		public int isEmpty()
		{
			return _membri.Count == 0 ? 1 : 0;
		}

		/// <summary>The columns of the table: the codes of the objects it holds.</summary>
		public int getCodiciRecord(ArrayList arrayCodici, out IParametri parametri, int richiedente)
		{
			parametri = null;
			ICDObjectMgd campione = _membri.Count > 0 ? _membri[0].getContenuto() : nuovoContenuto();
			return campione.getCodici(arrayCodici, out parametri, richiedente);
		}

		/// <summary>A new record holding a new object from CDObjectFactory, before beforeThis (null: at the end).</summary>
		public IDatiRecord addNew(IDatiRecord beforeThis)
		{
			return inserisci(nuovoContenuto(), beforeThis);
		}

		/// <summary>A new record holding a copy of newCDObject (null: a new object).</summary>
		public IDatiRecord addNew(ICDObjectMgd newCDObject, IDatiRecord beforeThis)
		{
			return newCDObject == null ? addNew(beforeThis) : inserisci(newCDObject.getCopia(), beforeThis);
		}

		/// <summary>A new record holding newCDObject itself.</summary>
		public IDatiRecord addRiferimento(ICDObjectMgd newCDObject, IDatiRecord beforeThis)
		{
			return inserisci(newCDObject, beforeThis);
		}

		public int Remove(IDatiRecord record)
		{
			CDGroupMember m = record as CDGroupMember;
			if (m == null || !_membri.Remove(m))
				return 0;
			_modifica = DateTime.Now;
			RecordRemoved?.Invoke(this, new DatiTableEventArgs(getTipo(), m, null));
			return 1;
		}

		/// <summary>Orders the members by the value of data code tipoOrdine (-1: the code set before).</summary>
		public int setOrdinato(int tipoOrdine, ORDINAMENTO tipoOrdinamento)
		{
			if (tipoOrdine != -1)
				_tipoOrdine = tipoOrdine;
			_senso = tipoOrdinamento;
			riordina();
			return 1;
		}

		public ORDINAMENTO getSensoOrdinamento()
		{
			return _senso;
		}

		public IEnumerator GetEnumerator()
		{
			return new List<CDGroupMember>(_membri).GetEnumerator();
		}

		public override ICDObjectMgd getCopia()
		{
			CDGroup c = new CDGroup(_descrizione, _tipoContenuto);
			c.CDObjectFactory = CDObjectFactory;
			c._tipoOrdine = _tipoOrdine;
			c._senso = _senso;
			foreach (CDGroupMember m in _membri)
				c._membri.Add(new CDGroupMember(c, m.getContenuto().getCopia()));
			return c;
		}

		internal CDGroupMember getNext(CDGroupMember m)
		{
			int i = _membri.IndexOf(m);
			return i >= 0 && i + 1 < _membri.Count ? _membri[i + 1] : null;
		}

		internal void sposta(CDGroupMember m, IDatiRecord dest)
		{
			if (!_membri.Remove(m))
				return;
			_membri.Insert(dest == null ? 0 : _membri.IndexOf((CDGroupMember)dest) + 1, m);
			cambiato(m, null);
		}

		internal void cambiato(CDGroupMember m, DatoMgd dato)
		{
			if (dato != null && dato.tipo == _tipoOrdine)
				riordina();
			_modifica = DateTime.Now;
			RecordChanged?.Invoke(this, new DatiTableEventArgs(getTipo(), m, dato));
		}

		private ICDObjectMgd nuovoContenuto()
		{
			ICDObjectMgd o = CDObjectFactory != null ? CDObjectFactory.AllocaICDObject(_tipoContenuto) : null;
			return o ?? new CDObjectMgd();
		}

		private IDatiRecord inserisci(ICDObjectMgd contenuto, IDatiRecord beforeThis)
		{
			CDGroupMember m = new CDGroupMember(this, contenuto);
			int i = beforeThis == null ? -1 : _membri.IndexOf(beforeThis as CDGroupMember);
			if (i < 0)
				_membri.Add(m);
			else
				_membri.Insert(i, m);
			riordina();
			_modifica = DateTime.Now;
			RecordAdded?.Invoke(this, new DatiTableEventArgs(getTipo(), m, null));
			return m;
		}

		private void riordina()
		{
			if (_tipoOrdine < 0 || _senso == ORDINAMENTO.NON_ORDINATO)
				return;
			var chiavi = _membri.Select(m =>
			{
				DatoMgd d = new DatoMgd();
				m.getContenuto().getDato(_tipoOrdine, d);
				return new { m, d };
			});
			var ordinati = _senso == ORDINAMENTO.DECRESCENTE
				? chiavi.OrderByDescending(k => k.d.reale).ThenByDescending(k => k.d.intero).ThenByDescending(k => k.d.stringa ?? "")
				: chiavi.OrderBy(k => k.d.reale).ThenBy(k => k.d.intero).ThenBy(k => k.d.stringa ?? "");
			_membri = ordinati.Select(k => k.m).ToList();
		}
	}

	/// <summary>A record of a CDGroup: reads and writes the values of the object it holds.</summary>
	public class CDGroupMember : CDObjectMgd, IGroupMember
	{
		private readonly CDGroup _gruppo;
		private readonly ICDObjectMgd _contenuto;

		public CDGroupMember(CDGroup gruppo, ICDObjectMgd contenuto)
			: base((int)ICDObjectMgd.CdInterfaceTypes.OT_ICDOBJECT_GROUPMEMBER, (int)ICDObjectMgd.CdIstanceTypes.IS_CDOBJECT_GROUPMEMBER, "")
		{
			_gruppo = gruppo;
			_contenuto = contenuto;
		}

		public ICDObjectMgd getContenuto()
		{
			return _contenuto;
		}

		/// <summary>The instance type of the object held.</summary>
		public int getTipo()
		{
			return _contenuto.getCDIstanceType();
		}

		public IGroupMember getNext()
		{
			return _gruppo.getNext(this);
		}

		public void moveAfter(IDatiRecord dest)
		{
			_gruppo.sposta(this, dest);
		}

		public override int getDato(int tipo_dato, DatoMgd datoMgd)
		{
			return _contenuto.getDato(tipo_dato, datoMgd);
		}

		/// <summary>Writes the value into the object held; the group then raises RecordChanged.</summary>
		public override int setDato(DatoMgd dato, int ricalcola_tutto)
		{
			int r = _contenuto.setDato(dato, ricalcola_tutto);
			_gruppo.cambiato(this, dato);
			return r;
		}

		public override int getCodici(ArrayList arrayCodici)
		{
			return _contenuto.getCodici(arrayCodici);
		}

		public override int getCodici(ArrayList arrayCodiciMgd, out IParametri parametriMgd, int richiedente)
		{
			return _contenuto.getCodici(arrayCodiciMgd, out parametriMgd, richiedente);
		}

		public override string getDescrizioneDato(int tipo_dato, int tipo_descrizione, int decimali)
		{
			return _contenuto.getDescrizioneDato(tipo_dato, tipo_descrizione, decimali);
		}

		public override string getDescrizioneDato(int tipo_dato, int tipo_descrizione)
		{
			return _contenuto.getDescrizioneDato(tipo_dato, tipo_descrizione);
		}
	}
}
