/*
 * Builds a Rich Text report of one survey (Rilievo), saves it as an .rtf file next to the survey
 * file and then tries to open it. CreaReport drives the work: InizializzaRTF rebuilds the shared
 * RtfDocument, its font and color tables and the paragraph formats from the current style
 * settings. Each enabled section method then appends subtitles, tables or copied text lines to
 * that one document, in a fixed order. Table sections take their field codes from setArrayReport
 * and fill label and value cells through getDescrizioneDato, and resizeColumnWidth spreads the
 * columns across the page. Fonts and colors exist twice: as Font/Color properties, which XML
 * serialization skips, and as XmlFontAndColor mirrors, which setFontAndColorToXml and
 * setFontAndColorFromXml copy between.
 */
using System;
using System.Linq;
using System.Text;
using Quatania.GenericDatoMgd;
using Quatania.CDTranslatorMgd;
using Quatania.GenericForms;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;

using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Collections;
using System.Xml.Serialization;

using ESCommon.Rtf;
using ESCommon;


using CDTOPOGRAFIA_MGD;

namespace Quatania.cdrilievo
{
    /// <summary>
    /// Holds the report options (page size, margins, section switches, fonts and colors) as public
    /// read/write properties, so an instance can be saved and restored with XmlSerializer. The rtf,
    /// coordType and pnotoType fields are working state that CreaReport and the section methods
    /// fill while a report is built.
    /// </summary>
    [Serializable]
    public class ReportRtf
    {
        /// <summary>
        /// Document under construction. InizializzaRTF replaces it at the start of every
        /// CreaReport, and every Scrivi and Rtf method appends to it, so the public section methods
        /// only work once InizializzaRTF has run at least once.
        /// </summary>
        private RtfDocument rtf;
        /// <summary>
        /// Picks one of two coordinate column sets in setArrayReport for ReportElement.Coordinata.
        /// RtfCoordinate sets it from the codes found in the points table just before asking for
        /// the field list, so it has to be set before that call; it starts at 0.
        /// </summary>
        private int coordType;
        /// <summary>
        /// Picks the coordinate columns of the known-point table in setArrayReport. RtfPuntiNoti
        /// sets it to 1 when the first recognised code is one of 25073–25075, and to 0 otherwise,
        /// before it builds the field list.
        /// </summary>
        private int pnotoType;

        /// <summary>
        /// Message dictionary obtained once per instance from the factory; headings and notices
        /// pass through its TrMsg before they are written into the document.
        /// </summary>
        private IDizionarioMgd _diz = IDizionarioFactoryMgd.getFactory().getDizionario("cdrilievo.dll");

        #region proprietà report
        /// <summary>
        /// Page size in millimetres, which InizializzaRTF converts to twips at about 56.7 twips per
        /// mm, so 210 mm becomes about 11906 twips. The defaults 210 × 297 are the A4 portrait
        /// size.
        /// </summary>
        private float _pageWidth = 210, _pageHeight = 297;
        public float PageWidth { get { return _pageWidth; } set { _pageWidth = value; } }
        public float PageHeight { get { return _pageHeight; } set { _pageHeight = value; } }
        /// <summary>
        /// Margins are passed unchanged to SetPageMargins. resizeColumnWidth later reads them back
        /// from the document to work out the width it can share among the columns.
        /// </summary>
        private float _marginLeft = 20, _marginRight = 20, _marginTop = 20, _marginBottom = 20;
        public float MarginLeft { get { return _marginLeft; } set { _marginLeft = value; } }
        public float MarginRight { get { return _marginRight; } set { _marginRight = value; } }
        public float MarginTop { get { return _marginTop; } set { _marginTop = value; } }
        public float MarginBottom { get { return _marginBottom; } set { _marginBottom = value; } }

        /// <summary>
        /// Only switches on the document's landscape flag; PaperWidth and PaperHeight still receive
        /// the width and height above as they are.
        /// </summary>
        private bool _isLandscape = false;
        public Boolean IsLandscape { get { return _isLandscape; } set { _isLandscape = value; } }

        /// <summary>
        /// Section switch read by CreaReport, like the ones below: when false, the whole section is
        /// skipped. All of these switches start out true; ReportEsteso is the exception.
        /// </summary>
        private Boolean _datiGenerali = true;
        public Boolean DatiGenerali { get { return _datiGenerali; } set { _datiGenerali = value; } }

        private Boolean _stazioniLetture = true;
        public Boolean StazioniLetture { get { return _stazioniLetture; } set { _stazioniLetture = value; } }

        private Boolean _puntiNoti = true;
        public Boolean PuntiNoti { get { return _puntiNoti; } set { _puntiNoti = value; } }

        /// <summary>
        /// Controls the section built from tableAllineamenti by RtfAllSquadri, which CreaReport
        /// writes after the GPS stations.
        /// </summary>
        private Boolean _allSquadri = true;
        public Boolean AllSquadri { get { return _allSquadri; } set { _allSquadri = value; } }

        private Boolean _stazioniLettureGps = true;
        public Boolean StazioniLettureGps { get { return _stazioniLettureGps; } set { _stazioniLettureGps = value; } }

        private Boolean _linee = true;
        public Boolean Linee { get { return _linee; } set { _linee = value; } }

        private Boolean _contorni = true;
        public Boolean Contorni { get { return _contorni; } set { _contorni = value; } }

        private Boolean _poligonali = true;
        public Boolean Poligonali { get { return _poligonali; } set { _poligonali = value; } }

        /// <summary>
        /// CreaReport writes this section right after alignments and before the known points,
        /// whatever the order of these declarations.
        /// </summary>
        private Boolean _livellazione = true;
        public Boolean Livellazione { get { return _livellazione; } set { _livellazione = value; } }

        /// <summary>
        /// Coordinate, DiffPunti, InfoCalc and Empirica form the calculation-results part; its
        /// heading is written only when at least one of the four is true.
        /// </summary>
        private Boolean _coordinate = true;
        public Boolean Coordinate { get { return _coordinate; } set { _coordinate = value; } }

        private Boolean _diffPunti = true;
        public Boolean DiffPunti { get { return _diffPunti; } set { _diffPunti = value; } }

        private Boolean _infoCalc = true;
        public Boolean InfoCalc { get { return _infoCalc; } set { _infoCalc = value; } }

        private Boolean _empirica = true;
        public Boolean Empirica { get { return _empirica; } set { _empirica = value; } }

        /// <summary>
        /// Not a section switch. When true, setArrayReport returns longer field lists for readings,
        /// GPS stations, GPS readings, levelling and coordinates, which widens those tables; it
        /// defaults to false.
        /// </summary>
        private Boolean _reportEsteso = false;
        public Boolean ReportEsteso { get { return _reportEsteso; } set { _reportEsteso = value; } }

        //
        // Mi definisco tutte le variabili di carattere\colore del "foglio"
        //

        #region varibili font titolo
        private Font _titolo = new Font("Calibri", 18, FontStyle.Bold);
        private Color _titolo_color = Color.Red;

        /// <summary>
        /// Serializable mirror of the title font and color. setFontAndColorToXml fills it from the
        /// live values, and setFontAndColorFromXml rebuilds the live values from it.
        /// </summary>
        private XmlFontAndColor _xmlTitolo = new XmlFontAndColor();

        /// <summary>
        /// Font and Color are excluded from XML, so after a save and a load only XmlTitolo still
        /// carries the title style until setFontAndColorFromXml is called.
        /// </summary>
        [XmlIgnore()]
        public Font Titolo { get { return _titolo; } set { _titolo = value; } }

        [XmlIgnore()]
        public Color Titolo_color { get { return _titolo_color; } set { _titolo_color = value; } }

        public XmlFontAndColor XmlTitolo { get { return _xmlTitolo; } set { _xmlTitolo = value; } }

        #endregion

        #region varibili font sottotitolo1
        /// <summary>
        /// Level-one subtitle style, used by ScriviSottotitolo for each section heading; it
        /// defaults to bold underlined blue at size 14.
        /// </summary>
        private Font _sottotitolo1 = new Font("Calibri", 14, FontStyle.Bold | FontStyle.Underline);
        private Color _sottotitolo1_color = Color.Blue;

        /// <summary>
        /// Mirror of the level-one subtitle style for XML, kept in step by the two conversion
        /// methods below.
        /// </summary>
        private XmlFontAndColor _xmlSottoTitolo1 = new XmlFontAndColor();

        [XmlIgnore()]
        public Font Sottotitolo1 { get { return _sottotitolo1; } set { _sottotitolo1 = value; } }

        [XmlIgnore()]
        public Color Sottotitolo1_color { get { return _sottotitolo1_color; } set { _sottotitolo1_color = value; } }

        public XmlFontAndColor XmlSottoTitolo1 { get { return _xmlSottoTitolo1; } set { _xmlSottoTitolo1 = value; } }

        #endregion

        #region varibili font sottotitolo2
        /// <summary>
        /// Level-two subtitle style, used by ScriviSottotitolo2 above every per-item table.
        /// </summary>
        private Font _sottotitolo2 = new Font("Calibri", 12, FontStyle.Bold);
        private Color _sottotitolo2_color = Color.Green;

        private XmlFontAndColor _xmlSottoTitolo2 = new XmlFontAndColor();

        [XmlIgnore()]
        public Font Sottotitolo2 { get { return _sottotitolo2; } set { _sottotitolo2 = value; } }

        [XmlIgnore()]
        public Color Sottotitolo2_color { get { return _sottotitolo2_color; } set { _sottotitolo2_color = value; } }

        public XmlFontAndColor XmlSottoTitolo2 { get { return _xmlSottoTitolo2; } set { _xmlSottoTitolo2 = value; } }

        #endregion

        #region varibili font corpo
        /// <summary>
        /// Body style. Besides plain paragraphs, its size is copied into Left12, Right12 and
        /// Center12, so it also sizes every table value cell.
        /// </summary>
        private Font _corpo = new Font("Calibri", 10, FontStyle.Regular);
        private Color _corpo_color = Color.Black;

        private XmlFontAndColor _xmlCorpo = new XmlFontAndColor();

        [XmlIgnore()]
        public Font Corpo { get { return _corpo; } set { _corpo = value; } }

        [XmlIgnore()]
        public Color Corpo_color { get { return _corpo_color; } set { _corpo_color = value; } }

        public XmlFontAndColor XmlCorpo { get { return _xmlCorpo; } set { _xmlCorpo = value; } }

        #endregion

        #region varibili font header delle tabelle
        /// <summary>
        /// Table label cell style: font and text color of label cells. The background color becomes
        /// color-table entry 6, which each table assigns to its first row.
        /// </summary>
        private Font _headerTab = new Font("Calibri", 10, FontStyle.Bold);
        private Color _headerTab_color = Color.Red;
        private Color _headerTab_bgcolor = Color.FromArgb(255, 255, 128);

        /// <summary>
        /// Mirror of the header style; it is the only mirror that also stores a background color.
        /// </summary>
        private XmlFontAndColor _xmlHeaderTab = new XmlFontAndColor();

        [XmlIgnore()]
        public Font HeaderTab { get { return _headerTab; } set { _headerTab = value; } }

        [XmlIgnore()]
        public Color HeaderTab_color { get { return _headerTab_color; } set { _headerTab_color = value; } }

        [XmlIgnore()]
        public Color HeaderTab_bgcolor { get { return _headerTab_bgcolor; } set { _headerTab_bgcolor = value; } }

        public XmlFontAndColor XmlHeaderTab { get { return _xmlHeaderTab; } set { _xmlHeaderTab = value; } }

        #endregion

        //
        // Caricamento\scrittura delle variabili di carattere e colore da\nel file XML
        //
        public void setFontAndColorFromXml()
        {
            // Questa funzione ricostruisce tutte le variabili di carattere e colore del foglio
            // usando i dati letti dal file XML
            FontFamily family; float size; int style; Font font;
            // new FontFamily throws ArgumentException when the stored name is not an installed
            // family. Such an exception stops the restore part way, after the earlier styles have
            // already been replaced.
            family = new FontFamily(_xmlTitolo.FontName);
            size   = _xmlTitolo.FontSize;
            // The three stored parts are added and cast to FontStyle, whose flags are Bold 1,
            // Italic 2 and Underline 4. For example, Bold 1, Italic 0 and Underline 4 add up to 5,
            // which gives bold underlined text. The sum only comes out right when each part is 0
            // or its own flag value.
            style  = _xmlTitolo.Bold + _xmlTitolo.Italic + _xmlTitolo.Underline;
            font   = new Font(family, size, (FontStyle)style);
            Titolo = font;
            // Only red, green and blue are stored, and three-argument FromArgb yields a fully
            // opaque color.
            Titolo_color = Color.FromArgb(_xmlTitolo.ForeColor_R, _xmlTitolo.ForeColor_G, _xmlTitolo.ForeColor_B);

            // Same rebuild for the level-one subtitle; the five blocks differ only in which mirror
            // they read and which properties they set.
            family = new FontFamily(_xmlSottoTitolo1.FontName);
            size   = _xmlSottoTitolo1.FontSize;
            style  = _xmlSottoTitolo1.Bold + _xmlSottoTitolo1.Italic + _xmlSottoTitolo1.Underline;
            font   = new Font(family, size, (FontStyle)style);
            Sottotitolo1 = font;
            Sottotitolo1_color = Color.FromArgb(_xmlSottoTitolo1.ForeColor_R, _xmlSottoTitolo1.ForeColor_G, _xmlSottoTitolo1.ForeColor_B);

            family = new FontFamily(_xmlSottoTitolo2.FontName);
            size   = _xmlSottoTitolo2.FontSize;
            style  = _xmlSottoTitolo2.Bold + _xmlSottoTitolo2.Italic + _xmlSottoTitolo2.Underline;
            font   = new Font(family, size, (FontStyle)style);
            Sottotitolo2 = font;
            Sottotitolo2_color = Color.FromArgb(_xmlSottoTitolo2.ForeColor_R, _xmlSottoTitolo2.ForeColor_G, _xmlSottoTitolo2.ForeColor_B);

            // Body style restore; the table value formats pick up this size the next time
            // InizializzaRTF runs.
            family = new FontFamily(_xmlCorpo.FontName);
            size   = _xmlCorpo.FontSize;
            style  = _xmlCorpo.Bold + _xmlCorpo.Italic + _xmlCorpo.Underline;
            font   = new Font(family, size, (FontStyle)style);
            Corpo = font;
            Corpo_color = Color.FromArgb(_xmlCorpo.ForeColor_R, _xmlCorpo.ForeColor_G, _xmlCorpo.ForeColor_B);

            family = new FontFamily(_xmlHeaderTab.FontName);
            size   = _xmlHeaderTab.FontSize;
            style  = _xmlHeaderTab.Bold + _xmlHeaderTab.Italic + _xmlHeaderTab.Underline;
            font   = new Font(family, size, (FontStyle)style);
            HeaderTab = font;
            HeaderTab_color = Color.FromArgb(_xmlHeaderTab.ForeColor_R, _xmlHeaderTab.ForeColor_G, _xmlHeaderTab.ForeColor_B);
            // Only the table header also restores a background color, which feeds color-table
            // entry 6.
            HeaderTab_bgcolor = Color.FromArgb(_xmlHeaderTab.BackColor_R, _xmlHeaderTab.BackColor_G, _xmlHeaderTab.BackColor_B);
        }

