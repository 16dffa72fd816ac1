/*
 * Shows a rasterized point-cloud image in a panel and lets the user pick target pixels: one target
 * for zfs data, two for fls data, with radio buttons choosing which one. The rasterizing
 * constructor builds the bitmap path, produces the bitmap first if it is absent (through
 * UserControlJoinB for zfs or FaroManagerMgd for fls), then decodes it from a FileStream held in
 * _fs. Left clicks on the image control update the target fields and text boxes, the mouse wheel
 * and the zoom spinner both set ScalaDisegno, and a left drag scrolls panel_img. Dispose closes
 * the stream and the bitmap.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;
using PCFormat_Management;

namespace PointCloudForm
{
    /// <summary>
    /// Summary description for PointCloud_ImgForm.
    /// </summary>
    public partial class PointCloud_ImgForm : Form
    {
        /// <summary>
        /// Sentinel meaning no target was passed in; the constructor only uses incoming coordinates
        /// when both differ from these values.
        /// </summary>
        private const int xTargetDefault = -1;
        private const int yTargetDefault = -1;


        //________________________________________________________________________________
        private Point _StartPoint;

        //________________________________________________________________________________
        // riferimento al dizionario per la traduzione dei messaggi
        private IDizionarioMgd _diz;


        private int _xtarget;
        private int _ytarget;
        /// <summary>
        /// Left open after loading because a GDI+ image built with Image.FromStream needs its
        /// stream for the image's whole lifetime; it is closed in Dispose.
        /// </summary>
        public System.IO.FileStream _fs;
        private FormatType _fmtype;

        #region proprieta
        /// <summary>
        /// get/set _xtarget
        /// </summary>
        public int Xtarget
        {
            get
            {
                return _xtarget;
            }
            set
            {
                _xtarget = value;
            }
        }
        /// <summary>
        /// get/set_ytarget
        /// </summary>
        public int Ytarget
        {
            get
            {
                return _ytarget;
            }
            set
            {
                _ytarget = value;
            }
        }
        /// <summary>
        /// Second target, written only in fls mode when the second radio button is checked; stays
        /// -1 until then.
        /// </summary>
        private int _xTarget2 = -1;
        public int XTarget2
        {
            get { return _xTarget2; }
            set { _xTarget2=value; }
        }
        private int _yTarget2=-1;
        public int YTarget2
        {
            get { return _yTarget2; }
            set { _yTarget2 = value; }
        }
        public FormatType Fmtype
        {
            get
            {
                return _fmtype;
            }
            set
            {
                _fmtype = value;
            }
        }
        #endregion


        #region Costruttori e Distruttori
        /// <summary>
        /// created by Designer
        /// </summary>
        public PointCloud_ImgForm()
        {
            InitializeComponent();


            // Only the title and the cancel caption are passed through the dictionary; the OK and
            // help captions keep their designer text.
            _diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
            this.Text = _diz.TrMsg(this.Text);
            buttonCanc.Text = _diz.TrMsg(buttonCanc.Text);
            // No target has been set here, so the boxes show the int default 0.
            textBox_xtarget.Text = _xtarget.ToString();
            textBox_ytarget.Text = _ytarget.ToString();            
            userControlImg1.IsPickpoint = false;
          
        }
        /// <summary>
        /// created by Rasterize
        /// </summary>
        public PointCloud_ImgForm(int minpixel,int maxpixel, int minline, int maxline, string pathname,string filename, int rototrasla, int applyfilter,int xTarget,int yTarget, FormatType formattype)
        {
            InitializeComponent();
            // Appends a backslash only when missing, so "scans" and "scans\" with filename "a"
            // both give "scans\a.bmp". An empty pathname would make the index go out of range.
            string ddd = pathname;
            if (ddd[ddd.Length - 1] != '\\') ddd += "\\";

            ddd += filename+".bmp";

            // Starts at 1 so an existing bitmap is loaded without regeneration; only the
            // generation branches can change it.
            int ret = 1;
            Fmtype = formattype;

            // Format types other than zfs and fls leave the radio buttons as the designer set
            // them.
            if (formattype == FormatType.zfs)
            {
                radioBut_target1.Visible = false;
                radioBut_target2.Visible = false;
            }
            else if (formattype == FormatType.fls)
            {
                radioBut_target1.Visible = true;
                radioBut_target2.Visible = true;
                radioBut_target1.Checked = true;
                radioBut_target2.Checked = false;
            }

            if (File.Exists(ddd) == false)
            {
                if (formattype == FormatType.zfs)
                {
                    UserControlJoinB userControlJoin = new UserControlJoinB(formattype);
                    ret = userControlJoin.getImageFromExe(pathname, filename, 5, minline, maxline, minpixel, maxpixel, applyfilter);
                }
                else if(formattype==FormatType.fls)
                {
                    FaroManagerMgd faroManagerMgd = new FaroManagerMgd();
                    string parame = "GetFaroBmpMix";
                    int overwrite = 0;
                    int squared = 1;
                    int bmpFormat=2;
                    double[] parameters = { 0,0};
                    

                    // A return of 0 is treated as failure: the message is shown, ret becomes 0 and
                    // no bitmap is opened.
                    int icnt = faroManagerMgd.GetFaroBitmap(parame, pathname, filename, pathname, overwrite, squared,bmpFormat, parameters);
                    if (icnt == 0)
                    {
                        MessageBox.Show("Error in reading " + pathname + filename);
                        ret = 0;
                    }
                    else
                    {
                        ret = 1;
                    }

                    
                }
            }
            if (ret == 1)
                {
                _fs = new FileStream(ddd, FileMode.Open, FileAccess.Read);
          
                Process currentProcess = Process.GetCurrentProcess();
                try
                {
                    // On a decode failure the exception text and the process's private memory size
                    // are shown, Zfbmp keeps its earlier value, and the constructor goes on.
                    userControlImg1.Zfbmp = (Bitmap)Image.FromStream(_fs, true, false);
                }
                catch (Exception ec)
                {
                    
                    MessageBox.Show(ec.Message.ToString());                   
                    MessageBox.Show("Memory Usage" + currentProcess.PrivateMemorySize64.ToString());
                }


                // Both coordinates must be set; for zfs they become the image origin and the first
                // target, while for fls only point drawing is turned on and the passed values are
                // not stored.
                if (xTarget != xTargetDefault && yTarget != yTargetDefault)
                {
                    if (formattype == FormatType.zfs)
                    {
                        userControlImg1.XOriginImg = xTarget;
                        userControlImg1.YOriginImg = yTarget;

                        _xtarget = xTarget;
                        _ytarget = yTarget;

                    }
                    userControlImg1.DrawPoint = true;
                    
                }

           textBox_xtarget.Text = _xtarget.ToString();
           textBox_ytarget.Text = _ytarget.ToString();

           Point ptcentro = new Point(0,0);
           // Appends two origin points to the control's point list, which the designer loaded from
           // resources.
           userControlImg1.Pts.Add(ptcentro);
           ptcentro = new Point(0, 0);
           userControlImg1.Pts.Add(ptcentro);

            }
            this.Refresh();
         }
        #endregion

       
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
            // Runs after base.Dispose on every call, whether disposing is true or false.
            if (_fs != null)
            {
                _fs.Close();
            }
            if (userControlImg1.Zfbmp != null)
            {
                userControlImg1.Zfbmp.Dispose();

            }
        }

       
        /// <summary>
        /// The designer limits the spinner to 0.1 through 10 in steps of 0.1, so the drawing scale
        /// stays in that range.
        /// </summary>
        private void numericUpDown1_ValueChanged(object sender, System.EventArgs e)
        {
            userControlImg1.ScalaDisegno = (float)numericUpDown1.Value;
        }

        private void userControlImg1_EventLeftButtonClick(object sender, MyEventArgs args)
        {
            // The boxes always show the latest click, even when it went to the second fls target.
            textBox_xtarget.Text = args.XPos.ToString();
            textBox_ytarget.Text = args.YPos.ToString();

            // For fls the checked radio button decides which target receives the click; every
            // other format writes the first target.
            if (Fmtype == FormatType.fls)
            {
                if (radioBut_target1.Checked)
                {
                    _xtarget = args.XPos;
                    _ytarget = args.YPos;
                }
                else
                {
                    XTarget2 = args.XPos;
                    YTarget2 = args.YPos;
                }
            }
            else
            {
                _xtarget = args.XPos;
                _ytarget = args.YPos;
            }
        }

        private void userControlImg1_EventMouseMove(object sender, MyEventArgs args)
        {
            textBox_xmouse.Text = args.XPos.ToString();
            textBox_ymouse.Text = args.YPos.ToString();
        }

        private void buttonhelp_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonOk_Click_1(object sender, System.EventArgs e)
        {
            DialogResult=DialogResult.OK;
        }

        private void buttonCanc_Click_1(object sender, System.EventArgs e)
        {
            // Assigned in the click handler, this replaces the Cancel result the button carries,
            // so a cancelled dialog reports No.
            DialogResult=DialogResult.No;	
        }

        /// <summary>
        /// The sign of ImgScale picks the direction and 0 is ignored; each notch moves one
        /// increment and stops at the spinner limits, e.g. 1.0 up to 1.1. Setting Value also raises
        /// ValueChanged, which assigns the same scale again.
        /// </summary>
        private void userControlImg1_EventMouseImgWheel(object sender, MyEventArgs args)
        {
            if (args.ImgScale != 0)
            {
                if (args.ImgScale > 0)
                {
                    if (numericUpDown1.Value < numericUpDown1.Maximum)
                    {
                        numericUpDown1.Value += numericUpDown1.Increment;
                        userControlImg1.ScalaDisegno = (float)numericUpDown1.Value;
                    }
                }
                else
                {
                    if (numericUpDown1.Value > numericUpDown1.Minimum)
                    {
                        numericUpDown1.Value -= numericUpDown1.Increment;
                        userControlImg1.ScalaDisegno = (float)numericUpDown1.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Sizes the control to the bitmap's pixel dimensions so the image is shown whole inside
        /// the panel; with no bitmap the designer size stays.
        /// </summary>
        private void PointCloud_ImgForm_Load(object sender, EventArgs e)
        {
            if (userControlImg1.Zfbmp != null)
                userControlImg1.Size = new Size(userControlImg1.Zfbmp.Width, userControlImg1.Zfbmp.Height);
            
            userControlImg1.Invalidate();

        }


        private void userControlImg1_MouseDown(object sender, MouseEventArgs e)
        {
            // The start is taken in control coordinates, the same space MouseMove uses for the
            // drag offset.
            if (e.Button == MouseButtons.Left)
                _StartPoint = e.Location;
        }

        /// <summary>
        /// Scrolls by the drag offset: start (100,100) and mouse at (110,95) give (10,-5);
        /// AutoScrollPosition reads back negative, so (-50,-20) becomes a request for (40,25).
        /// </summary>
        private void userControlImg1_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // get new mouse position
                Point MouseLoc = new Point(e.Location.X - _StartPoint.X,
                    e.Location.Y - _StartPoint.Y);

                // set form's panel's scroll position.
                panel_img.AutoScrollPosition = new Point(
                    -panel_img.AutoScrollPosition.X - MouseLoc.X,
                    -panel_img.AutoScrollPosition.Y - MouseLoc.Y);
            }
        }
    }
}
