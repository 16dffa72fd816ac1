/*
 * A symbol picker that shows 36 symbols in a read-only 4 by 9 grid of images, each cell 34 pixels
 * square. The user chooses with a click followed by OK, or with a double click. values is indexed
 * [row, column] while the grid is indexed [column, row], so every lookup swaps the two. A caller
 * may preselect a cell with setCellFromSimbolo, then reads TextSimbolo or GetImageSimbolo from the
 * current cell after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace CDPuntiMGD
{
	/// <summary>
	/// Symbol picker: a 4 x 9 grid of the point symbols "0".."9", "A".."Z" (the same layout as
	/// 021's variaSimbolo). values[r,c] names the image at grid[c,r].
	/// </summary>
	public class FormSimboli : Form
	{
		static readonly string[,] values = new string[4, 9]{{"0","1","2","3","4","5","6","7","8"},
		                                                    {"9","A","B","C","D","E","F","G","H"},
		                                                    {"I","J","K","L","M","N","O","P","Q"},
		                                                    {"R","S","T","U","V","W","X","Y","Z"}};

		private IDizionarioMgd _diz = IDizionarioFactoryMgd.getFactory().getDizionario("CDPuntiMGD.dll");
		private DataGridView dataGridView1;
		private Button b_OK;
		private Button b_annulla;

		public FormSimboli()
		{
			dataGridView1 = new DataGridView
			{
				AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToResizeRows = false,
				ColumnHeadersVisible = false, RowHeadersVisible = false, MultiSelect = false, ReadOnly = true,
				Location = new Point(8, 8), Size = new Size(9 * 34 + 3, 4 * 34 + 3), Name = "dataGridView1",
			};
			for (int c = 0; c < 9; c++)
				dataGridView1.Columns.Add(new DataGridViewImageColumn { Width = 34 });
			// Rows are added after the columns so each row gets nine image cells.
			dataGridView1.Rows.Add(4);
			for (int r = 0; r < 4; r++)
			{
				dataGridView1.Rows[r].Height = 34;
				for (int c = 0; c < 9; c++)
					dataGridView1[c, r].Value = GetImageDaSimbolo(values[r, c]);
			}
			// A double click closes with OK. The clicked cell has already become current, so
			// TextSimbolo returns it.
			dataGridView1.CellDoubleClick += (s, e) => { DialogResult = DialogResult.OK; Close(); };

			b_OK = new Button { Name = "b_OK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(150, 156), Size = new Size(75, 23) };
			b_annulla = new Button { Name = "b_annulla", Text = _diz.TrMsg("Annulla"), DialogResult = DialogResult.Cancel, Location = new Point(236, 156), Size = new Size(75, 23) };
			Controls.Add(dataGridView1);
			Controls.Add(b_OK);
			Controls.Add(b_annulla);
			AcceptButton = b_OK;
			CancelButton = b_annulla;
			Name = "FormSimboli";
			Text = _diz.TrMsg("Simbolo");
			ClientSize = new Size(324, 188);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>The picture of a symbol: a placeholder drawn in code with the symbol's character.</summary>
		public static Image GetImageDaSimbolo(string simbolo)
		{
			// Each call draws a new 32 by 32 bitmap that the caller owns. A null symbol draws an
			// empty white square.
			Bitmap bmp = new Bitmap(32, 32);
			using (Graphics g = Graphics.FromImage(bmp))
			using (Font font = new Font(FontFamily.GenericSansSerif, 14f, GraphicsUnit.Pixel))
			{
				g.Clear(Color.White);
				g.DrawString(simbolo ?? "", font, Brushes.Black, 8f, 7f);
			}
			return bmp;
		}

		/// <summary>Selects the cell of the given symbol; an unknown symbol leaves the first cell.</summary>
		public void setCellFromSimbolo(string simbolo)
		{
			// The whole table is scanned. Since its 36 entries are all different, at most one cell
			// becomes current.
			for (int r = 0; r < values.GetLength(0); r++)
				for (int c = 0; c < values.GetLength(1); c++)
					if (values[r, c] == simbolo)
						dataGridView1.CurrentCell = dataGridView1[c, r];
		}

		public string TextSimbolo
		{
			// The grid's row and column index the table as [row, column]. For example, row 2,
			// column 3 gives L.
			get { return values[dataGridView1.CurrentCell.RowIndex, dataGridView1.CurrentCell.ColumnIndex]; }
		}

		public Image GetImageSimbolo()
		{
			return GetImageDaSimbolo(TextSimbolo);
		}
	}
}
