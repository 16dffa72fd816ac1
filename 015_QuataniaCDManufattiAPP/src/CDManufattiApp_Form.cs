/*
 * A modal dialog for editing the "manufatti" placed along the profile of the active object's
 * cartiglio. The constructor reads the cartiglio, loads its manufatti into gruppoManufatti sorted
 * by initial progressive, and binds that group to a CDGridControl. Choosing a row binds that
 * manufatto to the CDDictionaryControl, and the dictionary's buttons hide the form while the user
 * picks in CAD. DatoChanged then refreshes only the affected grid row, with the grid's own events
 * unsubscribed for the duration. OK validates the modified rows, draws them and erases the queued
 * ones, and FormClosing frees both groups and the cartiglio.
 */
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.CDEngineeringMix;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.CDManufatti;
using Quatania.GenericDatoMgd;
using Quatania.GenericForms;
using Quatania.ProjectManager;
using Quatania.CDTranslatorMgd;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Quatania.CDGeometryMix;

namespace Quatania.CDManufattiAPP {
    public partial class CDManufattiApp_Form : Form {

        // Tipi di manufatto di genere femminile (per il messaggio di validazione)
        private const int TIPO_MANUFATTO_FEMMINILE_1 = 28001;
        /// <summary>
        /// Together with the constant above and the one below, this is compared in buttonOK_Click
        /// with getCDIstanceType() of a manufatto that fails validation. A match makes the message
        /// use "NON VALIDA" instead of "NON VALIDO".
        /// </summary>
        private const int TIPO_MANUFATTO_FEMMINILE_2 = 28003;
        private const int TIPO_MANUFATTO_FEMMINILE_3 = 28004;

        /// <summary>
        /// This grid is created in code, not by InitializeComponent. It sits in panel2 only while
        /// it has rows and swaps places with label1 whenever the row count goes from zero to
        /// non-zero or back.
        /// </summary>
        CDGridControl listaManufatti;

        /// <summary>
        /// This path is used as a prefix when building the help file path, so it must end with a
        /// separator. It is also passed to each SelezioneManufattoForm.
        /// </summary>
        private string cdpath;
        private string language;
        private string prodotto;

        /// <summary>
        /// Holds the manufatto shown in the dictionary control. It is replaced on each grid row
        /// change and after each addition, and the dictionary button handlers edit it in place.
        /// </summary>
        private ICDManufatto manufattoCorrente;
        /// <summary>
        /// Data source of the grid. Every member is freed through CDManufattoFactory.libera when
        /// the form closes, whichever button closed it.
        /// </summary>
        private IGroup gruppoManufatti;
        /// <summary>
        /// Collects the manufatti that buttonOK_Click erases from the drawing with
        /// cancellaDaDisegno after drawing the others. This group is also freed on close.
        /// </summary>
        private IGroup manufattiInCancellazione;

        /// <summary>
        /// Allocated from the active object in the constructor and released with liberaPtr in
        /// FormClosing. New manufatti receive it through setCartiglio, and profile selection uses
        /// it to filter picks.
        /// </summary>
        private IGestioneOggettoMgd cartiglio;
        /// <summary>
        /// The initial and final progressives are cached once. aggiungiNuovo gives them as the
        /// default range to every manufatto created by hand, but not to manufatti loaded from file.
        /// </summary>
        private double progressivaInizialeCartiglio;
        private double progressivaFinaleCartiglio;
        /// <summary>
        /// Only its x coordinate is used: a picked point's x minus this x becomes a progressive in
        /// listaManufatti_CDButtonClick.
        /// </summary>
        private Point3DMgd origineCartiglio;

        /// <summary>
        /// Translation dictionary for every visible text. It must be loaded before translateLabels
        /// runs and before any handler builds a message.
        /// </summary>
        private IDizionarioMgd diz;
        /// <summary>
        /// Starts false to match the unchecked designer state and is flipped on each
        /// CheckedChanged. When true, OK redraws every manufatto, not only the modified ones.
        /// </summary>
        private bool ridisegnaTutto = false;
        /// <summary>
        /// Set only while datiManufatto.aggiorna() runs inside manufattoCorrente_DatoChanged, so
        /// the change that reload causes is ignored.
        /// </summary>
        private bool aggiornaDizionario = false;

        /// <summary>
        /// Sort direction chosen with checkBox_ORDINAMENTO. buttonOrdina_Click and the grid's
        /// Insert handler use it.
        /// </summary>
        private ORDINAMENTO sensoOrdinamento = ORDINAMENTO.UP;

        /// <summary>
        /// Control fields created and laid out by InitializeComponent in the designer part; the
        /// event handlers below are wired there.
        /// </summary>
        private ToolTip toolTip1;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private Button buttonHelp;
        private Button buttonCanc;
        private Button buttonOK;
        private SplitContainer splitContainer2;
        private Panel panel2;
        private Label label1;
        private CheckBox checkBox_RidisegnaTutto;
        private Button buttonNew;
        private CDDictionaryControl datiManufatto;
        private Button button_ValidaCorrente;
        private Button button_validaTUTTI;
        private Button buttonOrdina;
        private CheckBox checkBox_ORDINAMENTO;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel2;
        private TextBox textBox1;
        private Button buttonCarica;
        private Button buttonSalva;
        private SaveFileDialog saveFileDialog1;
        private OpenFileDialog openFileDialog1;
        private Button buttonVerifica;
        private OpenFileDialog openFileDialogCaricaManufatto;

        /// <summary>
        /// The Italian designer texts and dialog filters serve as lookup keys: each one is replaced
        /// by diz.TrMsg of itself. The method must run after InitializeComponent and after diz is
        /// loaded, and only once, since a second pass would look up texts that are already
        /// translated.
        /// </summary>
        void translateLabels()
        {
            this.Text = diz.TrMsg(this.Text);

            label1.Text = diz.TrMsg(label1.Text);
            buttonNew.Text = diz.TrMsg(buttonNew.Text);
            checkBox_RidisegnaTutto.Text = diz.TrMsg(checkBox_RidisegnaTutto.Text);
            buttonVerifica.Text = diz.TrMsg(buttonVerifica.Text);

            buttonSalva.Text = diz.TrMsg(buttonSalva.Text);
            buttonCarica.Text = diz.TrMsg(buttonCarica.Text);
            buttonCanc.Text = diz.TrMsg(buttonCanc.Text);
            buttonOK.Text = diz.TrMsg(buttonOK.Text);

            saveFileDialog1.Filter = diz.TrMsg(saveFileDialog1.Filter);
            openFileDialog1.Filter = diz.TrMsg(openFileDialog1.Filter);
            openFileDialogCaricaManufatto.Filter = diz.TrMsg(openFileDialogCaricaManufatto.Filter);
        }

        /// <summary>
        /// A field initializer runs before the constructor body, so the factory already exists when
        /// the constructor allocates both groups from it and assigns it as their CDObjectFactory.
        /// </summary>
        private CDManufattoFactory factory = new CDManufattoFactory();

