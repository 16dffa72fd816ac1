/*
 * A WinForms user control that shows the objects from CdObjectsManager in a tree. Under the root
 * sits one folder node per category holding that category's objects, followed by uncategorized
 * objects and a not-defined entry. The constructor collects the distinct categories, builds the
 * image list and the tree, and wires click and key events to public callbacks that the host must
 * assign. In checkbox mode, GetCheckedObjectsId, SetCheckedObjects and UncheckAll translate
 * between checked nodes and object type ids through each node's BimObj tag. On load, the control
 * turns on composited painting to reduce flicker.
 */
using Quatania.CDBIM_Objects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Quatania.CDBIM_Objects
{
    public class UC_TreeObj : UserControl
    {
        /// <summary>
        /// Category and object nodes hang directly under this node, and the checkbox methods other
        /// than UncheckAll walk only those two levels.
        /// </summary>
        private TreeNode root;
        private Dictionary<int, BimObj> objs;
        private bool hideND;
        private bool checkbox;
        private bool expandAll;
        private System.ComponentModel.IContainer components = null;
        private TreeView tvObj;
        public void SetTreeBGColor(Color val) { this.tvObj.BackColor = val; }
        public void SetTreeFGColor(Color val) { this.tvObj.ForeColor = val; }
        public delegate void NodeClickDelegate(Object selectedObj, TreeNode node);
        /// <summary>
        /// Called for single and double clicks alike, with the node's tag (a BimObj, or null for
        /// folder nodes) and the node itself. It is invoked without a null check, so it must be
        /// assigned before the user clicks.
        /// </summary>
        public NodeClickDelegate NodeClickCallBack;
        public delegate void KeyDownDelegate(Object sender, KeyEventArgs e);
        public KeyDownDelegate KeyDownCallBack;
        List<string> categories = new List<string>();
        /// <summary>
        /// Names the node to preselect; the name of object type 0 instead expands the whole tree,
        /// and "" selects the root.
        /// </summary>
        string sendingName = "";
        public UC_TreeObj(string _sending, bool _hideNotDefined = false, bool _checkbox = false, bool _expandAll = false)
        {
            this.InitializeComponent();
            sendingName = _sending;
            hideND = _hideNotDefined;
            checkbox = _checkbox;
            expandAll = _expandAll;
            // Each category is gathered once, in first-seen order, and that order becomes the
            // order of the folder nodes.
            objs = CdObjectsManager.GetObjects();
            List<string> cats = new List<string>();
            foreach (KeyValuePair<int, BimObj> obj in objs)
            {
                foreach (string c in obj.Value.Categories)
                {
                    if (!cats.Contains(c))
                        cats.Add(c);
                }

            }
            this.categories = cats;
            this.InitTreeView();
            this.tvObj.KeyDown += TvObj_KeyDown;
            this.KeyDown += TvObj_KeyDown;
            this.tvObj.NodeMouseDoubleClick += TvObj_NodeMouseDoubleClick;
            // Single clicks go to the same handler as double clicks, so NodeClickCallBack fires
            // for both.
            this.tvObj.NodeMouseClick += TvObj_NodeMouseDoubleClick;
            this.Load += UC_TreeObj_Load;

        }

        /// <summary>
        /// Returns null when checkboxes are off. Otherwise it walks the root's direct children:
        /// folder nodes (null tag) contribute their checked children, and object nodes contribute
        /// themselves when checked. Each object name is mapped to a type id through GetObjectType,
        /// and an object listed under two categories adds its id only once.
        /// </summary>
        public List<int> GetCheckedObjectsId()
        {
            if (!checkbox)
                return null;
            List<int> retList = new List<int>();
            foreach (TreeNode node in this.root.Nodes)
            {
                if (node.Tag == null)
                {
                    foreach (TreeNode snode in node.Nodes)
                    {
                        if (snode.Tag != null && snode.Checked)
                        {
                            int id = CdObjectsManager.GetObjectType(((BimObj)snode.Tag).Name);
                            if (!retList.Contains(id))
                                retList.Add(id);
                        }
                    }
                }
                else
                {
                    if (node.Checked)
                    {
                        int id = CdObjectsManager.GetObjectType(((BimObj)node.Tag).Name);
                        if (!retList.Contains(id))
                            retList.Add(id);
                    }
                }
            }
            return retList;
        }

        /// <summary>
        /// Only sets checks and never clears them, so call UncheckAll first to replace a selection.
        /// Every node whose object has a matching type id is checked, so an object shown in several
        /// categories is checked in each.
        /// </summary>
        public void SetCheckedObjects(List<int> ids)
        {
            foreach (int id in ids)
            {
                foreach (TreeNode node in this.root.Nodes)
                {
                    if (node.Tag == null)
                    {
                        foreach (TreeNode snode in node.Nodes)
                        {
                            BimObj obj = (BimObj)snode.Tag;
                            if (id == CdObjectsManager.GetObjectType(obj.Name))
                            {
                                snode.Checked = true;
                            }
                        }
                    }
                    else
                    {
                        BimObj obj = (BimObj)node.Tag;
                        if (id == CdObjectsManager.GetObjectType(obj.Name))
                        {
                            node.Checked = true;
                        }
                    }
                }

            }
        }


        /// <summary>
        /// Clears checks at every depth through recursion, unlike the two-level walk of the other
        /// checkbox methods.
        /// </summary>
        public void UncheckAll()
        {
            this.root.Checked = false;
            foreach(TreeNode node in this.root.Nodes)
            {
                UncheckNode(node);
               
            }
        }
        private void UncheckNode(TreeNode node)
        {
            node.Checked = false;
            foreach (TreeNode snode in node.Nodes)
            {
                UncheckNode(snode);
            }
        }

        /// <summary>
        /// WS_EX_COMPOSITE makes Windows paint the control and its children bottom-to-top with
        /// double buffering, which together with OptimizedDoubleBuffer reduces flicker when the
        /// tree redraws.
        /// </summary>
        private void UC_TreeObj_Load(Object sender, EventArgs e)
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            var windowStyleInt = NativeWinAPI.GetWindowLong(Handle, NativeWinAPI.GWL_EXSTYLE);
            windowStyleInt |= NativeWinAPI.WS_EX_COMPOSITE;
            NativeWinAPI.SetWindowLong(Handle, NativeWinAPI.GWL_EXSTYLE, windowStyleInt);
        }

        private void TvObj_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            NodeClickCallBack(e.Node.Tag, e.Node);
        }

        private void TvObj_KeyDown(object sender, KeyEventArgs e)
        {
            KeyDownCallBack(sender, e);

        }
        /// <summary>
        /// Bitmaps are loaded as resources named "_" plus the id, in ascending id order, and ids
        /// without a bitmap are skipped. Nodes use the type id itself as the image index, so an
        /// icon shows correctly only when its bitmap lands at the position equal to its id. The
        /// folder icon is added last, so its index is Count - 1.
        /// </summary>
        private void CreateImageList()
        {
            ImageList imgList = new ImageList();
            List<int> imgKeys = CdObjectsManager.GetObjectsNames().Keys.ToList();
            imgKeys.Sort();
            foreach (int i in imgKeys)
            {
                string iname = "_" + i.ToString();
                Bitmap bmp = (Bitmap)Properties.Icons.ResourceManager.GetObject(iname);
                if (bmp != null)
                    imgList.Images.Add(bmp);
            }
            imgList.Images.Add(Properties.Icons.folder);
            this.tvObj.ImageList = imgList;

        }
        /// <summary>
        /// Category folders skip objects whose type id is 0, while uncategorized objects of type 0
        /// appear at the root unless hideND is set. Node keys are object or category names, which
        /// Find uses later to preselect sendingName.
        /// </summary>
        private void InitTreeView()
        {
            CreateImageList();

            this.tvObj.CheckBoxes = this.checkbox;
            tvObj.HideSelection = false;
            int folderIndex = tvObj.ImageList.Images.Count - 1;
            this.root = tvObj.Nodes.Add("OGGETTI", CdObjectsManager.Diz.TrMsg("OGGETTI"), folderIndex, folderIndex);

            foreach (string cat in categories)
            {
                TreeNode catnode = root.Nodes.Add(cat, cat, folderIndex, folderIndex);
                List<BimObj> objlist = objs.Where(t => t.Value.Categories.Contains(cat)).Select(t => t.Value).ToList().OrderBy(t => t.Name).ToList();
                foreach (BimObj obj in objlist)
                {
                    int imageKey = CdObjectsManager.GetObjectType(obj.Name);
                    if (imageKey != 0)
                    {
                        TreeNode snode = catnode.Nodes.Add(obj.Name, obj.Name, imageKey, imageKey);
                        snode.Tag = obj;
                    }
                }
            }
            List<BimObj> objlistcat0 = objs.Where(t => t.Value.Categories.Count == 0).Select(t => t.Value).ToList().OrderBy(t => t.Name).ToList();
            foreach (BimObj obj in objlistcat0)
            {
                int imageKey = CdObjectsManager.GetObjectType(obj.Name);
                if (imageKey != 0 || !hideND)
                {
                    TreeNode snode = root.Nodes.Add(obj.Name, obj.Name, imageKey, imageKey);
                    snode.Tag = obj;
                }
            }
            if (!hideND)
            {
                int key = 0;
                string notdef = CdObjectsManager.GetObjectName(key);
                TreeNode snode = root.Nodes.Add(notdef, notdef, key, key);
                // objs must contain key 0, or this lookup throws KeyNotFoundException.
                snode.Tag = objs[key];
            }

            // By default only the root is expanded, which shows the folders and the root-level
            // objects.
            if (!expandAll)
                this.root.Expand();
            else
                this.tvObj.ExpandAll();
            if (sendingName != "" && sendingName != CdObjectsManager.GetObjectName(0))
            {
                // Searches every level of the tree; when an object sits in several categories, the
                // first match found is selected.
                TreeNode[] findNode = this.tvObj.Nodes.Find(sendingName, true);
                if (findNode.Count() > 0)
                {
                    this.tvObj.SelectedNode = findNode[0];
                    this.tvObj.SelectedNode.EnsureVisible();
                }
            }
            else
            {

                if (sendingName == CdObjectsManager.GetObjectName(0))
                    this.tvObj.ExpandAll();
                else 
                    this.tvObj.SelectedNode = root;
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tvObj = new TreeView();
            this.SuspendLayout();
            this.tvObj.Dock = DockStyle.Fill;
            this.tvObj.HideSelection = false;
            this.tvObj.Location = new Point(0, 0);
            this.tvObj.Name = "tvObj";
            this.tvObj.Size = new Size(290, 410);
            this.tvObj.TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tvObj);
            this.Name = "UC_TreeObj";
            this.Size = new Size(290, 410);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Win32 entry points used only to add an extended window style: GWL_EXSTYLE (-20) selects the
    /// extended-style slot, and WS_EX_COMPOSITE is the composited-painting flag.
    /// </summary>
    internal static class NativeWinAPI
    {
        [DllImport("user32")]
        internal static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32")]
        internal static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        internal static readonly int GWL_EXSTYLE = -20;
        internal static readonly int WS_EX_COMPOSITE = 0x02000000;
    }
}
