/*
 * Shows a bitmap centred in the control with zoom and middle-button panning, and lets left clicks
 * place marker points or polyline vertices drawn over it. Paint moves the origin to the client
 * centre and scales by ScalaDisegno, so the image origin and all stored points share one space:
 * units from the control centre, divided by the scale. A left click is converted twice:
 * GetImgCoords gives image-pixel coordinates for the click event, while a centre-relative position
 * is what gets stored. A middle-button press snapshots the origin and all shapes, and each later
 * move rebuilds them from that snapshot plus the total drag offset. Wheel movement is only passed
 * on to subscribers; the control does not change its own scale.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace PointCloudForm {
    /// <summary>
    /// Mouse handlers are attached in InitializeComponent, except MouseWheel, which the constructor
    /// attaches.
    /// </summary>
    [ToolboxBitmap(typeof(UserControlImg))]
    public class UserControlImg : UserControl {
        /// <summary>
        /// Chooses the Paint mode: true draws every point with its index plus all polylines, false
        /// draws only the first and last points.
        /// </summary>
        public bool IsPickpoint {
            get => isPickpoint;
            set => isPickpoint = value;
        }

        /// <summary>
        /// When false, left clicks still raise EventLeftButtonClick but store nothing.
        /// </summary>
        public bool DrawEnt {
            get => drawEnt;
            set => drawEnt = value;
        }
        /// <summary>
        /// When true, clicks add standalone points to _pts instead of polyline vertices.
        /// </summary>
        public bool DrawPoint {
            get =>drawPoint;
            set =>drawPoint = value;
        }
        /// <summary>
        /// True makes the next click start a new polyline; MouseDown sets it back to false after
        /// that first vertex.
        /// </summary>
        public bool Newline {
            get =>newline;
            set =>newline = value;
        }
        /// <summary>
        /// Setting true clears the points and polylines and repaints, but the drag snapshots are
        /// kept.
        /// </summary>
        public bool DeleteDraw {
            get =>deleteDraw;
            set {
                deleteDraw = value;
                if (deleteDraw) {
                    _pts.Clear();
                    _lines.Clear();
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// The getter returns the field's list itself, so changes made through it affect what Paint
        /// draws.
        /// </summary>
        public List<Point> Pts {
            get =>_pts;
            set =>_pts = value;
        }
        public int XTarget {
            get =>xTarget;
            set =>xTarget = value;
        }
        public int YTarget {
            get =>yTarget;
            set =>yTarget = value;
        }

        /// <summary>
        /// Stores the negation of the assigned value, while the getter returns the stored value, so
        /// assigning 30 and reading back gives -30.
        /// </summary>
        public float XOriginImg {
            get => xOriginImg;
            set => xOriginImg = -value;
        }
        public float YOriginImg {
            get => yOriginImg;
            set => yOriginImg = -value;
        }
        /// <summary>
        /// A null value is ignored and the previous bitmap stays. Otherwise both the current and
        /// the drag-start origins centre the image, e.g. width 640 gives -320. Integer division
        /// truncates toward zero, so width 101 gives -50.
        /// </summary>
        public Bitmap Zfbmp
        {
            get =>zfbmp;
            set {
                if(value != null) {
                    zfbmp = value;

                    xOriginImg = -zfbmp.Width / 2;
                    yOriginImg = -zfbmp.Height / 2;

                    xOriginCur = -zfbmp.Width / 2;
                    yOriginCur = -zfbmp.Height / 2;
                }
            }
        }

        /// <summary>
        /// Each change triggers a repaint, because Paint and both coordinate conversions divide or
        /// multiply by this value.
        /// </summary>
        [Browsable(true)]
        public float ScalaDisegno {
            get => _scalaDisegno;
            set {
                _scalaDisegno = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Runs the parameterless constructor first, so components, styles and the wheel handler
        /// are set before the mode is assigned.
        /// </summary>
        public UserControlImg(Boolean pickPoint) : this() {
            IsPickpoint = pickPoint;
        }
        /// <summary>
        /// Last left-click position in drawing units from the client centre. This is the space the
        /// markers are drawn in.
        /// </summary>
        private int mouseXPos;
        private int mouseYPos;
        private bool isPickpoint;
        private bool drawPoint;
        private bool deleteDraw;
        /// <summary>
        /// The polyline currently being extended. The same list object is also an entry of _lines.
        /// </summary>
        private ArrayList _linepts;
        private Bitmap zfbmp;
        private System.ComponentModel.IContainer components = null;
        private bool drawEnt = true;
        private bool newline = true;
        private List<Point> _pts = new List<Point>();
        /// <summary>
        /// Each entry is an ArrayList of Point forming one polyline.
        /// </summary>
        private ArrayList _lines = new ArrayList();
        /// <summary>
        /// Copies of _lines and _pts taken at middle-button press. During a drag they are the base
        /// that positions are rebuilt from.
        /// </summary>
        private ArrayList _lines_save = new ArrayList();
        private List<Point> _pts_save = new List<Point>();
        private int xTarget = -1;
        private int yTarget = -1;
        /// <summary>
        /// Top-left corner of the image in drawing units from the control centre.
        /// </summary>
        private float xOriginImg = 0.0F;
        private float yOriginImg = 0.0F;
        /// <summary>
        /// The image origin at the moment the middle button went down.
        /// </summary>
        private float xOriginCur = 0.0F;
        private float yOriginCur = 0.0F;
        /// <summary>
        /// Pointer offset in client pixels since the middle button went down. It is added to the
        /// origin without dividing by the scale.
        /// </summary>
        private int deltaX = 0;
        private int deltaY = 0;
        private Point originalLocation;
        private float _scalaDisegno = 1f;
        private Font _myFont = new Font("Helvetica", 10, FontStyle.Italic);

        public UserControlImg() {
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint |
              ControlStyles.OptimizedDoubleBuffer, true);
            
            // Wheel events are attached here, not in InitializeComponent.
            MouseWheel += new System.Windows.Forms.MouseEventHandler(this.UserControlImg_MouseWheel);
        }
        public delegate void LeftButtonClick(object sender, MyEventArgs args);
        [Browsable(true)]
        public event LeftButtonClick EventLeftButtonClick;
        public delegate void MouseMoveimg(object sender, MyEventArgs args);
        [Browsable(true)]
        public event MouseMoveimg EventMouseMove;
        public delegate void MouseImgWheel(object sender, MyEventArgs args);
        [Browsable(true)]
        public event MouseImgWheel EventMouseImgWheel;

        /// <summary>
        /// Only passes the raw wheel delta, stored in ImgScale, to subscribers, and does so only
        /// when at least one is attached.
        /// </summary>
        private void UserControlImg_MouseWheel(object sender, MouseEventArgs e) {
           if (EventMouseImgWheel!=null) 
           {
              MyEventArgs m=new MyEventArgs();
              m.ImgScale= e.Delta ;
              EventMouseImgWheel(this, m);
           }
        }

        private void UserControlImg_Paint(object sender, PaintEventArgs e) {
            if(zfbmp == null) {
                return;
            }
            Graphics g1 = e.Graphics;
            g1.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
            g1.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
            g1.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            g1.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            g1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            g1.PageUnit = GraphicsUnit.Pixel;
            g1.ResetTransform();
            // Under the default prepend order, the scale applies first, then the translation. A
            // drawing point (x,y) therefore lands at client (W/2 + x*s, H/2 + y*s), which is the
            // inverse of the conversions in MouseDown and GetImgCoords.
            g1.TranslateTransform(this.ClientRectangle.Width / 2, this.ClientRectangle.Height / 2);
            g1.ScaleTransform(ScalaDisegno,ScalaDisegno);

            try {
                // Exceptions from DrawImage are discarded, and the markers are still drawn.
                g1.DrawImage((Image)Zfbmp, xOriginImg, yOriginImg, Zfbmp.Width, Zfbmp.Height);
            } catch(Exception) { }
            
            if (!isPickpoint)
            {
                // With fewer than two points nothing is drawn, not even the first point.
                if (_pts.Count > 1)
                {
                    // Marks the newest point with a green cross that has a one-unit gap at its
                    // centre. Like pen widths, its size is in drawing units, so it grows with
                    // zoom.
                    int i = _pts.Count - 1;
                    g1.DrawLine(new Pen(Color.Green, 1), new Point(_pts[i].X - 15, _pts[i].Y), new Point(_pts[i].X - 1, _pts[i].Y));
                    g1.DrawLine(new Pen(Color.Green, 1), new Point(_pts[i].X + 1, _pts[i].Y), new Point(_pts[i].X + 15, _pts[i].Y));
                    g1.DrawLine(new Pen(Color.Green, 1), new Point(_pts[i].X, _pts[i].Y - 15), new Point(_pts[i].X, _pts[i].Y - 1));
                    g1.DrawLine(new Pen(Color.Green, 1), new Point(_pts[i].X, _pts[i].Y + 1), new Point(_pts[i].X, _pts[i].Y + 15));

                    // Marks the first point with a solid red cross.
                    i = 0;
                    g1.DrawLine(new Pen(Color.Red, 1), new Point(_pts[i].X - 20, _pts[i].Y), new Point(_pts[i].X + 20, _pts[i].Y));
                    g1.DrawLine(new Pen(Color.Red, 1), new Point(_pts[i].X, _pts[i].Y - 20), new Point(_pts[i].X, _pts[i].Y + 20));
                }
            }
            else
            {
            #region disegno x

                for (int i = 0; i < _pts.Count; i++)
                {
                    Point tpt = _pts[i];

                    g1.DrawLine(new Pen(Color.Red, 1), new Point(tpt.X - 5, tpt.Y), new Point(tpt.X, tpt.Y));
                    g1.DrawLine(new Pen(Color.Red, 1), new Point(tpt.X, tpt.Y), new Point(tpt.X + 5, tpt.Y));

                    g1.DrawLine(new Pen(Color.Red, 1), new Point(tpt.X, tpt.Y - 5), new Point(tpt.X, tpt.Y));
                    g1.DrawLine(new Pen(Color.Red, 1), new Point(tpt.X, tpt.Y), new Point(tpt.X, tpt.Y + 5));

                    // Draws the point's list index 10 units left of and 5 units below the point.
                    g1.DrawString(i.ToString(), _myFont, Brushes.Red, tpt.X - 10, tpt.Y + 5, new StringFormat());
                }

                for (int j = 0; j < _lines.Count; j++)
                {
                    ArrayList lp = (ArrayList)_lines[j];
                    if (lp.Count >= 2)
                    {
                        for (int k = 0; k < lp.Count; k++)
                        {
                            // The k+1 check joins each consecutive pair of vertices.
                            if (k + 1 < lp.Count)
                                g1.DrawLine(new Pen(Color.Red, 1), new Point(((Point)lp[k]).X, ((Point)lp[k]).Y), new Point(((Point)lp[k + 1]).X, ((Point)lp[k + 1]).Y));
                        }
                    }
                }

            #endregion disegno x
            }
        }

      private void UserControlImg_MouseDown(object sender, MouseEventArgs e) {
         if (zfbmp == null) {
            return;
         }
         if (e.Button == System.Windows.Forms.MouseButtons.Left) {
            // Storing points and repainting also happen only inside this check, so nothing is
            // recorded when no handler is attached.
            if (EventLeftButtonClick != null) {
               MyEventArgs m = new MyEventArgs();
               m.Mouse_button_type = 0;
               float xmess=0;
               float ymess=0;
               GetImgCoords(e.Location.X, e.Location.Y, ref xmess, ref ymess);
               m.XPos = (int)xmess;
               m.YPos = (int)ymess;

               // Converts the click into drawing units from the client centre. Example: width 400,
               // X 250, scale 2 gives (250-200)/2 = 25.
               float n = (e.X - this.ClientRectangle.Width / 2);
               mouseXPos = (int)(n/_scalaDisegno);
               float m1 = (e.Y - this.ClientRectangle.Height / 2);
               mouseYPos = (int)(m1/_scalaDisegno);
               // The event is raised before the point is stored. A handler therefore sees the list
               // without the new point, and any change it makes to DrawEnt, DrawPoint or Newline
               // applies to this click.
               EventLeftButtonClick(this, m);

               if (DrawEnt) {
                  Point p = new Point(mouseXPos, mouseYPos);
                  if (drawPoint) {
                     _pts.Add(p);
                  } else
                     if (newline) {
                        _linepts = new ArrayList();
                        _linepts.Add(p);
                        _lines.Add(_linepts);
                        newline = false;
                     } else {
                        _linepts.Add(p);
                     } 
               }
               this.Invalidate();
            }
         }
         //middle button down
         else if (e.Button == System.Windows.Forms.MouseButtons.Middle) {
            originalLocation = e.Location;
            // Saves the origin and deep copies of all shapes, so every move event can work from
            // the drag-start state.
            xOriginCur = xOriginImg;
            yOriginCur = yOriginImg;

            _pts_save.Clear();
            foreach (Point pt in _pts)
               _pts_save.Add(pt);

            _lines_save.Clear();
            for (int i = 0; i < _lines.Count; i++) {
               ArrayList lp = new ArrayList();
               foreach (Point pt in ((ArrayList)_lines[i]))
                  lp.Add(pt);
               _lines_save.Add(lp);
            }
         }
      }

      private void UserControlImg_MouseMove(object sender, MouseEventArgs e) {
         if (zfbmp == null) {
            return;
         }
         if (EventMouseMove != null) {
            MyEventArgs m = new MyEventArgs();
            if (e.Button == System.Windows.Forms.MouseButtons.Left) {
               m.Mouse_button_type = 0;
            }
            float xmess = 0;
            float ymess = 0;
            GetImgCoords(e.Location.X, e.Location.Y, ref xmess, ref ymess);
            m.XPos = (int)xmess;
            m.YPos = (int)ymess;

            EventMouseMove(this, m);
         }
         if (e.Button == System.Windows.Forms.MouseButtons.Middle) {
            deltaX = e.Location.X - originalLocation.X;
            deltaY = e.Location.Y - originalLocation.Y;

            // Shapes and origin are rebuilt from the snapshots plus the total offset, so repeated
            // move events replace earlier shifts instead of adding to them.
            UpdateEntsPosition();
            xOriginImg = xOriginCur + deltaX;
            yOriginImg = yOriginCur + deltaY;
            this.Invalidate();
         }
      }
      private void UserControlImg_MouseUp(object sender, MouseEventArgs e) {
      }

      private void UserControlImg_Leave(object sender, EventArgs e) {
      }

      /// <summary>
      /// Only entries present in _pts_save and _lines_save are shifted; later ones stay. Points are
      /// stored relative to the control centre, as the image origin is: a point on the image (0..Width,
      /// 0..Height from the origin at the drag start) moves with it, one off the image keeps its last
      /// position. Line points are always shifted.
      /// </summary>
      private void UpdateEntsPosition() {
         // Example: xOriginCur -50 and width 100. A saved X of 20 gives 70, which lies inside
         // [0,100), so the point moves. A saved X of 60 gives 110, so the point stays where it is.
         for (int i = 0; i < _pts.Count && i < _pts_save.Count; i++) {
            if (_pts_save[i].X - xOriginCur >= 0 && _pts_save[i].X - xOriginCur < zfbmp.Width)
               if (_pts_save[i].Y - yOriginCur >= 0 && _pts_save[i].Y - yOriginCur < zfbmp.Height) {
                  Point p = new Point(_pts_save[i].X + deltaX, _pts_save[i].Y + deltaY);
                  _pts[i] = p;
               }
         }
         for (int i = 0; i < _lines.Count && i < _lines_save.Count; i++) {
            ArrayList lp_org = (ArrayList)(_lines_save[i]);
            for (int j = 0; j < lp_org.Count; j++) {
               Point p = new Point(((Point)lp_org[j]).X + deltaX, ((Point)lp_org[j]).Y + deltaY);
               ((ArrayList)_lines[i])[j] = p;
            }
         }
      }
      
      /// <summary>
      /// Algebraically mouseX = -xOriginImg + (eLocationX - Width/2)/scale. Example: width 400, X
      /// 250, scale 2, origin -50 gives 50 + 25 = 75. Callers cast the result to int, which
      /// truncates toward zero.
      /// </summary>
      private void GetImgCoords(int eLocationX, int eLocationY, ref float mouseX, ref float mouseY) {
         //Posizione del mouse rispetto al centro del controllo
         float unitx = (this.ClientRectangle.Width / 2 - eLocationX)/_scalaDisegno;
         float unity = (this.ClientRectangle.Height / 2 - eLocationY)/_scalaDisegno;
         
            mouseX = (-xOriginImg) - (this.ClientRectangle.Width / 2) + (this.ClientRectangle.Width / 2) - unitx;
            mouseY = (-yOriginImg) - (this.ClientRectangle.Height / 2) + (this.ClientRectangle.Height / 2) - unity;
      }

      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Attaches Paint and the mouse handlers, so the constructors must call it before the control
      /// is shown.
      /// </summary>
      private void InitializeComponent() {
         this.SuspendLayout();
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.AutoScroll = true;
         this.AutoSize = true;
         this.BackColor = System.Drawing.SystemColors.Control;
         this.Name = "UserControlImg";
         this.Paint += new System.Windows.Forms.PaintEventHandler(this.UserControlImg_Paint);
         this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UserControlImg_MouseMove);
         this.Leave += new System.EventHandler(this.UserControlImg_Leave);
         this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UserControlImg_MouseDown);
         this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UserControlImg_MouseUp);
         this.ResumeLayout(false);
      }

    }
}
