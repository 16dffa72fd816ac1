/*
 * Converts 2D road-sign drawings into 3D BIM objects: horizontal markings (strips, solids,
 * symbols, inscriptions), vertical signs on poles, and advance direction signs assembled from a
 * bounding solid. Init must run first, because it loads the SignResources catalogue and creates
 * the per-type dictionaries in BlkV that counting and direction-sign lookups depend on. Each
 * horizontal creator calls a CadUtility drawing routine and then DefineHorizontalSign, which
 * registers the result as a 3D object painted white or yellow. Vertical creators take their
 * support from SetVerticalSupport and their pole position from BlkPali2D, with per-pole history
 * kept in supportStory. Problems are reported by adding a message to Errors and returning 0.
 */
namespace TALVIVIO
{ 
    using System;
    using System.Windows.Forms;
    using System.Data;
    using System.IO;
    using System.Collections.Generic;
    using System.Linq;

    using Quatania.CADFactoryMgd;
    using Quatania.CADInterfaceMgd;
    using Quatania.CDBIM_Materials;
    using Quatania.CDBIM_Objects;
    using Quatania.CDTranslatorMgd;
    using Quatania.GenericDatoMgd;
    using Quatania.ProjectManager;
    using System.Security.AccessControl;


    public class SignManager
    {
        /// <summary>
        /// Translator handed to Objects3D in DefineHorizontalSign; the public creators take their
        /// own diz parameter for error messages, which hides this field inside them.
        /// </summary>
        Quatania.CDTranslatorMgd.IDizionarioMgd diz;
        /// <summary>
        /// White paint given to horizontal objects flagged isBianco; when null, those objects get
        /// no material at all rather than the yellow one.
        /// </summary>
        CDMaterial verniceB;
        /// <summary>
        /// Yellow paint for non-white horizontal objects; when null, no material is assigned.
        /// </summary>
        CDMaterial verniceG;
        /// <summary>
        /// Resource catalogue, assigned only by Init, so it stays null if Init was not called or
        /// the resource folder is missing.
        /// </summary>
        SignResources sr;

        #region Propriety_Lists
        /// <summary>
        /// This class never adds to these horizontal lists; it only sums their counts in
        /// GetSignsTotalCount.
        /// </summary>
        public List<IPolylineIDMgd> PolyH
        { get; } = new List<IPolylineIDMgd>();
        public List<IEntityIDMgd> SolidH
        { get; } = new List<IEntityIDMgd>();
        public List<IBlockRefIDMgd> BlkH
        { get; } = new List<IBlockRefIDMgd>();
        public List<IEntityIDMgd> TxtH
        { get; } = new List<IEntityIDMgd>();

        /// <summary>
        /// Vertical sign blocks grouped by resource type, each group keyed by a long. Init adds the
        /// inner dictionaries, and Create3DVertical indexes the IDENT_DIR_V entry directly, which
        /// throws if that key is absent.
        /// </summary>
        public Dictionary<SignResources.RES_TYPE, Dictionary<long, IBlockRefIDMgd>> BlkV
        { get; } = new Dictionary<SignResources.RES_TYPE, Dictionary<long, IBlockRefIDMgd>>();

        // Simboli
        public List<IEntityIDMgd> ImageSimbols
        { get; } = new List<IEntityIDMgd>();

        /// <summary>
        /// Counted in place of the PREAV_V dictionary whenever GetVerticalCount totals advance
        /// signs.
        /// </summary>
        public List<IEntityIDMgd> SolidPreavvisoBound
        { get; } = new List<IEntityIDMgd>();

        /// <summary>
        /// Supplementary header solids; Create3DVerticalPreavviso picks those whose CD-C_SEGPAV
        /// XData item 1 equals the advance sign's handle.
        /// </summary>
        public List<IEntityIDMgd> SolidPreavvisoIntegBound
        { get; } = new List<IEntityIDMgd>();

        /// <summary>
        /// Searched by ASCII handle in Create3DVertical to find the 2D pole a sign refers to; the
        /// setter lets the whole list be replaced.
        /// </summary>
        public List<IBlockRefIDMgd> BlkPali2D
        { get; set; } = new List<IBlockRefIDMgd>();
        #endregion

        #region Config_Horizontal
        /// <summary>
        /// Passed as the terrain layer argument to every horizontal drawing routine; empty by
        /// default.
        /// </summary>
        public string LayerDTM_H
        { get; set; } = "";

        /// <summary>
        /// Target layer for generated horizontal objects; CreateLayers adds it to the drawing.
        /// </summary>
        string layer_BIM_Horizontal = "BIM_HORIZONTAL_SIGNS";
        /// <summary>
        /// Passed unchanged to every horizontal CadUtility drawing call.
        /// </summary>
        double deltaZ = 0.01;

        /// <summary>
        /// These horizontal selection flags are not read anywhere in this class.
        /// </summary>
        public bool DrawH_Strip
        { get; set; }
        public bool DrawH_Iscr
        { get; set; }
        public bool DrawH_Simb
        { get; set; }
        public bool DrawH_Altro
        { get; set; }
        #endregion

        #region Config_Vertical
        /// <summary>
        /// Set only through SetVerticalSupport; Create3DVertical refuses to run while it is null.
        /// </summary>
        SignSupport VerticalSupport
        { get; set; }

        /// <summary>
        /// One SupportStory per 2D pole handle, kept across calls so a later sign on the same pole
        /// increments SignNumber. Nothing here clears it.
        /// </summary>
        List<SupportStory> supportStory = new List<SupportStory>();

        /// <summary>
        /// Terrain layer passed to DrawSignVertical and Segpav_CreatePoles.
        /// </summary>
        public string LayerDTM_V
        { get; set; } = "";

        /// <summary>
        /// These vertical selection flags are not read anywhere in this class.
        /// </summary>
        public bool DrawV_Per
        { get; set; }
        public bool DrawV_Pre
        { get; set; }
        public bool DrawV_Div
        { get; set; }
        public bool DrawV_Obb
        { get; set; }
        public bool DrawV_Alb
        { get; set; }
        public bool DrawV_Uti
        { get; set; }
        public bool DrawV_UsoC
        { get; set; }
        public bool DrawV_VarC
        { get; set; }
        public bool DrawV_Temp
        { get; set; }
        public bool DrawV_Comp
        { get; set; }
        public bool DrawV_Dir
        { get; set; }
        public bool DrawV_Ide
        { get; set; }
        public bool DrawV_Int
        { get; set; }
        public bool DrawV_Pav
        { get; set; }

        /// <summary>
        /// This and the next two values are passed in order to Segpav_CreatePoles for advance
        /// signs.
        /// </summary>
        public double Segpav_HL
        { get; set; } = 1.6; //metri

        public double Segpav_WS
        { get; set; } = 1.2; //metri

        public double Segpav_IS
        { get; set; } = 1; // metri

        /// <summary>
        /// This and the next two names are not used inside this class, apart from SignAssemblyType.
        /// </summary>
        public static string LayerHorizontal2D
        { get; } = "CD-SEGNALI-H";

        public static string LayerVerticalPolyTxt
        { get; } = "CD-TXTEXP";

