using System.Collections.Generic;
using System.Windows.Forms;

namespace Quatania.CDBIM_Classifications
{
    public static class TreeViewExt
    {
        /// <summary>The tree's nodes at one depth (0 = top), or all of them for level -1, in tree order. The list is
        /// taken before the caller adds nodes under them.</summary>
        public static IEnumerable<TreeNode> GetAllNodes(TreeView tv, int level)
        {
            var list = new List<TreeNode>();
            Collect(tv.Nodes, level, list);
            return list;
        }

        private static void Collect(TreeNodeCollection nodes, int level, List<TreeNode> list)
        {
            foreach (TreeNode n in nodes)
            {
                if (level < 0 || n.Level == level) list.Add(n);
                if (level < 0 || n.Level < level) Collect(n.Nodes, level, list);
            }
        }
    }
}
