/*
 * Opens the survey editing form in one of two ways: as a one-shot modal dialog, or as a long-lived
 * form driven by the palette. The constructor taking a bool runs the modal path: it checks the
 * palette flags, loads the instrument and global-table objects from a factory, may restore the
 * last opened file, may require a saved DWG, shows the dialog, then frees the objects. For the
 * palette, the parameterless constructor is followed by CdSurveyInit, which fills a static form
 * and member fields. The other CdSurvey methods forward to that form, and CdSurveyDispose releases
 * everything.
 */
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;
using System;
using System.IO;
using System.Windows.Forms;

using Quatania.ProjectManager;

using CDTOPOGRAFIA_MGD;

namespace Quatania.cdrilievo
{
    public class cdrilievoCommand
    {
        private cdrilievoForm cdForm;
        private ITO_Strumenti _strumenti;
        private ITO_TabelleGlobali _tabelleGlobali;
        private CDRilievoFactory _rilievoFactory;
        private readonly IDizionarioMgd _diz = IDizionarioFactoryMgd.getFactory().getDizionario("cdrilievo.dll");
        /// <summary>
        /// Static, so one palette form is shared by every instance; each CdSurveyInit call replaces
        /// it.
        /// </summary>
        private static cdrilievoForm _paletteRilievoForm;
        /// <summary>
        /// When this is true and CDRilievoCallFromCdPalette is false, the palette is open and the
        /// modal command is refused; when both are true, the palette itself launched the command.
        /// </summary>
        public static bool FromCdPalette { get; set; } = false;
        public static bool CDRilievoCallFromCdPalette { get; set; } = false;
        /// <summary>
        /// Survey last returned by CdSurveyImport; CdSurveyDisegnaRilievo dereferences it, so an
        /// import must come before drawing.
        /// </summary>
        private Rilievo ril;