        /// <summary>
        /// Assembly type stamped on bracket parts of supplementary headers together with the sign's
        /// GUID.
        /// </summary>
        public static string SignAssemblyType
        { get; } = "SIGNALASSEMBLY";

        public static List<string> LayersVerticalSign2D
        { get; } = new List<string> { "BIANCO", "BIANCO-TRASP", "GIALLO", "VERDE", "BLUE", "MARRONE" };
        #endregion

        /// <summary>
        /// Accumulates messages from every failed creation across calls; nothing in this class
        /// clears it.
        /// </summary>
        public List<string> Errors { get; set; } = new List<string>();

        /// <summary>
        /// Only stores the translator and paints; resources are loaded later by Init.
        /// </summary>
        public SignManager(Quatania.CDTranslatorMgd.IDizionarioMgd _diz, CDMaterial bianco, CDMaterial giallo)
        {
            diz = _diz;
            verniceB = bianco;
            verniceG = giallo;
        }

        /// <summary>
        /// Returns 0 without touching sr or BlkV when the folder is missing; otherwise returns
        /// sr.Load()'s result and fills BlkV regardless of that result. A second successful call
        /// throws, because Dictionary.Add rejects the keys already present.
        /// </summary>
        public int Init()
        {
            // Inizializza percorsi
            string path = Quatania.ProjectManager.CDProjectManager.Utils().GetCDPath();
            // The subfolder is appended with no separator of its own, so the result is correct
            // only when GetCDPath's value already ends in one.
            path += "Road signs\\";
            if (!Directory.Exists(path))
            {
                return 0;
            }
            sr = new SignResources(path);
            int res = sr.Load();

            // Sixteen empty groups, one per vertical resource type, so GetVerticalCount and
            // Create3DVertical can index them without checking.
            BlkV.Add(SignResources.RES_TYPE.PERICOLO_V, new Dictionary<long, IBlockRefIDMgd>());
            BlkV.Add(SignResources.RES_TYPE.PRECEDENZA_V, new Dictionary<long, IBlockRefIDMgd>());
            BlkV.Add(SignResources.RES_TYPE.DIVIETO_V, new Dictionary<long, IBlockRefIDMgd>());
            BlkV.Add(SignResources.RES_TYPE.OBBLIGO_V, new Dictionary<long, IBlockRefIDMgd>());
            BlkV.Add(SignResources.RES_TYPE.ALBERGHIERO_V, new Dictionary<long, IBlockRefIDMgd>());
            BlkV.Add(SignResources.RES_TYPE.UTILI_V, new Dictionary<long, IBlockRefIDMgd>());
            BlkV.Add(SignResources.RES_TYPE.USOCORSIE_V, new Dictionary<long, IBlockRefIDMgd>());
            BlkV.Add(SignResources.RES_TYPE.VARCORSIE_V, new Dictionary<long, IBlockRefIDMgd>());
            BlkV.Add(SignResources.RES_TYPE.TEMP_V, new Dictionary<long, IBlockRefIDMgd>());
            BlkV.Add(SignResources.RES_TYPE.COMP_V, new Dictionary<long, IBlockRefIDMgd>());
            BlkV.Add(SignResources.RES_TYPE.DIREZIONE_V, new Dictionary<long, IBlockRefIDMgd>());
            BlkV.Add(SignResources.RES_TYPE.IDENT_V, new Dictionary<long, IBlockRefIDMgd>());
            BlkV.Add(SignResources.RES_TYPE.IDENT_DIR_V, new Dictionary<long, IBlockRefIDMgd>());
            BlkV.Add(SignResources.RES_TYPE.INTEG_V, new Dictionary<long, IBlockRefIDMgd>());
            BlkV.Add(SignResources.RES_TYPE.PREAV_V, new Dictionary<long, IBlockRefIDMgd>());
            BlkV.Add(SignResources.RES_TYPE.PREAV_FRECCE_V, new Dictionary<long, IBlockRefIDMgd>());
            return res;
        }

        /// <summary>
        /// Delegates to the catalogue, so it needs a successful Init first.
        /// </summary>
        public bool IsBlockResource(string blockName, SignResources.RES_TYPE resType)
        {
            return sr.Find(blockName, resType);
        }

        /// <summary>
        /// The text is lower-cased before the lookup, so a match depends on Iscrizioni holding
        /// lower-case entries; a null text throws.
        /// </summary>
        public bool IsBlockIscrizione(string text)
        {
            if (sr.Iscrizioni.Contains(text.ToLower()))
            {
                return true;
            }
            return false;
        }

        #region Propriety_Funcs
        /// <summary>
        /// Horizontal list counts plus the full vertical total (type NONE).
        /// </summary>
        public int GetSignsTotalCount()
        {
            return this.PolyH.Count + SolidH.Count + BlkH.Count + TxtH.Count + this.GetVerticalCount();
        }

        /// <summary>
        /// NONE sums every BlkV group except IDENT_DIR_V and PREAV_V, then adds
        /// SolidPreavvisoBound. For example, PERICOLO 3, IDENT_DIR 2, PREAV 4 and one bound gives 3
        /// + 1 = 4. PREAV_V returns the bound count, any other present key returns its group size,
        /// and an absent key returns 0.
        /// </summary>
        public int GetVerticalCount(SignResources.RES_TYPE _type = SignResources.RES_TYPE.NONE)
        {
            int count = 0;
            if (_type == SignResources.RES_TYPE.NONE)
            {
                foreach (SignResources.RES_TYPE key in BlkV.Keys)
                {
                    if (key != SignResources.RES_TYPE.IDENT_DIR_V &&
                        key != SignResources.RES_TYPE.PREAV_V)
                    {
                        count += BlkV[key].Count;
                    }
                }
                count += SolidPreavvisoBound.Count;
            }
            else if (_type == SignResources.RES_TYPE.PREAV_V)
            {
                count = SolidPreavvisoBound.Count;
            }
            else if (BlkV.ContainsKey(_type))
            {
                count = BlkV[_type].Count;
            }
            return count;
        }
        #endregion

        /// <summary>
        /// Exposes the support catalogue whose indexes SetVerticalSupport expects.
        /// </summary>
        public List<SignSupport> GetSupporti()
        {
            return sr.Supporti;
        }

        /// <summary>
        /// An index outside 0..Count-1 is silently ignored and the previous support is kept; with 3
        /// supports, idx 3 or -1 changes nothing.
        /// </summary>
        public void SetVerticalSupport(int idx)
        {
            if (idx >= 0 && idx < sr.Supporti.Count)
            {
                VerticalSupport = sr.Supporti[idx];
            }
        }

        // FUNZIONI CAD

        public void CreateLayers()
        {
            // Adds the BIM horizontal layer with null for both optional arguments.
            var tabUtils = CADFactory.GetTableUtils();

            ILayerIDMgd layer = null;
            tabUtils.AddLayer(out layer, layer_BIM_Horizontal, null, null);
        }

