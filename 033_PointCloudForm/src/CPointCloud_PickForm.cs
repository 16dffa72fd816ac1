/*
 * Lets the user pick a scan file, choose how picked points are placed in the drawing's reference
 * frame, turn the scan into a bitmap, and then click on that bitmap to create points, vertices or
 * 3D polylines through CSetter. buttonselfile_Click fills the path and format fields. The geo-file
 * handler and buttonCreateBmp_Click read header data for those fields, and buttonCreateBmp_Click
 * also loads the image. Each left click turns a pixel into file indices and sends them to
 * AddEnt2CadMgd in the mode chosen by the radio buttons. The _inEditpoly flag ties the click,
 * close-polyline and exit handlers together, so an open polyline is always ended before another
 * kind of entity or the form's close.
 */
using Dizfs_namespaceMgd;
using PointCloudSetter;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PointCloudForm
{
  public class CPointCloud_PickForm : Form
  {
    private System.ComponentModel.IContainer components;
    private Button buttonselfile;
    private TextBox textBoxptfile;
    private Label labelSelectfile;
    private RadioButton radioBut_matrixfile;
    private RadioButton radioBut_selpc;
    private TextBox textBoxgeofile;
    private GroupBox groupBoxmatrix;
    /// <summary>
    /// Single CSetter built in the constructor; every entity creation, matrix build, distance and
    /// cloud selection goes through it.
    /// </summary>
    private PointCloudSetter.CSetter _entitySetter;
    private RadioButton radioButPoint;
    private RadioButton radioButLine;
    private Button buttonexit;
    private Button button_SelectEntity;
    /// <summary>
    /// Folder of the last chosen file, without a trailing backslash; it seeds the geo-file dialog's
    /// start folder.
    /// </summary>
    private string _lastOpenFilePath = "";
    private TextBox cloudtbox;
    private TabPage tabPage1;
    private TabPage tabPage2;
    private UserControlImg userControlImg1;
    private Button buttonCreateBmp;
    private Label label1;
    private TextBox textBoxprysmelev;
    private Label labelzoom;
    private NumericUpDown numericUpDown1;
    private Button buttonhelp;
    private RadioButton radioButvertex;
    private Button buttonclosepoly;
    private Button but_selgeofile;
    private string _modelName;
    private TextBox textBox_ximg;
    private TextBox textBox_yimg;
    private Label label_pix;
    private Label label_line;
    private Label label_xyz;
    private TextBox textBox_xyz;
    /// <summary>
    /// Laser and target coordinates read from the geo file, with both laser Z values lowered by the
    /// prism elevation, and handed to CGeorefForm and CreateRoTransMatrixMgd.
    /// </summary>
    private GeoParam _param = new GeoParam();
    /// <summary>
    /// Set only when the scan is zfs, by buttonCreateBmp_Click or the geo-file handler;
    /// pixel-to-file conversion for zfs clicks relies on it.
    /// </summary>
    private IDizf _idizf;
    private Quatania.CDTranslatorMgd.IDizionarioMgd _diz;
    /// <summary>
    /// Command sent for a click in point or vertex mode; the point and vertex radio handlers set
    /// it.
    /// </summary>
    private CmdType _entType;
    /// <summary>
    /// Recomputed by GetRototranslationMatrix each time an image is created, then passed with every
    /// AddEnt2CadMgd call.
    /// </summary>
    private ApplyRoTraMatrix _applymatrix;
    /// <summary>
    /// Scan folder with a trailing backslash, so _pathname + _fileName + ".bmp" forms the bitmap
    /// path.
    /// </summary>
    private string _pathname = "";
    private string _fullpathname = "";
    /// <summary>
    /// Scan file name without folder or extension; it names the bitmap built next to the scan.
    /// </summary>
    private string _fileName = "";
    private Button but_erasedraw;
    /// <summary>
    /// False until the first picked point, which becomes the start for the next distance.
    /// </summary>
    private bool _ini_valid;
    private double[] _target_lasercenter = new double[3];
    private double[] _ini_dist_pt = new double[3];
    private FormatType _format_type;
    /// <summary>
    /// Column count read from an fls header in buttonCreateBmp_Click; only fls pixel conversion
    /// uses it.
    /// </summary>
    private int _faro_image_width;
    /// <summary>
    /// True between the first click of a polyline and its close; while set, later line clicks add
    /// vertices instead of starting a new polyline.
    /// </summary>
    private bool _inEditpoly;
    public TabControl tabControl1;
    private TextBox textBox_dist;
    private Label label_dist;

    public CPointCloud_PickForm()
    {
      _diz = Quatania.CDTranslatorMgd.IDizionarioFactoryMgd.getFactory().
                    getDizionario("PointCloudInterface.dll");

      // translate must run after InitializeComponent because it uses the designer texts as its
      // lookup keys.
      InitializeComponent();
      translate();
      // Geo-file controls start disabled and cloud selection starts enabled, matching the radio
      // button checked just below.
      radioBut_matrixfile.Checked = false;
      textBoxgeofile.Enabled = false;
      textBoxprysmelev.Enabled = false;
      but_selgeofile.Enabled = false;
      radioBut_selpc.Checked = true;
      cloudtbox.Enabled = true;
      button_SelectEntity.Enabled = true;

      radioButPoint.Checked = true;
      userControlImg1.DrawPoint = true;
      userControlImg1.Newline = false;
      buttonclosepoly.Enabled = false;
      buttonCreateBmp.Enabled = false;
      _entitySetter = new CSetter();
      userControlImg1.IsPickpoint = true;
      textBoxprysmelev.Text = Properties.Settings.Default.zf_prysmelev.ToString();
      // A non-empty name from the CAD side pre-fills the cloud box; an empty string leaves it
      // blank.
      string entname = _entitySetter.SelectUniqueEntityDataMgd();

      if (entname != "")
      {
        _modelName = entname;
        cloudtbox.Text = _modelName;
      }
    }

    /// <summary>
    /// Replaces each visible caption with the dictionary's translation of its current text, so
    /// calling it twice would look up already translated strings.
    /// </summary>
    private void translate()
    {
      this.Text = _diz.TrMsg(this.Text);

      but_erasedraw.Text = _diz.TrMsg(but_erasedraw.Text);
      buttonclosepoly.Text = _diz.TrMsg(buttonclosepoly.Text);
      buttonCreateBmp.Text = _diz.TrMsg(buttonCreateBmp.Text);
      buttonexit.Text = _diz.TrMsg(buttonexit.Text);
      groupBoxmatrix.Text = _diz.TrMsg(groupBoxmatrix.Text);
      label_line.Text = _diz.TrMsg(label_line.Text);
      label_pix.Text = _diz.TrMsg(label_pix.Text);
      label_xyz.Text = _diz.TrMsg(label_xyz.Text);
      label1.Text = _diz.TrMsg(label1.Text);
      labelSelectfile.Text = _diz.TrMsg(labelSelectfile.Text);
      labelzoom.Text = _diz.TrMsg(labelzoom.Text);
      radioBut_matrixfile.Text = _diz.TrMsg(radioBut_matrixfile.Text);
      radioBut_selpc.Text = _diz.TrMsg(radioBut_selpc.Text);
      radioButLine.Text = _diz.TrMsg(radioButLine.Text);
      radioButPoint.Text = _diz.TrMsg(radioButPoint.Text);
      radioButvertex.Text = _diz.TrMsg(radioButvertex.Text);
      tabPage1.Text = _diz.TrMsg(tabPage1.Text);
      tabPage2.Text = _diz.TrMsg(tabPage2.Text);
    }

    private void buttonselfile_Click(object sender, EventArgs e)
    {
      OpenFileDialog oFileDlg = new OpenFileDialog();

      oFileDlg.Filter = Util.Formatfilter;
      oFileDlg.CheckFileExists = true;
      oFileDlg.InitialDirectory = Properties.Settings.Default.last_folder;
      oFileDlg.FilterIndex = Properties.Settings.Default.pc_filetype;

      if (oFileDlg.ShowDialog() == DialogResult.OK)
      {
        string ext = "";

        // Sets _format_type from the chosen file; the geo-file handler and the click handler both
        // depend on it.
        Util.SelectFormat2(oFileDlg.FileName, ref ext, ref _format_type);

        _lastOpenFilePath = oFileDlg.FileName;

        // Splits the path. For "C:\data\scan.zfs", Substring gives "\scan.zfs", Remove gives
        // "scan.zfs", and the folder becomes "C:\data".
        _fileName = _lastOpenFilePath.Substring(_lastOpenFilePath.LastIndexOf('\\'));
        _fileName = _fileName.Remove(0, 1);  // solo nome file
        _lastOpenFilePath = _lastOpenFilePath.Remove(_lastOpenFilePath.LastIndexOf('\\'),
                                                                 _fileName.Length + 1);
        // Remembers folder and filter choice so the next dialog opens in the same place with the
        // same file type.
        Properties.Settings.Default.last_folder = _lastOpenFilePath;
        Properties.Settings.Default.pc_filetype = oFileDlg.FilterIndex;
        Properties.Settings.Default.Save();

        textBoxptfile.Text = oFileDlg.FileName;
        _fullpathname = oFileDlg.FileName;
        _pathname = _lastOpenFilePath;
        _pathname = _pathname + "\\";
        // Drops the dot and the next three characters, so "scan.zfs" becomes "scan"; this gives
        // the bare stem only for a three-letter extension.
        _fileName = _fileName.Remove(_fileName.LastIndexOf('.'), 4);
        // Image creation becomes possible only once a scan file has been chosen.
        buttonCreateBmp.Enabled = true;
      }
    }

    private void buttonexit_Click(object sender, EventArgs e)
    {
      // Ends an open polyline in the drawing before closing; the 10,10 indices and the zero array
      // match what buttonclosepoly_Click sends for the same close command.
      if (_inEditpoly)
      {
        _inEditpoly = false;
        int j = 0;
        int ist_lext = 0;
        double[] fit_zfpt = new double[3];
        _entitySetter.AddEnt2CadMgd(10, 10, _fullpathname,
          (int)CmdType.close_Poly3D, (int)_applymatrix, j, ist_lext, fit_zfpt);
      }

      Close();
    }

    private void button_SelectEntity_Click(object sender, EventArgs e)
    {
      // The form is TopMost, so it is hidden while the user selects a cloud entity in the drawing
      // and shown again afterwards.
      this.Visible = false;

      string entname = _entitySetter.SelectEntityDataMgd();

      // An empty result, such as a cancelled selection, keeps the previous cloud name.
      if (entname != "")
      {
        _modelName = entname;
        cloudtbox.Text = _modelName;
      }

      this.Visible = true;
    }

    /// <summary>
    /// Reads laser and target positions from a text file and, when a target is present, opens
    /// CGeorefForm so the user can mark the target, then builds the roto-translation matrix. It
    /// uses _fullpathname and _format_type, so a scan file must be chosen first.
    /// </summary>
    private void but_selgeofile_Click(object sender, EventArgs e)
    {
      OpenFileDialog oFileDlg = new OpenFileDialog();

      oFileDlg.Filter = @"Binary Files (*.txt)|*.TXT|All files (*.*)|*.*";
      oFileDlg.CheckFileExists = true;
      oFileDlg.InitialDirectory = _lastOpenFilePath;

      if (oFileDlg.ShowDialog() == DialogResult.OK)
      {
        _lastOpenFilePath = oFileDlg.FileName;

        string file_name = _lastOpenFilePath.Substring(_lastOpenFilePath.LastIndexOf('\\'));
        file_name = file_name.Remove(0, 1);  // solo nome file
        _lastOpenFilePath = _lastOpenFilePath.Remove(_lastOpenFilePath.LastIndexOf('\\'),
                                                                 file_name.Length + 1);
        textBoxgeofile.Text = oFileDlg.FileName;
        string[] laser1 = { "", "", "" }, laser2 = { "", "", "" };
        string[] target = { "", "", "" };

        // When reading fails the arrays keep their empty strings, so the target check below skips
        // the whole matrix step.
        if (Util.ReadPointsFile(oFileDlg.FileName, ref laser1, ref laser2, ref target)) // lette in metri
        {
          double d;
          // An unparsable value leaves d at 0, so a bad coordinate silently becomes zero.
          double.TryParse(laser1[0], out d);
          _param.setLaser1X(d);
          double.TryParse(laser1[1], out d);
          _param.setLaser1Y(d);
          double.TryParse(laser1[2], out d);
          _param.setLaser1Z(d);

          double.TryParse(laser2[0], out d);
          _param.setLaser2X(d);
          double.TryParse(laser2[1], out d);
          _param.setLaser2Y(d);
          double.TryParse(laser2[2], out d);
          _param.setLaser2Z(d);

          double.TryParse(target[0], out d);
          _param.setTargetX(d);
          double.TryParse(target[1], out d);
          _param.setTargetY(d);
          double.TryParse(target[2], out d);
          _param.setTargetZ(d);

          double _prysmelev;
          // An empty or invalid elevation parses to 0 and leaves the laser heights unchanged; for
          // example laser Z 1.80 with elevation 0.25 becomes 1.55.
          double.TryParse(textBoxprysmelev.Text, out _prysmelev);
          Util.Prysmelev = _prysmelev;
          _param.setLaser1Z(_param.getLaser1Z() - Util.Prysmelev);
          _param.setLaser2Z(_param.getLaser2Z() - Util.Prysmelev);
        }
        if (target[0].Length > 0 && target[1].Length > 0 && target[2].Length > 0)
        {
          int rows = 0, columns = 0;
          double hor_fin = 0, ver_fov = 0, hor_ste = 0;
          double hor_ini = 0;
          // For zfs only width, height and start angle are read; hor_ini, hor_ste and ver_fov stay
          // 0.
          if (_format_type == FormatType.zfs)
          {
            IDizfFactoryMgd factory;
            factory = IDizfFactoryMgd.getFactory();
            _idizf = factory.getDizf();

            if (_idizf.GetGeneralData(_fullpathname) == 0)
            {
              MessageBox.Show("Error in reading " + _fullpathname);
              return;
            }
            columns = _idizf.GetImgWidth();
            rows = _idizf.GetImgHeight();
            hor_fin = _idizf.GetHorFromAngle();
          }
          else if (_format_type == FormatType.fls)
          {
            PCFormat_Management.FaroManagerMgd fm = new PCFormat_Management.FaroManagerMgd();
            string dataType = "GetRowNumColNum";
            int pt_number = 0;
            double[] data = new double[6];

            if (fm.GetGeneralData(dataType, _fullpathname, pt_number, data) == 0)
            {
              MessageBox.Show("Error in reading " + _fullpathname);
              return;
            }
            rows = (int)data[0];
            columns = (int)data[1];
            hor_fin = data[2];
            // One full turn spread over the columns: 8000 columns give a step of about 0.000785
            // rad.
            hor_ste = 2*Math.PI / columns;
            hor_ini = data[4];
            ver_fov = data[5];
            // data[5] divided by the row count, as an absolute value, becomes an angle per row.
            ver_fov = Math.Abs(ver_fov / rows);
          }
          else
          {
            MessageBox.Show("File format not managed in rototranslation: " + _fullpathname);
            return;
          }
          //rotolazione
          CGeorefForm cGeorefForm = new CGeorefForm();
          cGeorefForm._param = _param;
          cGeorefForm.Idizf = _idizf;
          cGeorefForm.Format_type = _format_type;
          cGeorefForm.FileName = _fileName;
          cGeorefForm.Pathname = Path.GetDirectoryName(_fullpathname);
          cGeorefForm.Fullpathname = _fullpathname;
          _target_lasercenter = new double[3];
          cGeorefForm.ApplyRotoTransla(hor_fin, hor_ini, hor_ste, ver_fov, columns, rows, _target_lasercenter);
          // A cancelled picture leaves the target at zero: no matrix is made from it.
          if (_target_lasercenter[0] == 0 && _target_lasercenter[1] == 0 && _target_lasercenter[2] == 0)
            return;
          // The matrix is built from the start angle, both laser positions, the target and the
          // picked target position; the two zero arguments are passed as they stand.
          _entitySetter.CreateRoTransMatrixMgd(hor_fin, _param.getLaser1(),
                                               _param.getLaser2(), 0, 0,
                                               _param.getTarget(), _target_lasercenter);
        }
      }
    }

    /// <summary>
    /// Chooses the matrix mode from the checked radio button: a filled geo-file box gives
    /// useStaPoints, a filled cloud box gives usePointcloud, and an empty box gives noMatrix.
    /// </summary>
    private void GetRototranslationMatrix()
    {
      if (radioBut_matrixfile.Checked)
      {
        if (textBoxgeofile.Text.Length > 0)
        {
          _applymatrix = ApplyRoTraMatrix.useStaPoints;
        }
        else
        {
          _applymatrix = ApplyRoTraMatrix.noMatrix;
        }
      }
      else
      {
        if (cloudtbox.Text.Length > 0)
        {
          _applymatrix = ApplyRoTraMatrix.usePointcloud;
        }
        else
        {
          _applymatrix = ApplyRoTraMatrix.noMatrix;
        }
      }
    }

    /// <summary>
    /// Loads the header data that pixel conversion needs, then shows the scan bitmap on the image
    /// tab. An existing bitmap next to the scan is reused, and getImage runs only when that file is
    /// absent.
    /// </summary>
    private void buttonCreateBmp_Click(object sender, EventArgs e)
    {
      if (textBoxptfile.Text.Length > 0)
      {
        GetRototranslationMatrix();
        //direttamente dal file zfs o calcolato
        string ext = "";
        // The format is detected again from _fullpathname, so a changed file is handled even if
        // _format_type came from an earlier choice.
        if (Util.SelectFormat2(_fullpathname, ref ext, ref _format_type))
        {
          if (_format_type == FormatType.zfs)
          {
            IDizfFactoryMgd factory;

            factory = IDizfFactoryMgd.getFactory();
            _idizf = factory.getDizf();

            if (_idizf.GetGeneralData(_fullpathname) == 0)
            {
              MessageBox.Show("Error in reading " + _fullpathname);
              return;
            }
          }
          else if (_format_type == FormatType.fls)
          {
            PCFormat_Management.FaroManagerMgd fm = new PCFormat_Management.FaroManagerMgd();
            string dataType = "GetRowNumColNum";
            int pt_number = 0;
            double[] data = new double[6];

            if (fm.GetGeneralData(dataType, _fullpathname, pt_number, data) == 0)
            {
              MessageBox.Show("Error in reading " + _fullpathname);
              return;
            }
            _faro_image_width = (int)data[1];
          }
        }
        else
        {
          MessageBox.Show("File format not managed in rototranslation: " + _fullpathname);
          return;
        }
        if (textBoxprysmelev.Text.Length > 0)
        {
          double _prysmelev = 0;
          // The elevation is stored only when the box has text; an invalid value is stored as 0.
          double.TryParse(textBoxprysmelev.Text.ToString(), out _prysmelev);
          Properties.Settings.Default.zf_prysmelev = _prysmelev;
        }

        string nomefilebmp = _fileName + ".bmp";
        UserControlJoinB userControlJoinB = new UserControlJoinB(_format_type);
        // res stays true when the bitmap already exists, so the reuse path goes straight to
        // loading it.
        bool res = true;
        if (!File.Exists(_pathname + nomefilebmp))
        {
          string message_image = "";
          res = userControlJoinB.getImage(_pathname + _fileName, _fileName, ref message_image, _format_type);
        }
        if (res)
        {
          // The previous bitmap is disposed before the new one is assigned, so repeated image
          // creation does not keep old bitmaps alive.
          if (userControlImg1.Zfbmp != null)
          {
            userControlImg1.Zfbmp.Dispose();
            userControlImg1.Zfbmp = null;
          }
          Bitmap image = null;
          userControlJoinB.assignImage(ref image, _pathname + nomefilebmp);
          userControlImg1.Zfbmp = image;

          // Index 1 is the image tab, so the user lands where clicks are handled.
          tabControl1.SelectTab(1);
        }
      }
      else
      {
        MessageBox.Show(_diz.TrMsg("Selezionare il file zfs nel controllo File zfs."));
      }
    }

    private void buttonhelp_Click(object sender, EventArgs e)
    {
      string helppath = Path.GetDirectoryName((System.Reflection.Assembly.GetExecutingAssembly().Location));
      helppath += "\\Help\\CDHelp.chm";
      // The help file is looked up in a Help folder beside this assembly, and the topic name is
      // passed through the dictionary.
      Help.ShowHelp(this, helppath, _diz.TrMsg("Disegno_Entit_da_Immagine_Nuvola_cd_zfpic_.htm"));
    }

    private void numericUpDown1_ValueChanged(object sender, EventArgs e)
    {
      userControlImg1.ScalaDisegno = (float)numericUpDown1.Value;
    }

    private void userControlImg1_EventLeftButtonClick(object sender, MyEventArgs args)
    {
      // Clicks before an image is loaded are ignored, since neither the header data nor the format
      // would be set.
      if (userControlImg1.Zfbmp == null)
        return;

      int j = 0;
      int is_lext = 0;
      int pointoff = 0;
      // Converts the clicked pixel into the file indices is_lext and pointoff that AddEnt2CadMgd
      // uses to find the scan point.
      Util.FromImg2FileTbl(_format_type, args.XPos, args.YPos, _faro_image_width, ref is_lext, ref pointoff, _idizf);

      int secondCornerindex = 0;
      int secondCornerpntoff = 0;
      double[] hit = new double[3];
      if (radioButPoint.Checked || radioButvertex.Checked)
      {
        // Picking a point while a polyline is open first closes that polyline, so the two commands
        // never interleave.
        if (_inEditpoly)
        {
          _inEditpoly = false;
          j = _entitySetter.AddEnt2CadMgd(10, 10, _fullpathname,
                                (int)CmdType.close_Poly3D, (int)_applymatrix, secondCornerindex, secondCornerpntoff, hit);
        }
        userControlImg1.DrawPoint = true;

        j = _entitySetter.AddEnt2CadMgd(is_lext, pointoff, _fullpathname,
                                (int)_entType, (int)_applymatrix, secondCornerindex, secondCornerpntoff, hit);
        textBox_xyz.Text = hit[0].ToString("N3") + "  " + hit[1].ToString("N3") + "  " + hit[2].ToString("N3");
        ComputeDist(hit);

      }
      else if (radioButLine.Checked)
      {
        userControlImg1.DrawPoint = false;
        // The first line click opens a polyline with enter_Poly3D; each later click adds a vertex
        // with newpt_Poly3D until it is closed.
        if (!_inEditpoly)
        {
          _inEditpoly = true;
          j = _entitySetter.AddEnt2CadMgd(is_lext, pointoff, _fullpathname,
                                          (int)CmdType.enter_Poly3D, (int)_applymatrix, secondCornerindex, secondCornerpntoff, hit);
        }
        else
        {
          j = _entitySetter.AddEnt2CadMgd(is_lext, pointoff, _fullpathname,
                                (int)CmdType.newpt_Poly3D, (int)_applymatrix, secondCornerindex, secondCornerpntoff, hit);
        }
        textBox_xyz.Text = hit[0].ToString("N3") + "  " + hit[1].ToString("N3") + "  " + hit[2].ToString("N3");
        ComputeDist(hit);
      }
      // A zero return from the last AddEnt2CadMgd call turns off drawing of the entity on the
      // image.
      if (j == 0)
        userControlImg1.DrawEnt = false;
      else
        userControlImg1.DrawEnt = true;
    }

    /// <summary>
    /// Shows the distance between consecutive picks: after picks A, B and C the box shows |AB| and
    /// then |BC|. The first pick only stores its point, and each pick becomes the start of the next
    /// distance. It keeps a reference to the caller's array, which works because each click
    /// allocates a new hit.
    /// </summary>
    private void ComputeDist(double[] zfpt)
    {
      if (!_ini_valid)
      {
        _ini_dist_pt = zfpt;
        _ini_valid = true;
      }
      else
      {
        double dist = 0;
        _entitySetter.GetDistance3D_mgd(_ini_dist_pt, zfpt, ref dist);
        _ini_dist_pt = zfpt;
        textBox_dist.Text = dist.ToString("N3");
      }
    }

    private void radioButPoint_CheckedChanged(object sender, EventArgs e)
    {
      if (radioButPoint.Checked)
      {
        userControlImg1.DrawPoint = true;
        buttonclosepoly.Enabled = false;
        _entType = CmdType.addpt;
      }
      else
      {
        userControlImg1.DrawPoint = false;
      }
    }

    private void radioButLine_CheckedChanged(object sender, EventArgs e)
    {
      if (radioButLine.Checked)
      {
        // Newline tells the image control that the next click begins a new line, and the close
        // button is enabled only in this mode.
        userControlImg1.Newline = true;
        userControlImg1.DrawPoint = false;
       buttonclosepoly.Enabled = true ;
       _entType = CmdType.newPoly3D;
      }
      else
      {
        buttonclosepoly.Enabled = false;
        userControlImg1.Newline = false;
      }
    }

    private void radioButvertex_CheckedChanged(object sender, EventArgs e)
    {
      if (radioButvertex.Checked)
      {
        userControlImg1.DrawPoint = true;
        userControlImg1.Newline = false;
        buttonclosepoly.Enabled = false;
        _entType = CmdType.entVertex;
      }
    }

    /// <summary>
    /// The geo-file box, its button and the prism elevation are editable only when the geo-file
    /// reference is chosen.
    /// </summary>
    private void radioBut_matrixfile_CheckedChanged(object sender, EventArgs e)
    {
      if (radioBut_matrixfile.Checked)
      {
        textBoxgeofile.Enabled = true;
        textBoxprysmelev.Enabled = true;
        but_selgeofile.Enabled = true;
      }
      else
      {
        textBoxgeofile.Enabled = false;
        textBoxprysmelev.Enabled = false;
        but_selgeofile.Enabled = false;
      }
    }

    private void radioBut_selpc_CheckedChanged(object sender, EventArgs e)
    {
      if (radioBut_selpc.Checked)
      {
        cloudtbox.Enabled = true;
        button_SelectEntity.Enabled = true;
      }
      else
      {
        cloudtbox.Enabled = false;
        button_SelectEntity.Enabled = false;
        but_selgeofile.Enabled = false;
      }
    }

    /// <summary>
    /// Ends the open polyline with the same arguments as the exit handler, then sets Newline so the
    /// next line click draws a separate line on the image.
    /// </summary>
    private void buttonclosepoly_Click(object sender, EventArgs e)
    {
      if (_inEditpoly)
      {
        _inEditpoly = false;
        int j = 0;
        int is_lext = 0;
        double[] fit_zfpt = new double[3];
        _entitySetter.AddEnt2CadMgd(10, 10, _fullpathname,
          (int)CmdType.close_Poly3D, (int)_applymatrix, j, is_lext, fit_zfpt);

        userControlImg1.Newline = true;
      }
    }

    private void userControlImg1_EventMouseMove(object sender, MyEventArgs args)
    {
      textBox_ximg.Text = args.XPos.ToString();
      textBox_yimg.Text = args.YPos.ToString();
    }

    private void but_erasedraw_Click(object sender, EventArgs e)
    {
      userControlImg1.DeleteDraw = true;
    }

    /// <summary>
    /// Steps the zoom by the control's Increment of 0.1 for each wheel event, up or down by the
    /// sign of ImgScale. The bound checks keep the Value setter, which throws outside
    /// Minimum..Maximum (0.1 to 10), in range.
    /// </summary>
    private void userControlImg1_EventMouseImgWheel(object sender, MyEventArgs args)
    {
      if (args.ImgScale != 0)
      {
        if (args.ImgScale > 0)
        {
          if (numericUpDown1.Value < numericUpDown1.Maximum)
          {
            numericUpDown1.Value = numericUpDown1.Value + numericUpDown1.Increment;
            userControlImg1.ScalaDisegno = (float)numericUpDown1.Value;
          }
        }
        else
        {
          if (numericUpDown1.Value > numericUpDown1.Minimum)
          {
            numericUpDown1.Value = numericUpDown1.Value - numericUpDown1.Increment;
            userControlImg1.ScalaDisegno = (float)numericUpDown1.Value;
          }
        }

      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and places the controls, then wires the click, check-change, value-change and image
    /// mouse events to the handlers above. The image control's point list comes from the form's
    /// resources.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CPointCloud_PickForm));
      this.buttonselfile = new System.Windows.Forms.Button();
      this.textBoxptfile = new System.Windows.Forms.TextBox();
      this.labelSelectfile = new System.Windows.Forms.Label();
      this.radioBut_matrixfile = new System.Windows.Forms.RadioButton();
      this.radioBut_selpc = new System.Windows.Forms.RadioButton();
      this.textBoxgeofile = new System.Windows.Forms.TextBox();
      this.groupBoxmatrix = new System.Windows.Forms.GroupBox();
      this.but_selgeofile = new System.Windows.Forms.Button();
      this.textBoxprysmelev = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.cloudtbox = new System.Windows.Forms.TextBox();
      this.button_SelectEntity = new System.Windows.Forms.Button();
      this.radioButPoint = new System.Windows.Forms.RadioButton();
      this.radioButLine = new System.Windows.Forms.RadioButton();
      this.buttonexit = new System.Windows.Forms.Button();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.buttonCreateBmp = new System.Windows.Forms.Button();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.userControlImg1 = new UserControlImg();
      this.labelzoom = new System.Windows.Forms.Label();
      this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
      this.buttonhelp = new System.Windows.Forms.Button();
      this.radioButvertex = new System.Windows.Forms.RadioButton();
      this.buttonclosepoly = new System.Windows.Forms.Button();
      this.textBox_ximg = new System.Windows.Forms.TextBox();
      this.textBox_yimg = new System.Windows.Forms.TextBox();
      this.label_pix = new System.Windows.Forms.Label();
      this.label_line = new System.Windows.Forms.Label();
      this.label_xyz = new System.Windows.Forms.Label();
      this.textBox_xyz = new System.Windows.Forms.TextBox();
      this.but_erasedraw = new System.Windows.Forms.Button();
      this.textBox_dist = new System.Windows.Forms.TextBox();
      this.label_dist = new System.Windows.Forms.Label();
      this.groupBoxmatrix.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.tabPage1.SuspendLayout();
      this.tabPage2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
      this.SuspendLayout();
      // 
      // buttonselfile
      // 
      this.buttonselfile.Location = new System.Drawing.Point(447, 22);
      this.buttonselfile.Name = "buttonselfile";
      this.buttonselfile.Size = new System.Drawing.Size(49, 21);
      this.buttonselfile.TabIndex = 11;
      this.buttonselfile.Text = "...";
      this.buttonselfile.UseVisualStyleBackColor = true;
      this.buttonselfile.Click += new System.EventHandler(this.buttonselfile_Click);
      // 
      // textBoxptfile
      // 
      this.textBoxptfile.Location = new System.Drawing.Point(121, 23);
      this.textBoxptfile.Name = "textBoxptfile";
      this.textBoxptfile.Size = new System.Drawing.Size(320, 20);
      this.textBoxptfile.TabIndex = 10;
      // 
      // labelSelectfile
      // 
      this.labelSelectfile.AutoSize = true;
      this.labelSelectfile.Location = new System.Drawing.Point(26, 26);
      this.labelSelectfile.Name = "labelSelectfile";
      this.labelSelectfile.Size = new System.Drawing.Size(83, 13);
      this.labelSelectfile.TabIndex = 9;
      this.labelSelectfile.Text = "File della nuvola";
      // 
      // radioBut_matrixfile
      // 
      this.radioBut_matrixfile.AutoSize = true;
      this.radioBut_matrixfile.Location = new System.Drawing.Point(5, 72);
      this.radioBut_matrixfile.Name = "radioBut_matrixfile";
      this.radioBut_matrixfile.Size = new System.Drawing.Size(88, 17);
      this.radioBut_matrixfile.TabIndex = 12;
      this.radioBut_matrixfile.TabStop = true;
      this.radioBut_matrixfile.Text = "File punti geo";
      this.radioBut_matrixfile.UseVisualStyleBackColor = true;
      this.radioBut_matrixfile.CheckedChanged += new System.EventHandler(this.radioBut_matrixfile_CheckedChanged);
      // 
      // radioBut_selpc
      // 
      this.radioBut_selpc.AutoSize = true;
      this.radioBut_selpc.Location = new System.Drawing.Point(5, 29);
      this.radioBut_selpc.Name = "radioBut_selpc";
      this.radioBut_selpc.Size = new System.Drawing.Size(78, 17);
      this.radioBut_selpc.TabIndex = 13;
      this.radioBut_selpc.TabStop = true;
      this.radioBut_selpc.Text = "Sel. nuvola";
      this.radioBut_selpc.UseVisualStyleBackColor = true;
      this.radioBut_selpc.CheckedChanged += new System.EventHandler(this.radioBut_selpc_CheckedChanged);
      // 
      // textBoxgeofile
      // 
      this.textBoxgeofile.Location = new System.Drawing.Point(103, 70);
      this.textBoxgeofile.Name = "textBoxgeofile";
      this.textBoxgeofile.Size = new System.Drawing.Size(270, 20);
      this.textBoxgeofile.TabIndex = 14;
      // 
      // groupBoxmatrix
      // 
      this.groupBoxmatrix.Controls.Add(this.but_selgeofile);
      this.groupBoxmatrix.Controls.Add(this.textBoxprysmelev);
      this.groupBoxmatrix.Controls.Add(this.label1);
      this.groupBoxmatrix.Controls.Add(this.cloudtbox);
      this.groupBoxmatrix.Controls.Add(this.button_SelectEntity);
      this.groupBoxmatrix.Controls.Add(this.textBoxgeofile);
      this.groupBoxmatrix.Controls.Add(this.radioBut_selpc);
      this.groupBoxmatrix.Controls.Add(this.radioBut_matrixfile);
      this.groupBoxmatrix.Location = new System.Drawing.Point(29, 60);
      this.groupBoxmatrix.Name = "groupBoxmatrix";
      this.groupBoxmatrix.Size = new System.Drawing.Size(464, 127);
      this.groupBoxmatrix.TabIndex = 16;
      this.groupBoxmatrix.TabStop = false;
      this.groupBoxmatrix.Text = "Sist. di riferimento";
      // 
      // but_selgeofile
      // 
      this.but_selgeofile.Location = new System.Drawing.Point(379, 68);
      this.but_selgeofile.Name = "but_selgeofile";
      this.but_selgeofile.Size = new System.Drawing.Size(49, 23);
      this.but_selgeofile.TabIndex = 22;
      this.but_selgeofile.Text = "...";
      this.but_selgeofile.UseVisualStyleBackColor = true;
      this.but_selgeofile.Click += new System.EventHandler(this.but_selgeofile_Click);
      // 
      // textBoxprysmelev
      // 
      this.textBoxprysmelev.Location = new System.Drawing.Point(164, 99);
      this.textBoxprysmelev.Name = "textBoxprysmelev";
      this.textBoxprysmelev.Size = new System.Drawing.Size(158, 20);
      this.textBoxprysmelev.TabIndex = 19;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(102, 102);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(56, 13);
      this.label1.TabIndex = 18;
      this.label1.Text = "Diff. quota";
      // 
      // cloudtbox
      // 
      this.cloudtbox.Location = new System.Drawing.Point(103, 28);
      this.cloudtbox.Name = "cloudtbox";
      this.cloudtbox.Size = new System.Drawing.Size(270, 20);
      this.cloudtbox.TabIndex = 17;
      // 
      // button_SelectEntity
      // 
      this.button_SelectEntity.Image = ((System.Drawing.Image)(resources.GetObject("button_SelectEntity.Image")));
      this.button_SelectEntity.Location = new System.Drawing.Point(379, 27);
      this.button_SelectEntity.Name = "button_SelectEntity";
      this.button_SelectEntity.Size = new System.Drawing.Size(49, 23);
      this.button_SelectEntity.TabIndex = 16;
      this.button_SelectEntity.UseVisualStyleBackColor = true;
      this.button_SelectEntity.Click += new System.EventHandler(this.button_SelectEntity_Click);
      // 
      // radioButPoint
      // 
      this.radioButPoint.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.radioButPoint.AutoSize = true;
      this.radioButPoint.Checked = true;
      this.radioButPoint.Location = new System.Drawing.Point(492, 487);
      this.radioButPoint.Name = "radioButPoint";
      this.radioButPoint.Size = new System.Drawing.Size(49, 17);
      this.radioButPoint.TabIndex = 17;
      this.radioButPoint.TabStop = true;
      this.radioButPoint.Text = "Punti";
      this.radioButPoint.UseVisualStyleBackColor = true;
      this.radioButPoint.CheckedChanged += new System.EventHandler(this.radioButPoint_CheckedChanged);
      // 
      // radioButLine
      // 
      this.radioButLine.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.radioButLine.AutoSize = true;
      this.radioButLine.Location = new System.Drawing.Point(491, 518);
      this.radioButLine.Name = "radioButLine";
      this.radioButLine.Size = new System.Drawing.Size(81, 17);
      this.radioButLine.TabIndex = 18;
      this.radioButLine.Text = "3D Polilinea";
      this.radioButLine.UseVisualStyleBackColor = true;
      this.radioButLine.CheckedChanged += new System.EventHandler(this.radioButLine_CheckedChanged);
      // 
      // buttonexit
      // 
      this.buttonexit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.buttonexit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonexit.Location = new System.Drawing.Point(721, 512);
      this.buttonexit.Name = "buttonexit";
      this.buttonexit.Size = new System.Drawing.Size(72, 21);
      this.buttonexit.TabIndex = 21;
      this.buttonexit.Text = "Esci";
      this.buttonexit.UseVisualStyleBackColor = true;
      this.buttonexit.Click += new System.EventHandler(this.buttonexit_Click);
      // 
      // tabControl1
      // 
      this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tabControl1.Controls.Add(this.tabPage1);
      this.tabControl1.Controls.Add(this.tabPage2);
      this.tabControl1.Location = new System.Drawing.Point(18, 23);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(779, 453);
      this.tabControl1.TabIndex = 22;
      // 
      // tabPage1
      // 
      this.tabPage1.Controls.Add(this.buttonCreateBmp);
      this.tabPage1.Controls.Add(this.textBoxptfile);
      this.tabPage1.Controls.Add(this.labelSelectfile);
      this.tabPage1.Controls.Add(this.buttonselfile);
      this.tabPage1.Controls.Add(this.groupBoxmatrix);
      this.tabPage1.Location = new System.Drawing.Point(4, 22);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage1.Size = new System.Drawing.Size(771, 427);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = "Impostazioni";
      this.tabPage1.UseVisualStyleBackColor = true;
      // 
      // buttonCreateBmp
      // 
      this.buttonCreateBmp.Location = new System.Drawing.Point(29, 226);
      this.buttonCreateBmp.Name = "buttonCreateBmp";
      this.buttonCreateBmp.Size = new System.Drawing.Size(135, 24);
      this.buttonCreateBmp.TabIndex = 21;
      this.buttonCreateBmp.Text = "Crea Immagine";
      this.buttonCreateBmp.UseVisualStyleBackColor = true;
      this.buttonCreateBmp.Click += new System.EventHandler(this.buttonCreateBmp_Click);
      // 
      // tabPage2
      // 
      this.tabPage2.Controls.Add(this.userControlImg1);
      this.tabPage2.Location = new System.Drawing.Point(4, 22);
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage2.Size = new System.Drawing.Size(771, 427);
      this.tabPage2.TabIndex = 1;
      this.tabPage2.Text = "Immagine";
      this.tabPage2.UseVisualStyleBackColor = true;
      // 
      // userControlImg1
      // 
      this.userControlImg1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.userControlImg1.AutoScroll = true;
      this.userControlImg1.AutoScrollMinSize = new System.Drawing.Size(100, 100);
      this.userControlImg1.AutoSize = true;
      this.userControlImg1.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
      this.userControlImg1.BackColor = System.Drawing.SystemColors.Control;
      this.userControlImg1.DeleteDraw = false;
      this.userControlImg1.DrawPoint = false;
      this.userControlImg1.IsPickpoint = false;
      this.userControlImg1.Location = new System.Drawing.Point(6, 6);
      this.userControlImg1.Name = "userControlImg1";
      this.userControlImg1.Newline = true;
      this.userControlImg1.Pts = ((System.Collections.Generic.List<System.Drawing.Point>)(resources.GetObject("userControlImg1.Pts")));
      this.userControlImg1.ScalaDisegno = 1F;
      this.userControlImg1.Size = new System.Drawing.Size(759, 411);
      this.userControlImg1.TabIndex = 0;
      this.userControlImg1.XOriginImg = 0F;
      this.userControlImg1.XTarget = -1;
      this.userControlImg1.YOriginImg = 0F;
      this.userControlImg1.YTarget = -1;
      this.userControlImg1.Zfbmp = null;
      this.userControlImg1.EventLeftButtonClick += new UserControlImg.LeftButtonClick(this.userControlImg1_EventLeftButtonClick);
      this.userControlImg1.EventMouseMove += new UserControlImg.MouseMoveimg(this.userControlImg1_EventMouseMove);
      this.userControlImg1.EventMouseImgWheel += new UserControlImg.MouseImgWheel(this.userControlImg1_EventMouseImgWheel);
      // 
      // labelzoom
      // 
      this.labelzoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.labelzoom.AutoSize = true;
      this.labelzoom.Location = new System.Drawing.Point(19, 505);
      this.labelzoom.Name = "labelzoom";
      this.labelzoom.Size = new System.Drawing.Size(34, 13);
      this.labelzoom.TabIndex = 24;
      this.labelzoom.Text = "Zoom";
      // 
      // numericUpDown1
      // 
      this.numericUpDown1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.numericUpDown1.DecimalPlaces = 1;
      this.numericUpDown1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      this.numericUpDown1.Location = new System.Drawing.Point(57, 502);
      this.numericUpDown1.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
      this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      this.numericUpDown1.Name = "numericUpDown1";
      this.numericUpDown1.Size = new System.Drawing.Size(55, 20);
      this.numericUpDown1.TabIndex = 23;
      this.numericUpDown1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
      // 
      // buttonhelp
      // 
      this.buttonhelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonhelp.Location = new System.Drawing.Point(721, 486);
      this.buttonhelp.Name = "buttonhelp";
      this.buttonhelp.Size = new System.Drawing.Size(72, 21);
      this.buttonhelp.TabIndex = 25;
      this.buttonhelp.Text = "?";
      this.buttonhelp.UseVisualStyleBackColor = true;
      this.buttonhelp.Click += new System.EventHandler(this.buttonhelp_Click);
      // 
      // radioButvertex
      // 
      this.radioButvertex.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.radioButvertex.AutoSize = true;
      this.radioButvertex.Location = new System.Drawing.Point(353, 487);
      this.radioButvertex.Name = "radioButvertex";
      this.radioButvertex.Size = new System.Drawing.Size(134, 17);
      this.radioButvertex.TabIndex = 26;
      this.radioButvertex.Text = "Continua da Autocad...";
      this.radioButvertex.UseVisualStyleBackColor = true;
      this.radioButvertex.CheckedChanged += new System.EventHandler(this.radioButvertex_CheckedChanged);
      // 
      // buttonclosepoly
      // 
      this.buttonclosepoly.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.buttonclosepoly.Location = new System.Drawing.Point(576, 514);
      this.buttonclosepoly.Name = "buttonclosepoly";
      this.buttonclosepoly.Size = new System.Drawing.Size(101, 23);
      this.buttonclosepoly.TabIndex = 27;
      this.buttonclosepoly.Text = "Termina polilinea";
      this.buttonclosepoly.UseVisualStyleBackColor = true;
      this.buttonclosepoly.Click += new System.EventHandler(this.buttonclosepoly_Click);
      // 
      // textBox_ximg
      // 
      this.textBox_ximg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.textBox_ximg.Location = new System.Drawing.Point(158, 487);
      this.textBox_ximg.Name = "textBox_ximg";
      this.textBox_ximg.ReadOnly = true;
      this.textBox_ximg.Size = new System.Drawing.Size(65, 20);
      this.textBox_ximg.TabIndex = 28;
      // 
      // textBox_yimg
      // 
      this.textBox_yimg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.textBox_yimg.Location = new System.Drawing.Point(261, 487);
      this.textBox_yimg.Name = "textBox_yimg";
      this.textBox_yimg.ReadOnly = true;
      this.textBox_yimg.Size = new System.Drawing.Size(65, 20);
      this.textBox_yimg.TabIndex = 29;
      // 
      // label_pix
      // 
      this.label_pix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.label_pix.AutoSize = true;
      this.label_pix.Location = new System.Drawing.Point(131, 490);
      this.label_pix.Name = "label_pix";
      this.label_pix.Size = new System.Drawing.Size(22, 13);
      this.label_pix.TabIndex = 30;
      this.label_pix.Text = "Col";
      // 
      // label_line
      // 
      this.label_line.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.label_line.AutoSize = true;
      this.label_line.Location = new System.Drawing.Point(230, 490);
      this.label_line.Name = "label_line";
      this.label_line.Size = new System.Drawing.Size(29, 13);
      this.label_line.TabIndex = 31;
      this.label_line.Text = "Riga";
      // 
      // label_xyz
      // 
      this.label_xyz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.label_xyz.AutoSize = true;
      this.label_xyz.Location = new System.Drawing.Point(118, 519);
      this.label_xyz.Name = "label_xyz";
      this.label_xyz.Size = new System.Drawing.Size(39, 13);
      this.label_xyz.TabIndex = 32;
      this.label_xyz.Text = "xyz [m]";
      // 
      // textBox_xyz
      // 
      this.textBox_xyz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.textBox_xyz.Location = new System.Drawing.Point(161, 513);
      this.textBox_xyz.Name = "textBox_xyz";
      this.textBox_xyz.ReadOnly = true;
      this.textBox_xyz.Size = new System.Drawing.Size(155, 20);
      this.textBox_xyz.TabIndex = 33;
      // 
      // but_erasedraw
      // 
      this.but_erasedraw.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.but_erasedraw.Location = new System.Drawing.Point(576, 487);
      this.but_erasedraw.Name = "but_erasedraw";
      this.but_erasedraw.Size = new System.Drawing.Size(129, 23);
      this.but_erasedraw.TabIndex = 34;
      this.but_erasedraw.Text = "Cancella entita su vista";
      this.but_erasedraw.UseVisualStyleBackColor = true;
      this.but_erasedraw.Click += new System.EventHandler(this.but_erasedraw_Click);
      // 
      // textBox_dist
      // 
      this.textBox_dist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.textBox_dist.Location = new System.Drawing.Point(387, 515);
      this.textBox_dist.Name = "textBox_dist";
      this.textBox_dist.ReadOnly = true;
      this.textBox_dist.Size = new System.Drawing.Size(89, 20);
      this.textBox_dist.TabIndex = 35;
      // 
      // label_dist
      // 
      this.label_dist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.label_dist.AutoSize = true;
      this.label_dist.Location = new System.Drawing.Point(342, 518);
      this.label_dist.Name = "label_dist";
      this.label_dist.Size = new System.Drawing.Size(42, 13);
      this.label_dist.TabIndex = 36;
      this.label_dist.Text = "Dist.[m]";
      // 
      // CPointCloud_PickForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonexit;
      this.ClientSize = new System.Drawing.Size(828, 546);
      this.Controls.Add(this.label_dist);
      this.Controls.Add(this.textBox_dist);
      this.Controls.Add(this.but_erasedraw);
      this.Controls.Add(this.textBox_xyz);
      this.Controls.Add(this.label_xyz);
      this.Controls.Add(this.label_line);
      this.Controls.Add(this.label_pix);
      this.Controls.Add(this.radioButPoint);
      this.Controls.Add(this.textBox_yimg);
      this.Controls.Add(this.textBox_ximg);
      this.Controls.Add(this.buttonclosepoly);
      this.Controls.Add(this.radioButvertex);
      this.Controls.Add(this.buttonhelp);
      this.Controls.Add(this.labelzoom);
      this.Controls.Add(this.numericUpDown1);
      this.Controls.Add(this.tabControl1);
      this.Controls.Add(this.radioButLine);
      this.Controls.Add(this.buttonexit);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "CPointCloud_PickForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Disegna Entita' da Immagine Nuvola";
      this.TopMost = true;
      this.groupBoxmatrix.ResumeLayout(false);
      this.groupBoxmatrix.PerformLayout();
      this.tabControl1.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      this.tabPage1.PerformLayout();
      this.tabPage2.ResumeLayout(false);
      this.tabPage2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

  }
}
