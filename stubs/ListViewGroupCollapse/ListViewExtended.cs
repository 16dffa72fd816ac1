// Stand-in for ListViewGroupCollapse's ListViewExtended (not served): a ListView whose groups can be hidden (their items set aside) and shown again.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ListViewGroupCollapse
{
    /// <summary>Group states (the list view's LVGS_ flags).</summary>
    [Flags]
    public enum ListViewGroupState
    {
        Normal = 0,
        Collapsed = 1,
        Hidden = 2,
        NoHeader = 4,
        Collapsible = 8,
        Focused = 16,
        Selected = 32,
        SubSeted = 64,
        SubSetLinkFocused = 128
    }

    public class ListViewExtended : ListView
    {
        private readonly Dictionary<ListViewGroup, List<ListViewItem>> hidden = new Dictionary<ListViewGroup, List<ListViewItem>>();

        /// <summary>Sets the state of the group with this header, or of every group when the name is empty. A hidden
        /// group's items leave the list and come back, in their order, when the group is set without Hidden.</summary>
        public void SetGroupState(ListViewGroupState state, string groupName)
        {
            BeginUpdate();
            foreach (ListViewGroup group in Groups)
            {
                if (!string.IsNullOrEmpty(groupName) && group.Header != groupName) continue;
                bool isHidden = hidden.ContainsKey(group);
                if ((state & ListViewGroupState.Hidden) != 0 && !isHidden)
                {
                    var items = new List<ListViewItem>();
                    foreach (ListViewItem item in group.Items) items.Add(item);
                    foreach (ListViewItem item in items) Items.Remove(item);
                    hidden[group] = items;
                }
                else if ((state & ListViewGroupState.Hidden) == 0 && isHidden)
                {
                    foreach (ListViewItem item in hidden[group])
                    {
                        Items.Add(item);
                        item.Group = group;
                    }
                    hidden.Remove(group);
                }
            }
            EndUpdate();
        }
    }
}