        /// <summary>
        /// Reverse of setFontAndColorFromXml: copies the live fonts and colors into the XML
        /// mirrors. It has to run before the object is serialized, otherwise the file keeps
        /// whatever the mirrors last held.
        /// </summary>
        public void setFontAndColorToXml()
        {
            // Questa funzione ricostruisce il file XML
            // usando i dati presi dalle variablli proprietà di carattere e colore del foglio
            _xmlTitolo.FontName = _titolo.Name;
            // Font.Size is stored in the font's own unit, which is points for every Font built in
            // this class.
            _xmlTitolo.FontSize = _titolo.Size;
            // The style flags go over as booleans; SetBold, SetItalic and SetUnderline decide the
            // numbers that are summed back into a FontStyle on load.
            _xmlTitolo.SetBold(_titolo.Bold);
            _xmlTitolo.SetItalic(_titolo.Italic);
            _xmlTitolo.SetUnderline(_titolo.Underline);
            // Alpha is not stored, so a translucent color comes back opaque after a load.
            _xmlTitolo.ForeColor_R = _titolo_color.R;
            _xmlTitolo.ForeColor_G = _titolo_color.G;
            _xmlTitolo.ForeColor_B = _titolo_color.B;

            _xmlSottoTitolo1.FontName = _sottotitolo1.Name;
            _xmlSottoTitolo1.FontSize = _sottotitolo1.Size;
            _xmlSottoTitolo1.SetBold(_sottotitolo1.Bold);
            _xmlSottoTitolo1.SetItalic(_sottotitolo1.Italic);
            _xmlSottoTitolo1.SetUnderline(_sottotitolo1.Underline);
            _xmlSottoTitolo1.ForeColor_R = _sottotitolo1_color.R;
            _xmlSottoTitolo1.ForeColor_G = _sottotitolo1_color.G;
            _xmlSottoTitolo1.ForeColor_B = _sottotitolo1_color.B;

            _xmlSottoTitolo2.FontName = _sottotitolo2.Name;
            _xmlSottoTitolo2.FontSize = _sottotitolo2.Size;
            _xmlSottoTitolo2.SetBold(_sottotitolo2.Bold);
            _xmlSottoTitolo2.SetItalic(_sottotitolo2.Italic);
            _xmlSottoTitolo2.SetUnderline(_sottotitolo2.Underline);
            _xmlSottoTitolo2.ForeColor_R = _sottotitolo2_color.R;
            _xmlSottoTitolo2.ForeColor_G = _sottotitolo2_color.G;
            _xmlSottoTitolo2.ForeColor_B = _sottotitolo2_color.B;

            _xmlCorpo.FontName = _corpo.Name;
            _xmlCorpo.FontSize = _corpo.Size;
            _xmlCorpo.SetBold(_corpo.Bold);
            _xmlCorpo.SetItalic(_corpo.Italic);
            _xmlCorpo.SetUnderline(_corpo.Underline);
            _xmlCorpo.ForeColor_R = _corpo_color.R;
            _xmlCorpo.ForeColor_G = _corpo_color.G;
            _xmlCorpo.ForeColor_B = _corpo_color.B;

            _xmlHeaderTab.FontName = _headerTab.Name;
            _xmlHeaderTab.FontSize = _headerTab.Size;
            _xmlHeaderTab.SetBold(_headerTab.Bold);
            _xmlHeaderTab.SetItalic(_headerTab.Italic);
            _xmlHeaderTab.SetUnderline(_headerTab.Underline);
            _xmlHeaderTab.ForeColor_R = _headerTab_color.R;
            _xmlHeaderTab.ForeColor_G = _headerTab_color.G;
            _xmlHeaderTab.ForeColor_B = _headerTab_color.B;
            // Header background components, read back by setFontAndColorFromXml into
            // HeaderTab_bgcolor.
            _xmlHeaderTab.BackColor_R = _headerTab_bgcolor.R;
            _xmlHeaderTab.BackColor_G = _headerTab_bgcolor.G;
            _xmlHeaderTab.BackColor_B = _headerTab_bgcolor.B;
        }

        #endregion

        #region FUNZIONI PRIVATE PER GENERAZIONE DEL REPORT

        /// <summary>
        /// Paragraph formats shared by every write. They are created once with the object and
        /// refilled by InizializzaRTF for each report, so a changed font setting takes effect at
        /// the next CreaReport.
        /// </summary>
        private RtfParagraphFormatting RtfTitolo = new RtfParagraphFormatting(), RtfSottoTitolo1 = new RtfParagraphFormatting(), RtfSottoTitolo2 = new RtfParagraphFormatting(), RtfCorpo = new RtfParagraphFormatting(), RtfHeaderTab = new RtfParagraphFormatting();

        /// <summary>
        /// Value-cell formats, created with size 10 and an alignment. InizializzaRTF then sets them
        /// to the body size, font 3 and color 4, and the table writers also set an IndentRight on
        /// Right12.
        /// </summary>
        private RtfParagraphFormatting Left12 = new RtfParagraphFormatting(10, RtfTextAlign.Left), Right12 = new RtfParagraphFormatting(10, RtfTextAlign.Right), Center12 = new RtfParagraphFormatting(10, RtfTextAlign.Center);

        /// <summary>
        /// Font size passed to the second ScriviParagrafo overload when copying calculation text
        /// files into the report.
        /// </summary>
        private int InfoCalcTextSize = 6;

        /// <summary>
        /// Starts a fresh RtfDocument and sets up the tables and formats that later writes refer to
        /// by index. CreaReport calls it first because every other writer expects rtf and these
        /// formats to be ready.
        /// </summary>
        private void InizializzaRTF()
        {
            // A new document each time, so calling CreaReport twice on the same object gives two
            // separate reports rather than one that grows.
            rtf = new RtfDocument();

            //1 RTF TABLE: FONTS
            rtf.FontTable.Add(new RtfFont(_titolo.Name));
            // Together with the title font added just above, font indexes follow insertion order
            // from 0: title 0, subtitle one 1, subtitle two 2, body 3, header 4, Courier 5. The
            // FontIndex values below and the 5 passed by the calculation sections depend on this
            // order.
            rtf.FontTable.Add(new RtfFont(_sottotitolo1.Name));
            rtf.FontTable.Add(new RtfFont(_sottotitolo2.Name));
            rtf.FontTable.Add(new RtfFont(_corpo.Name));
            rtf.FontTable.Add(new RtfFont(_headerTab.Name));
            // Courier, index 5, is the fixed-width font the calculation text files are copied in,
            // so columns of characters in those files stay aligned.
            rtf.FontTable.Add(new RtfFont("Courier"));

            //2 RTF TABLE: COLORS
            rtf.ColorTable.Add(new RtfColor(_titolo_color));
            // Together with the title color added above, the indexes used below count these
            // entries from 1: title 1, subtitle one 2, subtitle two 3, body 4, header text 5,
            // header background 6. Reordering these Add calls changes colors throughout the
            // report.
            rtf.ColorTable.Add(new RtfColor(_sottotitolo1_color));
            rtf.ColorTable.Add(new RtfColor(_sottotitolo2_color));
            rtf.ColorTable.Add(new RtfColor(_corpo_color));
            rtf.ColorTable.Add(new RtfColor(_headerTab_color));
            rtf.ColorTable.Add(new RtfColor(_headerTab_bgcolor));

            //3 RTF TABLE: FOOTERS
            rtf.FooterTable.Add(new RtfFooter(true, false, "- "));
            rtf.FooterTable.Add(new RtfFooter(false, false, " - CIVIL Design"));

            //4 ALTEZZA PAGINA
            rtf.PaperHeight = (float)TwipConverter.ToTwip(_pageHeight, MetricUnit.Millimeter);

            //5 LARGHEZZA PAGINA
            rtf.PaperWidth = (float)TwipConverter.ToTwip(_pageWidth, MetricUnit.Millimeter);

            //6 VISTA PAGINA LANDSCAPE
            if (IsLandscape) rtf.LandScape = true;

            //7 MODALITA' DI VISUALIZZAZIONE
            rtf.ViewKind = 4;

            //8 MARGINI
            rtf.SetPageMargins(MarginLeft, MarginRight, MarginTop, MarginBottom);

            // FORMATTAZIONI DELLE TABELLE + FORMATTAZIONE PER LA CELLA SPECIFICA
            //
            // RTF FORMATTING PER TITOLO
            RtfTitolo.Align = RtfTextAlign.Center;
            // Title: centred, font 0, color 1, with 12 pt of space after it; ToTwip turns 12 pt
            // into 240 twips at 20 twips per point.
            RtfTitolo.FontSize = _titolo.Size;
            RtfTitolo.TextColorIndex = 1;
            RtfTitolo.FontIndex = 0;
            RtfTitolo.SpaceAfter = TwipConverter.ToTwip(12, MetricUnit.Point);

            // RTF FORMATTING PER SOTTOTITOLO1
            RtfSottoTitolo1.Align = RtfTextAlign.Justify;
            RtfSottoTitolo1.FontSize = _sottotitolo1.Size;
            RtfSottoTitolo1.TextColorIndex = 2;
            RtfSottoTitolo1.FontIndex = 1;
            // 10 pt (200 twips) of space before and 5 pt (100 twips) after each section heading.
            RtfSottoTitolo1.SpaceBefore = TwipConverter.ToTwip(10, MetricUnit.Point);
            RtfSottoTitolo1.SpaceAfter  = TwipConverter.ToTwip(5, MetricUnit.Point);

            // RTF FORMATTING PER SOTTOTITOLO2
            RtfSottoTitolo2.Align = RtfTextAlign.Justify;
            // Level-two subtitle: the same spacing as level one, with font 2 and color 3.
            RtfSottoTitolo2.FontSize = _sottotitolo2.Size;
            RtfSottoTitolo2.TextColorIndex = 3;
            RtfSottoTitolo2.FontIndex = 2;
            RtfSottoTitolo2.SpaceBefore = TwipConverter.ToTwip(10, MetricUnit.Point);
            RtfSottoTitolo2.SpaceAfter = TwipConverter.ToTwip(5, MetricUnit.Point);

            // FORMATTING DEL TESTO\CORPO E DELLE SUE TABELLE
            //
            // RTF FORMATTING PER CORPO
            RtfCorpo.Align = RtfTextAlign.Justify;
            // Body: font 3, color 4, justified, with no extra spacing. The first ScriviParagrafo
            // overload also uses it for spacer paragraphs, so the body size sets the height of
            // each gap.
            RtfCorpo.FontSize = _corpo.Size;
            RtfCorpo.TextColorIndex = 4;
            RtfCorpo.FontIndex = 3;

            // RTF FORMATTING PER HEADER
            RtfHeaderTab.Align = RtfTextAlign.Center;
            // Label cells: centred, font 4, color 5. Their background comes from color entry 6,
            // which the table writers set on row 0.
            RtfHeaderTab.FontSize = _headerTab.Size;
            RtfHeaderTab.TextColorIndex = 5; // colore del testo della cella di intestazione
            RtfHeaderTab.FontIndex = 4;

            // FORMATTAZIONE "DI DEFAULT" PER TABELLE

            Left12.FontSize = _corpo.Size;
            // All three value formats share body font 3 and color 4 and differ only in alignment.
            Left12.FontIndex = 3;
            Left12.TextColorIndex = 4;

            Right12.FontSize = _corpo.Size;
            Right12.FontIndex = 3;
            Right12.TextColorIndex = 4;

            Center12.FontSize = _corpo.Size;
            Center12.FontIndex = 3;
            Center12.TextColorIndex = 4;
        }

        #endregion

        #region FUNZIONI PUBBLICHE PER GENERAZIONE DEL REPORT RTF

