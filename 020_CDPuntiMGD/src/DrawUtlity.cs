/*
 * Keeps track of topographic survey points, each drawn as a "CD-PX-PUNTO" block reference on a
 * layer named "CD-PX-<plan>-PUNTO", with its attributes on sibling layers. It lists the elevation
 * plans found in the drawing and the last point number of each plan. It inserts points one at a
 * time or in a continuous pick loop, and it turns selected POINT entities or blocks into point
 * blocks. It also edits the attributes and position of a point the user picks, and saves or loads
 * the current point data as XML. All these paths share the working point CDp. Before each drawing,
 * GetCDVariables refreshes the CIVIL Design values it needs. LoadElencoPianiQuotati must run
 * before LoadLastPointPianiQuotati, and ScegliCDPunto before EditPt.
 */
using System;
using System.Collections.Generic;
using Quatania.CADInterfaceMgd;
using Quatania.CADFactoryMgd;
using Quatania.GenericDatoMgd;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Globalization;
using Quatania.ProjectManager;
using Quatania.CDTranslatorMgd;

namespace CDPuntiMGD
{
    /// <summary>
    /// Holds state between calls: the plan list, the per-plan last numbers, the working point, the
    /// find-and-replace settings, the CIVIL Design variables and the block reference chosen for
    /// editing.
    /// </summary>
    public class DrawUtlity
    {
        #region Variabili
        // dizionario CDTranslatorMgd
        private IDizionarioMgd _diz = IDizionarioFactoryMgd.getFactory().getDizionario("CDPuntiMGD.dll");

        /// <summary>
        /// Plan names taken from "CD-PX-&lt;plan&gt;-PUNTO" layers. The position of each name is
        /// the key into lastPointPianiQuotati.
        /// </summary>
        private List<string> elencoPianiQuotati = new List<string>();
        /// <summary>
        /// Index-aligned with elencoPianiQuotati: entry i is the last point number of plan i.
        /// DisegnaCDPuntoContinuo writes to it by index, so both lists must have the same length
        /// and order.
        /// </summary>
        private List<int> lastPointPianiQuotati = new List<int>();

        // per la lettura delle variabili di CIVIL Design
        private string CDQPUNTIvar = "";
        /// <summary>
        /// Text height factor from symbol CDCARHTES. The value 1.8 is used until a read returns
        /// exactly one value, and a read with another count keeps the previous value.
        /// </summary>
        private double CDCARHTESvar = 1.8;
        /// <summary>
        /// Only NumberDecimalDigits is used, as the number of decimals for elevations. A newly
        /// built NumberFormatInfo starts at 2 until SetDecimals changes it.
        /// </summary>
        private NumberFormatInfo provider = new NumberFormatInfo();

        private string scalaXvar = "";

        /// <summary>
        /// Working point shared by every path: selection and form code fill it, DisegnaCDPunto
        /// draws it, EditPt writes it back, and the XML methods save or replace it.
        /// </summary>
        private CDPunto CDp = new CDPunto();
        private Pntsost pntsost = new Pntsost();

        /// <summary>
        /// Block reference chosen by ScegliCDPunto and later modified by EditPt. While it is null,
        /// EditPt does nothing and returns 0.
        /// </summary>
        private IBlockRefIDMgd editPtId;
        #endregion

        #region PROPRIETA' PUBBLICHE
        // decimali di CIVIL Design
        public int GetDecimali()
        {
            // Number of decimals used to round and format the PUNTO4 elevation in DisegnaCDPunto
            // and EditPt.
            return provider.NumberDecimalDigits;
        }

        /// <summary>
        /// Reads symbol CDCARDECQ. A nonzero GetSym return with exactly one value sets the
        /// decimals. Any other count keeps the current setting, and a zero return shows an error
        /// and keeps it too.
        /// </summary>
        public void SetDecimals()
        {
            CADDatoArrayMgd symbols = new CADDatoArrayMgd();

            if (CDProjectManager.Utils().GetSym("CDCARDECQ", symbols) != 0)
            {
                if (symbols.GetCount() == 1)
                {
                    provider.NumberDecimalDigits = symbols[0].GetIntero();
                }
            }
            else
            {
                MessageBox.Show(_diz.TrMsg("Errore nella lettura delle Variabili di CIVIL Design!"), _diz.TrMsg("Attenzione!"));
            }
        }

        // "PUNTO1" più alto per ogni layer Civil Design
        public List<int> LastPointPianiQuotati
        {
            // Replacing this list through the setter must keep it aligned with ElencoPianiQuotati.
            get { return lastPointPianiQuotati; }
            set { lastPointPianiQuotati = value; }
        }
        // Civil Design Point
        public CDPunto CDP
        {
            // DeSerializeDati assigns a new instance to this field, so a reference to the old CDP
            // taken before that call no longer sees later changes.
            get { return CDp; }
            set { CDp = value; }
        }

        // trova e cambia CDPunti
        public Pntsost PNTsost
        {
            // Find-and-replace settings. ScegliBloccoDaSostituire fills NomeBlocco and AttTag, and
            // DisegnaPNTSOST reads SoloPunti, NomeBlocco and AttTagAssociation and advances the
            // PntNumini and BlkNumini counters.
            get { return pntsost; }
            set { pntsost = value; }
        }

        // variabile con elenco di piani quotati
        public List<string> ElencoPianiQuotati
        {
            // Same alignment rule as LastPointPianiQuotati applies when replacing this list.
            get { return elencoPianiQuotati; }
            set { elencoPianiQuotati = value; }
        }
        #endregion

        //      
        //      AL PRIMO AVVIO
        //     ----------------
        //
        #region AL PRIMO AVVIO - METODI PUBBLICI

