using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

namespace CustomListView
{
    /// <summary>
    /// A details ListView whose cells can hold a drop-down list: a click on such a cell shows a combo over it with
    /// the cell's choices, and the choice picked becomes the cell's text. Cells are named by row and column; row -1
    /// gives the choices to that column of every row.
    /// </summary>
    public class ListViewEx : ListView
    {
        private readonly ComboBox combo = new ComboBox();
        private readonly Dictionary<(int row, int col), StringCollection> comboCells = new Dictionary<(int, int), StringCollection>();
        private ListViewItem.ListViewSubItem editing;

        public ListViewEx()
        {
            combo.Visible = false;
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.SelectedIndexChanged += Combo_SelectedIndexChanged;
            combo.Leave += (o, e) => combo.Visible = false;
            Controls.Add(combo);
        }

        public void AddComboBoxCell(int row, int col, StringCollection data)
        {
            comboCells[(row, col)] = data;
        }

        /// <summary>The choices of a cell (its own, else its column's), or null for a plain cell.</summary>
        public StringCollection GetComboBoxCell(int row, int col)
        {
            if (comboCells.TryGetValue((row, col), out StringCollection data)) return data;
            return comboCells.TryGetValue((-1, col), out data) ? data : null;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            combo.Visible = false;
            ListViewHitTestInfo hit = HitTest(e.X, e.Y);
            if (hit.Item == null || hit.SubItem == null) return;
            int col = hit.Item.SubItems.IndexOf(hit.SubItem);
            StringCollection data = GetComboBoxCell(hit.Item.Index, col);
            if (data == null) return;
            ShowCombo(hit.Item, col, data);
        }

        /// <summary>Shows the drop-down over a cell, with its current text selected.</summary>
        public void ShowCombo(ListViewItem item, int col, StringCollection data)
        {
            editing = null;
            combo.Items.Clear();
            foreach (string s in data) combo.Items.Add(s);
            Rectangle r = item.SubItems[col].Bounds;
            if (col < Columns.Count) r.Width = Columns[col].Width;
            combo.Bounds = r;
            combo.SelectedIndex = combo.Items.IndexOf(item.SubItems[col].Text);
            editing = item.SubItems[col];
            combo.Visible = true;
            combo.Focus();
        }

        private void Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (editing != null && combo.SelectedItem != null)
                editing.Text = (string)combo.SelectedItem;
        }
    }
}
