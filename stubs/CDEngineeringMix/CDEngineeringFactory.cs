// Stands in for the suite's native alignment/section/profile engine (Quatania.CDEngineeringMix): the object factory.
using System;
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.CDEngineeringMix.Profilo;
using Quatania.CDEngineeringMix.SezAut3D;
using Quatania.CDEngineeringMix.Sezione;
using Quatania.CDFoundationMix;
using Quatania.CDGeometryMix;
using Quatania.GenericDatoMgd;

namespace Quatania.CDEngineeringMix
{
    /// <summary>Makes the engine's objects by type code, or from an entity of the drawing.</summary>
    public class CDEngineeringFactory : ICDFactory, IDisposable
    {
        /// <summary>
        /// Maps type codes to the stub's engine objects. Group, sections, section, automatic 3D
        /// section, alignment, profile, title-block and polyline codes each get their own class.
        /// Any other code gets an OggettoCD of that instance type, with the columns from Colonne
        /// declared on it. The entity overload loads a polyline or an alignment from the drawing
        /// entity and returns null when Carica gives zero or less. It returns the title block
        /// whatever Carica gives.
        /// </summary>
        public virtual ICDObjectMgd AllocaICDObject(int tipo) => allocaICDObject(tipo);

        /// <summary>The object of an instance or interface type: a group (1400 container, 1700, 5010), sections (2535/5082),
        /// a section (2534/5081), the 3D automatic section (2536/5083), an alignment (1300/5001), a profile (1301/5002),
        /// a title block (5023), a polyline (1602/5006); any other code a data object of that instance type. The columns
        /// of the known group members are declared (see Colonne).</summary>
        public static ICDObjectMgd allocaICDObject(int tipo)
        {
            switch (tipo)
            {
                case (int)ICDObjectMgd.CdIstanceTypes.IS_CONTAINER:
                case (int)ICDObjectMgd.CdIstanceTypes.IS_CDOBJECT_GROUP:
                case (int)ICDObjectMgd.CdInterfaceTypes.OT_ICDOBJECT_GROUP:
                    return new GruppoCD("", 0);
                case (int)ICDObjectMgd.CdIstanceTypes.IS_CSEZIONI:
                case (int)ICDObjectMgd.CdInterfaceTypes.OT_ICSEZIONI:
                    return new Sezioni();
                case (int)ICDObjectMgd.CdIstanceTypes.IS_CSEZIONE:
                case (int)ICDObjectMgd.CdInterfaceTypes.OT_ICSEZIONE:
                    return new Sezione.Sezione();
                case (int)ICDObjectMgd.CdIstanceTypes.IS_C3DSEZAUT:
                case (int)ICDObjectMgd.CdInterfaceTypes.OT_IC3DSEZAUT:
                    return new SezAut3D.SezAut3D();
                case (int)ICDObjectMgd.CdIstanceTypes.IS_CTRACCIATO:
                case (int)ICDObjectMgd.CdInterfaceTypes.OT_ICTRACCIATO:
                    return new Tracciato.Tracciato();
                case (int)ICDObjectMgd.CdIstanceTypes.IS_CPROFILO:
                case (int)ICDObjectMgd.CdInterfaceTypes.OT_CPROFILO:
                    return new Profilo.Profilo();
                case (int)ICDObjectMgd.CdInterfaceTypes.OT_ICGESTIONEOGGETTO:
                    return new Cartiglio();
                case (int)ICDObjectMgd.CdIstanceTypes.IS_CPOLILINEA:
                case (int)ICDObjectMgd.CdInterfaceTypes.OT_ICPOLILINEA:
                    return new Polilinea();
            }
            var o = new OggettoCD((int)ICDObjectMgd.CdInterfaceTypes.OT_ICOBJECT, tipo, "");
            foreach (var (codice, descrizione, valore) in Colonne(tipo)) o.addCodice(codice, descrizione, valore);
            return o;
        }

        /// <summary>The engine object of an entity: a polyline (POLILINEA and its other names), a title block or the plan of
        /// an alignment (flGIS; an invalid one when the entity is neither), an alignment (OT_ICTRACCIATO); null otherwise.</summary>
        public static ICDObjectMgd allocaICDObject(IEntityIDMgd id, ICDObjectMgd.CdInterfaceTypes tipo)
        {
            var e = Archivio.Entita(id);
            switch (tipo)
            {
                case ICDObjectMgd.CdInterfaceTypes.OT_ICPOLILINEA:
                    var p = new Polilinea();
                    return p.Carica(e) > 0 ? p : null;
                case ICDObjectMgd.CdInterfaceTypes.OT_ICGESTIONEOGGETTO:
                    var c = new Cartiglio();
                    c.Carica(e);
                    return c;
                case ICDObjectMgd.CdInterfaceTypes.OT_ICTRACCIATO:
                    var t = new Tracciato.Tracciato();
                    return t.Carica(e) > 0 ? t : null;
            }
            return null;
        }

