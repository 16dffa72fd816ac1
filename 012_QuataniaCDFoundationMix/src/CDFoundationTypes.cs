using System;
using Quatania.GenericDatoMgd;

namespace Quatania.CDFoundationMix
{
	/// <summary>Makes the design objects of one kind, by instance type code.</summary>
	public interface ICDFactory
	{
		ICDObjectMgd AllocaICDObject(int tipo);
	}

	/// <summary>Event data of ICDObjectMgd.DatoChanged: the value that changed.</summary>
	public class DatoEventArgs : EventArgs
	{
		private readonly DatoMgd _dato;

		public DatoEventArgs(DatoMgd dato)
		{
			_dato = dato;
		}

		public DatoMgd Dato
		{
			get { return _dato; }
		}
	}
}