        /// <summary>
        /// An activationType of 0 builds the full form (isFull true); any other value builds the
        /// reduced one. The constructor does all the work and the instance is then discarded.
        /// </summary>
        public static void Start(int activationType)
        {
            if(activationType == 0)
            {
                var comm = new cdrilievoCommand(true);
                return;
            }
            var comm1 = new cdrilievoCommand(false);
        }
        public cdrilievoCommand(bool isFull)
        {
            if (FromCdPalette && !CDRilievoCallFromCdPalette)    // E' questo il controllo che mi permette di chiudere il comando CDRILIEVO quando è in use!
            {
                // Messaggio all'utente e si esce
                MessageBox.Show(null, _diz.TrMsg("Chiudere la scheda \"Rilievo\" per utilizzare questo comando!"), "CIVIL Design",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Re-runs the cdsurvey command through the command line after the refusal.
                CADFactory.GetGeneralUtils().SendToExecute("cdsurvey\n");
                return;
            }
            // Returns before anything is allocated, so there is nothing to release on this path.
            if (!CDProjectManager.IsCDInizializzato())
            {
                return;
            }
            // The file name is appended directly to this path, so the path must already end with a
            // separator.
            string percorso = CDProjectManager.Utils().GetCDPath();

            CDRilievoFactory rilievoFactory = new CDRilievoFactory();
            var dlgFrm = cdForm=new cdrilievoForm(this, isFull);

            ITO_Strumenti strum = null;
            ITO_TabelleGlobali tabGlob = null;

            // Both objects are released with liberaPtr once the dialog closes; CdSurveyInit
            // repeats the same loading sequence.
            strum = (ITO_Strumenti)((ICDFactory)rilievoFactory).AllocaICDObject(27023);
            strum.LeggiStrumentiOld();
            tabGlob = (ITO_TabelleGlobali)((ICDFactory)rilievoFactory).AllocaICDObject(27025);
            tabGlob.LeggiListaCodici("");
            tabGlob.LeggiListaGPS();

            string fileName = "";
            // Only the first line of RilievoLast.set is used. An empty file, or a path that no
            // longer exists, leaves fileName as "", and the form starts without a file.
            if (utility.booleanCDSymIsTrue("CDRILLASTPATH") || CDRilievoCallFromCdPalette)
            {
                if (File.Exists(percorso + "RilievoLast.set"))
                {
                    StreamReader pfile = new StreamReader(percorso + "RilievoLast.set");
                    if (pfile != null)
                    {
                        fileName = pfile.ReadLine();
                        if (fileName != null)
                        {
                            if (File.Exists(fileName) == false) fileName = "";
                        }
                        else
                        {
                            fileName = "";
                        }
                    }
                    pfile.Close();
                }
            }
            // Saving the survey notebook into the drawing needs a drawing already saved as DWG.
            // The check runs only when GetCurDb returns 1 and is skipped while the palette is
            // open. For example, "site.dxf" gives ".DXF" and is rejected.
            if (utility.booleanCDSymIsTrue("CDRILSAVEONDIS") && !FromCdPalette)
            {
                string fileNameDwg = "";
                IGeneralUtilsMgd mgd = CADFactory.GetGeneralUtils();
                IDatabaseMgd db = null;
                if (mgd.GetCurDb(out db) == 1)
                {
                    // A return value of 0 is treated as failure to read the drawing's file name.
                    if (db.GetFileName(ref fileNameDwg) == 0)
                    {
                        MessageBox.Show(_diz.TrMsg("Impossibile recuperare il disegno"));
                        return;
                    }
                    if (Path.GetExtension(fileNameDwg).ToUpper() != ".DWG")
                    {
                        MessageBox.Show(_diz.TrMsg("Per utilizzare il comando di \"Rilievo\" con salvataggio del libretto su disegno\n") + _diz.TrMsg("è necessario salvare il disegno in formato \"dwg\"!"), "CIVIL Design");
                        return;
                    }
                }
            }

            dlgFrm.setRilievo(rilievoFactory, strum, tabGlob, fileName);

            //Breve verifica
            if (FromCdPalette && CDRilievoCallFromCdPalette)
            {
                // Runs only when the palette launched the command, so the form can adapt its
                // behaviour to that caller.
                dlgFrm.SetCdRilievoForm_CalledByCdPalette();

            }
            // Blocks until the user closes the form; the release and the display refresh happen
            // only afterwards.
            dlgFrm.ShowDialog();

            ((ICDObjectMgd)strum).liberaPtr();
            ((ICDObjectMgd)tabGlob).liberaPtr();

            CADFactory.GetGeneralUtils().UpdateDisplay();


            // The flag is cleared before cdsurvey is queued, so the next invocation is not
            // mistaken for a palette call.
            if (CDRilievoCallFromCdPalette)
            {
                CDRilievoCallFromCdPalette = false;
                CADFactory.GetGeneralUtils().SendToExecute("cdsurvey\n");
            }
        }

        /// <summary>
        /// Used by the palette, which must then call CdSurveyInit before any other CdSurvey method.
        /// </summary>
        public cdrilievoCommand()
        {
        }

        public void CdSurveyInit()
        {
            string percorso = CDProjectManager.Utils().GetCDPath();

            _rilievoFactory = new CDRilievoFactory();
            _paletteRilievoForm = new cdrilievoForm(this, true);

            _strumenti = null;
            _tabelleGlobali = null;

            _strumenti = (ITO_Strumenti)((ICDFactory)_rilievoFactory).AllocaICDObject(27023);
            _strumenti.LeggiStrumentiOld();
            _tabelleGlobali = (ITO_TabelleGlobali)((ICDFactory)_rilievoFactory).AllocaICDObject(27025);
            _tabelleGlobali.LeggiListaCodici("");
            _tabelleGlobali.LeggiListaGPS();

            // Unlike the modal path, the palette form always starts with no file.
            string fileName = "";

            _paletteRilievoForm.setRilievo(_rilievoFactory, _strumenti, _tabelleGlobali, fileName);
        }
        /// <summary>
        /// The save flag is passed to the form. The form is used without a null check, so this must
        /// follow CdSurveyInit; the two pointer checks cover objects that were never allocated.
        /// </summary>
        public void CdSurveyDispose(bool save)
        {
            _paletteRilievoForm.liberaPaletteRilievo(save);
            ril = null;
            if(!(_strumenti is null))    ((ICDObjectMgd)_strumenti).liberaPtr();
            if(!(_tabelleGlobali is null))    ((ICDObjectMgd)_tabelleGlobali).liberaPtr();
        }
        /// <summary>
        /// A tipoImportazione of 0 imports, 1 opens through the form, and any other value opens the
        /// given file directly, e.g. 2 with a path. The result is kept in ril and returned.
        /// </summary>
        public Rilievo CdSurveyImport(int tipoImportazione, string file = "")
        {
            if(tipoImportazione == 0)
            {
                ril = _paletteRilievoForm.paletteImport();
            }
            else if(tipoImportazione == 1)
            {
                ril = _paletteRilievoForm.paletteOpen();
            }
            else
            {
                ril = _paletteRilievoForm.paletteOpenDirectly(file);
            }
            return ril;
        }
        public int CdSurveyCalcolaRilievo()
        {
            return _paletteRilievoForm.paletteCalcolaRilievo();
        }
        /// <summary>
        /// When salvaRil is true, the survey is first written to ril.fileName with mode 1. A
        /// boolean data item on ril.impGen is then set to true before drawing.
        /// </summary>
        public void CdSurveyDisegnaRilievo(bool salvaRil)
        {
            if(salvaRil)
            {
            ril.rilievo.ScriviFileRilievoLLL(ril.fileName, 1);

            }
            DatoMgd datoMgd = new DatoMgd(26034);
            datoMgd.booleano = true;
            ((ICDObjectMgd)ril.impGen).setDato(datoMgd);
            ril.rilievo.DisegnaRilievo();
        }
        /// <summary>
        /// The members from here down forward one-to-one to the palette form and pass any result
        /// back unchanged.
        /// </summary>
        public void CdSurveyAddPNotiDis()
        {
            _paletteRilievoForm.paletteAddPnotiDis();
        }
        public void CdSurveyAddPnotiTAF()
        {
            _paletteRilievoForm.paletteAddPnotiTAF();
        }
        public void CdSurveyAddPuntiDis(bool seleziona)
        {
            _paletteRilievoForm.paletteAddPuntiDis(seleziona);

        }
        public void CdSurveyAggiornaDaDisegno()
        {
            _paletteRilievoForm.paletteAggiornaDaDisegno();
        }
        /// <summary>
        /// The where argument goes to the form untouched.
        /// </summary>
        public string CdSurveyGetMessaggi(int where)
        {
            return _paletteRilievoForm.paletteGetMessaggi(where);
        }
        public void CdSurveySlavaRilievo()
        {
            _paletteRilievoForm.paletteSalvaRilievo();
        }
        public void CdSurveyEsportaRilievo()
        {
            _paletteRilievoForm.paletteEsportaRilievo();
        }
        public void CdSurveyReportRilievo()
        {
            _paletteRilievoForm.paletteReportRilievo();
        }
        public void CdSurveyGoogleEarth()
        {
            _paletteRilievoForm.paletteGoogleEarth();
        }
        public void CdSurveyStrumenti()
        {
            _paletteRilievoForm.paletteStrumenti();
        }
        public void CdSurveyCodici()
        {
            _paletteRilievoForm.paletteCodici();
        }
        public void CdSurveyArchivioGPS()
        {
            _paletteRilievoForm.paletteArchivioGPS();
        }
        public void CdSurveyAssociaCNS()
        {
            _paletteRilievoForm.paletteAssociaCNS();
        }
        public void CdSurveyRinominaCatastale()
        {
            _paletteRilievoForm.paletteRinominaCatastale();
        }
        public void CdSurveyOrdinaLibretto()
        {
            _paletteRilievoForm.paletteOrdinaLibretto();
        }
        public void CdSurveyMutueDistanze()
        {
            _paletteRilievoForm.paletteMutueDistanze();
        }
        /// <summary>
        /// The GPS reading object is passed to the form as received.
        /// </summary>
        public void CdSurveyAddToArcGPS(ITO_LetturaGps lett)
        {
            _paletteRilievoForm.paletteAddToArcGPS(lett);
        }
        public void CdSurveyCreaStazLett(IGroupMember memLett)
        {
            _paletteRilievoForm.paletteCreaStazLett(memLett);
        }
    }
}
