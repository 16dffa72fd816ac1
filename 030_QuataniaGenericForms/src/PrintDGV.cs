/*
 * Prints or previews a DataGridView as a plain table. The page and printer settings live in static
 * fields shared by every call: Page_Setup_DataGridView edits them and Documento copies them into
 * each new PrintDocument. Each PrintPage event draws one page through Pagina, which returns the
 * row the next page starts from.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Quatania.GenericForms
{
	/// <summary>
	/// Prints a grid: the title, then the visible columns' headers and the rows' shown values as a
	/// table, as many rows a page as fit, on the page settings chosen with Page_Setup_DataGridView.
	/// </summary>
	public static class PrintDGV
	{
		private static PageSettings _pageSettings = new PageSettings();
		private static PrinterSettings _printerSettings = new PrinterSettings();

		public static void Page_Setup_DataGridView()
		{
			using (PageSetupDialog dlg = new PageSetupDialog())
			{
				dlg.PageSettings = _pageSettings;
				dlg.PrinterSettings = _printerSettings;
				dlg.ShowDialog();
			}
		}

		public static void Print_Preview_DataGridView(DataGridView dgv, string title)
		{
			using (PrintDocument doc = Documento(dgv, title))
			using (PrintPreviewDialog dlg = new PrintPreviewDialog())
			{
				dlg.Document = doc;
				dlg.ShowDialog();
			}
		}

		public static void Print_DataGridView(DataGridView dgv, string title)
		{
			using (PrintDocument doc = Documento(dgv, title))
			using (PrintDialog dlg = new PrintDialog())
			{
				dlg.Document = doc;
				dlg.UseEXDialog = true;
				if (dlg.ShowDialog() == DialogResult.OK)
					doc.Print();
			}
		}

		internal static PrintDocument Documento(DataGridView dgv, string title)
		{
			PrintDocument doc = new PrintDocument();
			doc.DocumentName = title;
			// The page settings are cloned, so changes to this document's defaults stay off the
			// shared settings; the printer settings object is shared as is.
			doc.DefaultPageSettings = (PageSettings)_pageSettings.Clone();
			doc.PrinterSettings = _printerSettings;
			int riga = 0;
			// Both handlers capture riga; resetting it at BeginPrint lets the same document be
			// printed again, for example from the preview, starting at the first row.
			doc.BeginPrint += (s, e) => riga = 0;
			doc.PrintPage += (s, e) => riga = Pagina(dgv, title, e, riga);
			return doc;
		}

		/// <summary>Draws the page from row primaRiga on; returns the first row of the next page.</summary>
		private static int Pagina(DataGridView dgv, string title, PrintPageEventArgs e, int primaRiga)
		{
			Graphics g = e.Graphics;
			Rectangle m = e.MarginBounds;
			Font font = dgv.Font;
			using (Font bold = new Font(font, FontStyle.Bold))
			{
				float y = m.Top;
				if (!string.IsNullOrEmpty(title))
				{
					g.DrawString(title, bold, Brushes.Black, m.Left, y);
					y += bold.GetHeight(g) * 1.5f;
				}
				List<DataGridViewColumn> colonne = new List<DataGridViewColumn>();
				float larghezza = 0;
				foreach (DataGridViewColumn c in dgv.Columns)
					if (c.Visible)
					{
						colonne.Add(c);
						larghezza += c.Width;
					}
				// Columns print in their on-screen order, not their order in the Columns
				// collection.
				colonne.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
				// Columns wider than the margins are shrunk in proportion and never enlarged: 1000
				// px of columns in 800 px of margin gives scala 0.8, and a 250 px column prints
				// 200 wide.
				float scala = larghezza > m.Width ? m.Width / larghezza : 1f;
				// Row height is the font's line height plus 4 for padding; the header row uses the
				// same height.
				float h = font.GetHeight(g) + 4;
				float x = m.Left;
				foreach (DataGridViewColumn c in colonne)
				{
					Cella(g, c.HeaderText, bold, x, y, c.Width * scala, h);
					x += c.Width * scala;
				}
				y += h;
				int r = primaRiga;
				for (; r < dgv.Rows.Count; r++)
				{
					DataGridViewRow row = dgv.Rows[r];
					// The new-row placeholder and hidden rows are skipped and take no space on the
					// page.
					if (row.IsNewRow || !row.Visible)
						continue;
					// A row that would cross the bottom margin ends the page; r then points at it
					// and becomes the next page's first row.
					if (y + h > m.Bottom)
						break;
					x = m.Left;
					foreach (DataGridViewColumn c in colonne)
					{
						object v = row.Cells[c.Index].FormattedValue;
						// Formatted values that are not strings print as blank cells.
						Cella(g, v is string ? (string)v : "", font, x, y, c.Width * scala, h);
						x += c.Width * scala;
					}
					y += h;
				}
				// A page follows only while rows remain, unless the one left is the new-row
				// placeholder, which would otherwise yield a page holding only headers.
				e.HasMorePages = r < dgv.Rows.Count && !(r == dgv.Rows.Count - 1 && dgv.Rows[r].IsNewRow);
				return r;
			}
		}

		private static void Cella(Graphics g, string testo, Font font, float x, float y, float w, float h)
		{
			RectangleF rect = new RectangleF(x, y, w, h);
			g.DrawRectangle(Pens.Black, x, y, w, h);
			// Text is centred vertically, kept to one line and trimmed with an ellipsis at the
			// cell's width.
			using (StringFormat sf = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
				g.DrawString(testo, font, Brushes.Black, rect, sf);
		}
	}
}
