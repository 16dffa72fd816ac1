using Quatania.CDEngineeringMix;
using Quatania.CDFoundationMix;

namespace Quatania.CDManufatti
{
	public partial class CDManufattoFactory
	{
		/// <summary>A structure by INSTANCE_TYPES code (bridge, tunnel, block, pier, abutment), a bridge's pier group or
		/// pier; any other code goes to the engine's factory.</summary>
		public static new ICDObjectMgd allocaICDObject(int tipo)
		{
			switch (tipo)
			{
				case (int)INSTANCE_TYPES.IS_CCDPONTE: return new CDManufatto(tipo, "Ponte");
				case (int)INSTANCE_TYPES.IS_CCDGALLERIA: return new CDManufatto(tipo, "Galleria");
				case (int)INSTANCE_TYPES.IS_CCDBLOCCO_MANUFATTO: return new CDManufatto(tipo, "Blocco");
				case (int)INSTANCE_TYPES.IS_CCDPILA: return new CDManufatto(tipo, "Pila");
				case (int)INSTANCE_TYPES.IS_CCDSPALLA: return new CDManufatto(tipo, "Spalla");
				case (int)INSTANCE_TYPES.IS_CCDPONTE_GRUPPO_PILE: return new CDGruppoPile();
				case (int)INSTANCE_TYPES.IS_CCDPONTE_GRUPPO_PILE_MEMBER: return new CDPila();
			}
			return CDEngineeringFactory.allocaICDObject(tipo);
		}
	}
}
