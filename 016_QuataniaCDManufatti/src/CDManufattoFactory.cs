/*
 * Factory whose AllocaICDObject hands the type code to allocaICDObject and keeps itself reachable
 * during that call. Dispose follows the standard pattern: the public overload calls the protected
 * one with true, then suppresses finalization.
 */
using System;
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.CDFoundationMix;
using Quatania.CCDManufatti;
using Quatania.CDFoundationMix.Group;
using Quatania.GenericDatoMgd;


namespace Quatania.CDManufatti 
{
	public unsafe partial class CDManufattoFactory : CDEngineeringFactory, IDisposable 
	{
		public
		CDManufattoFactory()
		{}

		private
void ReleaseResources()
{}

		public override ICDObjectMgd AllocaICDObject(int tipo)
		{
		    ICDObjectMgd t = allocaICDObject(tipo);
			GC.KeepAlive(this);
			return t;
		}

		protected
virtual
void Dispose(bool disposing)
{
if (disposing)
		ReleaseResources();
}
		override public
sealed
void Dispose()
{
Dispose(true);
    // The object is already disposed at this point, so a finalizer run would be redundant.
    GC.SuppressFinalize(this);
}
	  
	};
}