        /// <summary>
        /// The order matters: controls first, then the dictionary and the translation, then the
        /// cartiglio and the data. The grid's row-change handler is attached before setDatiTable so
        /// the first selection fills the dictionary control. RowsAdded is attached last, after the
        /// initial fill.
        /// </summary>
        public CDManufattiApp_Form(string prodotto, string cdPath, string language)
        {
            this.prodotto = prodotto;
            cdpath = cdPath;
            this.language = language;

            InitializeComponent();
            listaManufatti = new CDGridControl();

            string assemblyName = "CDManufattiAPP.dll";
            // The dictionary is looked up by the assembly file name.
            diz = IDizionarioFactoryMgd.getFactory().getDizionario(assemblyName) as IDizionarioMgd;
            translateLabels();

            // The deletion queue gets its own group from the shared factory, so FormClosing can
            // free it in the same way as gruppoManufatti.
            manufattiInCancellazione = ((ICDFactory)factory).AllocaICDObject((int)ICDObjectMgd.CdInterfaceTypes.flGroup) as IGroup;
            manufattiInCancellazione.CDObjectFactory = factory;

            // CDGridControl
            listaManufatti.Dock = DockStyle.Fill;

            // The cartiglio is taken from whatever object the project manager reports as active
            // when the form is built. The progressives and origin read below stay fixed for the
            // life of the form.
            IEntityIDMgd activeWindow = CDProjectManager.Utils().GetOggettoAttivo();
            cartiglio = CDEngineeringFactory.allocaICDObject(activeWindow, ICDObjectMgd.CdInterfaceTypes.flGIS) as IGestioneOggettoMgd;
            progressivaInizialeCartiglio = cartiglio.getProgressivaIniziale();
            progressivaFinaleCartiglio = cartiglio.getProgressivaFinale();
            origineCartiglio = cartiglio.getOrigine();

            gruppoManufatti = ((ICDFactory)factory).AllocaICDObject((int)ICDObjectMgd.CdInterfaceTypes.flGroup) as IGroup;
            gruppoManufatti.CDObjectFactory = factory;

            IList<ICDManufatto> manufatti = CDManufattiUtils.getManufatti(cartiglio);
            // Sorting is set before the references are added, so the existing manufatti enter the
            // group already ordered by ascending initial progressive.
            gruppoManufatti.setOrdinato((int)GISGenericType.CDGIS_PROGINIZIALE, ORDINAMENTO.UP);
            foreach (ICDManufatto manufatto in manufatti) {
                IDatiRecord record = null;
                // A null record passed as the second argument appends the manufatto at the end, as
                // described on aggiungiNuovo.
                gruppoManufatti.addRiferimento(manufatto as ICDObjectMgd, record);
            }

            listaManufatti.CDGridControlCurrentRowChanged += this.listaManufatti_CDGridControlCurrentRowChanged;
            // Binds the grid to the group; rows and columns come from gruppoManufatti.
            listaManufatti.setDatiTable(gruppoManufatti, (int)GridCT.CDGridCT);

            CommonUtils.espandiColonne_CDGridControl(listaManufatti);
            // The label is centered before any swap, so it sits correctly if the list is empty now
            // or becomes empty later.
            centraLabelInPanel(label1, panel2);
            // With at least one row, the label is replaced by the grid and "Ridisegna tutto"
            // becomes usable. With none, Salva stays disabled until DataGridView1_RowsAdded
            // enables it.
            if (listaManufatti.ArrayRows.Count > 0) {
                if (!panel2.Contains(listaManufatti)) {
                    panel2.BorderStyle = BorderStyle.None;
                    panel2.BackColor = SystemColors.Control;
                    panel2.Controls.Remove(label1);
                    panel2.Controls.Add(listaManufatti);
                }
                checkBox_RidisegnaTutto.Enabled = true;
            } else {
                buttonSalva.Enabled = false;
            }

            // The deleting handler reads the CANCELLABILE flag of each row before it is removed.
            // The deleted handler restores the empty-state layout once the last row is gone.
            listaManufatti.CDGridControlUserDeletingRow += this.listaManufatti_CDGridControlUserDeletingRow;
            listaManufatti.CDGridControlRowDeleted += this.listaManufatti_CDGridControlRowDeleted;

            listaManufatti.CDGridControlCustomizedAdd += this.listaManufatti_CDGridControlCustomizedAdd;
            listaManufatti.CDGridControlCustomizedInsert += this.listaManufatti_CDGridControlCustomizedInsert;
            // The grid's built-in new row is turned off. DataGridView1_AllowUserToAddRowsChanged
            // keeps it off if anything turns it back on.
            listaManufatti.DataGridView1.AllowUserToAddRows = false;  // New button is used and deletion of rows is allowed

            // CDDictionaryControl
            datiManufatto.CDButtonClick += this.datiManufatto_CDButtonClick;

            // Altri eventi
            listaManufatti.CDButtonClick += this.listaManufatti_CDButtonClick;
            // Sorting or deleting rows fires RecordChanged, which reloads the dictionary control
            // for the new current manufatto.
            gruppoManufatti.RecordChanged += this.gruppoManufatti_RecordChanged;

            this.Resize += this.CDManufattiApp_Form_Resize;
            panel2.Resize += this.panel2_Resize;

            // Eventi di listaManufatti.DataGridView1
            listaManufatti.DataGridView1.AllowUserToAddRowsChanged += this.DataGridView1_AllowUserToAddRowsChanged;
            listaManufatti.DataGridView1.AutoSizeColumnModeChanged += this.DataGridView1_AutoSizeColumnModeChanged;
            // Attached after the initial fill, so only later additions, manual or loaded, reach
            // DataGridView1_RowsAdded.
            listaManufatti.DataGridView1.RowsAdded += this.DataGridView1_RowsAdded;
        }

        private void DataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // The save button is re-enabled once rows exist again after the list was emptied, or
            // after the form opened with no manufatti.
            if (listaManufatti.DataGridView1.RowCount > 0 && !buttonSalva.Enabled) {
                buttonSalva.Enabled = true;
            }
        }

        /// <summary>
        /// Quando viene inserita una nuova colonna è da ricalcolare la dimesione delle colonne.
        /// </summary>
        private void DataGridView1_AutoSizeColumnModeChanged(object sender, DataGridViewAutoSizeColumnModeEventArgs e)
        {
            // Runs whenever a column's auto-size mode changes, for example when a new column is
            // inserted, so the column widths are recalculated.
            CommonUtils.espandiColonne_CDGridControl(listaManufatti);
        }

        private void DataGridView1_AllowUserToAddRowsChanged(object sender, EventArgs e)
        {
            // Forces the value back to false. Assigning the value it already has raises no further
            // change event, so this does not loop.
            listaManufatti.DataGridView1.AllowUserToAddRows = false;
        }

        private void panel2_Resize(object sender, EventArgs e)
        {
            // The form is repainted at once before the label is re-centered, so the panel's new
            // size has been applied when the position is computed.
            this.Update();
            this.Refresh();
            if (panel2.Contains(label1)) {
                centraLabelInPanel(label1, panel2);
            }
        }

        /// <summary>
        /// panel2 is docked in the split container, so a form resize changes its size too; the
        /// label is re-centered only while it is shown.
        /// </summary>
        private void CDManufattiApp_Form_Resize(object sender, EventArgs e)
        {
            if (panel2.Contains(label1)) {
                centraLabelInPanel(label1, panel2);
            }
        }

