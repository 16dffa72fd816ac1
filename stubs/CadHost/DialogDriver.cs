// Stand-in for the user at the CAD program's dialogs in script mode: each script line acts on the dialog on top.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CadDrawing;

namespace CadHost
{
    /// <summary>While a modal dialog is open, each script line is one action on it: "name=value" sets a control
    /// (text, list item ["[x]item" ticks it], check box, number, slider, grid cell "column,row" [",text" typed into it | ",*dblclick*"], property grid row "label,value"), "name" clicks a button or control (by name or by its text), "name@x,y" clicks a control at
    /// the point (x, y) of its client area, an empty line
    /// presses the accept button (a message box's default), "*wait*" leaves it to work until a message box
    /// is on top (a progress window), "*help*" presses the caption's help button, "*cancel*" or the end of the script closes it.</summary>
    public class DialogDriver
    {
        readonly Host host;
        Form announced;
        Form acting;
        Form waiting;
        string pending;
        int waits;

        public DialogDriver(Host host)
        {
            this.host = host;
            NewTimer();
        }

        /// <summary>The dialogs the script has met, disposed when the script ends (Program) rather than by Mono's
        /// finalizers, which crash when a closed message box is released after the dialog that owned it.</summary>
        public static readonly List<Form> Shown = new List<Form>();

        /// <summary>A timer does not tick again while its own tick runs, so each action that may open a
        /// nested dialog gets a timer of its own.</summary>
        Timer NewTimer()
        {
            var timer = new Timer { Interval = 30 };
            timer.Tick += Tick;
            timer.Start();
            return timer;
        }

        void Tick(object sender, EventArgs e)
        {
            Form top = null;
            foreach (Form f in Application.OpenForms)
                if (f.Modal && f.Visible) top = f;
            if (top == null || top == acting || top == waiting) return;
            waiting = null;
            if (top.UseWaitCursor) return; // busy (the hourglass): the user waits
            if (top != announced)
            {
                announced = top;
                Shown.Add(top);
                string message = top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(top) as string;
                Session.Log("dialog " + top.Name + " \"" + top.Text + "\"" + (message != null ? ": " + message : ""));
            }
            string line = pending ?? host.Next("dialog " + top.Name);
            pending = null;
            if (line == "*wait*")
            {
                // The user waits for the work's message; when it is already there, the next line answers it.
                Session.Log("  " + line);
                if (top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance) == null) { waiting = top; return; }
                line = host.Next("dialog " + top.Name);
            }
            // A button still disabled while its dialog finishes some work: the user waits for it (up to 3 s).
            if (line != null && line.Length > 0 && line.IndexOf('=') < 0 && Find(top, line) is Control b && b is IButtonControl && !b.Enabled && waits++ < 100)
            {
                pending = line;
                return;
            }
            waits = 0;
            Session.Log("  " + (line ?? Host.Cancel));
            Form outer = acting;
            acting = top;
            Timer nested = NewTimer();
            try { Act(top, line); }
            catch (Exception ex) { Session.Log("  dialog action failed: " + ex.Message); }
            finally
            {
                nested.Dispose();
                acting = outer;
            }
        }

        /// <summary>A script line naming a control or item of an open palette set window (the API stand-in's "PaletteSet"
        /// windows: modeless) acts on it as on a dialog: "name" clicks it, "name=value" sets it (a tree node by its path).</summary>
        public bool ActOnPalette(string line)
        {
            int eq = line.IndexOf('=');
            string name = eq > 0 ? line.Substring(0, eq) : line;
            foreach (Form f in Application.OpenForms)
            {
                // Palette sets and the commands' other modeless windows (a modal dialog is driven by Tick).
                if (f is MainWindow || !f.Visible || (Find(f, name) == null && FindItem(f, name) == null)) continue;
                Session.Log("palette " + f.Text + ": " + line);
                try { Act(f, line); }
                catch (Exception ex) { Session.Log("  palette action failed: " + ex.Message); }
                return true;
            }
            return false;
        }

