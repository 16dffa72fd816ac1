/*
 * Draws a tunnel cross-section view, scaled so that Theoric_sec_width metres span the control's
 * width. The view holds coloured points, a closed design outline, dashed axes, a metric grid and
 * two header texts. Callers set PtDrawList, SectionPolyList, the texts and the width, and the
 * paint handler redraws everything from them; only setting PtDrawList repaints at once. saveImg
 * reuses the same paint handler: the SaveImage flag sends one pass into a new bitmap, with the
 * origin offsets added by hand instead of the screen transform. The flag is then cleared and the
 * control repaints normally.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections;

namespace PointCloudForm
{
    // ------------------------------------------------------------------
    [ToolboxBitmap(typeof(UserControlSectionImg))]
    public partial class UserControlSectionImg : UserControl
    {
        /// <summary>
        /// Points drawn as small circles; each entry must be a DrawPt, because the paint loop casts
        /// every element to it.
        /// </summary>
        System.Collections.ArrayList _ptDrawList = new System.Collections.ArrayList();
        private Bitmap _bitmap;
        /// <summary>
        /// Metres shown across the full control width; the control width is divided by it to get
        /// pixels per metre, e.g. 440 px / 22 m = 20 px/m.
        /// </summary>
        private double _theoric_sec_width = 22; // profilo minimo di tunnel e theoric_sec_width e la x di massima larghezza
        /// <summary>
        /// Flat list of boxed doubles in groups of three per vertex: x, then y, then a third value
        /// the drawing skips. The setter appends the first group again to close the outline.
        /// </summary>
        private System.Collections.ArrayList _sectionPolyList = new System.Collections.ArrayList();
        /// <summary>
        /// Measured from the top, so two thirds of the height lie above the horizontal axis and one
        /// third below it.
        /// </summary>
        private double _height_center = 2.0 / 3.0; // centro a due terzi dellimmagine altezza
        private System.Drawing.Font _myFont_header = new System.Drawing.Font("Helvetica", 15, System.Drawing.FontStyle.Bold);
        private string _txtOnImg = "";
        private string _alignname = "";
        /// <summary>
        /// While true, the next paint draws into _bitmap instead of the screen; the paint handler
        /// clears it at the end of that pass.
        /// </summary>
        private bool saveImage = false;
        /// <summary>
        /// Width and height in pixels of the circle drawn for each point.
        /// </summary>
        private float _ellipse_size = 1;
        private System.Drawing.Font _myFont = new System.Drawing.Font("Helvetica", 8, System.Drawing.FontStyle.Regular);
        private int _gridsize = 2; // passo di disegno della griglia in metri
        private int _frombottom_space_y = 14; // lasciamo spazio in fondo per scrivere lo 0
        private int _left_space_x = 14; // lasciamo spazio a sinistra per scrivere lo 0


        // ------------------------------------------------------------------
        public UserControlSectionImg()
        {
            InitializeComponent();

            // Every paint redraws the whole view, so double buffering keeps that full redraw from
            // flickering.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }
        // ------------------------------------------------------------------
        ~UserControlSectionImg()
        {
            _myFont.Dispose();
        }
        // ------------------------------------------------------------------
        public bool SaveImage
        {
            get { return saveImage; }
            set { saveImage = value; }
        }
        // ------------------------------------------------------------------
        public void saveImg(ref Bitmap bmp)
        {
            // Sets the flag, then forces a synchronous paint so the handler renders into a new
            // _bitmap before it is read below.
            SaveImage = true;
            this.Invalidate();
            this.Update();
            if (_bitmap != null)
            {
                // Hands out the control's own bitmap reference rather than a copy; a later save
                // creates a new bitmap instead of drawing over this one.
                bmp = _bitmap;
            }
            // The save pass drew into the bitmap rather than on screen, so a second synchronous
            // paint, now with the flag cleared, redraws the visible image.
            this.Invalidate();
            this.Update();
        }
        // ------------------------------------------------------------------
        public System.Collections.ArrayList PtDrawList
        {
            get { return _ptDrawList; }
            set
            {
                // Keeps the caller's list itself, so later changes to it appear on the next paint;
                // Update paints immediately instead of waiting for the message queue.
                _ptDrawList = value;
                this.Invalidate();
                this.Update();
            }
        }
        // ------------------------------------------------------------------
        public double Theoric_sec_width
        {
            get { return _theoric_sec_width; }
            // Does not repaint; the new scale applies from the next paint.
            set { _theoric_sec_width = value; }
        }
        // ------------------------------------------------------------------
        public System.Collections.ArrayList SectionPolyList
        {
            get { return _sectionPolyList; }
            set
            {
                // A null value is ignored and the previous outline stays.
                if (value != null)
                {
                    // Cloning keeps the appended closing points out of the caller's list.
                    _sectionPolyList = (System.Collections.ArrayList)value.Clone();
                    // aggiungiamo i primi due punti in fondo
                    if (_sectionPolyList.Count > 1)
                    {
                        // Repeating the first vertex group at the end makes the draw loop's last
                        // segment run back to the start. E.g. a square given as 12 values becomes
                        // 15, and the loop step at i = 12 draws from the fourth vertex back to the
                        // first.
                        _sectionPolyList.Add(_sectionPolyList[0]);
                        _sectionPolyList.Add(_sectionPolyList[1]);
                        _sectionPolyList.Add(_sectionPolyList[2]);
                    }
                }
            }
        }
        // ------------------------------------------------------------------
        public string TxtOnImg
        {
            get { return _txtOnImg; }
            set { _txtOnImg = value; }
        }
        // ------------------------------------------------------------------
        public string Alignname
        {
            get { return _alignname; }
            set { _alignname = value; }
        }
        // ------------------------------------------------------------------
        // attivazione grafica
        private void UserControlSectionImg_Paint(object sender, PaintEventArgs e)
        {
            // The screen Graphics gets its origin moved to mid-width and two thirds down. A bitmap
            // Graphics created later has no such transform, so in save mode deltaBitmapX and
            // deltaBitmapY add the same offset by hand; on screen they are zero.
            e.Graphics.ResetClip();
            // per spostare lorigine degli assi al centro
            //  e metterli rispetto al centro 
            e.Graphics.TranslateTransform(
                this.ClientRectangle.Width / 2,
                (float)(this.ClientRectangle.Height * _height_center));

            // Pixels per metre from the current width, e.g. 440 / 22 = 20; the points, outline and
            // both grids all use this value.
            double scale = ((double)this.ClientRectangle.Width) / this._theoric_sec_width;
            //// Disabilitiamo lo smoothing (antialiasing) per le linee
            e.Graphics.SmoothingMode = SmoothingMode.None;

            float deltaBitmapX = 0, deltaBitmapY = 0;

            Graphics g = null;
            if (SaveImage == true)
            {
                // A new bitmap the size of the client area is made on each save pass; the white
                // fill gives it a background, since nothing else paints one.
                _bitmap = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);
                g = Graphics.FromImage(_bitmap);
                deltaBitmapX = this.ClientRectangle.Width / 2;
                deltaBitmapY = (float)(this.ClientRectangle.Height * _height_center);
                g.FillRectangle(Brushes.White, this.ClientRectangle);
            }
            else
            {
                g = e.Graphics;
                deltaBitmapX = 0;
                deltaBitmapY = 0;
            }

            // Y is negated because screen y grows downward. At 20 px/m on screen, a point at (2,
            // 3) m lands at (40, -60), 60 px above the origin; in save mode the offsets move it to
            // the same spot on the bitmap.
            foreach (DrawPt vP in _ptDrawList)
            {
                g.DrawEllipse(new System.Drawing.Pen(vP.Col, 1),
                   (float)(vP.Pt.X * scale + deltaBitmapX),
                   -(float)(vP.Pt.Y * scale - deltaBitmapY),
                   _ellipse_size, _ellipse_size);
            }

            // disegniamo le linee degli assi principali

            Pen p = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
            // The dash-dot-dot lines through the origin mark 0 m on both axes; the grid lines use
            // plain dashes.
            p.DashStyle = DashStyle.DashDotDot;

            g.DrawLine(p, new System.Drawing.PointF(
                (float)(deltaBitmapX),
                (float)(-this.ClientRectangle.Height * _height_center + deltaBitmapY)),
                new System.Drawing.PointF((float)(deltaBitmapX),
                (float)(this.ClientRectangle.Height * (1 - _height_center) + deltaBitmapY)));
            // The vertical axis label sits _frombottom_space_y pixels above the bottom edge, in
            // the same row as the vertical grid labels.
            g.DrawString("0 [m]", _myFont, Brushes.Black,
                new System.Drawing.PointF((float)(deltaBitmapX),
                (float)(this.ClientRectangle.Height * (1 - _height_center) + deltaBitmapY - _frombottom_space_y)),
                new System.Drawing.StringFormat());


            g.DrawLine(p, new System.Drawing.PointF(
                (float)(-this.ClientRectangle.Width / 2d + deltaBitmapX),
                (float)(deltaBitmapY)),
                new System.Drawing.PointF((float)(this.ClientRectangle.Width / 2d + deltaBitmapX),
                (float)(deltaBitmapY)));
            // The horizontal axis label is indented _left_space_x pixels from the left edge, in
            // the same column as the horizontal grid labels.
            g.DrawString("0 [m]", _myFont, Brushes.Black,
                new System.Drawing.PointF((float)(-this.ClientRectangle.Width / 2d + deltaBitmapX + _left_space_x),
                (float)(deltaBitmapY)),
                new System.Drawing.StringFormat());

            // il passo della griglia e di 2 metri
            horizontalGRID(ref g, scale, (float)(-this.ClientRectangle.Width / 2d + deltaBitmapX), (float)(this.ClientRectangle.Width / 2d + deltaBitmapX), deltaBitmapY);
            // il passo della griglia e di 2 metri
            // disegno il profilo di progetto
            if (_sectionPolyList != null)
            {
                // Each step joins vertex i/3 - 1 to vertex i/3, reading x and y at offsets 0 and 1
                // of each group and flipping y as for the points. A list with three values or
                // fewer draws nothing.
                for (int i = 3; i < _sectionPolyList.Count; i += 3)
                {
                    double x1 = (double)_sectionPolyList[i - 3] * scale + deltaBitmapX;
                    double y1 = -(double)_sectionPolyList[i - 2] * scale + deltaBitmapY;
                    double x2 = (double)_sectionPolyList[i] * scale + deltaBitmapX;
                    double y2 = -(double)_sectionPolyList[i + 1] * scale + deltaBitmapY;
                    g.DrawLine(
                        new System.Drawing.Pen(System.Drawing.Color.Black, 1),
                        new System.Drawing.PointF((float)x1, (float)y1),
                        new System.Drawing.PointF((float)x2, (float)y2));
                }
            }

            // Vertical grid lines are drawn after the outline and horizontal ones before it; both
            // go on top of the points.
            verticalGRID(ref g, scale, deltaBitmapX, deltaBitmapY);

            // scrivo i testi in alto
            float linerow = 0;
            // The alignment name goes at the top edge, 80 px left of centre. linerow then pushes
            // the second text down by the header font's size value plus 2 (15 + 2 = 17), so the
            // two lines don't overlap.
            if (this._alignname.Length > 0)
            {
                g.DrawString(this._alignname, _myFont_header, Brushes.Black,
                new System.Drawing.PointF(-80 + deltaBitmapX, (float)(-this.ClientRectangle.Height * _height_center + deltaBitmapY)),
                new System.Drawing.StringFormat());
                linerow = _myFont_header.Size + 2;
            }
            // Without an alignment name, linerow stays 0 and this text takes the top row.
            if (this._txtOnImg.Length > 0)
            {
                g.DrawString(this._txtOnImg, _myFont_header, Brushes.Black,
                new System.Drawing.PointF(-40 + deltaBitmapX, (float)(-this.ClientRectangle.Height * _height_center + linerow + deltaBitmapY)),
                new System.Drawing.StringFormat());
            }

            if (SaveImage == true)
            {
                // Clearing the flag here sends the pass that follows in saveImg, and every later
                // paint, back to the screen.
                SaveImage = false;
                deltaBitmapX = 0;
                deltaBitmapY = 0;
            }
        }
        // ------------------------------------------------------------------
        /// <summary>
        /// disegna le linee verticali a X in metri
        /// </summary>
        /// <param name="g"></param>
        /// <param name="scale">fattore di scala del disegno fondo pixel/metro</param>
        /// <param name="deltaBitmapX">shift del centro del bitmap</param>
        /// <param name="deltaBitmapY">shift del centro del bitmap</param>
        private void verticalGRID(ref System.Drawing.Graphics g, double scale, float deltaBitmapX, float deltaBitmapY)
        {
            Pen p = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
            p.DashStyle = DashStyle.Dash;
            float x;

            // in scala pixel
            x = 0;

            // x starts at 0, so at least one pair of lines is drawn whenever the control has a
            // positive width.
            int i = 1;
            // aggiorno il campo di visualizzazione in base alla dimensione del disegno
            int m = 0;
            // x is tested only after a pair is drawn, so the last pair lies at or past the edges.
            // E.g. with a half width of 220 px, 20 px/m and a 2 m step, x runs 40, 80, … 240, and
            // i = 6 (±12 m) is drawn before the loop stops.
            while (x < this.ClientRectangle.Width / 2d)
            {
                m = i * _gridsize;
                x = (float)(i * _gridsize * scale);
                // m
                g.DrawLine(p, new System.Drawing.PointF((float)(x + deltaBitmapX), (float)(-this.ClientRectangle.Height * _height_center + deltaBitmapY)),
                  new System.Drawing.PointF((float)(x + deltaBitmapX), (float)(this.ClientRectangle.Height * (1 - _height_center) + deltaBitmapY)));
                // Each step draws a full-height line at +x labelled m and a mirror line at -x
                // labelled -m, with the labels in the bottom row beside the axis label.
                g.DrawString(m.ToString(), _myFont, Brushes.Black,
                    new System.Drawing.PointF((float)(x + deltaBitmapX),
                    (float)(this.ClientRectangle.Height * (1 - _height_center) + deltaBitmapY - _frombottom_space_y)),
                    new System.Drawing.StringFormat());
                //-m
                g.DrawLine(p, new System.Drawing.PointF((float)(-x + deltaBitmapX), (float)(-this.ClientRectangle.Height * _height_center + deltaBitmapY)),
                    new System.Drawing.PointF((float)(-x + deltaBitmapX), (float)(this.ClientRectangle.Height * (1 - _height_center) + deltaBitmapY)));
                g.DrawString((-m).ToString(), _myFont, Brushes.Black,
                    new System.Drawing.PointF((float)(-x + deltaBitmapX),
                    (float)(this.ClientRectangle.Height * (1 - _height_center) + deltaBitmapY - _frombottom_space_y)),
                    new System.Drawing.StringFormat());
                i++;
            }
        }
        // ------------------------------------------------------------------
        /// <summary>
        /// disegna le linee orizzontali 
        /// </summary>
        /// <param name="g"></param>
        /// <param name="scale">fattore di scala del disegno fondo pixel/metro</param>
        /// <param name="init_x">x iniziale delle linee</param>
        /// <param name="end_x">x finale delle linee</param>
        /// <param name="midline_y">y della linea di mezzo</param>
        private void horizontalGRID(ref System.Drawing.Graphics g, double scale, float init_x, float end_x, float midline_y)
        {
            Pen p = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
            p.DashStyle = DashStyle.Dash;
            int i = 0;
            int j = 0;

            // in scala pixel
            j = 1;
            // Draws eight pairs of lines at ±j·_gridsize metres from the axis. The line below is
            // labelled negative, since screen y grows downward; e.g. at 20 px/m and a 2 m step,
            // the lowest line is at -16 m, 320 px below the axis.
            while (j <= 8)
            {
                i = j * _gridsize;   // in metri
                g.DrawLine(p, new System.Drawing.PointF((float)init_x, (float)(midline_y + i * scale)), new System.Drawing.PointF((float)end_x, (float)(midline_y + i * scale)));
                g.DrawString((-i).ToString(), _myFont, Brushes.Black,
                    new System.Drawing.PointF((float)(init_x + _left_space_x), (float)(midline_y + i * scale)),
                    new System.Drawing.StringFormat());
                // per disegnare la linea solo di qua
                g.DrawLine(p, new System.Drawing.PointF((float)init_x, (float)(midline_y - i * scale)), new System.Drawing.PointF((float)end_x, (float)(midline_y - i * scale)));
                g.DrawString(i.ToString(), _myFont, Brushes.Black,
                    new System.Drawing.PointF((float)(init_x + _left_space_x), (float)(midline_y - i * scale)),
                    new System.Drawing.StringFormat());
                j++;
            }
            // After the loop j is 9, so one extra line is drawn above the axis only, at 18 m with
            // the default step, giving one more level above than below.
            i = j * _gridsize;   // in metri
            g.DrawLine(p, new System.Drawing.PointF((float)init_x, (float)(midline_y - i * scale)), new System.Drawing.PointF((float)end_x, (float)(midline_y - i * scale)));
            g.DrawString(i.ToString(), _myFont, Brushes.Black,
                new System.Drawing.PointF((float)(init_x + _left_space_x), (float)(midline_y - i * scale)),
                new System.Drawing.StringFormat());
        }
    }
}
