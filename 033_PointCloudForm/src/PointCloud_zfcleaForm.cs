/*
 * A three-step wizard form that collects settings and then shows a result view beside a section
 * image, all inside one split container. _currentUControl holds the step: 1 shows the selection
 * control in Panel1, 2 shows the color control in Panel2, and 3 shows the view control and section
 * image side by side. Next and Back remove and add these controls and set which panels are
 * collapsed; when PointsColor is set, step 2 is skipped both ways. The band value and folder are
 * read from application settings at start and written back on closing. While open, the form is
 * registered as a global reference and as an observer of a list view subject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using PointCloudManager;
using Quatania.CDTranslatorMgd;

namespace PointCloudForm
{
    public class PointCloud_zfcleaForm : Form,IObserver
    {
        private string _modelName = "";
        private string _lastOpenFilePath = "";
        /// <summary>
        /// Created on Load; on close it resets the selection, refreshes, is disposed, and the
        /// observer registration is removed.
        /// </summary>
        private PointCloudSetter.CSetter _entitySetter;
            
        /// <summary>
        /// Filled by UpdateListView with distinct, non-empty selection names.
        /// </summary>
        public ListView _listView_Selection;

        /// <summary>
        /// Dictionary used to translate button captions and the help topic name.
        /// </summary>
        private IDizionarioMgd _diz;

        private UserControlSelData _seldata_ucon;
        private UserControlColor _colordata_ucon = new UserControlColor();
        private UserControlSectionImg _sectionview_ucon = new UserControlSectionImg();
        private UserControlView _view_ucon = new UserControlView();

        /// <summary>
        /// Current wizard step, 1, 2 or 3; Next and Back branch on it.
        /// </summary>
        private int _currentUControl;
        /// <summary>
        /// Shared data object, replaced by the selection control's Clearancedata when moving
        /// forward, and passed to the view control.
        /// </summary>
        CleaData _cleadata = new CleaData();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button_exit;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button_next;
        private System.Windows.Forms.Button button_back;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button button_saveimg;
        private System.Windows.Forms.Button button1_help;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;

        public PointCloud_zfcleaForm()
        {
            InitializeComponent();

            _listView_Selection = new ListView();
            // The dictionary must exist before translation() runs on the next line.
            _diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
            translation();
            // Restores the band value saved by the FormClosing handler.
            _cleadata._band = Convert.ToDouble(PointCloudForm.Properties.Settings.Default.zfcle_band);
            _lastOpenFilePath = PointCloudForm.Properties.Settings.Default.zfcle_folder;

            _seldata_ucon = new UserControlSelData();
            _seldata_ucon.Dock = DockStyle.Fill;

            button_saveimg.Enabled = false;

           // Step 1 starts visible: the selection control fills Panel1, Panel2 holds the collapsed
           // color control, and Back stays as the designer left it.
           splitContainer1.Panel1.Controls.Add(_seldata_ucon);
            _seldata_ucon.init(_cleadata);
            _currentUControl = 1;
            splitContainer1.Panel1Collapsed = false;

            _colordata_ucon.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom;
            splitContainer1.Panel2.Controls.Add(_colordata_ucon);
            splitContainer1.Panel2Collapsed = true;
            // Gives the view control a reference to the section image control.
            _view_ucon.Sectionview = _sectionview_ucon;
        }

        /// <summary>
        /// Replaces each button's designer caption with its translation, using the caption itself
        /// as the key.
        /// </summary>
        private void translation()
        {
            this.button_exit.Text = this._diz.TrMsg(this.button_exit.Text);
            this.button_saveimg.Text = this._diz.TrMsg(this.button_saveimg.Text);
            this.button_back.Text = this._diz.TrMsg(this.button_back.Text);
            this.button_next.Text = this._diz.TrMsg(this.button_next.Text);
        }
        #region buttons

        /// <summary>
        /// Saves the color control's data before closing; Close then raises FormClosing, which
        /// stores the settings.
        /// </summary>
        private void button_exit_Click(object sender, EventArgs e)
        {
            _colordata_ucon.SerializeData();
            Close();
        }
        private bool save_colordata()
        {
            bool res = false;
            _cleadata._colors = _colordata_ucon.Colors;
            return res;
        }

        /// <summary>
        /// Moves forward one step. From step 1 it goes straight to step 3 when PointsColor is set,
        /// otherwise to step 2; from step 2 it always goes to step 3.
        /// </summary>
        private void button_next_Click(object sender, EventArgs e)
        {
            if (_currentUControl == 1)
            {
                _colordata_ucon.InitData(true);
                splitContainer1.Panel1Collapsed = true;
                _cleadata = _seldata_ucon.Clearancedata;
                // When PointsColor is set the color step is skipped: both input controls are
                // removed and the result view is built.
                if (_seldata_ucon.Clearancedata.PointsColor)
                {
                    splitContainer1.Panel1.Controls.Remove(_seldata_ucon);
                    splitContainer1.Panel2.Controls.Remove(_colordata_ucon);

                    _view_ucon.Cleadata = _cleadata;
                    _view_ucon.Dock = DockStyle.Fill;
                    _view_ucon.DataInitialize();
                    splitContainer1.Panel1.Controls.Add(_view_ucon);
                    _sectionview_ucon.SectionPolyList = _cleadata._secpolylist;
                    _sectionview_ucon.Dock = DockStyle.Fill;
                    splitContainer1.Panel2.Controls.Add(_sectionview_ucon);
                    splitContainer1.Panel1Collapsed = false;
                    splitContainer1.Panel2Collapsed = false;
                    _currentUControl = 3;
                    button_next.Visible = false;
                    button_saveimg.Enabled = true;
                    button_back.Enabled = true;
                    // Step 3 needs room for two side-by-side views, so the minimum size grows from
                    // the designer's 700x400.
                    MinimumSize = new Size(900, 400);
                }
                else
                {
                    splitContainer1.Panel1Collapsed = true;
                    splitContainer1.Panel2.Controls.Add(_colordata_ucon);
                    splitContainer1.Panel2Collapsed = false;
                    button_next.Visible = true;
                    button_back.Enabled = true;
                    _currentUControl = 2;
                }
            }
            else if (_currentUControl == 2)
            {
                // Colors are copied into the data only when the color control holds at least one
                // entry, so an empty list keeps the earlier colors.
                _colordata_ucon.SerializeData();
                if (_colordata_ucon.Colors.Count > 0)
                {
                    _cleadata._colors = _colordata_ucon.Colors;
                }

                _cleadata = _seldata_ucon.Clearancedata;
                _view_ucon.Cleadata = _cleadata;
                // DataInitialize runs after Cleadata is assigned so the view builds from the
                // current data.
                _view_ucon.DataInitialize();


                splitContainer1.Panel1.Controls.Remove(_seldata_ucon);
                splitContainer1.Panel2.Controls.Remove(_colordata_ucon);

                _view_ucon.Dock = DockStyle.Fill;
                splitContainer1.Panel1.Controls.Add(_view_ucon);
                _sectionview_ucon.SectionPolyList = _cleadata._secpolylist;
                _sectionview_ucon.Dock = DockStyle.Fill;
                splitContainer1.Panel2.Controls.Add(_sectionview_ucon);
                splitContainer1.Panel1Collapsed = false;
                splitContainer1.Panel2Collapsed = false;
                _currentUControl = 3;
                button_next.Visible = false;
                button_saveimg.Enabled = true;
                MinimumSize = new Size(900, 400);
            }

        }
        /// <summary>
        /// Moves back one step. Step 3 returns to step 1 when PointsColor is set, since step 2 was
        /// skipped, otherwise to step 2; step 2 saves colors as Next does and returns to step 1.
        /// </summary>
        private void button_back_Click(object sender, EventArgs e)
        {
            if (_currentUControl == 3)
            {
                splitContainer1.Panel1.Controls.Remove(_view_ucon);
                splitContainer1.Panel2.Controls.Remove(_sectionview_ucon);

                if (_cleadata.PointsColor)
                {
                    splitContainer1.Panel1.Controls.Add(_seldata_ucon);
                    splitContainer1.Panel1Collapsed = false;
                    splitContainer1.Panel2Collapsed = true;
                    _currentUControl = 1;
                    button_back.Enabled = false;
                    button_next.Visible = true;
                    button_saveimg.Enabled = false;

                }
                else
                {
                    splitContainer1.Panel2.Controls.Add(_colordata_ucon);
                    splitContainer1.Panel1Collapsed = true;
                    splitContainer1.Panel2Collapsed = false;
                    _currentUControl = 2;
                    
                    button_back.Enabled = true;
                    button_next.Visible = true;
                    button_saveimg.Enabled = false;
                    // Returns the minimum size to the input-step value set by the designer.
                    MinimumSize = new Size(700, 400);
                }
            }
            else if (_currentUControl == 2)
            {
                _colordata_ucon.SerializeData();
                if (_colordata_ucon.Colors.Count > 0)
                {
                    _cleadata._colors = _colordata_ucon.Colors;
                }
                splitContainer1.Panel1.Controls.Add(_seldata_ucon);
                splitContainer1.Panel1Collapsed = false;
                splitContainer1.Panel2Collapsed = true;
                _currentUControl = 1;
                button_back.Enabled = false;
            }
        }
        /// <summary>
        /// Stores the band and the last image folder so the constructor can restore them next time.
        /// </summary>
        private void PointCloud_zfclearance_FormClosing(object sender, FormClosingEventArgs e)
        {       
            PointCloudForm.Properties.Settings.Default.zfcle_band = _cleadata._band;
            PointCloudForm.Properties.Settings.Default.zfcle_folder = _lastOpenFilePath;
            PointCloudForm.Properties.Settings.Default.Save();
        }
        private void PointCloud_zfcleaForm_Shown(object sender, EventArgs e)
        {
            _cleadata._band = PointCloudForm.Properties.Settings.Default.zfcle_band;
        }
        /// <summary>
        /// Saves a JPEG that joins the result view image on the left with the section image on the
        /// right. The proposed file name is the model name plus the current chainage, with dots
        /// turned into underscores.
        /// </summary>
        private void button_saveimg_Click(object sender, EventArgs e)
        {

            saveFileDialog1.Filter = "Jpg Files (*.jpg)|*.JPG|All files (*.*)|*.*";
            saveFileDialog1.CheckFileExists = false;
            saveFileDialog1.InitialDirectory = _lastOpenFilePath;

            string chai = _view_ucon.getCurChainageStr();
            chai = chai.Replace('.','_');
            saveFileDialog1.FileName = _cleadata._modelName + "_" + chai;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Keeps only the folder of the chosen file. For "C:\dir\a.jpg" the last backslash
                // is at index 6, Localpath becomes "a.jpg" (5 chars), and removing 6 chars from
                // index 6 leaves "C:\dir".
                _lastOpenFilePath = saveFileDialog1.FileName;
                string Localpath = _lastOpenFilePath.Substring(_lastOpenFilePath.LastIndexOf('\\'));
                Localpath = Localpath.Remove(0, 1);
                _lastOpenFilePath = _lastOpenFilePath.Remove(_lastOpenFilePath.LastIndexOf('\\'), Localpath.Length + 1);

                Bitmap image1 = null;
                _view_ucon.saveCleImage(ref image1);
                Bitmap image2 = null;
                _sectionview_ucon.saveImg(ref image2);
                Image _image = MergeImages(image1, image2);
                if (_image != null)
                {
                    using (FileStream fs = File.Create(saveFileDialog1.FileName))
                        _image.Save(fs, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
            }
        }

        /// <summary>
        /// Builds a bitmap as wide as both images together and as tall as image2, copying pixel by
        /// pixel. Example: a 400x300 image1 and a 500x350 image2 give 900x350, and rows 300 to 349
        /// of the left part are white. If image1 is taller than image2, its rows below image2's
        /// height are not copied.
        /// </summary>
        public Image MergeImages(Bitmap image1, Bitmap image2)
        {
            int allwidth = image1.Width + image2.Width;
            int allHeight = image2.Height;
            Bitmap map = new Bitmap(allwidth, allHeight);
            for (int x = 0; x < image1.Width; x++)
            {
                for (int y = 0; y < image2.Height; y++)
                {
                    if (y < image1.Height)
                    {
                        map.SetPixel(x, y, image1.GetPixel(x, y));
                    }
                    else
                    {
                        map.SetPixel(x, y, Color.White);
                    }
                }
            }

            // Image2 is placed right after image1's columns, at the same row positions.
            for (int x = 0; x < image2.Width; x++)
            {
                for (int y = 0; y < image2.Height; y++)
                {
                    map.SetPixel(image1.Width + x, y, image2.GetPixel(x, y));
                }
            }
            return map;
        }
        #endregion

        #region form

        private void PointCloud_zfcleaForm_Load(object sender, EventArgs e)
        {
            this._entitySetter = new PointCloudSetter.CSetter();
            // Publishes this form as the running instance and subscribes it to list view updates,
            // undone in FormClosed.
            CRunningFormReference.cleaForm = this;
            CRunningFormReference.listViewSubject.RegisterObserver(this);
        }

        private void PointCloud_zfcleaForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this._entitySetter.ResetSelectionMgd();
            this._entitySetter.RefreshMgd();
            this._entitySetter.Dispose();
            CRunningFormReference.listViewSubject.RemoveObserver(this);
            CRunningFormReference.cleaForm = null;
        }

        /// <summary>
        /// Observer callback. It acts only when modelName equals this form's _modelName, skips
        /// empty names, and adds a name only if no item already has that text, so repeated calls
        /// create no duplicates.
        /// </summary>
        public void UpdateListView(string modelName, string[] pointsSelectionName, string[] pointsSelectedName)
        {
            if (this._modelName == modelName)
            {
                foreach (string s in pointsSelectionName)
                {
                    if (s != "")
                    {
                        bool bApterrSelectionName = false;
                        foreach (ListViewItem i in this._listView_Selection.Items)
                            if (i.Text == s)
                            {
                                bApterrSelectionName = true;
                                break;
                            }

                        if (!bApterrSelectionName)
                            this._listView_Selection.Items.Add(s);
                    }
                }
            }
        }
        #endregion

   
        private void button1_help_Click(object sender, EventArgs e)
        {
            // The help file is looked for in a Help folder next to the executing assembly, and the
            // topic name is translated first.
            string fileName = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            fileName += "\\Help\\CDHelp.chm";
            Help.ShowHelp(this, fileName, _diz.TrMsg("Clearance_Galleria_cd_cle_.htm"));
        }

        /// <summary>
        /// Disposes the designer components container, then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. The exit button is also the CancelButton, so pressing Escape runs
        /// the same save-and-close path. The button captions set here are the keys that
        /// translation() looks up.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PointCloud_zfcleaForm));
            this.button_exit = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.button_next = new System.Windows.Forms.Button();
            this.button_back = new System.Windows.Forms.Button();
            this.button_saveimg = new System.Windows.Forms.Button();
            this.button1_help = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_exit
            // 
            this.button_exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_exit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_exit.Location = new System.Drawing.Point(35, 403);
            this.button_exit.Name = "button_exit";
            this.button_exit.Size = new System.Drawing.Size(75, 23);
            this.button_exit.TabIndex = 1;
            this.button_exit.Text = "Esci";
            this.button_exit.UseVisualStyleBackColor = true;
            this.button_exit.Click += new System.EventHandler(this.button_exit_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Location = new System.Drawing.Point(32, 26);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(619, 355);
            this.panel1.TabIndex = 2;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel2MinSize = 30;
            this.splitContainer1.Size = new System.Drawing.Size(619, 355);
            this.splitContainer1.SplitterDistance = 341;
            this.splitContainer1.TabIndex = 0;
            // 
            // button_next
            // 
            this.button_next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_next.Location = new System.Drawing.Point(584, 403);
            this.button_next.Name = "button_next";
            this.button_next.Size = new System.Drawing.Size(66, 23);
            this.button_next.TabIndex = 3;
            this.button_next.Text = "Avanti >";
            this.button_next.UseVisualStyleBackColor = true;
            this.button_next.Click += new System.EventHandler(this.button_next_Click);
            // 
            // button_back
            // 
            this.button_back.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_back.Location = new System.Drawing.Point(514, 403);
            this.button_back.Name = "button_back";
            this.button_back.Size = new System.Drawing.Size(66, 23);
            this.button_back.TabIndex = 4;
            this.button_back.Text = "< Indietro";
            this.button_back.UseVisualStyleBackColor = true;
            this.button_back.Click += new System.EventHandler(this.button_back_Click);
            // 
            // button_saveimg
            // 
            this.button_saveimg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_saveimg.Location = new System.Drawing.Point(402, 403);
            this.button_saveimg.Name = "button_saveimg";
            this.button_saveimg.Size = new System.Drawing.Size(106, 23);
            this.button_saveimg.TabIndex = 5;
            this.button_saveimg.Text = "Salva Immagine";
            this.button_saveimg.UseVisualStyleBackColor = true;
            this.button_saveimg.Click += new System.EventHandler(this.button_saveimg_Click);
            // 
            // button1_help
            // 
            this.button1_help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1_help.Location = new System.Drawing.Point(118, 403);
            this.button1_help.Name = "button1_help";
            this.button1_help.Size = new System.Drawing.Size(63, 23);
            this.button1_help.TabIndex = 6;
            this.button1_help.Text = "?";
            this.button1_help.UseVisualStyleBackColor = true;
            this.button1_help.Click += new System.EventHandler(this.button1_help_Click);
            // 
            // PointCloud_zfcleaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_exit;
            this.ClientSize = new System.Drawing.Size(692, 448);
            this.Controls.Add(this.button1_help);
            this.Controls.Add(this.button_saveimg);
            this.Controls.Add(this.button_back);
            this.Controls.Add(this.button_next);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button_exit);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(700, 400);
            this.Name = "PointCloud_zfcleaForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tunnel Clearance";
            this.Load += new System.EventHandler(this.PointCloud_zfcleaForm_Load);
            this.Shown += new System.EventHandler(this.PointCloud_zfcleaForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PointCloud_zfcleaForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PointCloud_zfclearance_FormClosing);
            this.panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
