/*
 * A borderless picker that lists user link sections in a tree and returns the one chosen. Init
 * builds three levels: a root node, one child per netman.LinkSections entry, and one leaf per
 * element. It then preselects the leaf whose key equals SezUtente. On OK, from the button or a
 * double-click, the closing handler accepts only a leaf or the trailing "None" node, and sets
 * Section, SectionElement and SezUtente from it.
 */
using Quatania.PaletteNets;
using System.Drawing;
using System.Windows.Forms;

namespace Quatania.PaletteNets {
    public partial class FormLinkSections : Form {
        public LinkSection Section { get; set; }
        public LinkSectionElement SectionElement { get; set; }
        /// <summary>
        /// Holds the "Path|Nome" key that matches the leaf keys built in Init; it is set to empty
        /// when "None" is chosen.
        /// </summary>
        public string SezUtente { get; set; } = "";

        TranslationManager diz;
        CdNetManager netman;

        TreeNode root;
        TreeNode selectedNode;

        public FormLinkSections(TranslationManager _diz, CdNetManager _netman, string _sezUtente) {
            InitializeComponent();
            diz = _diz;
            netman = _netman;
            SezUtente = _sezUtente;
            StartPosition = FormStartPosition.Manual;
            FormBorderStyle = FormBorderStyle.None;
            FormClosing += FormLinkSections_FormClosing;
            tv_sec.NodeMouseDoubleClick += Tv_sec_NodeMouseDoubleClick;
            Init();
        }

        /// <summary>
        /// Setting DialogResult before Close makes the closing handler run its OK checks. A
        /// double-click on the root or on a category node therefore leaves the form open.
        /// </summary>
        private void Tv_sec_NodeMouseDoubleClick(object? sender, TreeNodeMouseClickEventArgs e) {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void FormLinkSections_FormClosing(object? sender, FormClosingEventArgs e) {
            if (DialogResult == DialogResult.OK) {
                if (tv_sec.SelectedNode == root) {
                    e.Cancel = true;
                    return;
                }
                // Direct children of root are categories or "None". "None" has no Tag, so it is
                // recognized by its translated text.
                if (tv_sec.SelectedNode.Parent == root) {
                    if (tv_sec.SelectedNode.Text == diz.TrMsg("Nessuna")) {
                        SezUtente = "";
                        Section = null;
                        SectionElement = null;
                        return;
                    } else {
                        e.Cancel = true;
                        return;
                    }
                }
                // Only a third-level leaf reaches this point. Its parent's Tag holds the
                // LinkSection and its own Tag holds the element.
                var sec = tv_sec.SelectedNode.Parent.Tag as LinkSection;
                var el = tv_sec.SelectedNode.Tag as LinkSectionElement;
                if (sec != null && el != null) {
                    SezUtente = sec.Path + "|" + el.Nome;
                    Section = sec;
                    SectionElement = el;
                }
                
            }
        }


        /// <summary>
        /// Carica le sezioni utente
        /// </summary>
        public void Init() {

            root = tv_sec.Nodes.Add("root", diz.TrMsg("SEZIONI UTENTE"), -1, -1);
            foreach (string k in netman.LinkSections.Keys) {
                TreeNode c = root.Nodes.Add("category", k, -1, -1);
                c.Tag = netman.LinkSections[k];
                LinkSection ls = netman.LinkSections[k];
                foreach(LinkSectionElement ke in ls.Sections) {                    
                    TreeNode n = c.Nodes.Add(ls.Path + "|" + ke.Nome, ke.Nome, -1, -1);
                    n.Tag = ke;
                    // For example, Path "A" and element "B" give key "A|B", which matches a
                    // SezUtente of "A|B". If several leaves match, the last one found wins.
                    if (SezUtente == ls.Path + "|" + ke.Nome) {
                        selectedNode = n;
                    }
                }
            }
            root.Nodes.Add("None", diz.TrMsg("Nessuna"), -1, -1);
            if (selectedNode != null) {
                tv_sec.SelectedNode = selectedNode;
            } else {
                // When nothing is preselected, the root is expanded so that the categories are
                // visible.
                root.Expand();
            }

            //Colori Palette
            Color col_bg = CDPaletteCommand.BgColor3;
            Color col_fg = Color.Black;

            BackColor = col_bg;
            ForeColor = col_fg;

            splitContainer1.BackColor = col_bg;
            splitContainer1.ForeColor = col_fg;
            tv_sec.BackColor = col_bg;
            tv_sec.ForeColor = col_fg;
            b_ok.BackColor = col_bg;
            b_cancel.BackColor = col_bg;

        }



    }
}
