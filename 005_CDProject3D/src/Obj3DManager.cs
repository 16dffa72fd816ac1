/*
 * Keeps a list of 3D objects to be placed along an alignment, stores it in a dictionary on a
 * reserved text tagged with the project code, and turns it into exploded block geometry in the
 * drawing. LoadData finds that text by its REGAPP xdata and rebuilds Obj3dElements. WriteData
 * creates the text if needed and writes the list back in the same layout. Insert3DObjs erases
 * earlier geometry through Delete3DObjs, then places each drawable object at chainages on the
 * alignment or on 3D polylines whose vertex name matches. With the parameterless constructor trac
 * stays null, so LoadData and WriteData return 0 at once.
 */
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDFoundationMix;
using Quatania.CDGeometryMix;
using Quatania.GenericDatoMgd;
using System.Collections.Generic;

namespace CDProject3D
{
    public class Obj3DManager
    {
        /// <summary>
        /// Alignment that supplies the project code and, through getDatiAProg, the point and
        /// direction at a chainage; null when the parameterless constructor is used.
        /// </summary>
        ITracciato trac = null;
        /// <summary>
        /// Key of the dictionary on the reserved text that holds the serialized list.
        /// </summary>
        const string DICT_KEY = "CD-C_DIZ_CD3DSA";
        /// <summary>
        /// Xdata application that marks the reserved text; the item after the application name is
        /// the project code.
        /// </summary>
        const string REGAPP = "CD-C_CDSAOBJ";
        /// <summary>
        /// Xdata application stamped on every placed entity, followed by alignment code, point name
        /// and block name; Delete3DObjs selects by it and reads those items at indexes 1 to 3.
        /// </summary>
        const string SUBENTAPP = "CD-C_CD3DSA_POINTOBJ";
        /// <summary>
        /// Id passed to trac.getDato to get the project code string that ties the text, the tags
        /// and the polylines to this alignment.
        /// </summary>
        const int CODICE_PROGETTO = 22403;
        /// <summary>
        /// Reserved text found by LoadData or created by WriteData; set back to null when WriteData
        /// erases the text for an empty list, so the next write creates a new one.
        /// </summary>
        IEntityIDMgd textDizId = null;
        /// <summary>
        /// Half-length of the perpendicular search segment in Insert3DObjsOnPoly; with 100 the
        /// segment is 200 units long, centred on the chainage point.
        /// </summary>
        public double SearchDist { get; set; } = 100;
        /// <summary>
        /// Numeric format string, N3 by default or N followed by the ndec given to the constructor
        /// (ndec 2 gives N2); handed out only through GetDecimalMask here.
        /// </summary>
        string decmasc = "N3";

        /// <summary>
        /// Working list: LoadData clears and refills it, WriteData serializes it, and Insert3DObjs
        /// and Delete3DObjs read it.
        /// </summary>
        public List<Obj3DData> Obj3dElements = new List<Obj3DData>();
        public Obj3DManager()
        {
        }
        public Obj3DManager(ITracciato _trac, int ndec)
        {
            trac = _trac;
            decmasc = "N" + ndec.ToString();
        }

