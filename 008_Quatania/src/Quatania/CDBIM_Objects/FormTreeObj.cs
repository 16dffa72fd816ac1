using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quatania.CDBIM_Objects
{
    /// <summary>
    /// The object-type picker: a borderless popup holding the catalogue tree (UC_TreeObj), opened at the
    /// caller's Location with the current object's name selected. Clicking an object, or Enter on it,
    /// closes it with OK and SelectedObject; Escape closes it with Cancel.
    /// </summary>
    public class FormTreeObj : Form
    {
        private UC_TreeObj ucTree;

        public BimObj SelectedObject { get; private set; }

        public FormTreeObj(string currentObjectName)
        {
            StartPosition = FormStartPosition.Manual;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ControlBox = false;
            ShowInTaskbar = false;
            KeyPreview = true;
            Text = "";
            Size = new Size(300, 420);

            ucTree = new UC_TreeObj(currentObjectName ?? "");
            ucTree.Dock = DockStyle.Fill;
            ucTree.NodeClickCallBack = NodeClick;
            ucTree.KeyDownCallBack = TreeKeyDown;
            Controls.Add(ucTree);
        }

        private void NodeClick(object selectedObj, TreeNode node)
        {
            if (selectedObj is BimObj obj)
                Select(obj);
        }

        private void TreeKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                if (!Modal) Close();
            }
            else if (e.KeyCode == Keys.Enter && (sender as TreeView)?.SelectedNode?.Tag is BimObj obj)
            {
                Select(obj);
            }
        }

        private void Select(BimObj obj)
        {
            SelectedObject = obj;
            DialogResult = DialogResult.OK;
            if (!Modal) Close();
        }
    }
}
