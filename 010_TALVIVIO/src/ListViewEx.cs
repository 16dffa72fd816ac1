/*
 * Turns a details-view list into an in-place cell editor: a press and release on a registered cell
 * lays a TextBox or a drop-down ComboBox over that cell. OnMouseDown arms the edit and hides both
 * editors. OnMouseUp finds the clicked cell with an LVM_GETSUBITEMRECT query, stores it in the
 * shared row and col fields, and looks up the cell's rule in customCells. The editors later write
 * their result back into that same row and col, so those fields must not change between showing an
 * editor and committing it. Text edits go through an optional delegate that can reject the new
 * value.
 */
using System;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics;

namespace TALVIVIO
{
	/// <summary>
	/// Summary description for ListViewEx.
	/// </summary>
	public class ListViewEx : ListView
	{
		/// <summary>
		/// Receives the typed text and the row's current Tag; returning false keeps the text box
		/// open and leaves the cell unchanged.
		/// </summary>
		public delegate bool IsValidIdDelegate(string id, string previous);
		private IsValidIdDelegate mydel = null;
		/// <summary>
		/// When true, a row with fewer subitems than columns is padded with empty subitems before
		/// an editor opens, so the clicked column has a subitem to show and write.
		/// </summary>
		private bool addSubItem = false;
		public bool AddSubItem
		{
			set { addSubItem = value; }
		}
		private bool hideComboAfterSelChange = false;
		public bool HideComboAfterSelChange
		{
			set { hideComboAfterSelChange = value; }
		}
		private bool mouseDown = false;
		private int row = -1;
		private int col = -1;
		private TextBox textBox = new TextBox();
		private ComboBox combo = new ComboBox();
		/// <summary>
		/// Maps a SubItem key to null for a text cell, or to a StringCollection of choices for a
		/// combo cell; -1 in a key's row or col matches any row or column.
		/// </summary>
		private Hashtable customCells = new Hashtable();
		internal struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}
		internal class Win32
		{
			public const int LVM_GETSUBITEMRECT = 0x1000 + 56;
			public const int LVIR_BOUNDS = 0;

