/*
 * Declares the grouping contracts: IGroup is both an ICDObjectMgd and an IDatiTable, takes members
 * through addNew or addRiferimento and raises record events, while IGroupMember is an ICDObjectMgd
 * and an IDatiRecord that exposes its contained object and the next member through getNext.
 */
using System;
using System.Security;
using System.Runtime.CompilerServices;
using Quatania.GenericForms;

namespace Quatania.CDFoundationMix.Group
{
	/// <summary>
	/// UP, DOWN and UNDEFINED alias 0, 1 and -1; since CRESCENTE is 0, default(ORDINAMENTO) is
	/// CRESCENTE, not NON_ORDINATO.
	/// </summary>
	public enum ORDINAMENTO
	{
		NON_ORDINATO = -1,
		CRESCENTE = 0,
		DECRESCENTE = 1,
		UP = CRESCENTE,
		DOWN = DECRESCENTE,
		UNDEFINED = NON_ORDINATO,
	}

	public enum Dato
	{
		DESCRIZIONE_GRUPPO = 22650,
		ICDOBJECT_CONTENUTO = 22651,
		NUMERO_ELEMENTI_GRUPPO = 22652,
	}

	public interface IGroup : Quatania.CDFoundationMix.ICDObjectMgd, Quatania.GenericForms.IDatiTable
	{
		event Quatania.GenericForms.DatiTableEventHandler RecordChanged;
		event Quatania.GenericForms.DatiTableEventHandler RecordAdded;
		event Quatania.GenericForms.DatiTableEventHandler RecordRemoved;
		IDatiRecord addNew(Quatania.CDFoundationMix.ICDObjectMgd newCDObject, IDatiRecord beforeThis);
		DateTime getDataCreazione();
		DateTime getDataModifica();
		int isEmpty();
		IDatiRecord addRiferimento(Quatania.CDFoundationMix.ICDObjectMgd newCDObject, IDatiRecord beforeThis);
		ICDFactory CDObjectFactory { get; set; }
		int setOrdinato(int tipoOrdine, Quatania.CDFoundationMix.Group.ORDINAMENTO tipoOrdinamento);
		Quatania.CDFoundationMix.Group.ORDINAMENTO getSensoOrdinamento();
		int setTipo(int tipoOggettoContenuto);
	}

	public interface IGroupMember : Quatania.CDFoundationMix.ICDObjectMgd, Quatania.GenericForms.IDatiRecord
	{
		int getTipo();
		Quatania.CDFoundationMix.ICDObjectMgd getContenuto();
		Quatania.CDFoundationMix.Group.IGroupMember getNext();
	}
}
