/*
 * Managed wrapper that views its native object as an ICCDManufatto pointer and answers data
 * requests by merging the base lookup with calcola. Both CDManufatto and CDPila supply
 * CDManufattoFactory, which is also attached to pier groups returned through getDato.
 */
using System;
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.CDManufatti;
using Quatania.GenericDatoMgd;
using Quatania.CCDManufatti;

namespace Quatania.CDManufatti
{
	unsafe partial class CDManufatto : CDObjectMgd, ICDManufatto
	{
		public ICCDManufatto* getPtr()
		{ return (ICCDManufatto*)_cdObj; }

		public override int getDato(int tipo, DatoMgd dato)
		{
			// Both lookups always run, and their int results are combined with bitwise OR rather
			// than one overriding the other.
			int t = base.getDato( tipo, dato ) | calcola( tipo, dato );

			// The group that comes back for GRUPPO_PILE gets this assembly's factory, so that
			// group is given the same factory type as its owner.
			if( tipo == (int)DATO_PONTE.GRUPPO_PILE )
				((IGroup)dato.cdObj).CDObjectFactory = new CDManufattoFactory();

			// Keeps this wrapper reachable until the calls above, which use its native object,
			// have returned.
			GC.KeepAlive( this );
			return t;
		}

		public override ICDFactory getCDObjectFactory() 
		{ return new CDManufattoFactory(); }
	}

	partial class CDPila : CDObjectMgd
	{
		public override ICDFactory getCDObjectFactory() 
		{ return new CDManufattoFactory(); }
	}
}