        public string GetDecimalMask() { return decmasc; }
        /// <summary>
        /// Returns the GetDictionary result, or 0 when trac is null, no reserved text exists or
        /// none carries this project code. After the trac check the list is cleared first, so every
        /// 0 return leaves it empty.
        /// </summary>
        public int LoadData()
        {
            if (trac == null) return 0;
            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            IEntityIDMgd textId = null;
            //find the correct text Dictionary
            CADDatoArrayMgd entSel = new CADDatoArrayMgd();


            Obj3dElements.Clear();
            CADDatoArrayMgd dataArray = new CADDatoArrayMgd();

            // Selects every text on layer CD-RISERVATO that carries REGAPP xdata, which is the
            // shape WriteData creates.
            CADDatoArrayMgd filtro = new CADDatoArrayMgd();
            filtro.Add(1001, REGAPP);
            filtro.Add(8, "CD-RISERVATO");
            filtro.Add(5020, "TEXT");
            eu.SSGetEntity(entSel, "_X", null, null, filtro);
            if (entSel.GetCount() == 0) return 0;
            DatoMgd codProg = new DatoMgd(CODICE_PROGETTO);
            trac.getDato(codProg);
            string cod = codProg.stringa;
            foreach (CADDatoArrayMgd.CADDato dt in entSel)
            {
                IEntityIDMgd id_st = dt.GetEntityID();
                CADDatoArrayMgd xdata = new CADDatoArrayMgd();
                id_st.GetXData(REGAPP, xdata);
                // A matching tag has exactly two items, the application name and the project code
                // written by WriteData; the first text whose code equals cod is used.
                if (xdata.GetCount() == 2)
                {
                    if (xdata[1].GetStringa() == cod)
                    {
                        textId = id_st;
                        break;
                    }
                }
            }

            if (textId == null) return 0;
            // Remembered so that WriteData updates this text instead of creating another one.
            textDizId = textId;
            int res = textId.GetDictionary(DICT_KEY, dataArray);
            Obj3DData curData = null;
            DistributionDataElement distributionDataElement = null;
            // The record is a flat sequence read by type: 0 opens a new object with its block
            // name, 1 to 4 set path, reference, point name and Draw, then each placement is a run
            // of 5 (chainage, which creates the element), 6, 7 and 8, where 8 attaches it. Each
            // value goes to the object or element opened last, so the order must be kept.
            foreach (CADDatoArrayMgd.CADDato dt in dataArray)
            {
                if (dt.Tipo == 0)
                {
                    if (curData != null)//aggiungo il precedente
                        Obj3dElements.Add(curData);
                    curData = new Obj3DData(dt.GetStringa());

                }
                else if (dt.Tipo == 1)
                {
                    curData.Path_blocco = dt.GetStringa();
                }
                else if (dt.Tipo == 2)
                {
                    curData.Riferimento = dt.GetIntero();
                }
                else if (dt.Tipo == 3)
                {
                    curData.Nome_punto = dt.GetStringa();
                }
                else if (dt.Tipo == 4)
                {
                    curData.Draw = dt.GetIntero();
                }
                else if (dt.Tipo == 5)
                {
                    distributionDataElement = new DistributionDataElement();
                    distributionDataElement.Progressiva = dt.GetDouble();
                }
                else if (dt.Tipo == 6)
                {
                    double d = dt.GetDouble();
                    // Turned into NaN so the insertion code adds no extra rotation; WriteData
                    // turns NaN back into -9999.
                    if (d == -9999) //non è stato messo alcun valore
                        distributionDataElement.Rotazione = double.NaN;
                    else
                        distributionDataElement.Rotazione = d;
                }
                else if (dt.Tipo == 7)
                {
                    distributionDataElement.OffsetXY = dt.GetDouble();
                }
                else if (dt.Tipo == 8)
                {
                    distributionDataElement.OffsetZ = dt.GetDouble();
                    curData.distributionData.Add(distributionDataElement);//ho finito le info per un elemento distribuito li aggiungo
                }
            }
            if (curData != null)//aggiungo l'elemento rimasto
                Obj3dElements.Add(curData);
            return res;
        }