        // FUNZIONI 3D - ORIZZONTALI
        public int Create3DStrip(IPolylineIDMgd pol, IDizionarioMgd diz)
        {
            // Converts a marking polyline into 3D strip pieces, dashed according to its linetype,
            // and registers each piece.
            int res = 0;

            // Lista con i ref degli oggetti 2d creati
            List<IEntityIDMgd> outEnt = null;
            List<double> outLen = null;

            string hdl = "";
            pol.GetAsciiHandle(ref hdl);

            // Recupero tipo linea e spessore della polilinea
            CADDatoArrayMgd propertyList = new CADDatoArrayMgd();
            // These follow DXF group codes: 6 is the linetype name and 40 the width, read back in
            // the same order.
            propertyList.Add(6);
            propertyList.Add(40);
            pol.GetDato(propertyList);
            string cadStyle = propertyList[0].GetStringa();
            double width = propertyList[1].GetDouble();
            // A zero width becomes 0.1 so the strip still has a size.
            if (width == 0) width = 0.1;

            // The linetype name, compared upper-case, selects the two pattern lengths. CONTINUOUS
            // or BYLAYER passes 0,0 for an unbroken strip, and DISCONTINUA-B passes 3.0 and 4.5.
            // An unrecognised name makes no call, so res stays 0 and the check below reports it.
            if (cadStyle.ToUpper() == "CONTINUOUS" || cadStyle.ToUpper() == "BYLAYER")
                res = CadUtility.DrawSignStrips(out outEnt, out outLen, pol, 0.0, 0.0, width, this.LayerDTM_H, this.layer_BIM_Horizontal, deltaZ);
            else if (cadStyle.ToUpper() == "DISCONTINUA-A")
                res = CadUtility.DrawSignStrips(out outEnt, out outLen, pol, 4.5, 7.5, width, this.LayerDTM_H, this.layer_BIM_Horizontal, deltaZ);
            else if (cadStyle.ToUpper() == "DISCONTINUA-B")
                res = CadUtility.DrawSignStrips(out outEnt, out outLen, pol, 3.0, 4.5, width, this.LayerDTM_H, this.layer_BIM_Horizontal, deltaZ);
            else if (cadStyle.ToUpper() == "DISCONTINUA-C-E")
                res = CadUtility.DrawSignStrips(out outEnt, out outLen, pol, 3.0, 3.0, width, this.LayerDTM_H, this.layer_BIM_Horizontal, deltaZ);
            else if (cadStyle.ToUpper() == "DISCONTINUA-D")
                res = CadUtility.DrawSignStrips(out outEnt, out outLen, pol, 4.5, 1.5, width, this.LayerDTM_H, this.layer_BIM_Horizontal, deltaZ);
            else if (cadStyle.ToUpper() == "DISCONTINUA-F")
                res = CadUtility.DrawSignStrips(out outEnt, out outLen, pol, 1.0, 1.0, width, this.LayerDTM_H, this.layer_BIM_Horizontal, deltaZ);
            else if (cadStyle.ToUpper() == "DISCONTINUA-G")
                res = CadUtility.DrawSignStrips(out outEnt, out outLen, pol, 1.0, 1.5, width, this.LayerDTM_H, this.layer_BIM_Horizontal, deltaZ);
            else if (cadStyle.ToUpper() == "DISCONTINUA-H")
                res = CadUtility.DrawSignStrips(out outEnt, out outLen, pol, 4.5, 3.0, width, this.LayerDTM_H, this.layer_BIM_Horizontal, deltaZ);

            // res == 0 short-circuits before outEnt is touched, so a skipped draw with null
            // outputs is still safe here. The counts must match because each piece is paired with
            // its length by index.
            if (res == 0 || outEnt.Count == 0 || outEnt.Count != outLen.Count)    
            {
                this.Errors.Add(diz.TrMsg("Problemi nella creazione della striscia longitudinale ") + hdl);
                // Colours the source polyline with index 1 so the failed one can be found in the
                // drawing.
                pol.SetColor(1);
                return 0;
            }

            // Each piece is defined separately; a failure sets res to 0 and logs it but the loop
            // continues, so the other pieces stay defined.
            for (int i = 0; i < outEnt.Count; i++)
            {
                string ret = DefineHorizontalSign(outEnt[i], outLen[i], true, true);
                if (ret != "")
                {
                    res = 0;
                    this.Errors.Add(ret);
                }
            }

            return res;
        }

        /// <summary>
        /// Draws a filled marking solid in 3D and registers it as a white symbol marking of length
        /// 0.
        /// </summary>
        public int Create3DSolid(IEntityIDMgd solid, IDizionarioMgd diz)
        {
            IEntityIDMgd outEnt = null;
            int res = 0;

            string hdl = "";
            solid.GetAsciiHandle(ref hdl);

            res = CadUtility.DrawSignSolid(out outEnt, solid, this.LayerDTM_H, this.layer_BIM_Horizontal, deltaZ);

            if (res == 0 || outEnt == null)
            {
                this.Errors.Add(diz.TrMsg("Problemi nella creazione del segnale ") + hdl);
                return 0;
            }

            string ret = DefineHorizontalSign(outEnt, 0, false, true);
            if (ret != "")
            {
                res = 0;
                this.Errors.Add(ret);
            }
            
            // res is 0 if the draw failed or the definition returned an error.
            return res;
        }
        // Riguarda simboli particolari del pittogramma
        public int Create3DSimbolo(IBlockRefIDMgd blk, IDizionarioMgd diz)
        {
            IEntityIDMgd outEnt = null;
            int res = 0;

            // Four named pictograms have a dedicated "<name>_3d" DWG under SIMBOLI_H, for example
            // 442A_P becomes 442a_p_3d; all other blocks are drawn from their own geometry with a
            // null path. If the dedicated file is not found, no draw happens, res stays 0 and the
            // error below is logged.
            string blkName = CadUtility.GetBlockName(blk);
            string blkNameL = blkName.ToLower();
            if (blkNameL == "442b" || blkNameL == "443" || blkNameL == "442a_g" || blkNameL == "442a_p")
            {
                string path = sr.GetResourcePath(blkNameL + "_3d", SignResources.RES_TYPE.SIMBOLI_H, SignResources.RES_EXT.DWG);
                if (path != "")
                {
                    res = CadUtility.DrawSignSimbolo(out outEnt, blk, this.LayerDTM_H, this.layer_BIM_Horizontal, deltaZ, path);
                }
            }
            else res = CadUtility.DrawSignSimbolo(out outEnt, blk, this.LayerDTM_H, this.layer_BIM_Horizontal, deltaZ, null);

            if (res == 0 || outEnt == null)
            {
                this.Errors.Add(diz.TrMsg("Problemi nella creazione del simbolo " + blkName));
                return 0;
            }

            // Only 442b is painted yellow; every other symbol is white.
            bool isBianco = true;
            if (blkNameL == "442b")
            {
                isBianco = false;
            }

            string ret = DefineHorizontalSign(outEnt, 0, false, isBianco);
            if (ret != "")
            {
                res = 0;
                this.Errors.Add(ret);
            }

            return res;
        }
        // Riguarda testi / iscrizioni
        public int Create3DText(IEntityIDMgd txt, IDizionarioMgd diz)
        {
            IEntityIDMgd outEnt = null;
            IEntityUtilsMgd entUtils = CADFactory.GetEntityUtils();
            int res = 0;

            CADDatoArrayMgd propertyList = new CADDatoArrayMgd();
            string blkName = "";

            // DXF group codes: 1 text string, 40 height, 50 rotation, 10 insertion point, read
            // back by index 0..3.
            propertyList.Add(1);
            propertyList.Add(40);
            propertyList.Add(50);
            propertyList.Add(10);
            txt.GetDato(propertyList);

            // Blocco definito dal testo e dalla sua altezza (4 o 6)
            if (propertyList[1].GetDouble() == 4.0)
            {
                blkName = (propertyList[0].GetStringa()).ToLower() + "_g_3d";
            }
            else blkName = (propertyList[0].GetStringa()).ToLower() + "_p_3d";

            string path = sr.GetResourcePath(blkName, SignResources.RES_TYPE.SIMBOLI_H, SignResources.RES_EXT.DWG);
            // When no resource exists the method returns 0 without adding to Errors.
            if (path != "")
            {
                IBlockRefIDMgd parentBlk = null;
                CADDatoArrayMgd datoArrayBlk = new CADDatoArrayMgd();
                // A temporary block reference is placed at the text's point and rotation so
                // DrawSignSimbolo can work from a block like the other symbols.
                datoArrayBlk.Add(10, propertyList[3].GetPunto());
                datoArrayBlk.Add(50, propertyList[2].GetDouble());
                res = entUtils.DrawBlockRef(out parentBlk, path, datoArrayBlk, null);

                // This overwrites the DrawBlockRef result, so only the 3D draw decides success.
                res = CadUtility.DrawSignSimbolo(out outEnt, parentBlk, this.LayerDTM_H, this.layer_BIM_Horizontal, deltaZ, null);
                // The temporary block is erased even if the 3D draw failed, leaving only the 3D
                // output in the drawing.
                entUtils.EraseEntity(parentBlk);

                if (res == 0 || outEnt == null)
                {
                    this.Errors.Add(diz.TrMsg("Problemi nella creazione dell'iscrizione " + propertyList[0].GetStringa()));
                    return 0;
                }

                // Inscriptions are yellow except "stop" (case-insensitive), which is white.
                bool isBianco = false;
                if (propertyList[0].GetStringa().ToLower() == "stop")
                {
                    isBianco = true;
                }

                string ret = DefineHorizontalSign(outEnt, 0, false, isBianco);
                if (ret != "")
                {
                    res = 0;    
                    this.Errors.Add(ret);
                }
            }

            return res;
        }