			[DllImport("user32.dll", SetLastError = true)]
			public static extern int SendMessage(IntPtr hWnd, int messageID, int wParam, ref RECT lParam);
		}
		public ListViewEx()
		{
			InitializeComponent();
		}
		private void InitializeComponent()
		{
			textBox.Visible = false;
			textBox.BorderStyle = BorderStyle.FixedSingle;
			textBox.KeyDown += new KeyEventHandler(TextBox_KeyDown);
			textBox.Validating += new CancelEventHandler(TextBox_Validating);
			combo.Visible = false;
			this.Controls.Add(textBox);
			this.Controls.Add(combo);
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.SelectedIndexChanged += new EventHandler(combo_SelectedIndexChanged);
		}
		private void TextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (row == -1 || col == -1)//this requirement so that we won't accidently change other items
				return;//that is when user clicked on an area not part of any item
			// With no delegate the result is null rather than false, so the edit is accepted.
			bool? res = mydel?.Invoke(textBox.Text, (string)Items[row].Tag);
			if (res == false)
			{
				e.Cancel = true;
				return;
			}
			// The Tag takes the new text along with the cell, so the next validation receives it
			// as the previous value.
			Items[row].SubItems[col].Text = textBox.Text;
			Items[row].Tag = textBox.Text;
			textBox.Hide();
		}
		public void SetDel(IsValidIdDelegate del)
		{
			mydel = del;
		}
		/// <summary>
		/// Enter and Escape both only move focus to the list, which raises Validating on the text
		/// box, so either key commits the text unless the delegate rejects it.
		/// </summary>
		private void TextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
				this.Focus();
		}
		/// <summary>
		/// For each column i it asks for the bounds of subitem i+1, passing that index in top and
		/// the flag in left; the call overwrites them with the bounds. A point left of subitem 1
		/// means column 0. Example: columns 100 and 80 wide, X=130: subitem 1 spans 100 to 180, so
		/// col is 1; X=50 gives col 0. The returned RECT holds the bounds from the last query.
		/// </summary>
		private RECT GetSubItemRect(Point clickPoint)
		{
			RECT subItemRect = new RECT();
			// Reset first so that a miss leaves both -1, which callers treat as no cell.
			row = col = -1;
			ListViewItem item = GetItemAt(clickPoint.X, clickPoint.Y);
			if (item != null)
			{
				for (int i = 0; i < Columns.Count; i++)
				{
					//LVM_GETSUBITEMRECT.LVIR_BOUNDS retrieves left and right bounds of subitem
					//LVM_GETSUBITEMRECT.LVIR_LABEL retrieves top and bottom bounds. don't use this flag instead
					//specify the index of the subitem
					subItemRect.top = i + 1;
					subItemRect.left = Win32.LVIR_BOUNDS;
					try
					{
						int result = Win32.SendMessage(Handle, Win32.LVM_GETSUBITEMRECT, item.Index, ref subItemRect);
						if (result != 0)
						{
							if (clickPoint.X < subItemRect.left)
							{
								//this means that W/O view, coz if in other views, listview seems to set
								//the left bounds to 0 for the SubItems (not Subitem[0]). Note that subitem[0] is only accessed
								//if user clicks on his first column and not outside the app area
								row = item.Index;
								col = 0;
								break;
							}
							else if (clickPoint.X >= subItemRect.left & clickPoint.X <= subItemRect.right)
							{
								row = item.Index;
								col = i + 1;
								break;
							}
						}
						else
						{
							// A zero result becomes a Win32Exception that the catch below only
							// traces, so the loop goes on with the next column.
							throw new Win32Exception();
						}
					}
					catch (Win32Exception win32Exc)
					{
						Trace.WriteLine(String.Format("Exception while getting subitem rect, {0}", win32Exc.Message));
					}
				}
			}
			return subItemRect;
		}
		/// <summary>
		/// Equals and GetHashCode are not overridden, so as a Hashtable key each instance is
		/// distinct; lookups go through GetKey, which compares the fields.
		/// </summary>
		internal class SubItem//pair of (row, col) indices
		{
			public readonly int row, col;
			public SubItem(int row, int col)
			{
				this.row = row;
				this.col = col;
			}
		}
		/// <summary>
		/// A row or col of -1 applies the rule to a whole column, a whole row or, with both, every
		/// cell. Each call adds a new key, even for a pair already registered.
		/// </summary>
		public void AddEditableCell(int row, int col)
		{
			customCells[new SubItem(row, col)] = null;
		}
		public void AddComboBoxCell(int row, int col, StringCollection data)
		{
			customCells[new SubItem(row, col)] = data;
		}
		/// <summary>
		/// Any exception while copying the array is traced, and no cell is registered.
		/// </summary>
		public void AddComboBoxCell(int row, int col, string[] data)
		{
			try
			{
				StringCollection strColl = new StringCollection();
				strColl.AddRange(data);
				AddComboBoxCell(row, col, strColl);
			}
			catch (System.Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}
		public void HideComboBox()
		{
			if (combo != null)
			{
				combo.Items.Clear();
				combo.Hide();
			}
		}
		/// <summary>
		/// If the row has no subitem at col, the ArgumentOutOfRangeException is swallowed and the
		/// combo stays hidden; ShowTextBox below behaves the same way.
		/// </summary>
		private void ShowComboBox(Point location, Size sz, StringCollection data)
		{
			try
			{
				combo.Size = sz; combo.Location = location;
				combo.Items.Clear();
				foreach (string s in data)
					combo.Items.Add(s);
				combo.Text = Items[row].SubItems[col].Text;
				combo.DropDownWidth = GetDropDownWidth(data);
				combo.Show();
			}
			catch (System.ArgumentOutOfRangeException)
			{
			}
		}
		private void ShowTextBox(Point location, Size sz)
		{
			try
			{
				textBox.Size = sz; textBox.Location = location;
				textBox.Text = Items[row].SubItems[col].Text;
				textBox.Show(); textBox.Focus();
			}
			catch (System.ArgumentOutOfRangeException)
			{
			}
		}
		/// <summary>
		/// Both editors are hidden on every release; an editor opens only after a press seen by
		/// OnMouseDown, with FullRowSelect on and the Details view.
		/// </summary>
		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				textBox.Visible = combo.Visible = false;
				if (!mouseDown)
					return;
				if (!FullRowSelect || View != View.Details)
					return;//editing will be done only if these criteria are met
				mouseDown = false;
				RECT rect = GetSubItemRect(new Point(e.X, e.Y));
				if (row != -1 && col != -1)//will be -1 if we clicked outside of any item
				{
					SubItem key = GetKey(new SubItem(row, col));
					if (key != null)
					{
						Size sz = new Size(Columns[col].Width, Items[row].Bounds.Height);
						//before giving control over to user, create a subitem for the respective item
						//so that the user may enter data in this subitem (user cannot create subitem) 
						Point location = col == 0 ? new Point(0, rect.top) : new Point(rect.left, rect.top);
						ValidateAndAddSubItems();
						// A null value marks a text cell; any other value is the StringCollection
						// given to AddComboBoxCell.
						if (customCells[key] == null)
							ShowTextBox(location, sz);
						else
							ShowComboBox(location, sz, (StringCollection)customCells[key]);
					}
				}
			}
			catch (System.Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}
		private void ValidateAndAddSubItems()
		{
			try
			{
				while (Items[row].SubItems.Count < Columns.Count && addSubItem)
					Items[row].SubItems.Add("");
			}
			catch (System.Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}
		/// <summary>
		/// Measures the string with the most characters in the list's font; for "ab", "abcdef" and
		/// "abc" it measures "abcdef". An empty list keeps the combo's own width.
		/// </summary>
		private int GetDropDownWidth(StringCollection data)
		{
			if (0 == data.Count)
				return combo.Width;
			else
			{
				string longest = data[0];
				foreach (string cb in data)
				{
					if (longest.Length < cb.Length)
					{
						longest = cb;
					}
				}
				SizeF size = this.CreateGraphics().MeasureString(longest, this.Font);
				return (int)(size.Width);
			}
		}
		/// <summary>
		/// Returns the first key, in Hashtable enumeration order, whose row and col match the cell
		/// exactly or through a -1 wildcard, or null when none does; an exact rule does not win
		/// over a wildcard rule that is enumerated first.
		/// </summary>
		private SubItem GetKey(SubItem cell)
		{
			try
			{
				foreach (SubItem rule in customCells.Keys)
				{
					if (rule.row == cell.row && rule.col == cell.col)
					{
						return rule;
					}
					else if (rule.row == -1 && rule.col == cell.col)
					{
						return rule;
					}
					else if (rule.row == cell.row && rule.col == -1)
					{
						return rule;
					}
					else if (rule.row == -1 && rule.col == -1)
					{
						return rule;
					}
				}
			}
			catch (System.Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
			return null;
		}
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				mouseDown = true;
				textBox.Hide();
				combo.Hide();
			}
			catch (System.Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}
		/// <summary>
		/// Writes the chosen text into the cell found by the last mouse release.
		/// </summary>
		private void combo_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (row != -1 && col != -1)
				{
					Items[row].SubItems[col].Text = combo.Text;
					combo.Visible = !hideComboAfterSelChange;
				}
			}
			catch (System.Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}
	}
}