        /// <summary>
        /// Writes Obj3dElements into the reserved text's dictionary, creating the text first when
        /// none is known. Returns the SetDictionary result, or the erase result for an empty list,
        /// or 0 without writing when trac is null.
        /// </summary>
        public int WriteData()
        {
            if (trac == null) return 0;

            DatoMgd codProg = new DatoMgd(CODICE_PROGETTO);
            trac.getDato(codProg);
            string cod = codProg.stringa;

            IEntityIDMgd textId = textDizId;
            CADDatoArrayMgd regApp = new CADDatoArrayMgd();
            // Same two-item tag that LoadData looks for, so a later load finds this text by
            // project code.
            regApp.Add(1001, REGAPP);
            regApp.Add(1000, cod);

            if (textId == null)//se non esiste gia creo il nuovo dizionario
            {
                CADDatoArrayMgd dataArray = new CADDatoArrayMgd();
                // The new text sits at the origin on the reserved layer, with a string built from
                // the project code.
                dataArray.Add(10, new Point3DMgd(0, 0, 0));
                dataArray.Add(1, "CD3DSA_3DOBJ_DATA_" + cod);
                dataArray.Add(8, "CD-RISERVATO");

                CADFactory.GetEntityUtils().DrawEntity(out textId, 10025, dataArray);
                textId.SetXData(regApp);
                textDizId = textId;
            }

            CADDatoArrayMgd dizArr = new CADDatoArrayMgd();

            // Written in the exact order LoadData parses: codes 0 to 4 per object, then 5 to 8 per
            // placement; an object with two placements yields 5 + 2 × 4 = 13 entries.
            foreach (Obj3DData dt in Obj3dElements)
            {
                dizArr.Add(0, dt.Nome_blocco);
                dizArr.Add(1, dt.Path_blocco);
                dizArr.Add(2, dt.Riferimento);
                dizArr.Add(3, dt.Nome_punto);
                dizArr.Add(4, dt.Draw);
                foreach (DistributionDataElement di in dt.distributionData)
                {
                    dizArr.Add(5, di.Progressiva);
                    // Double.CompareTo treats NaN as equal to NaN, so this finds the no-rotation
                    // marker where == would always be false.
                    if (di.Rotazione.CompareTo(double.NaN) == 0)
                        dizArr.Add(6, -9999d);
                    else
                        dizArr.Add(6, di.Rotazione);
                    dizArr.Add(7, di.OffsetXY);
                    dizArr.Add(8, di.OffsetZ);
                }
            }


            int res = textId.SetDictionary(DICT_KEY, dizArr);

            // An empty list leaves nothing to keep, so the text is erased and forgotten, and the
            // erase result is returned instead.
            if (dizArr.GetCount() == 0)
            {
                res = CADFactory.GetEntityUtils().EraseEntity(textId);
                textDizId = null;
            }

            return res;
        }
        /// <summary>
        /// With an empty list it erases every tagged entity of this project code and returns 1.
        /// Otherwise it erases the geometry of listed objects whose Draw is not 2 and redraws only
        /// those with Draw 1, so any other Draw value except 2 ends up removed. Returns the
        /// polyline selection result, which stays 0 when no drawable object references a 3D
        /// polyline.
        /// </summary>
        public int Insert3DObjs()
        {
            int res = 0;

            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            CADDatoArrayMgd selArr = new CADDatoArrayMgd();
            CADDatoArrayMgd filtro = new CADDatoArrayMgd();
            // Polylines tagged with this application name plus the project code are the candidates
            // for polyline-referenced objects.
            string regAppSez = "CD-C_SEZAUTPOL3D";

            DatoMgd codProg = new DatoMgd(CODICE_PROGETTO);
            trac.getDato(codProg);
            string cod = codProg.stringa;

            if (Obj3dElements.Count == 0)
            {
                Delete3DObjs(cod,true);
                return 1;
            }

            Delete3DObjs(cod);

            bool isTrac = false;
            foreach (Obj3DData item in Obj3dElements)
            {

                // Polyline-referenced objects are only flagged here and placed further down, once
                // per matching polyline; every other Riferimento value goes to the alignment.
                if (item.Riferimento == (int)Obj3DData.RIFERIMENTO.POLILINEA3D && item.Draw == 1)
                    isTrac = true;
                else if (item.Draw == 1)
                    Insert3DObjsOnAlignment(item, cod);
            }

            if (isTrac)
            {
                regAppSez += cod;
                filtro.Add(1001, regAppSez);
                res = eu.SSGetEntity(selArr, "_X", null, null, filtro, (int)IEntityUtilsMgd.TipoSel.solo_polilinee);
                if (res > 0)
                {
                    foreach (CADDatoArrayMgd.CADDato dt in selArr)
                    {
                        IPolylineIDMgd id = dt.GetEntityID() as IPolylineIDMgd;
                        string vxname = "";

                        CADDatoArrayMgd sxvr = new CADDatoArrayMgd();
                        id.GetXData(regAppSez, sxvr);
                        // The sixth xdata item holds the vertex name that links a polyline to
                        // objects with the same Nome_punto; polylines with fewer items or an empty
                        // name are skipped.
                        if (sxvr.GetCount() >= 6)
                        {
                            vxname = sxvr[5].GetStringa();
                            if (vxname != "")
                            {
                                foreach (Obj3DData item in Obj3dElements)
                                {
                                    if (item.Nome_punto == vxname && item.Draw == 1)
                                        Insert3DObjsOnPoly(item, id, vxname, cod);
                                }
                            }
                        }
                    }
                }
            }


            return res;
        }

