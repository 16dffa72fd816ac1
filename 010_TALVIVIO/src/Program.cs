/*
 * Static entry points for the BIM commands of a CAD host. Most commands follow the same chain:
 * fetch the translation dictionary, stop silently if the project manager is not initialized, then
 * often validate the object-type definitions with CheckIfcObjDefinition. They then load
 * classifications and materials from the folder given by GetScenarioFolder, prompt for selections
 * or show a form, and write the result through CadUtility or the CAD factory utilities. The spaces
 * command is the only stateful one: static fields keep one Program instance, its modeless form and
 * the activation type, so UpdateCDSpaces and ReStartCDSpace act on what CDSpaces started. Volume
 * calculation goes through functions imported from native modules, and several commands lock the
 * current document around edits and call liberaPtr on the alignment objects they load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using BIM_OBJ;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using Quatania.CDTranslatorMgd;
using System.Windows.Forms;
using System.Drawing;
using WaitWnd;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.ProjectManager;
using Quatania.CDBIM_Objects;
using System.Runtime.InteropServices.ComTypes;
using Quatania.CDBIM_Materials;
using Quatania.CDBIM_Classifications;
using Quatania.CDFoundationMix.Group;
using Quatania.CDEngineeringMix.Sezione;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.CDEngineeringMix;
using Quatania.CDGeometryMix;
using Quatania.CDFoundationMix;
using Quatania.GenericDatoMgd;
using Quatania.CDBIM_PQ_Set;

namespace TALVIVIO
{
    /// <summary>
    /// Mostly a holder for static command methods. Its only instance is created lazily by CDSpaces,
    /// and the instance fields exist only to carry the modeless spaces form.
    /// </summary>
    public class Program
    {
        #region variables
        /// <summary>
        /// Main window handle of the current process, captured by the constructor. StartCDSpaces
        /// uses it as the owner of the modeless spaces form and falls back to no owner when it is
        /// IntPtr.Zero.
        /// </summary>
        private static IntPtr _cadHwnd;
        /// <summary>
        /// The single instance created on the first CDSpaces call. UpdateCDSpaces, ReStartCDSpace
        /// and StartCDSpaces all reach the form through this field, even from the instance method.
        /// </summary>
        private static Program _bimSpacesCommand = null;
        /// <summary>
        /// Stored by StartCDSpaces on every call so that ReStartCDSpace can reopen the form in the
        /// same plan or non-plan mode.
        /// </summary>
        private static int _bimSpaceActivationType;
        /// <summary>
        /// The modeless spaces form. It stays null until StartCDSpaces gets past loading objects
        /// and secondary spaces. UpdateCDSpaces treats null as "nothing open".
        /// </summary>
        private FormSpaces _bimSpacesForm = null;
        #endregion


        #region external call
        /// <summary>
        /// Native imports with CharSet.Unicode and LPWStr marshalling, so each string crosses as a
        /// UTF-16 pointer. CDBimVol passes this function a mesh handle and the layer of the
        /// reference faces, and it treats a return of -1 as a failed mesh.
        /// </summary>
        [DllImport("pcvolvel.arx", CharSet = CharSet.Unicode)]
        public static extern int CalculateMeshDTMVolume([MarshalAs(UnmanagedType.LPWStr)] String handleMesh, [MarshalAs(UnmanagedType.LPWStr)] String layerDTM);

        /// <summary>
        /// Takes an entity handle, a DTM layer name and an integer option, all marshalled the same
        /// way as the other imports.
        /// </summary>
        [DllImport("cd_pdpro.arx", CharSet = CharSet.Unicode)]
        public static extern void Pol2dMod([MarshalAs(UnmanagedType.LPWStr)] String _handle, [MarshalAs(UnmanagedType.LPWStr)] String _layDTM, int _noptall);

        /// <summary>
        /// EntryPoint binds the managed name DtmPoly to the native export InternalDtmPoly, so the
        /// two names differ on purpose.
        /// </summary>
        [DllImport("cdpbdtmp.arx", EntryPoint = "InternalDtmPoly", CharSet = CharSet.Unicode)]
        public static extern void DtmPoly([MarshalAs(UnmanagedType.LPWStr)] String _handle, [MarshalAs(UnmanagedType.LPWStr)] String _layDtm);
        #endregion

        #region CDBIM_3DOBJ

        /// <summary>
        /// Loads the model elements, and the hydraulic networks in plan mode only. It then shows
        /// the project dialog and either builds 3D objects for the used sewer networks or deletes
        /// the objects the user checked. activationType 0 selects plan mode; any other value, for
        /// example 1 or -1, selects the non-plan path.
        /// </summary>
        public static void ProjectTo3DObj(int activationType)
        {
            // A missing dictionary ends the command before any window or message appears, because
            // every later message depends on diz.TrMsg.
            IDizionarioMgd diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("talvivio.dll");

            if (diz == null)
            {
                return;
            }

            // No message is shown here. The command simply does nothing when the project manager
            // is not initialized.
            if (!Quatania.ProjectManager.CDProjectManager.IsCDInizializzato())
            {
                return;
            }

            bool plano_planim = (activationType == 0) ? true : false;

            // The plan flag goes into the model constructor, so the same Model3D type loads
            // differently in the two modes.
            Model3D model = new Model3D(plano_planim);
            Hydraulics hydraulics = new Hydraulics();

            string errMsg = "";

            // The wait window covers alignment and element loading. It is closed before the first
            // message box or form, so it never stays over a dialog.
            WaitWnd.WaitWndFun wait = new WaitWnd.WaitWndFun(diz.TrMsg("Caricamento oggetti..."), WaitWnd.GIF_TYPE.GIF_BULBS,
                Color.AliceBlue, Color.Black);

            wait.Show();

            // Every alignment returned here holds a native pointer. The normal exit releases them
            // all with liberaPtr.
            var trac = CadUtility.GetAllAlignments(plano_planim);

            // Outside plan mode only the first alignment is attached to the model, as TracNotFull.
            // An empty list leaves the property untouched.
            if (!plano_planim && trac.Count > 0)
            {
                model.TracNotFull = trac[0];    
            }

            // model ------------
            int ret = CadUtility.LoadModel3DElements(ref model, ref errMsg);

            // hydraulics ----------
            int ret1 = 0;
            // ret1 keeps its initial 0 when not in plan mode, which affects the check that
            // follows.
            if (plano_planim)
            {
                ret1 = CadUtility.LoadHydraulics(ref hydraulics);   // only plan/planimetry

            }

            // Closed before the result check so that the error box below is not hidden behind the
            // wait window.
            wait.Close();

            // The command aborts only when both loads return 0. In plan mode, a model load of 0
            // with hydraulics of 1 still continues. Outside plan mode ret1 is always 0, so the
            // test reduces to ret == 0. The hydraulics text is appended to whatever errMsg the
            // model load left.
            if (ret == 0 && ret1 == 0)
            {
                errMsg += diz.TrMsg("\n\nProblemi nella lettura degli elementi idraulici.");
                MessageBox.Show(null, errMsg, "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return;
            }

            // The form receives the dictionary and the loaded model and networks. After an OK, its
            // DeleteObj3D flag decides between creating and deleting.
            FormProject3DObj form = new FormProject3DObj(diz, model, hydraulics);
            DialogResult dlgRes = form.ShowDialog();

            if (dlgRes== DialogResult.OK && !(form.DeleteObj3D))
            {
                // Create3D runs only on sewer networks flagged IsUsed. It runs before the creating
                // form opens, and that form also receives the alignment list.
                hydraulics.RetiSewer.Where(t => t.IsUsed).ToList().ForEach(t => t.Create3D());
                
                FormCreating3DObj form2 = new FormCreating3DObj (diz, model, hydraulics, trac);
                form2.ShowDialog();
            }
            else if (dlgRes == DialogResult.OK && form.DeleteObj3D) 
            {
                // Only an explicit Yes goes on to delete. No and Cancel both abort.
                if (MessageBox.Show(null, diz.TrMsg("Cancellare gli Ogetti 3D selezionati?"), "CIVIL Design",
                                   MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }               

                // Each checked entry is a key/value pair handed unchanged to
                // CadUtility.DeleteObj3D, one call per pair.
                foreach(var pair in form.BIMObj_Checked)
                {
                    CadUtility.DeleteObj3D(pair.Key,pair.Value);
                }
            }

            // Releases the native pointer of every alignment. This runs after creation, after
            // deletion, and when the dialog ends with anything other than OK.
            trac.ForEach(t => t.liberaPtr());
        }
        // ------------------------

        public static void ManageMaterials()
        {
            IDizionarioMgd diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("talvivio.dll");

            if (diz == null)
            {
                return;
            }
            if (!CDProjectManager.IsCDInizializzato())
            {
                return;
            }

            // The material manager is rooted at the scenario folder, which is relative to the CD
            // data path. A ShowMaterialsDialog result of 0 is the only case reported to the user.
            CDMaterialManager matMan = new CDMaterialManager(GetScenarioFolder());

            if (matMan.ShowMaterialsDialog() == 0)
            {
                MessageBox.Show(null, diz.TrMsg("Problemi nella gestione dei materiali!"), "CIVIL Design");
            }
        }
        // ----------


        public static void Define3DObj()            // Sola Definizione Oggetto 3D
        {
            // Same dictionary and initialization gate as the other commands. Both failures return
            // without a message.
            IDizionarioMgd diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("talvivio.dll");

            if (diz == null)
            {
                return;
            }

            if (!CDProjectManager.IsCDInizializzato())
            {
                return;
            }
           
            // CheckIfcObjDefinition shows its own stop message when it fails, so this return needs
            // none.
            if(!CheckIfcObjDefinition(diz))
            {     
                return;
            }

            // Classifications load before materials, and both come from the same scenario folder.
            // Either failure shows the manager's own error text and ends the command.
            CdClassificationManager clsMan = new CdClassificationManager(GetScenarioFolder());

            if (clsMan.LoadClassifications(true) == 0)
            {
                MessageBox.Show(null, clsMan.MsgErr, "CIVIL Design");
                return;
            }

            CDMaterialManager matMan = new CDMaterialManager(GetScenarioFolder());

            if (matMan.LoadMaterials() == 0)
            {
                MessageBox.Show(null, matMan.ErrMsg, "CIVIL Design");
                return;
            }

            // Empty container; LoadObjects3D fills it further down with the drawing's 3D objects
            // and their layers.
            Objects3D objs = new Objects3D(diz);
            string errMsg = "";

            bool layerOnly = false;

            string inStr = "";
            // Enter keeps the full selection. Only a return of 5100 combined with the text "p", in
            // any case, switches to partial mode. Any other non-positive return cancels. For
            // example, typing "P" gives 5100 and lowercases to "p", so layerOnly is set.
            int ret = CADFactory.GetGeneralUtils().GetString(0, diz.TrMsg("\nSelezione oggetti 3D: Tutti(INVIO) / Parziale(P):"), out inStr);
            if (ret <= 0 && ret != 5100)
            {
                return;
            }
           
            if (ret == 5100 && inStr.ToLower() == "p")
            {
                layerOnly = true;
            }

            // The animated wait cursor is used only for the full load. In partial mode the cursor
            // is left alone during loading.
            WaitWnd.AnimatedCursors wCur = new WaitWnd.AnimatedCursors();
         
            if (!layerOnly)
            {
                Cursor.Current = wCur.Create(WaitWnd.AnimatedCursors.CursorType.WAIT);
            }

            // A failed load shows the translated errMsg but does not stop the command. The style
            // form still opens with whatever objects were loaded.
            if (CadUtility.LoadObjects3D(ref objs, clsMan, matMan, ref errMsg, false, layerOnly, true) == 0)
            {
                if (!layerOnly)
                {
                    Cursor.Current = Cursors.Default;
                }

                MessageBox.Show(null, diz.TrMsg(errMsg), "CIVIL Design");
            }

            if (!layerOnly)
            {
                Cursor.Current = Cursors.Default;
            }           

            // -----------
            DefinitionStyleManager defManager = new DefinitionStyleManager();

            // Layer names gathered for the two strings "3D_" and "BIM_" feed the definition style
            // manager, together with the layers found on the loaded objects.
            defManager.Layer_3D = CadUtility.GetLayerList(new string[] { "3D_", "BIM_" }, true);           
            defManager.DrawLayers = objs.LayerList;

            // One entry per object that carries a CAD material. Several such objects on the same
            // layer add that layer more than once.
            defManager.CadMaterialLayers = objs.Objs3D.Where(t => t.HasCADMaterial).Select(t => t.Layer).ToList();

            // A read failure is reported, but the form still opens, with whatever styles the
            // manager holds.
            if (defManager.ReadDefinitionStyles(GetScenarioFolder()) == 0)
            {
                MessageBox.Show(null, diz.TrMsg("Errore nella lettura degli stili di definizione!"), "CIVIL Design");
            }

            FormGlobalDefinition form = new FormGlobalDefinition(diz, defManager, clsMan, matMan);
            // After OK, the form chooses between applying a saved style and starting a new
            // definition. Any other dialog result ends the command without defining anything.
            if (form.ShowDialog() == DialogResult.OK)
            {               
                if (form.GetUsaStile())
                {                   
                    string nomeStile = form.GetSelectedStyleName();

                    // The style is matched by exact StyleName. If no style has the selected name,
                    // the command ends without touching the objects.
                    DefinitionStyle def = defManager.Styles.FirstOrDefault(t => t.StyleName == nomeStile);

                    if (def == null)
                        return;

                    // Each object takes the first style element on the same layer. Objects whose
                    // layer has no element keep their current definition. The material is copied
                    // only when the element has one, while classification, type and user style
                    // name are always copied. For example, an element on "BIM_WALL" with a null
                    // material updates the type of a wall object but leaves its own material.
                    foreach (Obj3D obj in objs.Objs3D)
                    {
                        Obj3D style_Entity = def.Elements.FirstOrDefault(t => t.Layer == obj.Layer);

                        if (style_Entity != null)
                        {                          
                            obj.ClassificationElement = style_Entity.ClassificationElement;
                            obj.ClassificationName= style_Entity.ClassificationName;

                            if (style_Entity.Material != null)
                            {
                                obj.Material = style_Entity.Material;
                            }                           
                            obj.ObjType= style_Entity.ObjType;
                            obj.ObjTypeEnum= style_Entity.ObjTypeEnum;
                            obj.UserStyleName = style_Entity.UserStyleName;                                
                        }
                    }

                    // Writes the updated definitions back to the drawing entities. A zero result
                    // shows the translated error and ends the command.
                    if (CadUtility.DefineObjects3D(objs, clsMan, ref errMsg, false) == 0)
                    {
                        MessageBox.Show(null, diz.TrMsg(errMsg), "CIVIL Design");
                        return;
                    }
                }
                else                    // nuova Definizione:
                {                            
                    // The definition form edits the objects of objs in place. Only an OK leads to
                    // DefineObjects3D writing them.
                    FormDefine3DObj form1 = new FormDefine3DObj(diz, objs, clsMan, matMan);
                    if (form1.ShowDialog() == DialogResult.OK)
                    {                       
                        if (CadUtility.DefineObjects3D(objs, clsMan, ref errMsg, false) == 0)
                        {
                            MessageBox.Show(null, diz.TrMsg(errMsg), "CIVIL Design");
                        }
                    }
                }               
            }          
            // ----------------
        }
        // -------------


        public static void Define3DObjSingle(int activationType)            //Civil3dPlan&Section 
        {
            // Same gate as Define3DObj. Here the command works on one picked entity and can then
            // copy its definition onto further selected solids or meshes.
            IDizionarioMgd diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("talvivio.dll");

            if (diz == null)
            {
                return;
            }

            if (!CDProjectManager.IsCDInizializzato())
            {
                return;
            }

            if (!CheckIfcObjDefinition(diz))
            {          
                return;
            }

            CdClassificationManager clsMan = new CdClassificationManager(GetScenarioFolder());

            if (clsMan.LoadClassifications(true) == 0)
            {
                MessageBox.Show(null, clsMan.MsgErr, "CIVIL Design");
                return;
            }

            CDMaterialManager matMan = new CDMaterialManager(GetScenarioFolder());

            if (matMan.LoadMaterials() == 0)
            {
                MessageBox.Show(null, matMan.ErrMsg, "CIVIL Design");
                return;
            }

            // As in ProjectTo3DObj, only 0 means plan mode. The flag affects only which alignments
            // are loaded.
            bool plano_planim = (activationType == 0) ? true : false;

            IEntityUtilsMgd entUtils = CADFactory.GetEntityUtils();
            IEntityIDMgd id = null;

            Point3DMgd pt = new Point3DMgd();

            // A non-positive return means the pick was cancelled. A null id is checked separately
            // below, because a positive return alone is not relied on.
            if (entUtils.SelEntity(diz.TrMsg("Selezionare un solido 3D o una Mesh..."), out id, out pt) <= 0)
            {
                return;
            }

            if (id.IsNull())
            {
                return;
            }

            // Only the two graphical type codes tested below proceed. Any other entity ends in the
            // invalid-entity message.
            int type = id.GetGraphicalType();

            if (type == 10042 || type == 10044)
            {
                Objects3D singleObjs = new Objects3D(diz);             
                
                // An empty list of object type names means the type catalogue could not be read,
                // so the object cannot be defined.
                if (CdObjectsManager.GetObjectsNames().Count == 0)
                {
                    MessageBox.Show(null, diz.TrMsg("Errore nella lettura dei tipi di oggetto 3D!"), 
                                    "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The object is seeded with only the entity id. LoadObjects3D with isSingle set
                // reads back its current definition into the same Obj3D.
                Obj3D singleObj = new Obj3D();
                singleObj.EntId = id;
                singleObjs.Objs3D.Add(singleObj);

                //lettura oggetto correntemente definito:
                string errMsg = "";

                if (CadUtility.LoadObjects3D(ref singleObjs, clsMan, matMan, ref errMsg, isSingle: true) == 0)
                {
                    MessageBox.Show(null, diz.TrMsg(errMsg), "CIVIL Design");
                    return;
                }                
                // ------------

                var trac = CadUtility.GetAllAlignments(plano_planim);

                // The form edits singleObjs in place and is given the alignments so the object can
                // be tied to one of them.
                FormDefineSingle3DObj form = new FormDefineSingle3DObj (diz, singleObjs, clsMan, matMan, trac, true);

                if (form.ShowDialog() == DialogResult.OK)
                {                   
                    // The returned mode controls extension. Zero or less defines only the picked
                    // object. A positive value prompts for more entities and copies parts of the
                    // definition onto them.
                    int type2 = form.GetEstendiDefinizione();

                    if (type2 > 0)
                    {
                        // selezione di altri solidi 3d o mesh
                        CADDatoArrayMgd filter = new CADDatoArrayMgd();

                        // The "<or" and "or>" markers under code -4 group the two name tests, so
                        // an entity passes if its DXF name is either 3DSOLID or MESH.
                        filter.Add(-4, "<or");
                        filter.Add((int)CADDatoArrayMgd.DatoType.DXFNAME_CODE, "3DSOLID");
                        filter.Add((int)CADDatoArrayMgd.DatoType.DXFNAME_CODE, "MESH");
                        filter.Add(-4, "or>");

                        CADDatoArrayMgd selIds = new CADDatoArrayMgd();

                        CADFactory.GetGeneralUtils().Prompt(diz.TrMsg("\nSelezionare Solidi 3D o Mesh..."));

                        // Only a negative return aborts, and it releases the alignments first.
                        // Other results continue with whatever selIds holds.
                        if ( entUtils.SSGetEntity(selIds, null, null, null, filter, (int)CADDatoArrayMgd.MaxNum.LARGE) < 0)
                        {
                            trac.ForEach(t => t.liberaPtr());
                            return;
                        }             
                        
                        // Element 0 is the picked object, now holding the values edited in the
                        // form. Every copy below reads from it.
                        Obj3D srcObj = singleObjs.Objs3D[0];        
                        
                        foreach (CADDatoArrayMgd.CADDato d in selIds)
                        {
                            IEntityIDMgd id2 = d.GetEntityID();

                            // Skips the entity equal to the originally picked id, so the source is
                            // not loaded and added a second time.
                            if(id2 == id)
                            {
                                continue;
                            }

                            Objects3D otherObjs = new Objects3D(diz);

                            Obj3D otherObj = new Obj3D();
                            otherObj.EntId = id2;
                            otherObjs.Objs3D.Add(otherObj);

                            // Each extra entity is loaded on its own container with isSingle set.
                            // The return value is not checked, and element 0 is read back
                            // afterwards.
                            CadUtility.LoadObjects3D(ref otherObjs, clsMan, matMan, ref errMsg, isSingle: true);
                            otherObj = otherObjs.Objs3D[0];

                            // Modes 1 to 5 copy different subsets. Classification element, name
                            // and user style for 1, 2 and 4. CAD material flag and material for 1,
                            // 2 and 5. Object type for 1 and 3. All five apply the layer prefix
                            // rule. For example, mode 4 copies only the classification plus the
                            // layer handling.
                            if (type2 > 0 && type2 < 6)
                            {
                                if (type2 == 1 || type2 == 2 || type2 == 4)
                                {

                                    otherObj.ClassificationElement = srcObj.ClassificationElement;
                                    otherObj.ClassificationName = srcObj.ClassificationName;
                                    otherObj.UserStyleName = srcObj.UserStyleName;

                                }

                                // The entity's current layer decides the target layer. "Walls"
                                // becomes "BIM_Walls" and the entity is moved there, while
                                // "BIM_Walls" is kept as it is.
                                string layer = "";
                                id2.GetLayer(ref layer);

                                if(layer.StartsWith("BIM_"))
                                {
                                    otherObj.Layer = layer;                                   
                                }
                                else
                                {
                                    otherObj.Layer = "BIM_" + layer;
                                    id2.SetLayer(otherObj.Layer);   // DefineObjects3D moves only objects whose layer lacks the prefix
                                }

                                if (type2 == 1 || type2 == 2 || type2 == 5)
                                {
                                    otherObj.HasCADMaterial = srcObj.HasCADMaterial;
                                    otherObj.Material = srcObj.Material;
                                }

                                if (type2 == 1 || type2 == 3)
                                {
                                    otherObj.ObjType = srcObj.ObjType;
                                    otherObj.ObjTypeEnum = srcObj.ObjTypeEnum;                  
                                }                               
                            }
                            else if (type2 == 6)
                            {

                                // Mode 6 copies the alignment binding. With a named source
                                // alignment, its name and placement flag go to the target.
                                // Otherwise only the target's placement flag is cleared, and its
                                // own alignment name stays.
                                if (srcObj.NomeInteroTrac != "")
                                {
                                    otherObj.NomeInteroTrac = srcObj.NomeInteroTrac;
                                    otherObj.ExportLinearPlacement = srcObj.ExportLinearPlacement;
                                
                                }
                                else
                                {
                                    otherObj.ExportLinearPlacement = false;
                                }
                            }
                            else if (type2 == 7)
                            {                               
                                // Mode 7 touches only targets already bound to an alignment name.
                                // The search compares that name with the DESCRIZIONE attribute of
                                // every alignment and does not stop early, so the last match wins.
                                // The source placement flag is copied only if some alignment
                                // matches.
                                if (otherObj.NomeInteroTrac != "")
                                {

                                    ITracciato t1 = null;
                                    trac.ForEach(t =>{
                                                    DatoMgd dato = new DatoMgd();
                                                    t.getDato((int)CdCostanti.CDAttributo.DESCRIZIONE, dato);
                                                       if (dato.stringa == otherObj.NomeInteroTrac)
                                                       {
                                                           t1 = t;
                                                       }
                                                   });

                                    if (t1 != null)
                                    {
                                        otherObj.ExportLinearPlacement = srcObj.ExportLinearPlacement;
                                    }                                   
                                }                                
                            }

                            // Every target is added to the batch, including those whose mode is
                            // outside 1 to 7, which keep their loaded definition unchanged.
                            singleObjs.Objs3D.Add(otherObj);
                        }

                        // Shown once after the loop. It tells the user that the CAD material
                        // itself is not copied onto the extra objects and must be assigned by
                        // hand.
                        if(srcObj.HasCADMaterial)
                        {
                            MessageBox.Show(null, diz.TrMsg("Il materiale CAD dovrà essere assegnato successivamente dall'utente."), 
                                            "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }                       
                    }

                    // The document is locked only around DefineObjects3D, with alignment
                    // redefinition forced. The unlock comes before the result check, so a failure
                    // still releases the lock.
                    CADFactory.GetGeneralUtils().LockCurDoc(true);

                    int defRet = CadUtility.DefineObjects3D(singleObjs, clsMan, ref errMsg, ForceAlignmnetRedef: true);

                    CADFactory.GetGeneralUtils().LockCurDoc(false);

                    if (defRet == 0)
                    {
                        MessageBox.Show(null, diz.TrMsg(errMsg), "CIVIL Design");
                    }
                }

                // Releases the alignments after both the defined and the cancelled outcomes of the
                // single-object form.
                trac.ForEach(t => t.liberaPtr());               
            }
            else
            {
                // Reached for any pick whose graphical type is neither of the two accepted codes.
                MessageBox.Show(null, diz.TrMsg("Entità selezionata non valida!"), "CIVIL Design");
            }
        }
        // -----------------


        #endregion

        #region CDBIMCLS
        public static void ClassificationManager()
        {
            // Same gate and definition check as the other BIM commands. After that, the
            // classification manager dialog does all the work.
            IDizionarioMgd diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("talvivio.dll");

            if (diz == null)
            {
                return;
            }

            if (!CDProjectManager.IsCDInizializzato())
            {
                return;
            }

           if(!CheckIfcObjDefinition(diz))
            {              
                return;
            }

            CdClassificationManager clsMa = new CdClassificationManager(GetScenarioFolder());

            // A return of 0 reports the manager's own MsgErr text. Any other value ends silently.
            if (clsMa.ShowClassificationManagerDialog() == 0)
            {
                MessageBox.Show(null, clsMa.MsgErr, "CIVIL Design");
            }
        }
        // PQ-SET
        public static void PQset()
        {
            // Same gate as PQman. The two differ only in the command string passed to
            // PQ_Manager.Run.
            IDizionarioMgd diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("talvivio.dll");

            if (diz == null)
            {
                return;
            }

            if (!CDProjectManager.IsCDInizializzato())
            {
                return;
            }

            if (!CheckIfcObjDefinition(diz))
            {
                return;
            }

            // The CD path and the relative scenario folder are joined without a separator, as
            // GetScenarioFolder also does. For example, "D:\Work\" plus "CDBIM\Scenarios\Rail"
            // gives "D:\Work\CDBIM\Scenarios\Rail".
            var quantities = new PQ_Manager();
            quantities.Run(CDProjectManager.Utils().GetCDPath() + GetScenarioFolder(), "CDBIMPQSET");
        }

        public static void PQman()
        {
            IDizionarioMgd diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("talvivio.dll");

            if (diz == null)
            {
                return;
            }

            if (!CDProjectManager.IsCDInizializzato())
            {
                return;
            }

            if (!CheckIfcObjDefinition(diz))
            {
                return;
            }

            var quantities = new PQ_Manager();
            // Same folder as PQset, but Run receives "CDBIMPQMAN" in place of "CDBIMPQSET".
            quantities.Run(CDProjectManager.Utils().GetCDPath() + GetScenarioFolder(), "CDBIMPQMAN");
        }
        #endregion

        #region COSTRUZIONE
        /// <summary>
        /// Builds one mesh from the selected 3D faces on a BIM_ layer that takes its colour from
        /// the source layer. It then tags the mesh as a terrain or generic 3D object, depending on
        /// the source layer name.
        /// </summary>
        public static void CD3dftomesh()
        {
            IDizionarioMgd diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("talvivio.dll");

            if (diz == null)
            {
                return;
            }

            if (!CDProjectManager.IsCDInizializzato())
            {
                return;
            }

            IEntityUtilsMgd entUtils = CADFactory.GetEntityUtils();
            IModelingUtilsMgd modelUtils = CADFactory.GetModelingUtils();
            ITableUtilsMgd tabUtils = CADFactory.GetTableUtils();

            // Only entities whose DXF name is 3DFACE can be selected.
            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            filter.Add((int)CADDatoArrayMgd.DatoType.DXFNAME_CODE, "3DFACE");
            CADDatoArrayMgd selIds = new CADDatoArrayMgd();

            CADFactory.GetGeneralUtils().Prompt(diz.TrMsg("\nSelezionare le 3d facce..."));

            // A non-positive selection result cancels. An empty set is checked separately right
            // after.
            if (entUtils.SSGetEntity(selIds, null, null, null, filter, (int)CADDatoArrayMgd.MaxNum.LARGE) <= 0)
            {
                return;
            }

            if (selIds.GetCount() == 0)
            {
                return;
            }

            //layer di appartenenza
            string layer = "";
            // The layer of the first selected face alone decides the output layer and the terrain
            // test. For example, "Terreno_1" gives "BIM_Terreno_1", and "BIM_Faces" is used
            // unchanged.
            int ret = selIds[0].GetEntityID().GetLayer(ref layer);

            string layerOut = "";
            if (!layer.StartsWith("BIM_"))
            {
                layerOut = "BIM_" + layer;
            }
            else
            {
                layerOut = layer;
            }

            bool isGround = false; //se la mesh è un terreno

            // The test is case-insensitive substring matching. "DTM_Ground" lowercases to
            // "dtm_ground", which contains "ground", so the mesh becomes TERRAIN. "Road" stays
            // GENERIC.
            if (layer.ToLower().Contains("terreno") || layer.ToLower().Contains("ground") || layer.ToLower().Contains("terrain"))
            {
                isGround = true;
            }

            //colore layer appartenenza e creazione layer di output:
            ILayerIDMgd layerEnt = null;

            // Only the colour value is read from the source layer and copied onto the output
            // layer. SetDato runs only when AddLayer returns a layer object.
            ret = tabUtils.FindLayerByName(out layerEnt, layer);

            CADDatoArrayMgd layerData = new CADDatoArrayMgd();
            layerData.Add((int)CADDatoArrayMgd.DatoType.COLORE);
            layerEnt.GetDato(layerData);

            ILayerIDMgd layerEnt2 = null;
            tabUtils.AddLayer(out layerEnt2, layerOut, new CADDatoArrayMgd());

            if (layerEnt2 != null)
            {
                layerEnt2.SetDato(layerData);
            }
          
            Cursor.Current = Cursors.WaitCursor;

            IEntityIDMgd newId;

            // A zero result or a null id means no mesh exists. The command then stops before any
            // object data is attached.
            if ( modelUtils.CreateMeshFromFaces(out newId, selIds, layerOut, false) == 0 || newId == null)
            {
                MessageBox.Show(null, diz.TrMsg("Impossibile creare la mesh!"), 
                               "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // The new object carries only its type. SetEntityObject3DData writes it onto the
            // created mesh so later BIM commands see the mesh as a defined 3D object.
            Obj3D obj = new Obj3D();

            if (isGround)
            {
                obj.ObjType = (int)BIM_OBJ.Type.TERRAIN;
            }
            else
            {
                obj.ObjType = (int)BIM_OBJ.Type.GENERIC;
            }

            CadUtility.SetEntityObject3DData(obj, newId);              

            Cursor.Current = Cursors.Default;
        }
        // ------------

        public static void CD3dftosolid()
        {
            // Like CD3dftomesh, but the output is a solid or a mesh, chosen by a stored setting,
            // and the new entity gets a default Obj3D without a type.
            IDizionarioMgd diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("talvivio.dll");

            if (diz == null)
            {
                return;
            }

            if (!CDProjectManager.IsCDInizializzato())
            {
                return;
            }

            // The default is "MESH". The stored CDBIMS3DMOD value replaces it only when exactly
            // one value comes back. Any value other than the exact text "MESH" selects the solid
            // path.
            string type = "MESH";
            CADDatoArrayMgd inData = new CADDatoArrayMgd();
            CDProjectManager.Utils().GetSym("CDBIMS3DMOD", inData);

            if (inData.GetCount() == 1)
            {
                type = inData[0].GetStringa();
            }

            IEntityUtilsMgd entUtils = CADFactory.GetEntityUtils();
            IModelingUtilsMgd modelUtils = CADFactory.GetModelingUtils();
            ITableUtilsMgd tabUtils = CADFactory.GetTableUtils();

            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            filter.Add((int)CADDatoArrayMgd.DatoType.DXFNAME_CODE, "3DFACE");
            CADDatoArrayMgd selIds = new CADDatoArrayMgd();

            CADFactory.GetGeneralUtils().Prompt(diz.TrMsg("\nSelezionare le 3d facce..."));

            // Same 3DFACE filter and cancellation rules as CD3dftomesh. Only positive returns with
            // a non-empty set go on.
            int ret = entUtils.SSGetEntity(selIds, null, null, null, filter, (int)CADDatoArrayMgd.MaxNum.LARGE);

            if (ret <= 0)
            {
                return;
            }

            if (selIds.GetCount() == 0)
            {
                return;
            }

            //layer di appartenenza
            string layer = "";
            // The first face's layer gives the output name, with the BIM_ prefix added when it is
            // missing.
            ret = selIds[0].GetEntityID().GetLayer(ref layer);

            string layerOut = "";
            if (!layer.StartsWith("BIM_"))
            {
                layerOut = "BIM_" + layer;
            }
            else
            {
                layerOut = layer;
            }

            //colore layer appartenenza e creazione layer di output:
            ILayerIDMgd layerEnt = null;

            // The source layer's colour is copied onto the output layer when AddLayer hands back a
            // layer object.
            ret = tabUtils.FindLayerByName(out layerEnt, layer);

            CADDatoArrayMgd layerData = new CADDatoArrayMgd();
            layerData.Add((int)CADDatoArrayMgd.DatoType.COLORE);
            layerEnt.GetDato(layerData);

            ILayerIDMgd layerEnt2 = null;
            ret = tabUtils.AddLayer(out layerEnt2, layerOut, new CADDatoArrayMgd());

            if (layerEnt2 != null)
            {
                layerEnt2.SetDato(layerData);
            }

            Cursor.Current = Cursors.WaitCursor;

            IEntityIDMgd newId;

            // Both builders get the output layer and a true flag. Their integer result is
            // interpreted after the object data is attached.
            if(type== "MESH")
            {
                ret = modelUtils.CreateMeshFromFaces(out newId, selIds, layerOut, true);
            }
            else
            {
                ret = modelUtils.CreateSolid3dFromFaces(out newId, selIds, layerOut, true);
            }

            // The default object data is written before the result is checked. The messages below
            // then report the outcome.
            Obj3D objExt = new Obj3D();
            CadUtility.SetEntityObject3DData(objExt, newId);            

            Cursor.Current = Cursors.Default;

            // 0 or a null id means nothing was built. 2 means the solid failed and a mesh was made
            // instead. Any other value is treated as success and shows nothing.
            if (ret == 0 || newId == null)
            {
                MessageBox.Show(null, diz.TrMsg("Impossibile creare il solido 3D e la mesh!"),
                                "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (ret == 2)
            {
                MessageBox.Show(null, diz.TrMsg("Impossibile creare il solido 3D.\nE' stata creata una mesh."), 
                                "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }          
        }
        // ------------

        public static void CD3dftosolidthick()
        {
            // Turns the selected 3D faces into a surface with a user-given thickness, on the usual
            // BIM_ layer, after confirming large selections.
            IDizionarioMgd diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("talvivio.dll");

            if (diz == null)
            {
                return;
            }

            if (!CDProjectManager.IsCDInizializzato())
            {
                return;
            }

            IEntityUtilsMgd entUtils = CADFactory.GetEntityUtils();
            IModelingUtilsMgd modelUtils = CADFactory.GetModelingUtils();
            ITableUtilsMgd tabUtils = CADFactory.GetTableUtils();
            IGeneralUtilsMgd genUtils = CADFactory.GetGeneralUtils();           
            
            double thk = 0;

            // A non-positive return, for example an escape, cancels before any selection. The
            // entered value is passed on unchanged as the thickness.
            if (genUtils.GetReal(diz.TrMsg("\nInserire lo spessore: "), ref thk) <=0)
            {
                return;
            }

            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            filter.Add((int)CADDatoArrayMgd.DatoType.DXFNAME_CODE, "3DFACE");
            CADDatoArrayMgd selIds = new CADDatoArrayMgd();

            genUtils.Prompt(diz.TrMsg("\nSelezionare le 3d facce..."));

            int ret = entUtils.SSGetEntity(selIds, null, null, null, filter, (int)CADDatoArrayMgd.MaxNum.LARGE);
            int facesNum = 0;

            if (ret <= 0)
            {
                return;
            }

            // facesNum is assigned inside the test and reused below for the size warning.
            if ((facesNum = selIds.GetCount()) == 0 )
            {
                return;
            }
            
            // The warning appears only above 2500 faces. A selection of 2501 asks, 2500 does not.
            // Answering No ends the command.
            if(facesNum > 2500 && MessageBox.Show(null, diz.TrMsg("L'operazione potrebbe richiedere molto tempo!\nContinuare ugualmente?"),
                                "CIVIL Design", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No )
            {
                return;
            }

           
            //layer di appartenenza
            string layer = "";
            ret = selIds[0].GetEntityID().GetLayer(ref layer);

            string layerOut = "";
            if (!layer.StartsWith("BIM_"))
            {
                layerOut = "BIM_" + layer;
            }
            else
            {
                layerOut = layer;
            }

            //colore layer appartenenza e creazione layer di output:
            ILayerIDMgd layerEnt = null;

            // Colour copying and output-layer creation follow the same steps as in the other face
            // commands.
            ret = tabUtils.FindLayerByName(out layerEnt, layer);

            CADDatoArrayMgd layerData = new CADDatoArrayMgd();
            layerData.Add((int)CADDatoArrayMgd.DatoType.COLORE);
            layerEnt.GetDato(layerData);

            ILayerIDMgd layerEnt2 = null;
            ret = tabUtils.AddLayer(out layerEnt2, layerOut, new CADDatoArrayMgd());

            if (layerEnt2 != null)
            {
                layerEnt2.SetDato(layerData);
            }

            Cursor.Current = Cursors.WaitCursor;

            IEntityIDMgd newId;

             // The thickness from the prompt goes straight to the surface builder. A zero result
             // or null id is reported after the cursor is restored.
             ret = modelUtils.CreateSurfaceFromFaces(out newId, selIds, layerOut, thk);

            Obj3D objExt = new Obj3D();
            CadUtility.SetEntityObject3DData(objExt, newId);   
           
            Cursor.Current = Cursors.Default;

            if (ret == 0 || newId == null)
            {
                MessageBox.Show(null, diz.TrMsg("Impossibile creare il solido 3D!"), 
                                "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        // ------------
        // ----------------
        #endregion

        #region COMANDI SINGOLI
       
        public static void CDSweepSez()
        {
            IDizionarioMgd diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("talvivio.dll");

            if (diz == null)
            {
                return;
            }

            if (!CDProjectManager.IsCDInizializzato())
            {
                return;
            }

            if (!CheckIfcObjDefinition(diz))
            {
                return;
            }

            // The form gets the raw CD data path, not the scenario folder used by the other BIM
            // commands.
            string dataPath = CDProjectManager.Utils().GetCDPath();

            FormSweepSection form = new FormSweepSection(diz, dataPath);
            form.ShowDialog();
        }
        // ------------


        public static void CDInsert3DObj()
        {
            IDizionarioMgd diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("talvivio.dll");

            if (diz == null)
            {
                return;
            }

            if (!CDProjectManager.IsCDInizializzato())
            {
                return;
            }

            if (!CheckIfcObjDefinition(diz))
            {
                return;
            }

            //lettura oggetti 3D inseribili come pari oggetto:

            PointObjects objsMan = new PointObjects();
            // Fills the Objs dictionary, whose string keys are used below both for the chosen
            // object and for attribute values in elevation-plan mode.
            objsMan.Initialize();

            //scelta chiave oggetto 3D indicato come pari oggetto:

            FormInsert3dobj form = new FormInsert3dobj(diz, objsMan);

            // Only Cancel stops here. Every other dialog result continues with the form's choices.
            if ( form.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            // Mode 0 places the object on picked points and 1 places it on points or marker
            // blocks. Mode 2 picks the object per block from an attribute value. Other modes fall
            // to the special-object branch.
            int iPortMode = form.GetIportMode();                  //1 blocco, 2 piano quotato
            int whereToLook = form.GetWhereToFind();        //CD-PX-PUNTO-> ATTRIBUTO PUNTOx..(5,6)
            
            string selectedKey = form.SelectedObjKey;

            SinglePointObject selectedSObj = form.SelectedSpecialObj;           //pari oggetto speciale

            //---------------

            IEntityUtilsMgd entUtils = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd genUtils = CADFactory.GetGeneralUtils();

            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            string msg = "";

            if (iPortMode == 0)//punti
            {
                // Both prompts are translated once, outside the loop, and reused for every
                // insertion.
                string msg1 = diz.TrMsg("\nSelezionare un punto (ESC per uscire)...");
                string msg2 = diz.TrMsg("\nSelezionare punto direzione (ESC per rotazione 0)...");

                int ret = 0;
                Point3DMgd pt1 = new Point3DMgd();
                Point3DMgd pt2 = new Point3DMgd();

                // The indexer requires selectedKey to be a key of Objs. In this mode one object
                // type is placed at every pick.
                SinglePointObject objToIns = objsMan.Objs[selectedKey];

                // The loop runs until GetPoint returns the escape code. Other non-positive results
                // simply prompt again. Each successful pick inserts one object.
                while (ret != (int)CADFactoryMgd.REQUEST_ERROR.RET_ESCAPE)
                {
                    ret = genUtils.GetPoint(null, msg1, out pt1);
                    if (ret > 0)
                    {
                        // The direction pick is optional. If it does not return a positive value,
                        // the rotation stays 0.
                        int retDir = genUtils.GetPoint(pt1, msg2, out pt2);
                        double rotation = 0;

                        if (retDir > 0)
                        {
                            // The rotation is the angle in radians from the first point to the
                            // second. With pt1 (0,0) and pt2 (1,1), Atan2(1,1) gives about 0.785,
                            // that is 45 degrees.
                            rotation = Math.Atan2(pt2.y - pt1.y, pt2.x - pt1.x);
                        }

                        CadUtility.InsertObject3DOnPoint(objToIns, pt1, rotation);
                    }
                }                
            }
            else if (iPortMode == 1 )        //blocco 
            {
                // Accepts plain POINT entities, or INSERT entities whose block is CD-PX-PUNTO, as
                // an OR of a single test and an AND pair.
                filter.Add(-4, "<or");
                filter.Add((int)CADDatoArrayMgd.DatoType.DXFNAME_CODE, "POINT");
                filter.Add(-4, "<and");
                filter.Add((int)CADDatoArrayMgd.DatoType.DXFNAME_CODE, "INSERT");
                filter.Add((int)CADDatoArrayMgd.DatoType.BLOCK_NAME, "CD-PX-PUNTO");
                filter.Add(-4, "and>");
                filter.Add(-4, "or>");

                msg = diz.TrMsg("\nSelezionare punti o blocchi...");
              
            }
            else if (iPortMode == 2)      // piano quotato
            {
                // Elevation-plan mode accepts only CD-PX-PUNTO block references, because their
                // attributes carry the object keys.
                filter.Add((int)CADDatoArrayMgd.DatoType.DXFNAME_CODE, "INSERT");
                filter.Add((int)CADDatoArrayMgd.DatoType.BLOCK_NAME, "CD-PX-PUNTO");
               
                msg = diz.TrMsg("\nSelezionare i punti di piano quotato...");
            }
            else if (selectedSObj.SpecialType == SinglePointObject.SPECIAL_POINT_OBJ_TYPE.TRAVERSINA)      // oggetto speciale
            {               
                // Reached when the mode is outside 0 to 2 and the special object is TRAVERSINA.
                // The user picks the left then the right 3D reference polyline, and cancelling
                // either pick ends the command. Any other special type falls through, and nothing
                // is inserted.
                IPolylineIDMgd left = null, right = null;
                Point3DMgd pt = new Point3DMgd();              

                if (entUtils.SelPolyline(diz.TrMsg("\nSelezionare la polilinea 3D di riferimento SINISTRA..."),out left, out pt ) <= 0)
                {
                    return;
                }

                if (entUtils.SelPolyline(diz.TrMsg("\nSelezionare la polilinea 3D di riferimento DESTRA..."), out right, out pt) <= 0)
                {
                    return;
                }

                //wait..........
                WaitWnd.WaitWndFun wait = new WaitWnd.WaitWndFun(diz.TrMsg("Importazione oggetti...\nAttendere..."), WaitWnd.GIF_TYPE.GIF_LINE,
                    Color.Empty, Color.Empty);

                // The wait window stays up during the sleeper insertion and is closed after the
                // prompt line is cleared.
                wait.Show();
                //...................................................................

                if (CadUtility.InsertSpecialObject3D_Sleeper(selectedSObj, left, right) == -2)
                {
                    // A result of -2 means the two polylines differ in vertex count. The message
                    // is shown, but the display is still updated afterwards.
                    MessageBox.Show(null, diz.TrMsg("Le polilinee devono avere lo stesso numero di vertici!"), diz.TrMsg("Attenzione"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                CADFactory.GetGeneralUtils().Prompt("");

                wait.Close();

                CADFactory.GetGeneralUtils().UpdateDisplay();

                return;
            }

            // Only modes 1 and 2 use the filter and prompt built above. Mode 0 has already
            // finished its own loop by this point.
            if (iPortMode > 0 && iPortMode < 3)
            {
                CADDatoArrayMgd inpIds = new CADDatoArrayMgd();

                genUtils.Prompt(msg);

                // Only a positive selection result shows the wait window and inserts objects.
                // Otherwise the command ends quietly.
                if (entUtils.SSGetEntity(inpIds, null, null, null, filter, 10003) > 0)
                {               
                    WaitWnd.WaitWndFun wait = new WaitWnd.WaitWndFun(diz.TrMsg("Importazione oggetti...\nAttendere..."), WaitWnd.GIF_TYPE.GIF_LINE,
                    Color.Empty, Color.Empty);

                    wait.Show();

                    foreach (CADDatoArrayMgd.CADDato d in inpIds)
                    {
                        IEntityIDMgd id = ((CADDatoArrayMgd.CADDato)d).GetEntityID();

                        Point3DMgd pt = new Point3DMgd();

                        // For a point entity, the position is read through the CENTR_ARC slot and
                        // the object is placed with rotation 0.
                        if (id.GetGraphicalType() == (int)CADFactoryMgd.DXF_ENTITY_TYPE.DXF_POINT)
                        {
                            CADDatoArrayMgd inData = new CADDatoArrayMgd();
                            inData.Add((int)CADDatoArrayMgd.DatoType.CENTR_ARC);
                            id.GetDato(inData);

                            pt = inData[0].GetPunto();

                            CadUtility.InsertObject3DOnPoint(objsMan.Objs[selectedKey], pt, 0.0);
                        }
                        else if (id.GetGraphicalType() == (int)CADFactoryMgd.DXF_ENTITY_TYPE.DXF_BLOCK_REFERENCE)
                        {
                            // For a block, its position and rotation are read in that order, so
                            // index 0 is the point and index 1 the angle in radians.
                            CADDatoArrayMgd inData = new CADDatoArrayMgd((int)CADDatoArrayMgd.DatoType.CENTR_ARC);
                            inData.Add((int)CADDatoArrayMgd.DatoType.ROT_ANGLE);
                            id.GetDato(inData);

                            pt = inData[0].GetPunto();
                            double angleRad = inData[1].GetDouble();

                            // In block mode the object chosen in the form is placed at every
                            // block, turned by the block's own rotation.
                            if (iPortMode == 1) //blocco
                            {
                                CadUtility.InsertObject3DOnPoint(objsMan.Objs[selectedKey], pt, angleRad);
                            }
                            else   //  iPortMode == 2    // piano quotato
                            {
                                // In elevation-plan mode the form's key is not used. The tag and
                                // value arrays are parallel, so index i of tags matches index i of
                                // vals. For example, with whereToLook 5 and PUNTO5 holding
                                // "LAMP01", the object keyed "LAMP01" is placed at the block with
                                // the block's rotation. Values missing from Objs are skipped.
                                IBlockRefIDMgd bRef = id as IBlockRefIDMgd;

                                if (bRef != null)
                                {
                                    CADDatoArrayMgd filter1 = new CADDatoArrayMgd();
                                    filter1.Add((int)CADDatoArrayMgd.DatoType.BLOCK_NAME);
                                    filter1.Add((int)CADDatoArrayMgd.DatoType.TESTO);

                                    bRef.GetAttributes(filter1);

                                    CADDatoArrayMgd tags = filter1[0].GetArray();
                                    CADDatoArrayMgd vals = filter1[1].GetArray();

                                    for (int i = 0; i < tags.GetCount(); i++)
                                    {
                                        string tag = tags[i].GetStringa();
                                        string val = vals[i].GetStringa();                                      

                                        if (tag == "PUNTO0" && whereToLook == 0)
                                        {                                           
                                            if (objsMan.Objs.ContainsKey(val))
                                            {                                               
                                                CadUtility.InsertObject3DOnPoint(objsMan.Objs[val], pt, angleRad);
                                            }
                                        }
                                        else if (tag == "PUNTO5" && whereToLook == 5 )
                                        {                                          
                                            if (objsMan.Objs.ContainsKey(val))
                                            {                                                
                                                CadUtility.InsertObject3DOnPoint(objsMan.Objs[val], pt, angleRad);
                                            }
                                        }
                                        else if (tag == "PUNTO6" && whereToLook == 6)
                                        {                                          
                                            if (objsMan.Objs.ContainsKey(val))
                                            {                                             
                                                CadUtility.InsertObject3DOnPoint(objsMan.Objs[val], pt, angleRad);
                                            }
                                        }
                                    }
                                }
                            }
                        }                        
                    }

                    // Clears the prompt, closes the wait window, then redraws once after all
                    // insertions.
                    CADFactory.GetGeneralUtils().Prompt("");
                    wait.Close();
                    CADFactory.GetGeneralUtils().UpdateDisplay();
                }
            }          
        }


        // -----------
        public static void CDBimVol()
        {
            // Two modes on one command. Query reads volume records stored as extended data on
            // meshes and sums them per reference model. New calculation erases old results on
            // request, then computes each project mesh against the layer of a picked 3D face.
            IDizionarioMgd diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("talvivio.dll");

            if (diz == null)
            {
                return;
            }

            if (!CDProjectManager.IsCDInizializzato())
            {
                return;
            }

            IGeneralUtilsMgd genUtils =  CADFactory.GetGeneralUtils();
            IEntityUtilsMgd entUtils = CADFactory.GetEntityUtils();

            string strVal = "";
            // A non-positive return cancels. "i", in any case, selects the query, and empty input
            // selects a new calculation. Any other text falls through both branches and does
            // nothing.
            int ret = genUtils.GetString(0, diz.TrMsg("\nNuovo calcolo (INVIO) / Interroga (i + INVIO): "), out strVal);

            if (ret <= 0)
            {
                return;
            }

            if (strVal.ToLower() == "i")
            {
                // dobbiamo sfogliare e mostrare tutti i volumi esistenti :
                CADDatoArrayMgd filter = new CADDatoArrayMgd();
                CADDatoArrayMgd inpIds = new CADDatoArrayMgd();

                // Only entities carrying extended data under the CD_BIM_VOLUME application name
                // are selectable.
                filter.Add((int)CADDatoArrayMgd.DatoType.REGAPP, BIM_REGAPPS_MGD.BimRegApps.CD_BIM_VOLUME);
                genUtils.Prompt(diz.TrMsg("\nSelezionare le mesh di calcolo dei volumi..."));

                if (entUtils.SSGetEntity(inpIds, null, null, null, filter, (int)CADDatoArrayMgd.MaxNum.LARGE) <= 0)
                {
                    return;
                }

                //formare pacchetto di tipo, reale per ogni DTM si che produca tanti report quanti DTM:

                List<VolumeData> volData = new List<VolumeData>();
                List<string> dtmList = new List<string>();

                //lettura xdata di ogni enitità selezionata         

                foreach (CADDatoArrayMgd.CADDato d in inpIds)
                {
                    IEntityIDMgd id = ((CADDatoArrayMgd.CADDato)d).GetEntityID();

                    CADDatoArrayMgd curData = new CADDatoArrayMgd();

                    id.GetXData(BIM_REGAPPS_MGD.BimRegApps.CD_BIM_VOLUME, curData);

                    // Records with fewer than 11 items are skipped. The fixed positions used are 4
                    // for the model name, 6 for the type, 8 for the volume and 10 for the area.
                    if (curData.GetCount() >= 11)   // dovrebbero essercene 11
                    {
                        VolumeData vol = new VolumeData();

                        vol.DTM = curData[4].GetStringa();
                        // The type is stored translated, so the comparisons below must also use
                        // translated text.
                        vol.Tipo = diz.TrMsg(curData[6].GetStringa());
                        vol.Volume = curData[8].GetDouble();
                        vol.Area = curData[10].GetDouble();

                        // dtmList keeps each model name once, in first-seen order. That order
                        // becomes the row order of the report.
                        if (!dtmList.Contains(vol.DTM))
                        {
                            dtmList.Add(vol.DTM);
                        }

                        volData.Add(vol);
                    }
                }

                // OK, abbiamo il pacchetto di dati di base, formattiamolo per la visualizzazione:

                List<VolumeReport> headers = new List<VolumeReport>();

                // Groups the records by model name. Every name in dtmList comes from volData, so
                // the lookup holds it.
                var lookup = volData.ToLookup(t => t.DTM);

                foreach (string s in dtmList)
                {
                    if (lookup.Contains(s))
                    {
                        List<VolumeData> volDataDTM = lookup[s].ToList();
 
                        double rVol = 0;

                        double sVol = 0;

                        double rArea = 0;
                        double sArea = 0;
                        double nArea = 0;

                        // Cut and fill add both area and volume, neutral adds area only, and other
                        // types are ignored. For example, two cut records of 10 m² / 5 m³ and 20
                        // m² / 8 m³ give a cut area of 30 and a cut volume of 13.
                        foreach (VolumeData d in volDataDTM)
                        {
                            if (d.Tipo == diz.TrMsg("Sterro"))
                            {
                                sArea += d.Area;
                                sVol += d.Volume;
                            }
                            else if (d.Tipo == diz.TrMsg("Riporto"))
                            {
                                rArea += d.Area;
                                rVol += d.Volume;
                            }
                            else if (d.Tipo == diz.TrMsg("Neutro"))
                            {
                                nArea += d.Area;
                            }
                        }

                        VolumeReport vRep = new VolumeReport();

                        vRep.Model = s;
                        vRep.TotStArea = sArea;
                        vRep.TotStVolume = sVol;
                        vRep.TotRiArea = rArea;
                        vRep.TotRiVolume = rVol;
                        vRep.TotNeArea = nArea;

                        headers.Add(vRep);
                    }
                }

                // No report is shown when no selected entity had a complete record. A warning
                // appears instead.
                if (headers.Count > 0)
                {
                    FormReportVolumi form = new FormReportVolumi(diz, headers);
                    form.ShowDialog();
                }
                else
                {
                    MessageBox.Show(null, diz.TrMsg("Nessun volume di calcolo trovato!"), " CIVIL Design", 
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }                             
            }
            else if (strVal == "")
            {
                // dobbiamo cancellare i volumi effettivamente precedentemente calcolati:
                CADDatoArrayMgd filter = new CADDatoArrayMgd();
                // Finds every entity with volume data through the "X" selection mode, without a
                // prompt. This is the set offered for deletion.
                filter.Add((int)CADDatoArrayMgd.DatoType.REGAPP, BIM_REGAPPS_MGD.BimRegApps.CD_BIM_VOLUME);

                CADDatoArrayMgd nullPoint = new CADDatoArrayMgd();

                CADDatoArrayMgd delIds = new CADDatoArrayMgd();

                entUtils.SSGetEntity(delIds, "X", nullPoint, null, filter, (int)CADDatoArrayMgd.MaxNum.LARGE);

                if (delIds.GetCount() > 0)
                {
                    // Yes erases every found entity. No keeps them all, and the new calculation
                    // goes ahead either way.
                    DialogResult dlgres = MessageBox.Show(null, diz.TrMsg("Cancellare tutti i calcoli precedenti?"), "CIVIL Design",
                                                          MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dlgres == DialogResult.Yes)
                    {
                        foreach (CADDatoArrayMgd.CADDato d in delIds)
                        {
                            entUtils.EraseEntity(d.GetEntityID());
                        }
                    }
                }             

                IEntityIDMgd referEnt = null;
                Point3DMgd refPt = new Point3DMgd();

                string dtmLayer = "";
                bool referFound = false;

                // The loop repeats until a 3DFACE is picked. Other entities print a notice and
                // prompt again, and a cancelled pick ends the command.
                while (!referFound)
                {
                    if (entUtils.SelEntity(diz.TrMsg("\nSelezionare una 3D FACCIA del modello di riferimento..."), out referEnt, out refPt) <= 0)
                    {
                        return;
                    }

                    if (referEnt.GetGraphicalType() == (int)CADFactoryMgd.DXF_ENTITY_TYPE.DXF_3DFACE)
                    {
                        referFound = true;
                    }
                    else
                    {
                        genUtils.Prompt(diz.TrMsg("\nEntità selzionata non valida!"));
                    }
                }

                // The layer of the picked face is what the native volume routine receives as the
                // reference model.
                CADDatoArrayMgd inData = new CADDatoArrayMgd();
                inData.Add((int)CADDatoArrayMgd.DatoType.NOME_LAYER);
                referEnt.GetDato(inData);

                dtmLayer = inData[0].GetStringa();                             

                CADDatoArrayMgd filter1 = new CADDatoArrayMgd();
                filter1.Add((int)CADDatoArrayMgd.DatoType.DXFNAME_CODE, "MESH");

                CADDatoArrayMgd inpIds = new CADDatoArrayMgd();

                genUtils.Prompt(diz.TrMsg("\nSelezionare le MESH di progetto..."));

                // Only MESH entities are offered as project meshes. A non-positive result ends the
                // command before the wait window opens.
                if ( entUtils.SSGetEntity(inpIds, null, nullPoint, null, filter1, (int)CADDatoArrayMgd.MaxNum.LARGE) <=0)
                {
                    return;
                }

                bool found = false;

                //siamo pronti per il calcolo delle MESH : sul DTM
                WaitWnd.WaitWndFun wait = new WaitWnd.WaitWndFun(diz.TrMsg("Calcolo volumi in corso..."), WaitWnd.GIF_TYPE.GIF_CIRCLE,
                                    Color.AliceBlue, Color.Black);

                wait.Show();

                foreach (CADDatoArrayMgd.CADDato d in inpIds)
                {
                    IEntityIDMgd id = ((CADDatoArrayMgd.CADDato)d).GetEntityID();

                    string sHandle = "";
                    id.GetAsciiHandle(ref sHandle);

                    // Meshes with an empty handle are skipped. A native result of -1 recolours
                    // that mesh to colour index 200 and sets found, so one warning covers all
                    // failed meshes after the wait window closes.
                    if (sHandle.Length > 0 && CalculateMeshDTMVolume(sHandle, dtmLayer) == -1)
                    {
                        found = true;
                        id.SetColor(200);
                    }
                }

               wait.Close();

               if (found)
                {
                    MessageBox.Show(null, diz.TrMsg("Problemi nel calcolo delle Mesh evidenziate in colore viola!\n\n" + 
                                    "Controllare il calcolo dei volumi."), "CIVIl Design",
                                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
        // --------------


        public static void CDLoft()
        {
            // Lofts a 3D solid through picked sections, either as one group or one solid per
            // checked layer. The output goes on a BIM_ layer that copies three properties of the
            // first section's layer.
            IDizionarioMgd diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("talvivio.dll");

            IEntityUtilsMgd entUtils = CADFactory.GetEntityUtils();
            IModelingUtilsMgd modelUtils = CADFactory.GetModelingUtils();
            ITableUtilsMgd tabUtils = CADFactory.GetTableUtils();

            // layer list:
            SortedDictionary<string, bool> layerCheckList = new SortedDictionary<string, bool>();

            // An empty prefix returns every layer name. The sorted dictionary starts each layer
            // unchecked.
            CADDatoArrayMgd layerList = new CADDatoArrayMgd();
            int ret = tabUtils.FindLayerNamesByNamePrefix("", layerList);

            foreach (CADDatoArrayMgd.CADDato d in layerList)
            {
                layerCheckList.Add(d.GetStringa(), false);
            }

            // The dictionary is read after the dialog closes, so the form records the user's
            // checked layers in its values.
            FormCDLoft form = new FormCDLoft(diz, layerCheckList);

            if (form.ShowDialog() == DialogResult.OK)
            {
                CADDatoArrayMgd loftData = new CADDatoArrayMgd();

                // Key 0 holds 1 for ruled and 0 otherwise. Key 1 holds the normal option, passed
                // unchanged from the form.
                if (form.GetRuled())
                {
                    loftData.Add(0, 1);
                }
                else
                {
                    loftData.Add(0, 0);
                }

                int normal = form.GetNormal();
                loftData.Add(1, normal);

                CADDatoArrayMgd layerFilter = null;
                List<string> layerSelected = new List<string>();

                // With layer filtering on, the filter is an OR of one layer-name test per checked
                // layer, and layerSelected keeps the same names in the same order. With none
                // checked, the OR group is empty.
                if (form.FiltroLayer())
                {
                    var layerSel = layerCheckList.Where(t => t.Value).ToList();

                    layerFilter = new CADDatoArrayMgd();
                    layerFilter.Add(-4, "<or");

                    foreach (var pair in layerSel)
                    {
                        layerFilter.Add((int)CADDatoArrayMgd.DatoType.NOME_LAYER, pair.Key);
                        layerSelected.Add(pair.Key);
                    }

                    layerFilter.Add(-4, "or>");
                }

                CADDatoArrayMgd sezioni = new CADDatoArrayMgd();

                CADFactory.GetGeneralUtils().Prompt(diz.TrMsg("\nSelezionare le sezioni nel corretto ordine..."));
                // layerFilter stays null when filtering is off, so the selection is then
                // unrestricted.
                ret = entUtils.SSGetEntity(sezioni, null, null, null, layerFilter, (int)CADDatoArrayMgd.MaxNum.LARGE);

                List<CADDatoArrayMgd> objLayers = new List<CADDatoArrayMgd>();

                // Without filtering, all sections form one group in pick order. With filtering,
                // each checked layer gets its own group in selection order, re-indexed from 0. For
                // example, checked layers A and B with picks s1(A), s2(B), s3(A) give groups [s1,
                // s3] and [s2].
                if (ret == 1 && !form.FiltroLayer())
                {
                    objLayers.Add(sezioni);
                }
                else if (ret == 1 && form.FiltroLayer())
                {
                    foreach (string layer in layerSelected)
                    {
                        CADDatoArrayMgd cur = new CADDatoArrayMgd();
                        int cCur = 0;

                        foreach(CADDatoArrayMgd.CADDato d in sezioni)
                        {
                            var id = d.GetEntityID();

                            string layerCur = "";
                            id.GetLayer(ref layerCur);

                            if(layerCur == layer)
                            {
                                cur.Add(cCur, id);
                                cCur++;
                            }
                        }
                        // Layers that received no section add no group, so each group in objLayers
                        // has at least one entry.
                        if (cur.GetCount() > 0)
                        {
                            objLayers.Add(cur);
                        }
                    }
                }

                // Any selection result other than 1 creates nothing.
                if (ret == 1)
                {
                    
                    foreach(var obj in objLayers)
                    {
                        // layer di output con le proprietà del layer della prima sezione:
                        ILayerIDMgd layerRef = null;
                        // Every group has at least one section, since empty groups are not added.
                        IEntityIDMgd firstPol = obj[0].GetEntityID();

                        string layerSectionRef = "";
                        firstPol.GetLayer(ref layerSectionRef);

                        // The output layer is "BIM_" plus the first section's layer. It is created
                        // with the three property values read from that source layer.
                        ret = tabUtils.FindLayerByName(out layerRef, layerSectionRef);

                        CADDatoArrayMgd layerData = new CADDatoArrayMgd();
                        layerData.Add(10201);
                        layerData.Add(10202);
                        layerData.Add(10203);

                        layerRef.GetDato(layerData);

                        layerSectionRef = "BIM_" + layerSectionRef;
                        ILayerIDMgd layerRef2 = null;
                        tabUtils.AddLayer(out layerRef2, layerSectionRef, layerData);

                        IEntityIDMgd newId = null;
                        // No path entity is passed, so the loft runs only through the group's
                        // sections, in their stored order.
                        ret = modelUtils.CreateLoftedSolid3d(out newId, obj, null, loftData, layerSectionRef);                        
                    }                
                }               
            }
        }
        // ------------

        // --------------
        #endregion

        public static void CDSign()
        {
            // Builds 3D road markings from 2D horizontal signs. Two paint materials from the
            // scenario catalogue are passed to the sign manager, and creation runs from a second
            // form after layer setup.
            IDizionarioMgd diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("talvivio.dll");

            if (diz == null)
            {
                return;
            }

            if (!CDProjectManager.IsCDInizializzato())
            {
                return;
            }

            if (!CheckIfcObjDefinition(diz))
            {
                return;
            }

            CDMaterialManager matMan = new CDMaterialManager(GetScenarioFolder());

            if (matMan.LoadMaterials() == 0)
            {
                MessageBox.Show(null, matMan.ErrMsg, "CIVIL Design");
                return ;
            }

            // Both materials are matched by exact name, ignoring case. A missing one is passed on
            // as null.
            CDMaterial vnw = matMan.Materials.FirstOrDefault(t => t.Name.ToLower() == "vernice segnaletica bianca");
            CDMaterial vng = matMan.Materials.FirstOrDefault(t => t.Name.ToLower() == "vernice segnaletica gialla");

            SignManager signsMan = new SignManager(diz, vnw, vng);

            // Init returning 0 means the sign support files could not be read, which ends the
            // command.
            if (signsMan.Init() == 0)
            {
                MessageBox.Show(null, diz.TrMsg("Problemi nella lettura dei file di supporto dei segnali!"),
                               "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // --------------

            int ret = CadUtility.SelectAndLoadSigns(ref signsMan, diz);

            // 0 ends silently. -1 warns that 2D signs must be on CD-SEGNALI-H and then continues.
            // Any other value goes straight on.
            if (ret == 0)
            {
                return;
            }
            else if (ret == -1)
            {
                MessageBox.Show(null, diz.TrMsg("La segnaletica orizzontale 2D deve stare sul layer \"CD-SEGNALI-H\"!"),
                                "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }


            // -------------

            List<string> layerList = new List<string>();
            ITableUtilsMgd tabUtils = CADFactory.GetTableUtils();

            CADDatoArrayMgd layerFilter = new CADDatoArrayMgd();

            // Every layer name is collected and then sorted with the default string comparer for
            // the form's layer choices.
            ret = tabUtils.FindLayerNamesByNamePrefix("", layerFilter);

            foreach (CADDatoArrayMgd.CADDato layerNew in layerFilter)
            {
                layerList.Add(layerNew.GetStringa());
            }

            layerList.Sort();
            // ----------------

            FormSigns form = new FormSigns(signsMan, diz, layerList);

            if ( form.ShowDialog() == DialogResult.OK)
            {
                // Layers are created before the creation form opens, so the signs built there can
                // be placed on them.
                signsMan.CreateLayers();   // siamo pronti per creare i segnali:

                FormCreatingSigns form1 = new FormCreatingSigns(signsMan, diz);
                form1.ShowDialog();
            }           
        }
        // -------------


        // impostazioni Txt 

        public static void CDTxtExp()
        {
            // Explodes block attributes, attribute definitions and plain texts into standalone
            // TEXT entities. Each new text is tagged with extended data, and the whole batch goes
            // to CadUtility.TxtExp. The command works only from a straight top view.
            IDizionarioMgd diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("talvivio.dll");

            if (diz == null)
            {
                return;
            }

            if (!CDProjectManager.IsCDInizializzato())
            {
                return;
            }

            // 1) check vista : diretta in alto

            IEntityUtilsMgd entUtils = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd genUtils = CADFactory.GetGeneralUtils();
            // The document stays locked from here to the end. Each exit unlocks it before
            // returning.
            genUtils.LockCurDoc(true);

            CADDatoArrayMgd inData = new CADDatoArrayMgd();

            // The view counts as a top view only when x and y are both within 0.00001 of zero and
            // z is positive. (0,0,1) scores 3 and passes. (0,0,-1) scores 2 and is refused, and so
            // does (0.2,0,1).
            genUtils.GetVar("VIEWDIR", inData);

            int val = 0;

            Point3DMgd vdir = inData[0].GetPunto();

            if (Math.Abs(vdir.x) < 0.00001)
            {
                val++;
            }

            if (Math.Abs(vdir.y) < 0.00001)
            {
                val++;
            }

            if (vdir.z > 0)
            {
                val++;
            }

            if (val != 3)
            {
                MessageBox.Show(null, diz.TrMsg("Impostare la vista piana per utilizzare il comando!"), "CIVIL Design",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                // This early return, and the one after an empty selection, release the
                // document lock first.
                genUtils.LockCurDoc(false);
                return;
            }
            // -------------

            // 2) Selezione testi/attributi 
            CADDatoArrayMgd textIds = new CADDatoArrayMgd();
            CADDatoArrayMgd selIds = new CADDatoArrayMgd();

            // Selects block references and plain TEXT entities together. Any other type would be
            // ignored by the loop anyway.
            CADDatoArrayMgd filter = new CADDatoArrayMgd();   // select testi o attributi che si trovano in un oggetto di tipo pari l'inserimento
            filter.Add(-4, "<OR");
            filter.Add((int)CADDatoArrayMgd.DatoType.DXFNAME_CODE, "INSERT");
            filter.Add((int)CADDatoArrayMgd.DatoType.DXFNAME_CODE, "TEXT");
            filter.Add(-4, "OR>");

            genUtils.Prompt(diz.TrMsg("\nSelezionare i blocchi o testi..."));

            // A non-positive selection result ends the command. Nothing has been drawn at that
            // point.
            if (entUtils.SSGetEntity(selIds, null, null, null, filter, 10003) <= 0)
            {
                genUtils.LockCurDoc(false);
                return;
            }

            // --------

            int textCur = 0;

            foreach (CADDatoArrayMgd.CADDato d in selIds)
            {
                // A block reference yields texts from two sources: its attribute values, placed
                // where the attributes already are, and the TEXT entities of its block definition,
                // shifted by the insertion point.
                if (d.GetEntityID().GetGraphicalType() == (int)CADFactoryMgd.DXF_ENTITY_TYPE.DXF_BLOCK_REFERENCE)
                {
                    IBlockRefIDMgd b = d.GetEntityID() as IBlockRefIDMgd;

                    CADDatoArrayMgd verteciTesto = new CADDatoArrayMgd();
                    verteciTesto.Add((int)CADDatoArrayMgd.DatoType.CENTR_ARC);
                    b.GetDato(verteciTesto);

                    Point3DMgd spos = verteciTesto[0].GetPunto();

                    //index testo 1                 
                    CADDatoArrayMgd filter1 = new CADDatoArrayMgd();

                    filter1.Add((int)CADDatoArrayMgd.DatoType.CENTR_ARC);
                    filter1.Add((int)CADDatoArrayMgd.DatoType.TESTO);
                    filter1.Add((int)CADDatoArrayMgd.DatoType.ALTEZZ0);
                    filter1.Add((int)CADDatoArrayMgd.DatoType.ROT_ANGLE);
                    filter1.Add((int)CADDatoArrayMgd.DatoType.ASPEETO);
                    filter1.Add((int)CADDatoArrayMgd.DatoType.STILETESTO);                                     

                    // GetAttributes fills one array per requested property, in request order.
                    // Index i of every array then describes the same attribute.
                    b.GetAttributes(filter1);

                    CADDatoArrayMgd insPts = filter1[0].GetArray();     
                    CADDatoArrayMgd strVals = filter1[1].GetArray();
                    CADDatoArrayMgd vals = filter1[2].GetArray();
                    CADDatoArrayMgd valsAngle = filter1[3].GetArray();
                    CADDatoArrayMgd valsRatio = filter1[4].GetArray();
                    CADDatoArrayMgd validStyleData = filter1[5].GetArray();

                    // A block with no attributes leaves the position array null. In that case only
                    // the definition texts below are exploded.
                    if (insPts != null)
                    {
                        // -----------rotazione + spostamento ------------

                        for (int i = 0; i < insPts.GetCount(); i++)
                        {
                            CADDatoArrayMgd idata = new CADDatoArrayMgd();

                            idata.Add((int)CADDatoArrayMgd.DatoType.CENTR_ARC, insPts[i].GetPunto());
                            idata.Add((int)CADDatoArrayMgd.DatoType.TESTO, strVals[i].GetStringa());
                            idata.Add((int)CADDatoArrayMgd.DatoType.ALTEZZ0, vals[i].GetDouble());
                            idata.Add((int)CADDatoArrayMgd.DatoType.ROT_ANGLE, valsAngle[i].GetDouble());
                            idata.Add((int)CADDatoArrayMgd.DatoType.ASPEETO, valsRatio[i].GetDouble());
                            idata.Add((int)CADDatoArrayMgd.DatoType.STILETESTO, validStyleData[i].GetStringa());

                            IEntityIDMgd nId = null;
                            entUtils.DrawEntity(out nId, (int)CADFactoryMgd.DXF_ENTITY_TYPE.DXF_TEXT, idata);

                            if (nId != null)
                            {
                                CADDatoArrayMgd wblkgn = new CADDatoArrayMgd();
                                // Every new text carries the CD-ATT_TXT application with the
                                // string "cdtxtexp". textCur keeps a running index across all
                                // sources.
                                wblkgn.Add((int)CADDatoArrayMgd.DatoType.REGAPP, "CD-ATT_TXT");   //appcode                     
                                wblkgn.Add((int)CADDatoArrayMgd.DatoType.NAME_STRING, "cdtxtexp");
                                nId.SetXData(wblkgn);

                                textIds.Add(textCur++, nId);

                            }
                        }

                        // ------------------
                    }
                    
                    IBlockIDMgd blkId = null;
                    b.GetBlockID(out blkId);

                    CADDatoArrayMgd filter2 = new CADDatoArrayMgd();
                    filter2.Add((int)CADDatoArrayMgd.DatoType.DXFNAME_CODE, "TEXT");

                    CADDatoArrayMgd selAttr = new CADDatoArrayMgd();
                    // Selects the TEXT entities inside the referenced block definition by passing
                    // the block id to the selection.
                    entUtils.SSGetEntity(selAttr, "_X", null, null, filter2, blkId);

                    foreach (CADDatoArrayMgd.CADDato atDef in selAttr)
                    {
                        IEntityIDMgd def = atDef.GetEntityID();

                        CADDatoArrayMgd inputData = new CADDatoArrayMgd();
                        inputData.Add((int)CADDatoArrayMgd.DatoType.CENTR_ARC);
                        inputData.Add((int)CADDatoArrayMgd.DatoType.TESTO);
                        inputData.Add((int)CADDatoArrayMgd.DatoType.ALTEZZ0);
                        inputData.Add((int)CADDatoArrayMgd.DatoType.ROT_ANGLE);
                        inputData.Add((int)CADDatoArrayMgd.DatoType.ASPEETO);
                        inputData.Add((int)CADDatoArrayMgd.DatoType.STILETESTO);

                        def.GetDato(inputData);

                        IEntityIDMgd nId = null;
                        CADDatoArrayMgd outputData = new CADDatoArrayMgd();

                        // Definition texts use block coordinates and are moved by adding the
                        // insertion point component by component. A text at (1,2,0) in a block
                        // inserted at (100,50,0) lands at (101,52,0).
                        Point3DMgd ptIns = inputData[0].GetPunto();
                        ptIns.x += spos.x;
                        ptIns.y += spos.y;
                        ptIns.z += spos.z;

                        outputData.Add((int)CADDatoArrayMgd.DatoType.CENTR_ARC, ptIns);
                        outputData.Add((int)CADDatoArrayMgd.DatoType.TESTO, inputData[1].GetStringa());
                        outputData.Add((int)CADDatoArrayMgd.DatoType.ALTEZZ0, inputData[2].GetDouble());
                        outputData.Add((int)CADDatoArrayMgd.DatoType.ROT_ANGLE, inputData[3].GetDouble());
                        outputData.Add((int)CADDatoArrayMgd.DatoType.ASPEETO, inputData[4].GetDouble());                        
                        outputData.Add((int)CADDatoArrayMgd.DatoType.STILETESTO, inputData[5].GetStringa());

                        entUtils.DrawEntity(out nId, (int)CADFactoryMgd.DXF_ENTITY_TYPE.DXF_TEXT, outputData);

                        if (nId != null)
                        {
                            CADDatoArrayMgd wblkgn = new CADDatoArrayMgd();
                            wblkgn.Add((int)CADDatoArrayMgd.DatoType.REGAPP, "CD-ATT_TXT");   //appcode                     
                            wblkgn.Add((int)CADDatoArrayMgd.DatoType.NAME_STRING, "cdtxtexp");
                            nId.SetXData(wblkgn);

                            textIds.Add(textCur++, nId);
                        }

                    }                    
                }
                else if (d.GetEntityID().GetGraphicalType() == (int)CADFactoryMgd.DXF_ENTITY_TYPE.DXF_TEXT)
                {
                    // A plain text is copied with the same six properties. The original entity is
                    // left in place.
                    IEntityIDMgd id = d.GetEntityID();
                    CADDatoArrayMgd inputData = new CADDatoArrayMgd();

                    inputData.Add((int)CADDatoArrayMgd.DatoType.CENTR_ARC);
                    inputData.Add((int)CADDatoArrayMgd.DatoType.TESTO);
                    inputData.Add((int)CADDatoArrayMgd.DatoType.ALTEZZ0);
                    inputData.Add((int)CADDatoArrayMgd.DatoType.ROT_ANGLE);
                    inputData.Add((int)CADDatoArrayMgd.DatoType.ASPEETO);
                    inputData.Add((int)CADDatoArrayMgd.DatoType.STILETESTO);           

                    id.GetDato(inputData);

                    IEntityIDMgd nId = null;
                    CADDatoArrayMgd outputData = new CADDatoArrayMgd();

                    outputData.Add((int)CADDatoArrayMgd.DatoType.CENTR_ARC, inputData[0].GetPunto());
                    outputData.Add((int)CADDatoArrayMgd.DatoType.TESTO, inputData[1].GetStringa());
                    outputData.Add((int)CADDatoArrayMgd.DatoType.ALTEZZ0, inputData[2].GetDouble());
                    outputData.Add((int)CADDatoArrayMgd.DatoType.ROT_ANGLE, inputData[3].GetDouble());
                    outputData.Add((int)CADDatoArrayMgd.DatoType.ASPEETO, inputData[4].GetDouble());                    
                    outputData.Add((int)CADDatoArrayMgd.DatoType.STILETESTO, inputData[5].GetStringa());

                    entUtils.DrawEntity(out nId, (int)CADFactoryMgd.DXF_ENTITY_TYPE.DXF_TEXT, outputData);

                    if (nId != null)
                    {
                        CADDatoArrayMgd wblkgn = new CADDatoArrayMgd();
                        wblkgn.Add((int)CADDatoArrayMgd.DatoType.REGAPP, "CD-ATT_TXT");   //appcode                     
                        wblkgn.Add((int)CADDatoArrayMgd.DatoType.NAME_STRING, "cdtxtexp");
                        nId.SetXData(wblkgn);

                        textIds.Add(textCur++, nId);
                    }
                }
            }
            // TxtExp receives all new text ids at once. When none were made, only a prompt notice
            // is shown, and the lock is still released.
            if (textIds.GetCount() > 0)
            {
                CadUtility.TxtExp(textIds);
            }
            else
            {
                genUtils.Prompt(diz.TrMsg("\nNessun testo o attributo trovato!"));
            }
            // OK 

            genUtils.LockCurDoc(false);
        }
        // ---- 

        #region SPAZI-PIATTONE BIM   
        public static string GetScenarioFolder()
        {
            // Returns a folder relative to the CD data path. A missing CurrentScenario.set, an
            // unreadable first line (null) or "default" in any case gives "CDBIM". Otherwise the
            // first line names a subfolder: "Rail" gives "CDBIM\Scenarios\Rail" when that
            // directory exists, and "CDBIM" when it does not.
            string root = "CDBIM";

            string path = CDProjectManager.Utils().GetCDPath();
            string file = path + "CDBIM\\CurrentScenario.set";

            if (!File.Exists(file))
            {
                return root;
            }

            // Only the first line is read, and the reader is closed straight after.
            StreamReader sr = new StreamReader(file);

            string txt = sr.ReadLine();
            sr.Close();

            if (txt == null || txt.ToLower() == "default")
            {
                return root;
            }

            root = "CDBIM\\Scenarios\\" + txt;
            // The existence check uses the full path, but the returned value stays relative so
            // callers can join it to the CD path themselves.
            if (!Directory.Exists(path + root))
            {
                root = "CDBIM";
            }

            return root;
        }
        //----------------

        public static void CDSpaces(int activationType)
        {
            // The instance is made only once, so the window handle captured by its constructor is
            // fixed at the first call. Later calls reuse both.
            if (_bimSpacesCommand == null)
                _bimSpacesCommand = new Program();

            _bimSpacesCommand.StartCDSpaces(activationType);

        }
        /// <summary>
        /// Runs only through CDSpaces, so it sets the static handle once.
        /// </summary>
        public Program()
        {
            _cadHwnd = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;      // Obtiene l'handle alla finestra di AutoCAD
        }
        /// <summary>
        /// Metodo cercato da Architetti
        /// </summary>
        /// <param name="action"> 0 uscita, 1 cambiata directory, 2 cambiato doc</param>
        public static void UpdateCDSpaces(int action)
        {
            // Nothing happens before the first spaces form exists. Only a form bound to a current
            // document is closed.
            if (_bimSpacesCommand == null) return;
            if (_bimSpacesCommand._bimSpacesForm == null) return;
            if (_bimSpacesCommand._bimSpacesForm.GetCurDoc() != "")
            {
                IDizionarioMgd diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("talvivio.dll");                
                // Actions 0 and 2 warn before closing. Action 1 closes the form without a message.
                if (action == 0 || action == 2)
                {
                    System.Windows.Forms.MessageBox.Show(null, diz.TrMsg("Il comando di gestione degli spazi non può essere usato su più file e verrà chiuso!"), "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                _bimSpacesCommand._bimSpacesForm.ForceClose();
            }
        }
        /// <summary>
        /// Requires an earlier StartCDSpaces that created the form. It disposes that form and
        /// reopens in the stored activation mode.
        /// </summary>
        public static void ReStartCDSpace()
        {
            _bimSpacesCommand._bimSpacesForm.Dispose();
            _bimSpacesCommand.StartCDSpaces(_bimSpaceActivationType);
        }
        // ------------------
        
        public void StartCDSpaces(int activationType)
        {
            // Although an instance method, it reads and writes the form through the static
            // _bimSpacesCommand, which is this same instance when called from CDSpaces or
            // ReStartCDSpace.
            IDizionarioMgd diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("talvivio.dll");
           
            _bimSpaceActivationType = activationType;

            // A visible form blocks a second start, and the warning is owned by that form. A
            // hidden or closed form lets the command start again.
            if (_bimSpacesCommand._bimSpacesForm != null && _bimSpacesCommand._bimSpacesForm.Visible)
            {
                MessageBox.Show(_bimSpacesCommand._bimSpacesForm, diz.TrMsg("Comando già attivo!"), "CIVIL Design",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (!CDProjectManager.IsCDInizializzato())
            {
                return;
            }

            if ( !CheckIfcObjDefinition(diz))
            {                
                return;
            }

            bool plano_planim = true;

            // Here only values above 0 leave plan mode. A negative value such as -1 stays in plan
            // mode, while ProjectTo3DObj treats it as non-plan.
            if(activationType > 0)
            { 
                plano_planim = false;
            }

            // 2) Leggere tutti i file/oggetti 3D per tipo sfruttando singleton:

            WaitWnd.WaitWndFun wait = new WaitWndFun(diz.TrMsg("Caricamento oggetti..."), GIF_TYPE.GIF_BULBS,
                                     Color.AliceBlue, Color.Black);

            wait.Show();

            CADFactory.GetEntityUtils();
            ITracciatoFactoryMgd trFac = ITracciatoFactoryMgd.getFactory(0);
                
                // On success the alignments go to the spaces form and are not released here. Only
                // the secondary-spaces failure releases them.
                var trac = CadUtility.GetAllAlignments(plano_planim);
               
             Objects3D objs = new Objects3D(diz);
             string errMsg = "";                
                        
             // The load runs with no classification or material manager. A zero result closes the
             // wait window, shows the translated error and ends the command.
             if (CadUtility.LoadObjects3D(ref objs, null, null,ref errMsg, isSingle: false) == 0)
             {                 
                 wait.Close();
                 MessageBox.Show(null, diz.TrMsg(errMsg), "CIVIL Design");
                 return;
             }

            wait.Close();         
            // -------------

            ITableUtilsMgd tabUtils = CADFactory.GetTableUtils();           

            CADDatoArrayMgd layerList = new CADDatoArrayMgd();

            // Only layers named with the BIM_ prefix are offered to the spaces form.
            tabUtils.FindLayerNamesByNamePrefix("BIM_", layerList);          

            List<string> layerList1 = new List<string>();

            foreach (CADDatoArrayMgd.CADDato d in layerList)
            {
                layerList1.Add(d.GetStringa());
            }

            // lettura spazi realizzati sin ora
            CDSecondarySpaces secSpaces = CdSpacesManager.ReadSecondarySpaces();

            // A null result means the lateral and vertical spaces could not be read. The
            // alignments are released before returning.
            if(secSpaces == null)
            {
                MessageBox.Show(null, diz.TrMsg("Problemi nella lettura degli spazi laterali e verticali"), "CIVIL Design",
                       MessageBoxButtons.OK, MessageBoxIcon.Error);

                trac.ForEach( t => t.liberaPtr());
                return;
            }  
            // ----------

            _bimSpacesCommand._bimSpacesForm = new FormSpaces(diz, trac, layerList1, objs, secSpaces, plano_planim);

            // A process without a known main window (Mono gives 0) shows it unowned: a zero owner handle throws there.
            _bimSpacesCommand._bimSpacesForm.Show(_cadHwnd == IntPtr.Zero ? null : new WindowWrapper(_cadHwnd));
        }
        // ----------------


        public static void CDLoftSections(int activationType)       // creare solid3d singoli per ogni LAYER BIM_CD-SE-* selezionato
        {
            // Lofts one solid per chosen CD-SE layer through the selected section title blocks.
            // Each section's polylines on a checked layer are rebuilt as 3D polylines tagged with
            // the section index and side. Polylines of the same layer and side on consecutive
            // sections are then lofted along a path interpolated on the alignment.
            IDizionarioMgd diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("talvivio.dll");

            IEntityUtilsMgd entUtils = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd genUtils = CADFactory.GetGeneralUtils();
            ITableUtilsMgd tabUtils = CADFactory.GetTableUtils();

            IGestioneOggettoFactoryMgd gestOggettoFac = IGestioneOggettoFactoryMgd.getFactory(4);
            List<IGestioneOggettoMgd> gestSezioni = new List<IGestioneOggettoMgd>();
            List<ISezioneMgd> sections = new List<ISezioneMgd>();

            List<Tuple<string, bool>> layerCheckList = new List<Tuple<string,bool>>();           // ID LAYERS DISPONIBILI SOLIDO

            List<string> layerCreated = new List<string>();

            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            CADDatoArrayMgd filter1 = new CADDatoArrayMgd();

            // The wildcard keeps only INSERT entities whose block name starts with CD-SE.
            filter1.Add((int)CADDatoArrayMgd.DatoType.BLOCK_NAME, "CD-SE*");
            filter1.Add((int)CADDatoArrayMgd.DatoType.DXFNAME_CODE, "INSERT");

            // Every exit below, including the empty-selection else branch, calls LockCurDoc(false)
            // before leaving.
            genUtils.LockCurDoc(true);

            if (entUtils.SSGetEntity(filter, null, null, null, filter1, 10002) > 0)
            {
                foreach (CADDatoArrayMgd.CADDato d in filter)
                {
                    IEntityIDMgd id = ((CADDatoArrayMgd.CADDato)d).GetEntityID();

                    IGestioneOggettoMgd gestSezione = (IGestioneOggettoMgd)gestOggettoFac.getGestioneOggetto(2);
                    // Only titles that load from their entity id with a positive result take part.
                    // The others are dropped silently.
                    if (gestSezione.caricaDaId(id) > 0)
                    {
                        gestSezioni.Add(gestSezione);
                    }
                }

                if (gestSezioni.Count == 0)
                {
                    MessageBox.Show(null, diz.TrMsg("Nessun cartiglio sezione selezionato!"), "CIVIL Design");
                    // This return, like the one below for a missing alignment, first releases the
                    // document lock taken by LockCurDoc(true).
                    genUtils.LockCurDoc(false);
                    return;
                }

                // tracciato associato al primo cartiglio
                ITracciato tr = gestSezioni[0].getTracciatoAssociato();

                // The alignment comes from the first loaded title only, and all sections are
                // searched on it.
                if (tr == null)
                {
                    MessageBox.Show(null, diz.TrMsg("Nessuna tracciato associato alle sezioni!"), "CIVIL Design");
                    genUtils.LockCurDoc(false);
                    return;
                }

                // Allocates a section container, initialises it and fills it with the planimetric
                // sections of that alignment. It is released on both the cancel exit and the
                // normal exit.
                ISezioniMgd sezioniTr = (ISezioniMgd)CDEngineeringFactory.allocaICDObject((int)ICDObjectMgd.CdInterfaceTypes.CDINTERFACE_SEZIONITR);
                sezioniTr.Inizializza((int)CDIdEntita.CDIDENT_SEZIONITR);             
                tr.caricaSezioniPlanimetriche(sezioniTr);

                // For each title, the first planimetric section whose NOME_OGGETTO equals the
                // title's name is collected. Titles without a match add nothing.
                foreach (IGestioneOggettoMgd gestObj in gestSezioni)
                {
                    foreach (var gOb in sezioniTr.getSezioniGroup())
                    {
                        ISezioneMgd sez = (ISezioneMgd)((IGroupMember)gOb).getContenuto();

                        DatoMgd outdata = new DatoMgd();

                        sez.getDato((int)CDAttributo.NOME_OGGETTO, outdata);

                        if (gestObj.getNome() == outdata.stringa)
                        {
                            sections.Add(sez);
                            break;
                        }
                    }
                }

                CADDatoArrayMgd inData = new CADDatoArrayMgd();

                // Every layer named with the CD-SE prefix starts unchecked. Tuples are immutable,
                // so the form must replace entries to mark a layer as chosen.
                tabUtils.FindLayerNamesByNamePrefix("CD-SE", inData);                     

                foreach(CADDatoArrayMgd.CADDato d in inData)
                {
                    layerCheckList.Add(new Tuple<string, bool>(d.GetStringa(),false));
                }

                TestFormLoftSections form = new TestFormLoftSections(sections, layerCheckList, diz);

                // Cancel releases the alignment and the section container and unlocks the document
                // before returning.
                if (form.ShowDialog() == DialogResult.Cancel)
                {
                    tr.liberaPtr();
                    sezioniTr.liberaPtr();
                    genUtils.LockCurDoc(false);

                    return;
                }

                // 1) ordine sezioni
                SortedDictionary<double, IGestioneOggettoMgd> sectionSorted = new SortedDictionary<double, IGestioneOggettoMgd>();

                // Titles are ordered by initial chainage. When two share the same value, for
                // example 120.0, only the first one loaded is kept.
                foreach(IGestioneOggettoMgd obj in gestSezioni)
                {
                    double prog = obj.getProgressivaIniziale();

                    if (!sectionSorted.ContainsKey(prog))
                    {
                        sectionSorted.Add(prog, obj);
                    }
                }


                // 2) trovare i poly corrispondenti ad ogni layer e creare solido
                int index = 0;

                // index counts every section in chainage order, even one that draws no polyline.
                // It is stored in the extended data, so a gap in the indices later splits the
                // loft.
                foreach (IGestioneOggettoMgd gestObj in sectionSorted.Values)
                {                  
                    string name = gestObj.getNome();
                    // way is set once per section and is not reset between polylines. An open
                    // polyline with the flag off reuses the side found on an earlier polyline of
                    // the same section, or -1 if none was found.
                    int way = -1;

                    IGroup poliGroup = gestObj.GetGruppoICPolilinee();       // polilinee della sezione

                    foreach (ISezioneMgd sez in sections)
                    {
                        DatoMgd stwd = new DatoMgd();
                        DatoMgd c_d_en = new DatoMgd();

                        sez.getDato((int)CDAttributo.NOME_OGGETTO, stwd);

                        if (name == stwd.stringa)
                        {
                            double[,] _mximt = new double[4, 4];

                            // The 4x4 matrix maps the section's drawing coordinates into its 3D
                            // position along the alignment. Each new polyline is transformed with
                            // it.
                            sez.GetMatrix3DSezTr(out _mximt);

                            foreach (var poliGr in poliGroup)
                            {
                                IPolilinea poliMember = (IPolilinea)((IGroupMember)poliGr).getContenuto();
                                DatoMgd c_pr = new DatoMgd();

                                // stwd is reused to hold the polyline's layer. The name comparison
                                // that needed the section name has already been done.
                                poliMember.getDato((int)CDAttributo.POLILINEA_LAYER, stwd);
                                poliMember.getDato((int)CDAttributo.POLILINEA_TIPO, c_pr);                               

                                // Tuple equality compares both items, so a layer counts only if
                                // the list holds that exact name paired with true.
                                if ( layerCheckList.Contains(new Tuple<string,bool>(stwd.stringa, true)))
                                { 
                                    // 3D polylines :
                                    ILayerIDMgd layerRef = null;

                                    // Every "-SE" in the name becomes "-PS". For example,
                                    // "CD-SE-ASPHALT" gives "CD-PS-ASPHALT" as the output layer.
                                    string layer = stwd.stringa.Replace("-SE", "-PS");     // reference to section settings

                                    IEntityIDMgd eid = null;                                        
                                    poliMember.GetEntityId(ref eid);

                                    ILayerIDMgd layerRef1 = null;

                                    int result = 0;
                                    // With a source layer, the new layer copies three property
                                    // values from it. Without one, it is created with defaults.
                                    // layerCreated makes each output layer be added once and
                                    // drives the loft pass later.
                                    if ((result = tabUtils.FindLayerByName(out layerRef1, stwd.stringa)) == (int)ITableUtilsMgd.ErrorTable.kOk)
                                    {
                                        CADDatoArrayMgd layerData = new CADDatoArrayMgd();

                                        layerData.Add(10201);
                                        layerData.Add(10202);
                                        layerData.Add(10203);

                                        layerRef1.GetDato(layerData);

                                        if ( !layerCreated.Contains(layer) )
                                        {
                                            tabUtils.AddLayer(out layerRef, layer, layerData);
                                            layerCreated.Add(layer);
                                        }
                                    }
                                    else
                                    {
                                        if (!layerCreated.Contains(layer))                                            
                                        {
                                            tabUtils.AddLayer(out layerRef, layer);
                                            layerCreated.Add(layer);
                                        }
                                    }

                                    IPolilinea sectionPoly = (IPolilinea)CDEngineeringFactory.allocaICDObject(eid, ICDObjectMgd.CdInterfaceTypes.CDINTERFACE_POLILINEA);
                                    IGroup vtxgroup = sectionPoly.getVertexGroup();
                                    CADDatoArrayMgd vertexes = new CADDatoArrayMgd();

                                    List<Point3DMgd> pts = new List<Point3DMgd>();                                       

                                    int it = 0;

                                    double midVal = 0;
                                    bool closed = false;

                                    // Vertices are moved by subtracting the title's origin in x
                                    // and y, so the section is drawn local to its title. midVal
                                    // sums the untranslated x values.
                                    foreach (IGroupMember pt in vtxgroup)
                                    {
                                        DatoMgd d = new DatoMgd();
                                        DatoMgd d1 = new DatoMgd();

                                        ((ICDObjectMgd)pt).getDato((int)CDAttributo.VERTICE_POSIZIONE, d1);
                                                           
                                        d.tipo = (int)CDAttributo.VERTICE_POSIZIONE;
                                        d.punto.x = d1.punto.x - gestObj.getOrigine().x;
                                        d.punto.y = d1.punto.y - gestObj.getOrigine().y;

                                        midVal += d1.punto.x;                                      

                                        pts.Add(d.punto);
                                        vertexes.Add(it++, d.punto);
                                    }

                                    // midVal is the mean x of the vertices. For example, x values
                                    // 10, 20 and 30 give 20, and a title origin x of 25 then sets
                                    // way to 0.
                                    midVal /= it;

                                    Point3DMgd firstp = pts.First();
                                    Point3DMgd lastp = pts.Last();

                                    // A polyline counts as closed when its first and last vertices
                                    // agree within 0.0001 in both x and y.
                                    if(Math.Abs(firstp.x - lastp.x) < 0.0001 && Math.Abs(firstp.y - lastp.y) < 0.0001 )
                                    {
                                        closed = true;
                                    }

                                    // The side is decided only for polylines whose type flag is
                                    // true or that are closed.
                                    if (c_pr.booleano || closed)
                                    {
                                        if (gestObj.getOrigine().x > midVal)
                                        {
                                            way = 0;                    //sx to dx
                                        }
                                        else
                                        {
                                            way = 1;
                                        } 
                                    }

                                    IPolylineIDMgd polyFree = null;

                                    CADDatoArrayMgd polyData = new CADDatoArrayMgd();
                                    polyData.Add((int)CADDatoArrayMgd.DatoType.VERTICI, vertexes);
                                    polyData.Add((int)CADDatoArrayMgd.DatoType.LAYER, layer);

                                    // Drawn on the output layer in local coordinates, then moved
                                    // into 3D by the section matrix.
                                    entUtils.DrawPolyline(out polyFree, (int)CADFactoryMgd.DXF_ENTITY_TYPE.DXF_POLYLINE, polyData);
                                    polyFree.TransformBy(_mximt);

                                    //XDATA----------
                                    CADDatoArrayMgd wblkgn = new CADDatoArrayMgd();
                                    // Read back later by position: item 1 is the section index and
                                    // item 3 the side. The order added here must match those
                                    // reads.
                                    wblkgn.Add((int)CADDatoArrayMgd.DatoType.REGAPP, "CDLOFT");   //appcode 
                                    wblkgn.Add((int)CADDatoArrayMgd.DatoType.REALE, index);
                                    wblkgn.Add((int)CADDatoArrayMgd.DatoType.NAME_STRING, layer);                        
                                    wblkgn.Add((int)CADDatoArrayMgd.DatoType.REALE, way);
                                    polyFree.SetXData(wblkgn);
                                    //-------
                                }
                            }
                            break;
                        }
                    }
                    index++;
                    // The section's polyline group is released after every section, whether or not
                    // a matching planimetric section was found.
                    poliGroup.liberaPtr();                    
                }               

                //OK abbiamo generato le diverse polilinee dei diversi layers: ora le uniamo per ogni layer con stesso nome e generiamo solidi

                Cursor.Current = Cursors.WaitCursor;
                IModelingUtilsMgd modelUtils = CADFactory.GetModelingUtils();

                foreach (string layer in layerCreated)
                {
                    CADDatoArrayMgd polys = new CADDatoArrayMgd();

                    CADDatoArrayMgd curFilter = new CADDatoArrayMgd();

                    curFilter.Add((int)CADDatoArrayMgd.DatoType.REGAPP, "CDLOFT");
                    curFilter.Add((int)CADDatoArrayMgd.DatoType.LAYER,layer);

                    // Collects every tagged polyline on this output layer. Any result other than 1
                    // skips the layer.
                    if (entUtils.SSGetEntity(polys, "_X", null, null, curFilter, 10001) == 1)
                    {
                        List<PolySection> polSection = new List<PolySection>();

                        // 1)
                        for (int i = 0; i < polys.GetCount(); i++)
                        {
                            IPolylineIDMgd eid = polys[i].GetEntityID() as IPolylineIDMgd;

                            CADDatoArrayMgd outXdata = new CADDatoArrayMgd();

                            eid.GetXData("CDLOFT", outXdata);

                            int way = outXdata[3].GetIntero();

                            //POLYSECTION----------
                            int indexx = outXdata[1].GetIntero();

                            PolySection pol = new PolySection();
                            pol.ElementSide = way;
                            pol.SectionIndex = indexx;

                            pol.id = eid;

                            polSection.Add(pol);
                            // ------
                        }

                        // Sorting by index before grouping by side keeps every side group in
                        // section order.
                        var tmp = polSection.OrderBy(t => t.SectionIndex).ToList();
                        var polSectionLook = tmp.ToLookup(t => t.ElementSide);

                        foreach (var group in polSectionLook)
                        {
                            List<IPolylineIDMgd> epoly = polSectionLook[group.Key].Select(t => t.id).ToList();
                            List<int> insertedIndexes = polSectionLook[group.Key].Select(t => t.SectionIndex).ToList();

                            List<List<IPolylineIDMgd>> continuousPolys = new List<List<IPolylineIDMgd>>();
                            List<IPolylineIDMgd> curPolys = new List<IPolylineIDMgd>();

                            List<List<Point3DMgd>> continuousPts = new List<List<Point3DMgd>>();
                            List<Point3DMgd> curPts = new List<Point3DMgd>();

                            // Splits each side group into runs of consecutive indices. Indices
                            // [0,1,2,4,5] give runs [0,1,2] and [4,5]. A lone [7] becomes its own
                            // run.
                            for (int i = 0; i < epoly.Count(); i++)
                            {
                                IPolylineIDMgd p = epoly[i];

                                CADDatoArrayMgd vrt = new CADDatoArrayMgd();
                                vrt.Add((int)CADDatoArrayMgd.DatoType.VERTICI);

                                p.GetVertexes(vrt);

                                // The first vertex of each section polyline becomes one point of
                                // that run's path.
                                Point3DMgd pt = vrt[0].GetArray()[0].GetPunto();

                                if (i != epoly.Count() - 1 && insertedIndexes[i] == insertedIndexes[i + 1] - 1)
                                {
                                    curPts.Add(pt);
                                    curPolys.Add(p);
                                }
                                else if (i > 0 && i == epoly.Count() - 1 && insertedIndexes[i] == insertedIndexes[i - 1] + 1)
                                {
                                    curPts.Add(pt);
                                    curPolys.Add(p);
                                }
                                else
                                {
                                    curPts.Add(pt);
                                    curPolys.Add(p);

                                    continuousPts.Add(curPts);
                                    continuousPolys.Add(curPolys);

                                    curPts = new List<Point3DMgd>();
                                    curPolys = new List<IPolylineIDMgd>();
                                }
                            }

                            if (curPts.Count > 0)
                            {
                                continuousPts.Add(curPts);
                            }

                            if (curPolys.Count > 0)
                            {
                                continuousPolys.Add(curPolys);
                            }

                            for (int j = 0; j < continuousPts.Count; j++)
                            {
                                List<Point3DMgd> pPolys = continuousPts[j];
                                List<IPolylineIDMgd> eeP = continuousPolys[j];

                                // The run's start points are interpolated along the alignment to
                                // give the path, which is drawn as a polyline on the same layer.
                                List<Point3DMgd> polInterpolated = CadUtility.GetPol3Interpolata(pPolys, tr, 1);

                                CADDatoArrayMgd verticiLong = new CADDatoArrayMgd();
                                CADDatoArrayMgd polsIds = new CADDatoArrayMgd();

                                int i = 0;

                                polInterpolated.ForEach(t => verticiLong.Add(i++, t));
                                i = 0;
                                eeP.ForEach(t => polsIds.Add(i++, t));

                                IPolylineIDMgd plineL;

                                CADDatoArrayMgd patLinDes = new CADDatoArrayMgd();
                                patLinDes.Add((int)CADDatoArrayMgd.DatoType.VERTICI, verticiLong);
                                patLinDes.Add((int)CADDatoArrayMgd.DatoType.LAYER, layer);
                                patLinDes.Add((int)CADDatoArrayMgd.DatoType.NAME_STRING, 1);

                                entUtils.DrawPolyline(out plineL, (int)CADFactoryMgd.DXF_ENTITY_TYPE.DXF_POLYLINE, patLinDes);

                                CADDatoArrayMgd loftData = new CADDatoArrayMgd();
                                loftData.Add(0, 1);

                                IEntityIDMgd loft;
                                // Each run is lofted along its own path with key 0 set to 1, the
                                // value CDLoft uses for a ruled loft.
                                modelUtils.CreateLoftedSolid3d(out loft, polsIds, plineL, loftData, layer);
                            }
                        }                    
                    }   
                }

                // Both native objects are released only after every layer has been lofted, since
                // the path interpolation needs the alignment.
                tr.liberaPtr();
                sezioniTr.liberaPtr();
                //---------------------------------------
                genUtils.LockCurDoc(false);
                Cursor.Current = Cursors.Default;
            }
            else
            {
                // An empty or cancelled title selection only releases the lock.
                genUtils.LockCurDoc(false);
            }
        }

        // --------------

        #endregion


        // Provvisori 
        public static bool CheckIfcObjDefinition(IDizionarioMgd diz)
        {
            // The check fails when the number of object names read differs from the number of
            // names in BIM_OBJ.Type, in either direction. For example, 11 names against a 12-name
            // enum gives false after the stop message.
            CdObjectsManager.Init(false);
            if (CdObjectsManager.GetObjectsNames().Count != Enum.GetNames(typeof(BIM_OBJ.Type)).Length)
            {
                MessageBox.Show(null, diz.TrMsg("ERRORE INTERNO!\n\nREINSTALLARE IL PRODOTTO!"), "CIVIL Design",
                           MessageBoxButtons.OK, MessageBoxIcon.Stop);

                return false;
            }

            return true;
        }
    }

}
