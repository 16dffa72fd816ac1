/*
 * Renders coloured points, a dashed midline, dashed grids and a vertical line at CurChainage into
 * an off-screen bitmap, and shows that bitmap when the control paints. Callers set the scale
 * factors, midline distance, point list and header text, then call Calc. Calc draws everything
 * with the origin at the horizontal centre of the top edge. The Paint handler only copies the
 * finished bitmap, so nothing new appears until Calc runs again. Grids and side labels appear only
 * when the scaled midline lies below the top edge, and saveImg hands out the last bitmap built.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PointCloudForm
{
    [ToolboxBitmap(typeof(UserControlCleImg))]
    public class UserControlCleImg : UserControl
    {
        private System.ComponentModel.IContainer components;

        private float _scalaDisegno = 1.0f;
        [Browsable(true)]
        public float ScalaDisegno
        {
            get
            {
                return _scalaDisegno;
            }
            set
            {
                _scalaDisegno = value;
                // Invalidate plus Update repaint at once, but painting only copies the cached
                // bitmap, so the new scale shows in the drawing only after the next Calc.
                this.Invalidate();
                this.Update();
            }
        }

        /// <summary>
        /// Multipliers from point coordinates to drawing units, applied before the ScalaDisegno
        /// transform. Scale_x also sets the vertical grid spacing and Scale_y the horizontal one.
        /// </summary>
        private float _scale_x = 1f;
        public float Scale_x
        {
            get
            {
                return _scale_x;
            }
            set
            {
                _scale_x = value;
            }
        }
        private float _scale_y = 1f;
        public float Scale_y
        {
            get
            {
                return _scale_y;
            }
            set
            {
                _scale_y = value;
            }
        }

        private double _theoric_sec_len = 1.0;
        public double Theoric_sec_len
        {
            get
            {
                return _theoric_sec_len;
            }
            set
            {
                _theoric_sec_len = value;
            }
        }

        /// <summary>
        /// Midline position in point units. Calc multiplies it by Scale_y, and a result of zero or
        /// less suppresses both grids and the 0, Left and Right labels.
        /// </summary>
        private double _midline_distance = 1;
        public double Midline_distance
        {
            get
            {
                return _midline_distance;
            }
            set
            {
                _midline_distance = value;
            }
        }

        /// <summary>
        /// Drawn as a full-height vertical line at this x, shifted by _deltaBitmapX but not
        /// multiplied by Scale_x, unlike the points.
        /// </summary>
        private double curChainage = 0;
        public double CurChainage
        {
            get
            {
                return curChainage;
            }
            set
            {
                curChainage = value;
            }
        }

        /// <summary>
        /// Calc's foreach reads every element as DrawPt, so an element of any other type throws
        /// InvalidCastException there.
        /// </summary>
        private ArrayList _ptDrawList = new ArrayList();
        public ArrayList PtDrawList
        {
            get
            {
                return _ptDrawList;
            }
            set
            {
                _ptDrawList = value;
            }
        }

        /// <summary>
        /// Image rebuilt by each Calc. It stays null until the first Calc, and while it is null
        /// Paint draws nothing.
        /// </summary>
        private Bitmap _bitmap;

        Font _myFont_header = new Font("Helvetica", 15, FontStyle.Bold);
        Font _myFont = new Font("Helvetica", 10, FontStyle.Bold);
        /// <summary>
        /// Runs text vertically; used for the Left and Right labels.
        /// </summary>
        StringFormat _vertdrawFormat = new StringFormat(StringFormatFlags.DirectionVertical);

        private bool saveImage = false;
        public bool SaveImage
        {
            get
            {
                return saveImage;
            }
            set
            {
                saveImage = value;
            }
        }

        /// <summary>
        /// Replaces the caller's variable only when a bitmap exists, otherwise leaves it untouched.
        /// The caller gets the control's own Bitmap object, so a later Calc builds a new one while
        /// the caller keeps the old.
        /// </summary>
        public void saveImg(ref Bitmap bmp)
        {
            if (_bitmap != null)
                bmp = _bitmap;
        }

        Brush _myBrush = new SolidBrush(System.Drawing.Color.Black); 
        string _txtOnImg = "";


        public string TxtOnImg {
            get
            {
                return _txtOnImg;
            }
            set
            {
                _txtOnImg = value;
            }
        }

        public UserControlCleImg()
        {
            InitializeComponent();
            // Painting goes through a buffer and background erasing is skipped, which keeps the
            // bitmap copy in Paint from flickering.
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer |
                                                        System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
        }
  /// <summary>
  /// Horizontal offset added to the x of every point, line, grid and label that Calc draws.
  /// </summary>
  private int _deltaBitmapX;

public void Calc()
{
  // The bitmap matches the client area in pixels; the transforms below map drawing units onto it.
  _bitmap = new System.Drawing.Bitmap( this.ClientRectangle.Width, this.ClientRectangle.Height );
  _g = System.Drawing.Graphics.FromImage( _bitmap );
  _g.ResetClip();
  // Moving the origin to the top centre makes x run from -Width/2 to Width/2 with y growing
  // downward. The scale added after it magnifies about that origin.
  _g.TranslateTransform( this.ClientRectangle.Width / 2, 0);
  _g.ScaleTransform( ScalaDisegno, ScalaDisegno );

  _g.FillRectangle( Brushes.White, -this.ClientRectangle.Width  / 2, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);
  
  foreach (DrawPt ptD in this._ptDrawList)
  {
      // Each point is an unfilled circle whose bounding box corner, not its centre, sits at the
      // scaled position. For example, Pt (3, 5) with Scale_x 10 and Scale_y 20 puts the corner at
      // (30, 100).
      _g.DrawEllipse(new Pen(ptD.Col), (float)(ptD.Pt.X * Scale_x + _deltaBitmapX), (float)(ptD.Pt.Y * Scale_y), _ellipse_size, _ellipse_size);
  }

  // Everything after the points is drawn over them, so the midline, grids and labels stay visible
  // where they cross a point.
  double midline_y = Midline_distance * Scale_y;
  Pen p = new Pen(System.Drawing.Color.Black, 1);
  p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
  
  _g.DrawLine(p, new PointF( (0 - this.ClientRectangle.Width/2 + _deltaBitmapX), (float)midline_y ),
                   new PointF( (this.ClientRectangle.Width/2 + _deltaBitmapX), (float)midline_y ));

  if (midline_y > 0)
  {
      horizontalGRID(ref _g, Scale_y, 0 - this.ClientRectangle.Width / 2 + _deltaBitmapX,
                                              this.ClientRectangle.Width / 2 + _deltaBitmapX,
                                              (float)midline_y);
  }

  _g.DrawLine( new Pen( System.Drawing.Color.Black, 1 ), new PointF( (float)(CurChainage + _deltaBitmapX), 0 ), new PointF( (float)(CurChainage + _deltaBitmapX), this.ClientRectangle.Height ) );

  if (midline_y > 0)
  {
      verticalGRID(ref _g, Scale_x, _deltaBitmapX);
  }

  if (_txtOnImg.Length > 0)
      _g.DrawString(_txtOnImg, _myFont_header, _myBrush, (PointF)new PointF((-(float)(this.ClientRectangle.Width/2.0f))+40, 0));

  if (midline_y > 0)
  {
      // The midline carries the 0 label with the unit, offset right by _left_space_x like the
      // horizontal grid labels. Left sits 30 units below the top and Right 30 below the midline,
      // so they mark the bands above and below the line.
      _g.DrawString("0 " + _measure, _myFont, System.Drawing.Brushes.Black, new PointF(0 - this.ClientRectangle.Width / 2 + _deltaBitmapX + _left_space_x, (float)midline_y), new StringFormat());

      _g.DrawString("Left", _myFont, _myBrush, new PointF(-this.ClientRectangle.Width / 2 + _deltaBitmapX, 30), _vertdrawFormat);
      _g.DrawString("Right", _myFont, _myBrush, new PointF(-this.ClientRectangle.Width / 2 + _deltaBitmapX, (float)(midline_y + 30)), _vertdrawFormat);
  }

}

 private float _ellipse_size = 2;
 private string _measure = "[m]";
 private int _gridsize = 2;
 private int _frombottom_space_y = 14;
 private int _left_space_x = 16;
 private Graphics _g;


  private void UserControlCleImg_Paint(object sender, PaintEventArgs e)
      {
          // Copies the bitmap pixel for pixel with no smoothing; all drawing work was already done
          // in Calc.
          e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

          if (_bitmap != null)
              e.Graphics.DrawImage(_bitmap, 0, 0, _bitmap.Width, _bitmap.Height);
      }

private void UserControlCleImg_SizeChanged(object sender, EventArgs e)
{
    // Only repaints; the bitmap keeps its old size until Calc runs again.
    this.Invalidate();
}

/// <summary>
/// Draws dashed lines every _gridsize point units above and below the midline. Lines above are
/// labelled with negative distances and lines below with positive ones.
/// </summary>
private void horizontalGRID( ref Graphics g, double scale_y, float init_x, float end_x, float midline_y)
{
    Pen p = new Pen(System.Drawing.Color.Black, 1);
    p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

    float actual_gridsize = 0; 
    int ix = 1;
    // y starts at 1, so the upward loop runs at least once. Because y is recomputed after drawing,
    // the first line at or beyond the top edge is still drawn. With midline_y 50, scale_y 10 and
    // _gridsize 2, lines fall at 30, 10 and -10, labelled -2, -4 and -6.
    double y = 1;
    //above
    while ( y > 0)
    {
       actual_gridsize = ix * _gridsize;
       g.DrawLine( p, new PointF(init_x, (float)(midline_y - (actual_gridsize*scale_y)) ), new PointF(end_x, (float)(midline_y - (actual_gridsize * scale_y)))); 

       g.DrawString( (-actual_gridsize).ToString(), _myFont, System.Drawing.Brushes.Black, 
                                                                 new PointF(init_x + _left_space_x, (float)(midline_y - (actual_gridsize*scale_y))), new StringFormat() ); 

       ix++; // for next
       y = (midline_y - (actual_gridsize * scale_y) );
    }
    // below
    ix = 1; y = 0;

    // Downward lines continue until one reaches the client height. Both loops reach their end
    // condition only when scale_y is positive.
    while (y < this.ClientRectangle.Height)
    {
        actual_gridsize = ix * _gridsize;
        g.DrawLine(p, new PointF(init_x, (float)(midline_y + (actual_gridsize * scale_y))), new PointF(end_x, (float)(midline_y + (actual_gridsize * scale_y))));

        g.DrawString(actual_gridsize.ToString(), _myFont, System.Drawing.Brushes.Black, new PointF(init_x + _left_space_x, (float)(midline_y + (actual_gridsize*scale_y))), new StringFormat()); 
        ix++; // for next
        y = (midline_y + (actual_gridsize * scale_y));
    }
    
}

/// <summary>
/// Draws Width / (_gridsize × Scale_x) lines, truncated to a whole number, starting half that many
/// steps left of the centre. With width 400 and Scale_x 10 the step is 20, giving 20 lines from x =
/// -200 to 180. Labels start at the value of the first line and rise by _gridsize, and only the 0 label carries
/// the unit.
/// </summary>
private void verticalGRID( ref Graphics g, double scale_x, float deltaBitmapX)
{
    Pen p = new Pen(System.Drawing.Color.Black, 1);
    p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
    string measstr = "";

    double actual_dx = _gridsize * scale_x;
    int num_of_grids = (int)(this.ClientRectangle.Width / actual_dx );
    int ix = 0;
    // -num_of_grids / 2 is integer division, so an odd count rounds toward zero: 21 lines start 10
    // steps left of the centre.
    double actual_grid_x = ( -num_of_grids / 2 ) * actual_dx;

    int num = ( -num_of_grids / 2 ) * _gridsize;
    for (; ix < num_of_grids; ix++)
    {
        g.DrawLine( p, new PointF( (float)(actual_grid_x + deltaBitmapX), 0 ), new PointF( (float)(actual_grid_x + deltaBitmapX), this.ClientRectangle.Height ) );

        if (num == 0)
            measstr =" " +  _measure;
        else
            measstr = "";
        // Each label sits at its line's x, _frombottom_space_y units above the client height.
        g.DrawString(num.ToString() + measstr, _myFont, System.Drawing.Brushes.Black, 
                                    new PointF( (float)(actual_grid_x + deltaBitmapX), this.ClientRectangle.Height - _frombottom_space_y ), new StringFormat() );
        actual_grid_x = actual_grid_x + actual_dx; // for next
        num = num + _gridsize;
    }
}

/// <summary>
/// Rebuilds the bitmap at the new size, then forces an immediate repaint so the new image shows at
/// once.
/// </summary>
public void UserControlCleImg_Resize(object sender, EventArgs e)
{
    Calc();
    this.Invalidate();
    this.Update();
}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserControlCleImg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UserControlCleImg";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UserControlCleImg_Paint);
            this.SizeChanged += new System.EventHandler(this.UserControlCleImg_SizeChanged);
            this.ResumeLayout(false);
        }

  }
}
