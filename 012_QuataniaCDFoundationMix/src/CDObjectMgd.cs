using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Quatania.GenericDatoMgd;

namespace Quatania.CDFoundationMix
{
	/// <summary>
	/// Base of the design objects: a data dictionary whose values are kept by data code. A kind of
	/// object declares its codes with addCodice (caption and kind of value); getCodici lists them,
	/// getDato/setDato read and write them and getDescrizioneDato gives their caption or text.
	/// </summary>
	public unsafe class CDObjectMgd : ICDObjectMgd
	{
		/// <summary>The object of the native layer this wrapper stands for, when there is one.</summary>
		protected void* _cdObj;

		private readonly int _interfaceType;
		private readonly int _istanceType;
		private string _descrizioneTipo;
		private Dictionary<int, DatoMgd> _valori = new Dictionary<int, DatoMgd>();
		private List<DatoMgd> _codici = new List<DatoMgd>();

		public event DatoEventHandler DatoChanged;

		public CDObjectMgd()
			: this((int)ICDObjectMgd.CdInterfaceTypes.OT_ICOBJECT, 0, "")
		{
		}

		public CDObjectMgd(int interfaceType, int istanceType, string descrizioneTipo)
		{
			_interfaceType = interfaceType;
			_istanceType = istanceType;
			_descrizioneTipo = descrizioneTipo;
		}

		/// <summary>Declares a code of this kind of object: its caption and the kind of its value.</summary>
		public void addCodice(int codice, string descrizione, DatoMgd.tipi tipoValore)
		{
			DatoMgd c = new DatoMgd((int)tipoValore);
			c.intero = codice;
			c.stringa = descrizione;
			_codici.Add(c);
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public virtual bool isValido()
		{
			return true;
		}

		public virtual int isA(int tipo)
		{
			return (tipo == _interfaceType || tipo == _istanceType) ? 1 : 0;
		}

		public virtual int getICDObjectType()
		{
			return _interfaceType;
		}

		public virtual int getCDIstanceType()
		{
			return _istanceType;
		}

		public virtual string getDescrizioneTipo()
		{
			return _descrizioneTipo;
		}

		/// <summary>Copies the value kept under tipo_dato into datoMgd; RES.VALIDAZIONE_OK | SCRIVIBILE when there is one, else 0.</summary>
		public virtual int getDato(int tipo_dato, DatoMgd datoMgd)
		{
			DatoMgd v;
			if (!_valori.TryGetValue(tipo_dato, out v))
				return 0;
			copia(v, datoMgd);
			datoMgd.tipo = tipo_dato;
			return (int)(DatoMgd.RES.VALIDAZIONE_OK | DatoMgd.RES.SCRIVIBILE);
		}

		public virtual int setDato(DatoMgd dato)
		{
			return setDato(dato, (int)Util.RICALCOLA_TUTTO);
		}

		/// <summary>Keeps a copy of dato under dato.tipo and raises DatoChanged; returns RES.VALIDAZIONE_OK.</summary>
		public virtual int setDato(DatoMgd dato, int ricalcola_tutto)
		{
			DatoMgd v = new DatoMgd(dato.tipo);
			copia(dato, v);
			_valori[dato.tipo] = v;
			DatoChanged?.Invoke(this, new DatoEventArgs(dato));
			return (int)DatoMgd.RES.VALIDAZIONE_OK;
		}

		public virtual int getCodici(ArrayList arrayCodici)
		{
			foreach (DatoMgd c in _codici)
			{
				DatoMgd d = new DatoMgd(c.tipo);
				copia(c, d);
				arrayCodici.Add(d);
			}
			return _codici.Count > 0 ? 1 : 0;
		}

		public virtual int getCodici(ArrayList arrayCodiciMgd, out IParametri parametriMgd)
		{
			return getCodici(arrayCodiciMgd, out parametriMgd, 0);
		}

		public virtual int getCodici(ArrayList arrayCodiciMgd, out IParametri parametriMgd, int richiedente)
		{
			parametriMgd = null;
			return getCodici(arrayCodiciMgd);
		}

		public virtual string getDescrizioneDato(int tipo_dato)
		{
			return getDescrizioneDato(tipo_dato, (int)Quatania.GenericForms.IDatiRecord.getDescrizioneDato.Mode.DISPLAY);
		}

		/// <summary>Mode 0 gives the code's caption; any other mode the value as text.</summary>
		public virtual string getDescrizioneDato(int tipo_dato, int tipo_descrizione)
		{
			return getDescrizioneDato(tipo_dato, tipo_descrizione, 3);
		}

		public virtual string getDescrizioneDato(int tipo_dato, int tipo_descrizione, int decimali)
		{
			DatoMgd codice = _codici.Find(c => c.intero == tipo_dato);
			if (tipo_descrizione == 0)
				return codice != null ? codice.stringa : "";
			DatoMgd v;
			if (!_valori.TryGetValue(tipo_dato, out v))
				return "";
			switch (codice != null ? codice.tipo : 0)
			{
				case (int)DatoMgd.tipi.REALE:
					return v.reale.ToString("F" + decimali, CultureInfo.CurrentCulture);
				case (int)DatoMgd.tipi.INTERO:
				case (int)DatoMgd.tipi.COSTO_INTERO:
				case (int)DatoMgd.tipi.COSTO_COLORE:
					return v.intero.ToString(CultureInfo.CurrentCulture);
				case (int)DatoMgd.tipi.STRINGA:
					return v.stringa ?? "";
			}
			if (v.stringa != null)
				return v.stringa;
			if (v.punto != null)
				return string.Format(CultureInfo.CurrentCulture, "{0}, {1}, {2}", v.punto.x, v.punto.y, v.punto.z);
			return v.reale != 0 ? v.reale.ToString("F" + decimali, CultureInfo.CurrentCulture) : v.intero.ToString(CultureInfo.CurrentCulture);
		}

		/// <summary>A new object of the same kind holding copies of this one's values.</summary>
		public virtual ICDObjectMgd getCopia()
		{
			CDObjectMgd c = (CDObjectMgd)MemberwiseClone();
			c.DatoChanged = null;
			c._valori = new Dictionary<int, DatoMgd>();
			foreach (KeyValuePair<int, DatoMgd> kv in _valori)
			{
				DatoMgd d = new DatoMgd(kv.Key);
				copia(kv.Value, d);
				c._valori[kv.Key] = d;
			}
			return c;
		}

		public virtual void liberaPtr()
		{
			_cdObj = null;
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public virtual bool isPtrEqual(ICDObjectMgd cdObj)
		{
			return ReferenceEquals(this, cdObj);
		}

		public virtual ICDFactory getCDObjectFactory()
		{
			return null;
		}

		private static void copia(DatoMgd da, DatoMgd a)
		{
			a.intero = da.intero;
			a.reale = da.reale;
			a.stringa = da.stringa;
			a.booleano = da.booleano;
			a.punto = da.punto == null ? null : new Point3DMgd(da.punto.x, da.punto.y, da.punto.z);
			a.cdObj = da.cdObj;
		}
	}
}
