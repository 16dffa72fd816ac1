/*
 * Indexes the 3D elements of a model by tracciato key, layer, block name and object id, and
 * resolves the display names of those tracciati. Elements, Lay_ids, LayBlock_ids and TracNames are
 * filled by callers. The query methods then group Elements by TracInternalName, Layer, Blocco and
 * Obj3DId and return one inner list per 3D object. LoadTracNames fills names either from the
 * single TracNotFull tracciato or by scanning the drawing. GetObject3DFaces and GetObject3DLength
 * each take one of those per-object lists.
 */
using Quatania.CAD2DInterface;
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDFoundationMix;
using Quatania.GenericDatoMgd;
using Quatania.ProjectManager;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TALVIVIO
{
    public class Model3D
    {
        /// <summary>
        /// Set only by the constructor; it decides which branch LoadTracNames takes.
        /// </summary>
        private bool isFull = false;
        public bool IsFull { get { return isFull;  }  }
        public Quatania.CDEngineeringMix.Tracciato.ITracciato TracNotFull { get; set; }

        private List<Model3DElement> elements = new List<Model3DElement>();
        public List<Model3DElement> Elements => elements;

        private Dictionary<String, List<int>> lay_ids = new Dictionary<string, List<int>>();
        public Dictionary<String, List<int>> Lay_ids => lay_ids;
        /// <summary>
        /// Per layer, the block names and the object ids within each block.
        /// GetTracLayerObjectElements follows this order when it builds its result.
        /// </summary>
        private Dictionary<String, List<BlockIds>> layBlock_ids = new Dictionary<string, List<BlockIds>>();
        public Dictionary<String, List<BlockIds>> LayBlock_ids => layBlock_ids;

        /// <summary>
        /// Maps a tracciato's NIINTER value, which is matched against
        /// Model3DElement.TracInternalName, to its NOME value.
        /// </summary>
        private Dictionary<String, String> tracNames = new Dictionary<string, string>();
        public Dictionary<String, String> TracNames => tracNames;

        private Dictionary<String, int> lay_state = new Dictionary<string, int>();
        public Dictionary<String, int> Lay_state => lay_state;

        public Model3D(bool full)
        {
            isFull = full;
        }
        
        public void LoadTracNames()
        {
            // Does nothing unless TracNames already holds at least one key, because the drawing
            // scan below only updates names for keys that are already present.
            if (tracNames.Count == 0)
                return;

            DatoMgd d, d1;

            // A non-full model with a tracciato set replaces all entries with that one tracciato's
            // NIINTER-to-NOME pair and skips the drawing scan.
            if (!isFull && TracNotFull != null)
            {
                tracNames.Clear();
                d = new DatoMgd();
                TracNotFull.getDato((int)DatiCD.NIINTER, d);
                d1 = new DatoMgd();
                TracNotFull.getDato((int)DatiCD.NOME, d1);
                tracNames.Add(d.stringa,d1.stringa);
                return;
            }

            // Builds an OR selection filter, so the scan picks up entities that carry xdata for
            // either of the two application names.
            CADDatoArrayMgd tyList = new CADDatoArrayMgd();
            tyList.Add(GroupCodeMgd.RTENAME_TYPE, "<or");
            tyList.Add(GroupCodeMgd.DXF_XDATA_APPNAME, "CD-C-CIVIL_DESIGN-CNORMA_STR");
            tyList.Add(GroupCodeMgd.DXF_XDATA_APPNAME, "CD-C-CIVIL_DESIGN-CNORMA_FERR");
            tyList.Add(GroupCodeMgd.RTENAME_TYPE, "or>");
            IEntityUtilsMgd utils = Quatania.CADFactoryMgd.CADFactory.GetEntityUtils();
            CADDatoArrayMgd out_id = new CADDatoArrayMgd();
            // The "X" mode selects across the whole drawing without a pick point. If nothing
            // matches, TracNames is left unchanged.
            int totalSel = utils.SSGetEntity(out_id, "X", new CADDatoArrayMgd(), (Point3DMgd)null, tyList, (int)GetPickSetErrorsMgd.ALL);
            if (totalSel == 0)
                return;
            ITracciatoFactoryMgd tracFactory = ITracciatoFactoryMgd.getFactory((int)TipoIndTracciatoMgd.IND_BASIC);
            foreach(CADDatoArrayMgd.CADDato entity in out_id)
            {
                IEntityIDMgd id = entity.GetEntityID();
                int type = CDProjectManager.Utils().Cd_isA(id);
                // Skips entities whose project type is not CLOTO, CLOSTESO or CLOPLN.
                if (type != (int)CDTipoOBJ.CLOTO && type != (int)CDTipoOBJ.CLOSTESO && type != (int)CDTipoOBJ.CLOPLN)
                    continue;
                ITracciato trac = (ITracciato)tracFactory.getTracciato((int)TipoTracCD.TRACCIA);

                // A zero return from caricaDaId is treated as a failed load, and that entity is
                // skipped.
                if (trac.caricaDaId(id) == 0)
                    continue;

                d = new DatoMgd();
                trac.getDato((int)DatiCD.NIINTER, d);
                // Only an existing key is renamed; an NIINTER value not already in TracNames is
                // ignored. The break ends the enumeration of Keys right after the value is
                // replaced, so the enumerator never advances past a change to the dictionary.
                foreach (string key in tracNames.Keys) 
                {
                    if(d.stringa == key)
                    {
                        d = new DatoMgd();
                        trac.getDato((int)DatiCD.NOME, d);
                        tracNames[key] = d.stringa;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Filters Elements by TracInternalName and then, if layerKey is given, by Layer. An
        /// unknown layer yields a new empty list rather than null.
        /// </summary>
        public List<Model3DElement> GetTracElements(String tracKey, String layerKey = null)
        {
            List<Model3DElement> tracObjs = elements.Where(t => t.TracInternalName == tracKey).ToList();
            if (layerKey != null)
            {
                var layObjsLookup = tracObjs.ToLookup(t => t.Layer);
                if(layObjsLookup.Contains(layerKey))
                    return layObjsLookup[layerKey].ToList();
                else
                    return new List<Model3DElement>();
            }
            else
                return tracObjs;
        }

        public List<List<Model3DElement>> GetTracLayerObjectElements(String tracKey, String layerKey)
        {
            List<List<Model3DElement>> result = new List<List<Model3DElement>>();
            var layObjs = GetTracElements(tracKey, layerKey);
            // Throws KeyNotFoundException when layerKey has no entry in LayBlock_ids.
            var bList = layBlock_ids[layerKey];
            var layBlockLookup = layObjs.ToLookup(t => t.Blocco);
            // Output order follows LayBlock_ids, not Elements. For example, if block B1 lists ids
            // [3,1] and the layer holds elements of objects 1 and 3, the group for object 3 comes
            // first, then the group for 1. Ids with no elements produce no group.
            foreach( var b in bList)
            {
                var ids = b.Ids;
                if(layBlockLookup.Contains(b.BlockName))
                {
                    var blkIdsLookup = layBlockLookup[b.BlockName].ToList().ToLookup(t => t.Obj3DId);
                    foreach (var d in ids)
                    {
                        if (blkIdsLookup.Contains(d))
                            result.Add(blkIdsLookup[d].ToList());
                    }
                }
            }
            return result;
        }

        public List<List<Model3DElement>> GetAllUsedObjectsElements()
        {
            List<List<Model3DElement>> result = new List<List<Model3DElement>>();
            // Nests tracciato key, layer, block and object id, keeping only elements with IsUsed
            // true. Groups come out ordered by TracNames keys, then LayBlock_ids layers, then
            // first appearance in Elements. Unlike GetTracLayerObjectElements, block names here do
            // not need to be listed in LayBlock_ids.
            foreach (string ni_trac in TracNames.Keys)
                foreach (String layer in LayBlock_ids.Keys)
                    foreach (var blkGroup in elements.Where(t => t.IsUsed &&  t.Layer == layer && t.TracInternalName == ni_trac).ToLookup(t => t.Blocco).ToList())
                        blkGroup.ToList().ToLookup(t => t.Obj3DId).ToList().ForEach(t => result.Add(t.ToList()));

            return result;
        }

        public CADDatoArrayMgd GetObject3DFaces(List<Model3DElement> obj3D)
        {
            CADDatoArrayMgd arr = new CADDatoArrayMgd();
            int idx = 0;
            // Keys the entity ids 0, 1, 2 and so on in list order. The lambda captures idx and
            // advances it once per element.
            obj3D.ForEach(t => arr.Add(idx++, t.EntID));
            return arr;
        }

        public double GetObject3DLength(List<Model3DElement> obj3D)
        {
            // Takes the largest Prog in the object as its length. Max throws
            // InvalidOperationException on an empty list.
            return obj3D.Max(t => t.Prog);
        }
    }
}