        // AL PRIMO AVVIO - carica l'elenco di piani quotati
        public void LoadElencoPianiQuotati()
        {
            // Appends plan names to elencoPianiQuotati without clearing it first, so a second call
            // adds the names again. A zero return from the prefix search leaves the list
            // unchanged.
            ITableUtilsMgd tua = CADFactory.GetTableUtils();
            // ho usato FindTableRecordsByNamePrefix perche tra parentesi dava errore se uso il GetAllTableRecord
            CADDatoArrayMgd layerNames = new CADDatoArrayMgd();
            if (tua.FindTableRecordsByNamePrefix(layerNames, (int)eTableType.LAYER_TABLE_RECORD, "CD-PX-", null) != 0)
            {
                // ho tutti i layer CD-PX-????
                for (int i = 0; i < layerNames.GetCount(); i++)
                {
                    string layerName = layerNames[i].GetStringa();
                    // The "CD-PX-" prefix ensures at least six characters, so taking the last five
                    // characters is always within range.
                    int layerLunghezza = layerName.Length;

                    // ho tutti i layer CD-PX-????-PUNTO
                    if (layerName.Substring(layerLunghezza - 5, 5) == "PUNTO")
                    {
                        string stringaSorg = layerName;
                        string[] separatingChars = { "-" };
                        // Example: "CD-PX-RILIEVO-PUNTO" splits into CD, PX, RILIEVO, PUNTO, and
                        // "RILIEVO" is added. A plan name that itself contains "-" gives more than
                        // four parts and is skipped.
                        string[] words = stringaSorg.Split(separatingChars, StringSplitOptions.None);
                        // mi arriva:
                        // words[0] = CD
                        // words[1] = PX
                        // words[2] = PIANOQUOTATO
                        // words[3] = PUNTO
                        if (words.Length == 4)
                        {
                            elencoPianiQuotati.Add(words[2]);
                        }
                    }
                }
            }
        }
        // AL PRIMO AVVIO - carica i lastPoint dei layer
        public void LoadLastPointPianiQuotati()
        {
            // Adds one entry per plan, in list order, so lastPointPianiQuotati stays aligned only
            // if it was empty before the call. For each plan it gathers the numeric PUNTO1 values
            // of that plan's point blocks.
            for (int i = 0; i < elencoPianiQuotati.Count; i++)
            {
                List<int> numPoints = new List<int>();

                int quantiOggetti = 0;
                IEntityUtilsMgd eua = CADFactory.GetEntityUtils();
                CADDatoArrayMgd selIds = new CADDatoArrayMgd();
                CADDatoArrayMgd selPros = new CADDatoArrayMgd();

                // Filter: INSERT entities of block "CD-PX-PUNTO" on this plan's PUNTO layer only.
                // Mode "X" is passed so the set comes from the filter instead of an interactive
                // pick.
                selPros.Add((int)eDxfCodes.Entity, "INSERT");
                selPros.Add((int)eDxfCodes.Name, "CD-PX-PUNTO");
                selPros.Add((int)eDxfCodes.Layer, "CD-PX-" + elencoPianiQuotati[i] + "-PUNTO");

                // menu di selezione di tutti gli oggetti del layer
                eua.SSGetEntity(selIds, /*modo*/
                     "X",null, 
                    /* punto di riferimento*/null,
                    /*array dati di proprietà */
                    selPros,
                    /*tipo selezione */
                     (int)eSSGetSelectFilterType.EntIDArray +
                     (int)eSSGetSelectFilterType.EliminaDuplicati +
                     (int)eSSGetSelectFilterType.EliminaOggettiEsclusi +
                     (int)eSSGetSelectFilterType.EliminaPolilineChiuse);
                foreach (CADDatoArrayMgd.CADDato val in selIds)
                {
                    IEntityIDMgd entId = val.GetEntityID();

                    // test per oggetti di tipo insert
                    if (entId is IBlockRefIDMgd)
                    {
                        IBlockRefIDMgd blkRefId = entId as IBlockRefIDMgd;
                        CADDatoArrayMgd attDArr = new CADDatoArrayMgd();
                        {
                            attDArr.Add((int)eDxfCodes.AttributeTag);
                            attDArr.Add((int)eDxfCodes.Text);
                            // Tag and text are requested together, so tags[j] and vals[j] describe
                            // the same attribute.
                            blkRefId.GetAttributes(attDArr);
                            CADDatoArrayMgd tags = attDArr.GetArray((int)eDxfCodes.AttributeTag);
                            CADDatoArrayMgd vals = attDArr.GetArray((int)eDxfCodes.Text);
                            for (int j = 0; j < tags.GetCount(); j++)
                            {
                                if (tags[j].GetStringa() == "PUNTO1")
                                {
                                    string n = vals[j].GetStringa();
                                    int numPoint = 0;
                                    // Only a PUNTO1 that parses as a whole number counts. A name
                                    // written with a prefix or suffix, such as "P12", is ignored
                                    // here.
                                    if (Int32.TryParse(n, out numPoint))
                                    {
                                        numPoints.Add(numPoint);
                                    }
                                }
                            }
                        }
                        // Counts every point block, whether or not its PUNTO1 was numeric. This
                        // count is the fallback below.
                        quantiOggetti++;
                    }
                }
                // Int32.MinValue means that no numeric PUNTO1 was found.
                int maxNumPoints = Int32.MinValue;
                foreach (int n in numPoints)
                {
                    if (n > maxNumPoints)
                    {
                        maxNumPoints = n;
                    }
                }
                // Example: PUNTO1 values "3", "10" and "A7" store 10. Four blocks with no numeric
                // PUNTO1 store 4, and a plan with no blocks stores 0.
                if (maxNumPoints != Int32.MinValue)
                {
                    lastPointPianiQuotati.Add(maxNumPoints);
                }
                else
                {
                    lastPointPianiQuotati.Add(quantiOggetti);
                }
            }
        }
        #endregion
        //
        //     -----------------
        //     AL PRIMO AVVIO 
        //
        

        //      
        //      INSERISCI PUNTO
        //     ----------------
        //
        #region INSERISCI PUNTO - METODI PUBBLICI

        // INSERISCI PUNTO - sceglie il punto JIG con scelta singola o multipla
        public int ScegliPunto(bool continuo)
        {
            // The continuo flag only changes the prompt text. A positive return copies the picked
            // point into CDp.Pnt; any other return leaves CDp.Pnt as it was and is passed back
            // unchanged.
            Point3DMgd basePoint = null;
            Point3DMgd pt;
            int retVal = 0;
            IGeneralUtilsMgd gua = CADFactory.GetGeneralUtils();

            if (!continuo)
            {
                retVal = gua.GetPoint(basePoint, _diz.TrMsg("\nPunto di inserimento...\n"), out pt);
            }
            else
            {
                retVal = gua.GetPoint(basePoint, _diz.TrMsg("\nPunto di inserimento...(INVIO o ESC per uscire)\n"), out pt);
            }

            if (retVal > 0)
            {
                CDp.Pnt = pt;
            }
            return retVal;
        }

