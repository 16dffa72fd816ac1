// Stands in for the ESCommon.Rtf document constructor (not served here): the members the survey report calls, writing real RTF.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

namespace ESCommon
{
    public enum MetricUnit
    {
        Millimeter,
        Centimeter,
        Point,
    }

    /// <summary>Converts lengths to twips (1/20 point, 1/1440 inch).</summary>
    public static class TwipConverter
    {
        public static int ToTwip(float value, MetricUnit unit)
        {
            switch (unit)
            {
                case MetricUnit.Millimeter: return (int)Math.Round(value * 1440 / 25.4);
                case MetricUnit.Centimeter: return (int)Math.Round(value * 1440 / 2.54);
                default: return (int)Math.Round(value * 20);
            }
        }

        public static int ToTwip(int value, MetricUnit unit) => ToTwip((float)value, unit);
    }
}

namespace ESCommon.Rtf
{
    public enum RtfTextAlign { Left, Right, Center, Justify }

    public enum RtfTableAlign { Left, Center, Right }

    public enum RtfTableCellVerticalAlign { Top, Center, Bottom }

    public enum RtfBorderSetting { None, AllSides }

    /// <summary>Something written into the document body.</summary>
    public abstract class RtfDocumentContentBase
    {
        internal abstract void Write(StringBuilder o, RtfDocument doc);

