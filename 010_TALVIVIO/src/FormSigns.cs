/*
 * Shows a checkbox tree of horizontal and vertical sign groups, each labelled with its count from
 * the SignManager, and lets the user pick projection DTM layers, a vertical support type and the
 * advance-warning sign parameters. The constructor needs the manager and dictionary set before it
 * translates the labels, builds the tree and fills the combos. It then restores the previous
 * choices from static fields and wires the events. When the dialog closes with OK, FormClosing
 * checks the three numeric fields, writes every choice back into the SignManager and updates the
 * statics. Those statics therefore carry the last accepted values into the next opening within the
 * same process.
 */
using Quatania.ProjectManager;
using Quatania.CDTranslatorMgd;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TALVIVIO
{
    public partial class FormSigns : Form
    {
        /// <summary>
        /// Used for every visible label through TrMsg, so it must be non-null before
        /// TraduciStringhe and InitTree run.
        /// </summary>
        IDizionarioMgd diz = null;
        SignManager sm;

        /// <summary>
        /// Static, so these survive between dialog instances; they are only updated from
        /// FormClosing when the result is OK.
        /// </summary>
        static string lastDTM_H = "";
        static string lastDTM_V = "";
        static int lastSupporto = 0;

        /// <summary>
        /// First-opening defaults for the three text boxes, whose labels give the units in metres.
        /// </summary>
        static double lastHl = 1.6;
        static double lastWs = 1.2;
        static double lastIs = 1.0;

        /// <summary>
        /// Kept as passed in and used to fill both DTM combos; with an empty list, SelectedIndex =
        /// 0 below throws ArgumentOutOfRangeException.
        /// </summary>
        List<string> layers;

        public FormSigns(SignManager _sm, IDizionarioMgd _diz, List<string> _layers)
        {
            InitializeComponent();
            diz = _diz;
            sm = _sm;
            layers = _layers;
            TraduciStringhe();
            InitTree();

            // Both combos get the same items in the same order, so an index is valid in either.
            layers.ForEach(t => {
                cb_layersH.Items.Add(t);
                cb_layersV.Items.Add(t);
            });

            // On a DropDownList, setting Text selects the matching item; the Contains check avoids
            // that silently failing, falling back to the first layer, e.g. on the first opening
            // when lastDTM_H is still "".
            if (layers.Contains(lastDTM_H)) cb_layersH.Text = lastDTM_H;
            else cb_layersH.SelectedIndex = 0;

            if (layers.Contains(lastDTM_V)) cb_layersV.Text = lastDTM_V;
            else cb_layersV.SelectedIndex = 0;

            foreach(SignSupport ss in sm.GetSupporti())
                cb_supporti.Items.Add(ss.GetDescSupport());
            // A remembered index is reused only if the support list is still long enough, e.g.
            // lastSupporto 3 with 2 supports falls back to 0.
            if (cb_supporti.Items.Count > lastSupporto) cb_supporti.SelectedIndex = lastSupporto;
                else cb_supporti.SelectedIndex = 0;

            // ToString uses the current culture, and FormClosing parses with the same culture, so
            // these values round-trip unchanged.
            tb_hl.Text = lastHl.ToString();
            tb_ws.Text = lastWs.ToString();
            tb_is.Text = lastIs.ToString();

            // Subscribed after InitTree has set all initial Checked states, so building the tree
            // raises no cascading checks.
            this.Load += FormSigns_Load;
            this.FormClosing += FormSigns_FormClosing;

            tvSign.AfterSelect += TvSign_AfterSelect;
            tvSign.AfterCheck += TvSign_AfterCheck;
            b_help.Click += b_help_click;
        }

        /// <summary>
        /// Each designer text is used as the lookup key; the OK and "?" buttons keep their designer
        /// text.
        /// </summary>
        void TraduciStringhe()
        {
            this.Text = diz.TrMsg(this.Text);
            gbH.Text = diz.TrMsg(gbH.Text); l_dtm.Text = diz.TrMsg(l_dtm.Text);
            gbV.Text = diz.TrMsg(gbV.Text); l_dtmV.Text = diz.TrMsg(l_dtmV.Text);
            l_support.Text = diz.TrMsg(l_support.Text);
            gbPreav.Text = diz.TrMsg(gbPreav.Text); l_hlib.Text = diz.TrMsg(l_hlib.Text);
            l_2sup.Text = diz.TrMsg(l_2sup.Text); l_int2sup.Text = diz.TrMsg(l_int2sup.Text);
            b_cancel.Text = diz.TrMsg(b_cancel.Text);
        }

        private void FormSigns_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                sm.LayerDTM_H = cb_layersH.Text; lastDTM_H = sm.LayerDTM_H;
                sm.LayerDTM_V = cb_layersV.Text; lastDTM_V = sm.LayerDTM_V;
                
                // The combo index is passed straight to SetVerticalSupport, relying on the combo
                // listing supports in GetSupporti order.
                int cs = cb_supporti.SelectedIndex;
                sm.SetVerticalSupport(cs); lastSupporto = cs;

                // TryParse leaves 0 in the static when it fails, e.g. "abc" in tb_hl sets lastHl
                // to 0 and o1 to false.
                bool o1 = double.TryParse(tb_hl.Text, out lastHl);
                bool o2 = double.TryParse(tb_ws.Text, out lastWs);
                bool o3 = double.TryParse(tb_is.Text, out lastIs);
                // Cancelling keeps the dialog open so the user can correct the field. The layer
                // and support values above are already stored by this point, while the Segpav and
                // draw settings are not.
                if(!o1 || !o2 || !o3)
                {
                    MessageBox.Show(null, diz.TrMsg("Segnali di preavviso: parametri non validi!"), "CIVIL Design");
                    e.Cancel = true;
                    return;
                }
                sm.Segpav_HL = lastHl;
                sm.Segpav_WS = lastWs;
                sm.Segpav_IS = lastIs;

                // Each leaf node's checkbox maps one-to-one onto a draw flag; the group and root
                // nodes only drive the cascade.
                sm.DrawH_Strip = nodeH_strip.Checked;
                sm.DrawH_Iscr = nodeH_Iscr.Checked;
                sm.DrawH_Simb = nodeH_Simb.Checked;
                sm.DrawH_Altro = nodeH_Altro.Checked;

                sm.DrawV_Per = nodeV_Per.Checked;
                sm.DrawV_Pre = nodeV_Pre.Checked;
                sm.DrawV_Div = nodeV_Div.Checked;
                sm.DrawV_Obb = nodeV_Obb.Checked;
                sm.DrawV_Alb = nodeV_Alb.Checked;
                sm.DrawV_Uti = nodeV_Uti.Checked;
                sm.DrawV_UsoC = nodeV_UsoC.Checked;
                sm.DrawV_VarC = nodeV_VarC.Checked;
                sm.DrawV_Temp = nodeV_Temp.Checked;
                sm.DrawV_Comp = nodeV_Comp.Checked;
                sm.DrawV_Dir = nodeV_Dir.Checked;
                sm.DrawV_Ide = nodeV_Ide.Checked;
                sm.DrawV_Int = nodeV_Int.Checked;
                sm.DrawV_Pav = nodeV_Pav.Checked;
            }
        }

        /// <summary>
        /// Only user-driven checks cascade. Checks set from code arrive with
        /// TreeViewAction.Unknown, so the assignments in checkNodeChilds do not re-enter this
        /// handler. Unchecking root therefore clears both groups and every leaf.
        /// </summary>
        private void TvSign_AfterCheck(object sender, TreeViewEventArgs e)  //uso eventi anche di AfterSelect in quanto il cursor va in "disco" altrimenti
        {
            if (e.Action != TreeViewAction.Unknown)
            {
                if (e.Node == root) checkNodeChilds(e.Node, root.Checked);
                else if (e.Node == nodeSignH) checkNodeChilds(e.Node, nodeSignH.Checked);
                else if (e.Node == nodeSignV) checkNodeChilds(e.Node, nodeSignV.Checked);
            }
        }

        /// <summary>
        /// Depth-first recursion that forces every descendant to the same state, however deep the
        /// tree is.
        /// </summary>
        void checkNodeChilds(TreeNode node, bool chk)
        {
            foreach (TreeNode tn in node.Nodes)
            {
                tn.Checked = chk;
                checkNodeChilds(tn, chk);
            }
        }

        /// <summary>
        /// Builds the " (n)" suffix for a vertical category label, e.g. 7 signs give " (7)".
        /// </summary>
        string CountV(SignResources.RES_TYPE resType)
        {
            return " (" + sm.GetVerticalCount(resType).ToString() + ")";
        }

        /// <summary>
        /// Sum of the four horizontal collections, matching the four counts shown on the leaves
        /// under nodeSignH.
        /// </summary>
        int nodeHcount()
        {
            return sm.PolyH.Count + sm.TxtH.Count + sm.BlkH.Count + sm.SolidH.Count;
        }

        TreeNode root;
        TreeNode nodeSignH;
        TreeNode nodeH_strip;
        TreeNode nodeH_Iscr;
        TreeNode nodeH_Simb;
        TreeNode nodeH_Altro;
        TreeNode nodeSignV;
        TreeNode nodeV_Per;
        TreeNode nodeV_Pre;
        TreeNode nodeV_Div;
        TreeNode nodeV_Obb;
        TreeNode nodeV_Alb;
        TreeNode nodeV_Uti;
        TreeNode nodeV_UsoC;
        TreeNode nodeV_VarC;
        TreeNode nodeV_Temp;
        TreeNode nodeV_Comp;
        TreeNode nodeV_Dir;
        TreeNode nodeV_Ide;
        TreeNode nodeV_Int;
        TreeNode nodeV_Pav;

        private void TvSign_AfterSelect(object sender, TreeViewEventArgs e)
        {
            
        }

        private void FormSigns_Load(object sender, EventArgs e)
        {
            root.Text = root.Text;  //spinge avanti la prima voce...
        }

        private void InitTree()
        {
            tvSign.CheckBoxes = true;
            tvSign.HideSelection = true;
            tvSign.ItemHeight = 20;

            // The root count comes from GetSignsTotalCount rather than from adding up the two
            // group counts.
            root = tvSign.Nodes.Add("root", diz.TrMsg("SEGNALETICA (") + sm.GetSignsTotalCount().ToString() + ")", 0, 0);
            root.NodeFont = new System.Drawing.Font(tvSign.Font.FontFamily, 12, System.Drawing.FontStyle.Bold);
            root.Checked = true;

            nodeSignH = root.Nodes.Add("signH", diz.TrMsg("Segnaletica orizzontale (") + nodeHcount().ToString() + ")", 1, 1);
            nodeSignH.Checked = true;
            nodeH_strip  = nodeSignH.Nodes.Add("strisce", diz.TrMsg("Strisce longitudinali (") + sm.PolyH.Count.ToString() + ")", 1, 1);
            nodeH_Iscr   = nodeSignH.Nodes.Add("iscr", diz.TrMsg("Iscrizioni (") + sm.TxtH.Count.ToString() + ")", 2, 2);
            nodeH_Simb   = nodeSignH.Nodes.Add("simb", diz.TrMsg("Simboli su pavimentazione (") + sm.BlkH.Count.ToString() + ")", 3, 3);
            nodeH_Altro  = nodeSignH.Nodes.Add("altro", diz.TrMsg("Strisce di arresto, precedenza e zebrature (") + sm.SolidH.Count.ToString() + ")", 4, 4);
            nodeH_strip.Checked = true; nodeH_Iscr.Checked = true; nodeH_Simb.Checked = true; nodeH_Altro.Checked = true;

            // RES_TYPE.NONE is passed to get the count shown for the whole vertical group.
            nodeSignV = root.Nodes.Add("signV", diz.TrMsg("Segnaletica verticale (") + sm.GetVerticalCount(SignResources.RES_TYPE.NONE).ToString() + ")", 5, 5);
            // The image index of each node follows the key order set in the designer's
            // imageListSign.
            nodeV_Per = nodeSignV.Nodes.Add("per", diz.TrMsg("Segnali di pericolo") + CountV(SignResources.RES_TYPE.PERICOLO_V), 5,5);
            nodeV_Pre = nodeSignV.Nodes.Add("pre", diz.TrMsg("Segnali di precedenza") + CountV(SignResources.RES_TYPE.PRECEDENZA_V), 6,6);
            nodeV_Div = nodeSignV.Nodes.Add("div", diz.TrMsg("Segnali di divieto") + CountV(SignResources.RES_TYPE.DIVIETO_V), 7,7);
            nodeV_Obb = nodeSignV.Nodes.Add("obb", diz.TrMsg("Segnali di obbligo") + CountV(SignResources.RES_TYPE.OBBLIGO_V), 8,8);
            nodeV_Alb = nodeSignV.Nodes.Add("alb", diz.TrMsg("Segnaletica alberghiera") + CountV(SignResources.RES_TYPE.ALBERGHIERO_V), 9,9);
            nodeV_Uti = nodeSignV.Nodes.Add("uti", diz.TrMsg("Segnali utili") + CountV(SignResources.RES_TYPE.UTILI_V), 10,10);
            nodeV_UsoC = nodeSignV.Nodes.Add("usoc", diz.TrMsg("Segnali di uso corsie") + CountV(SignResources.RES_TYPE.USOCORSIE_V), 11,11);
            nodeV_VarC = nodeSignV.Nodes.Add("varc", diz.TrMsg("Segnali di variazione corsie") + CountV(SignResources.RES_TYPE.VARCORSIE_V), 12,12);
            nodeV_Temp = nodeSignV.Nodes.Add("temp", diz.TrMsg("Segnali temporanei") + CountV(SignResources.RES_TYPE.TEMP_V), 13,13);
            nodeV_Comp = nodeSignV.Nodes.Add("comp", diz.TrMsg("Segnali complementari") + CountV(SignResources.RES_TYPE.COMP_V), 14,14);
            nodeV_Dir = nodeSignV.Nodes.Add("dir", diz.TrMsg("Segnali di direzione") + CountV(SignResources.RES_TYPE.DIREZIONE_V), 15,15);
            nodeV_Ide = nodeSignV.Nodes.Add("ide", diz.TrMsg("Segnali di identificazione strada") + CountV(SignResources.RES_TYPE.IDENT_V), 16,16);
            nodeV_Int = nodeSignV.Nodes.Add("int", diz.TrMsg("Pannelli integrativi") + CountV(SignResources.RES_TYPE.INTEG_V), 17,17);
            nodeV_Pav = nodeSignV.Nodes.Add("pav", diz.TrMsg("Segnali di preavviso") + CountV(SignResources.RES_TYPE.PREAV_V), 18,18);
            nodeSignV.Checked = true;
            // The vertical leaves are checked in a loop, while the horizontal ones are set one by
            // one above.
            foreach (TreeNode nd in nodeSignV.Nodes) nd.Checked = true;

            // Expanding root last leaves both groups and all their leaves visible when the form
            // opens.
            nodeSignH.Expand(); nodeSignV.Expand(); root.Expand();
        }

        private void b_help_click(object sender, EventArgs e)
        {
            //cdhelp cdbimsign
            string par = "\"" + CDProjectManager.Utils().GetCDPath() + "|cdbimsign" + "\"";
            // Any exception from starting the help process is swallowed, so a failed launch leaves
            // the dialog open with no message.
            try {
                System.Diagnostics.Process.Start(CDProjectManager.Utils().GetCDPath() + "cdhelp.exe", par);
            } catch { }
        }
    }

}