        /// <summary>
        /// Builds the whole report for one survey and writes it beside the survey file. The output
        /// name and the side files read by the calculation sections all come from the directory and
        /// base name of rilievo_corrente.fileName.
        /// </summary>
        public void CreaReport(Rilievo rilievo_corrente)
        {
            #region inizializzazioni e nomi file

            // Must come first: it replaces rtf and refills the font table, color table and
            // paragraph formats that every section below relies on.
            InizializzaRTF();

            string fname = Path.GetFileNameWithoutExtension(rilievo_corrente.fileName);
            // Same folder and base name as the survey file, with .rtf; for example
            // C:\dati\rilievo1.xyz gives C:\dati\rilievo1.rtf. The StreamWriter below overwrites
            // an existing file of that name.
            string outname = Path.GetDirectoryName(rilievo_corrente.fileName) + "\\" + fname + ".rtf";

            #endregion

            #region creazione del report

            //Titolo
            //
            ScriviTitolo(_diz.TrMsg("REPORT RILIEVO: \"")+fname+"\"", rtf);
            // "\n" is a marker for ScriviParagrafo meaning an empty spacer paragraph, not literal
            // text.
            ScriviParagrafo("\n", rtf);

            // Dati generali
            //
            if(_datiGenerali) RtfDatiGenerali(rilievo_corrente.datiAmbGeo, rilievo_corrente.datiPregeo, rilievo_corrente.impGen);

            // Libretto delle misure
            // 
            ScriviTitolo(_diz.TrMsg("LIBRETTO DELLE MISURE"), rtf);

            //Stazioni e letture
            //
            if (_stazioniLetture)
            {
                // Each section method writes nothing, not even its heading, when the group's
                // isEmpty() is not 0. The spacer paragraph after it is still added.
                RtfStazioniLetture(rilievo_corrente.tableStazioni);
                ScriviParagrafo("\n", rtf);
            }

            //Stazioni e letture GPS
            //
            if (_stazioniLettureGps) 
            {
                // GPS stations follow the classic stations. The order of these blocks is the order
                // of the sections in the file.
                RtfStazioniLettureGps(rilievo_corrente.tableStazioniGPS);
                ScriviParagrafo("\n", rtf);
            } 

            //Allineamenti e squadri
            //
            if (_allSquadri)  
            {
                // Alignments and their squadri, one pair of tables per alignment.
                RtfAllSquadri(rilievo_corrente.tableAllineamenti);
                ScriviParagrafo("\n", rtf);
            } 

            //Livellazione geometrica
            //
            if (_livellazione) 
            {
                // Levelling goes before the known points; moving a block moves its section in the
                // file.
                RtfLivellazione(rilievo_corrente.tableLivellazioni);
                ScriviParagrafo("\n", rtf);
            } 

            // Punti Noti
            //
            if (_puntiNoti)  
            {
                // RtfPuntiNoti sets pnotoType from this table before choosing its columns, so the
                // known-point layout depends only on this table.
                RtfPuntiNoti(rilievo_corrente.tablePuntiNoti);
                ScriviParagrafo("\n", rtf);
            }

            //Linee
            //
            if (_linee) 
            {
                // One pair of tables per line: its fields, then its vertices.
                RtfLinee(rilievo_corrente.tableLinee);
                ScriviParagrafo("\n", rtf);
            }

            //Contorni catastali
            //
            if (_contorni)  
            {
                // One pair of tables per contorno: its fields, then its vertices.
                RtfContorni(rilievo_corrente.tableContorni);
                ScriviParagrafo("\n", rtf);
            }
            //Poligonali
            //
            if (_poligonali)
            {
                // One pair of tables per poligonale: its fields, then its vertices.
                RtfPoligonali(rilievo_corrente.tablePoligonali);
                ScriviParagrafo("\n", rtf);
            }

            // Risultati di calcolo
            //
            if (_coordinate || _infoCalc || _diffPunti || _empirica)
            {
                // The results heading is written only when at least one of the four result
                // switches is on; the measurement heading above is written every time.
                ScriviTitolo(_diz.TrMsg("RISULTATI DI CALCOLO"), rtf);

                //Coordinate
                //
                if (_coordinate)
                {
                    // RtfCoordinate also sets coordType, which decides its own column set.
                    RtfCoordinate(rilievo_corrente.tablePunti);
                    ScriviParagrafo("\n", rtf);
                }

                // Informazioni Calcolo
                //
                if (_infoCalc)
                {
                    // Reads .LL6, .LL7 and .LL0 files beside the survey file rather than data from
                    // the survey object.
                    RtfInformazioniCalcolo(rilievo_corrente);
                    ScriviParagrafo("\n", rtf);
                }

                // Differenze Punti
                //
                if (_diffPunti)
                {
                    // Reads the .LDP file beside the survey file.
                    RtfDiffPnoti(rilievo_corrente);
                    ScriviParagrafo("\n", rtf);
                }

                // Compensazione Empirica
                //
                if (_empirica)
                {
                    // The last section. It has no trailing spacer, and it deletes the .LCE file it
                    // copies.
                    RtfCompensazioneEmpirica(rilievo_corrente);
                }
            }

            #endregion

            #region salvataggio del report

            // The file is written only after the whole document is built, so if a section throws,
            // nothing is written to disk.
            RtfWriter rtfWriter = new RtfWriter();

            try
            {
                // An IOException from creating or writing the file ends up in the message box of
                // the outer catch. Other exception types are not caught here and reach the caller.
                StreamWriter writer = new StreamWriter(outname);
                rtfWriter.Write(writer, rtf);
                writer.Close();

                try
                {
                    // Asks the shell to open the .rtf with its associated program. Any failure
                    // here only leads to a message giving the saved path, because the file has
                    // already been written.
                    Process.Start(outname);
                }
                catch
                {
                    MessageBox.Show(_diz.TrMsg("Report salvato in: ") + outname);
                    return;
                }

            }
            catch (System.IO.IOException ex)
            {
                MessageBox.Show(ex.Message);
            }

            #endregion
        }

        /// <summary>
        /// Copies up to three side files with the survey's base name and the extensions .LL6, .LL7
        /// and .LL0, in that order, into the report line by line in font 5 (Courier) at size 6.
        /// Each file found is followed by a spacer; a single notice is written only when none of
        /// them exists.
        /// </summary>
        private void RtfInformazioniCalcolo(Rilievo rilievo_corrente)
        {
            bool trovato = false;

            string fname = Path.GetFileNameWithoutExtension(rilievo_corrente.fileName);
            // For example C:\dati\rilievo1.xyz gives C:\dati\rilievo1.LL6; the two later names are
            // built the same way from fname.
            string filename = Path.GetDirectoryName(rilievo_corrente.fileName) + "\\" + fname + ".LL6";

            ScriviSottotitolo(_diz.TrMsg("INFORMAZIONI DI CALCOLO"), rtf);

            StreamReader sr = null;

            if (File.Exists(filename))
            {
                // Read as ASCII, so any byte above 127 comes out as '?'.
                sr = new StreamReader(filename, Encoding.ASCII);

                if (sr != null)
                {
                    while (!sr.EndOfStream)
                    {
                        string riga = "";
                        riga = sr.ReadLine();
                        // Each line becomes its own paragraph. ReadLine strips the line break, so
                        // a line is never the "\n" marker, but a line reading exactly pageBreak
                        // turns into a page break in ScriviParagrafo.
                        ScriviParagrafo(riga, rtf, 5, InfoCalcTextSize, RtfTextAlign.Justify, 0);
                    }

                    sr.Close();
                    ScriviParagrafo("\n", rtf);
                    // Set only after a file has been copied to its end; it decides whether the
                    // closing notice is written.
                    trovato = true;
                }
                
            }

            // The variable is reused for the second file; the .LL7 lines follow those of .LL6.
            filename = Path.GetDirectoryName(rilievo_corrente.fileName) + "\\" + fname + ".LL7";
            if (File.Exists(filename))
            {
                sr = new StreamReader(filename, Encoding.ASCII);

                if (sr != null)
                {
                    while (!sr.EndOfStream)
                    {
                        string riga = "";
                        riga = sr.ReadLine();
                        ScriviParagrafo(riga, rtf, 5, InfoCalcTextSize, RtfTextAlign.Justify, 0);
                    }

                    sr.Close();
                    ScriviParagrafo("\n", rtf);
                    trovato = true;
                }
            }

            // The third and last file; the three checks are independent, so any subset may be
            // present.
            filename = Path.GetDirectoryName(rilievo_corrente.fileName) + "\\" + fname + ".LL0";
            if (File.Exists(filename))
            {
                sr = new StreamReader(filename, Encoding.ASCII);

                if (sr != null)
                {
                    while (!sr.EndOfStream)
                    {
                        string riga = "";
                        riga = sr.ReadLine();
                        ScriviParagrafo(riga, rtf, 5, InfoCalcTextSize, RtfTextAlign.Justify, 0);
                    }

                    sr.Close();
                    ScriviParagrafo("\n", rtf);
                    trovato = true;
                }
            }


            // Written only when none of the three files existed; the notice uses the body format,
            // not the small fixed-width one.
            if (!trovato) ScriviParagrafo(_diz.TrMsg("Nessuna informazione di calcolo presente."), rtf);

        }

        /// <summary>
        /// Copies the survey's .LDP side file into the report, in the same small Courier text as
        /// the calculation information, and leaves the file in place. When the file is absent, a
        /// notice is written instead.
        /// </summary>
        private void RtfDiffPnoti(Rilievo rilievo_corrente)
        {
            string fname = Path.GetFileNameWithoutExtension(rilievo_corrente.fileName);
            string filename = Path.GetDirectoryName(rilievo_corrente.fileName) + "\\" + fname + ".LDP";

            ScriviSottotitolo(_diz.TrMsg("DISTANZE E DIFFERENZE DI QUOTA FRA PUNTI NOTI"), rtf);

            if (File.Exists(filename))
            {
                // Opened only after File.Exists succeeds; if the file disappears between the check
                // and this line, the constructor throws and the whole report stops.
                StreamReader sr = new StreamReader(filename, Encoding.ASCII);

                if (sr != null)
                {
                    while (!sr.EndOfStream)
                    {
                        string riga = "";
                        riga = sr.ReadLine();
                        // Font 5 is Courier and InfoCalcTextSize is 6, so every copied line is
                        // small fixed-width text.
                        ScriviParagrafo(riga, rtf, 5, InfoCalcTextSize, RtfTextAlign.Justify, 0);
                    }

                    sr.Close();
                    ScriviParagrafo("\n", rtf);
                }
            }
            else ScriviParagrafo(_diz.TrMsg("Nessuna informazione sui punti noti presente."), rtf);
        }

        /// <summary>
        /// First calls C_CompEmpiricaPerReport on the survey's rilievo object, then copies the .LCE
        /// file with the survey's base name, if there is one, and deletes that file after copying
        /// it. Without the file, a notice is written.
        /// </summary>
        private void RtfCompensazioneEmpirica(Rilievo rilievo_corrente)
        {
            // Runs before the existence check, so the check below sees the folder as it is after
            // this call.
            rilievo_corrente.rilievo.C_CompEmpiricaPerReport();

            string fname = Path.GetFileNameWithoutExtension(rilievo_corrente.fileName);
            string filename = Path.GetDirectoryName(rilievo_corrente.fileName) + "\\" + fname + ".LCE";

            ScriviSottotitolo(_diz.TrMsg("CALCOLO POLIGONALE: COMPENSAZIONE EMPIRICA"), rtf);

            if (File.Exists(filename))
            {
                StreamReader sr = new StreamReader(filename, Encoding.ASCII);

                if (sr != null)
                {
                    while (!sr.EndOfStream)
                    {
                        string riga = "";
                        riga = sr.ReadLine();
                        // Same small Courier formatting as the other copied calculation files.
                        ScriviParagrafo(riga, rtf, 5, InfoCalcTextSize, RtfTextAlign.Justify, 0);
                    }

                    sr.Close();
                    ScriviParagrafo("\n", rtf);

                    // Reached only after the whole file was copied and closed; if reading throws,
                    // the file stays on disk.
                    File.Delete(filename);
                }
            }
            else ScriviParagrafo(_diz.TrMsg("Nessuna compensazione empirica presente."), rtf);
        }

