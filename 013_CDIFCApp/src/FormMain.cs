/*
 * One window serves IFC export or import, chosen by the write flag. It loads the saved settings
 * from XML under cdPath and overrides the IFC version with the value from CdObjectsManager. In
 * export mode it adds a check-box tree built from the ifcMgd element collections, and ticking a
 * node writes IsToExport on the element held in its Tag. OK checks the file (and, for export, the
 * element count reported by ifcMgd), saves the settings back to the XML and closes with OK. After
 * that the caller reads getSettings and GetIFCfile.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quatania.CDBIM_Objects;
using Quatania.CDTranslatorMgd;

namespace CDIFCApp
{
    /// <summary>The network header kinds the export passes to the native model (the IFCEXP_CDOBJ values).</summary>
    public enum IFCElementTypes
    {
        SEWER = 1,
        NET = 9
    }

    /// <summary>
    /// The IFC export / import window: the tree of the drawing's elements to tick for export (export only), the IFC file
    /// and the export settings (FormSettings), kept in &lt;CDPath&gt;cdifcsettings.xml.
    /// </summary>
    public class FormMain : Form
    {
        private IFCManagerMgd ifcMgd;
        private IDizionarioMgd diz;
        /// <summary>
        /// True for export; this decides the size, the layout, the tree and the kind of file
        /// dialog.
        /// </summary>
        private bool write;
        private string settingsFile;
        private IfcSettings settings;

        private TreeView tv_elements;
        private TextBox tb_file;
        private Button b_file;
        private Button b_settings;
        private Button b_ok;
        private Button b_annulla;

        public FormMain(IFCManagerMgd _ifcMgd, IDizionarioMgd _diz, string cdPath, bool _write, bool isFull)
        {
            ifcMgd = _ifcMgd;
            diz = _diz;
            write = _write;
            // cdPath is joined with no separator, so it must already end with one.
            settingsFile = cdPath + "cdifcsettings.xml";
            // When the file cannot be read as IfcSettings, the cast gives null and defaults are
            // used.
            settings = ObjectSerializer.ReadXML(new IfcSettings(), settingsFile) as IfcSettings ?? new IfcSettings();
            // The IFC version is overwritten on every opening, whatever the saved file held.
            settings.IfcVer = CdObjectsManager.GetIFCVersion();

            Name = "FormMain";
            Text = diz.TrMsg(write ? "Esportazione IFC" : "Importazione IFC");
            Icon = null;
            StartPosition = FormStartPosition.CenterScreen;
            // The import window has no tree, so it is shorter and its buttons sit higher, using
            // the same write test.
            Size = new Size(480, write ? 520 : 170);

            tb_file = new TextBox { Name = "tb_file", Location = new Point(10, 12), Width = 340 };
            b_file = new Button { Name = "b_file", Text = "...", Location = new Point(360, 10), Width = 40 };
            b_file.Click += B_file_Click;
            b_settings = new Button { Name = "b_settings", Text = diz.TrMsg("Impostazioni..."), Location = new Point(10, write ? 440 : 50), Width = 110 };
            b_settings.Click += B_settings_Click;
            b_ok = new Button { Name = "b_ok", Text = "OK", Location = new Point(280, write ? 440 : 90), Width = 80 };
            b_ok.Click += B_ok_Click;
            b_annulla = new Button { Name = "b_annulla", Text = diz.TrMsg("Annulla"), Location = new Point(370, write ? 440 : 90), Width = 80, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { tb_file, b_file, b_settings, b_ok, b_annulla });
            AcceptButton = b_ok;
            CancelButton = b_annulla;

            if (write)
            {
                tv_elements = new TreeView { Name = "tv_elements", CheckBoxes = true, Location = new Point(10, 45), Size = new Size(440, 385) };
                tv_elements.AfterCheck += Tv_elements_AfterCheck;
                Controls.Add(tv_elements);
                // The tree is filled after AfterCheck is attached, so the root tick in FillTree
                // passes through the handler and sets IsToExport on every element.
                FillTree(isFull);
            }
        }

        /// <summary>One branch per kind of element, each element ticked: the user unticks what stays out.</summary>
        private void FillTree(bool isFull)
        {
            TreeNode root = tv_elements.Nodes.Add(diz.TrMsg("Modello"));
            Branch(root, "Tracciati", ifcMgd.ALIGNMENT_elements, t => t.Nome);
            Branch(root, "Oggetti 3D", ifcMgd.OBJ3D_Elements, t => CdObjectsManager.GetObjectName(t.ObjType) + " (" + t.Layer + ")");
            // One branch per network; its title takes the network name from the network's first
            // element.
            foreach (List<SEWER_Single_Element> rete in ifcMgd.GetRetiSewer())
                Branch(root, diz.TrMsg("Rete a pelo libero: ") + rete[0].NomeRete, rete, t => t.ElementType == IFCEXP_CDOBJ.Type.Nodo ? t.NomeJunc : t.NomeRamo);
            Branch(root, "Tombini idraulici", ifcMgd.CULVERT_Elements, t => t.Nome);
            foreach (List<NET_Single_Element> rete in ifcMgd.GetRetiTecnologiche())
                Branch(root, diz.TrMsg("Rete tecnologica: ") + rete[0].NomeRete, rete, t => t.ElementType == IFCEXP_CDOBJ.Type.Node ? t.NomeNodo : t.NomeRamo);
            Branch(root, "Punti", ifcMgd.POINT_elements, t => t.Layer + " " + t.Handle);
            // Where filters into new lists, but these hold the same element objects, so ticks
            // still reach the elements the export reads.
            Branch(root, "Polilinee 2D", ifcMgd.POLYLINE_elements.Where(t => t.Is2D).ToList(), t => t.Layer + " " + t.Handle);
            Branch(root, "Polilinee 3D", ifcMgd.POLYLINE_elements.Where(t => !t.Is2D).ToList(), t => t.Layer + " " + t.Handle);
            // Ticking the root raises AfterCheck, which cascades down every branch and leaf.
            root.Checked = true;
            root.ExpandAll();
        }

        /// <summary>
        /// Empty collections add no branch; each leaf keeps its element in Tag for
        /// Tv_elements_AfterCheck.
        /// </summary>
        private void Branch<T>(TreeNode root, string text, List<T> elements, Func<T, string> name) where T : SingleElement
        {
            if (elements.Count == 0)
                return;
            TreeNode branch = root.Nodes.Add(diz.TrMsg(text));
            foreach (T el in elements)
                branch.Nodes.Add(new TreeNode(name(el)) { Tag = el });
        }

        /// <summary>
        /// Setting child.Checked raises AfterCheck again for that child, so a change spreads
        /// through the whole subtree; unticking a leaf does not untick its parent.
        /// </summary>
        private void Tv_elements_AfterCheck(object sender, TreeViewEventArgs e)
        {
            foreach (TreeNode child in e.Node.Nodes)
                child.Checked = e.Node.Checked;
            if (e.Node.Tag is SingleElement el)
                el.IsToExport = e.Node.Checked;
        }

        private void B_file_Click(object sender, EventArgs e)
        {
            // A save dialog for export and an open dialog for import, seeded with the current
            // text.
            FileDialog dlg = write ? (FileDialog)new SaveFileDialog() : new OpenFileDialog();
            dlg.Filter = "IFC (*.ifc)|*.ifc";
            dlg.FileName = tb_file.Text;
            if (dlg.ShowDialog(this) == DialogResult.OK)
                tb_file.Text = dlg.FileName;
        }

        private void B_settings_Click(object sender, EventArgs e)
        {
            // The settings object is passed as is, and the calling form is set before the dialog
            // is shown.
            FormSettings form = new FormSettings(settings, diz);
            form.FormChiamante = this;
            form.ShowDialog(this);
        }

        /// <summary>OK needs an IFC file (an existing one to import); the settings are kept for the next time.</summary>
        private void B_ok_Click(object sender, EventArgs e)
        {
            // GetIFCfile has already added .ifc, so the existence check for import applies to the
            // extended name.
            string file = GetIFCfile();
            if (file == "" || (!write && !File.Exists(file)))
            {
                MessageBox.Show(this, diz.TrMsg("Scegliere il file IFC!"), Text);
                return;
            }
            // The count comes from ifcMgd, not from the tree's nodes.
            if (write && ifcMgd.GetMacroElementNumber() == 0)
            {
                MessageBox.Show(this, diz.TrMsg("Nessun elemento selezionato!"), Text);
                return;
            }
            // Settings are saved only on an accepted OK, so a Cancel or a failed check keeps the
            // previous file.
            ObjectSerializer.WriteXML(settings, settingsFile);
            DialogResult = DialogResult.OK;
            Close();
        }

        public IfcSettings getSettings()
        {
            return settings;
        }

        /// <summary>The chosen file, with the .ifc extension added when missing.</summary>
        public string GetIFCfile()
        {
            // Example: "C:\a\model" becomes "C:\a\model.ifc", while "x.IFC" is kept because the
            // comparison ignores case; an empty text stays empty, so B_ok_Click rejects it.
            string file = tb_file.Text.Trim();
            if (file != "" && !file.EndsWith(".ifc", StringComparison.OrdinalIgnoreCase))
                file += ".ifc";
            return file;
        }
    }
}