        /// <summary>
        /// Handles changes to fields of the current manufatto; it is subscribed in the row-change
        /// handler and in aggiungiNuovo. Each case detaches the grid's row-change and RecordChanged
        /// handlers around the refresh. Otherwise refreshing the row could reassign
        /// manufattoCorrente and rebind the dictionary, or clear the message box and reload the
        /// dictionary, in the middle of the edit.
        /// </summary>
        private void manufattoCorrente_DatoChanged(object sender, DatoEventArgs e)
        {
            // The dictionary's reload below ends its edit, whose validation sets the same value
            // once more: that change is the one being handled.
            if (aggiornaDizionario) {
                return;
            }
            // Questo evento viene lanciato quando c'e' una variazione di un DBData nel dizionario.
            // E' attivo sia quando il parametro QUIET nella setDato() assume valore 0 oppure 1,
            // sebbene in quest'ultimo caso appunto non ci sono riferimenti al codice della setDato().
            // Inoltre e' possibile che VENGA ATTIVATO SOLO PARZIALMENTE e quindi bisogna aggiornare
            // SOLO il valore della cella nella tabella, NON TUTTA LA RIGA:
            // aggiornaRighe(false, ...) serve proprio a questo "aggiornamento leggero".
            //
            // Gli altri eventi del dizionario (PASSI) non sono collegati a questa gestione.

            // Inizialmente, ho una buffer della cella corrente;
            // questo serve per ripristinare la cella sulla quale si sta lavorando
            // prima di aggiornare le righe della tabella.
            // Viene ripristinata percio' solo la cella sulla quale si sta lavorando,
            // in modo tale da non influenzare il valore delle altre celle attive,
            // le quali saranno aggiornate singolarmente via via che verranno attivate.
            int rigaCorrente = listaManufatti.DataGridView1.CurrentRow.Index;

            // The field type decides the refresh: a length change only refreshes the row, and
            // profile, terrain, block and insertion point changes also clear the old validation
            // messages. Progressive and component-group changes additionally reload the
            // dictionary, because what its dialogs work on can change with them.
            switch (e.Dato.tipo) {
                case (int)GISGenericType.CDGIS_LUNGHEZZA:
                    // Evento lanciato quando viene premuto il bottone "SEL" (CLICCANDO SOPRA O MANUALMENTE)
                    listaManufatti.CDGridControlCurrentRowChanged -= listaManufatti_CDGridControlCurrentRowChanged;
                    gruppoManufatti.RecordChanged -= gruppoManufatti_RecordChanged;

                    // L'aggiornamento riguarda il totale dei collegamenti e di conseguenza la 4^ colonna
                    listaManufatti.aggiornaRighe(false, rigaCorrente);

                    listaManufatti.CDGridControlCurrentRowChanged += listaManufatti_CDGridControlCurrentRowChanged;
                    gruppoManufatti.RecordChanged += gruppoManufatti_RecordChanged;
                    break;

                case (int)CAMPIMANUFATTO.PROFILO:
                case (int)CAMPIMANUFATTO.TERRENO:
                case (int)CAMPIMANUFATTO.PUNTO_TMP:
                case (int)CAMPIMANUFATTO.BLOCCO_INSERITO:
                    // Eventi lanciati quando si cambia il PROFILO o il TERRENO o BLOCCO o SELEZIONA PUNTO INSERIMENTO (MANUALMENTE)
                    listaManufatti.CDGridControlCurrentRowChanged -= listaManufatti_CDGridControlCurrentRowChanged;
                    gruppoManufatti.RecordChanged -= gruppoManufatti_RecordChanged;

                    // Old messages in textBox1 belong to the state before this change, so they are
                    // cleared and the box returns to the Control color. DoEvents lets that show at
                    // once.
                    textBox1.Clear();
                    textBox1.BackColor = SystemColors.Control;
                    System.Windows.Forms.Application.DoEvents();

                    // Queste modifiche dovrebbero riguardare solo qualche passo di dizionario e qualche valore dentro una cella della tabella
                    listaManufatti.aggiornaRighe(false, rigaCorrente);

                    listaManufatti.CDGridControlCurrentRowChanged += listaManufatti_CDGridControlCurrentRowChanged;
                    gruppoManufatti.RecordChanged += gruppoManufatti_RecordChanged;
                    break;

                case (int)GISGenericType.CDGIS_PROGINIZIALE:
                case (int)GISGenericType.CDGIS_PROGFINALE:
                case (int)CAMPIMANUFATTO.GRUPPO_RIFERIMENTI:
                    // Eventi lanciati quando si setta la progr. iniziale, finale o il gruppo dei componenti
                    listaManufatti.CDGridControlCurrentRowChanged -= listaManufatti_CDGridControlCurrentRowChanged;
                    gruppoManufatti.RecordChanged -= gruppoManufatti_RecordChanged;

                    textBox1.Clear();
                    textBox1.BackColor = SystemColors.Control;
                    System.Windows.Forms.Application.DoEvents();

                    // Nelle possibili varianti dovrebbero essere aggiornati gli indirizzi delle finestre di dialogo che si possono aprire dal dizionario
                    listaManufatti.aggiornaRighe(false, rigaCorrente);
                    // The flag makes the nested DatoChanged raised by this reload return
                    // immediately, so the switch does not run again for it.
                    aggiornaDizionario = true;
                    datiManufatto.aggiorna();
                    aggiornaDizionario = false;

                    listaManufatti.CDGridControlCurrentRowChanged += listaManufatti_CDGridControlCurrentRowChanged;
                    gruppoManufatti.RecordChanged += gruppoManufatti_RecordChanged;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Maps only GRUPPO_COMPONENTI to GRUPPO_RIFERIMENTI and returns 0 for any other type, the
        /// same 0 that gestisciComponenti treats as "no group".
        /// </summary>
        int getTipoGruppoComponenti(int tipoRappresentato)
        {
            int tipoDatoGruppo = 0;

            if (tipoRappresentato == (int)CAMPIMANUFATTO.GRUPPO_COMPONENTI) {
                tipoDatoGruppo = (int)CAMPIMANUFATTO.GRUPPO_RIFERIMENTI;
            }

            return tipoDatoGruppo;
        }

        /// <summary>
        /// Handles the grid's cell buttons. Only the initial and final progressive columns are
        /// handled; any other button does nothing.
        /// </summary>
        private void listaManufatti_CDButtonClick(object sender, DatiTableEventArgs e)
        {
            switch (e.Dato.tipo) {
                case (int)GISGenericType.CDGIS_PROGINIZIALE:
                case (int)GISGenericType.CDGIS_PROGFINALE:
                    // La distanza dall'origine viene calcolata per compatibilita' con il vecchio comando
                    CommonUtils._EnableMainWindow(true);
                    CommonUtils._SetActiveMainWindow();
                    // The form hides and the CAD main window is enabled and brought forward so the
                    // user can pick. Both steps are reversed after the pick, whether or not a
                    // point was chosen.
                    Visible = false;
                    Point3DMgd puntoSelezionato = new Point3DMgd();
                    // A result greater than zero means a point was picked; otherwise the cell
                    // keeps its value.
                    if (CADFactory.GetGeneralUtils().GetPoint(null, diz.TrMsg("Seleziona"), out puntoSelezionato) > 0) {
                        // Only x is used. For example, a pick at x 1250.0 with the cartiglio
                        // origin at x 1000.0 gives a progressive of 250.0.
                        double distOriginePunto = puntoSelezionato.x;
                        double distOriginePuntoIniziale = origineCartiglio.x;
                        e.Dato.reale = distOriginePunto - distOriginePuntoIniziale;
                        // Written into the structure here: hiding the form ends the grid's edit
                        // before the picked value would go back into the cell.
                        (e.Record as IGroupMember).getContenuto().setDato(e.Dato);
                    }
                    Visible = true;
                    CommonUtils._EnableMainWindow(false);
                    break;
            }
        }

        /// <summary>
        /// Routes the dictionary buttons by field type. Each helper either updates the manufatto or
        /// sets dictionaryArgs.Cancel when the user gives up.
        /// </summary>
        private void datiManufatto_CDButtonClick(object sender, DatiDictionaryEventArgs e)
        {
            switch (e.Dato.tipo) {
                case (int)CAMPIMANUFATTO.PROFILO:
                case (int)CAMPIMANUFATTO.TERRENO:
                    // Seleziona PROFILO, seleziona TERRENO
                    gestisciSelezioneProfilo(e.Dato.tipo, ref e);
                    break;

                case (int)CAMPIMANUFATTO.BLOCCO:
                case (int)CAMPIMANUFATTO.BLOCCO_LAYER:
                    // Per comporre la simbologia dei manufatti con componenti ripetitivi
                    selezionaBlocco(ref e);
                    break;

                case (int)CAMPIMANUFATTO.PUNTO_INSERIMENTO:
                    selezionaPuntoInserimentoBlocco(ref e);
                    break;

                case (int)CAMPIMANUFATTO.GRUPPO_COMPONENTI:
                    gestisciComponenti(e.Dato.tipo, ref e);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Edits the component group on a copy, so Annulla leaves the manufatto's original group
        /// unchanged. OK swaps the edited copy into the manufatto.
        /// </summary>
        void gestisciComponenti(int tipoRappresentato, ref DatiDictionaryEventArgs dictionaryArgs)
        {
            DatoMgd datoPassato = new DatoMgd();

            // This calls the manufatto's own mapping, not the form's method of the same name. A
            // result of 0 means the field has no component group, and the method returns before
            // reading anything else.
            int tipoDatoGruppo = manufattoCorrente.getTipoGruppoComponenti(tipoRappresentato);
            string nomeAttualeDelGruppo = (manufattoCorrente as ICDObjectMgd).getDescrizioneDato(tipoRappresentato);
            if (tipoDatoGruppo == 0) {
                return;
            }
            // The group stored in the field is reached through cdObj of the DatoMgd that getDato
            // fills.
            manufattoCorrente.getDato(tipoDatoGruppo, datoPassato);
            IGroup gruppo = datoPassato.cdObj as IGroup;

            #region COPIA GRUPPO
            IGroup gruppoCopiaComponenti = null;
            IPolilinea polilineaProgetto = null, polilineaTerreno = null;
            setUpCopiaComponenti(gruppo, out gruppoCopiaComponenti, out polilineaProgetto, out polilineaTerreno);
            #endregion

            // The dialog receives the manufatto, the copy, the cartiglio and both polylines, so it
            // can draw its previews without touching the original group.
            GestioneComponentiForm form = new GestioneComponentiForm(
                ref manufattoCorrente,
                gruppoCopiaComponenti,
                tipoDatoGruppo, nomeAttualeDelGruppo,
                cartiglio,
                polilineaProgetto,
                polilineaTerreno,
                diz,
                language,
                prodotto
                );

            // The dialog raises these events around its own CAD picks, so this form hides and
            // restores the main window in the same way as the other pick handlers.
            form.CADInteractionRequested += gestioneComponenti_CADInteractionRequested;
            form.CADInteractionCompleted += gestioneComponenti_CADInteractionCompleted;

            DialogResult result = form.ShowDialog();
            DatoMgd datoCorrente = new DatoMgd();

            // On OK, the components removed in the dialog are queued on the manufatto before the
            // new group is stored. The second argument of setDato is 1, the QUIET value that the
            // DatoChanged comments mention.
            if (result == DialogResult.OK) {
                DatoMgd datoModificato = new DatoMgd();
                datoModificato.tipo = tipoDatoGruppo;
                // Il riferimento in DatoMgd deve essere al nuovo gruppo.
                // Il gruppo originale puo' poi essere liberato.
                datoModificato.cdObj = form.Componenti;

                foreach (ICDObjectMgd CDComponenteDaCancellare in form.ComponentiDaCancellare) {
                    manufattoCorrente.aggiungiElementoInCancellazione(CDComponenteDaCancellare);
                }

                (manufattoCorrente as ICDObjectMgd).setDato(datoModificato, 1);
                // The dictionary is reloaded so rows that depend on the new group show current
                // values.
                datiManufatto.aggiorna();
            } else {
                // Annulla: bisogna liberare il nuovo gruppo con le nuove entita' copiate
                liberaGruppoManufatti(gruppoCopiaComponenti);
                // On cancel, both the copied group and the components the dialog marked for
                // removal are freed.
                foreach (ICDObjectMgd CDComponenteDaCancellare in form.ComponentiDaCancellare) {
                    CDManufattoFactory.libera(CDComponenteDaCancellare);
                }
            }

            // In ogni caso il dictionaryArgs.Dato.stringa deve aggiornarsi (tramite il DatoMgd attuale) sia in caso di Annulla che OK
            manufattoCorrente.getDato(tipoRappresentato, datoCorrente);
            // The displayed text is re-read from the manufatto, so it reflects the new group after
            // OK and the unchanged one after Annulla.
            dictionaryArgs.Dato.stringa = datoCorrente.stringa;
        }

        /// <summary>
        /// Hides the form and hands control to the CAD main window while GestioneComponentiForm
        /// picks in the drawing.
        /// </summary>
        private void gestioneComponenti_CADInteractionRequested(object sender, GenericDataEventArgs e)
        {
            CommonUtils._EnableMainWindow(true);
            CommonUtils._SetActiveMainWindow();
            Visible = false;
        }

        /// <summary>
        /// Reverses gestioneComponenti_CADInteractionRequested once the component dialog's pick is
        /// over.
        /// </summary>
        private void gestioneComponenti_CADInteractionCompleted(object sender, GenericDataEventArgs e)
        {
            Visible = true;
            CommonUtils._EnableMainWindow(false);
        }

        /// <summary>
        /// Per spostare il punto di inserimento delle globali nel bocco.
        /// </summary>
        private void selezionaPuntoInserimentoBlocco(ref DatiDictionaryEventArgs dictionaryArgs)
        {
            CommonUtils._EnableMainWindow(true);
            CommonUtils._SetActiveMainWindow();
            Visible = false;

            Point3DMgd point;
            // The point is not written to PUNTO_INSERIMENTO directly: it goes into PUNTO_TMP, and
            // PUNTO_INSERIMENTO is read back afterwards. No point picked cancels the dictionary
            // edit.
            int nPunti = CADFactory.GetGeneralUtils().GetPoint(null, diz.TrMsg("Seleziona"), out point);
            if (nPunti > 0) {
                DatoMgd dato = new DatoMgd();
                dato.tipo = (int)CAMPIMANUFATTO.PUNTO_TMP;
                dato.punto = point;
                (manufattoCorrente as ICDObjectMgd).setDato(dato);

                // PUNTO_INSERIMENTO is read back into the same DatoMgd right after PUNTO_TMP is
                // written, then the dictionary is reloaded to show the new values.
                manufattoCorrente.getDato((int)CAMPIMANUFATTO.PUNTO_INSERIMENTO, dato);
                datiManufatto.aggiorna();
            } else {
                dictionaryArgs.Cancel = true;
            }

            Visible = true;
            CommonUtils._EnableMainWindow(false);
        }

        /// <summary>
        /// Per specificare il blocco utilizzato per inserire le tipologie di componenti dentro l'arredo.
        /// </summary>
        private void selezionaBlocco(ref DatiDictionaryEventArgs dictionaryArgs)
        {
            // The loop runs again only when a file without the .dwg extension is chosen, after the
            // error message. A valid file or a cancel ends it.
            bool check = true;
            while (check) {
                DialogResult dr = openFileDialog1.ShowDialog();
                if (dr == DialogResult.OK) {
                    string fileName = openFileDialog1.FileName;
                    string fileNameSenzaPath = Path.GetFileName(fileName);
                    string GetExtension = Path.GetExtension(fileName).ToLower();
                    // The check ignores case because the extension is lowered first, so a file
                    // ending in .DWG is accepted.
                    if (GetExtension != ".dwg") {
                        MessageBox.Show(diz.TrMsg("Formato file non valido.") + "\n" + diz.TrMsg("Selezionare un file DWG."), prodotto, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        continue;
                    }

                    // Two fields are set from one choice: BLOCCO_LAYER gets the bare file name and
                    // BLOCCO the full path.
                    DatoMgd datoLayer = new DatoMgd();
                    datoLayer.tipo = (int)CAMPIMANUFATTO.BLOCCO_LAYER;
                    datoLayer.stringa = fileNameSenzaPath;
                    (manufattoCorrente as ICDObjectMgd).setDato(datoLayer);

                    DatoMgd datoPath = new DatoMgd();
                    datoPath.tipo = (int)CAMPIMANUFATTO.BLOCCO;
                    datoPath.stringa = fileName;
                    (manufattoCorrente as ICDObjectMgd).setDato(datoPath);

                    datiManufatto.aggiorna();
                } else {
                    // Closing the file dialog without a choice cancels the dictionary edit and
                    // leaves both block fields as they were.
                    dictionaryArgs.Cancel = true;
                }
                check = false;
            }
        }

        /// <summary>
        /// Per selezionare PROFILO, TERRENO.
        /// </summary>
        private void gestisciSelezioneProfilo(int tipoRappresentato, ref DatiDictionaryEventArgs dictionaryArgs)
        {
            #region Corpo
            // Keeps asking for a polyline until setProfilo or setTerreno accepts one, or until the
            // user ends the selection. Each rejection repeats the prompt with an "invalid entity"
            // prefix.
            CommonUtils._EnableMainWindow(true);
            CommonUtils._SetActiveMainWindow();
            Visible = false;

            Point3DMgd p3d = new Point3DMgd();
            ICDObjectMgd cdobjectMgd = null;
            string messaggio;
            if (tipoRappresentato == (int)CAMPIMANUFATTO.PROFILO) {
                messaggio = diz.TrMsg("Seleziona PROGETTO") + "\n";
            } else if (tipoRappresentato == (int)CAMPIMANUFATTO.TERRENO) {
                messaggio = diz.TrMsg("Seleziona TERRENO") + "\n";
            } else {
                messaggio = diz.TrMsg("Seleziona") + "\n";
            }
            int esito = 0;
            IEntityIDMgd id = null;
            // The selector returns null when the user stops selecting. That ends the loop with
            // esito still 0 unless an earlier pick was accepted.
            while ((id = CDSelector.SelICDObject((int)CdSelCaratteristiche.scl_LWP, messaggio, p3d, out cdobjectMgd, cartiglio)) != null) {
                CADDatoArrayMgd datoMgdArray = new CADDatoArrayMgd((int)CDCAD.CAD_STRINGA);
                // The entity's string is shown in the dictionary only when exactly one string
                // value comes back, even if the manufatto then rejects the entity.
                int n = id.GetDato(datoMgdArray);
                if (n == 1) {
                    dictionaryArgs.Dato.stringa = datoMgdArray[0].GetStringa();
                }

                esito = 0;
                if (tipoRappresentato == (int)CAMPIMANUFATTO.PROFILO) {
                    // A non-zero result means the polyline was accepted and ends the loop. A zero
                    // result changes the prompt and asks again.
                    esito = manufattoCorrente.setProfilo(id, cartiglio);
                    if (esito != 0) {
                        break;
                    }
                    messaggio = diz.TrMsg("Entita' selezionata non valida.") + "\n" + diz.TrMsg("Seleziona PROGETTO") + "\n";
                } else if (tipoRappresentato == (int)CAMPIMANUFATTO.TERRENO) {
                    esito = manufattoCorrente.setTerreno(id, cartiglio);
                    if (esito != 0) {
                        break;
                    }
                    messaggio = diz.TrMsg("Entita' selezionata non valida.") + "\n" + diz.TrMsg("Seleziona TERRENO") + "\n";
                } else {
                    break;
                }
                // In ogni caso il dictionaryArgs.Dato.stringa deve aggiornarsi anche in caso di errore di selezione
            }

            // Accepting a polyline refreshes the current grid row and forces the dictionary cell
            // to update. Otherwise the edit is cancelled.
            if (esito != 0) {
                listaManufatti.updateCurrentRecord();
                dictionaryArgs.ForceUpdate = true;
            } else {
                dictionaryArgs.Cancel = true;
            }
            #endregion

            Visible = true;
            CommonUtils._EnableMainWindow(false);
        }

        void setUpCopiaComponenti(IGroup componenti, out IGroup copiaComponenti, out IPolilinea polilineaProgetto, out IPolilinea polilineaTerreno)
        {
            #region IMPORTANTE, non basta il setDato tra due oggetti differenti, bisogna instanziare gli oggetti
            // The copy is allocated with the source group's own instance type, so the component
            // dialog gets an object of the same kind.
            int cdInterfaceTypes = (componenti as ICDObjectMgd).getCDIstanceType();
            copiaComponenti = CDManufattoFactory.allocaICDObject(cdInterfaceTypes) as IGroup;
            copiaComponenti.CDObjectFactory = factory;
            #endregion

            DatoMgd datoPolilineaProgetto = new DatoMgd();
            // The profile and terrain polylines are read from the current manufatto. They may be
            // null if none has been selected yet, because of the as casts.
            manufattoCorrente.getDato((int)CAMPIMANUFATTO.PROFILO_OBJECT, datoPolilineaProgetto);
            polilineaProgetto = datoPolilineaProgetto.cdObj as IPolilinea;

            DatoMgd datoPolilineaTerreno = new DatoMgd();
            manufattoCorrente.getDato((int)CAMPIMANUFATTO.TERRENO_OBJECT, datoPolilineaTerreno);
            polilineaTerreno = datoPolilineaTerreno.cdObj as IPolilinea;

            // Fills the new group with copies of the references in the original group.
            CDManufattiUtils.copiaGruppoRiferimenti(componenti, copiaComponenti);
        }

        /// <summary>
        /// The grid's Add event and the Nuovo button both lead here. The chosen manufatto is
        /// appended at the end of the list.
        /// </summary>
        private void listaManufatti_CDGridControlCustomizedAdd(object sender, EventArgs e)
        {
            SelezioneManufattoForm scelta = new SelezioneManufattoForm(prodotto, cdpath, language, diz);
            if (scelta.ShowDialog() == DialogResult.OK) {
                IDatiRecord record = null;
                aggiungiNuovo(scelta.Manufatto, record, false);
            }
        }

        /// <summary>
        /// Inserts the chosen manufatto before the current grid record instead of appending it.
        /// </summary>
        private void listaManufatti_CDGridControlCustomizedInsert(object sender, EventArgs e)
        {
            SelezioneManufattoForm scelta = new SelezioneManufattoForm(prodotto, cdpath, language, diz);
            if (scelta.ShowDialog() == DialogResult.OK) {
                textBox1.Clear();
                textBox1.BackColor = SystemColors.Control;
                System.Windows.Forms.Application.DoEvents();
                // Questa parte di codice serve a non ordinare i manufatti durante l'inserimento
                gruppoManufatti.setOrdinato(-1, sensoOrdinamento);

                // The current record becomes the beforeThis argument, so the new row takes the
                // place of the selected one.
                aggiungiNuovo(scelta.Manufatto,listaManufatti.CurrentRecord, false);
            }
        }

        /// <summary>
        /// Like the Add handler, but it also clears old messages before appending.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            SelezioneManufattoForm scelta = new SelezioneManufattoForm(prodotto, cdpath, language, diz);
            if (scelta.ShowDialog() == DialogResult.OK) {
                textBox1.Clear();
                textBox1.BackColor = SystemColors.Control;
                System.Windows.Forms.Application.DoEvents();
                aggiungiNuovo(scelta.Manufatto, null, false);
            }
        }

        /// <summary>
        /// When the last row is deleted, the grid is swapped back for the centered "no manufatti"
        /// label and the dictionary is emptied. Saving and "Ridisegna tutto" are then disabled.
        /// </summary>
        private void listaManufatti_CDGridControlRowDeleted(object sender, EventArgs e)
        {
            if (listaManufatti.DataGridView1.RowCount == 0) {
                if (panel2.Contains(listaManufatti)) {
                    panel2.BorderStyle = BorderStyle.FixedSingle;
                    panel2.BackColor = SystemColors.Window;
                    panel2.Controls.Remove(listaManufatti);
                    panel2.Controls.Add(label1);
                    centraLabelInPanel(label1, panel2);
                }
                // Svuotamento del dictionary considerando il DBDataDictionary
                datiManufatto.setDictionaryData(null, (int)CDDictionaryControl.DictionaryType.DBDataDictionary);

                // With no rows there is nothing to redraw or save, and RowsAdded re-enables Salva
                // when a row comes back.
                checkBox_RidisegnaTutto.Enabled = false;
                buttonSalva.Enabled = false;
            }
        }

        /// <summary>
        /// Reads the CANCELLABILE flag of the manufatto in the row being deleted and passes it back
        /// to the grid through e.Dato.
        /// </summary>
        private void listaManufatti_CDGridControlUserDeletingRow(object sender, DatiTableEventArgs e)
        {
            ICDObjectMgd objMgd = (e.Record as IGroupMember).getContenuto();
            DatoMgd datoBoolean = new DatoMgd();
            objMgd.getDato((int)CAMPIMANUFATTO.CANCELLABILE, datoBoolean);
            e.Dato.booleano = datoBoolean.booleano;

            // A manufatto whose flag is false is queued in manufattiInCancellazione.
            // buttonOK_Click calls cancellaDaDisegno on each queued manufatto.
            if (!datoBoolean.booleano) {
                manufattiInCancellazione.addRiferimento(objMgd, null);
            }
        }

        private void CDManufattiApp_Form_Load(object sender, EventArgs e)
        {
            // A minimum scroll size of 70 pixels in height gives the dictionary panel a vertical
            // scroll bar when it is shorter than that.
            splitContainer2.Panel2.AutoScrollMinSize = new System.Drawing.Size(0, 70);

            // Tooltips are set here, with translated text, rather than in the designer.
            toolTip1.SetToolTip(buttonNew, diz.TrMsg("Crea nuovo manufatto"));
            toolTip1.SetToolTip(buttonSalva, diz.TrMsg("Salva selezionati su file"));
            toolTip1.SetToolTip(buttonCarica, diz.TrMsg("Carica da file"));
        }

        /// <summary>
        /// Questo evento viene attivato nei caso di ordinamento e di eliminazione di una riga ed e' posto prima di "listaManufatti_CDGridControlCurrentRowChanged"; non usare comunque "listaManufatti_CDGridControlCurrentRowChanged", che e' collegato tra l'altro ad altri metodi.
        /// </summary>
        private void gruppoManufatti_RecordChanged(object sender, DatiTableEventArgs e)
        {
            // The current record changed because of sorting or deletion, so old messages are
            // cleared and the dictionary reloads for the record now current.
            textBox1.Clear();
            textBox1.BackColor = SystemColors.Control;
            System.Windows.Forms.Application.DoEvents();

            datiManufatto.aggiorna();
        }

        /// <summary>
        /// Each row change makes that row's manufatto current, attaches DatoChanged to it, and
        /// rebinds the dictionary control to it.
        /// </summary>
        private void listaManufatti_CDGridControlCurrentRowChanged(object sender, DatiTableEventArgs e)
        {
            IGroupMember gmember = e.Record as IGroupMember;
            manufattoCorrente = gmember.getContenuto() as ICDManufatto;
            (manufattoCorrente as ICDObjectMgd).DatoChanged += this.manufattoCorrente_DatoChanged;
            datiManufatto.setDictionaryData(manufattoCorrente as IDatiDictionary, (int)CDDictionaryControl.DictionaryType.DBDataDictionary);
        }

        /// <summary>
        /// Il DialogResult OK viene restituito solo se vengono soddisfatte tutte le condizioni, in caso contrario la finestra resta aperta.
        /// 
        /// Se l'utente clicca su OK con dati non validi riceve in risposta la convalida del manufatto.
        /// Le informazioni della convalida sono scritte in una text box.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Si deve fare sempre la selezione sul dg, se non parte del codice non funziona
            int rigaCorrente = 0;
            // CurrentRow is only read when rows exist, so with an empty grid the row index stays
            // 0.
            if (listaManufatti.DataGridView1.RowCount != 0) {
                rigaCorrente = listaManufatti.DataGridView1.CurrentRow.Index;
            }

            // Counts rows that are valid: unmodified ones count as 1, and modified ones add what
            // valida() returns.
            int elemValidi = 0;
            textBox1.Clear();
            textBox1.BackColor = SystemColors.Control;

            #region VALIDAZIONE
            ICDManufatto manufattoCorrente;
            foreach (DataGridViewRow riga in listaManufatti.DataGridView1.Rows) {
                // Each row's manufatto is taken from the group member stored in its "record"
                // column.
                manufattoCorrente = (listaManufatti.DataGridView1["record", riga.Index].Value as IGroupMember).getContenuto() as ICDManufatto;

                // Se una riga nel datagridview non e' stata modificata allora e' gia' valida
                if (manufattoCorrente.isModificato() == 0) {
                    ++elemValidi;
                    continue;
                }

                // La convalida di ICDManufatto prevede il controllo di tutti i campi del manufatto
                int isValido = manufattoCorrente.valida();
                // Example: 3 rows, one unmodified, two modified with valida() returning 1 and 0,
                // give elemValidi = 2. Since 2 is less than 3, the form stays open.
                elemValidi += isValido;

                // Each failed row adds one line with its name, the "NON VALIDO"/"NON VALIDA"
                // wording and its initial progressive. The box switches to the Window color to
                // stand out.
                if (isValido == 0) {
                    textBox1.BackColor = SystemColors.Window;
                    // Messaggio per l'utente
                    StringBuilder strb = new StringBuilder();

                    DatoMgd dato = new DatoMgd();
                    manufattoCorrente.getDato((int)GISGenericType.CDGIS_CDNOME, dato);
                    int cdInterfaceTypes = (manufattoCorrente as ICDObjectMgd).getCDIstanceType();
                    string sessoManufWithPrep = "";
                    if (cdInterfaceTypes == TIPO_MANUFATTO_FEMMINILE_1 ||
                        cdInterfaceTypes == TIPO_MANUFATTO_FEMMINILE_2 ||
                        cdInterfaceTypes == TIPO_MANUFATTO_FEMMINILE_3) {
                        sessoManufWithPrep = diz.TrMsg("NON VALIDA");
                    } else {
                        sessoManufWithPrep = diz.TrMsg("NON VALIDO");
                    }
                    strb.Append("> " + dato.stringa);
                    strb.Append(" " + sessoManufWithPrep + " " + diz.TrMsg("alla progressiva") + " ");

                    // The same DatoMgd is reused: after the name, it is filled again with the
                    // initial progressive.
                    manufattoCorrente.getDato((int)GISGenericType.CDGIS_PROGINIZIALE, dato);
                    strb.Append(dato.reale.ToString());
                    textBox1.AppendText(strb.ToString() + "\r\n");
                }
            }

            // Se ci sono righe non valide non va nulla in disegno e la finestra resta aperta
            if (elemValidi < listaManufatti.DataGridView1.RowCount) {
                listaManufatti.aggiornaRighe(true, rigaCorrente);  // Aggiorna la selezione precedente
                // Setting None on a modal form cancels the close that this click would otherwise
                // cause, so the user can fix the rows that are listed.
                DialogResult = DialogResult.None;
                return;
            }

            // OK is set before drawing and is set back to None below if any drawing fails. Either
            // way, the queued erasures run in between.
            DialogResult = DialogResult.OK;
            #endregion

            #region SCRITTURA
            textBox1.Clear();
            textBox1.BackColor = SystemColors.Control;

            int nErrori = 0;
            int nVolteDisegna = 0;
            // Walks the grid's data table, which follows the group's current order, instead of the
            // visible rows.
            foreach (object cdObject in listaManufatti.DataTable as System.Collections.IEnumerable) {
                ICDManufatto cdmanu = (cdObject as IGroupMember).getContenuto() as ICDManufatto;
                // Only modified manufatti are drawn unless "Ridisegna tutto" is checked, and then
                // every one is redrawn.
                if (ridisegnaTutto || cdmanu.isModificato() == 1) {
                    // A result of 0 from disegna() counts as a failure and adds one message line
                    // with the name and initial progressive.
                    if (cdmanu.disegna() == 0) {
                        ++nErrori;
                        textBox1.BackColor = SystemColors.Window;
                        // Messaggio per l'utente
                        StringBuilder strb = new StringBuilder();
                        DatoMgd dato = new DatoMgd();
                        cdmanu.getDato((int)GISGenericType.CDGIS_CDNOME, dato);
                        strb.Append("> " + diz.TrMsg("Impossibile disegnare") + " " + dato.stringa);
                        strb.Append(" " + diz.TrMsg("alla progressiva") + " ");

                        cdmanu.getDato((int)GISGenericType.CDGIS_PROGINIZIALE, dato);
                        strb.Append(dato.reale.ToString());
                        textBox1.AppendText(strb.ToString() + "\n");
                        // The message font is set again on each failure. It is the same bold
                        // 8-point font the designer gives the box.
                        textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    } else {
                        ++nVolteDisegna;
                    }
                }
            }

            // Every manufatto queued when a row was deleted is erased from the drawing after the
            // others have been drawn.
            foreach (object cdObject in manufattiInCancellazione) {
                ICDManufatto cdmanu = (cdObject as IGroupMember).getContenuto() as ICDManufatto;
                cdmanu.cancellaDaDisegno();
            }

            // Any failed drawing keeps the form open so the listed errors can be read.
            if (nErrori > 0) {
                DialogResult = DialogResult.None;
            }
            #endregion
        }

        /// <summary>
        /// Se non viene passato il beforeThis fa l'aggiunta come ultimo elemento.
        /// </summary>
        private void aggiungiNuovo(ICDManufatto nuovoManufatto, IDatiRecord beforeThis, bool caricato)
        {
            // The row-change handler is detached while the record is added and the grid refreshed,
            // and reattached before the new record is selected. This way only the explicit
            // selection below sets the current manufatto.
            listaManufatti.CDGridControlCurrentRowChanged -= listaManufatti_CDGridControlCurrentRowChanged;
            #region CREAZIONE RECORD
            // The new reference goes before beforeThis, or at the end when it is null. Its
            // position also depends on the sort rule the group holds at that moment.
            IDatiRecord record = gruppoManufatti.addRiferimento(nuovoManufatto as ICDObjectMgd, beforeThis);
            #endregion
            #region INIZIALIZZAZIONE
            nuovoManufatto.setCartiglio(cartiglio);
            // A manufatto loaded from file keeps its own progressives. A new one is given the
            // whole cartiglio range, final first and then initial.
            if (!caricato) {
                DatoMgd dato = new DatoMgd();

                dato.tipo = (int)GISGenericType.CDGIS_PROGFINALE;
                dato.reale = progressivaFinaleCartiglio;
                (nuovoManufatto as ICDObjectMgd).setDato(dato);

                dato.tipo = (int)GISGenericType.CDGIS_PROGINIZIALE;
                dato.reale = progressivaInizialeCartiglio;
                (nuovoManufatto as ICDObjectMgd).setDato(dato);
            }
            #endregion

            // An empty grid needs a full refresh to build its columns. That refresh can also
            // restore the built-in new row, so it is turned off again and the columns are widened.
            if (listaManufatti.DataGridView1.RowCount == 0) {   // Vuol dire che la tabella e' vuota
                listaManufatti.aggiorna();                              // Aggiorna tutta la tabella
                listaManufatti.DataGridView1.AllowUserToAddRows = false;
                CommonUtils.espandiColonne_CDGridControl(listaManufatti);
            } else {
                // With rows already present, a light refresh from row 0 is enough.
                listaManufatti.aggiornaRighe(false, 0);                 // Aggiorna solo la selezione precedente
            }
            listaManufatti.CDGridControlCurrentRowChanged += listaManufatti_CDGridControlCurrentRowChanged;

            // The first addition to an empty list swaps the label for the grid, as the constructor
            // does.
            if (listaManufatti.ArrayRows.Count > 0) {
                if (!panel2.Contains(listaManufatti)) {
                    panel2.BorderStyle = BorderStyle.None;
                    panel2.BackColor = SystemColors.Control;
                    panel2.Controls.Remove(label1);
                    panel2.Controls.Add(listaManufatti);
                }
                checkBox_RidisegnaTutto.Enabled = true;
            }

            #region AGGIORNAMENTO OGGETTO CORRENTE
            // Selects the new record in the grid. If no object comes back, manufattoCorrente keeps
            // its previous value.
            ICDObjectMgd objMgd = CommonUtils.reimpostaObjCorrente(listaManufatti, record as ICDObjectMgd);
            if (objMgd != null) {
                manufattoCorrente = (objMgd as IGroupMember).getContenuto() as ICDManufatto;
            }
            #endregion
            #region AGGIORNAMENTO DIZIONARIO
            (manufattoCorrente as ICDObjectMgd).DatoChanged += this.manufattoCorrente_DatoChanged;
            // The dictionary is bound to whatever manufattoCorrente now holds, with DatoChanged
            // attached just before.
            datiManufatto.setDictionaryData(manufattoCorrente as IDatiDictionary, (int)CDDictionaryControl.DictionaryType.DBDataDictionary);
            #endregion
        }

        /// <summary>
        /// Frees every member's content and then the group itself. A null group is ignored.
        /// </summary>
        void liberaGruppoManufatti(IGroup gruppo)
        {
            if (gruppo != null) {
                foreach (IGroupMember membro in gruppo) {
                    CDManufattoFactory.libera(membro.getContenuto());
                }
                (gruppo as ICDObjectMgd).liberaPtr();
            }
        }

        /// <summary>
        /// E' stato chiuso il form con X (sx in alto), oppure premendo "ESC" etc.
        /// </summary>
        private void CDManufattiApp_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            #region CHIUSURA
            // Runs on every close, including after OK, so the groups and the cartiglio cannot be
            // reused by a later instance. Anything the caller needs must be drawn before this
            // point.
            liberaGruppoManufatti(gruppoManufatti);
            liberaGruppoManufatti(manufattiInCancellazione);
            if (cartiglio != null) {
                cartiglio.liberaPtr();
            }
            #endregion
        }

        private void checkBox_RidisegnaTutto_CheckedChanged(object sender, EventArgs e)
        {
            // XOR with true flips the flag, so it follows the check box only as long as each
            // CheckedChanged flips it exactly once.
            ridisegnaTutto = ridisegnaTutto ^ true;
        }

        private void button_ValidaCorrente_Click(object sender, EventArgs e)
        {
        }

        private void button_validaTUTTI_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Centers the label only while it is a child of the panel. The integer division runs
        /// before the rounding: with a panel of 386×355 and a label of 208×17, the label goes to
        /// (89, 169).
        /// </summary>
        void centraLabelInPanel(Label label, Panel panel)
        {
            if (panel != label.Parent) {
                return;
            }
            int xPunto = panel.Size.Width - label.Size.Width;
            xPunto = (int)Math.Round((decimal)(xPunto / 2), MidpointRounding.AwayFromZero);
            int yPunto = panel.Size.Height - label.Size.Height;
            yPunto = (int)Math.Round((decimal)(yPunto / 2), MidpointRounding.AwayFromZero);
            label.Location = new Point(xPunto, yPunto);
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // The help file is looked for in a Help subfolder of cdpath.
            string helpFileName = cdpath + "Help\\CDHelp.chm";
            // Nel file CDHelp.chm si usano i caratteri speciali come un qualsiasi file HTML, ad es. "&egrave;", trasformati in é
            Help.ShowHelp(this, helpFileName, diz.TrMsg("Comando_Disegno_Manufatti_cdmanuf_.htm"));
        }

        /// <summary>
        /// Questo pezzo di codice fa l'ordinamento forzato della tabella.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Forces a descending sort by initial progressive, whatever sensoOrdinamento holds,
            // and refreshes the rows from index 0.
            gruppoManufatti.setOrdinato((int)GISGenericType.CDGIS_PROGINIZIALE, ORDINAMENTO.DOWN);
            listaManufatti.aggiornaRighe(false, 0);
        }

        /// <summary>
        /// Re-sorts by initial progressive in the chosen direction, then selects the record that
        /// was current before, so both the grid selection and the current manufatto stay on it.
        /// </summary>
        private void buttonOrdina_Click(object sender, EventArgs e)
        {
            // Selezione del record corrente, utile per la selezione della GridView e il reset dell'oggetto manufatto corrente
            IDatiRecord currentRecord = listaManufatti.CurrentRecord;

            gruppoManufatti.setOrdinato((int)GISGenericType.CDGIS_PROGINIZIALE, sensoOrdinamento);
            listaManufatti.aggiornaRighe(false, 0);

            // Selezione della GridView
            CommonUtils.reimpostaObjCorrente(listaManufatti, currentRecord as ICDObjectMgd);
        }

        private void checkBox_ORDINAMENTO_CheckedChanged(object sender, EventArgs e)
        {
            // Checked means ascending (UP) and unchecked means descending (DOWN). The designer
            // starts the box checked, which matches the field's initial UP.
            if (checkBox_ORDINAMENTO.Checked) {
                sensoOrdinamento = ORDINAMENTO.UP;
            } else {
                sensoOrdinamento = ORDINAMENTO.DOWN;
            }
        }

        /// <summary>
        /// Questo evento salva l'insieme dei manufatti correntemente selezionati.
        /// </summary>
        private void buttonSalva_Click(object sender, EventArgs e)
        {
            // Gestione della selezione
            List<DataGridViewRow> listaDataGridViewRows = new List<DataGridViewRow>();
            // Only the selected rows are saved. With no selection, a message is shown and no file
            // dialog opens.
            CommonUtils.getSelectedRows(listaManufatti.DataGridView1, ref listaDataGridViewRows);
            if (listaDataGridViewRows.Count == 0) {
                MessageBox.Show(diz.TrMsg("Selezione non valida."), prodotto);
                return;
            }

            DialogResult result = saveFileDialog1.ShowDialog();
            if (result == DialogResult.OK) {
                string path = saveFileDialog1.FileName;

                IList<ICDManufatto> manufattiDaSalvare = new List<ICDManufatto>();
                foreach (DataGridViewRow row in listaDataGridViewRows) {
                    // Each selected row is mapped to its manufatto through the group member in the
                    // "record" column.
                    ICDManufatto manufattoCurrentRow = (listaManufatti.DataGridView1["record", row.Index].Value as IGroupMember).getContenuto() as ICDManufatto;
                    manufattiDaSalvare.Add(manufattoCurrentRow);
                }
                // Saves the chosen manufatti to the path picked in the dialog, an XML file by its
                // filter.
                CDManufattiUtils.salvaSuFile(manufattiDaSalvare, path);
            }
        }

        /// <summary>
        /// Questo evento carica un insieme di manufatti da file.
        /// </summary>
        private void buttonCarica_Click(object sender, EventArgs e)
        {
            DialogResult result = openFileDialogCaricaManufatto.ShowDialog();
            if (result == DialogResult.OK) {
                // This local variable hides the field. The group's current direction is kept, with
                // UP used when it is UNDEFINED.
                ORDINAMENTO sensoOrdinamento = gruppoManufatti.getSensoOrdinamento();
                if (sensoOrdinamento == ORDINAMENTO.UNDEFINED) {
                    sensoOrdinamento = ORDINAMENTO.UP;
                }
                // Sorting by initial progressive is restored before loading, in case an Insert had
                // turned it off by passing -1.
                gruppoManufatti.setOrdinato((int)GISGenericType.CDGIS_PROGINIZIALE, sensoOrdinamento);

                IList<ICDManufatto> manufattiCaricati = CDManufattiUtils.caricaDaFile(openFileDialogCaricaManufatto.FileName);
                foreach (ICDManufatto manufattoCaricato in manufattiCaricati) {
                    IDatiRecord record = null;
                    // Loaded manufatti are added with caricato set to true, so aggiungiNuovo does
                    // not overwrite their progressives with the cartiglio range.
                    aggiungiNuovo(manufattoCaricato, record, true);
                }
            }
        }

        private void buttonVerifica_Click(object sender, EventArgs e)
        {

        }
    }
}
