/*
 * Collects or edits the data of two network junctions, IN and OUT, and of the link between them,
 * working directly on the CdJunction and CdLink objects passed in. The constructor stores those
 * objects and wires the handlers. Init then lays out the form according to which nodes already
 * have a BlkID and whether it is editing, fills the controls and captures the default junction
 * definition for each selected block. Changing a block or type combo updates IN or OUT at once.
 * Closing with OK runs SetData and asks the net to add or update elements; any other result resets
 * the junction types to their starting values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using System.Globalization;
using System.Drawing;
using System.Data;
using System.IO;

namespace Quatania.PaletteNets
{
    public partial class FormAddElements : Form
    {
		
		#region dichiarazioni variabili
		
        readonly TranslationManager diz;
        /// <summary>
        /// Supplies the per-network-type settings, junction and fitting definitions, line types and
        /// the decimal count used throughout the form.
        /// </summary>
        readonly CdNetManager netman;
        readonly CdNet net;
        /// <summary>
        /// The references are readonly but the objects are not: the combo handlers and SetData
        /// write into them, so the caller sees those changes.
        /// </summary>
        readonly CdJunction IN;
        readonly CdJunction OUT;
        /// <summary>
        /// Not readonly because Init replaces a null link with a new CdLink when a single new node
        /// is being added.
        /// </summary>
        CdLink LINK;
        readonly bool isEdit;
        /// <summary>
        /// The text boxes are formatted with this culture in Init and parsed with it in
        /// TextBoxValidating and SetData, so the three must agree; the decimal separator is always
        /// a dot, e.g. "12.50", whatever the system locale.
        /// </summary>
        private CultureInfo ci = new CultureInfo("en-US"); // Per i valori numerici
        /// <summary>
        /// Built in Init as "N" plus NumDec; with NumDec 2, 1234.5 shows as "1,234.50", which is
        /// why parsing allows thousands separators.
        /// </summary>
        private string decMask = "";
        private NetSettings ns;
        /// <summary>
        /// Set to true only in Init, when neither node has a BlkID and no link was given, and
        /// passed on to AddElement.
        /// </summary>
        private bool NodeAdding;
        private ToolTip tt = new ToolTip();
        /// <summary>
        /// When not null at SetData time, its properties are copied onto IN after the form values.
        /// It is cleared when the IN properties dialog closes with OK, so that the user's edits are
        /// not overwritten.
        /// </summary>
        private CdJunction IN_default;
        private CdJunction OUT_default;
        /// <summary>
        /// Captured as int at the end of Init and cast back in FormClosing when the dialog is not
        /// confirmed.
        /// </summary>
        private int startINtipo;
        private int startOUTtipo;

        #endregion

        #region colori sfondo maschera
        /// <summary>
        /// Applied to every control by setControl after Init has run.
        /// </summary>
        System.Drawing.Color bg = CDPaletteCommand.BgColor3;
        System.Drawing.Color fg = Color.Black;
        #endregion
		
		#region Inizializzazione
        /// <summary>
        /// Handlers are attached before Init so that the selections Init makes, such as setting
        /// cb_tipoIN.SelectedIndex, run cb_tipo_SelectedIndexChanged and update the junctions.
        /// </summary>
        public FormAddElements(TranslationManager _diz, CdNet _net, CdNetManager _netman, CdJunction _IN, CdJunction _OUT, CdLink _LINK, bool _isEdit = false)
        {
            InitializeComponent();

            // Imposta il colore degli sfondi della maschera
            b_ok.BackColor= b_cancel.BackColor =  CDPaletteCommand.BtColor;

            diz = _diz;
            net = _net;
            netman = _netman;
            IN = _IN;
            OUT = _OUT;
            LINK = _LINK;
            isEdit = _isEdit;
            

            // Eventi
            FormClosing += FormAddElements_FormClosing;
            tb_H_IN.Validating += TextBoxValidating;
            tb_H_OUT.Validating += TextBoxValidating;
            tb_nome_IN.Validating += TextBoxValidating;
            tb_nome_OUT.Validating += TextBoxValidating;
            tb_offset_IN.Validating += TextBoxValidating;
            tb_offset_OUT.Validating += TextBoxValidating;
            tb_Q_IN.Validating += TextBoxValidating;
            tb_Q_OUT.Validating += TextBoxValidating;
            b_prop_IN.Click += B_prop_IN_Click;
            b_prop_OUT.Click += B_prop_OUT_Click;
            b_prop_LINK.Click += B_prop_LINK_Click;
            cb_tipoIN.SelectedIndexChanged += cb_tipo_SelectedIndexChanged;
            cb_tipoOUT.SelectedIndexChanged += cb_tipo_SelectedIndexChanged;
            cb_blocco_IN.SelectedIndexChanged += cb_tipo_SelectedIndexChanged;
            cb_blocco_OUT.SelectedIndexChanged += cb_tipo_SelectedIndexChanged;

            Init();

            foreach (Control c in Controls)
            {
                setControl(c);
            }

            // Runs last, so it covers the designer texts as well as those Init has set.
            TranslateForm.Translate(this.Controls, diz);
        }
        #endregion

        /// <summary>
        /// One handler for the two type combos and the two block combos, told apart by sender.
        /// Index 0 of a type combo means manhole and index 1 means fitting. A fitting is accepted
        /// only when the net type has fitting definitions.
        /// </summary>
        private void cb_tipo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender == cb_tipoIN)
            {
                if (cb_tipoIN.SelectedIndex == 0) // Pozzetto
                {
                    // Offsets can be edited only for manholes; for a fitting the box is disabled,
                    // but SetData still reads its value.
                    tb_offset_IN.Enabled = true;
                    IN.Tipo = CdJunction.JUNCTION_TYPE.MANHOLE;
                }
                else // Raccordo
                {
                    if (netman.NetFittings.ContainsKey(net.Tipo))
                    {
                        tb_offset_IN.Enabled = false;
                        IN.Tipo = CdJunction.JUNCTION_TYPE.FITTING;
                    }
                    else
                    {
                        // Resetting the index re-enters this handler with index 0, which
                        // re-enables the offset and sets MANHOLE before the message appears.
                        cb_tipoIN.SelectedIndex = 0;
                        MessageBox.Show(diz.TrMsg("La rete non contiene nessuna definizione di raccordi!"), "CIVIL Design");
                    }
                }
            }
            else if (sender == cb_tipoOUT)
            {
                if (cb_tipoOUT.SelectedIndex == 0) // Pozzetto
                {
                    tb_offset_OUT.Enabled = true;
                    OUT.Tipo = CdJunction.JUNCTION_TYPE.MANHOLE;
                }
                else
                { // Raccordo
                    if (netman.NetFittings.ContainsKey(net.Tipo))
                    {
                        tb_offset_OUT.Enabled = false;
                        OUT.Tipo = CdJunction.JUNCTION_TYPE.FITTING;
                    }
                    else
                    {
                        cb_tipoOUT.SelectedIndex = 0;
                        MessageBox.Show(diz.TrMsg("La rete non contiene nessuna definizione di raccordi!"), "CIVIL Design");
                    }
                }
            }
            else if (sender == cb_blocco_IN)
            {
                // This matches the definition whose lowercased block path ends with the shown name
                // plus ".dwg". For example, "...\pz100.dwg" matches "pz100". When the network type
                // has no junction definitions or no definition matches, IN is left unchanged.
                CdJunction IN_default = netman.NetJunctions.ContainsKey(net.Tipo) ? netman.NetJunctions[net.Tipo].FirstOrDefault(t => t.Blocco.ToLower().EndsWith(cb_blocco_IN.Text + ".dwg")) : null;
                // The type combo gets its two items only partway through Init, so a call made
                // earlier skips the type selection. Setting SelectedIndex here re-enters the
                // handler, which still checks for fitting definitions.
                if (IN_default != null && cb_tipoIN.Items.Count == 2)
                    cb_tipoIN.SelectedIndex = IN_default.Tipo == CdJunction.JUNCTION_TYPE.MANHOLE ? 0 : 1;

                // IN takes the definition's properties right away, not only when the form is
                // confirmed.
                if (IN_default != null)
                    IN.CopyProperties(IN_default);

                // The local shadows the field, hence this. In edit mode the field keeps the null
                // left by Init, so SetData does not overwrite the node's edited properties.
                if (!isEdit)
                    this.IN_default = IN_default;
            }
            else if (sender == cb_blocco_OUT)
            {
                // Until the two type items exist, or when the network type has no junction
                // definitions, neither the type nor the properties of OUT are touched.
                if (cb_tipoOUT.Items.Count == 2 && netman.NetJunctions.ContainsKey(net.Tipo))
                {
                    // Same lookup as for IN: the lowercased path must end with the shown name plus
                    // ".dwg".
                    CdJunction OUT_default = netman.NetJunctions[net.Tipo].FirstOrDefault(t => t.Blocco.ToLower().EndsWith(cb_blocco_OUT.Text + ".dwg"));
                    if (OUT_default != null)
                        cb_tipoOUT.SelectedIndex = OUT_default.Tipo == CdJunction.JUNCTION_TYPE.MANHOLE ? 0 : 1;

                    if (OUT_default != null)
                        OUT.CopyProperties(OUT_default);

                    if (!isEdit)
                        this.OUT_default = OUT_default;
                }
            }
        }

        #region Eventi listview

        /// <summary>
        /// Opens the property dialog for the link only, with no junction, placed from the button's
        /// location converted to screen coordinates and shifted right by the button's width.
        /// </summary>
        private void B_prop_LINK_Click(object sender, EventArgs e)
        {
            FormElementProperties f = new FormElementProperties(diz, null, LINK, netman, net.Tipo);
            Point p = Location;
            p = PointToScreen(b_prop_LINK.Location);
            p.X = p.X + b_prop_LINK.Width;
            f.Location = p;
            f.ShowDialog();
        }

        private void B_prop_IN_Click(object sender, EventArgs e)
        {
            FormElementProperties f = new FormElementProperties(diz, IN, null, netman, net.Tipo);
            Point p = Location;
            p = PointToScreen(b_prop_IN.Location);
            p.X = p.X + b_prop_IN.Width;
            f.Location = p;
            // Confirmed manual edits win: without this reset, SetData would copy the block
            // definition over them.
            if (f.ShowDialog() == DialogResult.OK)
                IN_default = null;
        }

        private void B_prop_OUT_Click(object sender, EventArgs e)
        {
            FormElementProperties f = new FormElementProperties(diz, OUT, null, netman, net.Tipo);
            Point p = Location;
            p = PointToScreen(b_prop_OUT.Location);
            p.X = p.X + b_prop_OUT.Width;
            f.Location = p;
            // Same reason as for IN: confirmed edits must not be overwritten by OUT_default in
            // SetData.
            if (f.ShowDialog() == DialogResult.OK)
                OUT_default = null;
        }

        #endregion

        /// <summary>
        /// Recurses depth-first, so controls nested in split containers and group boxes are reached
        /// too.
        /// </summary>
        private void setControl(Control c)
        {
            c.BackColor = this.bg;
            c.ForeColor = this.fg;
            if (c is System.Windows.Forms.ComboBox)
            {
                (c as System.Windows.Forms.ComboBox).FlatStyle = FlatStyle.Flat; // Per avere il pulsante a tendina schiacciato
            }
            foreach (Control cc in c.Controls)
            {
                setControl(cc);
            }
        }

        /// <summary>
        /// Handles the name boxes and the numeric boxes. In the result code, 1 means accepted; 0
        /// and -1 are read as an empty or a duplicate name, as the messages below show. Setting
        /// e.Cancel keeps the focus in the box.
        /// </summary>
        private void TextBoxValidating(object sender, CancelEventArgs e)
        {
            TextBox tb = sender as TextBox;

            int esito = 1;

            if (tb == tb_nome_IN || tb == tb_nome_OUT)
            {
                if (tb == tb_nome_IN && IN.BlkID != null)
                    esito = 1; // Se il nodo è esistente (bloccato), non va controllato
                else if (tb == tb_nome_OUT && OUT.BlkID != null)
                    esito = 1; // Se il nodo è esistente (bloccato), non va controllato
                else
                {
                    // In edit mode, a name equal to IN.Nome is accepted, so an unchanged name is
                    // not reported as a duplicate of itself.
                    esito = net.ControllaNomeNodo(tb.Text);
                    if (isEdit == true)
                    {
                        if (tb.Text == IN.Nome)
                            esito = 1;
                    }
                }
            }
            else
            {
                double x = 0;
                // Numbers must parse under en-US and be zero or more: "1,234.50" and "0" pass,
                // while "-1" and "abc" are rejected.
                if (double.TryParse(tb.Text, NumberStyles.Float | NumberStyles.AllowThousands, ci, out x) == false || x < 0)
                {
                    tt.Show(diz.TrMsg("Valore non valido!"), tb, 2000);
                    e.Cancel = true;
                }
            }

            if (esito == 0)
            {
                tt.Show(diz.TrMsg("Inserire un nome!"), tb, 2000);
                e.Cancel = true;
            }
            else if (esito == -1)
            {
                tt.Show(diz.TrMsg("Nome già esistente!\nInserire un'altro nome."), tb, 2000);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// SetData runs first so that IN, OUT and LINK hold the form values before they are added
        /// or updated.
        /// </summary>
        private void FormAddElements_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                SetData();

                if (isEdit == false)
                {
                    // Aggiungo
                    if (net.AddElement(IN, OUT, LINK, ns, NodeAdding, netman.Settings.NumDec) == 0)
                        MessageBox.Show(diz.TrMsg("Problemi durante il disegno degli elementi!"), "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // Modifico
                    if (IN.BlkID != null) // Caso di modifica di un'elemento esistente
                    {
                        // IN.Blocco was just taken from the block combo by SetData. It is empty
                        // when nothing is selected, for example when the net type has no junction
                        // definitions and the combo stays empty. Cancelling the close keeps the
                        // dialog open.
                        if (IN.Blocco == "")
                        {
                            MessageBox.Show(diz.TrMsg("Blocco non definito!"), "CIVIL Design");
                            e.Cancel = true;
                            return;
                        }

                        // Se il blocco è stato cambiato, devo cancellare il blocco vecchio
                        if (prevBlock == IN.Blocco)
                            net.UpdateJunction(IN, false, ns, netman.Settings.NumDec);
                        else
                            net.UpdateJunction(IN, true, ns, netman.Settings.NumDec);
                    }
                    else
                        net.UpdateLink(LINK, ns, netman.Settings.NumDec);
                }
            }
            else
            {
                // Undoes the type changes the type combos made directly on the junctions.
                IN.Tipo = (CdJunction.JUNCTION_TYPE)startINtipo;
                OUT.Tipo = (CdJunction.JUNCTION_TYPE)startOUTtipo;
            }
        }

        /// <summary>
        /// Holds the block of IN when Init enters single-junction mode, whether adding or editing;
        /// otherwise it stays empty. FormClosing compares it with the final block to tell
        /// UpdateJunction whether the block changed.
        /// </summary>
        private string prevBlock = "";

        #region Metodi Privati

        /// <summary>
        /// Sets up the layout for each case. When adding: with both nodes existing, both node
        /// groups are locked and focus goes to the link; with one node existing, that node's group
        /// is locked; with neither existing and no link, the form shrinks to a single new node.
        /// With neither existing and a link given, the full form is shown. When editing: a junction
        /// with a BlkID shows only the IN group, and anything else shows only the link.
        /// </summary>
        private void Init()
        {
            tt.AutoPopDelay = 3000;
            tt.InitialDelay = 500;
            tt.IsBalloon = false;

            ns = netman.NetworksSettings[net.Tipo];

            decMask = "N" + netman.Settings.NumDec;

            sc_down.SplitterDistance = 135; // (Mi interessa poter fissare un'altezza sia per l'inserimento che la modifica)

            // Se sto aggiungendo nuovi elementi alla rete
            if (isEdit == false)
            {
                // Se ho selezionato 2 nodi 
                if (IN.BlkID != null && OUT.BlkID != null) // Devo visualizzare tutto (quindi non devo fare modifiche grafiche)
                {

                    // Disabilito tutti i controlli
                    foreach(Control c in gb_IN.Controls)
                    {
                        // Text boxes are made read-only rather than disabled, so they keep showing
                        // their values; labels are not touched.
                        if (c as TextBox != null)
                            (c as TextBox).ReadOnly = true;
                        else if (c as ComboBox != null || c as Button != null)
                            c.Enabled = false;
                    }

                    foreach (Control c in gb_OUT.Controls)
                    {
                        if (c as TextBox != null)
                            (c as TextBox).ReadOnly = true;
                        else if (c as ComboBox != null || c as Button != null)
                            c.Enabled = false;
                    }

                    ActiveControl = tb_offset_IN;
                }
                else if (IN.BlkID == null && OUT.BlkID != null) // Ho inserito nuovo nodo da quello vecchio
                {
                    // Disabilito tutti i controlli
                    foreach (Control c in gb_OUT.Controls)
                    {
                        if (c as TextBox != null)
                            (c as TextBox).ReadOnly = true;
                        else if (c as ComboBox != null || c as Button != null)
                            c.Enabled = false;
                    }
                    ActiveControl = tb_nome_IN;
                }
                else if (IN.BlkID != null && OUT.BlkID == null) // Ho inserito nuovo nodo da quello vecchio
                {
                    // Disabilito tutti i controlli
                    foreach (Control c in gb_IN.Controls)
                    {
                        if (c as TextBox != null)
                            (c as TextBox).ReadOnly = true;
                        else if (c as ComboBox != null || c as Button != null)
                            c.Enabled = false;
                    }
                    ActiveControl = tb_nome_OUT;
                }
                else // 2 nodi inseriti
                {
                    if (LINK == null)
                    {
                        // Ho cliccato il terzo nodo crossing
                        NodeAdding = true;
                        LINK = new CdLink();

                        Height = 200;
                        Width = 200;

                        // Hides the link group and the OUT group, leaving only the IN group for
                        // the new node.
                        sc_down.Panel1Collapsed = true;
                        sc_junc.Panel2Collapsed = true;

                        prevBlock = IN.Blocco;

                        gb_IN.Text = diz.TrMsg("Nuovo NODO");
                    }
                }
            }
            else // Se sono in modifica
            {
                if (IN.BlkID != null)
                {
                    Height = 200;
                    Width = 200;
                    sc_down.Panel1Collapsed = true;
                    sc_junc.Panel2Collapsed = true;
                    prevBlock = IN.Blocco;
                }
                else
                {
                    sc_down.SplitterDistance = 135;
                    // Hides the whole node row and keeps only the link and the buttons.
                    sc_up.Panel1Collapsed = true;
                    sc_up.Panel1MinSize = 25; // Devo rimuovere la limitazione
                    Height = 165;
                }
            }

            // Caricamento controlli
            tb_nome_IN.Text = IN.Nome;
            tb_nome_OUT.Text = OUT.Nome;

            // Le quote possono essere nel link, o numero qualsiasi o numero preciso (non può esserci)
            if (netman.Settings.TipoQuota == 0) // TubiInterno
            {
                // With TipoQuota 0 the box shows Qt, the top level of the node; otherwise it shows
                // Qf, and SetData converts that back to Qt.
                l_Q_IN.Text = "Qt [m]";
                l_Q_OUT.Text = "Qt [m]";
                tt.SetToolTip(l_Q_IN, diz.TrMsg("Quota testa nodo"));
                tt.SetToolTip(l_Q_OUT, diz.TrMsg("Quota testa nodo"));

                tb_Q_IN.Text = IN.Qt.ToString(decMask, ci);
                tb_Q_OUT.Text = OUT.Qt.ToString(decMask, ci);
            }
            else // TubiEsterno
            {
                l_Q_IN.Text = "Qf [m]";
                l_Q_OUT.Text = "Qf [m]";
                tt.SetToolTip(l_Q_IN, diz.TrMsg("Quota fondo nodo"));
                tt.SetToolTip(l_Q_OUT, diz.TrMsg("Quota fondo nodo"));

                tb_Q_IN.Text = IN.Qf.ToString(decMask, ci);
                tb_Q_OUT.Text = OUT.Qf.ToString(decMask, ci);
            }


            tb_H_IN.Text = IN.H.ToString(decMask, ci);
            tb_H_OUT.Text = OUT.H.ToString(decMask, ci);

            if (netman.NetJunctions.ContainsKey(net.Tipo) == true)
            {
                // Lists every definition's file name without its extension, e.g. "...\pz100.dwg"
                // as "pz100", in definition order; the same list goes in both block combos.
                netman.NetJunctions[net.Tipo].Select(t => t.Blocco).ToList().ForEach(t =>
                {
                    string blocco = Path.GetFileNameWithoutExtension(t);
                    cb_blocco_IN.Items.Add(blocco);
                    cb_blocco_OUT.Items.Add(blocco);
                });

                // The default block is used only when adding and only when it is listed; otherwise
                // the combo shows IN's own block, and the OUT combo is not set.
                if (cb_blocco_IN.Items.Contains(ns.DefaultBlocco) == true && isEdit == false)
                {
                    cb_blocco_IN.Text = ns.DefaultBlocco;
                    cb_blocco_OUT.Text = ns.DefaultBlocco;
                }
                else
                    cb_blocco_IN.Text = IN.Blocco;
            }

            // Tipo pozzetto o raccordi nodi
            cb_tipoIN.Items.AddRange(new string[] { diz.TrMsg("Pozzetto"), diz.TrMsg("Raccordo") });
            // SetData casts the selected index straight to JUNCTION_TYPE, so this order, manhole
            // then fitting, must match the enum's values 0 and 1.
            cb_tipoOUT.Items.AddRange(new string[] { diz.TrMsg("Pozzetto"), diz.TrMsg("Raccordo") });

            // Inizializzazione
            if (isEdit == false)
            {
                // Now that the type items exist, the block handler is run explicitly, so the type
                // follows the selected block's definition.
                cb_tipo_SelectedIndexChanged(cb_blocco_IN, new EventArgs());
            }
            else
            {
                // In edit mode the type comes from the junction; setting SelectedIndex runs the
                // handler, which checks again for fitting definitions.
                if (IN.Tipo == CdJunction.JUNCTION_TYPE.MANHOLE)
                    cb_tipoIN.SelectedIndex = 0;
                else
                {
                    cb_tipoIN.SelectedIndex = 1;
                    tb_offset_IN.Enabled = false;
                }
            }

            if (isEdit == false)
            {
                cb_tipo_SelectedIndexChanged(cb_blocco_OUT, new EventArgs());
            }
            else
            {
                if (OUT.Tipo == CdJunction.JUNCTION_TYPE.MANHOLE)
                    cb_tipoOUT.SelectedIndex = 0;
                else
                {
                    cb_tipoOUT.SelectedIndex = 1;
                    tb_offset_OUT.Enabled = false;
                }
            }

            // Dati Link
            tb_lung.Text = LINK.Lung2D().ToString(decMask, ci);
            // The length is computed by LINK and only shown; SetData does not read it back.
            tb_lung.ReadOnly = true;
            tb_offset_IN.Text = LINK.OffsetIN.ToString(decMask, ci);
            tb_offset_OUT.Text = LINK.OffsetOUT.ToString(decMask, ci);

            // Tipo Linea Link
            cb_tipolinea.DataSource = netman.Linetypes;
            // Binds by the LineType members descrizione and nome, so SelectedValue later yields
            // the nome that SetData stores.
            cb_tipolinea.DisplayMember = "descrizione";
            cb_tipolinea.ValueMember = "nome";

            // Adding uses the net type's default line type and editing uses the link's own; if no
            // LineType has that nome, the binding's initial selection stays.
            string tl = ns.DefaultTipoLinea;
            if (isEdit)
                tl = LINK.TipoLinea;

            LineType l = netman.Linetypes.FirstOrDefault(t => t.nome == tl);
            if (l != null)
                cb_tipolinea.SelectedItem = l;

            // Default names use the node count plus one, then plus two. With 4 nodes and prefix
            // "N", two empty names become "N5" and "N6"; if only OUT is empty, it gets "N5".
            int nodoret = net.Nodi.Count; //Il valore con cui si composta il nome del nuovo nodo
            int ramoret = net.Rami.Count;

            // Nomi di default dei nodi
            if (tb_nome_IN.Text =="")
                tb_nome_IN.Text = ns.NodePrefix + (++nodoret).ToString(); // Il valore di ritorno parte da zero, ma deve partire da 1!

            if (tb_nome_OUT.Text == "")
                tb_nome_OUT.Text = ns.NodePrefix + (++nodoret).ToString(); // Il valore di ritorno parte da zero, ma deve partire da 1!

            #region Dati di default dei blocchi

            //DEFAULT

            string bloccoIN = cb_blocco_IN.Text;

            // Defaults are captured only when adding, from the network type's junction
            // definitions. When editing, or when the type has none, they stay null, so SetData
            // keeps the node's own properties.
            if (!isEdit && netman.NetJunctions.ContainsKey(net.Tipo))
            {
                // Recomputed from the final combo text after all the handler calls above.
                IN_default = netman.NetJunctions[net.Tipo].FirstOrDefault(t => t.Blocco.ToLower().EndsWith(bloccoIN + ".dwg"));
            }

            string bloccoOUT = cb_blocco_OUT.Text;

            if (!isEdit && netman.NetJunctions.ContainsKey(net.Tipo))
            {
                OUT_default = netman.NetJunctions[net.Tipo].FirstOrDefault(t => t.Blocco.ToLower().EndsWith(bloccoOUT + ".dwg"));
            }



            #endregion

            // Captured after the handler calls above, which may already have changed the types, so
            // a cancel returns to the type Init settled on.
            startINtipo = (int)IN.Tipo;
            startOUTtipo = (int)OUT.Tipo;
        }

        /// <summary>
        /// Copies the form back into IN, OUT and LINK. The default definitions are copied last, so
        /// any property that CopyProperties sets wins over the value just read from the form.
        /// </summary>
        private void SetData()
        {
            IN.Nome = tb_nome_IN.Text;
            OUT.Nome = tb_nome_OUT.Text;

            IN.H = Convert.ToDouble(tb_H_IN.Text, ci);
            OUT.H = Convert.ToDouble(tb_H_OUT.Text, ci);

            if (netman.Settings.TipoQuota == 0)
            {
                IN.Qt = Convert.ToDouble(tb_Q_IN.Text, ci);
                OUT.Qt = Convert.ToDouble(tb_Q_OUT.Text, ci);
            }
            else
            {
                // The box holds Qf here: Qf 100.00 with H 2.50 stores Qt 102.50.
                IN.Qt = Convert.ToDouble(tb_Q_IN.Text, ci) + IN.H;
                OUT.Qt = Convert.ToDouble(tb_Q_OUT.Text, ci) + OUT.H;
            }

            // Stores the name shown in the combo, without path or extension.
            IN.Blocco = cb_blocco_IN.Text;
            OUT.Blocco = cb_blocco_OUT.Text;

            IN.Tipo = (CdJunction.JUNCTION_TYPE)(cb_tipoIN.SelectedIndex == 0 ? 0 : 1);
            OUT.Tipo = (CdJunction.JUNCTION_TYPE)(cb_tipoOUT.SelectedIndex == 0 ? 0 : 1);

            LINK.OffsetIN = Convert.ToDouble(tb_offset_IN.Text, ci);
            LINK.OffsetOUT = Convert.ToDouble(tb_offset_OUT.Text, ci);
            // The nome of the selected LineType, or null when nothing is selected.
            LINK.TipoLinea = (string)cb_tipolinea.SelectedValue;

            if (IN_default != null)
                IN.CopyProperties(IN_default);

            if (OUT_default != null)
                OUT.CopyProperties(OUT_default);
        }

        #endregion

    }
}