        /// <summary>
        /// Inserts one block per placement at its chainage along the alignment, explodes it, and
        /// tags each resulting entity with the alignment name, an empty point name and the block
        /// name.
        /// </summary>
        public void Insert3DObjsOnAlignment(Obj3DData el, string nomeinternotrac)
        {
            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd gu = CADFactory.GetGeneralUtils();

            gu.LockCurDoc(true);

            foreach (DistributionDataElement distr in el.distributionData)
            {
                Point3DMgd ptOut = new Point3DMgd();
                double rotOut = 0;
                Point3DMgd ptOutend = new Point3DMgd();
                double rotOutend = 0;
                // Placements whose chainage getDatiAProg cannot resolve (result not above 0) are
                // skipped.
                if (trac.getDatiAProg(distr.Progressiva, ptOut, out rotOut, ptOutend, out rotOutend) > 0)
                {
                    Point3DMgd offset = new Point3DMgd();
                    double distAsseObj = distr.OffsetXY;
                    // Positive OffsetXY moves the point along rotOut − 90°, negative along rotOut
                    // + 90°, by the absolute value. Example: rotOut 0 and OffsetXY 2 give cos 0
                    // and sin −1, so the block goes 2 units toward −y; OffsetXY −2 moves it 2
                    // units toward +y.
                    if (distAsseObj >= 0)
                    {
                        offset.x = ptOut.x + System.Math.Abs(distAsseObj) * System.Math.Cos(rotOut - System.Math.PI / 2);
                        offset.y = ptOut.y + System.Math.Abs(distAsseObj) * System.Math.Sin(rotOut - System.Math.PI / 2);
                    }
                    else if (distAsseObj < 0)
                    {
                        offset.x = ptOut.x + System.Math.Abs(distAsseObj) * System.Math.Cos(rotOut + System.Math.PI / 2);
                        offset.y = ptOut.y + System.Math.Abs(distAsseObj) * System.Math.Sin(rotOut + System.Math.PI / 2);
                    }
                    // Z is set to OffsetZ outright; the alignment point's z is not used, unlike
                    // the polyline case.
                    offset.z = distr.OffsetZ;

                    double offsetRot = rotOut;

                    // Rotazione is an extra angle in degrees on top of the alignment direction, so
                    // 90 adds π/2 radians; NaN keeps the direction alone.
                    if (distr.Rotazione.CompareTo(double.NaN) != 0)
                        offsetRot = rotOut + distr.Rotazione * System.Math.PI / 180;

                    CADDatoArrayMgd regApp = new CADDatoArrayMgd();
                    // Group codes 10 and 50 carry the insertion point and the rotation of the
                    // block reference.
                    regApp.Add(10, offset);
                    regApp.Add(50, offsetRot);

                    IBlockRefIDMgd brID = null;
                    if (eu.DrawBlockRef(out brID, el.Path_blocco, regApp) > 0)
                    {
                        if (brID != null)
                        {
                            IBlockIDMgd blockID = null;
                            brID.GetBlockID(out blockID);
                            CADDatoArrayMgd selBlockArr = new CADDatoArrayMgd();
                            // Every entity of the new reference's block gets the SUBENTAPP tag
                            // with the alignment code, an empty point name and the block name, in
                            // the index order Delete3DObjs expects.
                            if (eu.SSGetEntity(selBlockArr, "_X", null, null, null, blockID) > 0)
                            {
                                foreach (CADDatoArrayMgd.CADDato item in selBlockArr)
                                {
                                    IEntityIDMgd lineID = item.GetEntityID();

                                    CADDatoArrayMgd dtarr = new CADDatoArrayMgd();
                                    dtarr.Add(1001, SUBENTAPP);
                                    dtarr.Add(1000, nomeinternotrac);
                                    dtarr.Add(1000, "");
                                    dtarr.Add(1000, el.Nome_blocco);

                                    lineID.SetXData(dtarr);
                                }
                            }
                            brID.Explode();
                            eu.EraseEntity(brID);
                        }
                    }
                }
            }
            gu.LockCurDoc(false);



        }
        /// <summary>
        /// Places each placement of el on the 3D polyline polId: the chainage point is projected
        /// sideways onto the polyline, the offsets are applied from there, and the block's entities
        /// are tagged with the alignment code, nomeVX and the block name. Placements with an
        /// unresolved chainage or a search segment that misses the polyline are skipped.
        /// </summary>
        public void Insert3DObjsOnPoly(Obj3DData el, IPolylineIDMgd polId, string nomeVX, string nomeinternotrac)
        {
            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd gu = CADFactory.GetGeneralUtils();

            gu.LockCurDoc(true);

            // Wrapper over the polyline for intersection and distance queries; released with
            // liberaPtr after all placements.
            IPolilinea pol3d = CDEngineeringFactory.allocaICDObject(polId, ICDObjectMgd.CdInterfaceTypes.CdPoly3d) as IPolilinea;
            if (pol3d != null)
            {
                foreach (DistributionDataElement distr in el.distributionData)
                {
                    Point3DMgd ptOut = new Point3DMgd();
                    Point3DMgd ptOutend = new Point3DMgd();
                    double rotOut = 0;
                    double rotOutend = 0;
                    if (trac.getDatiAProg(distr.Progressiva, ptOut, out rotOut, ptOutend, out rotOutend) > 0)
                    {
                        double dist = SearchDist;
                        Point3DMgd p1 = new Point3DMgd();
                        Point3DMgd p2 = new Point3DMgd();

                        // p1 and p2 lie SearchDist to the right and left of the chainage point,
                        // forming a cross-section; with rotOut 0 and SearchDist 100 they are (x, y
                        // − 100) and (x, y + 100).
                        p1.x = ptOut.x + dist * System.Math.Cos(rotOut - System.Math.PI / 2);
                        p1.y = ptOut.y + dist * System.Math.Sin(rotOut - System.Math.PI / 2);
                        p2.x = ptOut.x + dist * System.Math.Cos(rotOut + System.Math.PI / 2);
                        p2.y = ptOut.y + dist * System.Math.Sin(rotOut + System.Math.PI / 2);

                        CADDatoArrayMgd inters = new CADDatoArrayMgd();

                        if (pol3d.InterSegPolilinea(inters, p1, p2) > 0)
                        {
                            if (inters.GetCount() > 0)
                            {
                                // Only the first intersection is used; its z is zeroed before
                                // DistPtPoly fills outPt, which becomes the base point for the
                                // offsets.
                                Point3DMgd first = inters[0].GetPunto();
                                first.z = 0;
                                double t = 0;
                                double dist_segm = 0;
                                Point3DMgd outPt = new Point3DMgd();
                                pol3d.DistPtPoly(first, ref t, outPt, ref dist_segm);

                                double distAsseObj = distr.OffsetXY;
                                if (distAsseObj >= 0)
                                {
                                    outPt.x += System.Math.Abs(distAsseObj) * System.Math.Cos(rotOut - System.Math.PI / 2);
                                    outPt.y += System.Math.Abs(distAsseObj) * System.Math.Sin(rotOut - System.Math.PI / 2);
                                }
                                else
                                {
                                    outPt.x += System.Math.Abs(distAsseObj) * System.Math.Cos(rotOut + System.Math.PI / 2);
                                    outPt.y += System.Math.Abs(distAsseObj) * System.Math.Sin(rotOut + System.Math.PI / 2);
                                }
                                // Here OffsetZ is added to the height of outPt instead of
                                // replacing it.
                                outPt.z += distr.OffsetZ;

                                double offsetRot = rotOut;

                                if (distr.Rotazione.CompareTo(double.NaN) != 0)
                                    offsetRot = rotOut + distr.Rotazione * System.Math.PI / 180;

                                CADDatoArrayMgd regApp = new CADDatoArrayMgd();
                                regApp.Add(10, outPt);
                                regApp.Add(50, offsetRot);

                                IBlockRefIDMgd brID = null;
                                // The return value is not read; only a null brID skips the
                                // tagging.
                                eu.DrawBlockRef(out brID, el.Path_blocco, regApp);

                                if (brID != null)
                                {
                                    IBlockIDMgd blockID = null;
                                    brID.GetBlockID(out blockID);
                                    CADDatoArrayMgd selBlockArr = new CADDatoArrayMgd();
                                    if (eu.SSGetEntity(selBlockArr, "_X", null, null, null, blockID) > 0)
                                    {
                                        foreach (CADDatoArrayMgd.CADDato item in selBlockArr)
                                        {
                                            IEntityIDMgd lineID = item.GetEntityID();

                                            CADDatoArrayMgd dtarr = new CADDatoArrayMgd();
                                            dtarr.Add(1001, SUBENTAPP);
                                            dtarr.Add(1000, nomeinternotrac);
                                            // The point name is nomeVX, which Delete3DObjs matches
                                            // against Nome_punto.
                                            dtarr.Add(1000, nomeVX);
                                            dtarr.Add(1000, el.Nome_blocco);
                                            lineID.SetXData(dtarr);
                                        }
                                    }
                                    brID.Explode();
                                    eu.EraseEntity(brID);
                                }
                            }
                        }
                    }
                }

                // Pairs with allocaICDObject above and is reached only when the wrapper was
                // created.
                pol3d.liberaPtr();
            }

            gu.LockCurDoc(false);
        }