        // INSERISCI PUNTO - prima controlla ed eventualmente crea il layer in cuisara' disegnato il punto
        public void CreaLayerPuntiTopo(String nomePianoQuotato)
        {
            // Adds the six layers used for one plan. DisegnaCDPunto puts the block on PUNTO and
            // the attributes on S (PUNTO0), N (PUNTO1), Q (PUNTO4), C (PUNTO5) and D (PUNTO6).
            ITableUtilsMgd tua = CADFactory.GetTableUtils();
            CADDatoArrayMgd lrArr = new CADDatoArrayMgd();  // empty to use default
            ILayerIDMgd lrId = null;

            tua.AddLayer(out lrId, "CD-PX-" + nomePianoQuotato + "-PUNTO", lrArr, null);
            tua.AddLayer(out lrId, "CD-PX-" + nomePianoQuotato + "-S", lrArr, null);
            tua.AddLayer(out lrId, "CD-PX-" + nomePianoQuotato + "-N", lrArr, null);
            tua.AddLayer(out lrId, "CD-PX-" + nomePianoQuotato + "-Q", lrArr, null);
            tua.AddLayer(out lrId, "CD-PX-" + nomePianoQuotato + "-C", lrArr, null);
            tua.AddLayer(out lrId, "CD-PX-" + nomePianoQuotato + "-D", lrArr, null);
        }
        #endregion
        //          
        //          INSERISCI PUNTO
        //         ----------------
        //
        #region INSERISCI PUNTO - METODI PRIVATI
        // Legge le variabili di sistema di CIVIL Design
        private int GetCDVariables()
        {
            // Reads three symbols in order: CDQPUNTI, CDCARHTES, then "obj". It returns 0 after a
            // message at the first failed GetSym, and values read before that failure are kept. A
            // read whose count is not one also keeps the old value.
            CADDatoArrayMgd ua = new CADDatoArrayMgd();
            if (CDProjectManager.Utils().GetSym("CDQPUNTI", ua) != 0)
            {
                if (ua.GetCount() == 1)
                {
                    CDQPUNTIvar = ua[0].GetStringa();
                }
            }
            else
            {
                MessageBox.Show(_diz.TrMsg("Errore nella lettura delle Variabili di CIVIL Design!"), _diz.TrMsg("Attenzione!"));
                return 0;
            }

            ua.Clear();
            if (CDProjectManager.Utils().GetSym("CDCARHTES", ua) != 0)
            {
                if (ua.GetCount() == 1)
                {
                    CDCARHTESvar = ua[0].GetDouble();
                }
            }
            else
            {
                MessageBox.Show(_diz.TrMsg("Errore nella lettura delle Variabili di CIVIL Design!"), _diz.TrMsg("Attenzione!"));
                return 0;
            }
            ua.Clear();
            if (CDProjectManager.Utils().GetSym("obj", ua) != 0)
            {
                int indice = 0;
                // "obj" is scanned for a cursor-type entry with text "Scala X", and the text of
                // the entry that follows it becomes scalaXvar. Example: [..., "Scala X", "500",
                // ...] sets "500". If no such pair exists, scalaXvar keeps its previous value.
                for (int i = 0; i < ua.GetCount(); i++)
                {
                    if (indice == 1)
                    {
                        scalaXvar = ua[i].GetStringa();
                        break;
                    }
                    else
                    {
                        if (ua[i].TipoFisico == (int)eDBTypesInfo.CursorType && ua[i].GetStringa() == "Scala X")
                        {
                            indice = 1;
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(_diz.TrMsg("Errore nella lettura delle Variabili di CIVIL Design!"), _diz.TrMsg("Attenzione!"));
                return 0;
            }
            return 1;
        }
        #endregion
    
        //INSERISCI PUNTO
        //----------------

        //MISURATORE PUNTO
        //----------------
        #region DISEGNA UN SINGOLO CD PUNTO
        public int DisegnaCDPunto()
        {
            // Legge le variabili di sistema di CIVIL Design
            if (GetCDVariables() == 0)
            {
                // Nothing is drawn when the CIVIL Design variables cannot be read.
                return 0;
            }

            // A separate copy lets z be forced to 0 for the insertion without changing CDp.Pnt.
            // The PUNTO4 branch below still reads the real elevation from CDp.Pnt.
            Point3DMgd pnt3d = new Point3DMgd();
            pnt3d.x = CDp.Pnt.x;
            pnt3d.y = CDp.Pnt.y;
            pnt3d.z = CDp.Pnt.z;

            // per il CDQPUNTI e contorno CDPunto
            if (CDQPUNTIvar == "0")
            {
                pnt3d.z = 0.0;
            }

            // Per il blocco in CDPunti.dll
            double CDScalaPunto = Convert.ToDouble(scalaXvar) * CDCARHTESvar / 1000;

            // The scale computed above is scalaXvar times CDCARHTESvar divided by 1000, applied to
            // X and Y with Z fixed at 1.0. Example: "500" and 1.8 give 0.9. The names below use
            // the suffixes created by CreaLayerPuntiTopo.
            string layerNamePt = "CD-PX-" + CDp.NomePianoQuotato + "-PUNTO";
            string layerNameDx = "CD-PX-" + CDp.NomePianoQuotato + "-S";
            string layerNameSx = "CD-PX-" + CDp.NomePianoQuotato + "-N";
            string layerNameBasso = "CD-PX-" + CDp.NomePianoQuotato + "-Q";
            string layerNameAlto = "CD-PX-" + CDp.NomePianoQuotato + "-C";
            string layerNameOpposto = "CD-PX-" + CDp.NomePianoQuotato + "-D";

            IEntityUtilsMgd eua = CADFactory.GetEntityUtils();
            ITableUtilsMgd tua = CADFactory.GetTableUtils();
            ITableRecordIDMgd blkTRID = null;
            // The block definition "CD-PX-PUNTO" is looked up by name in the drawing's block
            // table.
            tua.FindTableRecord(out blkTRID, (int)eTableType.BLOCK_TABLE_RECORD, "CD-PX-PUNTO", null);
            CADDatoArrayMgd blkArr = new CADDatoArrayMgd();
            blkArr.Add((int)eDxfCodes.LocationPointWcs, pnt3d);
            blkArr.Add((int)eDxfCodes.ScaleFactorX, new Point3DMgd(CDScalaPunto, CDScalaPunto, 1.0));
            blkArr.Add((int)eDxfCodes.LayerName, layerNamePt);
            IBlockRefIDMgd blkRefId = null;

            // The new reference is drawn first, and then its attributes are read back so that
            // values and layers can be set per tag.
            eua.DrawBlockRef(out blkRefId, blkTRID, blkArr, null);

            #region Impostazione attributi
            // Tag, text and layer come back as three parallel arrays. The entries are edited with
            // Set, and the whole attArr is then written with SetAttributes.
            CADDatoArrayMgd attArr = new CADDatoArrayMgd();
            attArr.Add((int)eDxfCodes.AttributeTag);
            attArr.Add((int)eDxfCodes.Text);
            attArr.Add((int)eDxfCodes.LayerName);
            blkRefId.GetAttributes(attArr);
            CADDatoArrayMgd attTags = attArr.GetArray((int)eDxfCodes.AttributeTag);
            CADDatoArrayMgd attVals = attArr.GetArray((int)eDxfCodes.Text);
            CADDatoArrayMgd attLayers = attArr.GetArray((int)eDxfCodes.LayerName);

            // Tags other than PUNTO0, PUNTO1, PUNTO4, PUNTO5 and PUNTO6 are not touched by this
            // loop.
            for (int i = 0; i < attTags.GetCount(); i++)
            {
                CADDatoArrayMgd.CADDato attl = attTags[i];
                if (attl.GetStringa() == "PUNTO0")
                {
                    attVals[i].Set(CDp.Simbolo);
                    attLayers[i].Set(layerNameDx);
                }
                else if (attl.GetStringa() == "PUNTO1")
                {
                    // Example: prefix "P", name "12" and empty suffix give "P12". Such a value is
                    // not counted by LoadLastPointPianiQuotati, which needs a pure number.
                    attVals[i].Set(CDp.Prefisso + CDp.Nome + CDp.Suffiso);
                    attLayers[i].Set(layerNameSx);
                }
                else if (attl.GetStringa() == "PUNTO4")
                {
                    double fnum = 0;
                    if (CDQPUNTIvar == "0")
                    {
                        // Rounded, then printed with a fixed number of decimals in the invariant
                        // culture. Example: 123.4567 with 2 decimals gives "123.46" with a dot,
                        // which ScegliCDPunto parses back with the invariant culture.
                        fnum = Math.Round(CDp.Pnt.z, GetDecimali());
                        string formatQuo = "F" + GetDecimali().ToString();
                        attVals[i].Set(fnum.ToString(formatQuo, System.Globalization.CultureInfo.InvariantCulture));
                        attLayers[i].Set(layerNameBasso);
                    }
                    else
                    {
                        // se deve essere ripresa la quota originale del punto
                        fnum = Math.Round(pnt3d.z, GetDecimali());
                        // pnt3d.z was copied from CDp.Pnt.z and changed only when CDQPUNTI is "0",
                        // so this branch shows the same elevation.
                        string formatQuo = "F" + GetDecimali().ToString();
                        attVals[i].Set(fnum.ToString(formatQuo, System.Globalization.CultureInfo.InvariantCulture));
                        attLayers[i].Set(layerNameBasso);
                    }
                }
                else if (attl.GetStringa() == "PUNTO5")
                {
                    attVals[i].Set(CDp.Codice);
                    attLayers[i].Set(layerNameAlto);
                }
                else if (attl.GetStringa() == "PUNTO6")
                {
                    attVals[i].Set(CDp.Descrizione);
                    attLayers[i].Set(layerNameOpposto);
                }
            }
            // Writes back the edited values and layers in one call.
            blkRefId.SetAttributes(attArr);
            #endregion

            return 1;
        }
        #endregion

        #region DISEGNA CDPUNTO CONTINUO
        // disegna il punto JIG continuo, senza uscita finchè l'utente non preme INVIO o ESC
        public int DisegnaCDPuntoContinuo(bool zdadisegno, string quota)
        {
            // Passed to ScegliPunto, it selects the prompt that mentions ENTER or ESC to exit.
            bool select = true;

            // Legge le variabili di sistema di CIVIL Design
            if (GetCDVariables() == 0)
            {
                return 0;
            }

            bool chiudi = false;
            int NumeroDatoCorrente = 0;
            
            // The starting name must be a whole number. "12" starts numbering at 12, while "A12"
            // returns 0 before any pick.
            if (Int32.TryParse(CDp.Nome, out NumeroDatoCorrente) == false)
            {
                return 0;
            }

            while (!chiudi)
            {
                int retval = ScegliPunto(select);
                // A non-positive return or a return of 5000 ends the loop. Any other return has
                // already stored the pick in CDp.Pnt.
                if (retval <= 0 || retval == 5000)
                {
                    chiudi = true;
                }
                else
                {
                    // se quota da disegno, se no quota da form
                    if (!zdadisegno)
                    {
                        // When the elevation does not come from the drawing, the form's text
                        // replaces the picked z. It is converted with the current culture's number
                        // format.
                        CDP.Pnt.z = Convert.ToDouble(quota);
                    }
                    // DisegnaCDPunto reads the CIVIL Design variables again for every point, and
                    // its result is not checked here.
                    DisegnaCDPunto();
                    NumeroDatoCorrente++;
                    // The name advances after each point. Example: starting at "7", three picks
                    // draw 7, 8 and 9 and leave Nome as "10".
                    CDp.Nome = Convert.ToString(NumeroDatoCorrente);
                }
            }
            // Stores the next number to use (10 in the example) for the matching plan. If the plan
            // is not in elencoPianiQuotati, nothing is stored.
            for (int i = 0; i < elencoPianiQuotati.Count; i++)
            {
                if (CDp.NomePianoQuotato == elencoPianiQuotati[i])
                {
                    lastPointPianiQuotati[i] = NumeroDatoCorrente;
                }
            }
            return 1;
        }
        #endregion

        #region SERIALIZZA DATI
        // Salva i dati dei punti in un file xml
        public int SerializeDati()
        {
            try
            {
                // The file name is joined to the path by plain concatenation, with no separator
                // added.
                String path = CDProjectManager.Utils().GetCDPath();
                XmlSerializer ser = new XmlSerializer(CDp.GetType());
                TextWriter writer = new StreamWriter(path + "CDPuntiMGD.xml");
                // Serializes the public state of the working CDPunto. Any exception is shown to
                // the user and turned into a return of 0.
                ser.Serialize(writer, CDp);
                writer.Close();
                return 1;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, _diz.TrMsg("Attenzione!"));
                return 0;
            }
        }
        // Carica i dati dei punti da un file xml
        public int DeSerializeDati()
        {
            try
            {
                String path = CDProjectManager.Utils().GetCDPath();
                // A missing file returns 0 with no message and leaves CDp unchanged.
                if (File.Exists(path + "CDPuntiMGD.xml"))
                {
                    XmlSerializer ser = new XmlSerializer(CDp.GetType());
                    TextReader reader = new StreamReader(path + "CDPuntiMGD.xml");
                    // Replaces CDp with a new object built from the file.
                    CDp = (CDPunto)ser.Deserialize(reader);
                    reader.Close();
                    return 1;
                }
                return 0;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, _diz.TrMsg("Attenzione!"));
                return 0;
            }
        }
        #endregion

        //      PUNTI/BLOCCHI TROVA E SOSTITUISCI
        //      --------------------------------
        // il bottone seleziona blocco
        // si setta dialog dati del DLG PNTsostDlg.cs
        #region SCEGLI BLOCCO DA SOSTITUIRE
        public int ScegliBloccoDaSostituire(bool isAttr)
        {
            Point3DMgd basePoint = null;
            IBlockRefIDMgd blkRefId;
            IEntityUtilsMgd eua = CADFactory.GetEntityUtils();
            ITableUtilsMgd tua = CADFactory.GetTableUtils();

            // seleziona il blocco
            int retVal = 0;
            // A return of -1 is passed straight back. Only a positive return, meaning a block was
            // picked, records anything in pntsost.
            retVal = eua.SelBlockRef(_diz.TrMsg("\nSelezionare blocco da sostituire..."), out blkRefId, out basePoint);

            if (retVal == -1)
            {
                return retVal;
            }

            // solo se non è cliccato sullo schermo
            if (retVal > 0)
            {
                //--------------------------
                // dati dl blocco--
                // nome del blocco
                IBlockIDMgd blkId;
                if (blkRefId.GetBlockID(out blkId) != 0)
                {
                    CADDatoArrayMgd dx = new CADDatoArrayMgd();
                    dx.Add((int)eDxfCodes.Name);
                    if (blkId.GetDato(dx) != 0)
                    {
                        // The point block itself cannot be the source of a replacement, so it is
                        // rejected with -1.
                        if (dx[0].GetStringa() != "CD-PX-PUNTO")
                        {
                            // no per il blocco stesso che rappresenta il jig
                            pntsost.NomeBlocco = dx[0].GetStringa();
                        }
                        else
                        {
                            MessageBox.Show(_diz.TrMsg("Non può essere sostituito il blocco CD-PX-PUNTO!"), _diz.TrMsg("Attenzione!"));
                            return -1;
                        }
                    }
                    else
                    {
                        MessageBox.Show(_diz.TrMsg("Problemi nel nome del blocco!"), _diz.TrMsg("Attenzione!"));
                        return -1;
                    }
                }
                else
                {
                    MessageBox.Show(_diz.TrMsg("Problemi nel nome del blocco!"), _diz.TrMsg("Attenzione!"));
                    return -1;
                }

                // attributi
                CADDatoArrayMgd BlkAtt = new CADDatoArrayMgd();
                BlkAtt.Add((int)eDxfCodes.AttributeTag);
                // A nonzero return means the block has attributes, and their tags are kept in
                // AttTag. Otherwise AttTag keeps its previous value, and -1 is returned only when
                // the attribute mode was requested.
                if (blkRefId.GetAttributes(BlkAtt) != 0)
                {
                    pntsost.AttTag = BlkAtt.GetArray((int)eDxfCodes.AttributeTag);
                }
                else
                {
                    if (isAttr)
                    {
                        MessageBox.Show(_diz.TrMsg("Il blocco non ha attributi!\nCambiare la modalità di sostituzione punti."), _diz.TrMsg("Attenzione!"));
                        return -1;
                    }
                }
            }
            // Either the positive value of the pick, or the non-positive value returned by
            // SelBlockRef other than -1.
            return retVal;
        }
        #endregion

        #region DISEGNA E SOSTITUISCI PUNTO
        // Disegna i punti topografici sostituendoli ad altri oggetti attraverso i dati di PNTsost
        public int DisegnaPNTSOST()
        {
            // per i blocchi del topografico come punti
            if (pntsost.SoloPunti)
            {
                //--------------------------
                // seleziona blocchi
                CADDatoArrayMgd blkIDArr = null;
                // In this mode the selection holds POINT entities and INSERTs, or only INSERTs
                // when a block name is set. An empty or cancelled selection returns 0.
                selezionaPunti_BlocchiNoAttPNTSOST(out blkIDArr);
                if (blkIDArr == null)
                {
                    return 0;
                }

                // layer piano quotato
                CreaLayerPuntiTopo(CDp.NomePianoQuotato);

                //--------------------------
                // for each del blocco blkIDArr
                foreach (CADDatoArrayMgd.CADDato val in blkIDArr)
                {
                    // valori blocco
                    IEntityIDMgd entId = val.GetEntityID();

                    // StartPointWcs is read below as the position of each selected object, and the
                    // new point is drawn there.
                    CADDatoArrayMgd pntDArr = new CADDatoArrayMgd();
                    // inizio sostituzione
                    if (entId is IBlockRefIDMgd)
                    {
                        CADDatoArrayMgd attrDArr = new CADDatoArrayMgd();
                        attrDArr.Add((int)eDxfCodes.AttributeTag);
                        attrDArr.Add((int)eDxfCodes.Text);
                        // Only block references whose GetAttributes returns 0 are processed.
                        // ScegliBloccoDaSostituire reads that value as a block with no attributes,
                        // so blocks with attributes are skipped in this mode.
                        if ((entId as IBlockRefIDMgd).GetAttributes(attrDArr) == 0)
                        {
                            // nome blocco
                            string blkName = "";
                            IBlockIDMgd blkId;
                            // If the name lookup fails, blkName stays empty and cannot match a
                            // nonempty NomeBlocco.
                            if ((entId as IBlockRefIDMgd).GetBlockID(out blkId) != 0)
                            {
                                CADDatoArrayMgd dx = new CADDatoArrayMgd();
                                dx.Add((int)eDxfCodes.Name);
                                if (blkId.GetDato(dx) != 0)
                                {
                                    blkName = dx[0].GetStringa();
                                }
                            }
                            // punto sel x,y,z
                            pntDArr.Add((int)eDxfCodes.StartPointWcs);
                            (entId as IBlockRefIDMgd).GetDato(pntDArr);
                            CDp.Pnt = pntDArr[0].GetPunto();
                            // Points are numbered from PntNumini, which rises by one after each
                            // point drawn. Example: starting at 100, three matches give names 100,
                            // 101 and 102 and leave the counter at 103.
                            CDp.Nome = Convert.ToString(PNTsost.PntNumini);

                            // An empty NomeBlocco accepts every block reference that reaches this
                            // point. Otherwise only references of that block are replaced.
                            if (pntsost.NomeBlocco == "")
                            {
                                DisegnaCDPunto();
                                PNTsost.PntNumini++;
                            }
                            else if (pntsost.NomeBlocco != "" && blkName == pntsost.NomeBlocco)
                            {
                                DisegnaCDPunto();
                                PNTsost.PntNumini++;
                            }
                        }
                    }
                    else if (entId.GetGraphicalType() == (int)eObjectType.DbPoint)
                    {
                        // Bare POINT entities are converted unconditionally, numbered with the
                        // same counter.
                        pntDArr.Add((int)eDxfCodes.StartPointWcs);
                        entId.GetDato(pntDArr);
                        CDp.Pnt = pntDArr[0].GetPunto();
                        CDp.Nome = Convert.ToString(PNTsost.PntNumini);
                        DisegnaCDPunto();
                        PNTsost.PntNumini++;
                    }
                }
                return 1;
            }

                //--------------------------------------------------------------------
                // se è selezionato "Il blocco ha attributi"
            else
            {
                //--------------------------
                // seleziona blocchi
                CADDatoArrayMgd blkIDArr = null;
                // Interactive selection of INSERTs only. An empty or cancelled selection returns
                // 0.
                selezionaBloccoAttPNTSOST(out blkIDArr);
                if (blkIDArr == null)
                {
                    return 0;
                }

                // layer piano quotato
                CreaLayerPuntiTopo(CDp.NomePianoQuotato);

                //------------------------------------
                // for each del blocco blkIDArr
                foreach (CADDatoArrayMgd.CADDato val in blkIDArr)
                {
                    // valori blocco
                    IBlockRefIDMgd blkRefId = val.GetEntityID() as IBlockRefIDMgd;
                    // Receives the StartPointWcs of the block, used as the position of the new
                    // point.
                    CADDatoArrayMgd pntDArr = new CADDatoArrayMgd();

                    // nome blocco
                    IBlockIDMgd blkId;
                    if (blkRefId.GetBlockID(out blkId) != 0)
                    {
                        CADDatoArrayMgd dx = new CADDatoArrayMgd();
                        dx.Add((int)eDxfCodes.Name);
                        blkId.GetDato(dx);
                        // Only references of the block chosen in ScegliBloccoDaSostituire are
                        // converted, and only if they have attributes.
                        if (dx[0].GetStringa() == PNTsost.NomeBlocco)
                        {
                            // inizio sostituzione dei punti
                            // buco di attributo
                            CADDatoArrayMgd attDArr = new CADDatoArrayMgd();
                            attDArr.Add((int)eDxfCodes.AttributeTag);
                            attDArr.Add((int)eDxfCodes.Text);
                            if (blkRefId.GetAttributes(attDArr) != 0)
                            {
                                // key & value del buco in cui muoversi
                                CADDatoArrayMgd attKeys = attDArr.GetArray((int)eDxfCodes.AttributeTag);
                                CADDatoArrayMgd attVals = attDArr.GetArray((int)eDxfCodes.Text);

                                // punto sel x,y,z
                                pntDArr.Add((int)eDxfCodes.StartPointWcs);
                                (blkRefId as IEntityIDMgd).GetDato(pntDArr);
                                CDp.Pnt = pntDArr[0].GetPunto();

                                // AttTagAssociation maps a field key to the name of a source tag:
                                // 0 Nome, 1 Codice, 2 Quota, 3 Descrizione. A missing key leaves
                                // that field of CDp with its previous value.
                                string cdKey = "";
                                // Nome
                                if (pntsost.AttTagAssociation.TryGetValue(0,out cdKey))
                                {
                                    // When Nome is mapped to the translated "Nessuna
                                    // Corrispondenza", the number comes from BlkNumini instead of
                                    // from a tag.
                                    if (cdKey == _diz.TrMsg("Nessuna Corrispondenza"))
                                    {
                                        CDp.Nome = Convert.ToString(PNTsost.BlkNumini);
                                    }
                                    else
                                    {
                                        // Each tag that does not match clears Nome until a match
                                        // sets it and stops the loop. A tag name not present on
                                        // the block therefore leaves Nome empty.
                                        for (int i = 0; i < attKeys.GetCount(); i++)
                                        {
                                            if (cdKey == attKeys[i].GetStringa())
                                            {
                                                CDp.Nome = attVals[i].GetStringa();
                                                break;
                                            }
                                            else
                                            {
                                                CDp.Nome = "";
                                            }
                                        }
                                    }
                                }

                                // Codice
                                if (pntsost.AttTagAssociation.TryGetValue(1, out cdKey))
                                {
                                    // Same search as for Nome: the code ends up as the matching
                                    // tag's text, or empty when no tag matches.
                                    for (int i = 0; i < attKeys.GetCount(); i++)
                                    {
                                        if (cdKey == attKeys[i].GetStringa())
                                        {
                                            CDp.Codice = attVals[i].GetStringa();
                                            break;
                                        }
                                        else
                                        {
                                            CDp.Codice = "";
                                        }
                                    }
                                }
                                // Quota
                                if (pntsost.AttTagAssociation.TryGetValue(2, out cdKey))
                                {
                                    // The elevation replaces the insertion z only if the text
                                    // parses as a number in the current culture. This loop has no
                                    // break, so the last matching tag decides.
                                    for (int i = 0; i < attKeys.GetCount(); i++)
                                    {
                                        if (cdKey == attKeys[i].GetStringa())
                                        {
                                            string altezzaOr = attVals[i].GetStringa();
                                            double fnum = 0.0;
                                            if (Double.TryParse(altezzaOr, out fnum))
                                            {
                                                CDp.Pnt.z = fnum;
                                            }
                                        }
                                    }
                                }
                                // Descrizione
                                if (pntsost.AttTagAssociation.TryGetValue(3, out cdKey))
                                {
                                    // Same search as for Nome and Codice, applied to the
                                    // description.
                                    for (int i = 0; i < attKeys.GetCount(); i++)
                                    {
                                        if (cdKey == attKeys[i].GetStringa())
                                        {
                                            CDp.Descrizione = attVals[i].GetStringa();
                                            break;
                                        }
                                        else
                                        {
                                            CDp.Descrizione = "";
                                        }
                                    }
                                }
                                // Draws with whatever CDp holds at this point, including fields
                                // not mapped for this block.
                                DisegnaCDPunto();
                                // BlkNumini advances only when names come from the counter, so
                                // names taken from tags do not consume numbers.
                                if (pntsost.AttTagAssociation.TryGetValue(0, out cdKey))
                                {
                                    if (cdKey == _diz.TrMsg("Nessuna Corrispondenza"))
                                    {
                                        PNTsost.BlkNumini++;
                                    }
                                }
                            }
                        }
                    }
                }
                return 1;
            }
        }

        #endregion
        #region TROVA E SOSTITUIOSCI METODI PRIVATI
        // SEL BLOCCO
        // selezione blocchi con attributi per disegno cdpunto
        private void selezionaBloccoAttPNTSOST(out CADDatoArrayMgd blkIDArr)
        {
            //Modalità di selezione oggetti
            IEntityUtilsMgd eua = CADFactory.GetEntityUtils();
            // Restricts the interactive pick to block references, with the same selection flags
            // used by LoadLastPointPianiQuotati.
            CADDatoArrayMgd selPros = new CADDatoArrayMgd();

            selPros.Add((int)eDxfCodes.Entity, "INSERT");

            // menu di selezione di tutti gli oggetti del layer
            CADDatoArrayMgd selIds = new CADDatoArrayMgd();

            // menu di selezione
            if (eua.SSGetEntity(selIds, /*modo*/
                null, null,
                /* punto di riferimento*/null,
                /*array dati di proprietà */
                selPros,
                /*tipo selezione */
                 (int)eSSGetSelectFilterType.EntIDArray +
                 (int)eSSGetSelectFilterType.EliminaDuplicati +
                 (int)eSSGetSelectFilterType.EliminaOggettiEsclusi +
                 (int)eSSGetSelectFilterType.EliminaPolilineChiuse) > 0)
            {
                // A positive return passes the selected IDs on. Any other return yields null,
                // which the caller treats as nothing to do.
                blkIDArr = selIds;
            }
            else
            {
                blkIDArr = null;
                return;
            }
        }
        // selezione punti e blocchi senza attributi per disegno cdpunto
        private void selezionaPunti_BlocchiNoAttPNTSOST(out CADDatoArrayMgd eIDArr)
        {
            //Modalità di selezione oggetti
            IEntityUtilsMgd eua = CADFactory.GetEntityUtils();
            // With no block name, an OR group accepts POINT or INSERT entities. With a name, only
            // INSERTs are accepted, and the name itself is checked per entity in DisegnaPNTSOST.
            CADDatoArrayMgd sceltasel = new CADDatoArrayMgd();

            if (pntsost.NomeBlocco == "")
            {
                sceltasel.Add((int)eDxfCodes.OpenOr, "<or");
                sceltasel.Add((int)eDxfCodes.Entity, "POINT");
                sceltasel.Add((int)eDxfCodes.Entity, "INSERT");
                sceltasel.Add((int)eDxfCodes.CloseOr, "or>");
            }
            else
            {
                sceltasel.Add((int)eDxfCodes.Entity, "INSERT");
            }

            // menu di selezione
            CADDatoArrayMgd selIds = new CADDatoArrayMgd();

            // menu di selezione
            if (eua.SSGetEntity(selIds,
                null,        // modo
                    null,
                    null,  // punto di riferimento
                    sceltasel,   // array dati di proprietà
                    -1) // tipo di selezione
                   > 0)
            {
                // Selection type -1 is passed here instead of the flag sum used in
                // selezionaBloccoAttPNTSOST.
                eIDArr = selIds;
            }
            else
            {
                eIDArr = null;
                return;
            }
        }
        #endregion

        //      ----------------------------
        //      PUNTI/BLOCCHI TROVA E SOSTITUISCI


        //      MODIFICA DATI
        //     --------------------------------
        //
        #region SCEGLI CDPUNTO DA MODIFICARE
        public int ScegliCDPunto()
        {
            // seleziona il blocco
            IEntityUtilsMgd eua = CADFactory.GetEntityUtils();
            Point3DMgd basePoint = new Point3DMgd();
            // editPtId is assigned by the pick even when the checks below later reject the object.
            int retVal = eua.SelBlockRef(_diz.TrMsg("\nSelezionare un punto di CIVIL Design..."), out editPtId, out basePoint);

            // solo se non è cliccato sullo schermo
            if (retVal > 0)
            {
                // caso in cui un piano quotato o un qualsiasi blocco sia stato selezionato
                IBlockIDMgd blkId;
                CADDatoArrayMgd dd = new CADDatoArrayMgd();
                editPtId.GetBlockID(out blkId);
                #region NOME BLOCCO

                dd.Add((int)eDxfCodes.Name);
                blkId.GetDato(dd);
                // Only references of the point block itself are accepted for editing.
                if (dd[0].GetStringa() != "CD-PX-PUNTO")
                {
                    MessageBox.Show(null, _diz.TrMsg("Oggetto selezionato non valido!"), "CIVIL Design");
                    return 0;
                }
                #endregion

                #region LAYER E POSIZIONE
                string cdPuntiLay = "";
                dd = new CADDatoArrayMgd();

                dd.Add((int)eDxfCodes.LayerName);
                dd.Add((int)eDxfCodes.LocationPointWcs);
                (editPtId as IEntityIDMgd).GetDato(dd);
                cdPuntiLay = dd[0].GetStringa();
                // The layer must have the form "CD-PX-<plan>-PUNTO". The length check excludes
                // "CD-PX-PUNTO", which has both affixes overlapping in 11 characters and would
                // give a negative substring length.
                if (!cdPuntiLay.StartsWith("CD-PX-") || !cdPuntiLay.EndsWith("-PUNTO") || cdPuntiLay.Length < 12)
                {
                    MessageBox.Show(null, _diz.TrMsg("Layer del punto non valido!"), "CIVIL Design");
                    return 0;
                }

                // per avere il pianoquotato
                int lunghezza = cdPuntiLay.Length;
                // Removes the six-character prefix and suffix. Example: "CD-PX-RILIEVO-PUNTO" has
                // 19 characters, and Substring(6, 7) gives "RILIEVO".
                string piano = cdPuntiLay.Substring(6, lunghezza - 6 - 6);

                CDp.NomePianoQuotato = piano;
                // Only x and y come from the insertion point. z is taken from the PUNTO4 attribute
                // below, because the insertion may sit at 0 when CDQPUNTI is "0".
                CDp.Pnt.x = dd[1].GetPunto().x;
                CDp.Pnt.y = dd[1].GetPunto().y;
                #endregion

                #region ESTRAZIONE ATTRIBUTI
                CADDatoArrayMgd ds = new CADDatoArrayMgd();
                ds.Add((int)eDxfCodes.AttributeTag);
                ds.Add((int)eDxfCodes.Text);
                editPtId.GetAttributes(ds);
                CADDatoArrayMgd tags = ds.GetArray((int)eDxfCodes.AttributeTag);
                CADDatoArrayMgd vals = ds.GetArray((int)eDxfCodes.Text);

                for (int j = 0; j < tags.GetCount(); j++)
                {
                    if (tags[j].GetStringa() == "PUNTO0")
                    {
                        CDp.Simbolo = vals[j].GetStringa();
                    }
                    else if (tags[j].GetStringa() == "PUNTO1")
                    {
                        // The full displayed text is stored, including any prefix or suffix added
                        // when the point was drawn.
                        CDp.Nome = vals[j].GetStringa();
                    }
                    else if (tags[j].GetStringa() == "PUNTO4")
                    {
                        string n = vals[j].GetStringa();
                        double fnum = 0;
                        // Parsed in the invariant culture to match how DisegnaCDPunto writes it.
                        // Text that does not parse leaves fnum at 0, so the elevation becomes 0.
                        Double.TryParse(n, NumberStyles.Float, CultureInfo.InvariantCulture, out fnum);
                        CDP.Pnt.z = fnum;
                    }
                    else if (tags[j].GetStringa() == "PUNTO5")
                    {
                        CDp.Codice = vals[j].GetStringa();
                    }
                    else if (tags[j].GetStringa() == "PUNTO6")
                    {
                        CDp.Descrizione = vals[j].GetStringa();
                    }
                }
                #endregion
            }
            return retVal;
        }
        #endregion

        #region EDIT PUNTO
        public int EditPt()
        {
            int retval = 0;
            // se è piantato qualcosa
            if (editPtId == null)
            {
                return retval;
            }

            // blocco documento
            IGeneralUtilsMgd gua = CADFactory.GetGeneralUtils();
            // The document stays locked until the matching unlock just before the return.
            gua.LockCurDoc(true);

            // Legge le variabili di sistema di CIVIL Design
            GetCDVariables();
            // 
            // attributi
            CADDatoArrayMgd attributeTags = new CADDatoArrayMgd();
            // Tags and values share the keys 0 to 4, so PUNTO0, PUNTO1, PUNTO4, PUNTO5 and PUNTO6
            // each get the entry with the same key. Attribute layers are not changed here.
            attributeTags.Add(0, "PUNTO0");
            attributeTags.Add(1, "PUNTO1");
            attributeTags.Add(2, "PUNTO4");
            attributeTags.Add(3, "PUNTO5");
            attributeTags.Add(4, "PUNTO6");
            CADDatoArrayMgd attributeVals = new CADDatoArrayMgd();
            attributeVals.Add(0, CDp.Simbolo);
            // Nome is written as is, with no prefix or suffix added as DisegnaCDPunto does.
            attributeVals.Add(1, CDp.Nome);
            // Rounded and formatted exactly as in DisegnaCDPunto, so the stored text round-trips
            // through ScegliCDPunto.
            double d = Math.Round(CDp.Pnt.z, GetDecimali());
            attributeVals.Add(2, d.ToString("F" + GetDecimali().ToString(), System.Globalization.CultureInfo.InvariantCulture));
            attributeVals.Add(3, CDp.Codice);
            attributeVals.Add(4, CDp.Descrizione);

            CADDatoArrayMgd attDArr = new CADDatoArrayMgd();
            attDArr.Add((int)eDxfCodes.AttributeTag, attributeTags);
            attDArr.Add((int)eDxfCodes.Text, attributeVals);

            // FUnzione
            retval = editPtId.SetAttributes(attDArr);

            // per il CDQPUNTI e contorno CDPunto
            if (CDQPUNTIvar == "0")
            {
                // This changes the shared CDp, so after the edit the working point itself has z =
                // 0.
                CDp.Pnt.z = 0.0;
            }

            // punto sel x,y,z
            attDArr = new CADDatoArrayMgd();
            attDArr.Add((int)eDxfCodes.LocationPointWcs);
            editPtId.GetAttributes(attDArr);
            CADDatoArrayMgd locPts = attDArr.GetArray((int)eDxfCodes.LocationPointWcs);
            // Each attribute keeps its x and y, and only its z is aligned with the block's new
            // elevation.
            for (int i = 0; i < locPts.GetCount(); i++)
            {
                Point3DMgd locPt = locPts[i].GetPunto();
                locPt.z = CDp.Pnt.z;
                locPts[i].Set(locPt);
            }
            editPtId.SetAttributes(attDArr);

            // CD Point
            Point3DMgd pnt = new Point3DMgd();
            // The block is moved to the x and y of CDp.Pnt, which came from the selected insertion
            // point unless the caller changed them in between.
            pnt = CDp.Pnt;

            // punto sel x,y,z
            CADDatoArrayMgd pntLvArr = new CADDatoArrayMgd();
            pntLvArr.Add((int)eDxfCodes.LocationPointWcs, pnt);

            // FUnzione
            retval = editPtId.SetDato(pntLvArr);

            // sblocco documento
            gua.LockCurDoc(false);

            // Returns the result of SetDato. The result of the attribute update was stored in
            // retval earlier and is overwritten.
            return retval;
        }
        #endregion

    }
}
