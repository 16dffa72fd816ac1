/*
 * A survey window built around one open book (Rilievo). Its buttons and the palette's public
 * palette* methods reach the same handlers, and those that work on the book first check through
 * HaRilievo that one is open. setRilievo must run before the others, since it hands in the engine
 * factory, the instruments and the global tables they use. Opening reads the file into a new
 * Rilievo, caches its groups through Collega and rebinds every grid in AggiornaTabelle; handlers
 * that change the book call AggiornaTabelle again so the grids and the current stations follow.
 * Messages are added to the list at the bottom, and the book last opened or saved is recorded in a
 * file under the CD path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CDTOPOGRAFIA_MGD;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;
using Quatania.GenericForms;
using Quatania.ProjectManager;

namespace Quatania.cdrilievo
{
    /// <summary>
    /// The survey window: holds the current field book (Rilievo) and runs its jobs, from its own buttons or from the
    /// palette's "Rilievo" tab through the palette* methods. The book named in tb_file is opened by Apri (empty: a file
    /// dialog); the last one opened or saved is kept in &lt;CDPath&gt;RilievoLast.set.
    /// </summary>
    public class cdrilievoForm : Form
    {
        private readonly IDizionarioMgd _diz = IDizionarioFactoryMgd.getFactory().getDizionario("cdrilievo.dll");
        private readonly cdrilievoCommand _comando;
        /// <summary>
        /// The button that merges books is added only when this flag is true.
        /// </summary>
        private readonly bool _isFull;
        private CDRilievoFactory _factory;
        private ITO_Strumenti _strumenti;
        private ITO_TabelleGlobali _tabelle;
        private Rilievo _rilievo;
        private bool _daPalette;
        private readonly TextBox tb_file = new TextBox { Name = "tb_file", Dock = DockStyle.Top };
        private readonly ListBox lb_messaggi = new ListBox { Name = "lb_messaggi", Dock = DockStyle.Bottom, Height = 96 };
        // The book's tables: a tab a group of ElementiRilievo, each a grid over the group; the stations' and the GPS stations'
        // tabs show the readings of the station chosen above them.
        private readonly TabControl tc_rilievo = new TabControl { Name = "tc_rilievo", Dock = DockStyle.Fill };
        private readonly CDGridControl g_stazioni = Griglia("dg_stazioni"), g_letture = Griglia("dg_letture"), g_puntiNoti = Griglia("dg_puntiNoti"),
            g_allineamenti = Griglia("dg_allineamenti"), g_stazioniGPS = Griglia("dg_stazioniGPS"), g_lettureGPS = Griglia("dg_lettureGPS"),
            g_coordinate = Griglia("dg_coordinate"), g_livellazione = Griglia("dg_livellazione"), g_linee = Griglia("dg_linee"),
            g_poligonali = Griglia("dg_poligonali"), g_contorni = Griglia("dg_contorni");

        public cdrilievoForm(cdrilievoCommand comando, bool isFull)
        {
            _comando = comando;
            _isFull = isFull;
            // Buttons added to this panel wrap onto a second row when the window is too narrow.
            FlowLayoutPanel bottoni = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 64 };
            Aggiungi(bottoni, "b_apri", "Apri", (s, e) => paletteOpen());
            Aggiungi(bottoni, "b_importa", "Importa", (s, e) => paletteImport());
            Aggiungi(bottoni, "b_salva", "Salva", (s, e) => paletteSalvaRilievo());
            Aggiungi(bottoni, "b_calcola", "Calcola", (s, e) => paletteCalcolaRilievo());
            Aggiungi(bottoni, "b_disegna", "Disegna", (s, e) => Disegna());
            Aggiungi(bottoni, "b_report", "Report", (s, e) => paletteReportRilievo());
            Aggiungi(bottoni, "b_googleEarth", "Google Earth", (s, e) => paletteGoogleEarth());
            Aggiungi(bottoni, "b_archivioGPS", "Archivio GPS", (s, e) => paletteArchivioGPS());
            Aggiungi(bottoni, "b_codici", "Codici", (s, e) => paletteCodici());
            Aggiungi(bottoni, "b_strumenti", "Strumenti", (s, e) => paletteStrumenti());
            Aggiungi(bottoni, "b_nuovoPunto", "Nuovo punto", (s, e) => ApriNuovoPunto(1));
            Aggiungi(bottoni, "b_nuovoPuntoNoto", "Nuovo punto noto", (s, e) => ApriNuovoPunto(2));
            Aggiungi(bottoni, "b_spostaPunti", "Sposta punti", (s, e) => SpostaPunti());
            Aggiungi(bottoni, "b_variaPunto", "Varia punto", (s, e) => VariaPunto());
            Aggiungi(bottoni, "b_poligonale", "Poligonale", (s, e) => Poligonale());
            Aggiungi(bottoni, "b_parametri", "Parametri di calcolo", (s, e) => ParametriCalcolo());
            // Called with null, so no particular reading is passed.
            Aggiungi(bottoni, "b_gpsStazLett", "GPS->Stazioni e Letture", (s, e) => paletteCreaStazLett(null));
            if (_isFull)
                Aggiungi(bottoni, "b_unione", "Unione rilievi", (s, e) => Unione());
            // The close button is kept so Escape can close the window through CancelButton.
            Button chiudi = Aggiungi(bottoni, "b_chiudi", "Chiudi", (s, e) => Close());
            // The stations' and the GPS stations' tabs get a second grid, which holds the
            // readings.
            Tab(ElementiRilievo.stazioni, g_stazioni, g_letture);
            Tab(ElementiRilievo.puntiNoti, g_puntiNoti);
            Tab(ElementiRilievo.allineamenti, g_allineamenti);
            Tab(ElementiRilievo.stazioniGPS, g_stazioniGPS, g_lettureGPS);
            Tab(ElementiRilievo.coordinate, g_coordinate);
            Tab(ElementiRilievo.livellazione, g_livellazione);
            Tab(ElementiRilievo.linee, g_linee);
            Tab(ElementiRilievo.poligonali, g_poligonali);
            Tab(ElementiRilievo.contorni, g_contorni);
            // Choosing a row in either stations' grid rebinds the readings grid below it to that
            // station's readings.
            g_stazioni.CDGridControlCurrentRowChanged += (s, e) => ScegliStazione(e.Record);
            g_stazioniGPS.CDGridControlCurrentRowChanged += (s, e) => ScegliStazioneGPS(e.Record);
            Controls.Add(tc_rilievo);
            FlowLayoutPanel libretto = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 64 };
            Aggiungi(libretto, "b_pnotiDisegno", "Punti noti da disegno", (s, e) => paletteAddPnotiDis());
            Aggiungi(libretto, "b_pnotiTAF", "Punti noti da TAF", (s, e) => paletteAddPnotiTAF());
            Aggiungi(libretto, "b_puntiDisegno", "Punti da disegno", (s, e) => paletteAddPuntiDis(true));
            Aggiungi(libretto, "b_aggiornaDaDisegno", "Aggiorna da disegno", (s, e) => paletteAggiornaDaDisegno());
            Aggiungi(libretto, "b_associaCNS", "Codici, simboli e note", (s, e) => paletteAssociaCNS());
            Aggiungi(libretto, "b_ordina", "Ordina libretto", (s, e) => paletteOrdinaLibretto());
            Aggiungi(libretto, "b_mutueDistanze", "Mutue distanze", (s, e) => paletteMutueDistanze());
            Aggiungi(libretto, "b_aggiungiArchivioGPS", "Aggiungi ad archivio GPS", (s, e) => AggiungiArchivioGPS());
            // The docked controls are added bottom-up in z-order, and docking runs from the last
            // one added. The result, from the top, is bottoni, tb_file, libretto, then the tabs
            // filling the middle and the messages at the bottom.
            Controls.Add(lb_messaggi);
            Controls.Add(libretto);
            Controls.Add(tb_file);
            Controls.Add(bottoni);
            CancelButton = chiudi;
            Name = "cdrilievoForm";
            Text = _diz.TrMsg("Rilievo");
            ClientSize = new Size(900, 560);
            StartPosition = FormStartPosition.CenterScreen;
            // The closed window is not laid out again (Mono lays out an owner when its finalized dialogs let go of it).
            FormClosed += (s, e) => SuspendLayout();
        }

        private Button Aggiungi(Control parent, string nome, string testo, EventHandler click)
        {
            // Every button text passes through the dictionary. AutoSize lets the flow panels size
            // each button to its text.
            Button b = new Button { Name = nome, Text = _diz.TrMsg(testo), AutoSize = true };
            b.Click += click;
            parent.Controls.Add(b);
            return b;
        }

        /// <summary>
        /// The method is static so the field initializers can call it. The name is set on the inner
        /// DataGridView, where Selezionati also reads rows.
        /// </summary>
        private static CDGridControl Griglia(string nome)
        {
            CDGridControl g = new CDGridControl { Dock = DockStyle.Fill };
            g.DataGridView1.Name = nome;
            return g;
        }

        private void Tab(string gruppo, CDGridControl griglia, CDGridControl letture = null)
        {
            // The group name also serves as the dictionary key for the tab caption.
            toolStripTab tab = new toolStripTab { Text = _diz.TrMsg(gruppo) };
            if (letture == null)
                tab.Controls.Add(griglia);
            else
            {
                // Horizontal orientation stacks the panels, with the group's grid above and the
                // readings below.
                SplitContainer sc = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
                sc.Panel1.Controls.Add(griglia);
                sc.Panel2.Controls.Add(letture);
                tab.Controls.Add(sc);
            }
            tc_rilievo.TabPages.Add(tab);
        }

        /// <summary>The grids over the book's groups again (after opening or computing); the current stations stay chosen.</summary>
        private void AggiornaTabelle()
        {
            // This needs an open book, so it runs only after _rilievo is set. The readings grids
            // are not bound here but through ScegliStazione and ScegliStazioneGPS below, from the
            // stations kept in the book.
            g_stazioni.setDatiTable(_rilievo.tableStazioni, 7006);
            g_puntiNoti.setDatiTable(_rilievo.tablePuntiNoti, 7006);
            g_allineamenti.setDatiTable(_rilievo.tableAllineamenti, 7006);
            g_stazioniGPS.setDatiTable(_rilievo.tableStazioniGPS, 7006);
            g_coordinate.setDatiTable(_rilievo.tablePunti, 7006);
            g_livellazione.setDatiTable(_rilievo.tableLivellazioni, 7006);
            g_linee.setDatiTable(_rilievo.tableLinee, 7006);
            g_poligonali.setDatiTable(_rilievo.tablePoligonali, 7006);
            g_contorni.setDatiTable(_rilievo.tableContorni, 7006);
            // The kept station is looked up among the group's members, falling back to the first
            // member. Its readings are bound before the grid's current row is set, so they follow
            // whether or not setting the row raises a change event.
            ScegliStazione(Membro(_rilievo.tableStazioni, _rilievo.stazioneCorrente));
            g_stazioni.setCurrentRecord(Membro(_rilievo.tableStazioni, _rilievo.stazioneCorrente));
            ScegliStazioneGPS(Membro(_rilievo.tableStazioniGPS, _rilievo.stazioneGPSCorrente));
            g_stazioniGPS.setCurrentRecord(Membro(_rilievo.tableStazioniGPS, _rilievo.stazioneGPSCorrente));
        }

        /// <summary>The member of the group holding o; else the first.</summary>
        private static IGroupMember Membro(IGroup gruppo, object o)
        {
            // Members are compared by reference with o. A null o, or a station no longer in the
            // group, picks the first member, and an empty group gives null.
            IGroupMember[] membri = gruppo.Cast<IGroupMember>().ToArray();
            return membri.FirstOrDefault(m => m.getContenuto() == o) ?? membri.FirstOrDefault();
        }

        /// <summary>The station chosen in the stations' grid: the current station, its readings below.</summary>
        private void ScegliStazione(IDatiRecord record)
        {
            // A null record, or one that is not a group member, clears the current station. The
            // null-conditional call then gives null readings and the readings grid is bound to
            // nothing.
            _rilievo.stazioneCorrente = (record as IGroupMember)?.getContenuto() as ITO_Stazione;
            _rilievo.tableLetture = _rilievo.stazioneCorrente?.getLetture();
            g_letture.setDatiTable(_rilievo.tableLetture, 7006);
        }

        private void ScegliStazioneGPS(IDatiRecord record)
        {
            _rilievo.stazioneGPSCorrente = (record as IGroupMember)?.getContenuto() as ITO_StazioneGps;
            _rilievo.tableLettureGPS = _rilievo.stazioneGPSCorrente?.getLettureGps();
            g_lettureGPS.setDatiTable(_rilievo.tableLettureGPS, 7006);
        }

        /// <summary>The records of the rows selected in a grid.</summary>
        private static IDatiRecord[] Selezionati(CDGridControl griglia)
        {
            // Rows come from the grid's selection, and each row's "record" column holds the
            // IDatiRecord behind it.
            List<DataGridViewRow> righe = new List<DataGridViewRow>();
            utility.getSelectedRows(griglia.DataGridView1, ref righe);
            return righe.Select(r => (IDatiRecord)griglia.DataGridView1["record", r.Index].Value).ToArray();
        }

        private static void Imposta(IDatiComplex o, int codice, string testo)
        {
            // Each datum carries one code, and setDato stores it on the object under that code.
            DatoMgd d = new DatoMgd(codice);
            d.stringa = testo;
            o.setDato(d);
        }

        private static void Imposta(IDatiComplex o, int codice, double valore)
        {
            DatoMgd d = new DatoMgd(codice);
            d.reale = valore;
            // The text always has three decimals and a dot whatever the culture. For example,
            // 12.3456 is stored as the real 12.3456 with the text 12.346.
            d.stringa = valore.ToString("0.000", CultureInfo.InvariantCulture);
            o.setDato(d);
        }

        /// <summary>A new point (tipo 1) or known point (tipo 2) typed in NuovoPunto: a known point into the known points; a new
        /// point to the engine, which keeps it as a reading of the station chosen or, with none, as a point of its own.</summary>
        private void ApriNuovoPunto(int tipo)
        {
            if (!HaRilievo())
                return;
            NuovoPunto frm = new NuovoPunto();
            frm.Form_chiamante = this;
            // The dialog gets the current station's name, or an empty string when no station is
            // chosen.
            string stazione = _rilievo.stazioneCorrente == null ? "" : Testo((ICDObjectMgd)_rilievo.stazioneCorrente, (int)STAZIONE_01.ST_NOME);
            // A new point is listed against the points' table, a known point against the known
            // points' table.
            frm.setTipoPunto(tipo, tipo == 1 ? _rilievo.tablePunti : _rilievo.tablePuntiNoti, _rilievo.rilievo, _rilievo.isElaborato(), stazione, 0);
            // The station, GPS station or alignment chosen, read as the dialog closes with OK (Mono's tree forgets its choice
            // once the dialog is hidden).
            IDatiRecord st = null, stGps = null, all = null;
            // This handler is attached before ShowDialog. It copies the choices only on an OK
            // close that no other handler has cancelled.
            frm.FormClosing += (s, e) =>
            {
                if (frm.DialogResult != DialogResult.OK || e.Cancel)
                    return;
                st = frm.stSelected;
                stGps = frm.stGpsSelected;
                all = frm.allSelected;
            };
            if (frm.ShowDialog() != DialogResult.OK)
                return;
            double v;
            if (tipo == 2)
            {
                // East and North must parse as numbers because double.Parse is used. An elevation
                // that does not parse becomes 0. All three are parsed in the current culture.
                ICDObjectMgd pn = PuntoNoto(frm.Nome, double.Parse(frm.Est), double.Parse(frm.Nord), double.TryParse(frm.Quota, out v) ? v : 0);
                Imposta(pn, (int)PUNTO_NOTO_05.PN_SIMBOLO, frm.Simbolo);
                Imposta(pn, (int)PUNTO_NOTO_05.PN_NOTE, frm.Note);
            }
            else
            {
                // The factory allocates the point, which is then filled field by field.
                // Coordinates that do not parse are left unset rather than set to zero.
                ICDObjectMgd pt = _factory.AllocaICDObject((int)RILIEVO_FACTORY_ENUM.IS_CTO_PUNTO_MGD);
                Imposta(pt, (int)PUNTO_07.PT_NOME, frm.Nome);
                if (double.TryParse(frm.Est, out v))
                    Imposta(pt, (int)PUNTO_07.PT_X, v);
                if (double.TryParse(frm.Nord, out v))
                    Imposta(pt, (int)PUNTO_07.PT_Y, v);
                if (double.TryParse(frm.Quota, out v))
                    Imposta(pt, (int)PUNTO_07.PT_Z, v);
                Imposta(pt, (int)PUNTO_07.PT_CODICE, frm.Codice);
                Imposta(pt, (int)PUNTO_07.PT_SIMBOLO, frm.Simbolo);
                Imposta(pt, (int)PUNTO_07.PT_NOTE, frm.Note);
                // The engine places the point using the station, GPS station and alignment
                // captured when the dialog closed.
                _rilievo.rilievo.PNT_AggiungiPunto((ITO_Punto)pt, st as IGroupMember, stGps as IGroupMember, all as IGroupMember,
                    frm.Ha, frm.Ha, frm.Hs, frm.isStaz, frm.isStazGps, frm.Lat, frm.Lon, frm.Elev, 0);
            }
            // The grids are rebound on both paths, so a known point added to its group appears at
            // once.
            AggiornaTabelle();
        }

        /// <summary>The points selected in the coordinates' grid moved to the station, alignment or GPS station chosen in
        /// SpostamentoPuntiDettaglio.</summary>
        private void SpostaPunti()
        {
            if (!HaRilievo())
                return;
            // The move dialog works on a group of references to the selected points. The grids are
            // rebound after it closes, whatever its result.
            CDGroup punti = new CDGroup(ElementiRilievo.coordinate, (int)RILIEVO_FACTORY_ENUM.IS_CTO_PUNTO_MGD);
            foreach (IDatiRecord r in Selezionati(g_coordinate))
                punti.addRiferimento(((IGroupMember)r).getContenuto(), null);
            SpostamentoPuntiDettaglio frm = new SpostamentoPuntiDettaglio();
            frm.setRilievo(_rilievo.rilievo, punti);
            frm.ShowDialog();
            AggiornaTabelle();
        }

        /// <summary>The ticked fields of variaSimbolo (symbol, code, note) on the points selected in the coordinates' grid, and
        /// through the engine on their readings; on the known points' tab, on the known points selected, which have no code.</summary>
        private void VariaPunto()
        {
            if (!HaRilievo())
                return;
            // The known points' tab is recognised by its grid's parent, because that grid sits
            // directly on its tab page.
            bool noti = tc_rilievo.SelectedTab == g_puntiNoti.Parent;
            IDatiRecord[] punti = Selezionati(noti ? g_puntiNoti : g_coordinate);
            variaSimbolo frm = new variaSimbolo();
            frm.setTabellaCodici(_tabelle);
            if (noti)
                frm.setNoCodice();
            if (frm.ShowDialog() != DialogResult.OK)
                return;
            foreach (IDatiRecord p in punti)
            {
                if (frm.CheckSimbolo.Checked)
                    Imposta(p, noti ? (int)PUNTO_NOTO_05.PN_SIMBOLO : (int)PUNTO_07.PT_SIMBOLO, frm.TextSimbolo);
                // Known points have no code field, so the code is skipped for them even if ticked.
                if (frm.CheckCodice.Checked && !noti)
                    Imposta(p, (int)PUNTO_07.PT_CODICE, frm.TextCodice.Text);
                if (frm.CheckNote.Checked)
                    Imposta(p, noti ? (int)PUNTO_NOTO_05.PN_NOTE : (int)PUNTO_07.PT_NOTE, frm.TextNote.Text);
                // Each point goes to the engine after its fields change, one call per point.
                _rilievo.rilievo.PNT_AggiornaPunto(0, p);
            }
            AggiornaTabelle();
        }

        /// <summary>The engine and tables to work with; a file name opens that book at once.</summary>
        public void setRilievo(CDRilievoFactory rilievoFactory, ITO_Strumenti strumenti, ITO_TabelleGlobali tabelleGlobali, string fileName)
        {
            _factory = rilievoFactory;
            _strumenti = strumenti;
            _tabelle = tabelleGlobali;
            // A null or empty name only stores the references; any open book stays as it is.
            if (!string.IsNullOrEmpty(fileName))
                paletteOpenDirectly(fileName);
        }

        public void SetCdRilievoForm_CalledByCdPalette()
        {
            _daPalette = true;
        }

        /// <summary>Ends the palette's use of the form, saving the book first when asked.</summary>
        public void liberaPaletteRilievo(bool salva)
        {
            // The book is saved only when it has a file name. A book without one is dropped
            // unsaved.
            if (salva && _rilievo != null && _rilievo.fileName.Length > 0)
                paletteSalvaRilievo();
            // The book is released before the form is disposed, so no later call finds it open.
            _rilievo = null;
            Dispose();
        }

        public Rilievo paletteImport()
        {
            // Import differs from Open only in the file filter offered; both read the file through
            // paletteOpenDirectly.
            return ApriDaDialogo(_diz.TrMsg("Libretto") + " (*.xml)|*.xml|*.*|*.*");
        }

        public Rilievo paletteOpen()
        {
            // A name in the box takes precedence over the dialog. It is trimmed, so a box holding
            // only spaces counts as empty.
            if (tb_file.Text.Trim().Length > 0)
                return paletteOpenDirectly(tb_file.Text.Trim());
            return ApriDaDialogo(_diz.TrMsg("Libretto") + " (*.lll)|*.lll|*.*|*.*");
        }

        private Rilievo ApriDaDialogo(string filtro)
        {
            OpenFileDialog dlg = new OpenFileDialog { Filter = filtro };
            // Cancelling returns the book already open, unchanged, which may be null.
            return dlg.ShowDialog() == DialogResult.OK ? paletteOpenDirectly(dlg.FileName) : _rilievo;
        }

        /// <summary>Reads the book file into a new Rilievo with all its tables.</summary>
        public Rilievo paletteOpenDirectly(string fileName)
        {
            // The current book is replaced only after the file has been read and its groups
            // cached. A read that throws therefore leaves the previous book and grids in place.
            Rilievo r = new Rilievo(_factory);
            r.fileName = fileName;
            r.rilievo.LeggiFileRilievo(fileName, _strumenti);
            Collega(r);
            _rilievo = r;
            AggiornaTabelle();
            tb_file.Text = fileName;
            RicordaUltimo(fileName);
            Messaggio(_diz.TrMsg("Aperto: ") + fileName);
            return r;
        }

        private static void Collega(Rilievo r)
        {
            // Each data object and group of the engine's book is cached on the Rilievo, so later
            // calls reach them without asking the engine again.
            ITO_Rilievo ril = r.rilievo;
            r.datiAmbGeo = ril.getDati_Ambientali_Geodetici();
            r.datiDisegno = ril.getImpostazioni_Disegno();
            r.datiPregeo = ril.getDati_Generali_Pregeo();
            r.impGen = ril.getImpostazioni_Generali();
            r.parCalc = ril.getParametri_Calcolo();
            r.tableStazioni = ril.getStazioni();
            r.tableStazioniGPS = ril.getStazioniGps();
            r.tableAllineamenti = ril.getAllineamenti();
            r.tablePuntiNoti = ril.getPuntiNoti();
            r.tablePunti = ril.getPunti();
            r.tableLivellazioni = ril.getMisureLivellazione();
            r.tableLinee = ril.getLinee();
            r.tablePoligonali = ril.getPoligonali();
            r.tableContorni = ril.getContorni();
        }

        private static void RicordaUltimo(string fileName)
        {
            // The file is overwritten each time with the single name followed by a line break.
            File.WriteAllText(CDProjectManager.Utils().GetCDPath() + "RilievoLast.set", fileName + Environment.NewLine);
        }

        private void Messaggio(string testo)
        {
            lb_messaggi.Items.Add(testo);
        }

        private bool HaRilievo()
        {
            if (_rilievo != null)
                return true;
            MessageBox.Show(_diz.TrMsg("Nessun libretto aperto!"), Text);
            return false;
        }

        /// <summary>Computes the book; 1 when it is computed, 0 when not (the engine's messages are listed).</summary>
        public int paletteCalcolaRilievo()
        {
            if (!HaRilievo())
                return 0;
            // The current instruments are passed to the engine. The result is reported as success
            // only when it is exactly 1.
            int esito = _rilievo.rilievo.C_CALCOLA_RILIEVO(_strumenti);
            Messaggio(_diz.TrMsg(esito == 1 ? "Calcolo eseguito" : "Calcolo non riuscito"));
            AggiornaTabelle();
            // The engine's messages are read after the grids are rebound. An empty message text
            // still adds an empty line to the list.
            Messaggio(paletteGetMessaggi(0));
            return esito;
        }

        /// <summary>The engine's messages, one a line.</summary>
        public string paletteGetMessaggi(int where)
        {
            StringBuilder sb = new StringBuilder();
            // With no open book the result is empty.
            if (_rilievo == null)
                return "";
            foreach (IGroupMember m in _rilievo.rilievo.getMessaggi())
                sb.AppendLine(m.getContenuto().getDescrizioneDato((int)REPORT.RE_DESCRIZIONE, 5));
            return sb.ToString().TrimEnd();
        }

        /// <summary>Draws the computed book, as the palette's CdSurveyDisegnaRilievo does.</summary>
        private void Disegna()
        {
            if (!HaRilievo())
                return;
            DatoMgd datoMgd = new DatoMgd(26034);
            datoMgd.booleano = true;
            ((ICDObjectMgd)_rilievo.impGen).setDato(datoMgd);
            _rilievo.rilievo.DisegnaRilievo();
        }

        public void paletteSalvaRilievo()
        {
            if (!HaRilievo())
                return;
            // The name in the box takes precedence, otherwise the book's own name is used. The
            // name used becomes both the book's file name and the remembered last one.
            string nome = tb_file.Text.Trim().Length > 0 ? tb_file.Text.Trim() : _rilievo.fileName;
            _rilievo.rilievo.ScriviFileRilievoLLL(nome, 1);
            _rilievo.fileName = nome;
            RicordaUltimo(nome);
            Messaggio(_diz.TrMsg("Salvato: ") + nome);
        }

        public void paletteEsportaRilievo()
        {
            if (!HaRilievo())
                return;
            // The XML is written next to the book with only the extension changed; for example,
            // a.lll becomes a.xml.
            _rilievo.rilievo.ScriviFileRilievoXML(Path.ChangeExtension(_rilievo.fileName, ".xml"), 0);
        }

        /// <summary>The report settings, then the RTF report beside the book.</summary>
        public void paletteReportRilievo()
        {
            if (!HaRilievo())
                return;
            // The report object is assigned before InizializzaDati runs. The report is built only
            // on OK.
            FormReportSettings frm = new FormReportSettings();
            frm.Report = new ReportRtf();
            frm.InizializzaDati();
            if (frm.ShowDialog() == DialogResult.OK)
                frm.Report.CreaReport(_rilievo);
        }

        /// <summary>The GPS archive's points (longitude, latitude, elevation) to a .kml beside the book.</summary>
        public void paletteGoogleEarth()
        {
            if (!HaRilievo())
                return;
            // The .kml path is the book's path with its extension changed. The points come from
            // the global GPS archive, not from the book.
            KMLUtility kml = new KMLUtility(Path.ChangeExtension(_rilievo.fileName, ".kml"), _diz);
            foreach (IGroupMember m in _tabelle.getListaGPS_latlon())
            {
                ICDObjectMgd r = m.getContenuto();
                // Each position is built from three reals of the archive record. Three text fields
                // go with it into the KML point.
                Point3DMgd pos = new Point3DMgd(Reale(r, 26289), Reale(r, 26290), Reale(r, 26291));
                kml.Punti.Add(new KMLPunto(pos, Testo(r, 26133), Testo(r, 26294), Testo(r, 26295), false, "", false));
            }
            kml.ExportKML();
            Messaggio(_diz.TrMsg("Esportato: ") + Path.ChangeExtension(_rilievo.fileName, ".kml"));
        }

        private static double Reale(ICDObjectMgd o, int codice)
        {
            DatoMgd d = new DatoMgd();
            o.getDato(codice, d);
            return d.reale;
        }

        private static string Testo(ICDObjectMgd o, int codice)
        {
            // getDato fills a fresh datum. A null string comes back as empty, so callers can
            // compare and concatenate freely.
            DatoMgd d = new DatoMgd();
            o.getDato(codice, d);
            return d.stringa ?? "";
        }

        public void paletteArchivioGPS()
        {
            new FormImportAsciiGPS(_tabelle, _diz).ShowDialog();
            // The archive is written after the dialog closes, whatever its result.
            _tabelle.ScriviListaGPS();
        }

        public void paletteCodici()
        {
            elencoCodici frm = new elencoCodici();
            frm.addGridControl(_tabelle, 7006);
            frm.ShowDialog();
        }

        public void paletteStrumenti()
        {
            MostraGruppo(new FormOk { Text = _diz.TrMsg("Strumenti") }, _strumenti.getStrumenti());
            // The instruments are written after the grid dialog closes, however it was closed.
            _strumenti.ScriviStrumenti();
        }

        /// <summary>The group in a grid of the dialog, shown.</summary>
        private static void MostraGruppo(FormOk frm, IGroup gruppo)
        {
            CDGridControl grid = new CDGridControl(gruppo, 7006) { Dock = DockStyle.Fill };
            // aggiorna fills the grid before it is placed on the panel and shown.
            grid.aggiorna();
            frm.panel.Controls.Add(grid);
            frm.ShowDialog();
        }

        private void Unione()
        {
            if (!HaRilievo())
                return;
            UnioneRilievi frm = new UnioneRilievi();
            frm.setData(_rilievo.fileName);
            frm.ShowDialog();
        }

        /// <summary>
        /// The tags are matched by position with the codes below: PUNTO0 gives the symbol, PUNTO1
        /// the name, PUNTO5 the code and PUNTO6 the note. The two arrays must keep the same length
        /// and order.
        /// </summary>
        private static readonly string[] Attributi = { "PUNTO0", "PUNTO1", "PUNTO5", "PUNTO6" };
        private static readonly int[] CodiciAttributi = { (int)PUNTO_07.PT_SIMBOLO, (int)PUNTO_07.PT_NOME, (int)PUNTO_07.PT_CODICE, (int)PUNTO_07.PT_NOTE };

        /// <summary>The drawing's survey points (020's CD-PX-PUNTO blocks) the user picks, or all of them, into the book's drawing
        /// points: the name PUNTO1, the insertion point with the elevation PUNTO4, the code PUNTO5, the note PUNTO6, the symbol PUNTO0.</summary>
        private IGroup PuntiDaDisegno(bool scegli)
        {
            IGroup dis = _rilievo.rilievo.getPuntiDis();
            // The book's group of drawing points is emptied first, so afterwards it holds only the
            // points of this selection.
            foreach (IDatiRecord r in dis)
                dis.Remove(r);
            CADDatoArrayMgd sel = new CADDatoArrayMgd(), filtro = new CADDatoArrayMgd();
            // The filter uses DXF group codes 0 (entity type INSERT) and 2 (block name
            // CD-PX-PUNTO).
            filtro.Add(0, "INSERT");
            filtro.Add(2, "CD-PX-PUNTO");
            // A null mode lets the user pick; "X" takes every matching entity.
            CADFactory.GetEntityUtils().SSGetEntity(sel, scegli ? null : "X", null, null, filtro);
            foreach (CADDatoArrayMgd.CADDato v in sel)
            {
                IBlockRefIDMgd b = (IBlockRefIDMgd)v.GetEntityID();
                CADDatoArrayMgd pos = new CADDatoArrayMgd(), att = new CADDatoArrayMgd();
                // Code 10 asks for the insertion point.
                pos.Add(10);
                b.GetDato(pos);
                // Codes 2 and 1 ask for the attribute tags and their values, which come back as
                // two parallel arrays.
                att.Add(2);
                att.Add(1);
                b.GetAttributes(att);
                ICDObjectMgd p = ((IGroupMember)dis.addNew(null)).getContenuto();
                Imposta(p, (int)PUNTO_07.PT_X, pos[0].GetPunto().x);
                Imposta(p, (int)PUNTO_07.PT_Y, pos[0].GetPunto().y);
                Imposta(p, (int)PUNTO_07.PT_Z, pos[0].GetPunto().z);
                CADDatoArrayMgd tag = att.GetArray(2), val = att.GetArray(1);
                for (int i = 0; i < tag.GetCount(); i++)
                {
                    double q;
                    // A PUNTO4 value that parses with a dot, such as 12.50, replaces the insertion
                    // point's Z. A value that does not parse leaves the insertion Z.
                    if (tag[i].GetStringa() == "PUNTO4" && double.TryParse(val[i].GetStringa(), NumberStyles.Float, CultureInfo.InvariantCulture, out q))
                        Imposta(p, (int)PUNTO_07.PT_Z, q);
                    // Tags not in Attributi, PUNTO4 among them, are not stored as text.
                    int a = Array.IndexOf(Attributi, tag[i].GetStringa());
                    if (a >= 0)
                        Imposta(p, CodiciAttributi[a], val[i].GetStringa());
                }
            }
            return dis;
        }

        /// <summary>A new known point of the book.</summary>
        private ICDObjectMgd PuntoNoto(string nome, double x, double y, double z)
        {
            // The new known point is appended to the book's known points at once; callers then set
            // further fields on it.
            ICDObjectMgd p = ((IGroupMember)_rilievo.tablePuntiNoti.addNew(null)).getContenuto();
            Imposta(p, (int)PUNTO_NOTO_05.PN_NOME, nome);
            Imposta(p, (int)PUNTO_NOTO_05.PN_X, x);
            Imposta(p, (int)PUNTO_NOTO_05.PN_Y, y);
            Imposta(p, (int)PUNTO_NOTO_05.PN_Z, z);
            return p;
        }

        /// <summary>The records in a list with check boxes (the values of the codes given, one a column): the ones the user ticks.</summary>
        private List<ICDObjectMgd> Scegli(string titolo, IEnumerable<ICDObjectMgd> record, params int[] codici)
        {
            FormOk frm = new FormOk { Text = titolo };
            ListView lista = new ListView { Name = "lv_scelta", Dock = DockStyle.Fill, View = View.Details, CheckBoxes = true };
            foreach (ICDObjectMgd o in record)
            {
                // The columns are headed from the first record's descriptions under mode 0. With
                // no records the list has neither columns nor items.
                if (lista.Columns.Count == 0)
                    foreach (int c in codici)
                        lista.Columns.Add(o.getDescrizioneDato(c, 0), 100);
                // Each item keeps its record in Tag, which is read back for the ticked items.
                lista.Items.Add(new ListViewItem(codici.Select(c => o.getDescrizioneDato(c, (int)IDatiRecord.getDescrizioneDato.Mode.DISPLAY)).ToArray()) { Tag = o });
            }
            frm.panel.Controls.Add(lista);
            List<ICDObjectMgd> scelti = new List<ICDObjectMgd>();
            // Records are returned only on an OK close; any other close returns an empty list.
            if (frm.ShowDialog() == DialogResult.OK)
                foreach (ListViewItem i in lista.CheckedItems)
                    scelti.Add((ICDObjectMgd)i.Tag);
            return scelti;
        }

        /// <summary>The survey points picked in the drawing as known points, with their note and symbol.</summary>
        public void paletteAddPnotiDis()
        {
            if (!HaRilievo())
                return;
            int n = 0;
            // The user picks points in the drawing, and each one picked is copied into a new known
            // point.
            foreach (IGroupMember m in PuntiDaDisegno(true))
            {
                ICDObjectMgd d = m.getContenuto();
                ICDObjectMgd p = PuntoNoto(Testo(d, (int)PUNTO_07.PT_NOME), Reale(d, (int)PUNTO_07.PT_X), Reale(d, (int)PUNTO_07.PT_Y), Reale(d, (int)PUNTO_07.PT_Z));
                Imposta(p, (int)PUNTO_NOTO_05.PN_NOTE, Testo(d, (int)PUNTO_07.PT_NOTE));
                Imposta(p, (int)PUNTO_NOTO_05.PN_SIMBOLO, Testo(d, (int)PUNTO_07.PT_SIMBOLO));
                n++;
            }
            Messaggio(_diz.TrMsg("Punti noti aggiunti: ") + n);
        }

        /// <summary>A TAF file's fiducial points, the ones the user ticks, as known points (name, East, North, elevation).</summary>
        public void paletteAddPnotiTAF()
        {
            if (!HaRilievo())
                return;
            OpenFileDialog dlg = new OpenFileDialog { Filter = "TAF (*.taf)|*.taf|*.*|*.*" };
            // The method stops when the file dialog is cancelled or LeggiFileTAF returns 0.
            if (dlg.ShowDialog() != DialogResult.OK || _tabelle.LeggiFileTAF(dlg.FileName) == 0)
                return;
            IEnumerable<ICDObjectMgd> taf = _tabelle.getListaTAF().Cast<IGroupMember>().Select(m => m.getContenuto());
            // The list shows name, North, East and elevation. The known point is built with East
            // as X and North as Y.
            List<ICDObjectMgd> scelti = Scegli(_diz.TrMsg("Punti fiduciali"), taf, (int)RECORD_TAF.TT_NOME, (int)RECORD_TAF.TT_NORD, (int)RECORD_TAF.TT_EST, (int)RECORD_TAF.TT_QUOTA);
            foreach (ICDObjectMgd t in scelti)
                PuntoNoto(Testo(t, (int)RECORD_TAF.TT_NOME), Reale(t, (int)RECORD_TAF.TT_EST), Reale(t, (int)RECORD_TAF.TT_NORD), Reale(t, (int)RECORD_TAF.TT_QUOTA));
            Messaggio(_diz.TrMsg("Punti noti aggiunti: ") + scelti.Count);
        }

        /// <summary>The survey points picked in the drawing (all of them when not seleziona): the new ones become points of the book.</summary>
        public void paletteAddPuntiDis(bool seleziona)
        {
            if (!HaRilievo())
                return;
            PuntiDaDisegno(seleziona);
            // The engine merges the drawing points into the book. It is called with 1 here and
            // with 0 in paletteAggiornaDaDisegno, and the count it returns is shown.
            Messaggio(_diz.TrMsg("Punti aggiornati o aggiunti: ") + _rilievo.rilievo.AggiornaLibrettoDaDisegno(1));
        }

        /// <summary>Every survey point of the drawing: the book's points of their names take their position.</summary>
        public void paletteAggiornaDaDisegno()
        {
            if (!HaRilievo())
                return;
            PuntiDaDisegno(false);
            Messaggio(_diz.TrMsg("Punti aggiornati o aggiunti: ") + _rilievo.rilievo.AggiornaLibrettoDaDisegno(0));
        }

        public void paletteAssociaCNS()
        {
            if (HaRilievo()) _rilievo.rilievo.AssociaCodNotaSim(1, 1, 1, _tabelle);
        }

        public void paletteRinominaCatastale()
        {
            if (HaRilievo()) _rilievo.rilievo.RinominaCatastale();
        }

        public void paletteOrdinaLibretto()
        {
            if (HaRilievo()) _rilievo.rilievo.OrdinaLibretto(1, 1, 1, 1, 1, 1, 1, 1);
        }

        /// <summary>The mutual distances of the known points also surveyed, in a grid.</summary>
        public void paletteMutueDistanze()
        {
            if (!HaRilievo())
                return;
            Messaggio(_diz.TrMsg("Mutue distanze: ") + _rilievo.rilievo.LoadMutueDistanze());
            MostraGruppo(new FormOk { Text = _diz.TrMsg("Mutue distanze"), ClientSize = new Size(760, 240) }, _rilievo.rilievo.getMutueDistanze());
        }

        public void paletteAddToArcGPS(ITO_LetturaGps lett)
        {
            if (HaRilievo()) _rilievo.rilievo.GPS_AggiungiPunto_Ad_ArchivioGPS(_rilievo.stazioneGPSCorrente, lett, _tabelle);
        }

        /// <summary>The GPS readings the user ticks (of the current GPS station, else of all) into the GPS archive.</summary>
        private void AggiungiArchivioGPS()
        {
            if (!HaRilievo())
                return;
            // With a current GPS station, only its readings are offered; otherwise the readings of
            // every GPS station are offered.
            IEnumerable<ICDObjectMgd> stazioni = _rilievo.stazioneGPSCorrente != null ? new ICDObjectMgd[] { _rilievo.stazioneGPSCorrente }
                : _rilievo.tableStazioniGPS.Cast<IGroupMember>().Select(m => m.getContenuto());
            IEnumerable<ICDObjectMgd> letture = stazioni.SelectMany(st => ((ITO_StazioneGps)st).getLettureGps().Cast<IGroupMember>().Select(m => m.getContenuto()));
            // ToList fixes the readings before the dialog is shown. Each ticked reading goes to
            // the archive through paletteAddToArcGPS, which passes the current GPS station
            // whichever station the reading came from.
            foreach (ICDObjectMgd l in Scegli(_diz.TrMsg("Letture GPS"), letture.ToList(), (int)LETTURAGPS_022.LG_NOME, (int)LETTURAGPS_022.LG_X_WGS84, (int)LETTURAGPS_022.LG_Y_WGS84, (int)LETTURAGPS_022.LG_Z_WGS84))
                paletteAddToArcGPS((ITO_LetturaGps)l);
        }

        /// <summary>GPS stations to stations and readings (FormGpsToStazLett): the current GPS station (none chosen: the first)
        /// or every one, each then removed from the GPS stations unless the dialog keeps them.</summary>
        public void paletteCreaStazLett(IGroupMember memLett)
        {
            if (!HaRilievo())
                return;
            FormGpsToStazLett frm = new FormGpsToStazLett();
            if (frm.ShowDialog() != DialogResult.OK)
                return;
            // With no current GPS station, the first one met becomes current, so "only the current
            // station" then means the first one.
            ITO_StazioneGps corrente = _rilievo.stazioneGPSCorrente;
            foreach (IGroupMember m in _rilievo.tableStazioniGPS)
            {
                ITO_StazioneGps stgps = (ITO_StazioneGps)m.getContenuto();
                corrente = corrente ?? stgps;
                if (frm.getSoloStazioneCorrente() && stgps != corrente)
                    continue;
                // Each GPS station is converted with the current instruments before it may be
                // removed.
                _rilievo.rilievo.GPS_Gps_StLett(stgps, _strumenti);
                if (!frm.getNonCancelloDatiGPS())
                    _rilievo.tableStazioniGPS.Remove(m);
            }
            AggiornaTabelle();
        }

        /// <summary>The traverse editor on the traverse named (PO_NOTE) by the user; a new traverse when the book has none of that name.</summary>
        private void Poligonale()
        {
            if (!HaRilievo())
                return;
            singleDatoForm nome = new singleDatoForm();
            nome.setTitle(_diz.TrMsg("Poligonale"));
            nome.setLabel(_diz.TrMsg("Nome"));
            if (nome.ShowDialog() != DialogResult.OK)
                return;
            ICDObjectMgd pol = null;
            // Traverses are matched by their PO_NOTE text, exactly and with case. The loop does
            // not stop, so with several matches the last one wins.
            foreach (IGroupMember m in _rilievo.tablePoligonali)
                if (Testo(m.getContenuto(), (int)POLIGONALE_010.PO_NOTE) == nome.GetTextBoxDato)
                    pol = m.getContenuto();
            if (pol == null)
            {
                // A name that matches nothing, the empty name included, creates a new traverse
                // with that note.
                pol = ((IGroupMember)_rilievo.tablePoligonali.addNew(null)).getContenuto();
                Imposta(pol, (int)POLIGONALE_010.PO_NOTE, nome.GetTextBoxDato);
            }
            FormOk frm = new FormOk { Text = _diz.TrMsg("Poligonale") };
            PoligonaliLetture editor = new PoligonaliLetture { Dock = DockStyle.Fill };
            editor.setPoligonale(_rilievo.rilievo, ((ITO_Poligonale)pol).getVertici_poligonale(), nome.GetTextBoxDato);
            frm.panel.Controls.Add(editor);
            frm.ShowDialog();
            AggiornaTabelle();
        }

        /// <summary>The calculation parameters, a page a tab, on the book's parameters, environmental and Pregeo data.</summary>
        private void ParametriCalcolo()
        {
            if (!HaRilievo())
                return;
            IParametri p;
            ArrayList par = new ArrayList(), amb = new ArrayList(), pregeo = new ArrayList();
            // Each getCodici call fills its list with the codes for the CONTESTO_CALCOLO_TIPO
            // context; the pages then receive these lists.
            _rilievo.parCalc.getCodici(par, out p, (int)CONTESTO.CONTESTO_CALCOLO_TIPO);
            _rilievo.datiAmbGeo.getCodici(amb, out p, (int)CONTESTO.CONTESTO_CALCOLO_TIPO);
            _rilievo.datiPregeo.getCodici(pregeo, out p, (int)CONTESTO.CONTESTO_CALCOLO_TIPO);
            CalcoloModalitaCalcolo modo = new CalcoloModalitaCalcolo();
            CalcoloTipoCalcolo2D tipo2D = new CalcoloTipoCalcolo2D();
            CalcoloTipoCalcolo3D tipo3D = new CalcoloTipoCalcolo3D();
            CalcoloTipoCalcoloLiv tipoLiv = new CalcoloTipoCalcoloLiv();
            CalcoloCompensazione compensazione = new CalcoloCompensazione();
            TabControl pagine = new TabControl { Name = "tabParametri", Dock = DockStyle.Fill };
            // Each page's setData is deferred through Pagina until that page is first shown.
            Pagina(pagine, "Modalità", modo, () => modo.setData(_rilievo.parCalc));
            Pagina(pagine, "Calcolo 2D", tipo2D, () => tipo2D.setData(_rilievo.rilievo, _rilievo.parCalc, par, _rilievo.datiAmbGeo, amb, _rilievo.datiPregeo, pregeo));
            Pagina(pagine, "Calcolo 3D", tipo3D, () => tipo3D.setData(_rilievo.parCalc, par, _rilievo.datiAmbGeo, amb));
            Pagina(pagine, "Livellazione", tipoLiv, () => tipoLiv.setData(_rilievo.parCalc, par, _rilievo.datiAmbGeo, amb));
            Pagina(pagine, "Compensazione", compensazione, () => compensazione.setData(_rilievo.parCalc));
            // The error-check page has nothing to load, so its action is empty.
            Pagina(pagine, "Controllo errori", new CalcoloControlloErrori(), () => { });
            FormOk frm = new FormOk { Text = _diz.TrMsg("Parametri di calcolo"), ClientSize = new Size(640, 520) };
            frm.panel.Controls.Add(pagine);
            frm.ShowDialog();
        }

        /// <summary>A tab for a page, whose data are set when it is first shown (its choices are clicked only on a shown page).</summary>
        private void Pagina(TabControl pagine, string testo, Control pagina, Action setData)
        {
            TabPage tab = new TabPage(_diz.TrMsg(testo));
            pagina.Dock = DockStyle.Fill;
            tab.Controls.Add(pagina);
            pagine.TabPages.Add(tab);
            // The handler variable is declared first so the lambda can remove itself. setData then
            // runs once, at the first VisibleChanged that finds the page visible.
            EventHandler mostrata = null;
            mostrata = (s, e) =>
            {
                // VisibleChanged also fires when the page is hidden, and that must not count as a
                // showing.
                if (!pagina.Visible)
                    return;
                pagina.VisibleChanged -= mostrata;
                setData();
            };
            pagina.VisibleChanged += mostrata;
        }
    }
}