        /// <summary>
        /// Writes one borderless table of three columns and 17 rows: label, a ':' column, and
        /// value. Rows 0–3 come from impostazioni with codes 25114–25117, and rows 4–16 from
        /// datiPregeo with codes 25101–25113. getDescrizioneDato with 0 gives the label text and
        /// with 5 the value text.
        /// </summary>
        public void RtfDatiGenerali(ITO_Dati_Ambientali_Geodetici datiAmb, ITO_Dati_Generali_Pregeo datiPregeo, ITO_Impostazioni_Generali impostazioni)
        {
            ScriviSottotitolo(_diz.TrMsg("DATI GENERALI"), rtf);
            //
            // IMPOSTAZIONI GENERALI
            //
            RtfTable rtftable = new RtfTable(RtfTableAlign.Left, 3, 17);
            // No borders and body text aligned left. Unlike the other tables, this one is not
            // passed to resizeColumnWidth, so it keeps the widths set here.
            rtftable.DefaultCellStyle = new RtfTableCellStyle(RtfBorderSetting.None, Left12, RtfTableCellVerticalAlign.Center);
            // Cells are addressed [column, row]. The label column is 10 cm wide and the ':' column
            // 5 mm; the value column's width is not set here.
            rtftable.Columns[0].Width = TwipConverter.ToTwip(10, MetricUnit.Centimeter);
            rtftable.Columns[1].Width = TwipConverter.ToTwip(5, MetricUnit.Millimeter);
            
            //1°Riga
            //
            string str="";
            // Row 0 uses code 25114: label in column 0, the separator alone in column 1, value in
            // column 2.
            str = impostazioni.getDescrizioneDato(25114, 0);
            rtftable[0, 0].AppendText(str);
            rtftable[1, 0].AppendText(":");
            str = impostazioni.getDescrizioneDato(25114, 5);
            rtftable[2, 0].AppendText(str);

            //2°Riga
            //

            str = impostazioni.getDescrizioneDato(25115, 0);
            rtftable[0, 1].AppendText(str + ": ");
            rtftable[1, 1].AppendText(":");
            str = impostazioni.getDescrizioneDato(25115, 5);
       
            rtftable[2, 1].AppendText(str);

            //3°Riga
            //
            str = impostazioni.getDescrizioneDato(25116, 0);
            // Rows 2 and 3 continue the settings codes, one code per row.
            rtftable[0, 2].AppendText(str);
            rtftable[1, 2].AppendText(":");
            str = impostazioni.getDescrizioneDato(25116, 5);
            rtftable[2, 2].AppendText(str);

            //4°Riga
            //
            str = impostazioni.getDescrizioneDato(25117, 0);
            rtftable[0, 3].AppendText(str);
            rtftable[1, 3].AppendText(":");
            str = impostazioni.getDescrizioneDato(25117, 5);
            rtftable[2, 3].AppendText(str);

            //
            // DATI PREGEO
            //
            //5°Riga
            //
            str = datiPregeo.getDescrizioneDato(25101, 0);
            // The Pregeo data start at row 4 and continue one code per row, so row = code − 25097;
            // for example 25101 fills row 4 and 25113 fills row 16.
            rtftable[0, 4].AppendText(str);
            rtftable[1, 4].AppendText(":");
            str = datiPregeo.getDescrizioneDato(25101, 5);
            rtftable[2, 4].AppendText(str);

            //6°Riga
            //
            str = datiPregeo.getDescrizioneDato(25102, 0);
            rtftable[0, 5].AppendText(str);
            rtftable[1, 5].AppendText(":");
            str = datiPregeo.getDescrizioneDato(25102, 5);
            rtftable[2, 5].AppendText(str);

            //7°Riga
            //
            str = datiPregeo.getDescrizioneDato(25103, 0);
            rtftable[0, 6].AppendText(str);
            rtftable[1, 6].AppendText(":");
            str = datiPregeo.getDescrizioneDato(25103, 5);
            rtftable[2, 6].AppendText(str);

            //8°Riga
            //
            str = datiPregeo.getDescrizioneDato(25104, 0);
            rtftable[0, 7].AppendText(str);
            rtftable[1, 7].AppendText(":");
            str = datiPregeo.getDescrizioneDato(25104, 5);
            rtftable[2, 7].AppendText(str);

            //9°Riga
            //
            str = datiPregeo.getDescrizioneDato(25105, 0);
            rtftable[0, 8].AppendText(str);
            rtftable[1, 8].AppendText(":");
            str = datiPregeo.getDescrizioneDato(25105, 5);
            rtftable[2, 8].AppendText(str);

            //10°Riga
            //
            str = datiPregeo.getDescrizioneDato(25106, 0);
            rtftable[0, 9].AppendText(str);
            rtftable[1, 9].AppendText(":");
            str = datiPregeo.getDescrizioneDato(25106, 5);
            rtftable[2, 9].AppendText(str);

            //11°Riga
            //
            str = datiPregeo.getDescrizioneDato(25107, 0);
            rtftable[0, 10].AppendText(str);
            rtftable[1, 10].AppendText(":");
            str = datiPregeo.getDescrizioneDato(25107, 5);
            rtftable[2, 10].AppendText(str);

            //12°Riga
            //
            str = datiPregeo.getDescrizioneDato(25108, 0);
            rtftable[0, 11].AppendText(str);
            rtftable[1, 11].AppendText(":");
            str = datiPregeo.getDescrizioneDato(25108, 5);
            rtftable[2, 11].AppendText(str);

            //13°Riga
            //
            str = datiPregeo.getDescrizioneDato(25109, 0);
            rtftable[0, 12].AppendText(str);
            rtftable[1, 12].AppendText(":");
            str = datiPregeo.getDescrizioneDato(25109, 5);
            rtftable[2, 12].AppendText(str);

            //14°Riga
            //
            str = datiPregeo.getDescrizioneDato(25110, 0);
            rtftable[0, 13].AppendText(str);
            rtftable[1, 13].AppendText(":");
            str = datiPregeo.getDescrizioneDato(25110, 5);
            rtftable[2, 13].AppendText(str);

            //15°Riga
            //
            str = datiPregeo.getDescrizioneDato(25111, 0);
            rtftable[0, 14].AppendText(str);
            rtftable[1, 14].AppendText(":");
            str = datiPregeo.getDescrizioneDato(25111, 5);
            rtftable[2, 14].AppendText(str);

            //16°Riga
            //
            str = datiPregeo.getDescrizioneDato(25112, 0);
            rtftable[0, 15].AppendText(str);
            rtftable[1, 15].AppendText(":");
            str = datiPregeo.getDescrizioneDato(25112, 5);
            rtftable[2, 15].AppendText(str);

            //17°Riga
            //
            str = datiPregeo.getDescrizioneDato(25113, 0);
            rtftable[0, 16].AppendText(str);
            rtftable[1, 16].AppendText(":");
            str = datiPregeo.getDescrizioneDato(25113, 5);
            // The last value fills row 16, the 17th row created above; adding a code means raising
            // the row count in the constructor.
            rtftable[2, 16].AppendText(str);

            // The table goes into the document only after all its cells are filled; the spacer
            // after it separates it from the measurement heading.
            rtf.Contents.Add(rtftable);
            ScriviParagrafo("\n", rtf);
        }

        /// <summary>
        /// Appends one paragraph in the title style. Bold, italic and underline come from the title
        /// Font, while size, font, color and spacing come from RtfTitolo, which InizializzaRTF
        /// fills from the same Font. The rtf parameter hides the field of the same name; every
        /// caller passes the field.
        /// </summary>
        private void ScriviTitolo(String text, RtfDocument rtf)
        {
            RtfFormattedParagraph rtf_p = new RtfFormattedParagraph();

            rtf_p.Formatting = RtfTitolo;

            RtfFormattedText rtf_title = new RtfFormattedText(text);

            rtf_title.Bold = _titolo.Bold;
            rtf_title.Italic = _titolo.Italic;
            rtf_title.Underline = _titolo.Underline;

            rtf_p.AppendText(rtf_title);
            rtf.Contents.Add(rtf_p);
        }

        /// <summary>
        /// Same as ScriviTitolo with the level-one subtitle style; it writes the heading of each
        /// section.
        /// </summary>
        private void ScriviSottotitolo(String text, RtfDocument rtf)
        {
            RtfFormattedParagraph rtf_p = new RtfFormattedParagraph();

            rtf_p.Formatting = RtfSottoTitolo1;

            RtfFormattedText rtf_sotto_title = new RtfFormattedText(text);

            rtf_sotto_title.Bold = _sottotitolo1.Bold;
            rtf_sotto_title.Italic = _sottotitolo1.Italic;
            rtf_sotto_title.Underline = _sottotitolo1.Underline;

            rtf_p.AppendText(rtf_sotto_title);
            rtf.Contents.Add(rtf_p);
        }

        /// <summary>
        /// Level-two subtitle, used by the station, GPS, alignment, line, contorno and poligonale
        /// writers above each per-item table.
        /// </summary>
        private void ScriviSottotitolo2(String text, RtfDocument rtf)
        {
            RtfFormattedParagraph rtf_p = new RtfFormattedParagraph();
            rtf_p.Formatting = RtfSottoTitolo2;

            RtfFormattedText rtf_sotto_title2 = new RtfFormattedText(text);

            rtf_sotto_title2.Bold = _sottotitolo2.Bold;
            rtf_sotto_title2.Italic = _sottotitolo2.Italic;
            rtf_sotto_title2.Underline = _sottotitolo2.Underline;

            rtf_p.AppendText(rtf_sotto_title2);
            rtf.Contents.Add(rtf_p);
        }

        /// <summary>
        /// Appends body text, with two marker strings: "\n" gives an empty paragraph holding only a
        /// soft line break, used as vertical space, and "pageBreak" gives a page break with no
        /// paragraph. Any other string, the empty one included, becomes one paragraph in the body
        /// style.
        /// </summary>
        private void ScriviParagrafo(String text, RtfDocument rtf)
        {
            // a \n associo un paragrafo vuoto di interlinea 12
            RtfFormattedParagraph rtfpar = null;
            if (text == "\n")
            {
                rtfpar = new RtfFormattedParagraph();
                rtfpar.Formatting = RtfCorpo;
                RtfSoftLineBreak rline = new RtfSoftLineBreak();
                rtfpar.AppendText(rline);
            }
            else
            {
                if (text == "pageBreak")
                {
                    // A page break goes straight into Contents and the method returns, because
                    // rtfpar stays null on this path.
                    RtfPageBreak rpb = new RtfPageBreak();
                    rtf.Contents.Add(rpb);
                    return;
                }
                else
                {
                    rtfpar = new RtfFormattedParagraph();
                    rtfpar.Formatting = RtfCorpo;
                    RtfFormattedText rft = new RtfFormattedText(text);
                    rft.Bold = _corpo.Bold;
                    rft.Italic = _corpo.Italic;
                    rft.Underline = _corpo.Underline;
                    // The font index is set on the text run as well as on the paragraph format.
                    rft.FontIndex =RtfCorpo.FontIndex;
                    rtfpar.AppendText(rft);
                }
                   
            }
            rtf.Contents.Add(rtfpar);
        }

        /// <summary>
        /// Variant used for the copied calculation files. The paragraph gets a new format built
        /// from h_font and align, and the text run carries fontIndex and h_font, so the shared body
        /// format is not touched.
        /// </summary>
        private void ScriviParagrafo(String text, RtfDocument rtf, int fontIndex, int h_font,  RtfTextAlign align, int color)
        {
            // a \n associo un paragrafo vuoto di interlinea 12
            RtfFormattedParagraph rtfpar = null;
            if (text == "\n")
            {
                // The spacer paragraph also takes h_font, so the gaps between calculation files
                // are as small as their text, size 6 in the calls above.
                rtfpar = new RtfFormattedParagraph(new RtfParagraphFormatting(h_font, align));
                RtfSoftLineBreak rline = new RtfSoftLineBreak();
                rtfpar.AppendText(rline);
            }
            else
            {
                if (text == "pageBreak")
                {
                    RtfPageBreak rpb = new RtfPageBreak();
                    rtf.Contents.Add(rpb);
                    return;
                }
                else
                {
                    rtfpar = new RtfFormattedParagraph(new RtfParagraphFormatting(h_font, align));
                    // The font index and size go on the run itself; for the calls above that means
                    // Courier at size 6.
                    RtfFormattedText rft = new RtfFormattedText(text, fontIndex, h_font);
                    rtfpar.AppendText(rft);
                }

            }
            rtf.Contents.Add(rtfpar);
        }

         #region metodi di scrittura delle tabelle nei campi della griglia

        /// <summary>
        /// For each station in the group, writes two tables. The first has one column per station
        /// field, labels in row 0 and values in row 1; the second has one column per reading field,
        /// a label row and one row per reading. Labels come from getDescrizioneDato(code, 3) and
        /// values from getDescrizioneDato(code, 5).
        /// </summary>
        public void RtfStazioniLetture(IGroup tableStazioni)
        {
            if (tableStazioni.isEmpty() == 0)
            {
                ScriviSottotitolo(_diz.TrMsg("STAZIONI E LETTURE"), rtf);
                ArrayList arrStaz = null;
                // The station field list is the same for every station, so it is built once,
                // outside the loop.
                setArrayReport(ReportElement.Stazione, out arrStaz);

                RtfTable rtftable = null;
                RtfTable contentTable = null;
                // One cell style shared by both tables of every station: borders on all sides,
                // body format.
                RtfTableCellStyle style = new RtfTableCellStyle(RtfBorderSetting.AllSides, Left12, RtfTableCellVerticalAlign.Center);
                // Holds the value of code 25001 for the current station, used in both level-two
                // subtitles. It is declared outside the loop but overwritten for each station,
                // because 25001 is always in the field list.
                string puntoStaz = "";
                foreach (IGroupMember igm in tableStazioni)
                {
                    // Columns = number of station fields, rows = 2, so rtftable[i, 0] is the label
                    // and rtftable[i, 1] the value of field i.
                    rtftable = new RtfTable(RtfTableAlign.Left, arrStaz.Count, 2);
                    rtftable.DefaultCellStyle = style;

                    // Color-table entry 6 is the header background; only row 0 gets it.
                    rtftable.Rows[0].BackgroundColorIndex = 6;

                    string str = "";

                    // Each member's content must be an ITO_Stazione; with any other type the as
                    // cast yields null and the next call throws NullReferenceException.
                    ITO_Stazione t_stazioni = igm.getContenuto() as ITO_Stazione;

                    for(int i = 0; i < arrStaz.Count; i++)
                    {
                        DatoMgd pnM = (DatoMgd)arrStaz[i];
                        str = t_stazioni.getDescrizioneDato(pnM.intero, 3);

                        RtfFormattedText rtfText = new RtfFormattedText(str);
                        rtfText.Bold = _headerTab.Bold;
                        rtfText.Italic = _headerTab.Italic;
                        rtfText.Underline = _headerTab.Underline;

                        // Label cells use the header paragraph format plus the header Font's bold,
                        // italic and underline.
                        rtftable[i, 0].Formatting = RtfHeaderTab;
                        rtftable[i, 0].AppendText(rtfText);

                        str = t_stazioni.getDescrizioneDato(pnM.intero, 5);

                        if (pnM.intero == 25001) puntoStaz = str;

                        // Fields whose tipo is 4 are centred; all others are right-aligned with a
                        // 5 mm right indent.
                        if (pnM.tipo == 4)
                            rtftable[i, 1].Formatting = Center12;
                        else
                        {
                            rtftable[i, 1].Formatting = Right12;
                            rtftable[i, 1].Formatting.IndentRight = TwipConverter.ToTwip(5, MetricUnit.Millimeter);
                        }
                        rtftable[i, 1].AppendText(str);
                    }
                    // Shares the usable page width evenly among the columns.
                    resizeColumnWidth(rtftable);

                    //lista letture dela stazione corrente
                    IGroup letture = t_stazioni.getLetture();
                    ArrayList arrLettura = null;
                    // The reading fields depend on ReportEsteso: 7 in the short form and 11 in the
                    // extended one.
                    setArrayReport(ReportElement.Lettura, out arrLettura);

                    //calcolo numero letture presenti nella lista letture della stazione
                    int nLet = 0;
                    // IGroup is only enumerated here, so the readings are counted by walking them
                    // once; the count sizes the table before it is filled.
                    foreach (IGroupMember igmLet in letture) nLet++;

                    // One label row plus one row per reading; with 3 readings the table has 4
                    // rows.
                    contentTable = new RtfTable(RtfTableAlign.Left, arrLettura.Count, nLet+1);
                    contentTable.DefaultCellStyle = style;


                    // Only the label row is shaded.
                    contentTable.Rows[0].BackgroundColorIndex = 6;

                    // Row cursor for the readings table. The first reading writes labels to row 0
                    // and values to row 1, then the cursor steps to 1 after the last field and the
                    // ++ after the field loop takes it to 2. So the second reading lands in row 2
                    // and the third in row 3.
                    int countLet = 0;
                    foreach (IGroupMember igm_L in letture)
                    {
                        ITO_Lettura punto = igm_L.getContenuto() as ITO_Lettura;
                        string s_value = "";
                        for (int i = 0; i < arrLettura.Count; i++)
                        {
                            DatoMgd pnM = (DatoMgd)arrLettura[i];
                            // Only the first reading also writes the label row, taking the labels
                            // from its own getDescrizioneDato(code, 3).
                            if (countLet == 0)
                            {
                                s_value = punto.getDescrizioneDato(pnM.intero, 3);

                                RtfFormattedText rtfText = new RtfFormattedText(s_value);
                                rtfText.Bold = _headerTab.Bold;
                                rtfText.Italic = _headerTab.Italic;
                                rtfText.Underline = _headerTab.Underline;

                                contentTable[i, countLet].Formatting = RtfHeaderTab;
                                contentTable[i, countLet].AppendText(rtfText);

                                s_value = punto.getDescrizioneDato(pnM.intero, 5);

                                if (pnM.tipo == 4)
                                    contentTable[i, countLet + 1].Formatting = Center12;
                                else
                                {
                                    contentTable[i, countLet + 1].Formatting = Right12;
                                    contentTable[i, countLet + 1].Formatting.IndentRight = TwipConverter.ToTwip(5, MetricUnit.Millimeter);
                                }
                                contentTable[i, countLet + 1].AppendText(s_value);

                                // Stepping here as well as below makes the next reading start at
                                // row 2; row 1 already holds the first reading's values.
                                if (i == arrLettura.Count - 1) countLet++;
                            }
                            else
                            {
                                // Later readings write only values, into the row given by the
                                // cursor.
                                s_value = punto.getDescrizioneDato(pnM.intero, 5);

                                if (pnM.tipo == 4)
                                    contentTable[i, countLet].Formatting = Center12;
                                else
                                {
                                    contentTable[i, countLet].Formatting = Right12;
                                    contentTable[i, countLet].Formatting.IndentRight = TwipConverter.ToTwip(5, MetricUnit.Millimeter);
                                }
                                contentTable[i, countLet].AppendText(s_value);
                            }
                        }
                        countLet++;
                    }

                    // Sized after filling; with 7 reading fields, each column gets a seventh of
                    // the usable width.
                    resizeColumnWidth(contentTable);

                    // Subtitles and tables are added only now that both tables are complete, so
                    // the station table comes before its readings table in the document.
                    ScriviSottotitolo2(_diz.TrMsg("Stazione: ") + puntoStaz, rtf);
                    rtf.Contents.Add(rtftable);

                    ScriviSottotitolo2(_diz.TrMsg("Letture della stazione " + puntoStaz), rtf);
                    rtf.Contents.Add(contentTable);

                    // A spacer separates one station's pair of tables from the next.
                    ScriviParagrafo("\n", rtf);
                }
            }
        }