        /// <summary>
        /// Wraps one entity in a single-object Objects3D batch as a type 33 object and defines it.
        /// Returns the definition's error text, or "" on success, which is what callers test.
        /// </summary>
        string DefineHorizontalSign(IEntityIDMgd id, double len, bool isLine, bool isBianco)
        {
            string lyr = "";
            id.GetLayer(ref lyr);

            Objects3D objs3D = new Objects3D(this.diz);
            Obj3D obj = new Obj3D();
            obj.EntId = id;
            obj.Layer = lyr;
            obj.Length = len;
            obj.ObjType = 33; // segnaletica orizzontale
            obj.ObjTypeEnum = "SYMBOLMARKING";
            if (isLine)
            {
                obj.ObjTypeEnum = "LINEMARKING";
            }

            // The enum name is cleared when type 33 does not list it, so only a known subtype is
            // stored.
            List<string> enumT = CdObjectsManager.GetObjectEnumTypes(obj.ObjType);
            if (!enumT.Contains(obj.ObjTypeEnum))
            {
                obj.ObjTypeEnum = "";
            }

            // No cross-fallback: if the chosen paint is null the object keeps no material.
            if (isBianco && this.verniceB != null)
            {
                obj.Material = this.verniceB;
            }
            else if (!isBianco && this.verniceG != null)
            {
                obj.Material = this.verniceG;
            }

            objs3D.Objs3D.Add( obj );

            string error = "";
            // Success is any non-zero return; on 0 the error string filled by DefineObjects3D is
            // passed back.
            if (CadUtility.DefineObjects3D( objs3D, null, ref error, false) == 0)
            {
                return error;
            }

            return "";
        }

        // FUNZIONI 3D - VERTICALI

