/*
 * Drives culvert blocks placed along an ITracciato and the HY8 files linked to them. The cdhy8
 * entry builds a quavaLio whose constructor does everything. It selects an ITracciato, copies its
 * start, end and names into a CulvertHY8, and can relink existing culverts to a chosen HY8 folder.
 * It then asks whether to edit an existing culvert or make a new one, and shows FormMain modally.
 * Update is a second entry: from an entity id it loads the ITracciato, and Aggiorna moves linked
 * culvert blocks to the point the ITracciato gives for their old position, rewriting xdata,
 * attributes and a matching direction block. The static _cdculvert and the instance fields
 * tracciato and hy8 carry state between these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;
using Quatania.CADFactoryMgd;
using Quatania.CDFoundationMix;
using Quatania.CDEngineeringMix.Tracciato;
using System.IO;
using System.Globalization;

namespace QuavaLio
{
    public class quavaLio
    {
        /// <summary>
        /// Replaced by cdhy8 for activation types 0 and 2, and created lazily by Update, which uses
        /// it only to hold tracciato while Aggiorna runs.
        /// </summary>
        static quavaLio _cdculvert;  //riferimento statico all'istanza del comando
        ITracciato tracciato;
        FormMain mainForm;
        /// <summary>
        /// Set only by the constructor taking isFull. The parameterless constructor leaves it null,
        /// yet IsCulvertsOnTrac and AskForCulvert read from it.
        /// </summary>
        CulvertHY8 hy8;

        /// <summary>
        /// Only activation types 2 and 0 do anything; any other value leaves _cdculvert unchanged.
        /// Type 2 builds an instance with isFull false, which selects with an empty prompt and
        /// filter 3. Type 0 uses isFull true, with a translated prompt and filter 1.
        /// </summary>
        public static void cdhy8(int activationType)
        {
            if (activationType == 2)
            {
                _cdculvert = new quavaLio(false);
                return;
            }
            else if (activationType == 0)
            {
                _cdculvert = new quavaLio(true);
                return;
            }
        }


		/// <summary>
		/// Keeps one instance across calls. The parameterless constructor only loads the
		/// dictionary, so no selection or dialog runs here.
		/// </summary>
		public static void Update(IEntityIDMgd idMgd)
        {
            if (_cdculvert == null)
            {
                _cdculvert = new quavaLio();
            }
            // A null id ends the call before any ITracciato is loaded, but after the instance has
            // been created.
            if (idMgd.IsNull())
            {
                return;
            }
            ITracciatoFactoryMgd facTrac = ITracciatoFactoryMgd.getFactory(CDDATOMGD_TIPETRAC.CDDATOMGD_TIPETRAC_CURSTDPRJ);
            // The ITracciato comes from the factory and is then filled from the given id; Aggiorna
            // reads it through the instance field.
            _cdculvert.tracciato = (ITracciato)(object)facTrac.getTracciato(CDDATOMGD_TIPETRAC.CDDATOMGD_TIPETRAC_TRACCIATO);
            _cdculvert.tracciato.caricaDaId(idMgd);
            if (_cdculvert.tracciato != null)
            {
                _cdculvert.Aggiorna();
                // The pointer is released after each update, so the next Update loads a fresh
                // ITracciato.
                _cdculvert.tracciato.liberaPtr();
            }
        }

        /// <summary>
        /// Needs tracciato to be loaded first. It selects all culvert blocks and all direction
        /// blocks in the drawing, then updates each culvert whose xdata names this ITracciato.
        /// </summary>
        private void Aggiorna()
        {
            int ret = 0;
            int ret2 = 0;
            IEntityUtilsMgd geo = CADFactory.GetEntityUtils();
            // Cerco i blocchi culvert
            CADDatoArrayMgd res = new CADDatoArrayMgd();
            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            // 1001 is the DXF group code for an xdata application name, so only blocks carrying
            // the culvert application's xdata match.
            filter.Add (1001, CulvertHY8.APP_NAME);
            filter.Add (5020, "INSERT");
            // Only a positive ret lets the culvert loop run; ret is then reused for the result of
            // each later call.
            ret = geo.SSGetEntity(res, "_X", null, null, filter, (int)CADGUGET.CADGetArg.GET_ARG_GATE | (int)CADGUGET.CADGetArg.GET_ARG_LOCK);
            //culvert directions
            CADDatoArrayMgd res2 = new CADDatoArrayMgd();
            CADDatoArrayMgd filter2 = new CADDatoArrayMgd();
            filter2.Add(1001, CulvertHY8.APP_NAME_DIR);
            filter2.Add(5020, "INSERT");
            // res2 is scanned once for every culvert, so each culvert can move at most one
            // direction block, the first one matching its old point.
            ret2 = geo.SSGetEntity(res2, "_X", null, null, filter2, (int)CADGUGET.CADGetArg.GET_ARG_GATE | (int)CADGUGET.CADGetArg.GET_ARG_LOCK);
            // Culverts are updated whenever the first selection returns something. Direction
            // markers are moved only when the second selection found any.
            if (ret > 0) //culverts found
            {
                foreach (CADDatoArrayMgd.CADDato cd in res) //lista oggetti esterna
                {
                    IBlockRefIDMgd ent = cd.GetEntityID() as IBlockRefIDMgd;
                    CADDatoArrayMgd xdati = new CADDatoArrayMgd(); //colonna attributi riferimenti alla stazione
                    // A zero from GetXData skips the block entirely.
                    ret = ent.GetXData(CulvertHY8.APP_NAME, xdati);
                    if (ret != 0)
                    {
                        string Handle = "";
                        ent.GetAsciiHandle(ref Handle);
                        
                        // Dati geometrici
                        CADDatoArrayMgd dato = new CADDatoArrayMgd();
                        // Asks only for the insertion point; dato[0] then holds it.
                        dato.Add((int)(CADDatoMgd.CADDATOMGD_2DPOINTDATATYPES.CADDATOMGD_INSPOINT));

                        Point3DMgd puntoOld = new Point3DMgd();
                        Point3DMgd puntoNew = new Point3DMgd();
                        
                        // prog starts as NaN. A block whose insertion point cannot be read carries
                        // NaN into Progressiva and the xdata, and puntoNew stays a default point.
                        double prog = Double.NaN;
                        double baser = 0.0;
                        double offs = 0.0;
                        double ang = 0.0;
                        Point3DMgd veder = new Point3DMgd();

                        if (ent.GetDato(dato) != 0)
                        {
                            puntoOld = dato[0].GetPunto();
                            // Projects the old insertion point onto the ITracciato, filling prog
                            // and puntoNew. baser, offs, veder and ang are filled too but are not
                            // used afterwards.
                            tracciato.getDatiSuPunto(puntoOld, ref prog, 
                                ref baser, puntoNew, ref offs, veder, ref ang);
                        }
                        // This CulvertHY8 is built fresh for each block and gets the same four
                        // ITracciato values the constructor copies into hy8.
                        CulvertHY8 tombHY8 = new CulvertHY8();
                        DatoMgd dColl = new DatoMgd();
                        dColl.tipo = (int)CDDATOMGD_TIPE.CDDATOMGD_INIZIO_TRATTO;
                        tracciato.getDato(dColl);
                        tombHY8.ProgI = dColl.reale;
                        dColl.tipo = (int)CDDATOMGD_TIPE.CDDATOMGD_FINE_TRATTO;
                        tracciato.getDato(dColl);
                        tombHY8.ProgF = dColl.reale;
                        dColl.tipo = (int)CDDATOMGD_TIPE.CDDATOMGD_NOME_TRACCIATO_INPUT;
                        tracciato.getDato(dColl);
                        tombHY8.NomeTrac = dColl.stringa;
                        dColl.tipo = (int)CDDATOMGD_TIPE.CDDATOMGD_NOMEINTERNO_TRACCIATO;
                        tracciato.getDato(dColl);
                        tombHY8.NomeInternoTrac = dColl.stringa;

                        // Xdata item 2 must equal the ITracciato's internal name. Blocks tied to
                        // another ITracciato are skipped untouched, including their direction
                        // blocks.
                        if (xdati[2].GetStringa() != tombHY8.NomeInternoTrac)
                        {
                            // Non aggiorno i culverts collegati ad altri tracciati
                            continue;
                        }
                        
                        // Posso modificare l'entità solo una volta valutato il risultato delle 
                        // precedenti query
                        // La chiamata a SetDato serve per chiudere la transazione precedente
                        tombHY8.Progressiva = prog;
                        // Moves the block's insertion point to puntoNew.
                        ret = ent.SetDato(new CADDatoArrayMgd((int)CADDatoMgd.CADDATOMGD_2DPOINTDATATYPES.CADDATOMGD_INSPOINT, puntoNew));
                        CADDatoArrayMgd xdato = new CADDatoArrayMgd();
                        // UpdateXdata builds the new xdata into xdato from the old xdati, the new
                        // prog and both points. It is then written back as one RBTYPES_XDATA item.
                        tombHY8.UpdateXdata(ref xdato, xdati, prog, puntoOld, puntoNew); 
                        CADDatoArrayMgd rbTypes = new CADDatoArrayMgd();
                        rbTypes.Add((int)CADDatoMgd.CADDATOMGD_RBTYPES.RBTYPES_XDATA, xdato);
                        ret = ent.SetDato(rbTypes);

                        // Requests the name, value and insertion point of every attribute. The
                        // three arrays read back are parallel, so index i is the same attribute in
                        // each.
                        CADDatoArrayMgd atts = new CADDatoArrayMgd();	// colonna attributi
                        atts.Add((int)CADDatoMgd.CADDATOMGD_RBTYPES.RBTYPES_ATTNAME);
                        atts.Add((int)CADDatoMgd.CADDATOMGD_RBTYPES.RBTYPES_ATTVALUE);
                        atts.Add((int)CADDatoMgd.CADDATOMGD_RBTYPES.RBTYPES_ATTINSP);
                        ret = ent.GetAttributes(atts);

                        CADDatoArrayMgd attributi = atts.GetArray((int)CADDatoMgd.CADDATOMGD_RBTYPES.RBTYPES_ATTNAME);
                        CADDatoArrayMgd values = atts.GetArray((int)CADDatoMgd.CADDATOMGD_RBTYPES.RBTYPES_ATTVALUE);
                        CADDatoArrayMgd points = atts.GetArray((int)CADDatoMgd.CADDATOMGD_RBTYPES.RBTYPES_ATTINSP);

                        for (int i = 0; i < attributi.GetCount(); i++)
                        {
                            if (attributi[i].GetStringa() == "PROG")
                            {
                                string strProg = "";
                                // The current text picks the format. A value containing "+" is
                                // rebuilt by GetProgressivaKM. Otherwise it becomes a plain number
                                // with three decimals in en-US style, e.g. 1234.5 becomes
                                // "1,234.500".
                                if (values[i].GetStringa().Contains("+"))
                                {
                                    strProg = tombHY8.GetProgressivaKM();
                                }
                                else
                                {
                                    strProg = tombHY8.Progressiva.ToString("N3", new CultureInfo("en-US"));
                                }
                                values[i].Set(strProg);
                            }

                            // Every attribute, not only PROG, is shifted by the block's
                            // displacement. For example, old (10,5,0) and new (12,4,0) move an
                            // attribute at (11,6,0) to (13,5,0).
                            Point3DMgd test = points[i].GetPunto();
                            Point3DMgd testDelta = new Point3DMgd();
                            testDelta.x = test.x + puntoNew.x - puntoOld.x;
                            testDelta.y = test.y + puntoNew.y - puntoOld.y;
                            testDelta.z = test.z + puntoNew.z - puntoOld.z;
                            points[i].Set(testDelta);
                        }
                        // Writes back names, updated values and shifted points in one call.
                        ret = ent.SetAttributes(atts);
                        foreach (CADDatoArrayMgd.CADDato cd2 in res2) //lista oggetti esterna
                        {
                            IBlockRefIDMgd ent2 = cd2.GetEntityID() as IBlockRefIDMgd;
                            CADDatoArrayMgd dato2 = new CADDatoArrayMgd();
                            dato2.Add((int)(CADDatoMgd.CADDATOMGD_2DPOINTDATATYPES.CADDATOMGD_INSPOINT));
                            ret = ent2.GetDato(dato2);
                            Point3DMgd test = dato2[0].GetPunto();
                            // A direction block belongs to this culvert when its insertion point
                            // is within 0.001 of the old culvert point in both x and y; z is not
                            // compared.
                            if (Math.Abs(test.x - puntoOld.x) < 0.001 && Math.Abs(test.y - puntoOld.y) < 0.001)
                            {
                                Point3DMgd testDelta = new Point3DMgd();
                                testDelta.x = test.x + puntoNew.x - puntoOld.x;
                                testDelta.y = test.y + puntoNew.y - puntoOld.y;
                                testDelta.z = test.z + puntoNew.z - puntoOld.z;
                                // It is moved by the same displacement as the culvert, and the
                                // break stops the search after the first match.
                                ret = ent2.SetDato(new CADDatoArrayMgd((int)CADDatoMgd.CADDATOMGD_2DPOINTDATATYPES.CADDATOMGD_INSPOINT, testDelta));
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Message dictionary loaded by both constructors. Every prompt and message shown to the
        /// user goes through its TrMsg.
        /// </summary>
        Quatania.CDTranslatorMgd.IDizionarioMgd _diz;

		/// <summary>
		/// Used by Update. It loads only the dictionary, so tracciato, hy8 and mainForm stay unset
		/// until Update fills tracciato.
		/// </summary>
		public quavaLio()
        {
            _diz = Quatania.CDTranslatorMgd.IDizionarioFactoryMgd.getFactory().getDizionario("cdculverhy8.dll");
        }

		/// <summary>
		/// Runs the whole interactive command. Each early return leaves FormMain unopened.
		/// </summary>
		public quavaLio(bool isFull)
        {
            _diz = Quatania.CDTranslatorMgd.IDizionarioFactoryMgd.getFactory().getDizionario("cdculverhy8.dll");

            // If the host reports it is not initialised, nothing else runs; only the dictionary
            // has been loaded.
            if (!CADFactory.GetGeneralUtils().IsCDInizializzato())
            {
                return;
            }

            // Seleziono il tracciato 
            int filtro = 1;
            ITracciatoFactoryMgd facTrac = ITracciatoFactoryMgd.getFactory(CDDATOMGD_TIPETRAC.CDDATOMGD_TIPETRAC_CURSTDPRJ);
            if (!isFull)
            {
                // isFull false adds 2 to the filter, giving 3, and passes an empty prompt. isFull
                // true keeps filter 1 and shows a translated prompt.
                filtro += 2;
                tracciato = facTrac.selezionaTracciato("", filtro, CDDATOMGD_SELTRAC.CDDATOMGD_SELTRAC_SELEZIONAPUNTO);
            }
            else
            {
                tracciato = facTrac.selezionaTracciato(_diz.TrMsg("Seleziona tracciato: "), filtro, CDDATOMGD_SELTRAC.CDDATOMGD_SELTRAC_SELEZIONAPUNTO);
            }
            // A cancelled selection returns before hy8 is created.
            if (tracciato == null)
            {
                return;
            }

            // This first hy8 must exist before IsCulvertsOnTrac runs. That method copies NomeTrac
            // and NomeInternoTrac from hy8 and adds names to its ExistingCulverts.
            hy8 = new CulvertHY8();
            hy8.SetDizionario(_diz);

            // Metodi per la gestione dei dati di HY8 e open culvert su tracciato

            DatoMgd dData = new DatoMgd();

            dData.tipo = (int)CDDATOMGD_TIPE.CDDATOMGD_INIZIO_TRATTO;
            tracciato.getDato(dData);
            hy8.ProgI = dData.reale;
            dData.tipo = (int)CDDATOMGD_TIPE.CDDATOMGD_FINE_TRATTO;
            tracciato.getDato(dData);
            hy8.ProgF = dData.reale;
            dData.tipo = (int)CDDATOMGD_TIPE.CDDATOMGD_NOME_TRACCIATO_INPUT;
            tracciato.getDato(dData);
            hy8.NomeTrac = dData.stringa;
            dData.tipo = (int)CDDATOMGD_TIPE.CDDATOMGD_NOMEINTERNO_TRACCIATO;
            tracciato.getDato(dData);
            hy8.NomeInternoTrac = dData.stringa;

            // now all HY8 path taken from the first culvert
            List<CulvertHY8> culverts = new List<CulvertHY8>();
            // Collects every culvert block whose xdata loads into a CulvertHY8.
            IsCulvertsOnTrac(tracciato, culverts);
            if (culverts.Count != 0)
            {
                int err = 0;
                // The relink offer appears only when all found culverts share the first one's
                // FolderHY8 and that folder is missing. With mixed folders err is positive and
                // nothing is offered.
                string test = culverts[0].FolderHY8;
                foreach (CulvertHY8 culv in culverts)
                {
                    if (culv.FolderHY8 != test)
                    {
                        err++;
                    }
                }
                if (err == 0)
                {
                    if (!Directory.Exists(test))
                    {
                        if (MessageBox.Show(null, _diz.TrMsg("Cartella dei files HY8 associati non trovata!\nRiasseganre la cartella?"),
                            "CIVIL Design", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            // Cartella di tracciamento
                            string folderPath = CADFactory.GetGeneralUtils().GetCDPath() + "\\QuavaLio";
                            // Setting's file
                            string path = CADFactory.GetGeneralUtils().GetCDPath() + "\\QuavaLio_Settings.xml";
                            // map is passed to DisegnaBloccoCulvert. If the settings file exists
                            // but cannot be read, ReadXML returns null and map stays null.
                            Settings map = null;
                            if (File.Exists(path))
                            {
                                map = SettingsSerializer.ReadXML(path);
                            }
                            else
                            {
                                map = new Settings();
                            }
                            FolderBrowserDialog folder = new FolderBrowserDialog();
                            folder.Description = "Selezionare la cartella di lavoro.";
                            // Cancelling the folder dialog releases the ITracciato and ends the
                            // command without opening the form.
                            if (folder.ShowDialog() != DialogResult.OK)
                            {
                                tracciato.liberaPtr();
                                return;
                            }
                            string test2 = folder.SelectedPath;
                            foreach (CulvertHY8 culv in culverts)
                            {
                                // Each HY8 file is expected in the chosen folder as the culvert's
                                // Nome plus HY8_EXT.
                                string path2 = test2 + "\\" + culv.Nome + CulvertHY8.HY8_EXT;
                                culv.FileHY8 = path2;
                                HY8_IO hy8io = new HY8_IO("", culv);
                                // A ReadHy8 result of 0 is reported, but the block is still
                                // redrawn.
                                if (hy8io.ReadHy8() == 0)
                                {
                                    MessageBox.Show(_diz.TrMsg(hy8io.Error), _diz.TrMsg("Errore"));
                                }
                                Point3DMgd point = new Point3DMgd();
                                Point3DMgd p1 = null;
                                double baseR = 0.0;
                                double offs = 0.0;
                                // getDatiAProg turns the stored Progressiva back into a point and
                                // baseR, which place the redrawn block; p1 is passed as null.
                                tracciato.getDatiAProg(culv.Progressiva, point, ref baseR, p1, ref offs);
                                culv.DisegnaBloccoCulvert(folderPath, map, point, baseR);
                            }
                        }
                    }
                }
            }
            // fine inizializzazione dati disegno tombini esistenti
            hy8 = new CulvertHY8();
            // hy8 is rebuilt after the relink step, so the form starts from a CulvertHY8 holding
            // only the ITracciato data. Its ExistingCulverts is refilled by AskForCulvert.
            hy8.SetDizionario(_diz);

            dData = new DatoMgd();
            dData.tipo = (int)CDDATOMGD_TIPE.CDDATOMGD_INIZIO_TRATTO;
            tracciato.getDato(dData);
            hy8.ProgI = dData.reale;
            dData.tipo = (int)CDDATOMGD_TIPE.CDDATOMGD_FINE_TRATTO;
            tracciato.getDato(dData);
            hy8.ProgF = dData.reale;
            dData.tipo = (int)CDDATOMGD_TIPE.CDDATOMGD_NOME_TRACCIATO_INPUT;
            tracciato.getDato(dData);
            hy8.NomeTrac = dData.stringa;
            dData.tipo = (int)CDDATOMGD_TIPE.CDDATOMGD_NOMEINTERNO_TRACCIATO;
            tracciato.getDato(dData);
            hy8.NomeInternoTrac = dData.stringa;

            //restituisce false se voglio annullare
            if (!AskForCulvert(tracciato, _diz))
            {
                tracciato.liberaPtr();
                return;
            }
            //apertura dialogo
            mainForm = new FormMain(_diz, tracciato, hy8);
            // ShowDialog blocks until the form closes, and only then is the ITracciato released.
            mainForm.ShowDialog();
            tracciato.liberaPtr();
        }

        /// <summary>
        /// Searching for all culvert HY8-containing block on active Tracciato
        /// </summary>
        public bool IsCulvertsOnTrac(ITracciato trac, List<CulvertHY8> culverts = null)
        {
            // Becomes true as soon as any block's xdata loads into a CulvertHY8.
            bool isCulv = false;
            IEntityUtilsMgd geo = CADFactory.GetEntityUtils();

            // Cerco tutte le entità intestazioni con queste carattteristiche
            CADDatoArrayMgd res = new CADDatoArrayMgd();
            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            filter.Add(1001, CulvertHY8.APP_NAME);
            filter.Add(5020, "INSERT");

            // Uses the same selection as Aggiorna: block inserts carrying the culvert
            // application's xdata. A non-positive result returns false.
            if (geo.SSGetEntity(res, "_X", null, null, filter, (int)CADGUGET.CADGetArg.GET_ARG_GATE | (int)CADGUGET.CADGetArg.GET_ARG_LOCK) > 0)
            {
                foreach (CADDatoArrayMgd.CADDato cd in res)
                {
                    IBlockRefIDMgd ent = cd.GetEntityID() as IBlockRefIDMgd;
                    CADDatoArrayMgd xdati = new CADDatoArrayMgd();
                    if (ent.GetXData(CulvertHY8.APP_NAME, xdati) != 0)
                    {
                        string Handle = "";
                        ent.GetAsciiHandle(ref Handle);
                        // Dati geometrici
                        CADDatoArrayMgd dato = new CADDatoArrayMgd();
                        dato.Add((int)(CADDatoMgd.CADDATOMGD_2DPOINTDATATYPES.CADDATOMGD_INSPOINT));

                        Point3DMgd puntoOld = new Point3DMgd();
                        // prog stays NaN when the insertion point cannot be read, and is passed
                        // that way to LoadFromXdata.
                        double prog = Double.NaN;

                        if (ent.GetDato(dato) != 0)
                        {
                            puntoOld = dato[0].GetPunto();
                            // Shorter overload of getDatiSuPunto; only prog is needed here.
                            trac.getDatiSuPunto(puntoOld, ref prog);
                        }

                        CulvertHY8 newCulv = new CulvertHY8();

                        // The names come from hy8, so hy8 must already be set when this runs.
                        newCulv.NomeTrac = hy8.NomeTrac;
                        newCulv.NomeInternoTrac = hy8.NomeInternoTrac;

                        if (newCulv.LoadFromXdata(Handle, xdati, prog))
                        {
                            // Each loaded culvert's Nome is added to hy8.ExistingCulverts whether
                            // or not a list was passed in.
                            hy8.ExistingCulverts.Add(newCulv.Nome);
                            // culverts is optional; AskForCulvert passes none and uses only the
                            // bool result and the names side effect.
                            if (culverts != null) culverts.Add(newCulv);
                            isCulv = true;
                        }
                    }
                }
            }

            return isCulv;
        }

        /// <summary>
        /// Returns false to cancel the command and true to go on to the form. With no culvert found
        /// it goes straight to FolderForNewCulvert; otherwise it asks whether to edit one.
        /// </summary>
        private bool AskForCulvert(ITracciato trac, Quatania.CDTranslatorMgd.IDizionarioMgd diz)
        {
            if (IsCulvertsOnTrac(trac))
            {
                IGeneralUtilsMgd utils = CADFactory.GetGeneralUtils();
                string opt = "";
                bool f = false;
                bool isMod = true;
                // Loops until the answer is empty or S (edit) or N (new). Any other text
                // re-prompts, and a non-OK input result cancels.
                while (!f)
                {
                    int res = utils.GetString(0, diz.TrMsg("\nModificare tombino esistente? (Si/No) <S>:"), out opt);
                    if (res == (int)CADGUGET.CADGetArg.GET_ARG_OK)
                    {
                        // ToUpper makes the check case-insensitive, so "s" and "n" are accepted
                        // too.
                        if (opt == "" || opt.ToUpper() == "S")
                        {
                            isMod = true;
                            f = true;
                        }
                        else if (opt.ToUpper() == "N")
                        {
                            isMod = false;
                            f = true;
                        }
                        else
                        {
                            utils.Prompt(diz.TrMsg("Digitare \"S\" per Si o \"N\" per no"));
                            f = false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                if (isMod)
                {
                    IEntityUtilsMgd geo = CADFactory.GetEntityUtils();
                    IEntityIDMgd entity;
                    Point3DMgd puntoSel = new Point3DMgd();
                    f = false;
                    while (!f)
                    {
                        int res = 0;
                        // Repeats until a valid culvert is picked. If LoadFromDrawing fails, a
                        // message is shown and selection is asked again; a failed selection or a
                        // null entity cancels.
                        res = geo.SelEntity(diz.TrMsg("\nSelezionare un tombino..."), out entity, out puntoSel);
                        if (res != 0)
                        {
                            if (entity == null)
                            {
                                return false;
                            }
                            else
                            {
                                if (!hy8.LoadFromDrawing(entity, trac))
                                {
                                    MessageBox.Show(diz.TrMsg("Entità non valida!"), "CIVIL Design");
                                    f = false;
                                }
                                else
                                {
                                    bool fileExists = false;
                                    // If the stored HY8 path is gone, a file with the same name is
                                    // tried in an HY8 folder beside the drawing. For example,
                                    // drawing C:\Prj\a.dwg and file x.hy8 give C:\Prj\HY8\x.hy8.
                                    fileExists = File.Exists(hy8.FileHY8);
                                    if (!fileExists)
                                    {
                                        string fullPath = "";
                                        IGeneralUtilsMgd utiliGen = CADFactory.GetGeneralUtils();
                                        IDatabaseMgd curdb = null;
                                        if (utiliGen.GetCurDb(out curdb) == 1)
                                        {
                                            if (curdb.GetFileName(ref fullPath) != 0)
                                            {
                                                string folderName = System.IO.Directory.GetParent(fullPath).FullName;
                                                folderName = folderName + @"\HY8\" + Path.GetFileName(hy8.FileHY8);
                                                if (File.Exists(folderName))
                                                {
                                                    hy8.FileHY8 = folderName;
                                                    fileExists = true;
                                                }
                                            }
                                        }
                                    }
                                    if (!fileExists)
                                    {
                                        // Declining to relink returns true, so the form opens
                                        // without ReadHy8 having run. Cancelling the file dialog
                                        // cancels the command.
                                        if (MessageBox.Show(null, diz.TrMsg("File HY8 associato al tombino non trovato!\nRiassociare il file?"),
                        "CIVIL Design", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                        {
                                            OpenFileDialog op = new OpenFileDialog();
                                            op.Filter = "File HY8|*.hy8";
                                            op.RestoreDirectory = true;

                                            if (op.ShowDialog() == DialogResult.OK)
                                            {
                                                hy8.FileHY8 = op.FileName;
                                            }
                                            else
                                            {
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            return true;
                                        }

                                    }

                                    HY8_IO hy8io = new HY8_IO("", hy8);
                                    // ReadHy8 returning 0 means the read failed; its Error text is
                                    // shown and the command is cancelled.
                                    if (hy8io.ReadHy8() == 0)
                                    {
                                        MessageBox.Show(diz.TrMsg(hy8io.Error), diz.TrMsg("Errore"));
                                        return false;
                                    }


                                    // The culvert being edited is removed from ExistingCulverts,
                                    // which IsCulvertsOnTrac filled with every loaded culvert
                                    // name.
                                    hy8.ExistingCulverts.Remove(hy8.Nome);

                                    f = true;
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(diz.TrMsg("Entità non valida!"), "CIVIL Design");
                            return false;
                        }
                    }
                }
                else
                {
                    FolderForNewCulvert();
                }
            }
            else
            {
                FolderForNewCulvert();
            }

            return true;
        }

        /// <summary>
        /// Sets hy8.FolderHY8 for a new culvert. It uses the HY8 subfolder of the current drawing's
        /// folder when the drawing has a file name, and otherwise a folder the user picks.
        /// Cancelling the picker leaves FolderHY8 unchanged.
        /// </summary>
        private void FolderForNewCulvert()
        {
            // Selezione della cartella del progetto 
            string path = "";
            IGeneralUtilsMgd utilGen = CADFactory.GetGeneralUtils();
            IDatabaseMgd curdb = null;
            // The drawing path is tried only when GetCurDb returns 1; any other result falls
            // through to the picker.
            if (utilGen.GetCurDb(out curdb) == 1)
            {
                // aggiunto "\\HY8" per avere il tombino nella sottodirectory HY8
                if (curdb.GetFileName(ref path) != 0)
                {
                    string folderName = System.IO.Directory.GetParent(path).FullName;
                    // The folder is only named here, not created; e.g. a drawing in C:\Prj gives
                    // C:\Prj\HY8.
                    hy8.FolderHY8 = folderName + @"\HY8";
                }
                else
                {
                    // formDirSel per scelta cartella
                    FolderBrowserDialog formDirSel = new FolderBrowserDialog();
                    formDirSel.Description = "Scegliere una cartella di lavoro\nper il nuovo tombino...";
                    // Starts the picker at the previous folder when one is set.
                    if (hy8.FolderHY8 != "")
                    {
                        formDirSel.SelectedPath = hy8.FolderHY8;
                    }
                    if (formDirSel.ShowDialog() == DialogResult.OK)
                    {
                        hy8.FolderHY8 = formDirSel.SelectedPath;
                    }
                }
            }
            else
            {
                // formDirSel per scelta cartella
                FolderBrowserDialog formDirSel = new FolderBrowserDialog();
                formDirSel.Description = "Scegliere una cartella di lavoro\nper il nuovo tombino...";
                if (hy8.FolderHY8 != "")
                {
                    formDirSel.SelectedPath = hy8.FolderHY8;
                }
                if (formDirSel.ShowDialog() == DialogResult.OK)
                {
                    hy8.FolderHY8 = formDirSel.SelectedPath;
                }
            }
        }
    }
    /// <summary>
    /// Values written and read by SettingsSerializer. XmlSerializer fills the public properties
    /// after the default constructor runs, so a field keeps its initial value when its element is
    /// missing from the file.
    /// </summary>
    [Serializable]
	public class Settings
    {
        private string hy8_exe_path = @"c:\Program Files (x86)\HY-8 7.30\hy8.exe";
        private double htxt = 1;
        /// <summary>
        /// No initializer, so it is 0 until a loaded file sets it.
        /// </summary>
        private int tipo_prog;
        private double scale_dir = 1;

        public string Hy8_exe_path
        {
            get { return hy8_exe_path; }
            set { hy8_exe_path = value; }
        }

        public double Htxt
        {
            get { return htxt; }
            set { htxt = value; }
        }

        public int Tipo_prog
        {
            get { return tipo_prog; }
            set { tipo_prog = value; }
        }

        public double Scale_dir
        {
            get { return scale_dir; }
            set { scale_dir = value; }
        }
    }
}