        /// <summary>
        /// Same two-table layout as RtfStazioniLetture, for GPS stations and their GPS readings.
        /// The station name in the subtitles is the value of code 25201.
        /// </summary>
        public void RtfStazioniLettureGps(IGroup tableStazioniGps)
        {
            if (tableStazioniGps.isEmpty() == 0)
            {

                ScriviSottotitolo(_diz.TrMsg("STAZIONI E LETTURE GPS"), rtf);
                ArrayList arrStaz = null;
                // GPS station fields: 7 in the short form, 12 with ReportEsteso.
                setArrayReport(ReportElement.StazioneGps, out arrStaz);

                RtfTable rtftable = null;
                RtfTable contentTable = null;
                RtfTableCellStyle style = new RtfTableCellStyle(RtfBorderSetting.AllSides, Left12, RtfTableCellVerticalAlign.Center);
                // Overwritten for each GPS station from code 25201, which is always in the field
                // list.
                string puntoStaz = "";

                foreach (IGroupMember igm in tableStazioniGps)
                {
                    rtftable = new RtfTable(RtfTableAlign.Left, arrStaz.Count, 2);
                    rtftable.DefaultCellStyle = style;

                    rtftable.Rows[0].BackgroundColorIndex = 6;

                    string str = "";

                    // Members must hold ITO_StazioneGps; with another type the as cast yields null
                    // and the next call throws.
                    ITO_StazioneGps t_stazioni = igm.getContenuto() as ITO_StazioneGps;

                    for (int i = 0; i < arrStaz.Count; i++)
                    {
                        DatoMgd pnM = (DatoMgd)arrStaz[i];
                        str = t_stazioni.getDescrizioneDato(pnM.intero, 3);

                        RtfFormattedText rtfText = new RtfFormattedText(str);
                        rtfText.Bold = _headerTab.Bold;
                        rtfText.Italic = _headerTab.Italic;
                        rtfText.Underline = _headerTab.Underline;

                        rtftable[i, 0].Formatting = RtfHeaderTab;
                        rtftable[i, 0].AppendText(rtfText);

                        str = t_stazioni.getDescrizioneDato(pnM.intero, 5);

                        // Code 25201 gives the station name for the subtitles, as 25001 does for
                        // classic stations.
                        if (pnM.intero == 25201) puntoStaz = str;

                        // Same alignment rule as elsewhere: tipo 4 is centred and the rest
                        // right-aligned with a 5 mm indent. The tipo 2 field in the extended list
                        // is therefore right-aligned.
                        if (pnM.tipo == 4)
                            rtftable[i, 1].Formatting = Center12;
                        else
                        {
                            rtftable[i, 1].Formatting = Right12;
                            rtftable[i, 1].Formatting.IndentRight = TwipConverter.ToTwip(5, MetricUnit.Millimeter);
                        }
                        rtftable[i, 1].AppendText(str);
                    }
                    resizeColumnWidth(rtftable);

                    //TABELLA LETTURA STAZIONE GPS
                    //lista letture gps dela stazione corrente
                    IGroup letture = t_stazioni.getLettureGps();
                    ArrayList arrLettura = null;
                    // GPS reading fields: 7, or 9 with ReportEsteso.
                    setArrayReport(ReportElement.LetturaGps, out arrLettura);

                    //calcolo numero letture gps presenti nella lista letture della stazione
                    int nLet = 0;
                    // Counted by enumeration to size the table before filling.
                    foreach (IGroupMember igmLet in letture) nLet++;

                    contentTable = new RtfTable(RtfTableAlign.Left, arrLettura.Count, nLet + 1);

                    contentTable.DefaultCellStyle = style;

                    contentTable.Rows[0].BackgroundColorIndex = 6;

                    // Same row cursor as for classic readings: reading k, counting from 0, goes to
                    // row k + 1, below the label row.
                    int countLet = 0;
                    foreach (IGroupMember igm_L in letture)
                    {
                        ITO_LetturaGps punto = igm_L.getContenuto() as ITO_LetturaGps;
                        string s_value = "";
                        for (int i = 0; i < arrLettura.Count; i++)
                        {
                            DatoMgd pnM = (DatoMgd)arrLettura[i];
                            if (countLet == 0)
                            {
                                s_value = punto.getDescrizioneDato(pnM.intero, 3);

                                RtfFormattedText rtfText = new RtfFormattedText(s_value);
                                rtfText.Bold = _headerTab.Bold;
                                rtfText.Italic = _headerTab.Italic;
                                rtfText.Underline = _headerTab.Underline;

                                contentTable[i, countLet].Formatting = RtfHeaderTab;
                                contentTable[i, countLet].AppendText(rtfText);

                                s_value = punto.getDescrizioneDato(pnM.intero, 5);

                                if (pnM.tipo == 4)
                                    contentTable[i, countLet + 1].Formatting = Center12;
                                else
                                {
                                    contentTable[i, countLet + 1].Formatting = Right12;
                                    contentTable[i, countLet + 1].Formatting.IndentRight = TwipConverter.ToTwip(5, MetricUnit.Millimeter);
                                }
                                contentTable[i, countLet + 1].AppendText(s_value);

                                if (i == arrLettura.Count - 1) countLet++;
                            }
                            else
                            {
                                s_value = punto.getDescrizioneDato(pnM.intero, 5);

                                if (pnM.tipo == 4)
                                    contentTable[i, countLet].Formatting = Center12;
                                else
                                {
                                    contentTable[i, countLet].Formatting = Right12;
                                    contentTable[i, countLet].Formatting.IndentRight = TwipConverter.ToTwip(5, MetricUnit.Millimeter);
                                }
                                contentTable[i, countLet].AppendText(s_value);
                            }
                        }
                        countLet++;
                    }

                    resizeColumnWidth(contentTable);

                    // The station table and then its readings table, each under its own level-two
                    // subtitle.
                    ScriviSottotitolo2(_diz.TrMsg("Stazione Gps: ") + puntoStaz, rtf);
                    rtf.Contents.Add(rtftable);

                    ScriviSottotitolo2(_diz.TrMsg("Letture della stazione gps " + puntoStaz), rtf);
                    rtf.Contents.Add(contentTable);

                    ScriviParagrafo("\n", rtf);
                }
            }
        }

        /// <summary>
        /// For each alignment, writes a two-row table of its four fields and a table of its squadri
        /// with five fields each. It uses the same layout and row cursor as RtfStazioniLetture.
        /// </summary>
        public void RtfAllSquadri(IGroup tableAllineamenti) 
        {
                // Nothing is written, not even the heading, unless isEmpty() returns 0.
                if (tableAllineamenti.isEmpty() == 0)
                {
                    ScriviSottotitolo(_diz.TrMsg("ALLINEAMENTI E SQUADRI"), rtf);
                    ArrayList arrAll = null;
                    setArrayReport(ReportElement.Allineamento, out arrAll);

                    RtfTable rtftable = null;
                    RtfTable contentTable = null;
                    RtfTableCellStyle style = new RtfTableCellStyle(RtfBorderSetting.AllSides, Left12, RtfTableCellVerticalAlign.Center);

                    // Subtitle name of the current alignment, rebuilt for each alignment from
                    // codes 25050 and 25051.
                    string puntoAll = "";

                    foreach (IGroupMember igm in tableAllineamenti)
                    {
                        rtftable = new RtfTable(RtfTableAlign.Left, arrAll.Count, 2);
                        rtftable.DefaultCellStyle = style;

                        rtftable.Rows[0].BackgroundColorIndex = 6;

                        string str = "";

                        // Members must hold ITO_Allineamento; with another type the as cast yields
                        // null and the next call throws.
                        ITO_Allineamento t_all = igm.getContenuto() as ITO_Allineamento;

                        for (int i = 0; i < arrAll.Count; i++)
                        {
                            DatoMgd pnM = (DatoMgd)arrAll[i];
                            str = t_all.getDescrizioneDato(pnM.intero, 3);

                            RtfFormattedText rtfText = new RtfFormattedText(str);
                            rtfText.Bold = _headerTab.Bold;
                            rtfText.Italic = _headerTab.Italic;
                            rtfText.Underline = _headerTab.Underline;

                            rtftable[i, 0].Formatting = RtfHeaderTab;
                            rtftable[i, 0].AppendText(rtfText);

                            str = t_all.getDescrizioneDato(pnM.intero, 5);

                            // The name joins the values of codes 25050 and 25051 with " - "; for
                            // example, values 12 and 15 give "12 - 15". This depends on 25050
                            // coming before 25051 in the field list, and the plain assignment on
                            // 25050 clears the previous alignment's text.
                            if (pnM.intero == 25050) puntoAll = str;
                            if (pnM.intero == 25051) puntoAll += " - " + str;

                            if (pnM.tipo == 4)
                                rtftable[i, 1].Formatting = Center12;
                            else
                            {
                                rtftable[i, 1].Formatting = Right12;
                                rtftable[i, 1].Formatting.IndentRight = TwipConverter.ToTwip(5, MetricUnit.Millimeter);
                            }
                            rtftable[i, 1].AppendText(str);
                        }
                        resizeColumnWidth(rtftable);

                        //TABELLA SQUADRI
                        //lista squadri dell'allineamento corrente
                        IGroup letture = t_all.getSquadri();
                        ArrayList arrsqu = null;
                        // Five fields per squadro, the same for every alignment.
                        setArrayReport(ReportElement.Squadro, out arrsqu);

                        //calcolo numero squadri presenti nella lista lista squadri dell'allineamento
                        int nLet = 0;
                        // The squadri count sizes the content table: one label row plus one row
                        // per squadro.
                        foreach (IGroupMember igmLet in letture) nLet++;

                        contentTable = new RtfTable(RtfTableAlign.Left, arrsqu.Count, nLet + 1);

                        contentTable.DefaultCellStyle = style;

                        contentTable.Rows[0].BackgroundColorIndex = 6;

                        // Squadro k, counting from 0, fills row k + 1.
                        int countLet = 0;
                        foreach (IGroupMember igm_L in letture)
                        {
                            ITO_Squadro punto = igm_L.getContenuto() as ITO_Squadro;
                            string s_value = "";
                            for (int i = 0; i < arrsqu.Count; i++)
                            {
                                DatoMgd pnM = (DatoMgd)arrsqu[i];
                                if (countLet == 0)
                                {
                                    s_value = punto.getDescrizioneDato(pnM.intero, 3);

                                    RtfFormattedText rtfText = new RtfFormattedText(s_value);
                                    rtfText.Bold = _headerTab.Bold;
                                    rtfText.Italic = _headerTab.Italic;
                                    rtfText.Underline = _headerTab.Underline;

                                    contentTable[i, countLet].Formatting = RtfHeaderTab;
                                    contentTable[i, countLet].AppendText(rtfText);

                                    s_value = punto.getDescrizioneDato(pnM.intero, 5);

                                    if (pnM.tipo == 4)
                                        contentTable[i, countLet + 1].Formatting = Center12;
                                    else
                                    {
                                        contentTable[i, countLet + 1].Formatting = Right12;
                                        contentTable[i, countLet + 1].Formatting.IndentRight = TwipConverter.ToTwip(5, MetricUnit.Millimeter);
                                    }
                                    contentTable[i, countLet + 1].AppendText(s_value);

                                    if (i == arrsqu.Count - 1) countLet++;
                                }
                                else
                                {
                                    s_value = punto.getDescrizioneDato(pnM.intero, 5);

                                    if (pnM.tipo == 4)
                                        contentTable[i, countLet].Formatting = Center12;
                                    else
                                    {
                                        contentTable[i, countLet].Formatting = Right12;
                                        contentTable[i, countLet].Formatting.IndentRight = TwipConverter.ToTwip(5, MetricUnit.Millimeter);
                                    }
                                    contentTable[i, countLet].AppendText(s_value);
                                }
                            }
                            countLet++;
                        }
                        resizeColumnWidth(contentTable);

                        // Both subtitles use the joined name built above.
                        ScriviSottotitolo2(_diz.TrMsg("Allineamento: ") + puntoAll, rtf);
                        rtf.Contents.Add(rtftable);

                        ScriviSottotitolo2(_diz.TrMsg("Squadri dell' allineamento " + puntoAll), rtf);
                        rtf.Contents.Add(contentTable);

                        ScriviParagrafo("\n", rtf);
                    }
                }
            }