        public int Create3DVertical(SignResources.RES_TYPE resType, IBlockRefIDMgd blk, IDizionarioMgd diz)
        {
            int result = 0;

            // SetVerticalSupport must have succeeded before this is called.
            if (this.VerticalSupport == null)
            {
                this.Errors.Add(diz.TrMsg("Supporto verticale non valido!"));
                return 0;
            }

            SupportStory supportStory = null;
            CADDatoArrayMgd cadDatoArray = new CADDatoArrayMgd();

            // Height, text flag, text colour and horizontal percentage are read before checking
            // the path, so they come from the same name and type lookup.
            string blkName = CadUtility.GetBlockName(blk);
            string path = sr.GetResourcePath(blkName, resType, SignResources.RES_EXT.DWG);
            double height = sr.GetSignHeight(blkName, resType);
            bool hasTxt = sr.GetSignHasText(blkName, resType);
            int colorTxt = sr.GetSignTextColor(blkName, resType);
            double hzPct = sr.GetSignHzPct(blkName, resType);
            if (path == "")
            {
                this.Errors.Add(diz.TrMsg("Segnale 3D non trovato: ") + "\"" + blkName + '\"');
                return 0;
            }

            string palPath = this.VerticalSupport.PathPalo;
            // Only the pole DWG is required to exist; the bracket path is read but not checked.
            if (!File.Exists(this.VerticalSupport.PathPalo))
            {
                this.Errors.Add(diz.TrMsg("Supporto 3D non trovato: ") + "\n" + palPath + "\n");
                return 0;
            }

            string zancaPath = this.VerticalSupport.PathZanca;

            Point3DMgd pBase = new Point3DMgd();
            double pBaseRot = 0;

            string hdlPalo = "";
            var dat = new CADDatoArrayMgd();
            // Item 1 of the sign's CD-C_SEGNALI XData holds the handle of its 2D pole; with fewer
            // than two items the sign is treated as free-standing.
            blk.GetXData("CD-C_SEGNALI", dat);
            if (dat.GetCount() > 1)
            {
                hdlPalo = dat[1].GetStringa();
            }
            bool isPalofound = false;

            // Ricerca del palo 2D in memoria
            if (hdlPalo != "")
            {
                // Linear search of BlkPali2D by handle. On a match the base point and rotation
                // come from the pole (codes 10 and 50), and the pole's story is reused with
                // SignNumber incremented, or created and stored for the first sign.
                foreach (IBlockRefIDMgd blk2d in this.BlkPali2D)
                {
                    string hdl = "";
                    blk2d.GetAsciiHandle(ref hdl);
                    if (hdl == hdlPalo)
                    {
                        cadDatoArray = new CADDatoArrayMgd();
                        cadDatoArray.Add(10);
                        cadDatoArray.Add(50);
                        blk2d.GetDato(cadDatoArray);
                        pBase = cadDatoArray[0].GetPunto();
                        pBaseRot = cadDatoArray[1].GetDouble();

                        // Ricerca della storia del palo 2D
                        supportStory = this.supportStory.FirstOrDefault(t => t.HandlePalo2d == hdlPalo);
                        if (supportStory == null)
                        {
                            supportStory = new SupportStory(hdlPalo);
                            this.supportStory.Add(supportStory);
                        }
                        else
                        {
                            supportStory.SignNumber++;
                        }

                        isPalofound = true;
                        break;
                    }
                }
            }
            else
            {
                // With no pole handle, the story is a fresh one that is not stored in
                // supportStory.
                supportStory = new SupportStory("");
            }
            Point3DMgd pInsert = new Point3DMgd();
            cadDatoArray = new CADDatoArrayMgd();
            cadDatoArray.Add(10);
            cadDatoArray.Add(50);
            blk.GetDato(cadDatoArray);

            // The insertion point always comes from the sign block itself, even when the base
            // comes from a pole.
            pInsert = cadDatoArray[0].GetPunto();

            // A handle with no matching pole falls back to a free-standing sign: fresh unstored
            // story, with base point and rotation taken from the sign block.
            if (!isPalofound)
            {
                supportStory = new SupportStory("");
                pBase = cadDatoArray[0].GetPunto();
                pBaseRot = cadDatoArray[1].GetDouble();
            }

            // Create 3D text objects if needed
            List<IEntityIDMgd> outTxt = null;
            if (hasTxt)
            {
                double offsetZ = 0.0;
                // Supplementary (INTEG_V) panels raise their text by the sign height.
                if (resType == SignResources.RES_TYPE.INTEG_V)
                {
                    offsetZ = height;
                }
                Point3DMgd pmin = null;
                Point3DMgd pmax = null;
                blk.GetGeomExtents(out pmin, out pmax);
                // Text meshes are built over the sign block's extents, relative to its insertion
                // point and the base rotation.
                CadUtility.CreateLocalVerticalTextMesh(out outTxt, pmin, pmax, pInsert, pBaseRot, isPalofound, offsetZ);
                
                // Lock CAD
                CADFactory.GetGeneralUtils().LockCurDoc(true);
                
                // Colour 256 leaves the generated colour untouched. The document stays locked for
                // the whole recolouring and panel-definition loop.
                foreach (IEntityIDMgd txt in outTxt)
                {
                    if (colorTxt != 256)
                    {
                        txt.SetColor(colorTxt);
                    }
                    CadUtility.DefineVerticalPanel("BIM_SIGN", txt, diz, "");
                }

                // Unlock CAD
                CADFactory.GetGeneralUtils().LockCurDoc(false);
            }

            // Define flags for direction signs 
            IEntityIDMgd idLay = null;
            string simFile = "";
            // Direction signs get a symbol file taken from an identification block or image lying
            // inside the sign's extents.
            if (resType == SignResources.RES_TYPE.DIREZIONE_V)
            {
                string hdl = "";
                blk.GetAsciiHandle(ref hdl);

                // Containment test: the candidate's extents must lie within the sign's extents on
                // both axes. For example, a sign spanning x 0..10, y 0..4 contains a block at x
                // 2..5, y 1..3. There is no break, so the last match wins.
                foreach (IBlockRefIDMgd lb in this.BlkV[SignResources.RES_TYPE.IDENT_DIR_V].Values)
                {
                    CADDatoArrayMgd dat2 = new CADDatoArrayMgd();
                    lb.GetXData("CD-C_SEGDIR", dat2);
                    if (dat2.GetCount() > 0)
                    {
                        Point3DMgd pminL = null;
                        Point3DMgd pmaxL = null;
                        Point3DMgd pmin = null;
                        Point3DMgd pmax = null;
                        blk.GetGeomExtents(out pminL, out pmaxL);
                        lb.GetGeomExtents(out pmin, out pmax);
                        if ( (pmin.x >= pminL.x) && (pminL.y <= pmin.y) && (pmaxL.x >= pmax.x) && (pmaxL.y >= pmax.y) )
                        {
                            idLay = lb;
                            IBlockRefIDMgd lbb = idLay as IBlockRefIDMgd;
                            // The path is lower-cased first so the case-sensitive Replace finds
                            // ".dwg"; for example, ".../a1.dwg" becomes ".../a1_sim.dwg".
                            simFile = sr.GetResourcePath(CadUtility.GetBlockName(lbb), SignResources.RES_TYPE.IDENT_DIR_V, SignResources.RES_EXT.DWG).ToLower();
                            simFile = simFile.Replace(".dwg", "_sim.dwg");
                        }
                    }
                }

                // Scanned after the blocks, so an image inside the sign overrides any block match.
                // Code 10213 supplies the image name, which maps to a BMP under IDENT_DIR_V.
                foreach (IEntityIDMgd lb in this.ImageSimbols)
                {
                    Point3DMgd pminL = null;
                    Point3DMgd pmaxL = null;
                    Point3DMgd pmin = null;
                    Point3DMgd pmax = null;
                    blk.GetGeomExtents(out pminL, out pmaxL);
                    lb.GetGeomExtents(out pmin, out pmax);
                    if ((pmin.x >= pminL.x) && (pminL.y <= pmin.y) && (pmaxL.x >= pmax.x) && (pmaxL.y >= pmax.y))
                    {
                        CADDatoArrayMgd dato = new CADDatoArrayMgd();
                        dato.Add(10213);
                        lb.GetDato(dato);
                        string name = dato[0].GetStringa();
                        simFile = sr.GetResourcePath(name, SignResources.RES_TYPE.IDENT_DIR_V, SignResources.RES_EXT.BMP).ToLower();
                        idLay = lb;
                    }
                }
            }



            // The drawing routine's result is returned as is; nothing is added to Errors here on
            // failure.
            result = CadUtility.DrawSignVertical(pBase, pBaseRot, LayerDTM_V, path, height, hzPct, outTxt, VerticalSupport, supportStory, idLay, simFile, pInsert);
            
            return result;
        }

