/*
 * Reads and writes the viewer link kept in CAD entity extended data. GetData turns one entity into
 * a PLineData entry and adds it to _lines for the caller to publish. The entry is either a
 * two-point line with its viewer id or an entry holding only the id. SetViewerPlineId2PlanSection
 * stores a viewer id on an entity as an application name followed by an integer, and
 * GetViewerPlineId reads that pair back. EraseEntity searches the drawing for the entity that
 * carries a given id and erases it while the document is locked.
 */
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Quatania.viewersupp
{
    public class DataMgr
    {
        /// <summary>
        /// Application name that tags the id pair linking an entity to a viewer polyline;
        /// EraseEntity filters its selection on it.
        /// </summary>
        public string _viewerAppname = "CD-C_VIEWER";
        /// <summary>
        /// Application name whose extended data marks an entity as a plan section; GetData and
        /// GetViewerPlineId check for it before using the viewer id.
        /// </summary>
        public string _sezplanAppname = "CD-CIVIL_DESIGN-CD-PD";

        /// <summary>
        /// Grows with each GetData call and is not cleared here, so a reused instance still returns
        /// earlier entries.
        /// </summary>
        public List<PLineData> _lines = new List<PLineData>();
        public DataMgr()
        {

        }
        public void GetData(IEntityIDMgd idMgd)
        {
            int result, i;


            if (!idMgd.IsValid())
                return;

            if (idMgd is CDEngineeringMix.Tracciato.ITracciato)
                return;

            DatoMgd dato = new DatoMgd();
            CADDatoArrayMgd codeList = new CADDatoArrayMgd();
            codeList.Add((int)CADGroupCodesMgd.LAYER_NAME);
            result = idMgd.GetDato(codeList);

            if (result == (int)CDTranslatorMgd.IDizionarioMgd.esito.OK)
            {

                CADDatoArrayMgd extDato = new CADDatoArrayMgd();
                result = idMgd.GetXData(_sezplanAppname, extDato);
                 
                // Entities without the plan-section extended data are skipped, so only tagged
                // sections become lines.
                if (result == 0 || extDato.GetCount() == 0)
                {
                    return;
                }

                CADDatoArrayMgd datoList = new CADDatoArrayMgd();
                datoList.Add((int)CADGroupCodesMgd.VERTEX_3D);
                datoList.Add((int)CADGroupCodesMgd.LAYER_NAME);
                idMgd.GetDato(datoList);
                
                Point3DMgd pt3d = new Point3DMgd();
                Point3DMgd pt1 = datoList[0].GetPunto();
                Point3DMgd pt2 = new Point3DMgd();
                pt2 = datoList[1].GetPunto();

                PLineData newLine = new PLineData(pt1, pt2);

                CADDatoArrayMgd extData = new CADDatoArrayMgd();

                // Entry 1 is read as the id because entry 0 holds the application name, the same
                // pair SetViewerPlineId2PlanSection writes; if the read fails, _Id stays 0.
                extData.Add((int)CADGroupCodesMgd.EXTENDED_NAME, _viewerAppname);
                if(idMgd.GetXData(extData)!=0)
                {
                    newLine._Id = extData[1].GetIntero();
                }

                _lines.Add(newLine);
            }
            else // sez da viewer
            {
                // Only a positive id is recorded; GetViewerPlineId returns 0 when either
                // extended-data read fails.
                int viewerPLID =0;
                if((viewerPLID = GetViewerPlineId(idMgd)) > 0)
                {
                    PLineData newLine = new PLineData();
                    newLine._Id = viewerPLID;
                    _lines.Add(newLine); // ok solo id 
                }

            }

        }

        /// <summary>
        /// Selects up to 10000 entities with viewer extended data and scans each one's entries.
        /// When a viewer-name entry is followed by the requested id, it erases that entity and
        /// moves on to the next. Returns true whenever the selection succeeds, whether or not
        /// anything matched.
        /// </summary>
        public bool EraseEntity(int id)
        {
            int result;
            IEntityUtilsMgd utilE = CADFactory.GetEntityUtils();

            CADDatoArrayMgd entList = new CADDatoArrayMgd();
            CADDatoArrayMgd filterList = new CADDatoArrayMgd();
            filterList.Add((int)CADGroupCodesMgd.EXTENDED_NAME, _viewerAppname);
            
            result = utilE.SSGetEntity(entList, "_X", null, null, filterList, 10000);
            if (result == (int)CDTranslatorMgd.IDizionarioMgd.esito.OK)
            {
                foreach (CADDatoArrayMgd.CADDato ent in entList)
                {
                    IEntityIDMgd idMgd = ent.GetEntityID();
                    CADDatoArrayMgd extDataMgd = new CADDatoArrayMgd();
                    idMgd.GetXData(extDataMgd);

                    int size = extDataMgd.GetCount();
                    bool isTrueSez = false;
                    for (int i = 0; i< size; i++)
                    {
                        string _appname = extDataMgd[i].GetStringa();
                        if(_appname == _sezplanAppname)
                        {
                            isTrueSez = true;
                        }
                        if (_appname == _viewerAppname)
                        {
                            if(extDataMgd[i + 1].GetIntero() == id)
                            {
                                EraseEntFromDrawing(idMgd);
                                break;
                            }
                        }
                    }
                }
                return true;

            }
            return false;
        }
        internal void EraseEntFromDrawing(IEntityIDMgd entiID)
        {
            if (entiID == null)
                return;

            IEntityUtilsMgd utilE = CADFactory.GetEntityUtils();
            ITableUtilsMgd utilT = CADFactory.GetTableUtils();
            IGeneralUtilsMgd utilGen = CADFactory.GetGeneralUtils();

            // The erase happens between locking and unlocking the current document, so each erased
            // entity takes its own lock.
            utilGen.LockCurDoc(true);

            utilE.EraseEntity(entiID);
            entiID = null;

            utilGen.LockCurDoc(false);

        }

        public int GetViewerPlineId(IEntityIDMgd idMgd)
        {
            int viewerpline_id = 0;
            CADDatoArrayMgd extDatoMgd = new CADDatoArrayMgd();
            // The viewer id is read only when the plan-section read returns exactly 1; any other
            // result gives 0.
            if (idMgd.GetXData(_sezplanAppname, extDatoMgd) == 1)
            {
                CADDatoArrayMgd extDato = new CADDatoArrayMgd();
                if (idMgd.GetXData(_viewerAppname, extDato) != 0 )
                {
                    viewerpline_id = extDato[1].GetIntero();
                }

            }


            return viewerpline_id;

        }


        /// <summary>
        /// Writes the viewer application name and plineId as one extended-data group under
        /// MODEL_GEOM and returns SetDato's result unchanged; Update calls this after creating a
        /// section, so later GetData calls find the id.
        /// </summary>
        public int SetViewerPlineId2PlanSection(IEntityIDMgd idMgd, int plineId)
        {
            CADDatoArrayMgd datoList = new CADDatoArrayMgd();
            CADDatoArrayMgd extDatoMgd = new CADDatoArrayMgd();
            
            extDatoMgd.Add((int)CADGroupCodesMgd.EXTENDED_NAME, _viewerAppname);
            extDatoMgd.Add((int)CADGroupCodesMgd.LAYER_SECTION, plineId);

            datoList.Add((int)CADGroupCodesMgd.MODEL_GEOM, extDatoMgd);
            int result = idMgd.SetDato(datoList);


            return result;
        }


    }
}