        /// <summary>
        /// Writes all known points in one table, with one column per field and one row per point
        /// below the label row. Its coordinate columns depend on pnotoType, which this method sets
        /// from the codes present in the table before asking setArrayReport for the field list.
        /// </summary>
        public void RtfPuntiNoti(IGroup tablePuntiNoti)
        {
            if (tablePuntiNoti.isEmpty() == 0)
            {
                ScriviSottotitolo(_diz.TrMsg("PUNTI NOTI"), rtf);
                // getCodiciRecord fills this list with the DatoMgd codes used by the table.
                ArrayList usedElements = new ArrayList();
                IParametri id1NonPresente = null ;

                ((IDatiTable)tablePuntiNoti).getCodiciRecord(usedElements, out id1NonPresente, 7006);

                // The first code that matches either triple decides: 26190–26192 give 0 and
                // 25073–25075 give 1. Codes matching neither set 0 and the scan goes on, so codes
                // 25070, 25074 give 1. With no codes at all the loop does not run and pnotoType
                // keeps its previous value, 0 on a fresh object.
                foreach (DatoMgd dmgd in usedElements)
                {
                    if (dmgd.intero == 26190 || dmgd.intero == 26191 || dmgd.intero == 26192)
                    {
                        pnotoType = 0;
                        break;
                    }
                    else if (dmgd.intero == 25073 || dmgd.intero == 25074 || dmgd.intero == 25075)
                    {
                        pnotoType = 1;
                        break;
                    }
                    else
                    {
                        pnotoType = 0;
                    }
                }

                ArrayList arrPNoto = null;
                // Eight columns with either pnotoType: 25070, three coordinate codes, then 25072,
                // 25079, 25071 and 25077.
                setArrayReport(ReportElement.PuntoNoto, out arrPNoto);

                RtfTable rtftable = null;

                RtfTableCellStyle style = new RtfTableCellStyle(RtfBorderSetting.AllSides, Left12, RtfTableCellVerticalAlign.Center);

                //calcolo numero punti noti presenti nella tabella
                int nPNoto = 0;
                // Counted by enumeration; the count sets the row total.
                foreach (IGroupMember igm in tablePuntiNoti) nPNoto++;

                // With 5 known points and 8 fields, the table has 8 columns and 6 rows.
                rtftable = new RtfTable(RtfTableAlign.Left, arrPNoto.Count, nPNoto + 1);
                rtftable.DefaultCellStyle = style;

                rtftable.Rows[0].BackgroundColorIndex = 6;

                // Same row cursor as in RtfStazioniLetture: point k goes to row k + 1.
                int count = 0;
                foreach (IGroupMember igm_T in tablePuntiNoti)
                {
                    // Members must hold ITO_Punto_Noto; with another type the as cast yields null
                    // and the next call throws.
                    ITO_Punto_Noto punto = igm_T.getContenuto() as ITO_Punto_Noto;
                    string s_value = "";
                    for (int i = 0; i < arrPNoto.Count; i++)
                    {
                        DatoMgd pnM = (DatoMgd)arrPNoto[i];
                        if (count == 0)
                        {
                            s_value = punto.getDescrizioneDato(pnM.intero, 3);

                            RtfFormattedText rtfText = new RtfFormattedText(s_value);
                            rtfText.Bold = _headerTab.Bold;
                            rtfText.Italic = _headerTab.Italic;
                            rtfText.Underline = _headerTab.Underline;

                            rtftable[i, count].Formatting = RtfHeaderTab;
                            rtftable[i, count].AppendText(rtfText);
                             
                            s_value = punto.getDescrizioneDato(pnM.intero, 5);

                            if (pnM.tipo == 4)
                                rtftable[i, count + 1].Formatting = Center12;
                            else
                            {
                                rtftable[i, count + 1].Formatting = Right12;
                                rtftable[i, count + 1].Formatting.IndentRight = TwipConverter.ToTwip(5, MetricUnit.Millimeter);
                            }
                            rtftable[i, count + 1].AppendText(s_value);

                            if (i == arrPNoto.Count - 1) count++;
                        }
                        else
                        {
                            s_value = punto.getDescrizioneDato(pnM.intero, 5);

                            if (pnM.tipo == 4)
                                rtftable[i, count].Formatting = Center12;
                            else
                            {
                                rtftable[i, count].Formatting = Right12;
                                rtftable[i, count].Formatting.IndentRight = TwipConverter.ToTwip(5, MetricUnit.Millimeter);
                            }
                            rtftable[i, count].AppendText(s_value);
                        }
                    }
                    count++;
                }
                resizeColumnWidth(rtftable);

                // A single table for the whole section, followed by one spacer.
                rtf.Contents.Add(rtftable);

                ScriviParagrafo("\n", rtf);
            }
        }

        /// <summary>
        /// One table for the whole levelling group, built like the known-point table. It has 8
        /// columns, or 11 with ReportEsteso, one label row and one row per levelling record.
        /// </summary>
        public void RtfLivellazione(IGroup tableLivellazione) 
        {
            if (tableLivellazione.isEmpty() == 0)
            {
                ScriviSottotitolo(_diz.TrMsg("LIVELLAZIONE GEOMETRICA"), rtf);
                ArrayList arrLiv = null;
                setArrayReport(ReportElement.Livellazione, out arrLiv);

                RtfTable rtftable = null;
                RtfTableCellStyle style = new RtfTableCellStyle(RtfBorderSetting.AllSides, Left12, RtfTableCellVerticalAlign.Center);

                int nLiv = 0;
                // Counted by enumeration to size the table.
                foreach (IGroupMember igm in tableLivellazione) nLiv++;

                rtftable = new RtfTable(RtfTableAlign.Left, arrLiv.Count, nLiv + 1);
                rtftable.DefaultCellStyle = style;

                rtftable.Rows[0].BackgroundColorIndex = 6;

                // Record k, counting from 0, fills row k + 1; the first record also writes the
                // labels in row 0.
                int count = 0;
                foreach (IGroupMember igm_T in tableLivellazione)
                {
                    // Members must hold ITO_Livellazione; with another type the as cast yields
                    // null and the next call throws.
                    ITO_Livellazione punto = igm_T.getContenuto() as ITO_Livellazione;
                    string s_value = "";
                    for (int i = 0; i < arrLiv.Count; i++)
                    {
                        DatoMgd pnM = (DatoMgd)arrLiv[i];
                        if (count == 0)
                        {
                            s_value = punto.getDescrizioneDato(pnM.intero, 3);

                            RtfFormattedText rtfText = new RtfFormattedText(s_value);
                            rtfText.Bold = _headerTab.Bold;
                            rtfText.Italic = _headerTab.Italic;
                            rtfText.Underline = _headerTab.Underline;

                            rtftable[i, count].Formatting = RtfHeaderTab;
                            rtftable[i, count].AppendText(rtfText);

                            s_value = punto.getDescrizioneDato(pnM.intero, 5);

                            if (pnM.tipo == 4)
                                rtftable[i, count + 1].Formatting = Center12;
                            else
                            {
                                rtftable[i, count + 1].Formatting = Right12;
                                rtftable[i, count + 1].Formatting.IndentRight = TwipConverter.ToTwip(5, MetricUnit.Millimeter);
                            }
                            rtftable[i, count + 1].AppendText(s_value);

                            if (i == arrLiv.Count - 1) count++;
                        }
                        else
                        {
                            s_value = punto.getDescrizioneDato(pnM.intero, 5);

                            if (pnM.tipo == 4)
                                rtftable[i, count].Formatting = Center12;
                            else
                            {
                                rtftable[i, count].Formatting = Right12;
                                rtftable[i, count].Formatting.IndentRight = TwipConverter.ToTwip(5, MetricUnit.Millimeter);
                            }
                            rtftable[i, count].AppendText(s_value);
                        }
                    }
                    count++;
                }
                resizeColumnWidth(rtftable);

                rtf.Contents.Add(rtftable);

                ScriviParagrafo("\n", rtf);
            }
        }

        /// <summary>
        /// For each line, writes a two-row table of its fields (25840, 25842) and a one-column
        /// table of its vertices (field 25843). The value of 25840 names the line in the first
        /// subtitle.
        /// </summary>
        public void RtfLinee(IGroup table)
        {
            if (table.isEmpty() == 0)
            {
                ScriviSottotitolo(_diz.TrMsg("LINEE"), rtf);
                ArrayList arrLinea = null;
                setArrayReport(ReportElement.Linea, out arrLinea);

                RtfTable rtftable = null;
                RtfTable contentTable = null;
                RtfTableCellStyle style = new RtfTableCellStyle(RtfBorderSetting.AllSides, Left12, RtfTableCellVerticalAlign.Center);

                // Overwritten for each line from code 25840, which is the first field in the list.
                string linea = "";

                foreach (IGroupMember igm in table)
                {
                    rtftable = new RtfTable(RtfTableAlign.Left, arrLinea.Count, 2);
                    rtftable.DefaultCellStyle = style;

                    rtftable.Rows[0].BackgroundColorIndex = 6;

                    string str = "";

                    // Members must hold ITO_Linea; with another type the as cast yields null and
                    // the next call throws.
                    ITO_Linea linee = igm.getContenuto() as ITO_Linea;

                    for (int i = 0; i < arrLinea.Count; i++)
                    {
                        DatoMgd pnM = (DatoMgd)arrLinea[i];
                        str = linee.getDescrizioneDato(pnM.intero, 3);

                        RtfFormattedText rtfText = new RtfFormattedText(str);
                        rtfText.Bold = _headerTab.Bold;
                        rtfText.Italic = _headerTab.Italic;
                        rtfText.Underline = _headerTab.Underline;

                        rtftable[i, 0].Formatting = RtfHeaderTab;
                        rtftable[i, 0].AppendText(rtfText);

                        str = linee.getDescrizioneDato(pnM.intero, 5);

                        if (pnM.intero == 25840) linea = str;

                        if (pnM.tipo == 4)
                            rtftable[i, 1].Formatting = Center12;
                        else
                        {
                            rtftable[i, 1].Formatting = Right12;
                            rtftable[i, 1].Formatting.IndentRight = TwipConverter.ToTwip(5, MetricUnit.Millimeter);
                        }
                        rtftable[i, 1].AppendText(str);
                    }
                    resizeColumnWidth(rtftable);

                    //TABELLA vertici della linea corrente
                    //
                    IGroup vert = linee.getVertici_linea();
                    ArrayList arrVert = null;
                    setArrayReport(ReportElement.V_Linea, out arrVert);

                    int nVert = 0;
                    foreach (IGroupMember igmVert in vert) nVert++;

                    // The vertices table has 1 column, a label row and one row per vertex; with 4
                    // vertices it has 5 rows.
                    contentTable = new RtfTable(RtfTableAlign.Left, arrVert.Count, nVert + 1);

                    contentTable.DefaultCellStyle = style;

                    contentTable.Rows[0].BackgroundColorIndex = 6;

                    // Vertex k, counting from 0, fills row k + 1.
                    int countV = 0;
                    foreach (IGroupMember igm_V in vert)
                    {
                        ITO_Identificativo_Vertice punto = igm_V.getContenuto() as ITO_Identificativo_Vertice;
                        string s_value = "";
                        for (int i = 0; i < arrVert.Count; i++)
                        {
                            DatoMgd pnM = (DatoMgd)arrVert[i];
                            if (countV == 0)
                            {
                                s_value = punto.getDescrizioneDato(pnM.intero, 3);

                                RtfFormattedText rtfText = new RtfFormattedText(s_value);
                                rtfText.Bold = _headerTab.Bold;
                                rtfText.Italic = _headerTab.Italic;
                                rtfText.Underline = _headerTab.Underline;

                                contentTable[i, countV].Formatting = RtfHeaderTab;
                                contentTable[i, countV].AppendText(rtfText);

                                s_value = punto.getDescrizioneDato(pnM.intero, 5);

                                if (pnM.tipo == 4)
                                    contentTable[i, countV + 1].Formatting = Center12;
                                else
                                {
                                    contentTable[i, countV + 1].Formatting = Right12;
                                    contentTable[i, countV + 1].Formatting.IndentRight = TwipConverter.ToTwip(5, MetricUnit.Millimeter);
                                }
                                contentTable[i, countV + 1].AppendText(s_value);

                                if (i == arrVert.Count - 1) countV++;
                            }
                            else
                            {
                                s_value = punto.getDescrizioneDato(pnM.intero, 5);

                                if (pnM.tipo == 4)
                                    contentTable[i, countV].Formatting = Center12;
                                else
                                {
                                    contentTable[i, countV].Formatting = Right12;
                                    contentTable[i, countV].Formatting.IndentRight = TwipConverter.ToTwip(5, MetricUnit.Millimeter);
                                }
                                contentTable[i, countV].AppendText(s_value);
                            }
                        }
                        countV++;
                    }
                    resizeColumnWidth(contentTable);

                    // The first subtitle carries the line's name; the vertex subtitle is the same
                    // for every line.
                    ScriviSottotitolo2(_diz.TrMsg("Linea: ") + linea, rtf);
                    rtf.Contents.Add(rtftable);

                    ScriviSottotitolo2(_diz.TrMsg("Vertici della linea"), rtf);
                    rtf.Contents.Add(contentTable);

                    ScriviParagrafo("\n", rtf);
                }
            }
        }