        internal static string Escape(string text)
        {
            var sb = new StringBuilder();
            foreach (char c in text ?? "")
            {
                if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c == '\n') sb.Append("\\line ");
                else if (c == '\r') { }
                else if (c == '\t') sb.Append("\\tab ");
                else if (c > 127) sb.Append("\\u").Append(((int)(short)c).ToString(CultureInfo.InvariantCulture)).Append('?');
                else sb.Append(c);
            }
            return sb.ToString();
        }
    }

    public class RtfFont
    {
        public RtfFont(string name) => Name = name;

        public string Name { get; }
    }

    public class RtfColor
    {
        public RtfColor(Color color) => Color = color;

        public Color Color { get; }
    }

    /// <summary>A footer line: the text, then the page number and the page count when asked.</summary>
    public class RtfFooter
    {
        public RtfFooter(bool pageNumber, bool pageCount, string text)
        {
            PageNumber = pageNumber;
            PageCount = pageCount;
            Text = text;
        }

        public bool PageNumber { get; }
        public bool PageCount { get; }
        public string Text { get; }
    }

    public class RtfParagraphFormatting
    {
        public RtfParagraphFormatting() { }

        public RtfParagraphFormatting(int fontSize, RtfTextAlign align)
        {
            FontSize = fontSize;
            Align = align;
        }

        public RtfTextAlign Align { get; set; }
        public float FontSize { get; set; } = 12;
        public int FontIndex { get; set; }
        public int TextColorIndex { get; set; }
        /// <summary>Twips.</summary>
        public int SpaceBefore { get; set; }
        public int SpaceAfter { get; set; }
        public int IndentLeft { get; set; }
        public int IndentRight { get; set; }

        internal string Codes()
        {
            string q = Align == RtfTextAlign.Right ? "\\qr" : Align == RtfTextAlign.Center ? "\\qc" : Align == RtfTextAlign.Justify ? "\\qj" : "\\ql";
            return string.Format(CultureInfo.InvariantCulture, "{0}\\sb{1}\\sa{2}\\li{3}\\ri{4}\\f{5}\\fs{6}\\cf{7} ",
                q, SpaceBefore, SpaceAfter, IndentLeft, IndentRight, FontIndex, (int)Math.Round(FontSize * 2), TextColorIndex);
        }
    }

    /// <summary>A piece of a paragraph.</summary>
    public abstract class RtfParagraphContentBase
    {
        internal abstract string Codes();
    }

    public class RtfFormattedText : RtfParagraphContentBase
    {
        readonly int? fontSize;

        public RtfFormattedText(string text) => Text = text;

        public RtfFormattedText(string text, int fontIndex, int fontSize)
        {
            Text = text;
            FontIndex = fontIndex;
            this.fontSize = fontSize;
        }

        public string Text { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        /// <summary>-1: the paragraph's font.</summary>
        public int FontIndex { get; set; } = -1;

        internal override string Codes()
        {
            var sb = new StringBuilder("{");
            if (Bold) sb.Append("\\b");
            if (Italic) sb.Append("\\i");
            if (Underline) sb.Append("\\ul");
            if (FontIndex >= 0) sb.Append("\\f").Append(FontIndex.ToString(CultureInfo.InvariantCulture));
            if (fontSize.HasValue) sb.Append("\\fs").Append((fontSize.Value * 2).ToString(CultureInfo.InvariantCulture));
            sb.Append(' ').Append(RtfDocumentContentBase.Escape(Text)).Append('}');
            return sb.ToString();
        }
    }

    public class RtfSoftLineBreak : RtfParagraphContentBase
    {
        internal override string Codes() => "\\line ";
    }

    public class RtfFormattedParagraph : RtfDocumentContentBase
    {
        readonly List<RtfParagraphContentBase> parts = new List<RtfParagraphContentBase>();

        public RtfFormattedParagraph() : this(new RtfParagraphFormatting()) { }

        public RtfFormattedParagraph(RtfParagraphFormatting formatting) => Formatting = formatting;

        public RtfParagraphFormatting Formatting { get; set; }

        public void AppendText(string text) => parts.Add(new RtfFormattedText(text));

        public void AppendText(RtfParagraphContentBase text) => parts.Add(text);

        internal string Body()
        {
            var sb = new StringBuilder();
            foreach (RtfParagraphContentBase p in parts) sb.Append(p.Codes());
            return sb.ToString();
        }

        internal override void Write(StringBuilder o, RtfDocument doc)
        {
            o.Append("\\pard\\plain").Append(Formatting.Codes()).Append(Body()).Append("\\par\r\n");
        }
    }

    public class RtfPageBreak : RtfDocumentContentBase
    {
        internal override void Write(StringBuilder o, RtfDocument doc) => o.Append("\\page\r\n");
    }

    public class RtfTableCellStyle
    {
        public RtfTableCellStyle(RtfBorderSetting border, RtfParagraphFormatting formatting, RtfTableCellVerticalAlign verticalAlign)
        {
            Border = border;
            Formatting = formatting;
            VerticalAlign = verticalAlign;
        }

        public RtfBorderSetting Border { get; }
        public RtfParagraphFormatting Formatting { get; }
        public RtfTableCellVerticalAlign VerticalAlign { get; }
    }

    public class RtfTableCellDefinition
    {
        /// <summary>Twips; 0: the column's width.</summary>
        public int Width { get; set; }
    }

    public class RtfTableColumn
    {
        /// <summary>Twips; 0: the default width.</summary>
        public int Width { get; set; }
    }

    public class RtfTableCell
    {
        readonly RtfFormattedParagraph paragraph = new RtfFormattedParagraph(null);

        public RtfTableCellDefinition Definition { get; } = new RtfTableCellDefinition();

        /// <summary>null: the table's default cell style.</summary>
        public RtfParagraphFormatting Formatting { get; set; }

        public void AppendText(string text) => paragraph.AppendText(text);

        public void AppendText(RtfFormattedText text) => paragraph.AppendText(text);

        internal string Body() => paragraph.Body();
    }

    public class RtfTableRow
    {
        internal RtfTableRow(int columns)
        {
            for (int i = 0; i < columns; i++) Cells.Add(new RtfTableCell());
        }

        public List<RtfTableCell> Cells { get; } = new List<RtfTableCell>();

        /// <summary>Index in the colour table; 0: none.</summary>
        public int BackgroundColorIndex { get; set; }
    }

    public class RtfTable : RtfDocumentContentBase
    {
        public const int DefaultColumnWidth = 1701;

        public RtfTable(RtfTableAlign align, int columnCount, int rowCount)
        {
            Align = align;
            for (int i = 0; i < columnCount; i++) Columns.Add(new RtfTableColumn());
            for (int i = 0; i < rowCount; i++) Rows.Add(new RtfTableRow(columnCount));
        }

        public RtfTableAlign Align { get; }
        public List<RtfTableColumn> Columns { get; } = new List<RtfTableColumn>();
        public List<RtfTableRow> Rows { get; } = new List<RtfTableRow>();
        public int ColumnCount => Columns.Count;
        public int RowCount => Rows.Count;
        public RtfTableCellStyle DefaultCellStyle { get; set; } = new RtfTableCellStyle(RtfBorderSetting.None, new RtfParagraphFormatting(), RtfTableCellVerticalAlign.Top);

        /// <summary>The cell of column c, row r.</summary>
        public RtfTableCell this[int column, int row] => Rows[row].Cells[column];

        internal override void Write(StringBuilder o, RtfDocument doc)
        {
            string border = DefaultCellStyle.Border == RtfBorderSetting.AllSides
                ? "\\clbrdrt\\brdrs\\brdrw10\\clbrdrl\\brdrs\\brdrw10\\clbrdrb\\brdrs\\brdrw10\\clbrdrr\\brdrs\\brdrw10" : "";
            string valign = DefaultCellStyle.VerticalAlign == RtfTableCellVerticalAlign.Center ? "\\clvertalc"
                : DefaultCellStyle.VerticalAlign == RtfTableCellVerticalAlign.Bottom ? "\\clvertalb" : "\\clvertalt";
            string trq = Align == RtfTableAlign.Center ? "\\trqc" : Align == RtfTableAlign.Right ? "\\trqr" : "\\trql";
            foreach (RtfTableRow row in Rows)
            {
                o.Append("\\trowd").Append(trq).Append("\\trgaph70");
                int x = 0;
                for (int c = 0; c < row.Cells.Count; c++)
                {
                    RtfTableCell cell = row.Cells[c];
                    int w = cell.Definition.Width > 0 ? cell.Definition.Width : Columns[c].Width > 0 ? Columns[c].Width : DefaultColumnWidth;
                    x += w;
                    o.Append(valign).Append(border);
                    if (row.BackgroundColorIndex > 0) o.Append("\\clcbpat").Append(row.BackgroundColorIndex.ToString(CultureInfo.InvariantCulture));
                    o.Append("\\cellx").Append(x.ToString(CultureInfo.InvariantCulture));
                }
                o.Append("\r\n");
                foreach (RtfTableCell cell in row.Cells)
                {
                    RtfParagraphFormatting f = cell.Formatting ?? DefaultCellStyle.Formatting ?? new RtfParagraphFormatting();
                    o.Append("\\pard\\plain\\intbl").Append(f.Codes()).Append(cell.Body()).Append("\\cell\r\n");
                }
                o.Append("\\row\r\n");
            }
            o.Append("\\pard\r\n");
        }
    }

    public class RtfDocument
    {
        public List<RtfFont> FontTable { get; } = new List<RtfFont>();
        public List<RtfColor> ColorTable { get; } = new List<RtfColor>();
        public List<RtfFooter> FooterTable { get; } = new List<RtfFooter>();
        public List<RtfDocumentContentBase> Contents { get; } = new List<RtfDocumentContentBase>();

        /// <summary>Twips (A4 by default).</summary>
        public float PaperWidth { get; set; } = 11906;
        public float PaperHeight { get; set; } = 16838;
        public bool LandScape { get; set; }
        /// <summary>The \viewkind of the document (4: normal view).</summary>
        public int ViewKind { get; set; }

        /// <summary>The margins in twips.</summary>
        public float MarginLeft { get; private set; } = 1134;
        public float MarginRight { get; private set; } = 1134;
        public float MarginTop { get; private set; } = 1134;
        public float MarginBottom { get; private set; } = 1134;

        /// <summary>Sets the margins, given in millimetres.</summary>
        public void SetPageMargins(float left, float right, float top, float bottom)
        {
            MarginLeft = ESCommon.TwipConverter.ToTwip(left, ESCommon.MetricUnit.Millimeter);
            MarginRight = ESCommon.TwipConverter.ToTwip(right, ESCommon.MetricUnit.Millimeter);
            MarginTop = ESCommon.TwipConverter.ToTwip(top, ESCommon.MetricUnit.Millimeter);
            MarginBottom = ESCommon.TwipConverter.ToTwip(bottom, ESCommon.MetricUnit.Millimeter);
        }

        internal string Render()
        {
            var inv = CultureInfo.InvariantCulture;
            var o = new StringBuilder("{\\rtf1\\ansi\\ansicpg1252\\deff0\r\n{\\fonttbl");
            for (int i = 0; i < FontTable.Count; i++)
                o.Append("{\\f").Append(i.ToString(inv)).Append("\\fnil ").Append(RtfDocumentContentBase.Escape(FontTable[i].Name)).Append(";}");
            o.Append("}\r\n{\\colortbl ;");
            foreach (RtfColor c in ColorTable)
                o.AppendFormat(inv, "\\red{0}\\green{1}\\blue{2};", c.Color.R, c.Color.G, c.Color.B);
            o.Append("}\r\n");
            o.AppendFormat(inv, "\\paperw{0}\\paperh{1}\\margl{2}\\margr{3}\\margt{4}\\margb{5}", (int)PaperWidth, (int)PaperHeight, (int)MarginLeft, (int)MarginRight, (int)MarginTop, (int)MarginBottom);
            if (LandScape) o.Append("\\landscape");
            if (ViewKind != 0) o.Append("\\viewkind").Append(ViewKind.ToString(inv));
            o.Append("\r\n");
            if (FooterTable.Count > 0)
            {
                o.Append("{\\footer\\pard\\plain\\qc ");
                foreach (RtfFooter f in FooterTable)
                {
                    o.Append(RtfDocumentContentBase.Escape(f.Text));
                    if (f.PageNumber) o.Append("{\\field{\\*\\fldinst PAGE}{\\fldrslt 1}}");
                    if (f.PageCount) o.Append("/{\\field{\\*\\fldinst NUMPAGES}{\\fldrslt 1}}");
                }
                o.Append("\\par}\r\n");
            }
            foreach (RtfDocumentContentBase c in Contents) c.Write(o, this);
            o.Append("}");
            return o.ToString();
        }
    }

    public class RtfWriter
    {
        public void Write(TextWriter writer, RtfDocument document) => writer.Write(document.Render());
    }
}
