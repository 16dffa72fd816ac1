/*
 * Contract for manufatto objects layered on ICDObjectMgd. It covers drawing and erasing, attaching
 * profile, terrain and cartiglio objects, a modified flag, integer-coded data lookup, queuing
 * elements for deletion, and validating component groups.
 */
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.GenericDatoMgd;
using Quatania.CCDManufatti;


namespace Quatania.CDManufatti
{
	unsafe public interface ICDManufatto : ICDObjectMgd
	{
		int disegna();
		int cancellaDaDisegno();
		int setProfilo(IEntityIDMgd idProfilo, IGestioneOggettoMgd cartiglio );
		int setTerreno(IEntityIDMgd idTerreno, IGestioneOggettoMgd cartiglio );
		int setCartiglio(IGestioneOggettoMgd cartiglio);
		int isModificato();
		void setModificato();
		/// <summary>
		/// Implemented by CDManufatto using codes from the DATO_* enums.
		/// </summary>
		int getDato(int tipo, DatoMgd dato);
		int aggiungiElementoInCancellazione(ICDObjectMgd elementoDaCancellare);
		int validaGruppoComponenti(int tipoGruppo, IGroup nuovoGruppoComponenti);
		int valida();
		int getTipoGruppoComponenti(int tipoRappresentato);
		/// <summary>
		/// This overload takes no represented type.
		/// </summary>
		int getTipoGruppoComponenti();
	};
}
