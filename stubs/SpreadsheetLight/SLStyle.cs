// Stands in for SpreadsheetLight's SLStyle (cell style: borders, fill, font, number format, alignment), written from the suite's callers.
using Color = System.Drawing.Color;
using DocumentFormat.OpenXml.Spreadsheet;

namespace SpreadsheetLight
{
    /// <summary>A cell style; SetCellStyle applies a copy of it, so later changes do not reach cells already styled.</summary>
    public class SLStyle
    {
        /// <summary>
        /// Holds only borders, fill, font, alignment and a number format, whereas
        /// SpreadsheetLight's SLStyle also carries protection and further settings.
        /// </summary>
        public SLBorder Border = new SLBorder();
        public SLFill Fill = new SLFill();
        public SLFont Font = new SLFont();
        public SLAlignment Alignment = new SLAlignment();
        /// <summary>Excel number format code ("0.000"); null or "General" for none.</summary>
        public string FormatCode;

        public SLStyle Clone()
        {
            SLStyle s = (SLStyle)MemberwiseClone();
            s.Border = new SLBorder
            {
                LeftBorder = Border.LeftBorder.Clone(),
                RightBorder = Border.RightBorder.Clone(),
                TopBorder = Border.TopBorder.Clone(),
                BottomBorder = Border.BottomBorder.Clone(),
            };
            s.Fill = (SLFill)Fill.Copy();
            s.Font = (SLFont)Font.Copy();
            s.Alignment = (SLAlignment)Alignment.Copy();
            return s;
        }

        public void SetFontBold(bool isBold) { Font.Bold = isBold; }
        public void SetPatternFill(PatternValues pattern, Color foreground, Color background) { Fill.SetPattern(pattern, foreground, background); }
        public void SetTopBorder(BorderStyleValues style, Color color) { Border.SetTopBorder(style, color); }
        public void SetBottomBorder(BorderStyleValues style, Color color) { Border.SetBottomBorder(style, color); }
        public void SetLeftBorder(BorderStyleValues style, Color color) { Border.SetLeftBorder(style, color); }
        public void SetRightBorder(BorderStyleValues style, Color color) { Border.SetRightBorder(style, color); }
        public void SetHorizontalAlignment(HorizontalAlignmentValues value) { Alignment.Horizontal = value; }
        public void SetVerticalAlignment(VerticalAlignmentValues value) { Alignment.Vertical = value; }

        /// <summary>Text that is equal for styles that are written alike (one cell format each).</summary>
        internal string Key()
        {
            return string.Join("|", Border.Key(), Fill.Key(), Font.Key(), Alignment.Key(), FormatCode ?? "");
        }
    }

    public class SLBorder
    {
        public SLBorderProperties LeftBorder = new SLBorderProperties();
        public SLBorderProperties RightBorder = new SLBorderProperties();
        public SLBorderProperties TopBorder = new SLBorderProperties();
        public SLBorderProperties BottomBorder = new SLBorderProperties();

        public void SetTopBorder(BorderStyleValues style, Color color) { TopBorder.Set(style, color); }
        public void SetBottomBorder(BorderStyleValues style, Color color) { BottomBorder.Set(style, color); }
        public void SetLeftBorder(BorderStyleValues style, Color color) { LeftBorder.Set(style, color); }
        public void SetRightBorder(BorderStyleValues style, Color color) { RightBorder.Set(style, color); }

        internal string Key()
        {
            return LeftBorder.Key() + "," + RightBorder.Key() + "," + TopBorder.Key() + "," + BottomBorder.Key();
        }
    }

    public class SLBorderProperties
    {
        private BorderStyleValues? _style;
        public Color? Color;

        public BorderStyleValues BorderStyle
        {
            get { return _style ?? BorderStyleValues.None; }
            set { _style = value; }
        }

        internal bool HasStyle { get { return _style.HasValue && _style.Value != BorderStyleValues.None; } }

        internal void Set(BorderStyleValues style, Color color)
        {
            _style = style;
            Color = color;
        }

        internal SLBorderProperties Clone() { return (SLBorderProperties)MemberwiseClone(); }

        internal string Key() { return HasStyle ? BorderStyle + (Color.HasValue ? Color.Value.ToArgb().ToString("X8") : "") : ""; }
    }

    public class SLFill
    {
        internal PatternValues? Pattern;
        internal Color? Foreground;
        internal Color? Background;

        public void SetPatternType(PatternValues pattern) { Pattern = pattern; }
        public void SetPatternForegroundColor(Color color) { Foreground = color; }
        public void SetPatternBackgroundColor(Color color) { Background = color; }

        public void SetPattern(PatternValues pattern, Color foreground, Color background)
        {
            Pattern = pattern;
            Foreground = foreground;
            Background = background;
        }

        internal object Copy() { return MemberwiseClone(); }

        internal bool HasPattern { get { return Pattern.HasValue && Pattern.Value != PatternValues.None; } }

        internal string Key()
        {
            return HasPattern ? Pattern + (Foreground.HasValue ? Foreground.Value.ToArgb().ToString("X8") : "") + "/" + (Background.HasValue ? Background.Value.ToArgb().ToString("X8") : "") : "";
        }
    }

    /// <summary>
    /// Keeps only Bold, unlike SpreadsheetLight's SLFont, which also holds font name, size, colour,
    /// italic, underline and strike settings.
    /// </summary>
    public class SLFont
    {
        public bool Bold;

        internal object Copy() { return MemberwiseClone(); }

        internal string Key() { return Bold ? "b" : ""; }
    }

    public class SLAlignment
    {
        private HorizontalAlignmentValues? _horizontal;
        private VerticalAlignmentValues? _vertical;

        public HorizontalAlignmentValues Horizontal
        {
            get { return _horizontal ?? HorizontalAlignmentValues.General; }
            set { _horizontal = value; }
        }

        public VerticalAlignmentValues Vertical
        {
            get { return _vertical ?? VerticalAlignmentValues.Bottom; }
            set { _vertical = value; }
        }

        internal bool HasValue { get { return _horizontal.HasValue || _vertical.HasValue; } }
        internal HorizontalAlignmentValues? H { get { return _horizontal; } }
        internal VerticalAlignmentValues? V { get { return _vertical; } }

        internal object Copy() { return MemberwiseClone(); }

        internal string Key() { return _horizontal + "/" + _vertical; }
    }
}