        /// <summary>
        /// Erases entities tagged with SUBENTAPP for this alignment. With eliminaTutto it removes
        /// all of them; otherwise only those whose stored point name and block name equal Nome_punto
        /// and Nome_blocco of a listed object with Draw not 2 (entities tagged without a block name
        /// match on the point name alone).
        /// </summary>
        public void Delete3DObjs(string nomeinternotrac, bool eliminaTutto=false)
        {
            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd gu = CADFactory.GetGeneralUtils();

            gu.LockCurDoc(true);

            CADDatoArrayMgd selArr = new CADDatoArrayMgd();

            CADDatoArrayMgd filtro = new CADDatoArrayMgd();
            filtro.Add(1001, SUBENTAPP);
            // Nothing is erased when no entity carries the SUBENTAPP tag.
            if (eu.SSGetEntity(selArr, "_X", null, null, filtro) > 0)
            {
                if(eliminaTutto)
                {
                    foreach (CADDatoArrayMgd.CADDato dt in selArr)
                    {
                        IEntityIDMgd idEnt = dt.GetEntityID();
                        CADDatoArrayMgd regap = new CADDatoArrayMgd();
                        idEnt.GetXData(SUBENTAPP, regap);
                        if (regap.GetCount() > 0)
                        {
                            // Item 1 of the tag is the alignment code written at insertion, so
                            // only this alignment's entities are erased.
                            if (regap[1].GetStringa() == nomeinternotrac)
                            {
                                eu.EraseEntity(idEnt);
                            }
                        }
                    }
                    // The lock is released here as well because this branch returns early.
                    gu.LockCurDoc(false);
                    return;
                }
                foreach (Obj3DData item in Obj3dElements)
                {
                    // Objects with Draw 2 keep their existing geometry, and Insert3DObjs does not
                    // redraw them either.
                    if (item.Draw != 2)
                    {
                        foreach (CADDatoArrayMgd.CADDato dt in selArr)
                        {
                            IEntityIDMgd idEnt = dt.GetEntityID();
                            CADDatoArrayMgd regap = new CADDatoArrayMgd();
                            idEnt.GetXData(SUBENTAPP, regap);

                            if (regap.GetCount() > 0)
                            {
                                // Alignment placements store an empty point name, so the block
                                // name (item 3) tells apart the objects whose Nome_punto is empty.
                                string occNomeBlocco = regap[2].GetStringa();
                                string occNomeTrac = regap[1].GetStringa();
                                // Example: an alignment placement tagged (app, cod, "", B1) is
                                // erased for an object with empty Nome_punto and Nome_blocco B1,
                                // while a polyline placement tagged (app, cod, V1, B1) needs
                                // Nome_punto V1.
                                if (occNomeTrac == nomeinternotrac && occNomeBlocco == item.Nome_punto && (regap.GetCount() < 4 || regap[3].GetStringa() == item.Nome_blocco))
                                {
                                    eu.EraseEntity(idEnt);
                                }
                            }
                        }
                    }
                }
            }

            gu.LockCurDoc(false);


        }
    }