        public static void libera(ICDObjectMgd oggetto)
        {
            oggetto?.liberaPtr();
        }

        public virtual void Dispose()
        {
        }

        /// <summary>The columns (code, caption, kind of value) of the members of the engine's groups.</summary>
        internal static (int, string, DatoMgd.tipi)[] Colonne(int tipo)
        {
            const DatoMgd.tipi R = DatoMgd.tipi.REALE, S = DatoMgd.tipi.STRINGA, I = DatoMgd.tipi.INTERO;
            var prog = ((int)Geometria.PROGRESSIVA, "Progressiva", R);
            switch (tipo)
            {
                case (int)ICDObjectMgd.CdIstanceTypes.IS_CASSECPOINT_ROTAZIONI:
                    return new[] { prog, ((int)Piattaforma.PENDENZATRASVERSALESX, "Pendenza SX [%]", R), ((int)Piattaforma.PENDENZATRASVERSALEDX, "Pendenza DX [%]", R) };
                case (int)ICDObjectMgd.CdIstanceTypes.IS_CASSECPOINT_ALLARGAMENTI_STRADA:
                    return new[] { prog, ((int)Piattaforma.ALLARGAMENTO_TOTALE_SX_E, "Allargamento SX", R), ((int)Piattaforma.ALLARGAMENTO_TOTALE_DX_E, "Allargamento DX", R) };
                case (int)ICDObjectMgd.CdIstanceTypes.IS_CASSECPOINT_PIATTAFORMA_STRADA:
                    return new[] { prog, ((int)Piattaforma.LARGHEZZASX, "Larghezza SX", R), ((int)Piattaforma.LARGHEZZADX, "Larghezza DX", R),
                        ((int)Piattaforma.PENDENZATRASVERSALESX, "Pendenza SX [%]", R), ((int)Piattaforma.PENDENZATRASVERSALEDX, "Pendenza DX [%]", R) };
                case (int)ICDObjectMgd.CdIstanceTypes.IS_CASSECPOINT_BANCHINE:
                    return new[] { prog, ((int)Piattaforma.BANCHINASX, "Banchina SX", R), ((int)Piattaforma.BANCHINADX, "Banchina DX", R) };
                case (int)CDTRACCIATO.SPAZILONGITUDINALI:
                    return new[] { prog, ((int)SPAZILONGI.ID_SPAZIO, "Spazio", S), ((int)Tracciato.GroupMemberData.SpaceType, "Tipo", I),
                        ((int)SPAZILONGI.INTERFERE_RELATING, "Interferenza con", S), ((int)SPAZILONGI.INTERFERENCE_TYPE, "Tipo interferenza", I) };
                case (int)ICDObjectMgd.CdIstanceTypes.IS_CASSECPOINT_CSEZIONE_CENTRALE:
                    return new[] { (0, "Progressiva", R), (1, "Sezione", S), (2, "Percorso", S), (7, "Nome spazio", S), (8, "Nome banchina", S) };
                case (int)ICDObjectMgd.CdIstanceTypes.IS_CASSECPOINT_CPENDENZESCARPATE_DX:
                case (int)ICDObjectMgd.CdIstanceTypes.IS_CASSECPOINT_CPENDENZESCARPATE_SX:
                    const DatoMgd.tipi B = (DatoMgd.tipi)DatoMgd.DatoTipo.Boolean;
                    return new[] { (0, "Progressiva", R), (1, "Pend. STERRO [%]", R), (2, "Usa Banche STERRO", B), (3, "L Banca STERRO [m]", R),
                        (4, "H Banca STERRO [m]", R), (5, "P Banca STERRO [%]", R), (6, "Pend. RIPORTO [%]", R), (7, "Usa Banche RIPORTO", B),
                        (8, "L Banca RIPORTO [m]", R), (9, "H Banca RIPORTO [m]", R), (10, "P Banca RIPORTO [%]", R) };
                case (int)ICDObjectMgd.CdIstanceTypes.IS_CASSECPOINT_CELEMENTOMARGINALE_SX:
                case (int)ICDObjectMgd.CdIstanceTypes.IS_CASSECPOINT_CELEMENTOMARGINALE_DX:
                    return new[] { (0, "Progressiva", R), (1, "Sezione", S), (2, "Percorso", S) };
            }
            if (tipo >= (int)ICDObjectMgd.CdIstanceTypes.IS_CASSECPOINT_CVARIABILISEZIONI_1 && tipo <= (int)ICDObjectMgd.CdIstanceTypes.IS_CASSECPOINT_CVARIABILISEZIONI_10)
                return new[] { (0, "Progressiva", R), (1, "Valore", R) };
            if (tipo >= 1541 && tipo <= 1549)
                return new[] { prog, ((int)AltriDati.DESCRIZIONE, "Descrizione", S) };
            return new (int, string, DatoMgd.tipi)[0];
        }
    }
}