        /// <summary>
        /// Builds a complete advance direction sign (poles, main panel, pictograms, images, header
        /// backgrounds and texts, supplementary headers with brackets) from its bounding entity.
        /// </summary>
        public int Create3DVerticalPreavviso(IEntityIDMgd bound, IDizionarioMgd diz)
        {
            // A null bound returns 0 without logging.
            if (bound == null)
            {
                return 0;
            }

            int result = 0;

            // A single GUID is passed to every part created below so they form one assembly.
            Guid guid = Guid.NewGuid();
            string sGuid = guid.ToString();

            // Recupero informazioni segnale
            string hdlPreavviso = "";
            bound.GetAsciiHandle(ref hdlPreavviso);

            Point3DMgd pmin = null;
            Point3DMgd pmax = null;
            // The bound's extents become the selection window for the sign's contents.
            bound.GetGeomExtents(out pmin, out pmax);

            // Ricerca elementi 
            IEntityUtilsMgd entUils = CADFactory.GetEntityUtils();
            IPolylineIDMgd polyBound = null;

            List<IBlockRefIDMgd> outBlkPittogram = new List<IBlockRefIDMgd>();
            List<IEntityIDMgd> outIusertextPitogram = new List<IEntityIDMgd>();
            List<IEntityIDMgd> outTextPittogram = new List<IEntityIDMgd>();
            List<IEntityIDMgd> outSolidPittogram = new List<IEntityIDMgd>();
            List<IEntityIDMgd> outSolidIntegrazione = new List<IEntityIDMgd>();
            CADDatoArrayMgd datoArray = new CADDatoArrayMgd();
            CADDatoArrayMgd cadDatoArray = null;

            // The -4 pairs wrap an OR: entities with CD-C_SEGPAV XData, or either of the two 5020
            // values "TEXT" and "IMAGE".
            cadDatoArray = new CADDatoArrayMgd();
            cadDatoArray.Add(-4, "<or");
            cadDatoArray.Add(1001, "CD-C_SEGPAV");
            cadDatoArray.Add(5020, "TEXT");
            cadDatoArray.Add(5020, "IMAGE");
            cadDatoArray.Add(-4, "or>");

            // Window ("_w") selection between the bound's extents, filtered as above; a 0 result
            // aborts with an error.
            result = entUils.SSGetEntity(datoArray, "_w", new CADDatoArrayMgd(0, pmin), pmax, cadDatoArray, 10003);
            if (result == 0)
            {
                this.Errors.Add(diz.TrMsg("Segnali di preavviso: errore nella ricerca dei segnali"));
                return result;
            }

            // Sorts what was found. A polyline whose XData item 1 is POLYLINE_BOUND becomes the
            // frame outline, with the last one winning and none leaving it null. Block references
            // become pictograms. Graphical types 10033, 10025 and 10026 go to the image, text and
            // background lists; solids marked SOLID_BOUND are left out.
            for (int i = 0; i < datoArray.Count; i++)
            {
                IEntityIDMgd ent = datoArray[i].GetEntityID();
                if (ent is IPolylineIDMgd)
                {
                    CADDatoArrayMgd dataXData = new CADDatoArrayMgd();
                    ent.GetXData(dataXData);
                    string boundType = dataXData[1].GetStringa();
                    if (boundType == "POLYLINE_BOUND" )
                    {
                        polyBound = ent as IPolylineIDMgd;
                    }
                }
                else if (ent is IBlockRefIDMgd)
                {
                    outBlkPittogram.Add(ent as IBlockRefIDMgd);
                }
                else if (ent.GetGraphicalType() == 10033)
                {
                    outIusertextPitogram.Add(ent);
                }
                else if (ent.GetGraphicalType() == 10025)
                {
                    outTextPittogram.Add(ent);
                }
                else if (ent.GetGraphicalType() == 10026)
                {
                    CADDatoArrayMgd xData = new CADDatoArrayMgd();
                    ent.GetXData("CD-C_SEGPAV", xData);
                    if (xData.GetCount() > 1)
                    {
                        string stringa = xData[1].GetStringa();
                        if (stringa != "SOLID_BOUND")
                        {
                            outSolidPittogram.Add(ent);
                        }
                    }
                }
            }

            // Intestazione integrativa
            double lenIntgr = 0;
            // Collects this sign's supplementary headers and sums the length between points 10 and
            // 12 of each. For example, (0,0) to (3,4) adds 5. The total goes to
            // Segpav_CreatePoles.
            foreach (IEntityIDMgd solid in this.SolidPreavvisoIntegBound)
            {
                CADDatoArrayMgd dataXData = new CADDatoArrayMgd();
                solid.GetXData("CD-C_SEGPAV", dataXData);
                if (dataXData[1].GetStringa() == hdlPreavviso)
                {
                    outSolidIntegrazione.Add(solid);
                    CADDatoArrayMgd datoArr = new CADDatoArrayMgd();
                    datoArr.Add(10);
                    datoArr.Add(12);
                    solid.GetDato(datoArr);
                    Point3DMgd pmin2 = datoArr[0].GetPunto();
                    Point3DMgd pmax2 = datoArr[1].GetPunto();

                    lenIntgr += Math.Sqrt(Math.Pow(pmin2.x-pmax2.x, 2) + Math.Pow(pmin2.y-pmax2.y, 2));
                }
            }           
            // FINE intestazione integrativa es. "Uscita X"

            double zAltezzaPaline = 0;
            double zFrecceIndicazione = 0;
            double wPalinaRot = 0;
            Point3DMgd pTranslate = null;
            Point3DMgd pCentroPanno = null;
            Point3DMgd pNord = null;
            Point3DMgd pSud = null;

            // Creo la struttura di sostegno in root ad un palo 2D preesistente oppure ex-novo
            result = CadUtility.Segpav_CreatePoles(bound, this.sr.Supporti3DFolder, LayerDTM_V, Segpav_HL, Segpav_WS, Segpav_IS, lenIntgr, diz, sGuid, 
                out zAltezzaPaline, out zFrecceIndicazione, out wPalinaRot, out pNord, out pSud, out pTranslate, out pCentroPanno);
            if (result == 0)
            {
                this.Errors.Add(diz.TrMsg("Segnali di preavviso: errore nella creazione dei supporti del segnale -> ") + hdlPreavviso);
                return result;
            }

            // Creo il pannello principale del segnale
            IEntityIDMgd pannFront = null;
            IEntityIDMgd pannRetro = null;
            IEntityIDMgd prRetroPitt = null;
            // Front, back and pictogram-back panels come from the bound and the outline polyline
            // found above.
            result = CadUtility.Segpav_Create2DPanels_Frame(out pannFront, out pannRetro, out prRetroPitt, bound, polyBound, diz, sGuid);
            if (result == 0)
            {
                this.Errors.Add(diz.TrMsg("Segnali di preavviso: errore nella creazione del pannello principale del segnale -> ") + hdlPreavviso);
                return result;
            }

            // Orientazione e centratura
            CadUtility.Translation(pannFront, new Point3DMgd(-pCentroPanno.x, -pCentroPanno.y, 0));
            CadUtility.Rot90onXY(pannFront, wPalinaRot);
            CadUtility.Translation(pannFront, new Point3DMgd(pCentroPanno.x, pCentroPanno.y, pCentroPanno.z));
            CadUtility.Translation(pannRetro, new Point3DMgd(-pCentroPanno.x, -pCentroPanno.y, 0));
            CadUtility.Rot90onXY(pannRetro, wPalinaRot);
            CadUtility.Translation(pannRetro, new Point3DMgd(pCentroPanno.x, pCentroPanno.y, pCentroPanno.z));
            CadUtility.Translation(prRetroPitt, new Point3DMgd(-pCentroPanno.x, -pCentroPanno.y, 0.005));
            CadUtility.Rot90onXY(prRetroPitt, wPalinaRot);
            CadUtility.Translation(prRetroPitt, new Point3DMgd(pCentroPanno.x, pCentroPanno.y, pCentroPanno.z)); 
            // FINE Orientazione e centratura

            // Simboli del pitogramma e frecce
            foreach (IBlockRefIDMgd blk in outBlkPittogram)
            {
                string blkName = CadUtility.GetBlockName(blk);
                SignResources.RES_TYPE resType = sr.GetResType(blkName);
                string path = sr.GetResourcePath(blkName, resType, SignResources.RES_EXT.DWG);
                if (resType == SignResources.RES_TYPE.NONE || path == "")
                {
                    this.Errors.Add(diz.TrMsg("Segnali di preavviso: blocco non trovato -> ") + blkName);
                    continue;
                }

                // Codes 10 and 41 give the insertion point and the scale; the scale is taken from
                // the x component of the returned point.
                CADDatoArrayMgd dat = new CADDatoArrayMgd();
                dat.Add(10);
                dat.Add(41);
                blk.GetDato(dat);

                double sim2DScale = dat[1].GetPunto().x;
                // Non-arrow pictograms are scaled further by Scale_N_P. A 2D scale of 2 stays 2
                // for PREAV_FRECCE_V and becomes 2 × Scale_N_P otherwise.
                if (resType != SignResources.RES_TYPE.PREAV_FRECCE_V)
                {
                    sim2DScale = sim2DScale * SignResources.Scale_N_P;
                }

                result = CadUtility.Segpav_CreateInternalSign(path, dat[0].GetPunto(), sim2DScale, wPalinaRot, pCentroPanno, sGuid, false);
                if (result == 0)
                {
                    this.Errors.Add(diz.TrMsg("Segnali di preavviso: errore nella creazione del sub-segnale -> ") + blkName + diz.TrMsg( " del segnale -> ") + hdlPreavviso);
                    continue;
                }

                bool hasText = sr.GetSignHasText(blkName, resType);
                double height = sr.GetSignHeight(blkName, resType); 
                int colorTxt = sr.GetSignTextColor(blkName, resType);
                List<IEntityIDMgd> outTxt = null;

                if (hasText)
                {
                    double offsetZ = 0;
                    if (resType == SignResources.RES_TYPE.INTEG_V)
                    {
                        offsetZ = height;
                    }
                    blk.GetGeomExtents(out pmin, out pmax);
                    // Text meshes are built at the panel centre's XY with Z -0.015, then each is
                    // translated by pCentroPanno and defined as a panel in the sign's assembly.
                    CadUtility.CreateLocalVerticalTextMesh(out outTxt, pmin, pmax, new Point3DMgd(pCentroPanno.x, pCentroPanno.y, -0.015), wPalinaRot, false, offsetZ);

                    // Lock CAD
                    CADFactory.GetGeneralUtils().LockCurDoc(true);

                    foreach (IEntityIDMgd txt in outTxt)
                    {
                        if (colorTxt != 256)
                        {
                            txt.SetColor(colorTxt);
                        }
                        CadUtility.Translation(txt, pCentroPanno);
                        CadUtility.DefineVerticalPanel("BIM_SIGN", txt, diz, sGuid);
                    }

                    // Unlock CAD
                    CADFactory.GetGeneralUtils().LockCurDoc(false);
                }
            }
            // FINE Simboli del pitogramma e frecce

            // Simboli di identificazione in immagine
            foreach (IEntityIDMgd ilit in outIusertextPitogram)
            {
                CADDatoArrayMgd dat = new CADDatoArrayMgd();
                dat.Add(10213); // image name
                ilit.GetDato(dat);
                
                string name = dat[0].GetStringa();

                string path = sr.GetResourcePath(name, SignResources.RES_TYPE.IDENT_DIR_V, SignResources.RES_EXT.BMP).ToLower();
                if (!File.Exists(path))
                {
                    this.Errors.Add("Segnali di preavviso: file non trovato -> " + name);
                    continue;
                }

                CADDatoArrayMgd dato = new CADDatoArrayMgd();
                dato.Add(10);
                dato.Add(41);
                ilit.GetDato(dato);

                Point3DMgd ins = dato[0].GetPunto();
                Point3DMgd siz = dato[1].GetPunto();
                siz.z = siz.x;

                result = CadUtility.Segpav_CreateInternalSign(path, ins, siz.x, wPalinaRot, pCentroPanno, sGuid, true);
                if (result == 0)
                {
                    this.Errors.Add(diz.TrMsg("Segnali di preavviso: errore nella creazione del sub-segnale -> ") + name + diz.TrMsg(" del segnale -> ") + hdlPreavviso);
                    continue;
                }
            }

            // Sfondi intestazione
            foreach (IEntityIDMgd slidBack in outSolidPittogram)
            {
                IEntityIDMgd outSlidBack = null;
                result = CadUtility.Segpav_Create2DInternalSolidMesh(out outSlidBack, slidBack, diz, sGuid);

                if (result == 0)
                {
                    this.Errors.Add(diz.TrMsg("Segnali di preavviso: errore nella creazione degli sfondi delle intestazioni del segnale -> ")  + hdlPreavviso);
                    continue;
                }
  
                CadUtility.Translation(outSlidBack, new Point3DMgd(-pCentroPanno.x, -pCentroPanno.y, 0.013));
                CadUtility.Rot90onXY(outSlidBack, wPalinaRot);
                CadUtility.Translation(outSlidBack, pCentroPanno);
            }

            // Testi intestazione
            foreach (IEntityIDMgd textIntest in outTextPittogram)
            {
                List<IEntityIDMgd> outTxt = null;
                textIntest.GetGeomExtents(out pmin, out pmax);
                string layer = "";
                textIntest.GetLayer(ref layer);
                CadUtility.CreateLocalVerticalTextMesh(out outTxt, pmin, pmax, new Point3DMgd(pCentroPanno.x, pCentroPanno.y, -0.015), wPalinaRot, false, 0);

                // Lock CAD
                CADFactory.GetGeneralUtils().LockCurDoc(true);

                foreach (IEntityIDMgd txt in outTxt)
                {
                    int clrTxt = sr.GetVerticalColorFromLayer(layer);
                    txt.SetColor(clrTxt);
                    CadUtility.Translation(txt, pCentroPanno);
                    CadUtility.DefineVerticalPanel("BIM_SIGN", txt, diz, sGuid);
                }

                // Unlock CAD
                CADFactory.GetGeneralUtils().LockCurDoc(false);
            }

            // Intestazione integrativa es. "Uscita X"
            foreach (IEntityIDMgd solidInt in outSolidIntegrazione)
            {
                solidInt.GetGeomExtents(out pmin, out pmax);


                Point3DMgd pCentroPittog = new Point3DMgd();
                CADDatoArrayMgd datoArr = new CADDatoArrayMgd();
                datoArr.Add(10);
                datoArr.Add(11);
                datoArr.Add(12);
                datoArr.Add(13);
                solidInt.GetDato(datoArr);

                Point3DMgd PointA = datoArr[0].GetPunto();
                Point3DMgd PointB = datoArr[1].GetPunto();
                Point3DMgd PointC = datoArr[2].GetPunto();
                Point3DMgd PointD = datoArr[3].GetPunto();

                // For example, C(4,0) and D(6,0) give centre (5,0); with the panel centre at
                // (5,3,z=5), distCC is 3, so the header goes to Z 2. With A(4,1), distAC is 1, so
                // the brackets sit at Z 1.5.
                pCentroPittog.x = (PointC.x + PointD.x) / 2;
                pCentroPittog.y = (PointC.y + PointD.y) / 2;

                //Calcolo distnza 'C' da 'x'
                double distCC = Math.Sqrt(Math.Pow(pCentroPittog.x - pCentroPanno.x, 2) + Math.Pow(pCentroPittog.y - pCentroPanno.y, 2));

                //Calcolo distanza 'AC' altezza dello sfondo
                double distAC = Math.Sqrt(Math.Pow(PointA.x - PointC.x, 2) + Math.Pow(PointA.y - PointC.y, 2));

                IPolylineIDMgd lineInt = null;
                IEntityIDMgd textInt = null;

                // A second window selection inside the header finds its CD-C_SEGPAV outline
                // polyline (type 10022) and text (10025); the last of each found is kept.
                datoArray = new CADDatoArrayMgd();
                cadDatoArray = new CADDatoArrayMgd(1001, "CD-C_SEGPAV");
                cadDatoArray.Add(-4, "<or");
                cadDatoArray.Add(5020, "POLYLINE");
                cadDatoArray.Add(5020, "TEXT");
                cadDatoArray.Add(-4, "or>");
                result = entUils.SSGetEntity(datoArray, "_w", new CADDatoArrayMgd(0, pmin), pmax, cadDatoArray, 10001);

                foreach (object o in datoArray)
                {
                    IEntityIDMgd ent = ((CADDatoArrayMgd.CADDato)o).GetEntityID();
                    if (ent.GetGraphicalType() == 10022)
                    {
                        lineInt = ent as IPolylineIDMgd;
                    }
                    else if (ent.GetGraphicalType() == 10025)
                    {
                        textInt = ent;
                    }
                }

                // The outline polyline is required to build the header frame; without it the
                // method logs an error and returns, leaving any parts already built in place.
                if (lineInt != null)
                {
                    IEntityIDMgd pannFrontInt = null;
                    IEntityIDMgd pannRetroInt = null;
                    IEntityIDMgd prRetroPittInt = null;
                    result = CadUtility.Segpav_Create2DPanels_Frame(out pannFrontInt, out pannRetroInt, out prRetroPittInt, solidInt, lineInt, diz, sGuid);

                    if (result == 0)
                    {
                        this.Errors.Add(diz.TrMsg("Segnali di preavviso: errore nella creazione del pannello integrativo del segnale -> ") + hdlPreavviso);
                        return result;
                    }

                    // Orientazione e centratura
                    CadUtility.Translation(pannFrontInt, new Point3DMgd(-pCentroPittog.x, -pCentroPittog.y, 0));
                    CadUtility.Rot90onXY(pannFrontInt, wPalinaRot);
                    CadUtility.Translation(pannFrontInt, new Point3DMgd(pCentroPanno.x, pCentroPanno.y, pCentroPanno.z - distCC));

                    CadUtility.Translation(pannRetroInt, new Point3DMgd(-pCentroPittog.x, -pCentroPittog.y, 0));
                    CadUtility.Rot90onXY(pannRetroInt, wPalinaRot);
                    CadUtility.Translation(pannRetroInt, new Point3DMgd(pCentroPanno.x, pCentroPanno.y, pCentroPanno.z - distCC));

                    CadUtility.Translation(prRetroPittInt, new Point3DMgd(-pCentroPittog.x, -pCentroPittog.y, 0.005));
                    CadUtility.Rot90onXY(prRetroPittInt, wPalinaRot);
                    CadUtility.Translation(prRetroPittInt, new Point3DMgd(pCentroPanno.x, pCentroPanno.y, pCentroPanno.z - distCC));
                    // FINE Orientazione e centratura


                    // Creo staffa di sostegno dell'intestazione integrativa es. "Uscita X"

                    IBlockRefIDMgd staffFrontInt = null;
                    IBlockRefIDMgd staffRetroInt = null;
                    CADDatoArrayMgd dato = null;
                    string pathStaffFR = "";

                    // The bracket block depends on the poles: Z_60 when Segpav_CreatePoles
                    // returned no pSud, Z_90 otherwise.
                    if (pSud == null)
                    {
                        pathStaffFR = this.sr.Supporti3DFolder + "Z_60.dwg";
                    }
                    else
                    {
                        pathStaffFR = this.sr.Supporti3DFolder + "Z_90.dwg";
                    }
 

                    dato = new CADDatoArrayMgd();
                    // The bracket is inserted at the pNord pole point, halfway down the header,
                    // with the panel rotation.
                    dato.Add(10, new Point3DMgd(pNord.x, pNord.y, pCentroPanno.z - distCC - distAC / 2));
                    dato.Add(50, wPalinaRot);
                    entUils.DrawBlockRef(out staffFrontInt, pathStaffFR, dato, null);

                    if (staffFrontInt != null)
                    {
                        CADDatoArrayMgd enti= new CADDatoArrayMgd();
                        // Sub-entities are tagged with the assembly GUID before exploding, then
                        // the block reference is erased so only the tagged parts remain.
                        CadUtility.GetBlockSubEnts(staffFrontInt, enti);
                        CadUtility.SetObjects3DAssembly(enti, sGuid, SignAssemblyType);

                        staffFrontInt.Explode();
                        entUils.EraseEntity(staffFrontInt);
                    }

                    if (pSud != null)
                    {
                        // The same data array is reused with only the point changed, so the second
                        // bracket keeps the rotation.
                        dato[0].Set(new Point3DMgd(pSud.x, pSud.y, pCentroPanno.z - distCC - distAC / 2));
                        entUils.DrawBlockRef(out staffRetroInt, pathStaffFR, dato, null);

                        if (staffRetroInt != null)
                        {
                            CADDatoArrayMgd enti = new CADDatoArrayMgd();
                            CadUtility.GetBlockSubEnts(staffRetroInt, enti);
                            CadUtility.SetObjects3DAssembly(enti, sGuid, SignAssemblyType);

                            staffRetroInt.Explode();
                            entUils.EraseEntity(staffRetroInt);
                        }
                    }

                    // FINE sostegno 
                }
                // FINE Intestazione integrativa es. "Uscita X"


                else
                {
                    this.Errors.Add(diz.TrMsg("Segnali di preavviso: errore nella creazione del pannello integrativo del segnale -> ") + hdlPreavviso);
                    return result;
                }

                // The header text is built, coloured by its layer and placed the same way as the
                // main header texts.
                if (textInt != null)
                {
                    List<IEntityIDMgd> outTxt = null;
                    textInt.GetGeomExtents(out pmin, out pmax);
                    string layer = "";
                    textInt.GetLayer(ref layer);
                    CadUtility.CreateLocalVerticalTextMesh(out outTxt, pmin, pmax, new Point3DMgd(pCentroPanno.x, pCentroPanno.y, -0.015), wPalinaRot, false, 0);

                    // Lock CAD
                    CADFactory.GetGeneralUtils().LockCurDoc(true);

                    foreach (IEntityIDMgd txt in outTxt)
                    {
                        int clrTxt = sr.GetVerticalColorFromLayer(layer);
                        txt.SetColor(clrTxt);
                        CadUtility.Translation(txt, pCentroPanno);
                        CadUtility.DefineVerticalPanel("BIM_SIGN", txt, diz, sGuid);
                    }

                    // Unlock CAD
                    CADFactory.GetGeneralUtils().LockCurDoc(false);
                }
            }

            // Returns whatever result was last assigned. A failure logged in an earlier loop
            // iteration can still end in a non-zero return, while a failure in the last step
            // returns 0.
            return result;
        }
    }
}
