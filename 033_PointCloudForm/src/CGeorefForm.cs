/*
 * Dialog that georeferences a point cloud from three known points: two laser positions and a
 * support target. The user types or loads the points' X, Y, Z into a three-row grid, picks a cloud
 * entity and presses OK. toolStripOk_Click works out the scan format and image size from
 * _fullpathname, splits the path, copies the grid into _param with LoadParam, and then calls
 * ApplyRotoTransla. That method projects the points onto the scan image, lets the user pick the
 * target in PointCloud_ImgForm, and reads the target's local coordinates. For zfs it applies a
 * rototranslation through CSetter; for fls it builds a Registration for PointCloud_SVDForm. The
 * form registers itself in CRunningFormReference while it is open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Dizfs_namespaceMgd;
using Quatania.CDTranslatorMgd;
using PCFormat_Management;
using PointCloudSetter;
using PointCloudForm.Properties;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace PointCloudForm
{
    public class CGeorefForm : Form, IObserver
    {
       
        /// <summary>
        /// Created in AddData during construction and recreated by ApplyRotoTransla if null.
        /// Disposed in CGeorefForm_FormClosed, so no call may use it after the form closes.
        /// </summary>
        private CSetter _entitySetter;
        private IDizionarioMgd _diz;
        /// <summary>
        /// After a file pick this holds only the folder of the chosen file, with no trailing
        /// backslash. It is used as InitialDirectory by the next open dialog; it starts empty.
        /// </summary>
        private string _lastOpenFilePath = "";
        /// <summary>
        /// _pathname and _fileName are derived from _fullpathname in toolStripOk_Click: the folder
        /// with its trailing backslash, and the base name without extension.
        /// </summary>
        private string _pathname = "";
        private string _fullpathname = "";
        private string _fileName = "";
        /// <summary>
        /// Stays null until a selection returns a non-empty name; both action buttons refuse to run
        /// while it is null.
        /// </summary>
        private string _modelName;

        /// <summary>
        /// Created on demand by LoadParam and refilled from the grid on every call to it.
        /// </summary>
        public GeoParam _param;

        /// <summary>
        /// Open dizionario, assigns the form language infos
        /// </summary>
        private void translateStrings()
        {
            // Each designer text is used as the lookup key, so this must run after
            // InitializeComponent has created the controls.
            this.Text = _diz.TrMsg(Text);
            labelSelectfile.Text = _diz.TrMsg(labelSelectfile.Text);
            selectlabel.Text = _diz.TrMsg(selectlabel.Text);
            labelprysmquote.Text = _diz.TrMsg(labelprysmquote.Text);
            toolStripOk.Text = _diz.TrMsg(toolStripOk.Text);
            toolStripCancel.Text = _diz.TrMsg(toolStripCancel.Text);
            this.point.HeaderText = _diz.TrMsg(point.HeaderText);
        }

        public string Pathname
        {
            get { return _pathname; }
            set { _pathname = value; }
        }

        public string Fullpathname
        {
            get { return _fullpathname; }
            set { _fullpathname = value; }
        }

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// Set in toolStripOk_Click for zfs files, read by ApplyRotoTransla, and passed to
        /// Util.FromImg2FileTbl for both formats.
        /// </summary>
        private IDizf _idizf;
        public IDizf Idizf
        {
            get { return _idizf; }
            set { _idizf = value; }
        }

        /// <summary>
        /// Filled by Util.SelectFormat; only the zfs and fls values have branches in
        /// ApplyRotoTransla.
        /// </summary>
        private FormatType _format_type;
        public FormatType Format_type
        {
            get { return _format_type; }
            set { _format_type = value; }
        }

        /// <summary>
        /// CGeorefForm form costructor
        /// </summary>
        public CGeorefForm()
        {
            // The dictionary must exist before translateStrings and AddData, which both translate
            // through it.
            _diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");

            InitializeComponent();

            // The order matters: AddData creates _entitySetter and the grid rows that the
            // selection below and LoadParam rely on.
            translateStrings();

            AddData();

            // Seleziona subito una nuvola di punti:
            string modelName = _entitySetter.SelectUniqueEntityDataMgd();
            // An empty name means nothing was selected, so _modelName stays null and cloudtbox
            // keeps the placeholder that AddData wrote.
            if (modelName != "")
            {
                long itemindex = 0;
                _entitySetter.GetUniqueEntityDataId(ref itemindex);
                _modelName = modelName;
                cloudtbox.Text = _modelName;
            }
        }

        private void toolStripOk_Click(object sender, EventArgs e)
        {
            // DialogResult is set only once the work is done, so an early return after a failed
            // check leaves the form open.
            if (_modelName == null)
            {
                MessageBox.Show(_diz.TrMsg("Nessuna nuvola punti selezionata!"));
                return;
            }

            // Util.Prysmelev is kept current by textBoxprysmelev_TextChanged, so the setting
            // stores the value typed in the box.
            Settings.Default.zf_prysmelev = Util.Prysmelev;

            Cursor.Current = Cursors.WaitCursor;

            int numRows = 0;
            int numCols = 0;
            double hor_radperpixel = 0;
            double vert_radperpixel = 0.0;
            double hor_fromangle = 0;
            double vert_fromangle = 0;
            string buffer = "";
            // Util.SelectFormat reports the format of _fullpathname; false shows a message and
            // keeps the form open. If it returns true with another format, both sizes stay 0 and
            // the flow continues.
            if (Util.SelectFormat(ref this._fullpathname, ref buffer, ref this._format_type))
            {
                if (this._format_type == FormatType.zfs)
                {
                    IDizfFactoryMgd factory = IDizfFactoryMgd.getFactory();
                    this._idizf = factory.getDizf();
                    // A return value of 0 from GetGeneralData signals that the file header could
                    // not be read.
                    if (this._idizf.GetGeneralData(this._fullpathname) == 0)
                    {
                        MessageBox.Show("Error in reading " + this._fullpathname);
                        return;
                    }
                    numCols = this._idizf.GetImgWidth();
                    numRows = this._idizf.GetImgHeight();
                }
                else if (this._format_type == FormatType.fls)
                {
                    FaroManagerMgd faromanager = new FaroManagerMgd();
                    string param = "GetRowNumColNum";
                    int faroid = 0;
                    double[] faroparam = new double[6];
                    if (faromanager.GetGeneralData(param, this._fullpathname, faroid, faroparam) == 0)
                    {
                        MessageBox.Show("Error in reading " + this._fullpathname);
                        return;
                    }
                    // faroparam layout as used here: [0] rows, [1] columns, [2] horizontal start
                    // angle, [4] vertical start angle, [5] vertical span. Example: 8000 columns
                    // gives 2π/8000 ≈ 0.000785 rad per pixel, assuming a full turn over the
                    // columns; a span of -1.5 over 2000 rows gives 0.00075.
                    numRows = (int)faroparam[0];
                    numCols = (int)faroparam[1];
                    hor_fromangle = faroparam[2];
                    hor_radperpixel = 2 * Math.PI / numCols;
                    double hstart = faroparam[3];
                    vert_fromangle = faroparam[4];
                    vert_radperpixel = faroparam[5];
                    vert_radperpixel = Math.Abs(vert_radperpixel / numRows);
                }
            }
            else
            {
                MessageBox.Show("File format not managed in rototranslation: " + this._fullpathname);
                return;
            }

            // Example: "C:\data\scan01.fls" yields _fileName "scan01" and _pathname "C:\data\".
            // The path needs at least one backslash and an extension of exactly four characters,
            // dot included.
            _fileName = _fullpathname.Substring(_fullpathname.LastIndexOf('\\'));
            _fileName = _fileName.Remove(0, 1);
            _fileName = _fileName.Substring(0, (_fileName.Length - 4)); //toglie l'estensione
            _pathname = _fullpathname.Remove(_fullpathname.LastIndexOf('\\') + 1, (_fileName.Length + 4)); //toglie il nome del file e l'estensione

            // Must run before ApplyRotoTransla, which reads the laser and target points from
            // _param.
            LoadParam();
            // Output buffer: ApplyRotoTransla writes the picked target's local x, y, z into it.
            double[] local_target = new double[3];
            ApplyRotoTransla(hor_fromangle, vert_fromangle, hor_radperpixel, vert_radperpixel, numCols, numRows, local_target);
            Cursor.Current = Cursors.Default;
            // ApplyRotoTransla returns nothing, so OK is set whether or not the picture dialog was
            // confirmed.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Public entry that needs _param loaded, _format_type set and, for zfs, _idizf opened.
        /// Angles are in radians and local_target must hold at least three values. It returns
        /// early, with no transform, when the picture dialog is not confirmed with OK.
        /// </summary>
        public void ApplyRotoTransla(double hor_fromangle_rad, double vert_fromangle_rad, double hor_radperpixel, double vert_radperpixel, int numCols, int numRows, double []local_target)
        {
            if (this._entitySetter == null)
            {
                this._entitySetter = new CSetter();
            }

            // tx_l1 and ty_l1 start at -1 and receive the target's projected pixel. They remain -1
            // when the format matches neither branch and are passed to the picture dialog as its
            // initial target.
            int tx_l1 = 0;
            tx_l1 = -1;
            int ty_l1 = 0;
            ty_l1 = -1;
            // Xtarget and Ytarget stay 0 and are the start values handed to PointCloud_ImgForm.
            int Xtarget = 0;
            int Ytarget = 0;
            int res_zoomh = 0;
            int res_zoomw = 0;
            int newres_zoomh = 0;
            int newres_zoomw = 0;

            double[] local_l1 = new double[3];
            double[] local_l2 = new double[3];
            double[] local_target1 = new double[3];
            double[] local_target2 = new double[3];

            if (_format_type == FormatType.zfs)
            {
                // The zfs branch takes angles and steps from _idizf instead of the method's
                // parameters. Image width goes into the *h sizes and height into the *w sizes; the
                // fls branch does the same with numCols and numRows.
                this._entitySetter.GetPixFromWcsMgd2(this._idizf.GetHorFromAngle(), this._idizf.GetVertFromAnglerad(), this._idizf.GetHorPerPixel(), this._idizf.GetVertPerPixel(), this._param.getLaser1(), this._param.getLaser2(), this._param.getTarget(), (double)numCols, (double)numRows, ref tx_l1, ref ty_l1);
                res_zoomh = this._idizf.GetImgWidth();
                newres_zoomh = this._idizf.GetImgWidth();
                res_zoomw = this._idizf.GetImgHeight();
                newres_zoomw = this._idizf.GetImgHeight();
            }
            
            else if (_format_type == FormatType.fls)
            {
                // Kept in locals because AddPtData later uses these arrays as the world-side
                // points of the registration. The call below passes laser2 before laser1, the
                // reverse of the zfs call.
                local_l1 = this._param.getLaser1();
                local_l2 = this._param.getLaser2();
                local_target1 = this._param.getTarget();
                //to correct switching minus problems: 
                this._entitySetter.GetFaroPixFromWcs3Pt(hor_fromangle_rad, vert_fromangle_rad, hor_radperpixel, vert_radperpixel, local_l2, 
                local_l1, local_target1, (double)numCols, (double)numRows, ref tx_l1, ref ty_l1);
                res_zoomh = numCols;
                newres_zoomh = numCols;
                res_zoomw = numRows;
                newres_zoomw = numRows;
            }

            // The dialog title gets the base file name appended after it is created.
            PointCloud_ImgForm pstform = new PointCloud_ImgForm(Xtarget, newres_zoomh, Ytarget, newres_zoomw,
                this._pathname, this._fileName, res_zoomh, res_zoomw, tx_l1, ty_l1, this._format_type);
            pstform.Text += ": " + this._fileName;
            // Any result other than OK returns at once, so neither branch below runs.
            if (pstform.ShowDialog() == DialogResult.OK)
            {
                int X_t1 = 0;
                int Y_t1 = 0;
                // X_t1 and Y_t1 are used only by the zfs read; the fls branch reads directly at
                // the picked image pixel.
                Util.FromImg2FileTbl(this._format_type, pstform.Xtarget, pstform.Ytarget, numCols, ref X_t1, ref Y_t1, this._idizf);
                if (_format_type == FormatType.zfs)
                {
                    this._entitySetter.GetLocalPtFromzfsMgd(X_t1, Y_t1, this._fullpathname, local_target);

                }
                else if (_format_type == FormatType.fls)
                {
                    // ReadSinglePoint fills six values, of which only the first three are copied
                    // out as x, y, z.
                    double[] local_target0 = new double[6];
                    int faroid = 0;
                    int pointtype = 0;
                    int excludeout = 1;
                    int outputsystem = 2; //xyz locali
                    FaroManagerMgd faromanager = new FaroManagerMgd();
                    //------------ Name, faroid, pointtype, x, , excludeout, outputsystem --- data        
                    faromanager.ReadSinglePoint(this._fullpathname, faroid, pointtype, pstform.Xtarget, pstform.Ytarget,
                        excludeout, outputsystem, local_target0);
                    local_target[0] = local_target0[0];
                    local_target[1] = local_target0[1];
                    local_target[2] = local_target0[2];
                    // Only when both coordinates are -1 is target 2 treated as not picked; any
                    // other pair is read from the file.
                    if (pstform.XTarget2 == -1 && pstform.YTarget2 == -1)
                    {
                        MessageBox.Show(_diz.TrMsg("Target 2 non selezionato, inserire coordinate locali in dialogo"));
                        //posizioni ipotetiche del target 2... test di PointCloud_SVDForm
                        local_target2[0] = 2;
                        local_target2[1] = 2;
                        local_target2[2] = 2;
                    }
                    else
                    {
                        // local_target0 is reused, so the values copied from the first read must
                        // already be in local_target.
                        faromanager.ReadSinglePoint(this._fullpathname, faroid, pointtype, pstform.XTarget2, pstform.YTarget2,
                        excludeout, outputsystem, local_target0);
                        local_target2[0] = local_target0[0];
                        local_target2[1] = local_target0[1];
                        local_target2[2] = local_target0[2];
                    }

                }
            }
            else
            {
                return;
            }

            if (_format_type == FormatType.zfs)
            {
                // The picked local point and the three world points from the grid go to CSetter
                // together with the scan's horizontal start angle.
                this._entitySetter.SetPC_RotTranslaMgd3(this._idizf.GetHorFromAngle(), this._param.getLaser1(), this._param.getLaser2(), this._param.getTarget(), local_target);
            }
            else if (_format_type == FormatType.fls)
            {
                // local_target_fakewcs stays all zeros and is passed as laser_ucs, placing the
                // scanner at the local origin. The argument mapping is: target1_wcs is laser 1,
                // laser_wcs is laser 2, and target2_wcs is the support target.
                double[] local_target_fakewcs = new double[3];
                Registration registration = null;
                AddPtData(ref registration, local_target, local_l1, local_target_fakewcs, local_l2, local_target2, local_target1);
                PointCloud_SVDForm svdform = new PointCloud_SVDForm(registration);
                svdform.ShowDialog();
            }
        }

        /// <summary>
        /// Builds one origin JoinData (IsDest 0) holding the local points and one destination
        /// JoinData (IsDest 1) holding the world points. Each has three named points of weight 1,
        /// with the same model name, path and ".fls" extension. target1_ucs and target2_ucs are
        /// rescaled in place, so the caller's arrays change. The method always returns true.
        /// </summary>
        private bool AddPtData(ref Registration registration, double[] target1_ucs, double[] target1_wcs, double[] laser_ucs, double[] laser_wcs, double[] target2_ucs, double[] target2_wcs)
        {
            registration = new Registration();
            JoinData join_orig = new JoinData();
            join_orig.IsDest = 0;
            join_orig.ModelName = _modelName;
            join_orig.Modelpath = this.Pathname;
            join_orig.Extension = ".fls";
            // Each local vector is scaled so its length equals the world distance from laser_wcs.
            // Example: local (3,4,0) has norm 5; world target (10,0,0) with laser (0,0,0) is 10
            // away, so the result is (6,8,0). A zero-length local vector gives NaN components,
            // because double division does not throw.
            double norm = Math.Sqrt(Math.Pow(target1_ucs[0], 2) + Math.Pow(target1_ucs[1], 2) + Math.Pow(target1_ucs[2], 2));
            double distance_local_laser = Math.Sqrt(Math.Pow(target1_wcs[0] - laser_wcs[0], 2) + Math.Pow(target1_wcs[1] - laser_wcs[1], 2) + Math.Pow(target1_wcs[2] - laser_wcs[2], 2));
            target1_ucs[0] = target1_ucs[0] * (distance_local_laser / norm);
            target1_ucs[1] = target1_ucs[1] * (distance_local_laser / norm);
            target1_ucs[2] = target1_ucs[2] * (distance_local_laser / norm);
            double norm2 = Math.Sqrt(target2_ucs[0] * target2_ucs[0] + target2_ucs[1] * target2_ucs[1] + target2_ucs[2] * target2_ucs[2]);
            double distance_local_laser2 = Math.Sqrt(Math.Pow(target2_wcs[0] - laser_wcs[0], 2) + Math.Pow(target2_wcs[1] - laser_wcs[1], 2) + Math.Pow(target2_wcs[2] - laser_wcs[2], 2));
            target2_ucs[0] = target2_ucs[0] * (distance_local_laser2 / norm2);
            target2_ucs[1] = target2_ucs[1] * (distance_local_laser2 / norm2);
            target2_ucs[2] = target2_ucs[2] * (distance_local_laser2 / norm2);
            int pointcounter = 1;
            PointData point_orig_local = new PointData();
            // Coordinates are stored as text from double.ToString, so their format follows the
            // current culture.
            point_orig_local.X = target1_ucs[0].ToString();
            point_orig_local.Y = target1_ucs[1].ToString();
            point_orig_local.Z = target1_ucs[2].ToString();
            point_orig_local.Weight = 1;
            point_orig_local.Name = "orig_target1";
            join_orig.Pts.Add(point_orig_local);
            pointcounter = pointcounter + 1;
            PointData point_orig_local1 = new PointData();
            point_orig_local1.X = laser_ucs[0].ToString();
            point_orig_local1.Y = laser_ucs[1].ToString();
            point_orig_local1.Z = laser_ucs[2].ToString();
            point_orig_local1.Weight = 1;
            point_orig_local1.Name = "orig_laser";
            join_orig.Pts.Add(point_orig_local1);
            PointData point_orig_local2 = new PointData();
            point_orig_local2.X = target2_ucs[0].ToString();
            point_orig_local2.Y = target2_ucs[1].ToString();
            point_orig_local2.Z = target2_ucs[2].ToString();
            point_orig_local2.Weight = 1;
            point_orig_local2.Name = "orig_target2";
            join_orig.Pts.Add(point_orig_local2);
            registration.PcDatas.Add(join_orig);
            //DEST
            JoinData join_dest = new JoinData();
            join_dest.IsDest = 1;
            join_dest.ModelName = this._modelName;
            join_dest.Modelpath = this.Pathname;
            join_dest.Extension = ".fls";
            int pointcounter_dest = 1;
            PointData point_dest_local = new PointData();
            point_dest_local.X = target1_wcs[0].ToString();
            point_dest_local.Y = target1_wcs[1].ToString();
            point_dest_local.Z = target1_wcs[2].ToString();
            point_dest_local.Weight = 1;
            point_dest_local.Name = "dest_target1";
            join_dest.Pts.Add(point_dest_local);
            pointcounter_dest = pointcounter_dest + 1;
            PointData point_dest_local1 = new PointData();
            point_dest_local1.X = laser_wcs[0].ToString();
            point_dest_local1.Y = laser_wcs[1].ToString();
            point_dest_local1.Z = laser_wcs[2].ToString();
            point_dest_local1.Weight = 1;
            point_dest_local1.Name = "dest_laser";
            join_dest.Pts.Add(point_dest_local1);
            PointData point_dest_local2 = new PointData();
            point_dest_local2.X = target2_wcs[0].ToString();
            point_dest_local2.Y = target2_wcs[1].ToString();
            point_dest_local2.Z = target2_wcs[2].ToString();
            point_dest_local2.Weight = 1;
            point_dest_local2.Name = "dest_target2";
            join_dest.Pts.Add(point_dest_local2);
            registration.PcDatas.Add(join_dest);
            return true;
        }

        /// <summary>
        /// Returns 1 while an instance is registered in CRunningFormReference; AddData sets the
        /// reference and FormClosed clears it.
        /// </summary>
        public static int GetIfCreated()
        {
            if (CRunningFormReference.georefForm == null)
                return 0;
            return 1;
        }

        /// <summary>
        /// The rows are added in a fixed order: Laser1 at index 0, Laser2 at 1, support point at 2.
        /// LoadParam and buttonselfile_Click address them by these indexes.
        /// </summary>
        private void AddData()
        {
            this._entitySetter = new CSetter();
            // The form is published globally and joins listViewSubject, so it receives
            // UpdateListView calls until FormClosed removes it.
            CRunningFormReference.georefForm = this;
            CRunningFormReference.listViewSubject.RegisterObserver(this);

            cloudtbox.Text = _diz.TrMsg("Nessuna Entita' Selezionata");

            // Adding the rows:
            int i = dataGridViewgeo.Rows.Add();
            DataGridViewRow dataRow = dataGridViewgeo.Rows[i];
            dataRow.Cells[0].Value = "Laser1";
            dataRow.Cells[1].Value = 0.0;
            dataRow.Cells[2].Value = 0.0;
            dataRow.Cells[3].Value = 0.0;
            i = dataGridViewgeo.Rows.Add();
            DataGridViewRow dataRow1 = dataGridViewgeo.Rows[i];
            dataRow1.Cells[0].Value = "Laser2";
            dataRow1.Cells[1].Value = 0.0;
            dataRow1.Cells[2].Value = 0.0;
            dataRow1.Cells[3].Value = 0.0;
            i = dataGridViewgeo.Rows.Add();
            DataGridViewRow dataRow2 = dataGridViewgeo.Rows[i];
            dataRow2.Cells[0].Value = _diz.TrMsg("Punto di supporto");
            dataRow2.Cells[1].Value = 0.0;
            dataRow2.Cells[2].Value = 0.0;
            dataRow2.Cells[3].Value = 0.0;

            // InitializeComponent has already wired TextChanged, so setting Text here also updates
            // Util.Prysmelev.
            textBoxprysmelev.Text = Settings.Default.zf_prysmelev.ToString();
        }

        /// <summary>
        /// A null cell leaves the previous _param value in place. Text that does not parse gives 0,
        /// because TryParse sets d to 0 on failure. Parsing follows the current culture.
        /// </summary>
        public bool LoadParam()
        {
            if (this._param == null)
                this._param = new GeoParam();
            double d;
            if (dataGridViewgeo.Rows[0].Cells[1].Value != null)
            {
                Double.TryParse(dataGridViewgeo.Rows[0].Cells[1].Value.ToString(), out d);
                this._param.setLaser1X(d);
            }
            if (dataGridViewgeo.Rows[0].Cells[2].Value != null)
            {
                Double.TryParse(dataGridViewgeo.Rows[0].Cells[2].Value.ToString(), out d);
                this._param.setLaser1Y(d);
            }
            if (dataGridViewgeo.Rows[0].Cells[3].Value != null)
            {
                Double.TryParse(dataGridViewgeo.Rows[0].Cells[3].Value.ToString(), out d);
                this._param.setLaser1Z(d);
            }
            //LASER2
            if (dataGridViewgeo.Rows[1].Cells[1].Value != null)
            {
                Double.TryParse(dataGridViewgeo.Rows[1].Cells[1].Value.ToString(), out d);
                this._param.setLaser2X(d);
            }
            if (dataGridViewgeo.Rows[1].Cells[2].Value != null)
            {
                Double.TryParse(dataGridViewgeo.Rows[1].Cells[2].Value.ToString(), out d);
                this._param.setLaser2Y(d);
            }
            if (dataGridViewgeo.Rows[1].Cells[3].Value != null)
            {
                Double.TryParse(dataGridViewgeo.Rows[1].Cells[3].Value.ToString(), out d);
                this._param.setLaser2Z(d);
            }
            //TARGET
            if (dataGridViewgeo.Rows[2].Cells[1].Value != null)
            {
                Double.TryParse(dataGridViewgeo.Rows[2].Cells[1].Value.ToString(), out d);
                this._param.setTargetX(d);
            }
            if (dataGridViewgeo.Rows[2].Cells[2].Value != null)
            {
                Double.TryParse(dataGridViewgeo.Rows[2].Cells[2].Value.ToString(), out d);
                this._param.setTargetY(d);
            }
            if (dataGridViewgeo.Rows[2].Cells[3].Value != null)
            {
                Double.TryParse(dataGridViewgeo.Rows[2].Cells[3].Value.ToString(), out d);
                this._param.setTargetZ(d);
            }

            // Both laser Z values are lowered by the prism elevation. Example: a laser Z of 105.30
            // with an elevation of 1.80 becomes 103.50. The target Z is left unchanged.
            double.TryParse(textBoxprysmelev.Text, out d);
            Util.Prysmelev = d;
            this._param.setLaser1Z(this._param.getLaser1Z() - Util.Prysmelev);
            this._param.setLaser2Z(this._param.getLaser2Z() - Util.Prysmelev);
            Settings.Default.zf_prysmelev = d;
            return true;

        }
        /// <summary>
        /// Observer callback from listViewSubject; it only looks at names when the reported model
        /// is the one selected here.
        /// </summary>
        public void UpdateListView(string modelName, string[] pointsSelectionName, string[] pointsSelectedName)
        {
            if (_modelName == modelName)
            {
                foreach (string name in pointsSelectionName)
                {
                    if (name == "")
                        continue;
                }
            }
        }

        // BUTTONS
        private void toolStripCancel_Click(object sender, EventArgs e)
        {
            // No, rather than Cancel, is how the caller tells this exit apart from OK.
            this.DialogResult = DialogResult.No;
            Close();
        }

        private void toolStriphelp_Click(object sender, EventArgs e)
        {
            // The help file is looked up in a Help folder beside the executing assembly; the topic
            // name also goes through the dictionary.
            String path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            path += "\\Help\\CDHelp.chm";
            Help.ShowHelp(this, path, _diz.TrMsg("Georeferenziazione_Nuvola_Punti_cd_zfgeo_.htm"));
        }

        private void button_SelectEntity_Click(object sender, EventArgs e)
        {
            // The form is hidden while SelectEntityDataMgd runs and shown again afterwards. An
            // empty result keeps the previous model.
            this.Visible = false;
            string modelName = _entitySetter.SelectEntityDataMgd();
            if (modelName != "")
            {
                _modelName = modelName;
                cloudtbox.Text = _modelName;
            }
            this.Visible = true;
        }


        private void CGeorefForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Cleanup runs in this order: clear the selection, refresh, dispose the setter, then
            // unregister. Clearing georefForm last makes GetIfCreated return 0.
            _entitySetter.ResetSelectionMgd();
            _entitySetter.RefreshMgd();
            _entitySetter.Dispose();
            CRunningFormReference.listViewSubject.RemoveObserver(this);
            CRunningFormReference.georefForm = null;
        }

        private void buttonselfile_Click(object sender, EventArgs e)
        {
            // The file the user picks is read by Util.ReadPointsFile into three string triples.
            // These are written into the grid as text and parsed later by LoadParam.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Binary Files (*.txt)|*.TXT|All files (*.*)|*.*";
            openFileDialog.CheckFileExists = true;
            openFileDialog.InitialDirectory = _lastOpenFilePath;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                _lastOpenFilePath = openFileDialog.FileName;
                string fileName = _lastOpenFilePath.Substring(_lastOpenFilePath.LastIndexOf('\\'));
                fileName = fileName.Remove(0, 1);
                // Example: "C:\pts\a.txt" leaves "C:\pts" as the next initial folder.
                _lastOpenFilePath = _lastOpenFilePath.Remove(_lastOpenFilePath.LastIndexOf('\\'), (fileName.Length + 1));
                textBoxptfile.Text = openFileDialog.FileName;
                string[] laser1 = new string[3];
                string[] laser2 = new string[3];
                string[] target = new string[3];
                if (Util.ReadPointsFile(openFileDialog.FileName, ref laser1, ref laser2, ref target))
                {
                    int i = 0;
                    DataGridViewRow dataRow = dataGridViewgeo.Rows[i];
                    dataRow.Cells[1].Value = laser1[0];
                    dataRow.Cells[2].Value = laser1[1];
                    dataRow.Cells[3].Value = laser1[2];
                    i++;
                    dataRow = dataGridViewgeo.Rows[i];
                    dataRow.Cells[1].Value = laser2[0];
                    dataRow.Cells[2].Value = laser2[1];
                    dataRow.Cells[3].Value = laser2[2];
                    i++;
                    dataRow = dataGridViewgeo.Rows[i];
                    dataRow.Cells[1].Value = target[0];
                    dataRow.Cells[2].Value = target[1];
                    dataRow.Cells[3].Value = target[2];
                }
                else
                {
                    MessageBox.Show(_diz.TrMsg("Errore in lettura del file. Controllare i separatori"));
                }
            }
        }

        /// <summary>
        /// Runs on every edit, so Util.Prysmelev always follows the box; text that does not parse
        /// sets it to 0.
        /// </summary>
        private void textBoxprysmelev_TextChanged(object sender, EventArgs e)
        {
            double d;
            Double.TryParse(textBoxprysmelev.Text, out d);
            Util.Prysmelev = d;
        }

        /// <summary>
        /// Requires a selected model and a non-empty _fullpathname. geodata is passed as three
        /// zeros with the grid's target point. The form closes in both branches without setting
        /// DialogResult.
        /// </summary>
        private void buttongeoref2_Click(object sender, EventArgs e)
        {
            if (_modelName == null)
            {
                MessageBox.Show(_diz.TrMsg("Nessuna nuvola punti selezionata!"));
                return;
            }

            LoadParam();
            double[] geodata = new double[3];

            if (this._fullpathname.Length > 0)
            {
                this._entitySetter.SetGeoRefinement2(geodata, this._param.getTarget(), this._fullpathname);
            }
            else
            {
                MessageBox.Show(_diz.TrMsg("Selezionare prima il file zfs di dati."), "Civil Design");
            }

            Close();
        }

        /// <summary>
        /// Stores the chosen zfs path in _fullpathname and trims _lastOpenFilePath to its folder.
        /// Returns false if the dialog is dismissed.
        /// </summary>
        private bool Getzfs()
        {
            bool isselected = false;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Binary Files (*.zfs)|*.ZFS";
            openFileDialog.CheckFileExists = true;
            openFileDialog.InitialDirectory = _lastOpenFilePath;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                _fullpathname = openFileDialog.FileName;
                _lastOpenFilePath = openFileDialog.FileName;
                string fileName = _lastOpenFilePath.Substring(_lastOpenFilePath.LastIndexOf('\\'));
                fileName = fileName.Remove(0, 1);
                _lastOpenFilePath = _lastOpenFilePath.Remove(_lastOpenFilePath.LastIndexOf('\\'), (fileName.Length + 1));
                isselected = true;
            }
            return isselected;
        }
        /// <summary>
        /// If exists launch the exe within the data file full path
        /// </summary>
        /// <param name="datafilefullpath"> file to be set in the exe </param>
        private void Product_exe(string datafilefullpath)
        {
            // Reads the executable's path from the first line of the ini file beside this
            // assembly, then starts it with the quoted data path as its argument. Each failure
            // shows a message and returns; any other exception is swallowed by the outer catch.
            int len = 0;

            string iniFile = "pointcloudinterface.ini";
            try
            {
                // Open Running of products' configuration file
                string path = System.Reflection.Assembly.GetExecutingAssembly().Location;
                len = path.LastIndexOf("\\");
                path = path.Remove(len + 1);

                StringBuilder exefile = new StringBuilder("");
                //Read exe file fullpath name
                if (readfromfile(path + iniFile, ref exefile) == false)
                {
                    MessageBox.Show("Error in reading file: " + path + iniFile, "Civil Design Warning");
                    return;
                }
                //Check existence if no launch
                if (File.Exists(exefile.ToString()) == false)
                {
                    MessageBox.Show("Not found file " + exefile?.ToString());
                    return;
                }

                string temp1 = "\"" + exefile?.ToString() + "\"";

                string datafile = "";

                if (datafilefullpath.Length > 0)
                {
                    // An empty data path starts the executable with no arguments.
                    datafile = "\"" + datafilefullpath + "\"";
                }

                ProcessStartInfo processStartInfo = new ProcessStartInfo(temp1);
                processStartInfo.Arguments = datafile;
                try
                {
                    Process.Start(processStartInfo);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + " " + temp1);
                }
            }
            catch (Exception)
            {
                return;
            }

        }


        /// <summary>
        /// Read in ini file the fullpath name of product's exe file.
        /// </summary>
        /// <param name="strFile"></param>
        /// <param name="exefile"> Name of the exe file in "compiled directory</param>
        /// <returns></returns>
        private static bool readfromfile(string strFile, ref StringBuilder exefile)
        {
            //Verifiy existence of the file
            try
            {
                // Appends the trimmed first line to exefile, so the caller should pass an empty
                // builder. On an exception, the ini path itself is appended and false is returned.
                if (File.Exists(strFile) == false)
                {
                    MessageBox.Show("Not found ini file " + strFile);
                    return false;
                }


                //Reading the file
                StreamReader reader = new StreamReader(strFile);
                string line = reader.ReadLine();
                if (line.Length == 0)
                {
                    MessageBox.Show("Not found data in " + strFile);
                    return false;
                }

                // Only the first line is used; any text after it is ignored.
                line = line.Trim();
                exefile.Append(line);
            }
            catch (Exception)
            {

                exefile.Append(strFile);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Designer-created controls; dataGridViewgeo holds the three reference points that
        /// LoadParam reads.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DataGridView dataGridViewgeo;
        private TextBox cloudtbox;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripOk;
        private ToolStripButton toolStripCancel;
        private ToolStripButton toolStriphelp;
        private Button button_SelectEntity;
        private Label selectlabel;
        private Label labelSelectfile;
        private TextBox textBoxptfile;
        private Button buttonselfile;
        private Label labelprysmquote;
        private TextBox textBoxprysmelev;
        private DataGridViewTextBoxColumn point;
        private DataGridViewTextBoxColumn x_coord;
        private DataGridViewTextBoxColumn y_coord;
        private DataGridViewTextBoxColumn z_coord;

        /// <summary>
        /// Designer layout: the grid has a read-only name column plus X, Y, Z, and users cannot add
        /// or delete rows, so AddData's three rows are the only ones. This method also wires the
        /// click, text-change and FormClosed handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CGeorefForm));
            this.dataGridViewgeo = new DataGridView();
            this.point = new DataGridViewTextBoxColumn();
            this.x_coord = new DataGridViewTextBoxColumn();
            this.y_coord = new DataGridViewTextBoxColumn();
            this.z_coord = new DataGridViewTextBoxColumn();
            this.cloudtbox = new TextBox();
            this.toolStrip1 = new ToolStrip();
            this.toolStripOk = new ToolStripButton();
            this.toolStripCancel = new ToolStripButton();
            this.toolStriphelp = new ToolStripButton();
            this.selectlabel = new Label();
            this.labelSelectfile = new Label();
            this.textBoxptfile = new TextBox();
            this.buttonselfile = new Button();
            this.labelprysmquote = new Label();
            this.textBoxprysmelev = new TextBox();
            this.button_SelectEntity = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewgeo)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewgeo
            // 
            this.dataGridViewgeo.AllowUserToAddRows = false;
            this.dataGridViewgeo.AllowUserToDeleteRows = false;
            this.dataGridViewgeo.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.dataGridViewgeo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewgeo.Columns.AddRange(new DataGridViewColumn[] {
            this.point,
            this.x_coord,
            this.y_coord,
            this.z_coord});
            this.dataGridViewgeo.Location = new Point(24, 93);
            this.dataGridViewgeo.Name = "dataGridViewgeo";
            this.dataGridViewgeo.RowHeadersWidth = 30;
            this.dataGridViewgeo.Size = new Size(457, 90);
            this.dataGridViewgeo.TabIndex = 0;
            // 
            // point
            // 
            this.point.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.point.Frozen = true;
            this.point.HeaderText = "Punti";
            this.point.Name = "point";
            this.point.ReadOnly = true;
            this.point.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // x_coord
            // 
            this.x_coord.FillWeight = 150.7174F;
            this.x_coord.HeaderText = "X";
            this.x_coord.Name = "x_coord";
            this.x_coord.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.x_coord.Width = 107;
            // 
            // y_coord
            // 
            this.y_coord.FillWeight = 4.39759F;
            this.y_coord.HeaderText = "Y";
            this.y_coord.Name = "y_coord";
            this.y_coord.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.y_coord.Width = 107;
            // 
            // z_coord
            // 
            this.z_coord.FillWeight = 12.92625F;
            this.z_coord.HeaderText = "Z";
            this.z_coord.Name = "z_coord";
            this.z_coord.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.z_coord.Width = 107;
            // 
            // cloudtbox
            // 
            this.cloudtbox.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.cloudtbox.Location = new Point(192, 237);
            this.cloudtbox.MinimumSize = new Size(300, 200);
            this.cloudtbox.Name = "cloudtbox";
            this.cloudtbox.Size = new Size(300, 20);
            this.cloudtbox.TabIndex = 2;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripOk,
            this.toolStripCancel,
            this.toolStriphelp});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(520, 25);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripOk
            // 
            this.toolStripOk.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripOk.Image = ((Image)(resources.GetObject("toolStripOk.Image")));
            this.toolStripOk.ImageTransparentColor = Color.Magenta;
            this.toolStripOk.Name = "toolStripOk";
            this.toolStripOk.Size = new Size(23, 22);
            this.toolStripOk.Text = "Georeferenzia";
            this.toolStripOk.Click += new EventHandler(this.toolStripOk_Click);
            // 
            // toolStripCancel
            // 
            this.toolStripCancel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripCancel.Image = ((Image)(resources.GetObject("toolStripCancel.Image")));
            this.toolStripCancel.ImageTransparentColor = Color.Magenta;
            this.toolStripCancel.Name = "toolStripCancel";
            this.toolStripCancel.Size = new Size(23, 22);
            this.toolStripCancel.Text = "Cancel";
            this.toolStripCancel.Click += new EventHandler(this.toolStripCancel_Click);
            // 
            // toolStriphelp
            // 
            this.toolStriphelp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStriphelp.Image = ((Image)(resources.GetObject("toolStriphelp.Image")));
            this.toolStriphelp.ImageTransparentColor = Color.Magenta;
            this.toolStriphelp.Name = "toolStriphelp";
            this.toolStriphelp.Size = new Size(23, 22);
            this.toolStriphelp.Text = "?";
            this.toolStriphelp.Click += new EventHandler(this.toolStriphelp_Click);
            // 
            // selectlabel
            // 
            this.selectlabel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.selectlabel.AutoSize = true;
            this.selectlabel.Location = new Point(22, 238);
            this.selectlabel.Name = "selectlabel";
            this.selectlabel.Size = new Size(93, 13);
            this.selectlabel.TabIndex = 5;
            this.selectlabel.Text = "Seleziona Nuvola:";
            // 
            // labelSelectfile
            // 
            this.labelSelectfile.AutoSize = true;
            this.labelSelectfile.Location = new Point(21, 53);
            this.labelSelectfile.Name = "labelSelectfile";
            this.labelSelectfile.Size = new Size(66, 13);
            this.labelSelectfile.TabIndex = 6;
            this.labelSelectfile.Text = "File dei punti";
            // 
            // textBoxptfile
            // 
            this.textBoxptfile.Location = new Point(107, 50);
            this.textBoxptfile.Name = "textBoxptfile";
            this.textBoxptfile.Size = new Size(320, 20);
            this.textBoxptfile.TabIndex = 7;
            // 
            // buttonselfile
            // 
            this.buttonselfile.Location = new Point(433, 49);
            this.buttonselfile.Name = "buttonselfile";
            this.buttonselfile.Size = new Size(52, 21);
            this.buttonselfile.TabIndex = 8;
            this.buttonselfile.Text = "...";
            this.buttonselfile.UseVisualStyleBackColor = true;
            this.buttonselfile.Click += new EventHandler(this.buttonselfile_Click);
            // 
            // labelprysmquote
            // 
            this.labelprysmquote.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.labelprysmquote.AutoSize = true;
            this.labelprysmquote.Location = new Point(22, 277);
            this.labelprysmquote.Name = "labelprysmquote";
            this.labelprysmquote.Size = new Size(106, 13);
            this.labelprysmquote.TabIndex = 9;
            this.labelprysmquote.Text = "Diff. quota prisma [m]";
            // 
            // textBoxprysmelev
            // 
            this.textBoxprysmelev.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.textBoxprysmelev.Location = new Point(191, 274);
            this.textBoxprysmelev.Name = "textBoxprysmelev";
            this.textBoxprysmelev.Size = new Size(176, 20);
            this.textBoxprysmelev.TabIndex = 10;
            this.textBoxprysmelev.TextChanged += new EventHandler(this.textBoxprysmelev_TextChanged);
            // 
            // button_SelectEntity
            // 
            this.button_SelectEntity.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.button_SelectEntity.Image = ((Image)(resources.GetObject("button_SelectEntity.Image")));
            this.button_SelectEntity.Location = new Point(120, 222);
            this.button_SelectEntity.Name = "button_SelectEntity";
            this.button_SelectEntity.Size = new Size(53, 35);
            this.button_SelectEntity.TabIndex = 4;
            this.button_SelectEntity.UseVisualStyleBackColor = true;
            this.button_SelectEntity.Click += new EventHandler(this.button_SelectEntity_Click);
            // 
            // CGeorefForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(520, 327);
            this.Controls.Add(this.textBoxprysmelev);
            this.Controls.Add(this.labelprysmquote);
            this.Controls.Add(this.buttonselfile);
            this.Controls.Add(this.textBoxptfile);
            this.Controls.Add(this.labelSelectfile);
            this.Controls.Add(this.selectlabel);
            this.Controls.Add(this.button_SelectEntity);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.cloudtbox);
            this.Controls.Add(this.dataGridViewgeo);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CGeorefForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Georeferenziazione Nuvola Punti";
            this.FormClosed += new FormClosedEventHandler(this.CGeorefForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewgeo)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
