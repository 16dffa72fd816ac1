/*
 * Builds 3D solids for one network's junctions and links in the CAD drawing, tags them with
 * network and BIM extended data, and reconciles them at their meeting points. Draw3DNet drives it
 * in a fixed order: it deletes the old solids, creates inner-size junction solids and full hollow
 * link solids, optionally trims them, and replaces the junctions with walled solids. It then cuts
 * those junctions with temporary link solids on a scratch layer, and finally erases the temporary
 * solids. The creators and Trim3D share three pieces of instance state: the addThickness flag,
 * which each creator reads to choose outer or inner size, and the idsJunc and idsLink lists, which
 * Create3DNet fills and Trim3D walks. Many call results overwrite a single output variable, so a
 * method's result usually reflects only its last call.
 */
using Quatania.CDBIM_Materials;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quatania.PaletteNets
{
    public class Net3DManager
    {
        TranslationManager diz;
        CdNet net;
        CdNetManager netMan;
        CADInterfaceMgd.IModelingUtilsMgd imu;
        CADInterfaceMgd.IEntityUtilsMgd ieu;
        CDMaterialManager cdmat;
        /// <summary>
        /// Mode flag read by Create3DSolidFromJunction and Create3DSolidFromLink. True builds the
        /// outer solid including walls and base; false builds the inner void. Set it right before
        /// every creator call, because the creators take no size argument.
        /// </summary>
        bool addThickness;

        /// <summary>
        /// Rebuilt by Create3DNet as "BIM_NET-&lt;net name&gt;-J-" and "-L-"; the material name is
        /// appended per entity to form the final layer.
        /// </summary>
        string layer3D_J = "BIM_NET-";
        string layer3D_L = "BIM_NET-";
        /// <summary>
        /// Scratch layer for link solids made only to cut junctions. DeleteTempEntities selects by
        /// this exact name, so nothing else should be placed on it.
        /// </summary>
        string layTemp = "BIM_NET_TEMP";

        /// <summary>
        /// Junction and link solids from the most recent Create3DNet run, in creation order. Trim3D
        /// pairs them through their extended data, so these lists must be filled before it runs.
        /// </summary>
        List<CADInterfaceMgd.IEntityIDMgd> idsJunc = new List<CADInterfaceMgd.IEntityIDMgd>();
        List<CADInterfaceMgd.IEntityIDMgd> idsLink = new List<CADInterfaceMgd.IEntityIDMgd>();

        /// <summary>
        /// Loads the material library once from the scenario folder. Every later material lookup
        /// searches this cached list.
        /// </summary>
        public Net3DManager(TranslationManager _diz, CdNet _net, CdNetManager _netMan)
        {
            diz = _diz;
            net = _net;
            netMan = _netMan;
            imu = CADFactoryMgd.CADFactory.GetModelingUtils();
            ieu = CADFactoryMgd.CADFactory.GetEntityUtils();
            cdmat = new CDMaterialManager(CDPaletteCommand.GetScenarioFolder());
            cdmat.LoadMaterials();
        }

        /// <summary>
        /// Runs the whole build with the document locked and unlocks it before returning. Only the
        /// first creation pass is checked. If it does not return 1, the later steps are skipped,
        /// and so are the trim and temporary-layer cleanup.
        /// </summary>
        public int Draw3DNet()
        {
            int output = 0;
            NetSettings netSet = netMan.NetworksSettings[net.Tipo];

            CADFactoryMgd.CADFactory.GetGeneralUtils().LockCurDoc(true);
            // First pass: this deletes existing solids, makes junctions at inner size (isToTrim)
            // and makes links as walled tubes with their bore removed.
            output = Create3DNet(true, true, false);
            if (output == 1)
            {
                // When links are not extended into the junctions, the link solids are processed
                // against the inner-size junctions with interference mode 2.
                if(!netSet.NET3D_ExtendLink)
                {
                    output = Trim3D(2);
                }
                // Removes only the inner-size junction solids, which are identified by the "JUNC"
                // tag. preCreate skips a second lock because this method already holds one.
                output = Delete3DNet(true, false, true);
                // Second pass: this builds walled, hollowed junctions. With onlyJunc it also
                // builds solid link bodies on the temporary layer, and idsLink now holds those
                // temporary bodies in place of the real links.
                output = Create3DNet(false, false, true);
                // Mode 1 is the same mode Create3DNet uses to take a hole solid out of its outer
                // solid. Here the temporary link bodies are the second operand against each
                // junction.
                output = Trim3D(1);
                // The temporary link bodies are no longer needed after the trim, so they are
                // erased here.
                output = DeleteTempEntities();
            }
            CADFactoryMgd.CADFactory.GetGeneralUtils().LockCurDoc(false);

            return output;
        }

        /// <summary>
        /// Erases this network's solids that carry the "JUNC" tag (NODES) or "LINK" tag (LINKS).
        /// With preCreate the caller already holds the document lock, so the lock, unlock and
        /// display refresh are all skipped. It returns the selection count, or the result of the
        /// last erase if at least one entity was erased.
        /// </summary>
        public int Delete3DNet(bool NODES=true, bool LINKS=true, bool preCreate=false)
        {
            int c = 0;
            if (!preCreate) CADFactoryMgd.CADFactory.GetGeneralUtils().LockCurDoc(true);

            CADInterfaceMgd.IEntityUtilsMgd ieu = CADFactoryMgd.CADFactory.GetEntityUtils();
            CADInterfaceMgd.CADDatoArrayMgd filter = new CADInterfaceMgd.CADDatoArrayMgd();

            // The selection matches only entities carrying the networks application data and the
            // "3DSOLID" type string, and it is capped at 10000 results.
            filter.Add(1001, CdNetManager.APP_NETWORKS);
            filter.Add(5020, "3DSOLID");
            CADInterfaceMgd.CADDatoArrayMgd allIds = new CADInterfaceMgd.CADDatoArrayMgd();
            c = ieu.SSGetEntity(allIds, "_X", (CADInterfaceMgd.CADDatoArrayMgd)null, (GenericDatoMgd.Point3DMgd)null, filter, 10000);
            foreach (CADInterfaceMgd.CADDatoArrayMgd.CADDato tmpID in allIds)
            {
                CADInterfaceMgd.IEntityIDMgd id = tmpID.GetEntityID();
                string layer = "";
                id.GetLayer(ref layer);
                // A layer prefix check alone is not enough. Network "A" would also match the
                // layers of network "AB", so the exact name stored in the extended data is
                // compared next.
                if (layer.StartsWith("BIM_NET-" + net.Nome))
                {
                    CADInterfaceMgd.CADDatoArrayMgd xdati = new CADInterfaceMgd.CADDatoArrayMgd();
                    id.GetXData(CdNetManager.APP_NETWORKS, xdati);
                    // Indices follow the order Create3DSolidFromJunction and Create3DSolidFromLink
                    // write them. Index 0 is the application name, 1 the element name, 2 its
                    // handle, 3 the network name and 4 the "JUNC" or "LINK" tag.
                    if (xdati[3].GetStringa() != net.Nome) continue;
                    if (NODES && xdati[4].GetStringa() == "JUNC") c = ieu.EraseEntity(id);
                    if (LINKS && xdati[4].GetStringa() == "LINK") c = ieu.EraseEntity(id);
                }
            }
            if (!preCreate)
            {
                CADFactoryMgd.CADFactory.GetGeneralUtils().LockCurDoc(false);
                CADFactoryMgd.CADFactory.GetGeneralUtils().UpdateDisplay();
            }

            return c;
        }


        /// <summary>
        /// delete clears every solid of this network first. isToTrim builds junctions only at inner
        /// size with no hole. onlyJunc builds each link as a single body on the temporary layer,
        /// with no bore. A junction that fails to build is skipped and left out of idsJunc. A
        /// single-pipe link returning 0 ends the whole method with 0.
        /// </summary>
        private int Create3DNet(bool delete, bool isToTrim, bool onlyJunc)
        {
            int output = 0;
            if(delete) Delete3DNet(true, true, true);

            // The layer names are reset before appending, so repeated calls do not stack the
            // network name twice.
            layer3D_J = "BIM_NET-";
            layer3D_L = "BIM_NET-";
            layer3D_J += net.Nome + "-J-";
            layer3D_L += net.Nome + "-L-";

            List<CdJunction> juncs = net.Nodi;
            List<CdLink> links = net.Rami;

            idsJunc.Clear();
            for (int i = 0; i < juncs.Count; i++)
            {
                CADInterfaceMgd.IEntityIDMgd solid = null;
                CdJunction junc = juncs[i];

                if(isToTrim)
                {
                    // Inner-size solid only; Trim3D works on these before they are replaced.
                    addThickness = false;
                    output = Create3DSolidFromJunction(out solid, junc);
                    if (output <= 0) continue;
                }
                else
                {
                    // Outer solid first, then an inner solid of the same junction. Subtracting the
                    // inner solid leaves the walls and base. Fittings get only the outer body,
                    // because their shape comes from a block or a sphere.
                    addThickness = true;
                    output = Create3DSolidFromJunction(out solid, junc);
                    if (output <= 0) continue;

                    addThickness = false;

                    CADInterfaceMgd.IEntityIDMgd hole = null;
                    if (junc.Tipo != CdJunction.JUNCTION_TYPE.FITTING)
                        output = Create3DSolidFromJunction(out hole, junc);
                    if (solid != null && hole != null && junc.Tipo != CdJunction.JUNCTION_TYPE.FITTING)
                    {
                        output = imu.ManageInterference(solid, hole, 1);
                        output = ieu.EraseEntity(hole);
                        // The color is reapplied after the subtraction, using the material
                        // assigned to the junction.
                        UpdateJuncColor(solid, junc);
                    }
                }
                // The solid may be null for a fitting when its block contains no suitable solid,
                // yet it is still added here.
                idsJunc.Add(solid);
            }

            idsLink.Clear();
            for (int i = 0; i < links.Count; i++)
            {
                CdLink link = links[i];

                // Single pipes are handled inline. Bundles of parallel pipes go through
                // Create3dSolidParallelsLink, whose result is not checked.
                if (link.NumParallelPipes == 1)
                {
                    addThickness = true;
                    CADInterfaceMgd.IEntityIDMgd solid = null;
                    output = Create3DSolidFromLink(out solid, link, onlyJunc, null);
                    // Any single link that fails to build stops all remaining links. The junctions
                    // already built stay in the drawing.
                    if (output == 0) return output;
                    if (!onlyJunc)
                    {
                        addThickness = false;
                        CADInterfaceMgd.IEntityIDMgd hole = null;
                        output = Create3DSolidFromLink(out hole, link, onlyJunc, null);
                        if (output == 0) return output;

                        if (solid != null && hole != null)
                        {
                            output = imu.ManageInterference(solid, hole, 1);
                            output = ieu.EraseEntity(hole);
                            UpdateLinkColor(solid, link);
                        }
                    }
                    idsLink.Add(solid);
                }
                else
                {
                    Create3dSolidParallelsLink(link, onlyJunc);
                }
            }

            return output;
        }

        /// <summary>
        /// Builds one junction solid whose size depends on addThickness. It then attaches, in this
        /// order: the layer, the networks data, a BIM element block, a property set, a quantity set
        /// (manholes only) and material data. It returns 0 when a non-manhole has no connected link
        /// or its fitting cannot be placed; otherwise it returns the creation call's result.
        /// </summary>
        private int Create3DSolidFromJunction(out CADInterfaceMgd.IEntityIDMgd solid, CdJunction junc)
        {
            int output = 0;
            solid = null;

            double baseThickness = 0;
            double wallThickness = 0;

            double dimL = 0;
            CdLink.LINK_TYPE linkType = CdLink.LINK_TYPE.PIPE;

            // Outer mode lowers the bottom by the base thickness. Inner mode lowers the top by the
            // wall thickness, which leaves a slab above the void.
            if (addThickness)
            {
                baseThickness = junc.BaseThick;
            }
            else
            {
                wallThickness = junc.WallThick;
            }

            CADInterfaceMgd.CADDatoArrayMgd cad2DArr = new CADInterfaceMgd.CADDatoArrayMgd();

            double dimX = junc.DimX;
            double dimY = junc.DimY;
            double rot = junc.GetRotation();

            // Outer size adds a wall on each side. Example: DimX 1.0 with WallThick 0.15 gives
            // 1.3.
            if (addThickness)
            {
                dimX += 2 * junc.WallThick;
                dimY += 2 * junc.WallThick;
            }

            // A rectangular manhole section is a closed five-point outline centred on the origin
            // and turned by the junction rotation. A circular manhole is given by its radius,
            // DimX/2.
            if (junc.Tipo == CdJunction.JUNCTION_TYPE.MANHOLE)
            {
                if (junc.Shape == CdJunction.JUNCTION_SHAPE.RECTANGULAR)
                {
                    GenericDatoMgd.Point3DMgd pM1 = new GenericDatoMgd.Point3DMgd(-dimX / 2, -dimY / 2, 0);
                    GenericDatoMgd.Point3DMgd pM2 = new GenericDatoMgd.Point3DMgd(dimX / 2, -dimY / 2, 0);
                    GenericDatoMgd.Point3DMgd pM3 = new GenericDatoMgd.Point3DMgd(dimX / 2, dimY / 2, 0);
                    GenericDatoMgd.Point3DMgd pM4 = new GenericDatoMgd.Point3DMgd(-dimX / 2, dimY / 2, 0);

                    cad2DArr.Add(0, rotatePoint(pM1, rot));
                    cad2DArr.Add(1, rotatePoint(pM2, rot));
                    cad2DArr.Add(2, rotatePoint(pM3, rot));
                    cad2DArr.Add(3, rotatePoint(pM4, rot));
                    cad2DArr.Add(4, rotatePoint(pM1, rot));   
                }
                else
                {
                    double radius = dimX / 2;
                    cad2DArr.Add(0, radius);
                }
            }
            else
            {
                // A non-manhole junction takes its size from the widest connected link, and its
                // type from the first connected link. A junction with no connected links is
                // skipped.
                List<CdLink> linkConn = net.Rami.Where(t => t.J_in_hdl == junc.GetHandle() || t.J_out_hdl == junc.GetHandle()).ToList();
                if (linkConn.Count == 0) return 0;
                dimL = linkConn.Max(t => t.Diameter);
                if (addThickness) dimL += 2 * junc.WallThick;
                linkType = linkConn[0].LinkType;
            }

            CADInterfaceMgd.CADDatoArrayMgd cadPaths = new CADInterfaceMgd.CADDatoArrayMgd();

            // The extrusion runs vertically from the first path point to the second. Example: Qt
            // 100, H 2, BaseThick 0.2 and WallThick 0.15 give an outer solid from 97.8 to 100, and
            // an inner solid from 98 to 99.85.
            GenericDatoMgd.Point3DMgd solidPos = new GenericDatoMgd.Point3DMgd(junc.Ins.x, junc.Ins.y, junc.Qt - junc.H - baseThickness);
            cadPaths.Add(0, solidPos);

            GenericDatoMgd.Point3DMgd holePos = new GenericDatoMgd.Point3DMgd(junc.Ins.x, junc.Ins.y, junc.Qt - wallThickness);
            cadPaths.Add(1, holePos);

            CADInterfaceMgd.CADDatoArrayMgd appXData = new CADInterfaceMgd.CADDatoArrayMgd();
            CADInterfaceMgd.CADDatoArrayMgd entAttr = new CADInterfaceMgd.CADDatoArrayMgd();

            // The networks data order matters. Delete3DNet reads the network name at index 3 and
            // the tag at index 4, and Trim3D reads the handle at index 2 and the type name at
            // index 5.
            appXData.Add(1001, CdNetManager.APP_NETWORKS);
            appXData.Add(1000, junc.Nome);
            appXData.Add(1005, junc.GetHandle());
            appXData.Add(1000, net.Nome);
            appXData.Add(1000, "JUNC");
            appXData.Add(1000, junc.Tipo.ToString());

            // A junction with no material goes on a layer ending with the translated "Nessun
            // materiale" text.
            string layer = layer3D_J + junc.Material;
            if (junc.Material == "") layer += diz.TrMsg("Nessun materiale");
            entAttr.Add(8, layer);


            if (junc.Tipo == CdJunction.JUNCTION_TYPE.MANHOLE)
                output = imu.CreateSolid3dFromSectionAndPath(out solid, cad2DArr, new CADInterfaceMgd.CADDatoArrayMgd(), cadPaths, layer);
            else
            {
                // With no fitting block, a sphere or box of size dimL is created with its centre
                // dimL/2 above Qt - H.
                if (junc.FittingType == "") 
                    output = imu.CreateBoxOrSphere(out solid, dimL, 0, 0, junc.Ins.x, junc.Ins.y, junc.Qt - junc.H + dimL / 2, layer);
                else
                {
                    // A fitting block is aligned with the link whose J_out_hdl is this junction.
                    // It is raised to that link's outlet level plus half its diameter and its
                    // wall, and rotated along the link's end-to-end direction. With no such link
                    // the junction is skipped.
                    CdLink linkOut = net.Rami.FirstOrDefault(t => t.J_out_hdl == junc.GetHandle());
                    CdJunction nodeFrom = null;
                    CdJunction nodeTo = null;
                    net.GetLinkJunctions(linkOut, out nodeFrom, out nodeTo);

                    double rotation = 0;
                    GenericDatoMgd.Point3DMgd insPoint = junc.Ins;
                    if (linkOut != null)
                    {
                        insPoint.z = junc.Qf + linkOut.OffsetOUT + linkOut.Diameter / 2 + linkOut.Thickness;
                        rotation = MathUtils.GetDirection(nodeFrom.Ins, nodeTo.Ins);
                    }
                    else return 0;

                    output = InsertJunctionFitting(out solid, junc, rotation, insPoint);
                    if(output <= 0 || solid==null) return 0;
                }
            }

            // Each extended-data block begins with its own application name, so the buffer is
            // cleared and refilled before every SetXData call.
            if (output == 1)
            {
                solid.SetDato(entAttr);
                solid.SetXData(appXData);
                appXData.Clear();
                appXData.Add(1001, BIM_REGAPPS_MGD.BimRegApps.CD_BIM);
                if (junc.Tipo == CdJunction.JUNCTION_TYPE.MANHOLE) 
                    appXData.Add(1070, (int)BIM_REGAPPS_MGD.BimEleType.SPACE);
                else
                {
                    if (linkType == CdLink.LINK_TYPE.PIPE)
                        appXData.Add(1070, (int)BIM_REGAPPS_MGD.BimEleType.FLOW_FITTING);
                    else
                        appXData.Add(1070, (int)BIM_REGAPPS_MGD.BimEleType.CARRIER_FITTING);
                }
                
                // This block stores the junction depth H, followed by a zero integer and an empty
                // string.
                appXData.Add(1040, junc.H);
                appXData.Add(1070, 0);
                appXData.Add(1000, "");
                solid.SetXData(appXData);

                appXData.Clear();

                appXData.Add(1001, BIM_REGAPPS_MGD.BimRegApps.CD_BIM_PSET);
                appXData.Add(1000, "pset");
                if (junc.Tipo == CdJunction.JUNCTION_TYPE.MANHOLE) appXData.Add(1000, "Pset_DistributionChamberElementCommon");
                else
                {
                    if (linkType == CdLink.LINK_TYPE.PIPE) appXData.Add(1000, "Pset_PipeFittingTypeCommon");
                    else if (linkType == CdLink.LINK_TYPE.CARRIER) appXData.Add(1000, "Pset_CableCarrierFittingTypeCommon");
                }
                appXData.Add(1000, "Reference");
                if (junc.Tipo == CdJunction.JUNCTION_TYPE.MANHOLE)
                {
                    string des = "";
                    if (junc.Descrizione != "") des = " - " + junc.Descrizione;
                    appXData.Add(1000, junc.Nome + des);
                    appXData.Add(1000, "pset");
                    appXData.Add(1000, "Pset_DistributionChamberElementTypeManhole");
                    appXData.Add(1000, "InvertLevel");
                    appXData.Add(1040, -junc.H);
                    appXData.Add(1000, "SoffitLevel");
                    appXData.Add(1040, -junc.WallThick);
                    appXData.Add(1000, "WallThickness");
                    appXData.Add(1040, junc.WallThick);
                    appXData.Add(1000, "BaseThickness");
                    appXData.Add(1040, junc.BaseThick);

                }
                else
                {
                    string fitT = "";
                    if (junc.FittingType != "")
                        fitT = System.IO.Path.GetFileNameWithoutExtension(junc.FittingType);
                    appXData.Add(1000, junc.Nome + " - " + junc.Descrizione + " - " + fitT);
                }
                solid.SetXData(appXData);

                // Gross quantities use the inner dimensions, not the wall-inclusive ones.
                if (junc.Tipo == CdJunction.JUNCTION_TYPE.MANHOLE)
                {
                    appXData.Clear();
                    double grossArea = 0;
                    double grossVol = 0;

                    if (junc.Shape == CdJunction.JUNCTION_SHAPE.RECTANGULAR)
                    {
                        // Rectangular: DimX 1, DimY 0.8 and H 2 give a side area of 7.2 and a
                        // volume of 1.6. Circular: DimX 1 and H 2 give 6.283 and 1.571.
                        grossArea = 2 * (junc.DimX + junc.DimY) * junc.H;
                        grossVol = junc.DimX * junc.DimY * junc.H;
                    }
                    else
                    {
                        grossArea = Math.PI * junc.DimX * junc.H;
                        grossVol = Math.PI * Math.Pow(junc.DimX, 2) / 4 * junc.H;
                    }

                    appXData.Add(1001, BIM_REGAPPS_MGD.BimRegApps.CD_BIM_QSET);
                    appXData.Add(1000, "qset");
                    appXData.Add(1000, "Qto_DistributionChamberElementBaseQuantities");
                    appXData.Add(1000, "GrossSurfaceArea");
                    appXData.Add(1000, "Q_AREA");
                    appXData.Add(1040, grossArea);
                    appXData.Add(1000, "GrossVolume");
                    appXData.Add(1000, "Q_VOLUME");
                    appXData.Add(1040, grossVol);
                    solid.SetXData(appXData);
                }

                appXData.Clear();

                // The material must match by name and by the network category. Without a match, no
                // material data or color is written and the layer color stays in effect.
                CDMaterial sel = cdmat.Materials.FirstOrDefault(t => t.Name == junc.Material && t.Category == cdmat.GetCDRetiTecnologicheCategory());
                if (sel != null)
                {
                    appXData.Add(1001, BIM_REGAPPS_MGD.BimRegApps.CD_BIM_MATERIAL);
                    appXData.Add(1000, sel.Name);
                    appXData.Add(1000, sel.Category);
                    appXData.Add(1000, sel.Descriprion);
                    appXData.Add(1070, sel.ColorRED);
                    appXData.Add(1070, sel.ColorGREEN);
                    appXData.Add(1070, sel.ColorBLUE);
                    solid.SetXData(appXData);

                    // The entity attributes are reused only to set the material's red, green and
                    // blue components on the solid.
                    entAttr.Clear();
                    entAttr.Add(10201, sel.ColorRED);
                    entAttr.Add(10202, sel.ColorGREEN);
                    entAttr.Add(10203, sel.ColorBLUE);
                    solid.SetDato(entAttr);
                }
            }

            return output;
        }

        /// <summary>
        /// Places the fitting block at pos with rotation rot and explodes it. It then erases the
        /// block reference and searches the "_L" selection for a 3D solid on layer CD-NET-FITTING.
        /// It returns the selection result, so a positive value can still come with a null solid;
        /// the caller checks for both.
        /// </summary>
        private int InsertJunctionFitting(out CADInterfaceMgd.IEntityIDMgd solid, 
            CdJunction junc, double rot, GenericDatoMgd.Point3DMgd pos)
        {
            CADInterfaceMgd.IEntityUtilsMgd eu = CADFactoryMgd.CADFactory.GetEntityUtils();
            CADInterfaceMgd.CADDatoArrayMgd par = new CADInterfaceMgd.CADDatoArrayMgd();

            par.Add(10, pos);
            par.Add(50, rot);

            CADInterfaceMgd.IBlockRefIDMgd res;
            int output = eu.DrawBlockRef(out res, junc.FittingType, par, (CADInterfaceMgd.ITableRecordIDMgd)null);
            solid = null;

            if (output > 0)
            {
                GenericDatoMgd.Point3DMgd min = new GenericDatoMgd.Point3DMgd();
                GenericDatoMgd.Point3DMgd max = new GenericDatoMgd.Point3DMgd();
                res.GetGeomExtents(out min, out max);

                // Exploding leaves the block's parts as separate entities, which the selection
                // below looks through. The reference itself is then erased.
                res.Explode();
                eu.EraseEntity(res);

                CADInterfaceMgd.CADDatoArrayMgd allPars = new CADInterfaceMgd.CADDatoArrayMgd();
                output = eu.SSGetEntity(allPars, "_L", (CADInterfaceMgd.CADDatoArrayMgd)null, (GenericDatoMgd.Point3DMgd)null, (CADInterfaceMgd.CADDatoArrayMgd)null, 10000);
                if(output > 0)
                {
                    foreach(CADInterfaceMgd.CADDatoArrayMgd.CADDato tmpPar in allPars)
                    {
                        CADInterfaceMgd.IEntityIDMgd id = tmpPar.GetEntityID();
                        string lay = "";
                        id.GetLayer(ref lay);
                        // Only the first matching solid is kept. Any other exploded parts stay in
                        // the drawing.
                        if (lay == "CD-NET-FITTING" && id.GetGraphicalType() == (int)GenericDatoMgd.EleType._3DSOLID)
                        {
                            solid = id;
                            break;
                        }
                    }
                }
            }

            return output;
        }

        /// <summary>
        /// Turns a point about the origin by rot, using its distance and its direction angle from
        /// the origin. Example: (1, 0) turned by π/2 gives about (0, 1). The z value is not carried
        /// over from pt.
        /// </summary>
        private GenericDatoMgd.Point3DMgd rotatePoint(GenericDatoMgd.Point3DMgd pt, double rot)
        {
            GenericDatoMgd.Point3DMgd ptC = new GenericDatoMgd.Point3DMgd();
            double dist = Math.Sqrt(Math.Pow(pt.x, 2) + Math.Pow(pt.y, 2));
            double direction = MathUtils.GetDirection(new GenericDatoMgd.Point3DMgd(0, 0, 0), pt);
            direction += rot;
            ptC.x = dist * Math.Cos(direction);
            ptC.y = dist * Math.Sin(direction);
            return ptC;
        }

        /// <summary>
        /// Sweeps the link section along its plan vertices, or along offsetVertices for a parallel
        /// pipe. It recomputes every height from the end junctions and the slope, and can shorten
        /// both ends at the junctions. It then writes the layer, networks data, swept path, BIM,
        /// property set, quantity set and material data. It returns 0 when there are no vertices;
        /// otherwise it returns the sweep result.
        /// </summary>
        private int Create3DSolidFromLink(out CADInterfaceMgd.IEntityIDMgd solid, CdLink link, bool onlyJunc,
            List <GenericDatoMgd.Point3DMgd> offsetVertices=null)
        {
            int output = 0;
            solid = null;

            double pendOffset = 0;
            CdJunction juncFrom;
            CdJunction juncTo;
            double pendByRadians = 0;
            
            net.GetLinkJunctions(link, out juncFrom, out juncTo);
            if(juncFrom!=null && juncTo != null)
            {
                double hor = 0;
                link.Lung3D(juncFrom, juncTo, out hor, out pendByRadians);
                double dimMaxFrom = Math.Max(juncFrom.DimX, juncFrom.DimY) / 2;
                double dimMaxTo = Math.Max(juncTo.DimX, juncTo.DimY) / 2;

                if (juncFrom.Shape == CdJunction.JUNCTION_SHAPE.CIRCULAR) dimMaxFrom = juncFrom.DimX / 2;
                if (juncTo.Shape == CdJunction.JUNCTION_SHAPE.CIRCULAR) dimMaxTo = juncTo.DimX / 2;

                // Raises the whole path by the larger junction's half-size times the absolute
                // slope, so a sloped pipe stays clear of the junction floor.
                pendOffset = Math.Max(dimMaxFrom, dimMaxTo) * Math.Abs(pendByRadians);
                // double.CompareTo treats NaN as equal to NaN, so this replaces a NaN offset with
                // 0.
                if (pendOffset.CompareTo(double.NaN) == 0) pendOffset = 0;
            }

            double dimMinFrom = Math.Min(juncFrom.DimX, juncFrom.DimY) / 2;
            double dimMinTo = Math.Min(juncTo.DimX, juncTo.DimY) / 2;
            double spessL = link.Thickness;
            double dimY = 0;
            double dimZ = 0;
            double width = 0;
            string layer = layer3D_L + link.Material;
            if (link.Material == "") layer += diz.TrMsg("Nessun materiale");
            if (onlyJunc) layer = this.layTemp;
            CADInterfaceMgd.CADDatoArrayMgd cad2DArr = new CADInterfaceMgd.CADDatoArrayMgd();
            // Altezza 0 means a circular section of radius Diameter/2, with the wall added in
            // outer mode. Otherwise the section is a rectangle, Diameter wide and Altezza high,
            // and its closing point repeats the first corner.
            if (link.Altezza == 0)
            {
                dimY = link.Diameter / 2;
                if (addThickness)
                    cad2DArr.Add(0, dimY + link.Thickness);
                else
                    cad2DArr.Add(0, dimY);

                dimZ = link.Diameter;
            }
            else
            {
                double dimX = width = link.Diameter;
                double dimYY = dimZ = link.Altezza;
                dimY = dimYY / 2;
                if (addThickness)
                {
                    dimX = dimX + 2 * link.Thickness;
                    dimYY = dimYY + 2 * link.Thickness;
                }
                cad2DArr.Add(0, new GenericDatoMgd.Point3DMgd(dimX / 2, dimYY / 2, 0));
                cad2DArr.Add(1, new GenericDatoMgd.Point3DMgd(-dimX / 2, dimYY / 2, 0));
                cad2DArr.Add(2, new GenericDatoMgd.Point3DMgd(-dimX / 2, -dimYY / 2, 0));
                cad2DArr.Add(3, new GenericDatoMgd.Point3DMgd(dimX / 2, -dimYY / 2, 0));
                cad2DArr.Add(0, new GenericDatoMgd.Point3DMgd(dimX / 2, dimYY / 2, 0));
            }

            spessL = link.Thickness;
            List<GenericDatoMgd.Point3DMgd> vert = null;
            // The supplied offset vertices give only the plan position. Their z values are
            // ignored, because every height is computed below.
            if (offsetVertices != null)
                vert = offsetVertices;
            else
                vert = link.Vertici;
            CADInterfaceMgd.CADDatoArrayMgd cadPaths = new CADInterfaceMgd.CADDatoArrayMgd();
            int nV = vert.Count;
            if (nV == 0) return 0;
            GenericDatoMgd.Point3DMgd prec = null;
            for (int iV = 0; iV < nV; iV++)
            {
                GenericDatoMgd.Point3DMgd pV = vert[iV];
                if (iV == 0)
                {
                    // The path follows the section centre. That height is the end junction's Qf
                    // plus the link offset, the slope offset, half the inner height and the wall
                    // thickness.
                    double z1 = juncFrom.Qf + link.OffsetIN + pendOffset + dimY + link.Thickness;
                    GenericDatoMgd.Point3DMgd temp = new GenericDatoMgd.Point3DMgd(pV.x, pV.y, z1);
                    cadPaths.Add(iV, temp);
                    prec = temp;
                }
                else
                {
                    if (iV == nV - 1)
                    {
                        double z1 = juncTo.Qf + link.OffsetOUT + pendOffset + dimY + link.Thickness;
                        GenericDatoMgd.Point3DMgd temp = new GenericDatoMgd.Point3DMgd(pV.x, pV.y, z1);
                        cadPaths.Add(iV, temp);
                    }
                    else
                    {
                        // Intermediate heights rise from the first path point by the straight-line
                        // plan distance to that first point times the slope. Example: start z 10,
                        // 5 units away and slope 0.01 gives 10.05.
                        double dist = Math.Sqrt(Math.Pow(pV.x - prec.x, 2) + Math.Pow(pV.y - prec.y, 2));
                        double to = prec.z + (dist * pendByRadians);
                        GenericDatoMgd.Point3DMgd temp = new GenericDatoMgd.Point3DMgd(pV.x, pV.y, to);
                        cadPaths.Add(iV, temp);
                    }
                }
            }

            // The setting is named NET3D_ExtendLink, and it controls whether ends at non-fitting
            // junctions are left uncut.
            bool isTrimming = this.netMan.NetworksSettings[this.net.Tipo].NET3D_ExtendLink;
            double dist2 = this.netMan.NetworksSettings[this.net.Tipo].NET3D_CutDistOnFitting;

            double cutD2 = 0;
            // The cut length is the fitting cut distance when the end junction is a fitting and
            // that distance is positive. Otherwise it is half the smaller junction dimension.
            if (juncFrom.Tipo == CdJunction.JUNCTION_TYPE.FITTING && dist2 > 0) cutD2 = dist2; else cutD2 = dimMinFrom;
            // The first point slides along the first segment by the cut length, and its z is
            // interpolated. Example: from (0,0,10) toward (10,0,11) with cut 0.5 gives (0.5, 0,
            // 10.05), when the distance is the 10 shown.
            if (juncFrom.Tipo == CdJunction.JUNCTION_TYPE.FITTING || !isTrimming)
            {
                GenericDatoMgd.Point3DMgd pt1DV = cadPaths[0].GetPunto();
                GenericDatoMgd.Point3DMgd pt2DV = cadPaths[1].GetPunto();
                double angle = MathUtils.GetDirection(pt1DV, pt2DV);
                double dist1 = MathUtils.GetDistance(pt1DV, pt2DV, false);
                GenericDatoMgd.Point3DMgd newPt = new GenericDatoMgd.Point3DMgd();
                newPt.x = pt1DV.x + cutD2 * Math.Cos(angle);
                newPt.y = pt1DV.y + cutD2 * Math.Sin(angle);
                newPt.z = pt1DV.z + (cutD2 / dist1) * (pt2DV.z - pt1DV.z);
                cadPaths[0].Set(newPt);
            }
            if (juncTo.Tipo == CdJunction.JUNCTION_TYPE.FITTING && dist2 > 0) cutD2 = dist2; else cutD2 = dimMinTo;
            // The last point slides back along the last segment by the same kind of rule. Example:
            // a segment 10 long with cut 0.5 ends 9.5 from the previous point.
            if (juncTo.Tipo == CdJunction.JUNCTION_TYPE.FITTING || !isTrimming)
            {
                int FN = cadPaths.GetCount();
                GenericDatoMgd.Point3DMgd pt1DV = cadPaths[FN - 2].GetPunto();
                GenericDatoMgd.Point3DMgd pt2DV = cadPaths[FN - 1].GetPunto();
                double angle = MathUtils.GetDirection(pt1DV, pt2DV);
                double dist1 = MathUtils.GetDistance(pt1DV, pt2DV, false);
                GenericDatoMgd.Point3DMgd newPt = new GenericDatoMgd.Point3DMgd();
                newPt.x = pt1DV.x + (dist1 - cutD2) * Math.Cos(angle);
                newPt.y = pt1DV.y + (dist1 - cutD2) * Math.Sin(angle);
                newPt.z = pt1DV.z + ((dist1 - cutD2) / dist1) * (pt2DV.z - pt1DV.z);
                cadPaths[FN - 1].Set(newPt);
            }

            output = imu.CreateSolid3dFromSectionAndPath(out solid, cad2DArr, new CADInterfaceMgd.CADDatoArrayMgd(), cadPaths, layer);
            if (output == 1)
            {
                CADInterfaceMgd.CADDatoArrayMgd attr = new CADInterfaceMgd.CADDatoArrayMgd();
                attr.Add(8, layer);
                solid.SetDato(attr);
                CADInterfaceMgd.CADDatoArrayMgd appAttr = new CADInterfaceMgd.CADDatoArrayMgd();
                appAttr.Add(1001, CdNetManager.APP_NETWORKS);
                appAttr.Add(1000, link.Nome);
                appAttr.Add(1005, link.GetHandle());
                appAttr.Add(1000, net.Nome);
                appAttr.Add(1000, "LINK");
                // Trim3D reads the inlet and outlet junction handles at indices 5 and 6 to pair
                // this link with its junctions.
                appAttr.Add(1005, link.J_in_hdl);
                appAttr.Add(1005, link.J_out_hdl);
                // The shape code is 1 for circular and 2 for rectangular. It is followed by the
                // height, the width (0 for circular) and the wall thickness.
                appAttr.Add(1070, link.Altezza == 0 ? 1 : 2);
                appAttr.Add(1040, dimZ);
                appAttr.Add(1040, width);     
                appAttr.Add(1040, spessL);
                solid.SetXData(appAttr);

                appAttr.Clear();
                // This stores the final, possibly shortened path points on the solid under the
                // CD-C_SOLIDPATH application.
                appAttr.Add(1001, "CD-C_SOLIDPATH");
                for (int f = 0; f < cadPaths.GetCount(); f++)
                {
                    GenericDatoMgd.Point3DMgd tempPt = cadPaths[f].GetPunto();
                    appAttr.Add(1010, tempPt);
                }
                solid.SetXData(appAttr);
                appAttr.Clear();

                appAttr.Add(1001, BIM_REGAPPS_MGD.BimRegApps.CD_BIM);
                if (link.LinkType == CdLink.LINK_TYPE.PIPE) 
                    appAttr.Add(1070, (int)BIM_REGAPPS_MGD.BimEleType.FLOW_SEGMENT);
                else 
                    appAttr.Add(1070, (int)BIM_REGAPPS_MGD.BimEleType.CABLE_CARRIER_SEGMENT);
                appAttr.Add(1040, link.Lung2D());
                appAttr.Add(1070, 0);
                appAttr.Add(1000, "");
                solid.SetXData(appAttr);
                appAttr.Clear();

                appAttr.Add(1001, BIM_REGAPPS_MGD.BimRegApps.CD_BIM_PSET);
                appAttr.Add(1000, "pset");
                appAttr.Add(1000, "Pset_PipeSegmentTypeCommon");
                appAttr.Add(1000, "Reference");
                appAttr.Add(1000, link.Nome);
                if (link.Altezza == 0)
                {
                    appAttr.Add(1000, "InnerDiameter");
                    appAttr.Add(1040, link.Diameter);
                    appAttr.Add(1000, "OuterDiameter");
                    appAttr.Add(1040, link.Diameter + 2 * link.Thickness);
                }
                else
                {
                    appAttr.Add(1000, "InternalWidth");
                    appAttr.Add(1040, link.Diameter);
                    appAttr.Add(1000, "ClearDepth");
                    appAttr.Add(1040, dimZ);
                }
                appAttr.Add(1000, "pset");
                appAttr.Add(1000, "Pset_PipeSegmentOccurrence");
                appAttr.Add(1000, "Gradient");
                appAttr.Add(1040, pendByRadians);
                appAttr.Add(1000, "pset");
                appAttr.Add(1000, "Pset_CIVIL_Design");
                if (link.LinkType == CdLink.LINK_TYPE.PIPE)
                    appAttr.Add(1000, diz.TrMsg("Descrizione"));
                else
                    appAttr.Add(1000, diz.TrMsg("Equipaggiamento"));
                appAttr.Add(1000, link.Equipment);
                if (link.SezioneUtente != "")
                {
                    appAttr.Add(1000, diz.TrMsg("Sezione utente"));
                    appAttr.Add(1000, link.DescrizioneSezUtente());
                }
                solid.SetXData(appAttr);
                appAttr.Clear();

                appAttr.Add(1001, BIM_REGAPPS_MGD.BimRegApps.CD_BIM_QSET);
                appAttr.Add(1000, "qset");
                appAttr.Add(1000, "Qto_PipeSegmentBaseQuantities");
                appAttr.Add(1000, "Length");
                appAttr.Add(1000, "Q_LENGTH");
                appAttr.Add(1040, link.Lung2D());
                appAttr.Add(1000, "GrossCrossSectionArea");
                appAttr.Add(1000, "Q_AREA");
                appAttr.Add(1040, link.Area());
                appAttr.Add(1000, "OuterSurfaceArea");
                appAttr.Add(1000, "Q_AREA");
                // The outer surface is estimated as the link perimeter times its plan length.
                appAttr.Add(1040, link.Perimetro() * link.Lung2D());
                solid.SetXData(appAttr);
                appAttr.Clear();

                CDMaterial sel = cdmat.Materials.FirstOrDefault(t => t.Name == link.Material && t.Category == cdmat.GetCDRetiTecnologicheCategory());
                if(sel != null)
                {
                    appAttr.Add(1001, BIM_REGAPPS_MGD.BimRegApps.CD_BIM_MATERIAL);
                    appAttr.Add(1000, sel.Name);
                    appAttr.Add(1000, sel.Category);
                    appAttr.Add(1000, sel.Descriprion);
                    appAttr.Add(1070, sel.ColorRED);
                    appAttr.Add(1070, sel.ColorGREEN);
                    appAttr.Add(1070, sel.ColorBLUE);
                    solid.SetXData(appAttr);

                    attr.Clear();
                    attr.Add(10201, sel.ColorRED);
                    attr.Add(10202, sel.ColorGREEN);
                    attr.Add(10203, sel.ColorBLUE);
                    solid.SetDato(attr);
                }
            }

            return output;
        }

        /// <summary>
        /// Builds a bundle of NumParallelPipes copies of the link, placed symmetrically about its
        /// centre line. An even count gives NP/2 mirrored pairs. An odd count gives (NP-1)/2 pairs
        /// plus one pipe on the centre line, added with the first pair. Each copy is built with
        /// Create3DSolidFromLink, in the same outer-then-hole order as single links.
        /// </summary>
        private int Create3dSolidParallelsLink(CdLink link, bool onlyJunc)
        {
            int output = 0;
            double spessL = link.Thickness;
            int NP = link.NumParallelPipes;
            int computePar = 0;
            // computePar is the remainder of NP divided by 2: 0 for an even count and 1 for an odd
            // count.
            Math.DivRem(NP, 2, out computePar);
            int calcN = 0;
            if (computePar == 0)
                calcN = NP / 2;
            else
                calcN = (NP - 1) / 2;
            for (int i = 0; i < calcN; i++)
            {
                double actDist = 0;
                if (computePar == 0)
                {
                    // The pitch between neighbouring pipes is Diameter + 2·Thickness + Thickness.
                    // Example: D 0.2, T 0.01 and NP 4 give a pitch of 0.23 and offsets of ±0.12
                    // and ±0.35. With NP 3 the offsets are ±0.23 plus the centre line.
                    actDist = link.Diameter / 2 + link.Thickness + spessL;
                    if (i > 0)
                        actDist = actDist + i * (link.Diameter + 2 * link.Thickness + spessL);
                }
                else
                {
                    actDist = link.Diameter + 2 * link.Thickness + spessL;
                    if (i > 0)
                        actDist = actDist + i * (link.Diameter + 2 * link.Thickness + spessL);
                }
                List<GenericDatoMgd.Point3DMgd> newRightVert = OffsetVertices(link.Vertici, actDist, 1);
                List<GenericDatoMgd.Point3DMgd> newLeftVert = OffsetVertices(link.Vertici, actDist, -1);
                List<List<GenericDatoMgd.Point3DMgd>> allVert = new List<List<GenericDatoMgd.Point3DMgd>>()
                {
                    newRightVert, newLeftVert
                };

                if (computePar == 1 && i == 0)
                    allVert.Add(link.Vertici);

                foreach (List<GenericDatoMgd.Point3DMgd> actVert in allVert)
                {
                    CADInterfaceMgd.IEntityIDMgd solid = null;
                    addThickness = true;
                    output = Create3DSolidFromLink(out solid, link, onlyJunc, actVert);

                    if (!onlyJunc)
                    {
                        addThickness = false;
                        CADInterfaceMgd.IEntityIDMgd hole = null;
                        output = Create3DSolidFromLink(out hole, link, onlyJunc, actVert);

                        if (solid != null && hole != null)
                        {
                            output = imu.ManageInterference(solid, hole, 1);
                            output = ieu.EraseEntity(hole);
                            UpdateLinkColor(solid, link);
                        }
                    }
                    // Unlike single links, a copy that failed to build is left out of idsLink.
                    // Build failures here do not stop the loop.
                    if (solid != null) idsLink.Add(solid);
                }
            }
            return output;
        }

        /// <summary>
        /// Reapplies the material color after a solid operation. It does nothing for a null link or
        /// an unmatched material.
        /// </summary>
        private void UpdateLinkColor(CADInterfaceMgd.IEntityIDMgd id, CdLink link)
        {

            if (link != null)
            {
                CDMaterial sel = cdmat.Materials.FirstOrDefault(t => t.Name == link.Material && t.Category == cdmat.GetCDRetiTecnologicheCategory());
                if (sel == null) return;
                CADInterfaceMgd.CADDatoArrayMgd attr = new CADInterfaceMgd.CADDatoArrayMgd();
                attr.Add(10201, sel.ColorRED);
                attr.Add(10202, sel.ColorGREEN);
                attr.Add(10203, sel.ColorBLUE);
                id.SetDato(attr);
            }
        }

        /// <summary>
        /// Same as UpdateLinkColor, but it uses the junction's material.
        /// </summary>
        private void UpdateJuncColor(CADInterfaceMgd.IEntityIDMgd id, CdJunction junc)
        {
            if (junc != null)
            {
                CDMaterial sel = cdmat.Materials.FirstOrDefault(t => t.Name == junc.Material && t.Category == cdmat.GetCDRetiTecnologicheCategory());
                if (sel == null) return;
                CADInterfaceMgd.CADDatoArrayMgd attr = new CADInterfaceMgd.CADDatoArrayMgd();
                attr.Add(10201, sel.ColorRED);
                attr.Add(10202, sel.ColorGREEN);
                attr.Add(10203, sel.ColorBLUE);
                id.SetDato(attr);
            }
        }

        /// <summary>
        /// For each non-fitting junction solid, applies interference mode trimType with every link
        /// solid whose stored inlet or outlet handle equals the junction's handle, then restores
        /// both colors. It returns 0 at the first solid that has no networks data, leaving any
        /// later pairs untouched; otherwise it returns 1.
        /// </summary>
        private int Trim3D(int trimType)
        {
            int output = 1;
            foreach (CADInterfaceMgd.IEntityIDMgd idA in idsJunc)
            {
                CADInterfaceMgd.CADDatoArrayMgd xdatA = new CADInterfaceMgd.CADDatoArrayMgd();
                idA.GetXData(CdNetManager.APP_NETWORKS, xdatA);
                if (xdatA.GetCount() > 0)
                {
                    string j_hdl = xdatA[2].GetStringa();
                    CdJunction junc;

                    // Index 5 holds the junction type name written at creation, so fittings are
                    // skipped.
                    if (xdatA[5].GetStringa() != CdJunction.JUNCTION_TYPE.FITTING.ToString())
                    {
                        junc = net.Nodi.FirstOrDefault(t => t.GetHandle() == j_hdl);
                        foreach (CADInterfaceMgd.IEntityIDMgd idB in idsLink)
                        {
                            CADInterfaceMgd.CADDatoArrayMgd xdatB = new CADInterfaceMgd.CADDatoArrayMgd();
                            idB.GetXData(CdNetManager.APP_NETWORKS, xdatB);
                            if (xdatB.GetCount() > 0)
                            {
                                string l_hdl = xdatB[2].GetStringa();
                                string h_in = xdatB[5].GetStringa();
                                string h_out = xdatB[6].GetStringa();
                                CdLink link = net.Rami.FirstOrDefault(t => t.GetHandle() == l_hdl);
                                if (h_in == j_hdl || h_out == j_hdl)
                                {
                                    imu.ManageInterference(idA, idB, trimType);
                                    if (junc != null) UpdateJuncColor(idA, junc);
                                    if (link != null) UpdateLinkColor(idB, link);
                                }
                            }
                            else return 0;
                        }
                    }
                }
                else return 0;
            }
            return output;
        }

        /// <summary>
        /// Erases every networks 3D solid on the temporary layer. The erasing happens only when the
        /// selection returns exactly 1, and that selection result is what the method returns.
        /// </summary>
        private int DeleteTempEntities()
        {
            int output = 0;
            CADInterfaceMgd.CADDatoArrayMgd xd1 = new CADInterfaceMgd.CADDatoArrayMgd();
            CADInterfaceMgd.CADDatoArrayMgd allJu = new CADInterfaceMgd.CADDatoArrayMgd();

            allJu.Add(1001, CdNetManager.APP_NETWORKS);
            allJu.Add(5020, "3DSOLID");
            allJu.Add(8, this.layTemp);
            output = ieu.SSGetEntity(xd1, "_X", new CADInterfaceMgd.CADDatoArrayMgd(), (GenericDatoMgd.Point3DMgd)null, allJu, 10000);
            if(output == 1)
            {
                foreach (CADInterfaceMgd.CADDatoArrayMgd.CADDato nod in xd1)
                {
                    ieu.EraseEntity(nod.GetEntityID());
                }
            }
            return output;
        }

        /// <summary>
        /// Shifts each vertex sideways by dist, perpendicular to the segment that starts there.
        /// side +1 or -1 picks the side. The last vertex uses the last segment's direction, and
        /// bends get no corner adjustment. Fewer than two input points give an empty list.
        /// </summary>
        private List<GenericDatoMgd.Point3DMgd> OffsetVertices(List<GenericDatoMgd.Point3DMgd> center, double dist, int side)
        {
            List<GenericDatoMgd.Point3DMgd> output = new List<GenericDatoMgd.Point3DMgd>();

            for (int iV = 0; iV < center.Count - 1; iV++)
            {
                GenericDatoMgd.Point3DMgd vA = center[iV];
                GenericDatoMgd.Point3DMgd vB = center[iV + 1];
                double angle = MathUtils.GetDirection(vA, vB);
                angle = angle + side * (Math.PI / 2);

                GenericDatoMgd.Point3DMgd newPtV = new GenericDatoMgd.Point3DMgd();
                newPtV.x = vA.x + dist * Math.Cos(angle);
                newPtV.y = vA.y + dist * Math.Sin(angle);
                // z is zeroed because Create3DSolidFromLink recomputes every path height.
                newPtV.z = 0;
                output.Add(newPtV);

                if(iV==center.Count-2)
                {
                    GenericDatoMgd.Point3DMgd newPtV1 = new GenericDatoMgd.Point3DMgd();
                    newPtV1.x = vB.x + dist * Math.Cos(angle);
                    newPtV1.y = vB.y + dist * Math.Sin(angle);
                    output.Add(newPtV1);
                }
            }
            return output;
        }

    }
}
