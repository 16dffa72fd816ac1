// Stands in for SpreadsheetLight's SLPicture (a picture placed on a worksheet), written from the suite's callers.
using System.IO;

namespace SpreadsheetLight.Drawing
{
    /// <summary>A picture from a file, placed at a zero-based (row, column) anchor with fractional offsets.</summary>
    public class SLPicture
    {
        internal readonly byte[] Data;
        internal readonly string Extension;
        internal int WidthInPixels;
        internal int HeightInPixels;
        internal double TopRow;
        internal double LeftColumn;

        public SLPicture(string pictureFileName)
        {
            Data = File.ReadAllBytes(pictureFileName);
            Extension = Path.GetExtension(pictureFileName).TrimStart('.').ToLowerInvariant();
            using (var ms = new MemoryStream(Data))
            using (var img = System.Drawing.Image.FromStream(ms))
            {
                WidthInPixels = img.Width;
                HeightInPixels = img.Height;
            }
        }

        public void ResizeInPixels(int width, int height)
        {
            WidthInPixels = width;
            HeightInPixels = height;
        }

        /// <summary>Top-left corner: 0-based row and column; the fraction is the offset inside the cell.</summary>
        public void SetPosition(double topRow, double leftColumn)
        {
            TopRow = topRow;
            LeftColumn = leftColumn;
        }
    }
}