        static void Act(Form form, string line)
        {
            if (line == null)
            {
                if (form.CancelButton is IButtonControl c) c.PerformClick();
                if (form.Visible) { form.DialogResult = DialogResult.Cancel; form.Close(); }
                return;
            }
            if (line.Length == 0)
            {
                IButtonControl accept = form.AcceptButton ?? FirstButton(form);
                accept?.PerformClick();
                return;
            }
            if (line == "*help*") { typeof(Form).GetMethod("OnHelpButtonClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new CancelEventArgs() }); return; }
            int eq = line.IndexOf('='), at = line.LastIndexOf('@');
            if (eq < 0 && at > 0 && Find(form, line.Substring(0, at)) is Control pressed)
            {
                string[] xy = line.Substring(at + 1).Split(',');
                var mouse = new MouseEventArgs(MouseButtons.Left, 1, int.Parse(xy[0], CultureInfo.InvariantCulture), int.Parse(xy[1], CultureInfo.InvariantCulture), 0);
                foreach (string raise in new[] { "OnMouseDown", "OnClick", "OnMouseClick", "OnMouseUp" })
                    typeof(Control).GetMethod(raise, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pressed, new object[] { mouse });
                return;
            }
            string name = eq > 0 ? line.Substring(0, eq) : line;
            Control control = Find(form, name);
            if (control == null && FindItem(form, name) is ToolStripItem item)
            {
                if (item is ToolStripComboBox box)
                    box.SelectedIndex = box.Items.IndexOf(line.Substring(eq + 1)) is int k && k >= 0 ? k : throw new ArgumentException(name + " has no item " + line.Substring(eq + 1));
                else
                {
                    // A click presses the button first: items that act on MouseDown get it as well.
                    typeof(ToolStripItem).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                    item.PerformClick();
                }
                return;
            }
            if (control == null && (name == "fileName" || name == "fileType")) control = FileNameBox(form, name + "ComboBox");
            if (control == null) throw new ArgumentException("no control " + name);
            if (eq < 0) { Click(control); return; }
            string value = line.Substring(eq + 1);
            switch (control)
            {
                case ComboBox combo:
                    int index = combo.FindStringExact(value);
                    if (index >= 0) combo.SelectedIndex = index;
                    else if (combo.DropDownStyle != ComboBoxStyle.DropDownList) combo.Text = value;
                    else throw new ArgumentException(name + " has no item " + value);
                    break;
                case ListBox list:
                    list.SelectedIndex = list.FindStringExact(value);
                    break;
                case CheckBox check:
                    check.Checked = IsTrue(value);
                    break;
                case RadioButton radio:
                    radio.Checked = IsTrue(value);
                    break;
                case DataGridView grid:
                    string[] cell = value.Split(new[] { ',' }, 3);
                    DataGridViewCell clicked = grid[int.Parse(cell[0], CultureInfo.InvariantCulture), int.Parse(cell[1], CultureInfo.InvariantCulture)];
                    // "column,row,*ctrl*": the user ctrl-clicks the cell, adding it to the cells selected.
                    if (cell.Length > 2 && cell[2] == "*ctrl*") { clicked.Selected = true; break; }
                    grid.CurrentCell = clicked;
                    if (cell.Length > 2 && cell[2] == "*dblclick*")
                        typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.CurrentCell.ColumnIndex, grid.CurrentCell.RowIndex) });
                    else if (cell.Length > 2)
                    {
                        // What the grid posted on the move (a refresh of its rows) runs before the user's first key, as it would.
                        Application.DoEvents();
                        if (grid.BeginEdit(true) && grid.EditingControl != null) grid.EditingControl.Text = cell[2];
                    }
                    break;
                case TabControl tabs:
                    int page = tabs.TabPages.Cast<TabPage>().ToList().FindIndex(t => t.Text == value);
                    tabs.SelectedIndex = page >= 0 ? page : int.Parse(value, CultureInfo.InvariantCulture);
                    break;
                case TreeView tree:
                    // "path,*check*": the user clicks the node's check box.
                    bool tick = value.EndsWith(",*check*");
                    if (tick) value = value.Substring(0, value.Length - 8);
                    tree.SelectedNode = FindNode(tree.Nodes, value) ?? throw new ArgumentException(name + " has no node " + value);
                    if (tick)
                    {
                        FieldInfo reason = typeof(TreeNode).GetField("check_reason", BindingFlags.NonPublic | BindingFlags.Instance);
                        reason?.SetValue(tree.SelectedNode, TreeViewAction.ByMouse);
                        tree.SelectedNode.Checked = !tree.SelectedNode.Checked;
                        reason?.SetValue(tree.SelectedNode, TreeViewAction.Unknown);
                    }
                    break;
                case ListView view when value.StartsWith("[x]") || value.StartsWith("[ ]"):
                    // "[x]text" ticks an item's check box, "[ ]text" clears it.
                    foreach (ListViewItem i in view.Items) if (i.Text == value.Substring(3)) i.Checked = value[1] == 'x';
                    break;
                case ListView view:
                    foreach (ListViewItem i in view.Items) i.Selected = i.Text == value;
                    break;
                case TrackBar bar:
                    // The slider dragged to the value: it tells of the move as a drag does.
                    bar.Value = int.Parse(value, CultureInfo.InvariantCulture);
                    typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { EventArgs.Empty });
                    break;
                case PropertyGrid props:
                    // "Label,value": the row of that label gets the value (typed as the grid's editor does) and the grid tells of the change.
                    int comma = value.IndexOf(',');
                    string label = value.Substring(0, comma);
                    PropertyDescriptor row = null;
                    foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(props.SelectedObject))
                        if (pd.DisplayName == label) row = pd;
                    if (row == null) throw new ArgumentException(name + " has no row " + label);
                    object old = row.GetValue(props.SelectedObject);
                    row.SetValue(props.SelectedObject, row.Converter.ConvertFromInvariantString(value.Substring(comma + 1)));
                    typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(props, new object[] { new PropertyValueChangedEventArgs(new Row(row, row.GetValue(props.SelectedObject)), old) });
                    break;
                case NumericUpDown number:
                    number.Value = decimal.Parse(value, CultureInfo.InvariantCulture);
                    break;
                default:
                    control.Text = value;
                    break;
            }
        }

        /// <summary>The file name box of a file dialog ("fileName=PATH"), or its file type list ("fileType=text of a filter"):
        /// Mono's file dialog names none of its controls.</summary>
        static Control FileNameBox(Form form, string field)
        {
            const BindingFlags any = BindingFlags.NonPublic | BindingFlags.Instance;
            return form.GetType().GetField("owner", any)?.GetValue(form) is FileDialog d ? typeof(FileDialog).GetField(field, any)?.GetValue(d) as Control : null;
        }

        /// <summary>The grid row a script line changed, as a property grid's change event carries it.</summary>
        class Row : GridItem
        {
            readonly PropertyDescriptor descriptor;
            readonly object value;
            public Row(PropertyDescriptor descriptor, object value) { this.descriptor = descriptor; this.value = value; }
            public override GridItemCollection GridItems => null;
            public override GridItemType GridItemType => GridItemType.Property;
            public override string Label => descriptor.DisplayName;
            public override GridItem Parent => null;
            public override PropertyDescriptor PropertyDescriptor => descriptor;
            public override object Value => value;
            public override bool Select() => false;
        }

        static bool IsTrue(string value) => value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);

        static void Click(Control control)
        {
            if (control is IButtonControl button) button.PerformClick();
            else typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        static IButtonControl FirstButton(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is IButtonControl b) return b;
                IButtonControl inner = FirstButton(c);
                if (inner != null) return inner;
            }
            return null;
        }

        static TreeNode FindNode(TreeNodeCollection nodes, string path)
        {
            foreach (TreeNode n in nodes)
            {
                if (n.FullPath == path) return n;
                TreeNode inner = FindNode(n.Nodes, path);
                if (inner != null) return inner;
            }
            return null;
        }

        /// <summary>A tool strip item (button, combo, menu item) by name: in the tool strips, or a field of a control
        /// (context menu items).</summary>
        static ToolStripItem FindItem(Control parent, string name)
        {
            if (parent is ToolStrip strip)
                foreach (ToolStripItem i in strip.Items)
                    if (i.Name == name) return i;
            if (parent.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)?.GetValue(parent) is ToolStripItem field) return field;
            foreach (Control c in parent.Controls)
            {
                ToolStripItem inner = FindItem(c, name);
                if (inner != null) return inner;
            }
            return null;
        }

        static Control Find(Control parent, string name)
        {
            foreach (Control c in parent.Controls)
                if (c.Name == name) return c;
            foreach (Control c in parent.Controls)
                if (c is IButtonControl && c.Text.Replace("&", "") == name) return c;
            foreach (Control c in parent.Controls)
            {
                Control inner = Find(c, name);
                if (inner != null) return inner;
            }
            return null;
        }
    }
}