    /// <summary>
    /// One object to place: the block to insert, what it is placed against, the polyline vertex
    /// name to match, its Draw state and its placements. Draw 1, the default, means Insert3DObjs
    /// draws it; 2 leaves its existing geometry untouched.
    /// </summary>
    public class Obj3DData
    {
        public string Nome_blocco { get; set; } = "";
        public string Path_blocco { get; set; } = "";
        public string Nome_punto { get; set; } = "";
        public int Draw { get; set; } = 1;

        /// <summary>
        /// Values stored in Riferimento; Insert3DObjs treats only POLILINEA3D specially, so
        /// TRACCIATO and any other value use the alignment.
        /// </summary>
        public enum RIFERIMENTO
        {
            TRACCIATO = 0,
            POLILINEA3D = 1,
        }
        public int Riferimento { get; set; }
        /// <summary>
        /// Placements in stored order; each one becomes one block insertion.
        /// </summary>
        public List<DistributionDataElement> distributionData { get; set; } = new List<DistributionDataElement>();

        public Obj3DData()
        { }
        public Obj3DData(string nome_blocco)
        {
            Nome_blocco = nome_blocco;
        }
    }

    /// <summary>
    /// One placement: chainage Progressiva, side offset OffsetXY (positive to the right of the
    /// direction, negative to the left), height OffsetZ and an extra rotation in degrees.
    /// </summary>
    public class DistributionDataElement
    {
        /// <summary>
        /// NaN means no extra rotation and is stored as -9999; the code detects it with CompareTo,
        /// since NaN == NaN is false.
        /// </summary>
        public double Rotazione { get; set; } = double.NaN;
        public const double NOROTATION = double.NaN;
        public DistributionDataElement() { }

        public DistributionDataElement(double prog, double rot, double XY, double Z)
        {
            Progressiva = prog;
            Rotazione = rot;
            OffsetXY = XY;
            OffsetZ = Z;
        }
        public double Progressiva { get; set; }
        public double OffsetXY { get; set; }
        public double OffsetZ { get; set; }
    }
}