        /// <summary>
        /// Same two-table layout as RtfLinee, for contorni. There are four fields per contorno,
        /// with 25941 naming it in the subtitle, and two fields per vertex (25943, 26057).
        /// </summary>
        public void RtfContorni(IGroup table)
        {
            if (table.isEmpty() == 0)
            {
                ScriviSottotitolo(_diz.TrMsg("CONTORNI CATASTALI"), rtf);
                ArrayList arrContorno = null;
                setArrayReport(ReportElement.Contorno, out arrContorno);

                RtfTable rtftable = null;
                RtfTable contentTable = null;
                RtfTableCellStyle style = new RtfTableCellStyle(RtfBorderSetting.AllSides, Left12, RtfTableCellVerticalAlign.Center);

                // Overwritten for each contorno from code 25941.
                string contorno = "";

                foreach (IGroupMember igm in table)
                {
                    rtftable = new RtfTable(RtfTableAlign.Left, arrContorno.Count, 2);
                    rtftable.DefaultCellStyle = style;

                    rtftable.Rows[0].BackgroundColorIndex = 6;

                    string str = "";

                    ITO_Contorno linee = igm.getContenuto() as ITO_Contorno;

                    for (int i = 0; i < arrContorno.Count; i++)
                    {
                        DatoMgd pnM = (DatoMgd)arrContorno[i];
                        str = linee.getDescrizioneDato(pnM.intero, 3);

                        RtfFormattedText rtfText = new RtfFormattedText(str);
                        rtfText.Bold = _headerTab.Bold;
                        rtfText.Italic = _headerTab.Italic;
                        rtfText.Underline = _headerTab.Underline;

                        rtftable[i, 0].Formatting = RtfHeaderTab;
                        rtftable[i, 0].AppendText(rtfText);

                        str = linee.getDescrizioneDato(pnM.intero, 5);

                        if (pnM.intero == 25941) contorno = str;

                        if (pnM.tipo == 4)
                            rtftable[i, 1].Formatting = Center12;
                        else
                        {
                            rtftable[i, 1].Formatting = Right12;
                            rtftable[i, 1].Formatting.IndentRight = TwipConverter.ToTwip(5, MetricUnit.Millimeter);
                        }
                        rtftable[i, 1].AppendText(str);
                    }
                    resizeColumnWidth(rtftable);

                    // The vertices come from the contorno itself; their table is sized by counting
                    // them below.
                    IGroup vert = linee.getVertici_contorno();
                    ArrayList arrVert = null;
                    setArrayReport(ReportElement.V_Cont, out arrVert);

                    //calcolo numero vertici presenti nella lista vertici del contorno corrente
                    int nVert = 0;
                    foreach (IGroupMember igmVert in vert) nVert++;

                    // With 2 vertex fields and 6 vertices, the table has 2 columns and 7 rows.
                    contentTable = new RtfTable(RtfTableAlign.Left, arrVert.Count, nVert + 1);

                    contentTable.DefaultCellStyle = style;

                    contentTable.Rows[0].BackgroundColorIndex = 6;

                    // Same row cursor: vertex k goes to row k + 1.
                    int countV = 0;
                    foreach (IGroupMember igm_V in vert)
                    {
                        ITO_Identificativo_Vertice punto = igm_V.getContenuto() as ITO_Identificativo_Vertice;
                        string s_value = "";
                        for (int i = 0; i < arrVert.Count; i++)
                        {
                            DatoMgd pnM = (DatoMgd)arrVert[i];
                            if (countV == 0)
                            {
                                s_value = punto.getDescrizioneDato(pnM.intero, 3);

                                RtfFormattedText rtfText = new RtfFormattedText(s_value);
                                rtfText.Bold = _headerTab.Bold;
                                rtfText.Italic = _headerTab.Italic;
                                rtfText.Underline = _headerTab.Underline;

                                contentTable[i, countV].Formatting = RtfHeaderTab;
                                contentTable[i, countV].AppendText(rtfText);
                                
                                s_value = punto.getDescrizioneDato(pnM.intero, 5);

                                if (pnM.tipo == 4)
                                    contentTable[i, countV + 1].Formatting = Center12;
                                else
                                {
                                    contentTable[i, countV + 1].Formatting = Right12;
                                    contentTable[i, countV + 1].Formatting.IndentRight = TwipConverter.ToTwip(5, MetricUnit.Millimeter);
                                }
                                contentTable[i, countV + 1].AppendText(s_value);

                                if (i == arrVert.Count - 1) countV++;
                            }
                            else
                            {
                                s_value = punto.getDescrizioneDato(pnM.intero, 5);

                                if (pnM.tipo == 4)
                                    contentTable[i, countV].Formatting = Center12;
                                else
                                {
                                    contentTable[i, countV].Formatting = Right12;
                                    contentTable[i, countV].Formatting.IndentRight = TwipConverter.ToTwip(5, MetricUnit.Millimeter);
                                }
                                contentTable[i, countV].AppendText(s_value);
                            }
                        }
                        countV++;
                    }
                    resizeColumnWidth(contentTable);

                    ScriviSottotitolo2(_diz.TrMsg("Contorno Catastale: ") + contorno, rtf);
                    rtf.Contents.Add(rtftable);

                    ScriviSottotitolo2(_diz.TrMsg("Vertici del contorno catastale"), rtf);
                    rtf.Contents.Add(contentTable);

                    ScriviParagrafo("\n", rtf);
                }
            }
        }

        /// <summary>
        /// Same two-table layout as RtfLinee, for each ITO_Poligonale. There is one field (25090),
        /// whose value names the poligonale in the subtitle, and one field per vertex (25091).
        /// </summary>
        public void RtfPoligonali(IGroup table)
        {
            if (table.isEmpty() == 0)
            {
                ScriviSottotitolo(_diz.TrMsg("POLIGONALI"), rtf);
                ArrayList arrPoligonale = null;
                setArrayReport(ReportElement.Poligonale, out arrPoligonale);

                RtfTable rtftable = null;
                RtfTable contentTable = null;
                RtfTableCellStyle style = new RtfTableCellStyle(RtfBorderSetting.AllSides, Left12, RtfTableCellVerticalAlign.Center);

                // Overwritten for each poligonale from its only field, 25090.
                string poligonale = "";

                foreach (IGroupMember igm in table)
                {
                    rtftable = new RtfTable(RtfTableAlign.Left, arrPoligonale.Count, 2);
                    rtftable.DefaultCellStyle = style;

                    rtftable.Rows[0].BackgroundColorIndex = 6;

                    string str = "";

                    ITO_Poligonale pol = igm.getContenuto() as ITO_Poligonale;

                    for (int i = 0; i < arrPoligonale.Count; i++)
                    {
                        DatoMgd pnM = (DatoMgd)arrPoligonale[i];
                        str = pol.getDescrizioneDato(pnM.intero, 3);

                        RtfFormattedText rtfText = new RtfFormattedText(str);
                        rtfText.Bold = _headerTab.Bold;
                        rtfText.Italic = _headerTab.Italic;
                        rtfText.Underline = _headerTab.Underline;

                        rtftable[i, 0].Formatting = RtfHeaderTab;
                        rtftable[i, 0].AppendText(rtfText);

                        str = pol.getDescrizioneDato(pnM.intero, 5);

                        if (pnM.intero == 25090) poligonale = str;

                        if (pnM.tipo == 4)
                            rtftable[i, 1].Formatting = Center12;
                        else
                        {
                            rtftable[i, 1].Formatting = Right12;
                            rtftable[i, 1].Formatting.IndentRight = TwipConverter.ToTwip(5, MetricUnit.Millimeter);
                        }
                        rtftable[i, 1].AppendText(str);
                    }
                    resizeColumnWidth(rtftable);

                    //TABELLA vertici della poligonale corrente
                    //
                    IGroup vert = pol.getVertici_poligonale();
                    ArrayList arrVert = null;
                    setArrayReport(ReportElement.V_Polig, out arrVert);

                    //calcolo numero vertici presenti nella lista vertici della poligonale corrente
                    int nVert = 0;
                    foreach (IGroupMember igmVert in vert) nVert++;

                    // A one-column table: a label row and one row per vertex.
                    contentTable = new RtfTable(RtfTableAlign.Left, arrVert.Count, nVert + 1);

                    contentTable.DefaultCellStyle = style;

                    contentTable.Rows[0].BackgroundColorIndex = 6;

                    // Vertex k fills row k + 1.
                    int countV = 0;
                    foreach (IGroupMember igm_V in vert)
                    {
                        ITO_Identificativo_Vertice punto = igm_V.getContenuto() as ITO_Identificativo_Vertice;
                        string s_value = "";
                        for (int i = 0; i < arrVert.Count; i++)
                        {
                            DatoMgd pnM = (DatoMgd)arrVert[i];
                            if (countV == 0)
                            {
                                s_value = punto.getDescrizioneDato(pnM.intero, 3);

                                RtfFormattedText rtfText = new RtfFormattedText(s_value);
                                rtfText.Bold = _headerTab.Bold;
                                rtfText.Italic = _headerTab.Italic;
                                rtfText.Underline = _headerTab.Underline;

                                contentTable[i, countV].Formatting = RtfHeaderTab;
                                contentTable[i, countV].AppendText(rtfText);

                                s_value = punto.getDescrizioneDato(pnM.intero, 5);

                                if (pnM.tipo == 4)
                                    contentTable[i, countV + 1].Formatting = Center12;
                                else
                                {
                                    contentTable[i, countV + 1].Formatting = Right12;
                                    contentTable[i, countV + 1].Formatting.IndentRight = TwipConverter.ToTwip(5, MetricUnit.Millimeter);
                                }
                                contentTable[i, countV + 1].AppendText(s_value);

                                if (i == arrVert.Count - 1) countV++;
                            }
                            else
                            {
                                s_value = punto.getDescrizioneDato(pnM.intero, 5);

                                if (pnM.tipo == 4)
                                    contentTable[i, countV].Formatting = Center12;
                                else
                                {
                                    contentTable[i, countV].Formatting = Right12;
                                    contentTable[i, countV].Formatting.IndentRight = TwipConverter.ToTwip(5, MetricUnit.Millimeter);
                                }
                                contentTable[i, countV].AppendText(s_value);
                            }
                        }
                        countV++;
                    }
                    resizeColumnWidth(contentTable);

                    // Subtitle with the poligonale's name, then its field table, then its
                    // vertices.
                    ScriviSottotitolo2(_diz.TrMsg("Poligonale: ") + poligonale, rtf);
                    rtf.Contents.Add(rtftable);

                    ScriviSottotitolo2(_diz.TrMsg("Vertici della poligonale"), rtf);
                    rtf.Contents.Add(contentTable);

                    ScriviParagrafo("\n", rtf);
                }
            }
        }

