/*
 * A dialog where the user picks one target from a tree of stations, alignments and GPS stations,
 * and enters antenna and prism heights, for the group of points it was given. setRilievo must run
 * before the dialog is used: it stores the survey and the point group, caches the three target
 * groups, and fills the tree and point list with text labels read from each object. On OK, the
 * root of the selected node chooses which cached group to search, and the label is matched back to
 * its member by rebuilding the same text. The member and both parsed heights then go to the
 * survey's PNT_CambiaStAll, and the heights are saved as the next defaults.
 */
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Quatania.cdrilievo
{
    public class SpostamentoPuntiDettaglio : Form
    {
        /// <summary>
        /// The points to be passed to PNT_CambiaStAll; the list box only shows their labels.
        /// </summary>
        private IGroup punti;
        private CDTOPOGRAFIA_MGD.ITO_Rilievo rilievo;
        /// <summary>
        /// Cached by setRilievo so the trova methods search the same groups the tree was built
        /// from; they are null until setRilievo runs.
        /// </summary>
        private IGroup tableStazioni;
        private IGroup tableAllineamenti;
        private IGroup tableStazioniGPS;
        private IDizionarioMgd _diz1 = IDizionarioFactoryMgd.getFactory().getDizionario("cdrilievo.dll");
        private IContainer components;
        private SplitContainer splitContainer1;
        private Button buttonCancel;
        private Button buttonOk;
        private TreeView treeViewVistiDa;
        private Label label1;
        private GroupBox groupBox2;
        private TextBox textBoxHa;
        private TextBox textBoxHp;
        private Label label4;
        private Label label5;
        private ListBox listBoxPunti;

        /// <summary>
        /// The saved heights replace the designer default text, so the last values confirmed with
        /// OK reappear.
        /// </summary>
        public SpostamentoPuntiDettaglio()
        {
            this.InitializeComponent();
            this.traduciStringhe();
            this.textBoxHp.Text = global::Quatania.cdrilievo.Properties.Settings.Default.HPrisma;
            this.textBoxHa.Text = global::Quatania.cdrilievo.Properties.Settings.Default.HAntenna;
        }

        private void traduciStringhe()
        {
            this.buttonCancel.Text = this._diz1.TrMsg("Annulla");
            this.groupBox2.Text = this._diz1.TrMsg("Altezze");
            this.label1.Text = this._diz1.TrMsg("Punti da spostare");
            this.label4.Text = this._diz1.TrMsg("Altezza prisma m.");
            this.label5.Text = this._diz1.TrMsg("Altezza antenna m.");
            this.Text = this._diz1.TrMsg("Spostamento Punti di Dettaglio");
        }

        /// <summary>
        /// Builds one root node per target kind, with one child per object of the matching type;
        /// members of any other type are skipped. One DatoMgd is reused for every read, and each
        /// getDato call overwrites its stringa.
        /// </summary>
        public void setRilievo(CDTOPOGRAFIA_MGD.ITO_Rilievo _rilievo, IGroup _punti)
        {
            this.rilievo = _rilievo;
            this.punti = _punti;
            DatoMgd dato = new DatoMgd();
            TreeNode treeNode1 = this.treeViewVistiDa.Nodes.Add(ElementiRilievo.stazioni);
            this.tableStazioni = this.rilievo.getStazioni();
            foreach (object thisObject in (IEnumerable)this.tableStazioni)
            {
                CDTOPOGRAFIA_MGD.ITO_Stazione itoStazione = ((IGroupMember)thisObject).getContenuto() as CDTOPOGRAFIA_MGD.ITO_Stazione;
                if (itoStazione != null)
                {
                    ((ICDObjectMgd)itoStazione).getDato(25001, dato);
                    string stringa = dato.stringa;
                    treeNode1.Nodes.Add(new TreeNode(stringa));
                }
            }
            TreeNode treeNode2 = this.treeViewVistiDa.Nodes.Add(ElementiRilievo.allineamenti);
            this.tableAllineamenti = this.rilievo.getAllineamenti();
            foreach (object thisObject in (IEnumerable)this.tableAllineamenti)
            {
                CDTOPOGRAFIA_MGD.ITO_Allineamento itoAllineamento = ((IGroupMember)thisObject).getContenuto() as CDTOPOGRAFIA_MGD.ITO_Allineamento;
                if (itoAllineamento != null)
                {
                    ((ICDObjectMgd)itoAllineamento).getDato(25050, dato);
                    // Kept in a local before the second getDato call, which overwrites
                    // dato.stringa; the label takes the form "first - second", for example "A" and
                    // "B" give "A - B".
                    string stringa = dato.stringa;
                    ((ICDObjectMgd)itoAllineamento).getDato(25051, dato);
                    string str = stringa + " - " + dato.stringa;
                    treeNode2.Nodes.Add(new TreeNode(str));
                }
            }
            TreeNode treeNode3 = this.treeViewVistiDa.Nodes.Add(ElementiRilievo.stazioniGPS);
            this.tableStazioniGPS = this.rilievo.getStazioniGps();
            foreach (object thisObject in (IEnumerable)this.tableStazioniGPS)
            {
                CDTOPOGRAFIA_MGD.ITO_StazioneGps itoStazioneGps = ((IGroupMember)thisObject).getContenuto() as CDTOPOGRAFIA_MGD.ITO_StazioneGps;
                if (itoStazioneGps != null)
                {
                    ((ICDObjectMgd)itoStazioneGps).getDato(25201, dato);
                    string stringa = dato.stringa;
                    treeNode3.Nodes.Add(new TreeNode(stringa));
                }
            }
            // Expanding everything shows the children at once, which matters because only child
            // nodes can be selected.
            this.treeViewVistiDa.ExpandAll();
            foreach (object thisObject in (IEnumerable)this.punti)
            {
                CDTOPOGRAFIA_MGD.ITO_Punto itoPunto = ((IGroupMember)thisObject).getContenuto() as CDTOPOGRAFIA_MGD.ITO_Punto;
                if (itoPunto != null)
                {
                    ((ICDObjectMgd)itoPunto).getDato(25130, dato);
                    string stringa = dato.stringa;
                    this.listBoxPunti.Items.Add((object)stringa);
                }
            }
        }

        /// <summary>
        /// Returns the station whose field 25001 text equals the node label, or null. If two
        /// stations share a label, the loop keeps going and the last one wins.
        /// </summary>
        private IGroupMember trovaStazione(string strNode)
        {
            IGroupMember igroupMember1 = (IGroupMember)null;
            DatoMgd dato = new DatoMgd();
            foreach (IGroupMember igroupMember2 in (IEnumerable)this.tableStazioni)
            {
                CDTOPOGRAFIA_MGD.ITO_Stazione itoStazione = igroupMember2.getContenuto() as CDTOPOGRAFIA_MGD.ITO_Stazione;
                if (itoStazione != null)
                {
                    ((ICDObjectMgd)itoStazione).getDato(25001, dato);
                    if (strNode == dato.stringa)
                        igroupMember1 = igroupMember2;
                }
            }
            return igroupMember1;
        }

        private IGroupMember trovaAllineamento(string strNode)
        {
            IGroupMember igroupMember1 = (IGroupMember)null;
            DatoMgd dato = new DatoMgd();
            foreach (IGroupMember igroupMember2 in (IEnumerable)this.tableAllineamenti)
            {
                CDTOPOGRAFIA_MGD.ITO_Allineamento itoAllineamento = igroupMember2.getContenuto() as CDTOPOGRAFIA_MGD.ITO_Allineamento;
                if (itoAllineamento != null)
                {
                    ((ICDObjectMgd)itoAllineamento).getDato(25050, dato);
                    string str = dato.stringa;
                    ((ICDObjectMgd)itoAllineamento).getDato(25051, dato);
                    // Must rebuild exactly the " - " form used in setRilievo, or no alignment will
                    // ever match.
                    if (str + " - " + dato.stringa == strNode)
                        igroupMember1 = igroupMember2;
                }
            }
            return igroupMember1;
        }

        private IGroupMember trovaStazioneGPS(string strNode)
        {
            IGroupMember igroupMember1 = (IGroupMember)null;
            DatoMgd dato = new DatoMgd();
            foreach (IGroupMember igroupMember2 in (IEnumerable)this.tableStazioniGPS)
            {
                CDTOPOGRAFIA_MGD.ITO_StazioneGps itoStazioneGps = igroupMember2.getContenuto() as CDTOPOGRAFIA_MGD.ITO_StazioneGps;
                if (itoStazioneGps != null)
                {
                    ((ICDObjectMgd)itoStazioneGps).getDato(25201, dato);
                    if (strNode == dato.stringa)
                        igroupMember1 = igroupMember2;
                }
            }
            return igroupMember1;
        }

        /// <summary>
        /// The OK button carries DialogResult.OK, so the dialog closes after this handler unless
        /// DialogResult is reset to None.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            TreeNode treeNode = this.treeViewVistiDa.SelectedNode;
            // Climbs to the root node, whose text names the target kind and selects which group to
            // search.
            while (treeNode != null && treeNode.Level != 0)
                treeNode = treeNode.Parent;
            if (treeNode == null)
                return;
            IGroupMember igroupMember = (IGroupMember)null;
            if (treeNode.Text == ElementiRilievo.stazioni)
                igroupMember = this.trovaStazione(this.treeViewVistiDa.SelectedNode.Text);
            else if (treeNode.Text == ElementiRilievo.allineamenti)
                igroupMember = this.trovaAllineamento(this.treeViewVistiDa.SelectedNode.Text);
            if (treeNode.Text == ElementiRilievo.stazioniGPS)
                igroupMember = this.trovaStazioneGPS(this.treeViewVistiDa.SelectedNode.Text);
            double result1;
            double result2;
            // An unmatched label or heights that double.TryParse rejects keep the dialog open,
            // leaving the user's input as typed.
            if (igroupMember == null || !double.TryParse(this.textBoxHa.Text, out result1) || !double.TryParse(this.textBoxHp.Text, out result2))
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            // Ha goes before Hp, matching the order result1 and result2 were parsed in.
            this.rilievo.PNT_CambiaStAll(0, "", this.punti, igroupMember, result1, result2);
            // Saved only after a successful call, so rejected input never becomes the next
            // default.
            Quatania.cdrilievo.Properties.Settings.Default.HPrisma = this.textBoxHp.Text;
            Quatania.cdrilievo.Properties.Settings.Default.HAntenna = this.textBoxHa.Text;
            Quatania.cdrilievo.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Cancels selection of the three root nodes, so SelectedNode is always a leaf or null, and
        /// the buttonOk_Click lookup never uses a category title as a label.
        /// </summary>
        private void treeViewVistiDa_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Level != 0)
                return;
            e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout only: the labels are overwritten by traduciStringhe, and the height text is
        /// overwritten by the saved settings in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SpostamentoPuntiDettaglio));
            this.splitContainer1 = new SplitContainer();
            this.listBoxPunti = new ListBox();
            this.groupBox2 = new GroupBox();
            this.textBoxHa = new TextBox();
            this.textBoxHp = new TextBox();
            this.label5 = new Label();
            this.label4 = new Label();
            this.treeViewVistiDa = new TreeView();
            this.label1 = new Label();
            this.buttonCancel = new Button();
            this.buttonOk = new Button();
            this.splitContainer1.BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add((Control)this.listBoxPunti);
            this.splitContainer1.Panel1.Controls.Add((Control)this.groupBox2);
            this.splitContainer1.Panel1.Controls.Add((Control)this.treeViewVistiDa);
            this.splitContainer1.Panel1.Controls.Add((Control)this.label1);
            this.splitContainer1.Panel2.Controls.Add((Control)this.buttonCancel);
            this.splitContainer1.Panel2.Controls.Add((Control)this.buttonOk);
            this.splitContainer1.Size = new Size(283, 360);
            this.splitContainer1.SplitterDistance = 315;
            this.splitContainer1.TabIndex = 0;
            this.listBoxPunti.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.listBoxPunti.FormattingEnabled = true;
            this.listBoxPunti.Location = new Point(13, 25);
            this.listBoxPunti.Name = "listBoxPunti";
            this.listBoxPunti.SelectionMode = SelectionMode.None;
            this.listBoxPunti.Size = new Size(120, 212);
            this.listBoxPunti.TabIndex = 1;
            this.listBoxPunti.TabStop = false;
            this.groupBox2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.groupBox2.Controls.Add((Control)this.textBoxHa);
            this.groupBox2.Controls.Add((Control)this.textBoxHp);
            this.groupBox2.Controls.Add((Control)this.label5);
            this.groupBox2.Controls.Add((Control)this.label4);
            this.groupBox2.Location = new Point(12, 243);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(258, 60);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Altezze";
            this.textBoxHa.Location = new Point(9, 31);
            this.textBoxHa.Name = "textBoxHa";
            this.textBoxHa.Size = new Size(100, 20);
            this.textBoxHa.TabIndex = 2;
            this.textBoxHa.Text = "1.500";
            this.textBoxHp.Location = new Point(139, 31);
            this.textBoxHp.Name = "textBoxHp";
            this.textBoxHp.Size = new Size(100, 20);
            this.textBoxHp.TabIndex = 3;
            this.textBoxHp.Text = "1.500";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(6, 16);
            this.label5.Name = "label5";
            this.label5.Size = new Size(97, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Altezza antenna m.";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(136, 16);
            this.label4.Name = "label4";
            this.label4.Size = new Size(88, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Altezza prisma m.";
            this.treeViewVistiDa.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.treeViewVistiDa.HideSelection = false;
            this.treeViewVistiDa.Location = new Point(138, 25);
            this.treeViewVistiDa.Name = "treeViewVistiDa";
            this.treeViewVistiDa.Size = new Size(133, 212);
            this.treeViewVistiDa.TabIndex = 1;
            this.treeViewVistiDa.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewVistiDa_BeforeSelect);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(89, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Punti da spostare";
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(144, 6);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Annulla";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(63, 6);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 4;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(283, 360);
            this.Controls.Add((Control)this.splitContainer1);
            this.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpostamentoPuntiDettaglio";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Spostamento Punti di Dettaglio";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
