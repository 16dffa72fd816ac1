using System.Collections;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.GenericDatoMgd;

namespace Quatania.CDManufatti
{
	/// <summary>A pier of a bridge: its chainage, shaft thickness, pier cap and plinth (metres).</summary>
	partial class CDPila
	{
		internal CDPila()
			: base((int)INTERFACE_TYPES.OT_ICCDPILA, (int)INSTANCE_TYPES.IS_CCDPONTE_GRUPPO_PILE_MEMBER, "Pila")
		{
			const DatoMgd.tipi R = DatoMgd.tipi.REALE;
			addCodice((int)DATO_PILA.PROGRESSIVA, "Progressiva", R);
			addCodice((int)DATO_PILA.SPESSORE, "Spessore", R);
			addCodice((int)DATO_PILA.H_PULVINO, "Altezza pulvino", R);
			addCodice((int)DATO_PILA.LARGH_PULVINO, "Larghezza pulvino", R);
			addCodice((int)DATO_PILA.H_PLINTO, "Altezza plinto", R);
			addCodice((int)DATO_PILA.LARGH_PLINTO, "Larghezza plinto", R);
			setDato(new DatoMgd((int)DATO_PILA.SPESSORE) { reale = 2 });
			setDato(new DatoMgd((int)DATO_PILA.H_PULVINO) { reale = 1 });
			setDato(new DatoMgd((int)DATO_PILA.LARGH_PULVINO) { reale = 4 });
			setDato(new DatoMgd((int)DATO_PILA.H_PLINTO) { reale = 1.5 });
			setDato(new DatoMgd((int)DATO_PILA.LARGH_PLINTO) { reale = 5 });
		}

		/// <summary>The chainage column carries a button (pick it in the profile).</summary>
		public override int getCodici(ArrayList arrayCodiciMgd, out IParametri parametriMgd, int richiedente)
		{
			parametriMgd = null;
			int r = getCodici(arrayCodiciMgd);
			foreach (DatoMgd c in arrayCodiciMgd)
				if (c.intero == (int)DATO_PILA.PROGRESSIVA)
					c.cdObj = new TestoConBottone();
			return r;
		}
	}

	/// <summary>The piers of a bridge, ordered by chainage; new members are piers.</summary>
	internal class CDGruppoPile : CDGroup
	{
		internal CDGruppoPile()
			: base("Pile", (int)INSTANCE_TYPES.IS_CCDPONTE_GRUPPO_PILE_MEMBER)
		{
			CDObjectFactory = new CDManufattoFactory();
			setOrdinato((int)DATO_PILA.PROGRESSIVA, ORDINAMENTO.CRESCENTE);
		}

		public override int getCDIstanceType()
		{
			return (int)INSTANCE_TYPES.IS_CCDPONTE_GRUPPO_PILE;
		}
	}
}
