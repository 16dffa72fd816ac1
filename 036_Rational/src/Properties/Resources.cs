/*
 * Builds the program's image and help-document resources as values, not files. Each image property
 * returns a new empty 16×16 bitmap. Each document property returns a freshly built minimal PDF of
 * one blank page, so every get allocates a new object.
 */
using System.Drawing;
using System.Text;

namespace Rational.Properties
{
    // The program's images (blank placeholders) and help PDFs (a blank one-page PDF each).
    internal static class Resources
    {
        internal static Bitmap info_icon { get { return new Bitmap(16, 16); } }
        internal static Bitmap calc { get { return new Bitmap(16, 16); } }
        internal static byte[] Tc { get { return BlankPdf(); } }
        internal static byte[] Help_SETRA { get { return BlankPdf(); } }
        internal static byte[] Help_SETRA_C10 { get { return BlankPdf(); } }

        private static byte[] BlankPdf()
        {
            // Three objects: the catalog (object 1) points to the page tree (object 2), whose
            // single kid is the page (object 3).
            string[] objs = {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] >>" };
            StringBuilder sb = new StringBuilder("%PDF-1.4\n");
            int[] offs = new int[objs.Length];
            for (int i = 0; i < objs.Length; i++)
            {
                // The offset is taken before the object is written. Since all the text is ASCII,
                // characters equal bytes; object 1 starts at 9, the length of "%PDF-1.4\n".
                offs[i] = sb.Length;
                sb.Append(i + 1).Append(" 0 obj\n").Append(objs[i]).Append("\nendobj\n");
            }
            int xref = sb.Length;
            // Each cross-reference entry is exactly 20 bytes, as PDF requires. Entry 0 is the
            // free-list head, so /Size is 4: three objects plus that entry.
            sb.Append("xref\n0 ").Append(objs.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int o in offs)
                sb.Append(o.ToString("D10")).Append(" 00000 n \n");
            // startxref carries the byte offset where the xref table begins, which lets a reader
            // locate the objects.
            sb.Append("trailer\n<< /Size ").Append(objs.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(sb.ToString());
        }
    }
}
