/*
 * Event data carrying Tipo, a record and a DatoMgd value, all fixed at construction, plus a
 * settable SubType that stays 0 until it is set.
 */
using System;
using Quatania.GenericDatoMgd;

namespace Quatania.GenericForms
{
	public class DatiTableEventArgs : EventArgs
	{
		private int _tipo;
		private int _subType;
		private DatoMgd _dato;
		private IDatiRecord _record;

		/// <summary>
		/// SubType is not a constructor argument; it must be assigned afterwards if needed.
		/// </summary>
		public DatiTableEventArgs(int tipo, IDatiRecord record, DatoMgd dato)
		{
			_tipo = tipo;
			_dato = dato;
			_record = record;
		}

		public int Tipo
		{
			get
			{
				return _tipo;
			}
		}

		public int SubType
		{
			get
			{
				return _subType;
			}
			set
			{
				_subType = value;
			}
		}

		public DatoMgd Dato
		{
			get
			{
				return _dato;
			}
		}

		public IDatiRecord Record
		{
			get
			{
				return _record;
			}
		}
	}
}