        /// <summary>
        /// Writes all points of the table in one table, with one row per point below the labels.
        /// coordType, set here from the codes in the table, picks one of two column sets in
        /// setArrayReport; it is set before the field list is built, and the first matching code
        /// wins, as in RtfPuntiNoti.
        /// </summary>
        public void RtfCoordinate(IGroup tableCoordiante)
        {
            if (tableCoordiante.isEmpty() == 0)
            {
                ScriviSottotitolo(_diz.TrMsg("COORDINATE"), rtf);
                // effettuo 1ª lettura su tabella: prendo l'elenco dei parametri
                ArrayList usedElements = new ArrayList();
                IParametri id1NonPresente = null;

                ((IDatiTable)tableCoordiante).getCodiciRecord(usedElements, out id1NonPresente, 7006);

                // 26193–26195 give 0 and 25133–25135 give 1; for example, codes 25130, 25131,
                // 25133 give 1. Codes matching neither set 0 and the scan continues. An empty list
                // leaves coordType as it was.
                foreach (DatoMgd dmgd in usedElements)
                {
                    if (dmgd.intero == 26193 || dmgd.intero == 26194 || dmgd.intero == 26195)
                    {
                        coordType = 0;
                        break;
                    }
                    else if (dmgd.intero == 25133 || dmgd.intero == 25134 || dmgd.intero == 25135)
                    {
                        coordType = 1;
                        break;
                    }
                    else
                    {
                        coordType = 0;
                    }
                }

                ArrayList arrCoord = null;
                // Twelve columns for either coordType in the short form (two name fields, nine
                // values, then 25132), and fifteen with ReportEsteso.
                setArrayReport(ReportElement.Coordinata, out arrCoord);

                RtfTable rtftable = null;
                RtfTableCellStyle style = new RtfTableCellStyle(RtfBorderSetting.AllSides, Left12, RtfTableCellVerticalAlign.Center);

                //calcolo numero punti coordinate presenti nella tabella
                int nCoord = 0;
                foreach (IGroupMember igm in tableCoordiante) nCoord++;

                // With 40 points and 12 fields, the table has 12 columns and 41 rows.
                rtftable = new RtfTable(RtfTableAlign.Left, arrCoord.Count, nCoord + 1);

                rtftable.DefaultCellStyle = style;

                rtftable.Rows[0].BackgroundColorIndex = 6;

                int count = 0;
                foreach (IGroupMember igm_T in tableCoordiante)
                {
                    // Members must hold ITO_Punto; with another type the as cast yields null and
                    // the next call throws.
                    ITO_Punto punto = igm_T.getContenuto() as ITO_Punto;
                    string s_value = "";
                    for (int i = 0; i < arrCoord.Count; i++)
                    {
                        DatoMgd pnM = (DatoMgd)arrCoord[i];
                        // The first point also writes the label row; later points write only
                        // values, each in row count.
                        if (count == 0)
                        {
                            s_value = punto.getDescrizioneDato(pnM.intero, 3);
                            
                            RtfFormattedText rtfText = new RtfFormattedText(s_value);
                            rtfText.Bold = _headerTab.Bold;
                            rtfText.Italic = _headerTab.Italic;
                            rtfText.Underline = _headerTab.Underline;

                            rtftable[i, count].Formatting = RtfHeaderTab;
                            rtftable[i, count].AppendText(rtfText);

                            s_value = punto.getDescrizioneDato(pnM.intero, 5);

                            if (pnM.tipo == 4)
                                rtftable[i, count + 1].Formatting = Center12;
                            else
                            {
                                rtftable[i, count + 1].Formatting = Right12;
                                rtftable[i, count + 1].Formatting.IndentRight = TwipConverter.ToTwip(5, MetricUnit.Millimeter);
                            }
                            rtftable[i, count + 1].AppendText(s_value);

                            if (i == arrCoord.Count - 1) count++;
                        }
                        else
                        {
                            s_value = punto.getDescrizioneDato(pnM.intero, 5);

                            if (pnM.tipo == 4)
                                rtftable[i, count].Formatting = Center12;
                            else
                            {
                                rtftable[i, count].Formatting = Right12;
                                rtftable[i, count].Formatting.IndentRight = TwipConverter.ToTwip(5, MetricUnit.Millimeter);
                            }
                            rtftable[i, count].AppendText(s_value);
                        }
                    }
                    count++;
                }
                // With 12 or 15 columns, each one gets a twelfth or fifteenth of the usable width.
                resizeColumnWidth(rtftable);

                rtf.Contents.Add(rtftable);

                ScriviParagrafo("\n", rtf);
            }
        }
        //
        // UTILITY PER report
        //
        private void resizeColumnWidth(RtfTable table)
        {
            // Gives every cell the same width: the usable width (PaperWidth minus both margins, as
            // stored in the document) divided by the column count. For example, a usable width of
            // 9638 with 5 columns gives 1927 per cell.
            int nRighe = table.RowCount;
            int nColonne = table.ColumnCount;

            // The cast truncates toward zero, so the columns together can fall a few units short
            // of the usable width but never exceed it.
            int width = (int)((rtf.PaperWidth - rtf.MarginLeft - rtf.MarginRight) / nColonne);

            for (int i = 0; i < nRighe; i++)
            {
                RtfTableRow raw = table.Rows[i];
                // Widths are set cell by cell in every row, so all rows end up with matching
                // column edges.
                for (int j = 0; j < raw.Cells.Count; j++)
                    raw.Cells[j].Definition.Width = width;
            }
        }
        /// <summary>
        /// Returns the field codes and their tipo for one kind of report table, as an ArrayList of
        /// DatoMgd; list order is column order. The table writers centre tipo 4 and right-align
        /// everything else. The result depends on ReportEsteso, and for PuntoNoto and Coordinata on
        /// pnotoType and coordType, which their callers set first.
        /// </summary>
        private void setArrayReport(ReportElement element, out ArrayList arr)
        {
            // A new list and new DatoMgd objects on each call, so a caller can keep the result
            // without it changing.
            ArrayList arrElem = new ArrayList();
            DatoMgd dmgd = null;

            if (element == ReportElement.Stazione)
            {
                dmgd = new DatoMgd();
                // 25001 has to stay in this list, because RtfStazioniLetture takes the station
                // name for its subtitles from it.
                dmgd.intero = 25001; // stazione
                dmgd.tipo = 4;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25003; // Edificio
                dmgd.tipo = 4;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25002; // h_sl
                dmgd.tipo = 3;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25011; // note
                dmgd.tipo = 4;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25006; // name_file
                dmgd.tipo = 4;
                arrElem.Add(dmgd);
            }
            else if (element == ReportElement.Lettura)
            {
                // Short reading list: 7 fields. The extended list below has 11 and moves 25038 to
                // the last column.
                if(!ReportEsteso)
                {
                    dmgd = new DatoMgd();
                    dmgd.intero = 25020; // punto
                    dmgd.tipo = 4;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25021; // Edificio
                    dmgd.tipo = 4;
                    arrElem.Add(dmgd);
                    //
                    dmgd = new DatoMgd();
                    dmgd.intero = 25038; // nome pto noto
                    dmgd.tipo = 4;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25022; // distanza
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25023; // dislivello
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25028; // azimuth
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25025; // Zenith
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);
                }
                else
                {
                    // Extended readings keep 25020 and 25021 in front and add five more numeric
                    // fields in between.
                    dmgd = new DatoMgd();
                    dmgd.intero = 25020; // punto
                    dmgd.tipo = 4;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25021; // Edificio
                    dmgd.tipo = 4;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25022; // distanza
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25023; // dislivello
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25024; // h_strumento
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25028; // azimuth
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25029; // dist ref
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25025; // Zenith
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25026; // ang rif
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25027; // verticale
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);
                    //
                    dmgd = new DatoMgd();
                    dmgd.intero = 25038; // nome pto noto
                    dmgd.tipo = 4;
                    arrElem.Add(dmgd);
                }
            }
            else if (element == ReportElement.StazioneGps)
            {
                // 25201 has to stay here, because RtfStazioniLettureGps takes the station name
                // from it.
                dmgd = new DatoMgd();
                dmgd.intero = 25201; // stazione
                dmgd.tipo = 4;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25203; // Edificio
                dmgd.tipo = 4;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25206; // Codificata
                dmgd.tipo = 4;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25202; // h_stru
                dmgd.tipo = 3;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25223; // x
                dmgd.tipo = 3;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25224; // y
                dmgd.tipo = 3;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25225; // z
                dmgd.tipo = 3;
                arrElem.Add(dmgd);

                // The extended GPS station fields are appended after the seven that are always
                // present.
                if (ReportEsteso)
                {
                    dmgd = new DatoMgd();
                    dmgd.intero = 25210; // note
                    dmgd.tipo = 4;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25211; // name_file
                    dmgd.tipo = 4;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25212; // Num_intered_veloc
                    dmgd.tipo = 4;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25213; // Epoche_da_mediare
                    dmgd.tipo = 4;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25217; // Intervallo_registrazione
                    // tipo 2 here, so this column is right-aligned like tipo 3; only 4 is centred.
                    dmgd.tipo = 2;
                    arrElem.Add(dmgd);
                }
            }
            else if (element == ReportElement.LetturaGps)
            {
                dmgd = new DatoMgd();
                dmgd.intero = 25240; // punto
                dmgd.tipo = 4;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25241; // Edificio
                dmgd.tipo = 4;
                arrElem.Add(dmgd);
                //
                dmgd = new DatoMgd();
                dmgd.intero = 25258; // Codificata
                dmgd.tipo = 4;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25242; // h_strumento
                dmgd.tipo = 3;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25250; // n_est
                dmgd.tipo = 3;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25251; // e_nord
                dmgd.tipo = 3;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25252; // z_id
                dmgd.tipo = 3;
                arrElem.Add(dmgd);

                // The two extended GPS reading fields go after the seven that are always present.
                if (ReportEsteso)
                {
                    dmgd = new DatoMgd();
                    dmgd.intero = 25259; // h_ellissoidica
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25267; // Intervallo_registrazione
                    dmgd.tipo = 2;
                    arrElem.Add(dmgd);
                }
            }
            else if (element == ReportElement.PuntoNoto)
            {
                dmgd = new DatoMgd();
                dmgd.intero = 25070; // nome_pnoto
                dmgd.tipo = 4;
                arrElem.Add(dmgd);

                // The three coordinate codes, chosen by pnotoType, always take columns 1–3.
                if (pnotoType == 0)
                {
                    dmgd = new DatoMgd();
                    dmgd.intero = 26190; // coordDestra
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 26191; // coordSinistra
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 26192; // coord3
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);
                }
                else
                {
                    dmgd = new DatoMgd();
                    dmgd.intero = 25073; // epoca
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25074; // xFrame
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25075; // yFrame
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);
                }

                // These four fields follow the coordinates in both variants.
                dmgd = new DatoMgd();
                dmgd.intero = 25072; // z1
                dmgd.tipo = 4;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25079; // CoordOrigine
                dmgd.tipo = 4;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25071; // descrizione
                dmgd.tipo = 4;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25077; // file
                dmgd.tipo = 4;
                arrElem.Add(dmgd);
            }
            else if (element == ReportElement.Livellazione)
            {
                // Short levelling list: 8 fields; the extended one has 11.
                if(!ReportEsteso)
                {
                    dmgd = new DatoMgd();
                    dmgd.intero = 25180; // pto
                    dmgd.tipo = 4;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25181; // tipo
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25191; // tipo2
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25183; // HI
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25184; // letture
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25192; // letture2
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 26058; // dislivello
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25190; // note
                    dmgd.tipo = 4;
                    arrElem.Add(dmgd);
                }
                else
                {
                    dmgd = new DatoMgd();
                    dmgd.intero = 25180; // pto
                    dmgd.tipo = 4;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25181; // tipo
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25182; // tipo2
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25191; // tipo3
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25183; // codificata
                    dmgd.tipo = 4;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25184; // HI
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25185; // hBac
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25192; // letture1
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 26058; // dislivello
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25187; // note
                    dmgd.tipo = 4;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25190; // quota
                    dmgd.tipo = 4;
                    arrElem.Add(dmgd);
                }
            }
            else if (element == ReportElement.Allineamento)
            {
                // 25050 and 25051 must keep this order, because RtfAllSquadri builds the subtitle
                // by assigning on 25050 and appending on 25051.
                dmgd = new DatoMgd();
                dmgd.intero = 25050;
                dmgd.tipo = 4;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25051;
                dmgd.tipo = 4;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25054;
                dmgd.tipo = 3;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25052;
                dmgd.tipo = 4;
                arrElem.Add(dmgd);
            }
            else if (element == ReportElement.Squadro)
            {
                // Squadro columns in this order: 25060, 25064, 25061, 25062, 25063; only 25061 and
                // 25062 are right-aligned.
                dmgd = new DatoMgd();
                dmgd.intero = 25060;
                dmgd.tipo = 4;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25064;
                dmgd.tipo = 4;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25061;
                dmgd.tipo = 3;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25062;
                dmgd.tipo = 3;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25063;
                dmgd.tipo = 4;
                arrElem.Add(dmgd);
            }
            else if (element == ReportElement.Linea)
            {
                dmgd = new DatoMgd();
                // 25840 names the line in RtfLinee's subtitle.
                dmgd.intero = 25840;
                dmgd.tipo = 4;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25842;
                dmgd.tipo = 4;
                arrElem.Add(dmgd);
            }
            else if (element == ReportElement.Contorno)
            {
                dmgd = new DatoMgd();
                // 25941 names the contorno in RtfContorni's subtitle.
                dmgd.intero = 25941;
                dmgd.tipo = 4;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25942;
                dmgd.tipo = 4;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25940;
                dmgd.tipo = 4;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25945;
                dmgd.tipo = 4;
                arrElem.Add(dmgd);
            }
            else if (element == ReportElement.Poligonale)
            {
                dmgd = new DatoMgd();
                // The only field; its value names the poligonale in RtfPoligonali's subtitle.
                dmgd.intero = 25090;
                dmgd.tipo = 4;
                arrElem.Add(dmgd);
            }
            else if (element == ReportElement.V_Linea)
            {
                // Vertex tables for lines and poligonali have one column each.
                dmgd = new DatoMgd();
                dmgd.intero = 25843;
                dmgd.tipo = 4;
                arrElem.Add(dmgd);
            }
            else if (element == ReportElement.V_Polig)
            {
                dmgd = new DatoMgd();
                dmgd.intero = 25091;
                dmgd.tipo = 4;
                arrElem.Add(dmgd);
            }
            else if (element == ReportElement.V_Cont)
            {
                // Vertex tables for contorni have two columns, both centred.
                dmgd = new DatoMgd();
                dmgd.intero = 25943;
                dmgd.tipo = 4;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 26057;
                dmgd.tipo = 4;
                arrElem.Add(dmgd);
            }
            else if (element == ReportElement.Coordinata)
            {
                // Two name fields start every coordinate row, whichever coordType is set.
                dmgd = new DatoMgd();
                dmgd.intero = 25130;
                dmgd.tipo = 4;
                arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                dmgd.intero = 25131;
                dmgd.tipo = 4;
                arrElem.Add(dmgd);

                // Created before the branch so that each branch puts its first coordinate code
                // into it.
                dmgd = new DatoMgd();
                if (coordType == 0)
                {
                    dmgd.intero = 26193; // coordCentrale
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 26194; // coordDestra
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 26195; // coordSinistra
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 26199; // Sigma x
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 26200; // Sigma y
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 26201; // Sigma z
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 26205; // sigmaX
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 26206; // sigmaY
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 26207; // sigmaZ
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    // In the extended form, 26202 and 26203 are added here, while the last object
                    // (26204) is only created; the shared Add after the branches appends it.
                    if (ReportEsteso)
                    {
                        dmgd = new DatoMgd();
                        dmgd.intero = 26202; // class_metodo_est
                        dmgd.tipo = 3;
                        arrElem.Add(dmgd);

                        dmgd = new DatoMgd();
                        dmgd.intero = 26203; // class_metodo_ovest
                        dmgd.tipo = 3;
                        arrElem.Add(dmgd);

                        dmgd = new DatoMgd();
                        dmgd.intero = 26204; // class_metodo_z
                        dmgd.tipo = 3;
                    }
                }
                else
                {
                    dmgd.intero = 25133; // coord1
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25134; // coord2
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25135; // coord3
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25137; // sV_H
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25138; // sXY
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 25139; // sZ
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 26205; // sigmaX
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 26206; // sigmaY
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    dmgd = new DatoMgd();
                    dmgd.intero = 26207; // sigmaZ
                    dmgd.tipo = 3;
                    arrElem.Add(dmgd);

                    if (ReportEsteso)
                    {
                        // Same pattern as the other branch: 25140 and 25141 are added here, and
                        // 25142 is only created, for the shared Add below.
                        dmgd = new DatoMgd();
                        dmgd.intero = 25140; // class_metodo_h
                        dmgd.tipo = 3;
                        arrElem.Add(dmgd);

                        dmgd = new DatoMgd();
                        dmgd.intero = 25141; // class_metodo_v
                        dmgd.tipo = 3;
                        arrElem.Add(dmgd);

                        dmgd = new DatoMgd();
                        dmgd.intero = 25142; // class_compensazione
                        dmgd.tipo = 3;
                    }
                }
                // Appends the last object made in the extended branches (26204 or 25142). In the
                // short form this line is skipped, because the last object there has already been
                // added and adding it again would repeat a column.
                if (ReportEsteso) arrElem.Add(dmgd);

                dmgd = new DatoMgd();
                // 25132 always comes last, after any extended fields.
                dmgd.intero = 25132; // nomeMisura
                dmgd.tipo = 4;
                arrElem.Add(dmgd);
            }

            // Assigned once at the end; an element with no branch above leaves it an empty list.
            arr = arrElem;
        }
        #endregion
        #endregion

    }//fine classe
}//fine namespace
