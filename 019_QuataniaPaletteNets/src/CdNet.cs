/*
 * Keeps an in-memory model of one named network in the current CAD drawing: lists of junction
 * blocks and link polylines that sit on the net's layer and carry the networks xdata application.
 * The interactive methods ask the user to pick or place nodes, link vertices and split points, and
 * return new CdJunction and CdLink objects; AddElement, UpdateJunction, UpdateLink and SplitLink
 * then draw them and keep the nodi and rami lists in step with the drawing. Links refer to their
 * end junctions by name and by handle; GetLinkJunctions resolves the ends by handle, and updating
 * a junction rewrites the names, handles and end vertices stored on its links. After geometry
 * changes, AllineaNodi rotates node blocks along their links and DisegnaTesti erases and redraws
 * label texts on separate text and coordinate layers, tagging each text with its owner's handle so
 * that CancellaTesti can find it again. Drawing changes are wrapped in LockCurDoc(true) and
 * LockCurDoc(false) on the current document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Quatania.CADInterfaceMgd;
using Quatania.CADFactoryMgd;
using Quatania.GenericDatoMgd;
using Quatania.CDGeometryMix;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.CDEngineeringMix;
using SD = System.Drawing;


namespace Quatania.PaletteNets
{
  /// <summary>
  /// Holds one network's name, type and its junction and link lists. The lists are the working
  /// model that every method reads and changes; they are refilled from the drawing only by
  /// LoadFromDrawing and grow through the add and split methods.
  /// </summary>
  public  class CdNet
  { 
   #region Declarations

        /// <summary>
        /// Network name. It is appended to CdNetManager.LAYER_NET_PREFIX to form the layer of nodes
        /// and links, and with the text and coordinate suffixes to form the label layers, so
        /// changing it after drawing sends every lookup to other layers.
        /// </summary>
        public string Nome
        {
            get { return nome; }
            set { nome = value; }
        }

        /// <summary>
        /// Network type. The two-argument constructor uses it as a folder name under GenericNets to
        /// build blockPath; setting it later does not rebuild that path.
        /// </summary>
        public string Tipo
        {
            get { return tipo; }
            set { tipo = value; }
        }

        /// <summary>
        /// The setter replaces the list object that every method here reads and adds to directly.
        /// </summary>
        public List<CdJunction> Nodi
        {
            get { return nodi; }
            set { nodi = value; }
        }

        /// <summary>
        /// The setter replaces the list that the link lookups, splits and label drawing all work
        /// on.
        /// </summary>
        public List<CdLink> Rami
        {
            get { return rami; }
            set { rami = value; }
        }
       #endregion

        #region Private Members
        private string nome = "";
        private string tipo = "";
        private List<CdJunction> nodi = new List<CdJunction>();
        private List<CdLink> rami = new List<CdLink>();
        /// <summary>
        /// Folder of junction blocks passed to CdJunction.Draw; it stays empty when the
        /// parameterless constructor is used.
        /// </summary>
        private string blockPath = "";

        /// <summary>
        /// Keys passed to getDato on polyline vertex objects. The first yields the vertex point;
        /// the second yields a state value, and the code treats a nonzero state as the start of an
        /// arc.
        /// </summary>
        private const int CD_VERTEX_PUNTO_INC = 22167;
        private const int CD_VERTEX_STATO = 22171;
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves name, type and block folder empty, so any later Draw call receives an empty block
        /// path.
        /// </summary>
        public CdNet()
        {

        }

        public CdNet(string _nome, string _tipo)
        {
            nome = _nome;
            tipo = _tipo;

            // Built once here from the CD root folder and the network type, for example
            // GenericNets\<tipo>\JUNC\ below that root.
            blockPath = ProjectManager.CDProjectManager.Utils().GetCDPath() + "GenericNets\\" + tipo + @"\JUNC\";
        }
 
        #endregion

        #region Public Methods
        /// <summary>
        ///  Carica la rete dal disegno corrente
        /// </summary>
        /// <returns></returns>
        public int LoadFromDrawing()
        {
            // Clearing first makes the load a full rebuild, so calling it again does not duplicate
            // entries.
            nodi.Clear();
            rami.Clear();

            IEntityUtilsMgd iEntUtils = CADFactory.GetEntityUtils();
            CADDatoArrayMgd ssRetData = new CADDatoArrayMgd();
            CADDatoArrayMgd filter = new CADDatoArrayMgd();

            // The filter keeps only entities tagged with the networks application (group 1001)
            // that lie on this net's layer (group 8).
            filter.Add(1001, CdNetManager.APP_NETWORKS);
            filter.Add(8, CdNetManager.LAYER_NET_PREFIX + nome);

            // Only a return of 1 counts as a usable selection. Any other code leaves both lists
            // empty and is passed back to the caller unchanged.
            int ret = iEntUtils.SSGetEntity(ssRetData, "_X", null, null, filter, 10003);

            if (ret == 1)
            {
                foreach (CADDatoArrayMgd.CADDato retElement in ssRetData)
                {
                    var id = retElement.GetEntityID();

                    // Block references become junctions and polylines become links; entities of
                    // any other type in the result are ignored.
                    if (id is IBlockRefIDMgd)
                    {
                        CdJunction new_node = new CdJunction(id as IBlockRefIDMgd);

                        nodi.Add(new_node);
                    }
                    else if (id is IPolylineIDMgd)
                    {
                        CdLink new_link = new CdLink(id as IPolylineIDMgd);

                        rami.Add(new_link);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Prende da disegno un buon nodo
        /// </summary>
        /// <param name="IN">Nodo di ingresso, se non selezionato un bel nodo torna null</param>
        /// <param name="OUT">Nodo di uscita, se non selezionato un bel nodo torna null</param>
        /// <returns>
        /// Codice di controllo:
        ///                     1  -> operazione riuscita
        ///                     0  -> operazione fallita
        /// </returns>
        public int AskForAddingLink(out CdJunction IN, out CdJunction OUT, out CdLink link,TranslationManager diz, NetSettings ns)
        {
            // All three outputs start as null, so every abort path below returns 0 without handing
            // back a half-built object.
            IN = null;
            OUT = null;
            link = null;

            IGeneralUtilsMgd iGenUtils = CADFactory.GetGeneralUtils();
            IEntityUtilsMgd iEntUtils = CADFactory.GetEntityUtils();


            // The palette's main window is enabled, activated and focused before the picking
            // prompts begin.
            CDPaletteCommand.EnableMainWindow(true);
            CDPaletteCommand.SetActiveMainWindow();
            CDPaletteCommand.SetFocusMainWindow();


            // Prima un nodo INIZIALE
            IBlockRefIDMgd blk_in = null;
            IBlockRefIDMgd blk_out = null;

            Point3DMgd pt_in = null;
            Point3DMgd pt_out = null;

            bool exit = false;

            // Ok allora seleziona il nodo iniziale
            while (!exit)
            {
                // SelBlockRef returns -1 on ESC, which here switches to picking a free point. A
                // return of 0 matches neither branch and repeats the prompt, and a positive return
                // accepts the block.
                int sel = iEntUtils.SelBlockRef(diz.TrMsg("\nSelezionare il nodo iniziale (ESC = punto di inserimento)..."), out blk_in, out pt_in);
                if (sel == -1)
                {
                    // si è cliccato ESC, diamo possibilità di inserire un punto
                    int ret = iGenUtils.GetPoint(null, diz.TrMsg("\nSelezionare il punto iniziale..."), out pt_in);

                    // abort
                    if (ret < 0  || ret == 5000)
                    {
                        // A negative result, or 5000 (the code the vertex loop below reads as
                        // ENTER), abandons the command before anything is created.
                        return 0;
                    }

                    exit = true;
                }
                else if (sel > 0)
                {
                    exit = true;
                }
            }


            exit = false;
            // Poi il nodo FINALE
            while (!exit)
            {
                // Same loop for the end node: ESC switches to a free point, 0 repeats the prompt
                // and a positive return accepts the block.
                int sel = iEntUtils.SelBlockRef(diz.TrMsg("\nSelezionare il nodo finale (ESC = punto di inserimento)..."), out blk_out, out pt_out);
                if (sel == -1)
                {
                    // si è cliccato ESC, diamo possibilità di inserire un punto
                    int ret = iGenUtils.GetPoint(null, diz.TrMsg("\nSelezionare il punto finale..."), out pt_out);

                    // abort
                    if (ret < 0 || ret == 5000)
                    {
                        return 0;
                    }

                    exit = true;
                }
                else if (sel > 0)
                {
                    exit = true;
                }

            }

            // A picked block becomes a junction read from the drawing. Otherwise a new junction is
            // placed at the picked point, with z moved out of the insertion point into Qt, so Ins
            // stays in the plane and the elevation is kept as a value. A pick at (10, 20, 35)
            // gives Ins (10, 20, 0) and Qt 35.
            if(blk_in != null)
            {
                IN = new CdJunction(blk_in);
            }
            else
            {
                IN = new CdJunction();
                IN.Ins = new Point3DMgd(pt_in.x, pt_in.y, 0);
                IN.Qt = pt_in.z;
            }

            // End node built by the same rule as the start node.
            if (blk_out != null)
            {
                OUT = new CdJunction(blk_out);
            }
            else
            {
                OUT = new CdJunction();
                OUT.Ins = new Point3DMgd(pt_out.x, pt_out.y, 0);
                OUT.Qt = pt_out.z;
            }

            #region Seleziona VERTICI FACOLTATIVI
            // The link is created with the net settings. Its first vertex is the start node
            // position when a block was picked, or the picked start point otherwise.
            link = new CdLink(ns);
            exit = false;
            // pt refers to the same object as pt_in or IN.Ins, because Point3DMgd is a reference
            // type, so the z reset below also flattens that point.
            Point3DMgd pt = pt_in;
            if(blk_in != null)
            {
                pt = IN.Ins;
            }
            pt.z = 0.0;
            link.Vertici.Add(pt);
            while (!exit)
            {
                // Each pass hands the previous vertex to GetPoint, and the new pick replaces pt.
                // ESC (-1) discards all outputs. 5000 (ENTER) closes the chain at the end node or
                // end point. Any other result adds the picked point, flattened to z = 0.
                int ret = iGenUtils.GetPoint(pt, diz.TrMsg("\nAggiungi vertice intermedio (ENTER per terminare)..."), out pt);
                if(ret == -1)
                {
                    IN = null;
                    OUT = null;
                    link = null;
                    return 0;
                }
                else if (ret == 5000)
                {

                    // The closing vertex is the end node's insertion point when a block was
                    // picked, and the picked end point otherwise; in both cases it is flattened
                    // like the others. A chain with no intermediate picks therefore has just the
                    // two end vertices.
                    if (blk_out != null)
                    {
                        pt = OUT.Ins;
                        pt.z = 0.0;

                        link.Vertici.Add(pt);
                    }
                    else
                    {
                        pt= pt_out;
                        pt.z = 0.0;
                        link.Vertici.Add(pt);
                    }

                    exit = true;
                }
                else
                {
                    pt.z = 0.0;
                    link.Vertici.Add(pt);
                }
            }
            #endregion
            // On success IN and OUT may be junctions that are not yet in nodi; AddElement draws
            // them and adds them to the lists.
            return 1;


        }

        /// <summary>
        /// Builds a link that follows an existing polyline between two picked junction blocks. Both
        /// node positions are projected onto the polyline to get their progressives. The polyline
        /// vertices and arc chord points whose progressives lie strictly between those two are then
        /// copied, framed by the two node insertion points. divarchi sets how many chords each arc
        /// segment is split into. Unlike AskForAddingLink, both ends must be existing blocks, and
        /// ESC at any pick returns 0.
        /// </summary>
        public int AskForAddingLinkFromPoly(out CdJunction IN, out CdJunction OUT, out CdLink link, TranslationManager diz, NetSettings ns, int divarchi)
        {
            IN = null;
            OUT = null;
            link = null;

            IGeneralUtilsMgd iGenUtils = CADFactory.GetGeneralUtils();
            IEntityUtilsMgd iEntUtils = CADFactory.GetEntityUtils();
            CDPaletteCommand.EnableMainWindow(true);
            CDPaletteCommand.SetActiveMainWindow();
            CDPaletteCommand.SetFocusMainWindow();

            // Prima un nodo INIZIALE
            IBlockRefIDMgd blk_in = null;
            IBlockRefIDMgd blk_out = null;
            IPolylineIDMgd poly = null;    // la polilinea per la quale l'utente ha scelto di disegnare le assialtura

            Point3DMgd pt_in = null;
            Point3DMgd pt_out = null;
            Point3DMgd pt_poly = null;

            bool exit = false;

            // Ok allora seleziona il nodo iniziale
            while (!exit)
            {

                // ESC (-1) aborts the whole command here, since there is no free-point fallback; a
                // return of 0 repeats the prompt.
                int ret = iEntUtils.SelBlockRef(diz.TrMsg("\nSelezionare il nodo iniziale..."), out blk_in, out pt_in);
                if (ret == -1)
                {
                    return 0;
                }
                else if (ret >0)
                {
                    exit = true;
                }
            }


            exit = false;
            // Poi il nodo FINALE
            while (!exit)
            {
                int ret = iEntUtils.SelBlockRef(diz.TrMsg("\nSelezionare il nodo finale..."), out blk_out, out pt_out);
                if (ret == -1)
                {
                    return 0;
                }
                else if (ret > 0)
                {
                    exit = true;
                }

            }

            // poi la polilinea
            exit = false;
            while (!exit)
            {
                // The third pick is the polyline to follow, with the same return rules as the node
                // picks.
                int ret = iEntUtils.SelPolyline(diz.TrMsg("\nSelezionare la polilinea..."), out poly, out pt_poly);
                if (ret == -1)
                {
                    return 0;
                }
                else if (ret >0)
                {
                    exit = true;
                }
            }

            // lock
            iGenUtils.LockCurDoc(true);

            // The junctions are read from the picked blocks, so their insertion points become the
            // link's end vertices.
            IN = new CdJunction(blk_in);
            OUT = new CdJunction(blk_out);
            link = new CdLink(ns);


            // The engineering wrapper gives access to projection and progressive methods on the
            // picked polyline; liberaPtr releases it at the end of this branch.
            IPolilinea poliObj = (IPolilinea)CDEngineeringFactory.allocaICDObject(poly, ICDObjectMgd.CdInterfaceTypes.CdIT_Polilinea);
            if (poliObj != null)
            {


                // intanto dividiamo la polilinea per ottenere le coordinate del nodo IN e OUT
                // prima dobbiamo vedere se la poly è 3D o normlae

                int _3D = 0;
                // The code treats graphical type 10023 as a 3D polyline, as the same test in
                // CalculateQtOn3DPoly shows. The flag is passed to DistPtPoly for the projections.
                if(poly.GetGraphicalType() == 10023)
                {
                    _3D = 1;
                }

                // These boxed doubles receive DistPtPoly results by ref. The second ref slot is
                // reused on every call and never read. The fourth receives the progressive along
                // the polyline, and only the progressives of the two nodes are kept for the range
                // tests.
                System.ValueType vt_diSoluzione_in = 0.0;
                System.ValueType vt_diSoluzione_pto_in = 0.0;
                System.ValueType vt_diSoluzione_pto_out = 0.0;


                pt_in = new Point3DMgd();
                pt_out = new Point3DMgd();


                // A non-positive result from the projection releases the document lock and returns
                // 0.
                if (poliObj.DistPtPoly(IN.Ins, ref vt_diSoluzione_in, pt_in, ref vt_diSoluzione_pto_in, _3D) <= 0)
                {
                    iGenUtils.LockCurDoc(false);
                    return 0;
                }
                // The start node's insertion point opens the vertex chain, not its projection onto
                // the polyline.
                link.Vertici.Add(IN.Ins);

                if (poliObj.DistPtPoly(OUT.Ins, ref vt_diSoluzione_in, pt_out, ref vt_diSoluzione_pto_out, _3D) <= 0)
                {
                    iGenUtils.LockCurDoc(false);
                    return 0;
                }

                #region Find Non-Symmetry inclusion

                // Each polyline vertex is re-projected to get its progressive, so only vertices
                // and arc chord points lying between the two node projections enter the new link.
                foreach (IGroupMember vertex in poliObj.getVertexGroup())
                {
                    // Each vertex point is read through CD_VERTEX_PUNTO_INC and projected back
                    // onto the same polyline to get its progressive.
                    DatoMgd puntoVertice = new DatoMgd();
                    ((ICDObjectMgd)vertex).getDato(CD_VERTEX_PUNTO_INC, puntoVertice);

                    System.ValueType vt_diSoluzione_inc = 0.0;
                    Point3DMgd pto_in_inc = new Point3DMgd();

                   
                    if (poliObj.DistPtPoly(puntoVertice.punto, ref vt_diSoluzione_in, pto_in_inc, ref vt_diSoluzione_inc, _3D) > 0)
                    {
                        // Strict range test with a 0.0001 tolerance. With the start node at
                        // progressive 5 and the end node at 40, a vertex at 20 is copied, while
                        // vertices at 5.00005 or at 40 are left out. This keeps points next to the
                        // nodes from doubling the node points added at each end.
                        if(((double)vt_diSoluzione_inc - (double)vt_diSoluzione_pto_in) >0.0001  && ((double)vt_diSoluzione_pto_out - (double)vt_diSoluzione_inc)>0.0001)
                        {
                            link.Vertici.Add(puntoVertice.punto);
                        }

                        // The vertex state decides whether the segment leaving this vertex is an
                        // arc.
                        DatoMgd cdati_while = new DatoMgd();
                        ((ICDObjectMgd)vertex).getDato(CD_VERTEX_STATO, cdati_while);

                        // A nonzero vertex state marks an arc segment, which is approximated by
                        // divarchi equal chords up to the next vertex; the chord points are kept
                        // by the same range test as the vertices.
                        if (cdati_while.reale != 0)
                        {
                            // The last vertex has no successor, so an arc flag on it adds nothing.
                            IGroupMember next = vertex.getNext();
                            if (next != null)
                            {
                                // recupero le coordinate intere del vertice iniziale
                                double ultimaarcata = (double)vt_diSoluzione_inc;


                                DatoMgd nextpuntoVertice = new DatoMgd();
                                ((ICDObjectMgd)next).getDato(CD_VERTEX_PUNTO_INC, nextpuntoVertice);

                                // Projecting the next vertex overwrites vt_diSoluzione_inc with
                                // the arc's end progressive; the start progressive was saved in
                                // ultimaarcata just above.
                                poliObj.DistPtPoly(nextpuntoVertice.punto, ref vt_diSoluzione_in, pto_in_inc, ref vt_diSoluzione_inc, 0);


                                // For example, an arc running from progressive 10 to 20 with
                                // divarchi 4 gives a step of 2.5 and points at 12.5, 15 and 17.5.
                                // That is divarchi - 1 points, since the end vertex comes from the
                                // outer loop; of these, only those strictly between the node
                                // projections are added, so an arc before the start node or after
                                // the end node adds none.
                                double step = ((double)vt_diSoluzione_inc - ultimaarcata) / divarchi;
                                double curaggiungiascissa = ultimaarcata + step;

                                // Receives a second output of XYdaProgsuPoli that is not read
                                // here.
                                System.ValueType ptomediodapassare = 0.0;

                                for (int i=0;i<divarchi-1;i++)
                                {
                                    Point3DMgd aggiungimipunto = new Point3DMgd();
                                
                                    poliObj.XYdaProgsuPoli(curaggiungiascissa,aggiungimipunto, ref ptomediodapassare);
                                    // Each chord point must pass the same strict range test as the
                                    // vertices.
                                    if ((curaggiungiascissa - (double)vt_diSoluzione_pto_in) > 0.0001 && ((double)vt_diSoluzione_pto_out - curaggiungiascissa) > 0.0001)
                                        link.Vertici.Add(aggiungimipunto);
                                    curaggiungiascissa += step;
                                }

                               

                            }
                        }
                    }
                }
#endregion
                // The end node's insertion point closes the chain, so the link always holds at
                // least its two node points.
                link.Vertici.Add(OUT.Ins);


                // ADESSO I NODI CAMBIANO + assegnare codice e descrizione della rete
                link.J_in = IN.Nome;
                // Links store both the names and the handles of their end junctions;
                // GetLinkJunctions and UpdateJunction find the ends by handle.
                link.J_in_hdl = IN.GetHandle();
                link.J_out = OUT.Nome;
                link.J_out_hdl = OUT.GetHandle();
                poliObj.liberaPtr();
            }

            // unlock
            iGenUtils.LockCurDoc(false);
            return 1;
         
        }

        /// <summary>
        /// Lets the user pick one entity of this net and wraps it for editing. A junction block
        /// gives a junction plus an empty link; a polyline gives a link plus an empty junction, so
        /// callers can tell which was picked by which one holds a drawing id. Picks on other layers
        /// or of other types print a message and prompt again. A cancelled or failed pick ends the
        /// loop, and its code is returned.
        /// </summary>
        public int AskForEditing(out CdJunction junc, out CdLink link, TranslationManager diz)
        {
            int ret = 0;

            junc = null;
            link = null;

            IEntityUtilsMgd iEntUtils = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd iGenUtils = CADFactory.GetGeneralUtils();
            // The document stays locked for the whole picking loop and is released once before
            // returning.
            iGenUtils.LockCurDoc(true);

            IEntityIDMgd id = null;
            Point3DMgd pt = new Point3DMgd();

            bool exit = false;

            while (!exit)
            {
                ret = iEntUtils.SelEntity(diz.TrMsg("\nSelezionare un elemento della rete ") + nome + "...", out id, out pt);

                if (ret > 0)
                {

                    CADDatoArrayMgd data = new CADDatoArrayMgd();
                    // Only group 8 is requested, so data[0] is the layer name.
                    data.Add(8); // layer
                    id.GetDato(data);


                    int grType = id.GetGraphicalType();

                    // controlliamo che sia un elemento della rete corrente
                    if (!data[0].GetStringa().EndsWith(nome))
                    {
                        // The layer test compares only the end of the name. continue goes back to
                        // the prompt instead of returning.
                        iGenUtils.Prompt(diz.TrMsg("\nL'entità selezionata non appartiente alla rete in uso!"));
                        continue;
                    }

                    // 10032 is handled below as a junction block and 10022 as a link polyline; any
                    // other graphical type is refused.
                    if(grType != 10032 &&
                        grType != 10022)
                    {
                        iGenUtils.Prompt(diz.TrMsg("\nEntità non valida!"));
                        continue;
                    }

                    // ok ora capiamo cosa dobbiamo aprire            
                    if (id.GetGraphicalType() == 10032)
                    {
                        // GetCopiaAs turns the generic id into the typed block id that CdJunction
                        // expects; 10001 does the same for polylines below.
                        IBlockRefIDMgd j_id = (IBlockRefIDMgd)id.GetCopiaAs(10002);
                        junc = new CdJunction(j_id);
                        link = new CdLink();
                    }
                    else
                    {
                        IPolylineIDMgd l_id = (IPolylineIDMgd)id.GetCopiaAs(10001);
                        junc = new CdJunction();
                        link = new CdLink(l_id);
                    }

                    // Success is reported as 1, whatever positive code the pick returned.
                    ret = 1;
                    exit = true;
                   
                }
                else
                {
                    exit = true;
                }
            }

            iGenUtils.LockCurDoc(false);
            return ret;
        }

        /// <summary>
        /// Aggiunge un nodo alla rete
        /// </summary>
        /// <param name="junc"></param>
        /// <returns></returns>
        public int AskForAddingJunc(out CdJunction junc, TranslationManager diz, NetSettings ns)
        {
            junc = null;
            IGeneralUtilsMgd iGenUtils = CADFactory.GetGeneralUtils();

           
            Point3DMgd pt = null;

            // A positive pick yields a junction split into a planar Ins and an elevation Qt, as in
            // AskForAddingLink. The junction is neither drawn nor added to nodi here, and the
            // pick's return code is passed back as is.
            int ret = iGenUtils.GetPoint(null, diz.TrMsg("\nSelezionare un punto..."), out pt);
            if (ret > 0)
            {
                junc = new CdJunction();
                junc.Ins = new Point3DMgd(pt.x, pt.y, 0);
                junc.Qt = pt.z;
            }

            return ret;
        }

        /// <summary>
        /// Draws a new link with its end junctions and registers them. IN and OUT count as new when
        /// they have no block id yet, and only new ones are added to nodi after drawing. With
        /// NodeAdding set and both ends new, only IN is drawn and added, as a free node with its
        /// labels. Each draw failure releases the lock and returns 0. Otherwise the two nodes are
        /// rotated along the link, and the labels of both nodes and the link are redrawn.
        /// </summary>
        public int AddElement(CdJunction IN, CdJunction OUT, CdLink link, NetSettings ns, bool NodeAdding, int ndec)
        {
            IGeneralUtilsMgd iGenUtils = CADFactory.GetGeneralUtils();
            iGenUtils.LockCurDoc(true);

            // Existence is captured before any Draw call, so the add-to-list tests below depend on
            // the state the caller passed in.
            bool IN_EXISTS = (IN.BlkID != null);
            bool OUT_EXISTS = (OUT.BlkID != null);

            // disegno i due nodi
            int ret = IN.Draw(blockPath, CdNetManager.LAYER_NET_PREFIX + nome);
            // IN is drawn on every path, including the free-node one.
            if (ret == 0)
            {
                iGenUtils.LockCurDoc(false);
                return 0;
            }


       
                //entrambe i nodi non esistono e nodeadding (aggiunta di un nodo libero)
                if (!IN_EXISTS && !OUT_EXISTS && NodeAdding)
                {
                    // aggiungo il nodo alla rete
                    nodi.Add(IN);

                    // ridisegno i testi
                    List<CdJunction> _nodiIn = new List<CdJunction>() { IN };
                    // Only the new node's texts are redrawn; partialRami stays null, so
                    // DisegnaTesti touches no link text.
                    DisegnaTesti(ns,ndec, partialNodi: _nodiIn);


                    iGenUtils.LockCurDoc(false);

                    iGenUtils.UpdateDisplay();

                    // ok
                    return 1;

            }

            // From here on both ends and the link are drawn on the net layer, and the link is
            // drawn with ns.LinkColor between the two junctions.
            ret = OUT.Draw(blockPath, CdNetManager.LAYER_NET_PREFIX + nome);
            if (ret == 0)
            {
                iGenUtils.LockCurDoc(false);
                return 0;
            }

            // disegno il principale
            ret = link.Draw(CdNetManager.LAYER_NET_PREFIX + nome, ns.LinkColor, IN, OUT);
            if (ret == 0)
            {
                iGenUtils.LockCurDoc(false);
                return 0;
            }



            //..........................................................
            // aggiungo il nodo alla rete
            if (!IN_EXISTS)
            {
                nodi.Add(IN);
            }


            if (!OUT_EXISTS)
            {
                nodi.Add(OUT);
            }

            // aggiungo il ramo alla rete
            rami.Add(link);


            // devo allineare i nodi e aggiungere i testi dei nodi e del ramo disegnati
            List<CdJunction> _nodi = new List<CdJunction>() { IN, OUT };
            List<CdLink> _rami = new List<CdLink>() { link };

            // Nodes are aligned before the labels are drawn: AllineaNodi deletes the two nodes'
            // texts, and DisegnaTesti recreates them for the new rotation.
            AllineaNodi(_nodi: _nodi);
            DisegnaTesti(ns, ndec, _nodi, _rami);


            iGenUtils.LockCurDoc(false);

            iGenUtils.UpdateDisplay();

            // ok
            return 1;
        }


        /// <summary>
        /// controlla se esiste già un nodo con lo stesso nome
        /// </summary>
        /// <returns></returns>
        public int ControllaNomeNodo(string nome)
        {
            // Returns 0 for an empty name, -1 when a node already has that name and 1 when it is
            // free. The comparison is ordinal and case-sensitive, and the parameter hides the
            // net's own name field.
            if (nome == "")
            {
                return 0;
            }

            var exists = nodi.FirstOrDefault(t => t.Nome == nome);
            if( exists != null)
            {
                // esiste già, abort
                return -1;
            }

            return 1;
        }


        /// <summary>
        /// Controlla se esiste già un ramo con lo stesso nome
        /// </summary>
        /// <param name="nome"></param>
        /// <returns></returns>
        public int ControllaNomeRamo(string nome)
        {
            // Same contract for links: 0 for an empty name, -1 when taken, 1 when free. Here too
            // the parameter hides the net's name field.
            if(nome == "")
            {
                return 0;
            }

            var exists = rami.FirstOrDefault(t=> t.Nome== nome);

            if(exists != null)
            {
                // esiste un ramo, abort
                return -1;
            }

            return 1;
        }

        /// <summary>
        /// Writes a changed junction back into the model and the drawing, and carries its name,
        /// handle and position to the links that start (rami_in) or end (rami_out) at it. redraw
        /// erases and redraws the block; without it only the block xdata is rewritten. dynamic
        /// moves the link end vertex onto the junction and rewrites the polyline. massive skips
        /// locking, alignment and labels, so a caller can update many junctions in one batch, as
        /// CalculateQtOn3DPoly does.
        /// </summary>
        public int UpdateJunction(CdJunction junc, bool redraw, NetSettings ns, int ndec, bool massive = false, bool dynamic = false)
        {
            if (!massive)
            {
                // mi devo prendere i rami collegati a quel nodo
                IGeneralUtilsMgd iGenUtils = CADFactory.GetGeneralUtils();
                iGenUtils.LockCurDoc(true);
            }


            // AGGIORNO SULLA RETE
            int indexJ = -1;
            // The list entry is found by handle and replaced by the passed object; a junction not
            // in the list is not added.
            indexJ = nodi.FindIndex(t => t.GetHandle() == junc.GetHandle());
            if (indexJ >= 0)
            {
                nodi[indexJ] = junc;
            }

            string hdl ="";

            // AGGIORNO BLOCCO E RIDISEGNO TUTTO
            CADDatoArrayMgd xdata = junc.CreateXDATA();
            // The handle is read before any redraw, so it matches the J_in_hdl and J_out_hdl
            // values the links still hold.
            junc.BlkID.GetAsciiHandle(ref hdl);

            // Links starting at the junction are matched on J_in_hdl and links ending there on
            // J_out_hdl. A link with both ends on this junction appears in both lists.
            var rami_in = rami.Where(t => t.J_in_hdl == hdl).ToList();
            var rami_out = rami.Where(t => t.J_out_hdl == hdl).ToList();

            // vabbè rimpiazziamolo, bisogna memorizzare SOLO l'handle quando aggiorno, non abbiamo alternativa
            // quindi non sarebbe male sostituirlo
            if (redraw)
            {
                // Erase followed by Draw on the net layer replaces the block. After this,
                // junc.GetHandle() may differ from hdl, which is why the link updates below copy
                // it when redraw is set.
                junc.Erase();
                string layer = CdNetManager.LAYER_NET_PREFIX + nome;
                junc.Draw(blockPath, layer); // questo si occupa anche di resettare is_draw a false;
            }
            // prendo il nodo selezionato e lo sostituisco in tutti i nodi e i rami
            rami_in.ForEach(t => {
                t.J_in = junc.Nome;
                if (redraw)
                {
                    // Stores the handle of the redrawn block, so the link still resolves this end.
                    t.J_in_hdl = junc.GetHandle();

                    // se è un fitting allora resetta gli offset
                    if (junc.Tipo == CdJunction.JUNCTION_TYPE.FITTING)
                    {
                        // A fitting junction zeroes both offsets of every attached link, not only
                        // the offset at this end.
                        t.OffsetIN = t.OffsetOUT = 0;
                    }
                }

                // se dynamic allora allungo fino al nodo
                if (t.Vertici.Count > 0 && dynamic)
                {
                    // Moves the first vertex of a starting link onto the junction.
                    t.Vertici[0] = junc.Ins;

                    // The vertices are re-indexed from 0 and wrapped under group 10 for
                    // SetVertexes; a link with vertices A, B and C becomes the entries (0, A), (1,
                    // B), (2, C).
                    CADDatoArrayMgd new_vertexes = new CADDatoArrayMgd();

                    int i = 0;
                    t.Vertici.ForEach(tt =>
                    {
                        new_vertexes.Add(i++, tt);
                    });

                    CADDatoArrayMgd tmp = new CADDatoArrayMgd(10, new_vertexes);
                    t.PolyId.SetVertexes(tmp);
                }
                
                // The link xdata is rewritten on every pass, so the stored end name follows the
                // junction.
                var data = t.CreateXDATA();
                t.PolyId.SetXData(data);
            });

            rami_out.ForEach(t => {
                t.J_out = junc.Nome;
                if (redraw)
                {
                    t.J_out_hdl = junc.GetHandle();

                    // se è un fitting allora resetta gli offset
                    if (junc.Tipo == CdJunction.JUNCTION_TYPE.FITTING)
                    {
                        t.OffsetIN = t.OffsetOUT = 0;
                    }
                }

                // se dynamic allora allungo fino al nodo
                if (t.Vertici.Count > 0 && dynamic)
                {
                    // For links ending here, the last vertex is the one that moves.
                    t.Vertici[t.Vertici.Count-1] = junc.Ins;

                    CADDatoArrayMgd new_vertexes = new CADDatoArrayMgd();

                    int i = 0;
                    t.Vertici.ForEach(tt =>
                    {
                        new_vertexes.Add(i++, tt);
                    });

                    CADDatoArrayMgd tmp = new CADDatoArrayMgd(10, new_vertexes);
                    t.PolyId.SetVertexes(tmp);
                }

                var data = t.CreateXDATA();
                t.PolyId.SetXData(data);
            });

            // Only a kept block receives the xdata built above; with redraw, the newly drawn block
            // is left as Draw produced it.
            if (!redraw)
            {
                // solo update xdata
                junc.BlkID.SetXData(xdata);
            }

            if (!massive)
            {
                IGeneralUtilsMgd iGenUtils = CADFactory.GetGeneralUtils();

                iGenUtils.LockCurDoc(false);
            }

            // Alignment and label redraw cover this junction and every attached link. Both run
            // after the lock above has been released, and each takes the lock itself.
            if (!massive)
            {
                // allineo nodo/rami
                List<CdJunction> _nodi = new List<CdJunction>() { junc };
                var _rami = new List<CdLink>(rami_in);
                _rami.AddRange(rami_out);
                AllineaNodi(_nodi: _nodi);

                DisegnaTesti(ns, ndec, _nodi, _rami);
                // ridisegno i testi
            }

            return 1;
        }

        /// <summary>
        /// Aggiorna il ramo dopo che un attributo del palette x ha cambiato lo stato di quell'elemento
        /// </summary>
        /// <param name="link"></param>
        /// <returns></returns>
        public int UpdateLink(CdLink link, NetSettings ns, int ndec, bool massive = false)
        {
            // The model entry is found by handle and replaced. Then the polyline's xdata and its
            // group 6 line type are rewritten from the link; massive skips the lock and the label
            // redraw.
            int indexL = -1;
            indexL = rami.FindIndex(t => t.GetHandle() == link.GetHandle());
            if(indexL >= 0)
            {
                rami[indexL] = link;
            }

            if (!massive)
            {
                IGeneralUtilsMgd iGenUtils = CADFactory.GetGeneralUtils();
                iGenUtils.LockCurDoc(true);
            }


            // AGGIORNO NOME E ALTEZZA DELLA POLYLINE E RIDISEGNO TUTTO
            CADDatoArrayMgd xdata = link.CreateXDATA();
            link.PolyId.SetXData(xdata);

            CADDatoArrayMgd dato = new CADDatoArrayMgd();

            // setto il pipe style
            dato.Add(6, link.TipoLinea);
            // Group 6 carries link.TipoLinea as the polyline's line type name.
            link.PolyId.SetDato(dato);


            if (!massive)
            {
                // ridisegno anche i testi
                DisegnaTesti(ns, ndec, partialRami: new List<CdLink> { link });

                IGeneralUtilsMgd iGenUtils = CADFactory.GetGeneralUtils();
                iGenUtils.LockCurDoc(false);
            }
            return 1;
        }

        /// <summary>
        /// Accende e spegne la rete
        /// </summary>
        /// <param name="on"></param>
        public void OnOff (bool on)
        {
            // on maps to 0 and off to 1, and that same value goes into both layer fields 10208 and
            // 10209.
            int check = (on == true) ? 0 : 1;

            CADFactory.GetGeneralUtils().LockCurDoc(true);
            // cerchiamo i layer della rete
            ITableUtilsMgd iTabUtils = CADFactory.GetTableUtils();

            string lay_nodi_name = CdNetManager.LAYER_NET_PREFIX + nome;
            string lay_text_name = lay_nodi_name + CdNetManager.LAYER_NET_TEXT_SUFFIX;

            ILayerIDMgd lay_nodi = null, lay_text = null;


            // Nothing changes when the node layer is not found, and the text layer is updated only
            // when it exists too.
            int ok = iTabUtils.FindLayerByName(out lay_nodi, lay_nodi_name);
            if(ok == 1 && lay_nodi != null)
            {
                // se esiste il nodo esisterà anche il testo
                iTabUtils.FindLayerByName(out lay_text, lay_text_name);

                CADDatoArrayMgd dato = new CADDatoArrayMgd();
                dato.Add(10208, check);
                dato.Add(10209, check);

                lay_nodi.SetDato(dato);
                if (lay_text != null)
                {
                    lay_text.SetDato(dato);
                }
            }

            CADFactory.GetGeneralUtils().LockCurDoc(false);
            CADFactory.GetGeneralUtils().UpdateDisplay();
        }


        /// <summary>
        /// Prende il nome di un blocco/polyline dato dalla rete
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetElementName(IEntityIDMgd id)
        {
            // Returns the second item of the networks xdata, read as a string, or an empty string
            // when the entity has no such xdata.
            string tip = "";
            CADDatoArrayMgd retXdata = new CADDatoArrayMgd();
            id.GetXData(CdNetManager.APP_NETWORKS, retXdata);

            if (retXdata.GetCount() > 0)
            {
                tip = retXdata[1].GetStringa();
            }

            return tip;
        }

        /// <summary>
        /// Cancella tutti gli elementi della rete tranne il file dati
        /// </summary>
        public void Erase()
        {
            // Removes every entity on the net layer tagged with the networks xdata, then every
            // label text through CancellaTesti called with no lists. nodi and rami are left
            // unchanged.
            CADFactory.GetGeneralUtils().LockCurDoc(true);
            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            filter.Add(8, CdNetManager.LAYER_NET_PREFIX + nome);
            filter.Add(1001, CdNetManager.APP_NETWORKS);

            IEntityUtilsMgd iEntUtils = CADFactory.GetEntityUtils();
            CADDatoArrayMgd retdata = new CADDatoArrayMgd();
            iEntUtils.SSGetEntity(retdata, "_X", new CADDatoArrayMgd(), null, filter, 10000);

            foreach (CADDatoArrayMgd.CADDato ent in retdata)
            {
                iEntUtils.EraseEntity(ent.GetEntityID());
            }
            CADFactory.GetGeneralUtils().LockCurDoc(false);


            // cancella i testi
            CancellaTesti();

        }

        /// <summary>
        /// Allinea i nodi/testi in base alla direzione del ramo
        /// </summary>
        public void AllineaNodi(bool XY_WCS = false, List<CdJunction> _nodi = null)
        {
            // The texts of the given nodes are deleted first, because their position depends on
            // the block rotation. With _nodi null both arguments are null, so CancellaTesti
            // deletes every text of the net, link texts included; callers redraw with
            // DisegnaTesti.
            CADFactory.GetGeneralUtils().LockCurDoc(true);
            CancellaTesti(_nodi: _nodi);

            if (_nodi == null)
            {
                _nodi = nodi;
            }

            // XY_WCS sets the rotation (group 50) to zero on every node in the list.
            if (XY_WCS)
            {
                // si allineano al WCS
                _nodi.ForEach(n =>
                {
                    CADDatoArrayMgd dato = new CADDatoArrayMgd(50, 0.0);
                    n.BlkID.SetDato(dato);
                });
            }
            else
            {
                // A link starting at the node (J_in equal to its name) takes precedence: the first
                // one found sets the rotation from its first segment. Only a node with no starting
                // link and exactly one ending link takes the direction of that link's last
                // segment, and other nodes keep their rotation. Links are matched by name here,
                // not by handle.
                foreach (var n in _nodi)
                {
                    // prendo tutti i rami dove il nodo è input
                    var r_in = rami.Where(t => t.J_in == n.Nome).ToList();


                    // prendo tutti i rami dove il nodo è output
                    var r_out = rami.Where(t => t.J_out == n.Nome).ToList();



                    // prendo la linea di input se esiste
                    if (r_in.Count > 0)
                    {
                        CdLink l = r_in[0];

                        // Needs at least two vertices on the link.
                        Point3DMgd pt_i = l.Vertici[0];
                        Point3DMgd pt_j = l.Vertici[1];

                        double rotation = MathUtils.GetDirection(pt_i, pt_j);

                        // The rotation is written as group 50; nodes without a block id are
                        // skipped.
                        CADDatoArrayMgd dato = new CADDatoArrayMgd(50, rotation);
                        if (n.BlkID != null)
                        {
                            n.BlkID.SetDato(dato);
                        }
                    }

                    // se non c'è il ramo in entrata, ma esiste il ramo in uscita allora allinea
                    // alla direzione del ramo in uscita
                    if (r_out.Count == 1 && r_in.Count == 0)
                    {
                        CdLink l = r_out[0];

                        int nVertex = l.Vertici.Count;

                        // Reads the last two vertices: for vertices A, B and C the direction is
                        // that of B to C.
                        Point3DMgd pt_i = l.Vertici[nVertex - 2];
                        Point3DMgd pt_j = l.Vertici[nVertex - 1];

                        double rotation = MathUtils.GetDirection(pt_i, pt_j);

                        CADDatoArrayMgd dato = new CADDatoArrayMgd(50, rotation);
                        if (n.BlkID != null)
                        {
                            n.BlkID.SetDato(dato);
                        }
                    }
                }
            }

            CADFactory.GetGeneralUtils().LockCurDoc(false);

            CADFactory.GetGeneralUtils().UpdateDisplay();
        }

        /// <summary>
        /// Disegna i testi
        /// </summary>
        public void DisegnaTesti(NetSettings ns, int ndec, List<CdJunction> partialNodi = null, List<CdLink> partialRami = null)
        {
            // Labels are drawn only when TextAutoUpdate is nonzero; with 0 even the old texts are
            // left in place.
            if (ns.TextAutoUpdate == 0)
            {
                return;
            }

            List<CdJunction> _nodi = new List<CdJunction>();
            List<CdLink> _rami = new List<CdLink>();
            // With both lists null, every node and link is redrawn. With one list given, the other
            // stays an empty list, so only the given kind is touched.
            if (partialNodi == null && partialRami == null)
            {
                // si disegna tutto
                _nodi = nodi;
                _rami = rami;
            }
            else
            {
                if(partialNodi!= null)
                {
                    // solo questi
                    _nodi = partialNodi; // nb questo è l'array di nodi che sono stati aggiunti/aggiornati
                }
                if (partialRami != null)
                {
                    _rami = partialRami; // nb questo è l'array di bracci che sono stati aggiunti/aggiornati
                }
            }

            // la seguente formattazione serve per separare i zeri dalle migliaia
            string arg = "N" + ndec;
            // Numbers use the format N followed by ndec, with en-US decimals and an apostrophe as
            // group separator: with ndec = 2, 12345.678 prints as 12'345.68.
            var culture = new System.Globalization.CultureInfo("en-US");
            culture.NumberFormat.NumberGroupSeparator = "'";

            ITableUtilsMgd iTabUtils = CADFactory.GetTableUtils();
            IEntityUtilsMgd iEntUtils = CADFactory.GetEntityUtils();

            CADFactory.GetGeneralUtils().LockCurDoc(true);

            // Old texts of exactly the nodes and links about to be drawn are removed, matched by
            // owner handle. When drawing everything, the full lists are passed rather than null,
            // so the matching is still per element.
            CancellaTesti(_nodi, _rami);



            // prendo il layer dei testi
            string layerText = CdNetManager.LAYER_NET_PREFIX + nome + CdNetManager.LAYER_NET_TEXT_SUFFIX;
            string layerCoord = CdNetManager.LAYER_NET_PREFIX + nome+ CdNetManager.LAYER_NET_COORD_SUFFIX;

            ILayerIDMgd id_temp = null;
            // Both label layers are added on each call, before any text is drawn; id_temp is not
            // used.
            iTabUtils.AddLayer(out id_temp, layerText, new CADDatoArrayMgd());
            iTabUtils.AddLayer(out id_temp, layerCoord, new CADDatoArrayMgd());


            foreach (var junc in _nodi)
            {
                IBlockRefIDMgd blkId = junc.BlkID;

                CADDatoArrayMgd dato = new CADDatoArrayMgd(50);
                blkId.GetDato(dato);

                // Block rotation (group 50) in radians.
                var rot_raad = dato[0].GetDouble();

                // The block is set to zero rotation so that the extents read below are those of
                // the unrotated block; the old angle is restored at the end of the loop.
                if (rot_raad != 0.0)
                {
                    dato[0].Set(0.0);
                    blkId.SetDato(dato);

                }

                // ok ora posso calcolare i vertici u sx del bounding box
                int way = 0;
                int orientration = 0;

                Point3DMgd p2 = null, p1 = null;


                // bkDimY is the height of the unrotated block. Half of it plus TXT_Offset is how
                // far both labels sit from the insertion point.
                blkId.GetGeomExtents(out p1, out p2);

                // profondità del blocco
                double bkDimY = p2.y - p1.y;

                // finalRot is perpendicular to the block direction, wrapped back to at most 2π.
                double finalRot = rot_raad + Math.PI / 2;
                if (finalRot > 2 * Math.PI)
                {
                    finalRot -= 2 * Math.PI;
                }

                double rotLabel = 0;
                // utilizziamo il nodo per calcolare la posizione del testo
                Point3DMgd pt_ins = new Point3DMgd();
                Point3DMgd pt_ins_coord = new Point3DMgd();
                // Position 0 puts the name on the finalRot side and the coordinates on the
                // opposite side; any other value swaps them. With rotation 0, bkDimY 2 and offset
                // 0.5 the distance is 1.5, so position 0 places the name at (x, y + 1.5) and the
                // coordinates at (x, y - 1.5).
                if ((int)ns.TXT_position == 0)
                {
                    // lungo la Y (asse del condotto)
                    pt_ins.x = junc.Ins.x + (0.5 * bkDimY + ns.TXT_Offset) * Math.Cos(finalRot);
                    pt_ins.y = junc.Ins.y + (0.5 * bkDimY + ns.TXT_Offset) * Math.Sin(finalRot);
                    // way and orientration are passed as group 10216 of the name text and of the
                    // coordinate text.
                    way = 8;

                    rotLabel = finalRot + Math.PI;
                    pt_ins_coord.x = junc.Ins.x + (0.5 * bkDimY + ns.TXT_Offset) * Math.Cos(rotLabel);
                    pt_ins_coord.y = junc.Ins.y + (0.5 * bkDimY + ns.TXT_Offset) * Math.Sin(rotLabel);
                    orientration = 1;
                }
                else
                {
                    // lungo la Y (asse del condotto)
                    finalRot += Math.PI;
                    pt_ins.x = junc.Ins.x + (0.5 * bkDimY + ns.TXT_Offset) * Math.Cos(finalRot);
                    pt_ins.y = junc.Ins.y + (0.5 * bkDimY + ns.TXT_Offset) * Math.Sin(finalRot);
                    way = 2;

                    rotLabel = finalRot - Math.PI;
                    pt_ins_coord.x = junc.Ins.x + (0.5 * bkDimY + ns.TXT_Offset) * Math.Cos(rotLabel);
                    pt_ins_coord.y = junc.Ins.y + (0.5 * bkDimY + ns.TXT_Offset) * Math.Sin(rotLabel);
                    orientration = 7;

                }


                // TXT_Color is an ARGB integer; only its R, G and B parts are written, as groups
                // 10201 to 10203.
                SD.Color col = SD.Color.FromArgb(ns.TXT_Color);

                // disegnamo il testo
                CADDatoArrayMgd text_dds = new CADDatoArrayMgd();

                // The name text has the node name and the description on separate lines; for
                // fittings, the fitting file name without folder or extension is appended.
                string stra = junc.Nome + "\n" + junc.Descrizione;
                if (junc.Tipo == CdJunction.JUNCTION_TYPE.FITTING)
                {
                    stra += Path.GetFileNameWithoutExtension(junc.FittingType) + "\n";
                }

                // The order of these Add calls fixes the indices the coordinate text reuses below:
                // 0 for the text, 1 for the point, 8 for group 10216 and 11 for the layer.
                // Inserting a field earlier would make those Set calls overwrite the wrong entry.
                text_dds.Add(10500, stra);
                text_dds.Add(10, pt_ins);
                text_dds.Add(40, ns.TXT_HText);
                // dato[0] holds 0 at this point in both cases (set to 0 above, or already 0), so
                // node labels are drawn unrotated.
                text_dds.Add(50, dato[0].GetDouble());
                text_dds.Add(10201, (int)col.R);
                text_dds.Add(10202, (int)col.G);
                text_dds.Add(10203, (int)col.B);
                text_dds.Add(10401, ns.TXT_HText);
                text_dds.Add(10216, way);
                text_dds.Add(10213, 1);
                text_dds.Add(10217, 1.0);
                text_dds.Add(8, layerText);

                IEntityIDMgd id = null;
                IEntityIDMgd cood_id = null;

                // coordinate node text

                int ret = iEntUtils.DrawEntity(out id, 10034, text_dds);

                // The coordinate label reuses the same field list and changes only the text,
                // position, alignment and layer. Z shows Qt, not the zero z of Ins.
                if(ns.TXT_DrawCoordinates)
                {
                    var x =junc.Ins.x.ToString(arg,culture);
                    var  y = junc.Ins.y.ToString(arg,culture);
                    var z = junc.Qt.ToString(arg,culture);



                    stra = "X = " + x + "\n";
                    stra += "Y = " + y + "\n";
                    stra += "Z = " + z ;
                    text_dds[0].Set(stra);

                    text_dds[1].Set(pt_ins_coord);
                    text_dds[8].Set(orientration);
                    text_dds[11].Set(layerCoord);
                    iEntUtils.DrawEntity(out cood_id, 10034, text_dds);
                   

                    CADDatoArrayMgd cood_set = new CADDatoArrayMgd();

                    Point3DMgd c1 = null;
                    Point3DMgd c2 = null;

                    // The coordinate text is then moved back along the text direction by half its
                    // width. The width comes from a right triangle formed by the extents diagonal
                    // and the text height: a diagonal of 5 and a height of 3 give a width of 4 and
                    // a shift of 2.
                    cood_id.GetGeomExtents(out c1, out c2);
                    double dist = MathUtils.GetDistance(c1, c2);

                    // calcoliamo l'altezza del triangolo
                    dist = Math.Sqrt(Math.Pow(dist, 2) - Math.Pow(ns.TXT_HText, 2)) / 2;

                    Point3DMgd pt_cood = new Point3DMgd();
                    pt_cood.x = pt_ins_coord.x - dist * Math.Cos(dato[0].GetDouble());
                    pt_cood.y = pt_ins_coord.y - dist * Math.Sin(dato[0].GetDouble());

                    cood_set.Add(10, pt_cood);

                    cood_id.SetDato(cood_set);

                }

                // Texts are tagged with the networks xdata, a kind string and the owner handle as
                // third item; CancellaTesti matches that third item to find a node's texts again.
                // The coordinate text gets the same tag only when it was drawn.
                if (ret ==1)
                {
                    CADDatoArrayMgd entData = new CADDatoArrayMgd();
                    entData.Add(1001, CdNetManager.APP_NETWORKS);
                    entData.Add(1000, "CDJUNCTION");
                    entData.Add(1005, junc.GetHandle());
                    id.SetXData(entData);

                    if(cood_id !=null)
                    {
                        cood_id.SetXData(entData);
                    }

                }

                // ripristino l'Angolo di rotazione precedente
                if (rot_raad != 0.0)
                {
                    // Restores the block rotation that was zeroed for measuring.
                    dato[0].Set(rot_raad);
                    junc.BlkID.SetDato(dato);
                }

            }


            foreach (CdLink link in _rami)
            {
                double rot_raad = 0.0;

                Point3DMgd pt_ins = new Point3DMgd();

                // Two-vertex links are labelled at their midpoint, longer ones at the middle of
                // the central segment, and links with fewer than two vertices are skipped. With 5
                // vertices midPt is 2, so the label sits between vertices 1 and 2; with 4 vertices
                // it is the same segment, the exact middle one.
                if (link.Vertici.Count == 2)
                {
                    pt_ins.x = (link.Vertici[0].x + link.Vertici[1].x) / 2.0;
                    pt_ins.y = (link.Vertici[0].y + link.Vertici[1].y) / 2.0;

                    rot_raad = MathUtils.GetDirection(link.Vertici[0], link.Vertici[1]);
                }
                else
                {
                    // scelgo il centro del segmento centrale
                    if (link.Vertici.Count <= 2)
                    {
                        continue;
                    }
                    else
                    {
                        int midPt = link.Vertici.Count / 2;
                        Point3DMgd pt_A = link.Vertici[midPt - 1];
                        Point3DMgd pt_B = link.Vertici[midPt];

                        pt_ins.x = (pt_A.x + pt_B.x) / 2.0;
                        pt_ins.y = (pt_A.y + pt_B.y) / 2.0;

                         rot_raad = MathUtils.GetDirection(pt_A, pt_B);
                    }
                }

                int way = 0;


                
                // aggiungo l'offset
                // cambio orizzontale e verticale
                double rotation_9 = rot_raad + Math.PI / 2;
                if (rotation_9 > 2 * Math.PI)
                {
                    rotation_9 -= 2 * Math.PI;
                }

                // The label is shifted perpendicular to the segment by TXT_Offset, to one side for
                // position 0 and to the other side otherwise, and it is drawn at the segment's own
                // angle.
                if ((int)ns.TXT_position == 0)
                {
                    pt_ins.x = pt_ins.x + ns.TXT_Offset * Math.Cos(rotation_9);
                    pt_ins.y = pt_ins.y + ns.TXT_Offset * Math.Sin(rotation_9);
                    way = 8;
                }
                else
                {
                    rotation_9 += Math.PI;
                    pt_ins.x = pt_ins.x + ns.TXT_Offset * Math.Cos(rotation_9);
                    pt_ins.y = pt_ins.y + ns.TXT_Offset * Math.Sin(rotation_9);
                    way = 2;
                }


                int argb = ns.TXT_Color;


                //calcolo la lunghezza del ramo
                // descritto dall'utente. e l'efficienza
                double eta_link = 0.0;
                double Ldx_3d = 0.0;


                CdJunction ref_in = null;
                CdJunction ref_out = null;

                // The end junctions are looked up by handle and passed to Lung3D, which returns
                // the 3D length and the value shown as a percentage.
                GetLinkJunctions(link, out ref_in, out ref_out);

                link.Lung3D(ref_in, ref_out, out Ldx_3d, out eta_link);






                // disegniamo il testo
                CADDatoArrayMgd text_dds = new CADDatoArrayMgd();

                string pPerc = " - P [%] = ";

                

                // For English the label reads S [%] instead of P [%].
                if(TranslationManager.GetLanguage() == TranslationManager.LANGUAGE.ENG)
                {
                    pPerc =     pPerc.Replace("P", "S");
                }

                string stra = null;
                // Label text: the 2D length, the percentage as -eta_link × 100, then a line with
                // an arrow, then the equipment. An eta_link of -0.015 prints as 1.50 with ndec 2.
                stra = "L [m] = " + link.Lung2D().ToString(arg,culture) + pPerc + (-eta_link * 100.0).ToString(arg,culture) + "\n➔";
                stra += "\n" + link.Equipment;
                text_dds.Add(10500, stra);
                 text_dds.Add(10, pt_ins);
                 text_dds.Add(40, ns.TXT_HText);
                 text_dds.Add(50, rot_raad);
                text_dds.Add(10201, (int)SD.Color.FromArgb(argb).R);
                text_dds.Add(10202, (int)SD.Color.FromArgb(argb).G);
                text_dds.Add(10203, (int)SD.Color.FromArgb(argb).B);

                


                 text_dds.Add(10401, ns.TXT_HText);
                 text_dds.Add(10216, way);
                 text_dds.Add(10213, 1);
                 text_dds.Add(10217, 1.0);
                 text_dds.Add(8, layerText);
                 

                IEntityIDMgd id = null;

                int ret = iEntUtils.DrawEntity(out id, 10034, text_dds);
                if (ret == 1)
                {
                    // Link texts get the same three-item tag with kind CDLINK, so CancellaTesti
                    // can find them by the link handle.
                    CADDatoArrayMgd entData = new CADDatoArrayMgd();
                    entData.Add(1001, CdNetManager.APP_NETWORKS);
                    entData.Add(1000, "CDLINK");
                    entData.Add(1005, link.GetHandle());
                    id.SetXData(entData);
                }
            }
            CADFactory.GetGeneralUtils().LockCurDoc(false);

            CADFactory.GetGeneralUtils().UpdateDisplay();
        }

        /// <summary>
        /// cancella tutti i testi, oppure soltanto per alcuni nodi e rami
        /// </summary>
        public void CancellaTesti(List<CdJunction> _nodi = null, List<CdLink> _rami = null)
        {
            // Deletes label texts of this net. With both lists null it deletes all of them;
            // otherwise it deletes those whose tag's third item equals the handle of a listed node
            // or link.
            IEntityUtilsMgd iEntUtils = CADFactory.GetEntityUtils();

            CADFactory.GetGeneralUtils().LockCurDoc(true);

            string layerText = CdNetManager.LAYER_NET_PREFIX + nome + CdNetManager.LAYER_NET_TEXT_SUFFIX;
            string layerCoord = CdNetManager.LAYER_NET_PREFIX + nome + CdNetManager.LAYER_NET_COORD_SUFFIX;


            CADDatoArrayMgd text_data = new CADDatoArrayMgd();
            CADDatoArrayMgd filter = new CADDatoArrayMgd();

            // The candidates are entities tagged with the networks xdata on either the text layer
            // or the coordinate layer; the two -4 entries wrap the two layer tests in an OR.
            filter.Add(1001, CdNetManager.APP_NETWORKS);
            filter.Add(-4, "<or");
            filter.Add(8, layerText);
            filter.Add(8, layerCoord);
            filter.Add(-4, "or>");

            iEntUtils.SSGetEntity(text_data, "_X", null, null, filter, 10000);

            if (_nodi == null && _rami == null)
            {
                // cancello tutti i testi della mia rete
                foreach (CADDatoArrayMgd.CADDato txt in text_data)
                {
                    iEntUtils.EraseEntity(txt.GetEntityID() as IEntityIDMgd);
                }
            }
            else
            {
                // cancello solo i testi selezionati
                if(_nodi != null)
                {
                    // A node can own two texts, its name and its coordinates, so the scan does not
                    // stop at the first match.
                    foreach (var not in _nodi)
                    {
                        // cerco i testi del mio nodo
                        foreach (CADDatoArrayMgd.CADDato txt in text_data)
                        {
                            var blk_l = txt.GetEntityID() as IEntityIDMgd;
                            CADDatoArrayMgd cankData = new CADDatoArrayMgd();
                            blk_l.GetXData(CdNetManager.APP_NETWORKS, cankData);

                            // Tags with fewer than three items cannot carry an owner handle and
                            // are skipped.
                            if (cankData.GetCount() >= 3)
                            {
                                if (cankData[2].GetStringa() == not.GetHandle())
                                {
                                    iEntUtils.EraseEntity(blk_l);
                                }
                            }
                        }
                    }
                }
                if (_rami != null)
                {
                    // cerco i testi del mio ramo
                    foreach (var link in _rami)
                    {
                        // Each link owns one text, so the inner scan stops at the first match.
                        foreach (CADDatoArrayMgd.CADDato txt in text_data)
                        {
                            var pll_l = txt.GetEntityID() as IEntityIDMgd;
                            CADDatoArrayMgd cankData = new CADDatoArrayMgd();
                            pll_l.GetXData(CdNetManager.APP_NETWORKS, cankData);

                            if (cankData.GetCount() >= 3)
                            {
                                if (cankData[2].GetStringa() == link.GetHandle())
                                {
                                    iEntUtils.EraseEntity(pll_l);
                                    break;
                                }
                            }
                        }
                    }
                }


            }

            CADFactory.GetGeneralUtils().LockCurDoc(false);

            CADFactory.GetGeneralUtils().UpdateDisplay();

        }

        /// <summary>
        /// Prende il nodo di inizio e di fine di un CdLink
        /// </summary>
        /// <param name="link"></param>
        public void GetLinkJunctions(CdLink link, out CdJunction IN, out CdJunction OUT)
        {
            // The ends are matched on J_in_hdl and J_out_hdl against the node handles in nodi. An
            // end with no match, or a null link, gives null.
            if (link != null)
            {
                IN = nodi.FirstOrDefault(t => t.GetHandle() == link.J_in_hdl);
                OUT = nodi.FirstOrDefault(t => t.GetHandle() == link.J_out_hdl);
            }
            else
            {
                IN = null;
                OUT = null;
            }
        }



        #region Controlli
        /// <summary>
        /// Controlla che le altezze dei minisalti possano contenere i relativi tubi
        /// ritorna il ramo con problemi cosi' l'utente puo' modificarlo
        /// </summary>
        /// <param name="problematic"></param>
        /// <returns>Codice di controllo:
        ///     0 - controllo non passato, nodi mancanti o altezza dei nodi insufficiente
        ///    -1 - controllo non passato, i diametri inseriti nei tubi non possono esssere contenuti nei raccordi
        ///     1 - controllo passato
        /// </returns>
        public int ControlloCoerenzaGeometrica(out CdLink problematic)
        {
            // problematic is set to each link before its checks, so after a failure it names the
            // failing link. After a full pass it holds the last link checked, or null when there
            // are no links.
            problematic = null;
            foreach (CdLink l in rami)
            {
                // Pipe height is Altezza, or Diameter when Altezza is 0.
                double h = (l.Altezza == 0) ? l.Diameter : l.Altezza;


                CdJunction IN = null, OUT = null;
                GetLinkJunctions(l, out IN, out OUT);

                problematic = l;

                // A link whose end junctions cannot be resolved fails with 0.
                if (IN == null || OUT == null)
                {
                    return 0;
                }

                // 1)  controllo che il tubo partito dall'alto non passi sotto il nodo
                if (IN.H - l.OffsetIN - h - 2 * l.Thickness < 0)
                {
                    return 0;
                }

                // Same height test at the end junction, using OffsetOUT. At either end, H 500,
                // offset 300, h 150 and thickness 10 leave a margin of 500 - 300 - 150 - 20 = 30,
                // so the test passes.
                if (OUT.H - l.OffsetOUT - h - 2 * l.Thickness < 0)
                {
                    return 0;
                }


                // 2) controllo che il Diametro del tubo sia inferiore alla lunghezza del nodo
                double MinDimIN = 0.0, MinDimOUT = 0.0;

                // Width test: n parallel pipes each need h + 2t, plus one thickness between each
                // pair. With h 100, t 5 and n 2 that is 2 × 110 + 5 = 225, so a junction whose
                // smaller side is 200 fails with -1.
                double TotThk = (l.NumParallelPipes - 1) * l.Thickness;


                // Rectangular junctions use their smaller side and circular ones DimX; other
                // shapes skip the width test.
                if (IN.Shape == CdJunction.JUNCTION_SHAPE.RECTANGULAR)
                {
                    MinDimIN = Math.Min(IN.DimX, IN.DimY);

                    if (MinDimIN - (h + 2 * l.Thickness) * l.NumParallelPipes - TotThk < 0)
                    {
                        return -1;
                    }
                }
                else if (IN.Shape == CdJunction.JUNCTION_SHAPE.CIRCULAR)
                {
                    MinDimIN = IN.DimX;

                    if (MinDimIN - (h + 2 * l.Thickness) * l.NumParallelPipes - TotThk < 0)
                    {
                        return -1;
                    }
                }


                if (OUT.Shape == CdJunction.JUNCTION_SHAPE.RECTANGULAR)
                {
                    MinDimOUT = Math.Min(OUT.DimX, OUT.DimY);

                    if (MinDimOUT - (h + 2 * l.Thickness) * l.NumParallelPipes - TotThk < 0)
                    {
                        return -1;
                    }
                }
                else if (OUT.Shape == CdJunction.JUNCTION_SHAPE.CIRCULAR)
                {
                    MinDimOUT = OUT.DimX;

                    if (MinDimOUT - (h + 2 * l.Thickness) * l.NumParallelPipes - TotThk < 0)
                    {
                        return -1;
                    }
                }



            }
            return 1;
        }
        #endregion

        #region Accessory

        /// <summary>
        /// Lets the user select blocks on the net layer that carry the networks xdata, and returns
        /// the matching junctions from nodi, matched by the third xdata item against each
        /// junction's handle. Entities with no counterpart in nodi are dropped, so the result holds
        /// only objects already in the model. A selection result of 0 or less returns an empty
        /// list.
        /// </summary>
        public List<CdJunction> AskForJunctions(TranslationManager diz)
        {
            List<CdJunction> ret = new List<CdJunction>();

            CDPaletteCommand.EnableMainWindow(true);
            CDPaletteCommand.SetActiveMainWindow();
            CDPaletteCommand.SetFocusMainWindow();

            IEntityUtilsMgd iEntUtils = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd iGenUtils = CADFactory.GetGeneralUtils();
            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            filter.Add(1001, CdNetManager.APP_NETWORKS);
            filter.Add(8, CdNetManager.LAYER_NET_PREFIX + nome);
            filter.Add(5020, "INSERT"); // solo i blocchi


            CADDatoArrayMgd retData = new CADDatoArrayMgd();
            iGenUtils.Prompt(diz.TrMsg("\nSelezionare i nodi..."));
            // The selection is interactive here (no mode string) and follows the prompt above.
            if (iEntUtils.SSGetEntity(retData, null, null, null, filter, 10002) <= 0)
            {
                return ret;
            }

            // scorro tutte e vedo in quali nodi rientra
            foreach (CADDatoArrayMgd.CADDato retDatum in retData)
            {
                IEntityIDMgd id_s = retDatum.GetEntityID();

                // controllo che sia un nodo
                CADDatoArrayMgd check = new CADDatoArrayMgd();
                id_s.GetXData(CdNetManager.APP_NETWORKS, check);
                if (check.GetCount() > 0)
                {
                    // xdata item 2 is compared with each junction's handle.
                    string hdl = check[2].GetStringa();
                    var junc = nodi.FirstOrDefault(t => t.GetHandle() == hdl);


                    if (junc != null)
                    {
                        // OK nodo trovato, aggiungilo all'array dei nodi
                        ret.Add(junc);
                    }
                }
            }

            return ret;
        }



        /// <summary>
        /// Same selection for polylines, returning the matching links from rami. Here only a
        /// negative selection result returns early.
        /// </summary>
        public List<CdLink> AskForLinks(TranslationManager diz)
        {
            List<CdLink> ret = new List<CdLink>();

            CDPaletteCommand.EnableMainWindow(true);
            CDPaletteCommand.SetActiveMainWindow();
            CDPaletteCommand.SetFocusMainWindow();

            IEntityUtilsMgd iEntUtils = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd iGenUtils = CADFactory.GetGeneralUtils();
            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            filter.Add(1001, CdNetManager.APP_NETWORKS);
            filter.Add(8, CdNetManager.LAYER_NET_PREFIX + nome);
            filter.Add(5020, "POLYLINE"); // solo le polilinee


            CADDatoArrayMgd retData = new CADDatoArrayMgd();
            iGenUtils.Prompt(diz.TrMsg("Selezionare i rami..."));
            if (iEntUtils.SSGetEntity(retData, null, null, null, filter, 10001) < 0)
            {
                return ret;
            }

            // scorro tutte e vedo in quali rami rientra
            foreach (CADDatoArrayMgd.CADDato retDatum in retData)
            {
                IEntityIDMgd id_s = retDatum.GetEntityID();

                // controllo che sia un ramo
                CADDatoArrayMgd check = new CADDatoArrayMgd();
                id_s.GetXData(CdNetManager.APP_NETWORKS, check);
                if (check.GetCount() > 0)
                {
                    // xdata item 2 is compared with each link's handle.
                    string hdl = check[2].GetStringa();
                    var link = rami.FirstOrDefault(t => t.GetHandle() == hdl);


                    if (link != null)
                    {
                        // OK ramo trovato, aggiungilo all'array dei rami
                        ret.Add(link);
                    }
                }
            }

            return ret;
        }

        #endregion

        #region Split Link
        /// <summary>
        /// Divido un ramo
        /// </summary>
        /// <param name="diz"></param>
        /// <param name="splitType">0= PUNTUALE, 1=PUNTO_PER_PUNTO, 2=X_METRI</param>
        /// <returns></returns>
        public int SplitLink(TranslationManager diz, int splitType, NetSettings ns, int ndec, ref string errorMsg)
        {
            // Splits a picked link of this net. Type 0 puts one new junction at a picked point,
            // type 1 turns every interior vertex into a junction, and type 2 places junctions at a
            // given spacing along the link; any other value draws nothing and returns 1. In each
            // case the original link's texts are removed, the link is taken out of rami by name
            // and erased, the new links are drawn and added, and the new junctions are aligned and
            // labelled. Each new junction's Qt is interpolated linearly between the two ends by 2D
            // distance.
            IEntityUtilsMgd iEntUtils = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd iGenUtils = CADFactory.GetGeneralUtils();


            IPolylineIDMgd poly = null;
            Point3DMgd pt_poly = new Point3DMgd();

            // A return of 0 is reported as an invalid entity; a negative return gives 0 and leaves
            // errorMsg as it was.
            int ret = iEntUtils.SelPolyline(diz.TrMsg("\nSelezionare il ramo..."), out poly, out pt_poly);
            if (ret <= 0)
            {
                if (ret == 0)
                {
                    errorMsg = diz.TrMsg("Entità non valida!");
                }
                return 0;
            }

            // controllo che sia un ramo della mia rete
            CADDatoArrayMgd retXddata = new CADDatoArrayMgd();
            // The polyline must carry the networks xdata and lie on the net layer; the layer name
            // is compared case-insensitively.
            poly.GetXData(CdNetManager.APP_NETWORKS, retXddata);
            if (retXddata.GetCount() == 0)
            {
                errorMsg = diz.TrMsg("Entità non valida!");
                return 0;
            }

            string layer = "";
            poly.GetLayer(ref layer);
            if (layer.ToLower() != (CdNetManager.LAYER_NET_PREFIX + nome).ToLower())
            {
                errorMsg = diz.TrMsg("Il ramo non appartiene alla rete corrente!");
                return 0;
            }


            // se scelta la divisione puntuale allora prendo il punto di divisione
            Point3DMgd pt_intro = new Point3DMgd();
            if (splitType == 0)
            {
                ret = iGenUtils.GetPoint(null, diz.TrMsg("\nSelezionare il punto di divisione..."), out pt_intro);
                // ESC or 5000 on the split point cancels before the document is locked.
                if (ret < 0 || ret == 5000) return 0;
            }

            // se scelta la divisione a passo allora prendo il passo
            double minteval = 0.0;
            if (splitType == 2)
            {
                ret = iGenUtils.GetReal(diz.TrMsg("\nInserire il passo di suddivisione: "), ref minteval);
                // Type 2 needs a positive return from GetReal; the sign of the spacing is dropped
                // later.
                if (ret <= 0) return 0;
            }

            // finito di prendere gli input, parte la spezzettamento dei link

            iGenUtils.LockCurDoc(true);


            IPolilinea poliObj = (IPolilinea)CDEngineeringFactory.allocaICDObject(poly, ICDObjectMgd.CdInterfaceTypes.CdIT_Polilinea);

            if (poliObj != null)
            {
                // The original link is read from the polyline, its ends are resolved from nodi by
                // handle, and its 2D length is the base for every Qt interpolation below.
                CdLink origlink = new CdLink(poly);

                CdJunction ref_in = null;
                CdJunction ref_out = null;



                GetLinkJunctions(origlink, out ref_in, out ref_out);

                double origln2D = origlink.Lung2D();
                // memorizzo i punti della linea

                CDFoundationMix.Group.IGroup myGroup = poliObj.getVertexGroup();


                // case = 0 --> puntuale
                if (splitType == 0)
                {
                    System.ValueType vt_diSoluzione_pto = 0.0;
                    System.ValueType vt_diSoluzione_progressiva = 0.0;


                    Point3DMgd pt_closeJunct = new Point3DMgd();

                    // vt_diSoluzione_progressiva receives the split point's progressive along the
                    // polyline, and pt_closeJunct its projection, which becomes the new junction's
                    // position.
                    ret = poliObj.DistPtPoly(pt_intro, ref vt_diSoluzione_pto, pt_closeJunct, ref vt_diSoluzione_progressiva, 0);


                    if (ret <= 0)
                    {
                        errorMsg = diz.TrMsg("Errore nella divisione del ramo!");
                        poliObj.liberaPtr();
                        iGenUtils.LockCurDoc(false);
                        return 0;
                    }

                    // disegno il nodo, elimino il ramo, disegno i due nuovi
                    CdJunction new_junction = new CdJunction();

                    // The name is NodePrefix plus the node count plus one: with prefix N and 12
                    // nodes, the new node is N13.
                    new_junction.Nome = ns.NodePrefix + (nodi.Count + 1);

                    // Linear elevation along the link: ends at 100 and 90 with progressive 25 on a
                    // link 100 long give 100 + (90 - 100) × 0.25 = 97.5.
                    new_junction.Qt = ref_in.Qt + (ref_out.Qt - ref_in.Qt) * (double)vt_diSoluzione_progressiva / origln2D;
                    new_junction.H = ref_in.H;
                    new_junction.Ins = pt_closeJunct;
                    new_junction.Blocco = ref_in.Blocco;
                    new_junction.CopyProperties(ref_in);

                    new_junction.Draw(blockPath, CdNetManager.LAYER_NET_PREFIX + nome);
                    nodi.Add(new_junction);


                    List<Point3DMgd> v_in = new List<Point3DMgd>();
                    List<Point3DMgd> v_out = new List<Point3DMgd>();

                    // Vertices up to and including the split progressive go to the first part, the
                    // rest to the second.
                    foreach (IGroupMember vertex in myGroup)
                    {
                        DatoMgd Data = new DatoMgd();
                        ((ICDObjectMgd)vertex).getDato(CD_VERTEX_PUNTO_INC, Data);


                        System.ValueType vt_diSoluzione_vertex = 0.0;
                        System.ValueType vt_diSoluzione_new_junt = 0.0;
                        Point3DMgd x_vertex = new Point3DMgd();

                        ret = poliObj.DistPtPoly(Data.punto, ref vt_diSoluzione_vertex, x_vertex, ref vt_diSoluzione_new_junt, 0);
                        if ((double)vt_diSoluzione_new_junt <= (double)vt_diSoluzione_progressiva)
                        {
                            v_in.Add(Data.punto);
                        }
                        else
                        {
                            v_out.Add(Data.punto);
                        }
                    }

                    // aggiungo anche il nuovo nodo, ma solo se la distanza è superiore
                    // alla tolleranza ( ricorda che i punti sotto la tollerenza
                    // vengono scartati automaticamente dalla polilinea)
                    if (
                        Math.Abs(v_in.Last().x - pt_closeJunct.x) > 0.0001 ||
                        Math.Abs(v_in.Last().y - pt_closeJunct.y) > 0.0001)
                    {
                        // The split point closes the first part unless it lies within 0.0001 in
                        // both x and y of that part's last vertex, in which case the vertex
                        // already serves as the end.
                        v_in.Add(pt_closeJunct);
                    }


                    if (
                        Math.Abs(v_out[0].x - pt_closeJunct.x) > 0.0001 ||
                        Math.Abs(v_out[0].y - pt_closeJunct.y) > 0.0001)
                    {
                        // Same tolerance at the start of the second part.
                        v_out.Insert(0, pt_closeJunct);
                    }


                    CdLink link_1 = new CdLink();
                    CdLink link_2 = new CdLink();

                    // Both parts copy the original link's properties and keep its line type; their
                    // vertices come from the partition above.
                    link_1.CopyProperties(origlink);
                    link_2.CopyProperties(origlink);
                    // tengo il vecchio tipo
                    link_1.TipoLinea = link_2.TipoLinea = origlink.TipoLinea;


                    link_1.Vertici = v_in;
                    link_2.Vertici = v_out;



                    // Texts go first, matched by the original link's handle; then the model entry
                    // is removed by name and the polyline is erased.
                    CancellaTesti(null, new List<CdLink> { origlink });

                    var rArray_old = rami.FirstOrDefault(t => t.Nome == origlink.Nome);
                    if (rArray_old != null)
                    {
                        rami.Remove(rArray_old);
                    }
                    origlink.Erase();



                    // The first part runs from the original start to the new junction, the second
                    // from the new junction to the original end.
                    link_1.Draw(CdNetManager.LAYER_NET_PREFIX + nome, ns.LinkColor, ref_in, new_junction);
                    rami.Add(link_1);
                    link_2.Draw(CdNetManager.LAYER_NET_PREFIX + nome, ns.LinkColor, new_junction, ref_out);
                    rami.Add(link_2);

                    AllineaNodi(_nodi: new List<CdJunction> { new_junction });

                    DisegnaTesti(ns, ndec, partialNodi: new List<CdJunction>() { new_junction }, partialRami: new List<CdLink> { link_1, link_2 });

                    // fine
                }
                else if (splitType == 1)
                {
                    // punto per punto
                    if (origlink.Vertici.Count == 2)
                    {
                        // A two-vertex link has no interior vertex to turn into a junction.
                        errorMsg = diz.TrMsg("La polilinea ha solo due vertici!");
                        poliObj.liberaPtr();
                        iGenUtils.LockCurDoc(false);
                        return 0;
                    }
                    else
                    {
                        int nodeCount = nodi.Count;
                        List<CdJunction> new_junctions = new List<CdJunction>();
                        List<CdLink> new_links = new List<CdLink>();

                        // new_junctions holds the start junction, then one junction per interior
                        // vertex in order, then the end junction; each consecutive pair becomes a
                        // new link.
                        new_junctions.Add(ref_in);

                        double extent = 0.0;
                        // i vertici intermedi li considero punti di inserimento
                        for (int i = 1; i < (origlink.Vertici.Count - 1); ++i)
                        {
                            CdJunction junt = new CdJunction();

                            Point3DMgd pt = origlink.Vertici[i];

                            // extent is the running distance from the start junction through the
                            // vertices; the i == Count - 2 branch adds the same step as the
                            // general branch. For a straight link with vertices at 0, 30, 70 and
                            // 100 and ends at Qt 100 and 90, the two new junctions get 97 and 93.
                            if (i == 1)
                            {
                                extent = MathUtils.GetDistance(ref_in.Ins, pt);
                            }
                            else if (i == origlink.Vertici.Count - 2)
                            {
                                extent += MathUtils.GetDistance(origlink.Vertici[i - 1], pt);
                            }
                            else
                            {
                                extent += MathUtils.GetDistance(origlink.Vertici[i - 1], pt);
                            }


                            junt.Nome = ns.NodePrefix + ++nodeCount;

                            junt.Qt = ref_in.Qt + (ref_out.Qt - ref_in.Qt) * extent / origln2D;
                            junt.H = ref_in.H;
                            junt.Blocco = ref_in.Blocco;

                            junt.Ins = origlink.Vertici[i];

                            // Here the properties are copied from the end junction.
                            junt.CopyProperties(ref_out);
                            junt.Draw(blockPath, CdNetManager.LAYER_NET_PREFIX + nome);
                            nodi.Add(junt);
                            new_junctions.Add(junt);
                        }

                        // metto alla fine ilnodo finale
                        new_junctions.Add(ref_out);

                        for (int i = 1; i < new_junctions.Count; ++i)
                        {
                            CdJunction prev = new_junctions[i - 1];
                            CdJunction next = new_junctions[i];

                            CdLink l = new CdLink();
                            l.CopyProperties(origlink);
                            l.J_in = prev.Nome;
                            l.J_in_hdl = prev.GetHandle();
                            l.J_out = next.Nome;
                            l.J_out_hdl = next.GetHandle();
                            // tengo il vecchio tipo
                            l.TipoLinea = origlink.TipoLinea;

                            // Each new link is straight, from one junction's insertion point to
                            // the next.
                            l.Vertici.Add(prev.Ins);
                            l.Vertici.Add(next.Ins);

                            l.Draw(CdNetManager.LAYER_NET_PREFIX + nome, ns.LinkColor, prev, next);
                            rami.Add(l);
                            new_links.Add(l);
                        }


                        CancellaTesti(null, new List<CdLink> { origlink });

                        var rArray_old = rami.FirstOrDefault(t => t.Nome == origlink.Nome);
                        if (rArray_old != null)
                        {
                            rami.Remove(rArray_old);
                        }

                        origlink.Erase();

                        AllineaNodi(_nodi: new_junctions);

                        DisegnaTesti(ns, ndec, partialNodi: new_junctions, partialRami: new_links);
                    }
                }
                else if (splitType == 2)
                {
                    // si campiona il link e si inserisce un nodo
                    // ogni 'minteval' metri

                    minteval = Math.Abs(minteval);

                    // The spacing must be shorter than the link's 2D length.
                    if (minteval >= origln2D)
                    {
                        errorMsg = diz.TrMsg("Il passo risulta troppo grande!");
                        poliObj.liberaPtr();
                        iGenUtils.LockCurDoc(false);
                        return 0;
                    }
                    else
                    {
                        // creo un dizionario dei vertici intermedi della polilinea indicizzati per progressiva
                        Dictionary<double, Point3DMgd> dyn_altezze_cliccate = new Dictionary<double, Point3DMgd>();

                        // Interior vertices are keyed by their progressive, and a repeated
                        // progressive keeps the first vertex; the new links later take them by
                        // range.
                        for (int i = 1; i < origlink.Vertici.Count - 1; ++i)
                        {
                            System.ValueType vt_diSoluzione = 0.0;
                            System.ValueType vt_diSoluzione_Prog = 0.0;

                            Point3DMgd retPt = new Point3DMgd();

                            // controllo se il punto è bn posizionato rispetto
                            // alla polilinea e calcolo la progressiva

                            ret = poliObj.DistPtPoly(origlink.Vertici[i], ref vt_diSoluzione, retPt, ref vt_diSoluzione_Prog, 0);

                            // se il punto è valido lo salvo
                            if (ret > 0)
                            {
                                if (!dyn_altezze_cliccate.ContainsKey((double)vt_diSoluzione_Prog))
                                {
                                    dyn_altezze_cliccate.Add((double)vt_diSoluzione_Prog, origlink.Vertici[i]);
                                }
                            }
                        }

                        // nDiv is length divided by spacing, rounded down: a link 100 long with
                        // spacing 30 gets junctions at 30, 60 and 90.
                        int nDiv = (int)((double)origln2D / minteval);

                        int nodeCount = nodi.Count;

                        // calcolo i punti di suddivisione del ramo
                        List<CdJunction> new_junctions = new List<CdJunction>();

                        new_junctions.Add(ref_in);

                        for (int i = 0; i < nDiv; ++i)
                        {
                            // progress: distanza dal punto iniziale
                            double progress = ((double)i + 1) * minteval;


                            System.ValueType vt_diSoluzione_pto = 0.0;

                            Point3DMgd pt_closeJunct = new Point3DMgd();

                            // calcolo le coordinate del punto a progressiva fissata
                            ret = poliObj.XYdaProgsuPoli(progress, pt_closeJunct, ref vt_diSoluzione_pto);

                            // A progressive that XYdaProgsuPoli cannot place adds no junction.
                            if (ret > 0)
                            {
                                CdJunction junt = new CdJunction();

                                junt.Nome = ns.NodePrefix + ++nodeCount;
                                junt.Qt = ref_in.Qt + (ref_out.Qt - ref_in.Qt) * progress / origln2D;
                                junt.H = ref_in.H;
                                junt.Blocco = ref_in.Blocco;

                                junt.Ins = pt_closeJunct;

                                junt.CopyProperties(ref_in);

                                junt.Draw(blockPath, CdNetManager.LAYER_NET_PREFIX + nome);
                                nodi.Add(junt);

                                new_junctions.Add(junt);
                            }
                        }

                        // aggiungo alla fine il nodo finale
                        new_junctions.Add(ref_out);


                        // ok adesso si creano i link tra i nodi
                        List<CdLink> n_links = new List<CdLink>();

                        // Link i spans progressives (i - 1) × spacing to i × spacing and takes the
                        // original vertices strictly inside that range, between its two junction
                        // points; with spacing 30, a vertex at 45 goes into the link from 30 to
                        // 60. The last link's range runs past the end of the line, so it takes
                        // every vertex after the last new junction.
                        for (int i = 1; i < new_junctions.Count; ++i)
                        {

                            // prelevo le progressive dei due nodi
                            double nodo_iEsimo = ((double)i - 1) * minteval;

                            double nodo_iEsimo_piu_Uno = (double)i * minteval;

                            CdJunction prev = new_junctions[i - 1];
                            CdJunction next = new_junctions[i];

                            CdLink l = new CdLink();
                            l.CopyProperties(origlink);
                            l.J_in = prev.Nome;
                            l.J_in_hdl = prev.GetHandle();
                            l.J_out = next.Nome;
                            l.J_out_hdl = next.GetHandle();
                            // tengo il vecchio tipo
                            l.TipoLinea = origlink.TipoLinea;

                            l.Vertici.Add(prev.Ins);
                            l.Vertici.AddRange(
                                dyn_altezze_cliccate.Where(t => t.Key > nodo_iEsimo && t.Key < nodo_iEsimo_piu_Uno)
                                    .Select(u => u.Value).ToList());
                            l.Vertici.Add(next.Ins);

                            l.Draw(CdNetManager.LAYER_NET_PREFIX + nome, ns.LinkColor, prev, next);
                            rami.Add(l);

                            n_links.Add(l);
                        }

                        CancellaTesti(null, new List<CdLink> { origlink });
                        var rArray_old = rami.FirstOrDefault(t => t.Nome == origlink.Nome);
                        if (rArray_old != null)
                        {
                            rami.Remove(rArray_old);
                        }
                        origlink.Erase();


                        AllineaNodi(_nodi: new_junctions);
                        DisegnaTesti(ns, ndec, partialNodi: new_junctions, partialRami: n_links);
                    }
                }

                // Releases the engineering wrapper on every branch that reaches this point.
                poliObj.liberaPtr();
            }

            iGenUtils.LockCurDoc(false);

            errorMsg = "";
            return 1;
        }
        #endregion

        /// <summary>
        /// Calcola la quota sulle polyline selezionate
        /// </summary>
        /// <returns></returns>
        public int CalculateQtOn3DPoly(TranslationManager diz, CdNet net, NetSettings ns, int ndec, ref string errorMsg)
        {
            // Sets junction elevations from a 3D polyline: the user picks junctions, then the
            // polyline, and each junction is projected onto it. Returns 0 when no junction is
            // picked or the polyline is not 3D, and 1 otherwise, including when the polyline pick
            // is cancelled. Junctions are updated with massive set, so their block xdata changes
            // but no label is redrawn here.
            int ret = 0;

            // Mi faccio dare i nodi d targhetta
            List<CdJunction> nodi_targhettati = AskForJunctions(diz);
            if (nodi_targhettati.Count == 0)
            {
                return ret;
            }
     
            IEntityUtilsMgd iEntUtils = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd iGenUtils = CADFactory.GetGeneralUtils();

            IPolylineIDMgd poly = null;
            Point3DMgd pt_poly = new Point3DMgd();

            ret = iEntUtils.SelPolyline(diz.TrMsg("\nSelezioanre una polilinea 3D..."), out poly, out pt_poly);
            if (ret > 0)
            {
                iGenUtils.LockCurDoc(true);
                // Only graphical type 10023 is accepted, the type the message reports as 3D.
                if (poly.GetGraphicalType() != 10023)
                {
                    errorMsg = diz.TrMsg("La polilinea non è 3D!");
                    iGenUtils.LockCurDoc(false);
                    return 0;
                }

                CADDatoArrayMgd vertici = new CADDatoArrayMgd();
                // Requesting group 10 returns the vertex list as a nested array in vertici[0].
                vertici.Add(10);
                ret = poly.GetVertexes(vertici);

                CADDatoArrayMgd sList_vertici = vertici[0].GetArray();

                IPolilinea poliObj = (IPolilinea)CDEngineeringFactory.allocaICDObject(poly, ICDObjectMgd.CdInterfaceTypes.CdIT_Polilinea);

                if (poliObj != null)
                {
                    foreach (var juncTarg in nodi_targhettati)
                    {
                        System.ValueType vt_diSoluzione_pto = 0.0;
                        System.ValueType vt_progressiva1 = 0.0;

                        Point3DMgd pt_closeJunct = new Point3DMgd();

                        // Projection in 3D mode (last argument 1); a nonzero z of the projected
                        // point is used directly.
                        ret = poliObj.DistPtPoly(juncTarg.Ins, ref vt_diSoluzione_pto, pt_closeJunct, ref vt_progressiva1, 1);
                        if (ret > 0 && pt_closeJunct.z != 0.0)
                        {

                            // When the new elevation is above the junction's Qt, H becomes the new
                            // Qt minus Qf; otherwise only Qt changes and H is kept.
                            if (juncTarg.Qt < pt_closeJunct.z)
                            {
                                juncTarg.H = pt_closeJunct.z - juncTarg.Qf;
                                juncTarg.Qt = pt_closeJunct.z;
                            }
                            else
                            {
                                juncTarg.Qt = pt_closeJunct.z;
                            }

                            ret = UpdateJunction(juncTarg, false, ns, ndec, true);
                        }
                        else if (ret > 0 && pt_closeJunct.z == 0.0)
                        {
                            // caso senza z,
                            // si progredisce di segmento in segmento controllando la progressiva
                            double sum_section = 0.0;

                            // With a zero projected z, the code walks the vertices and sums
                            // segment lengths until the sum reaches the progressive, then
                            // interpolates z on that segment by the distance from its first vertex
                            // to the projected point. For a segment 50 long from z 10 to z 20,
                            // with the point 20 from its start, Qt is 10 + 10 × 0.4 = 14.
                            for (int i = 1; i < sList_vertici.GetCount(); ++i)
                            {
                                Point3DMgd pt_first = sList_vertici[i - 1].GetPunto();
                                Point3DMgd pt_last = sList_vertici[i].GetPunto();

                                sum_section += MathUtils.GetDistance(pt_first, pt_last);

                                if (sum_section >= (double)vt_progressiva1)
                                {
                                    // calcolo quota trovata
                                    double diff_len_seg = MathUtils.GetDistance(pt_first, pt_last);
                                    double diff_len_prog = MathUtils.GetDistance(pt_first, pt_closeJunct);

                                    double perc = diff_len_prog / diff_len_seg;

                                    double Qt = pt_first.z + ((pt_last.z - pt_first.z) * perc);

                                    if (juncTarg.Qt < Qt)
                                    {
                                        juncTarg.H = Qt - juncTarg.Qf;
                                        juncTarg.Qt = Qt;
                                    }
                                    else
                                    {
                                        juncTarg.Qt = Qt;
                                    }

                                    // break stops at the first segment whose running sum reaches
                                    // the progressive.
                                    ret = UpdateJunction(juncTarg, false, ns, ndec, true);

                                    break;
                                }
                            }
                        }
                    }

                    poliObj.liberaPtr();
                }

                //finito
                iGenUtils.LockCurDoc(false);
            }

            // errorMsg is cleared on every path that reaches the end.
            errorMsg = "";
            //finito
            return 1;
        }

        #endregion
    }
}
