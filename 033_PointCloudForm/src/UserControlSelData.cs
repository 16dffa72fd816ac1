/*
 * Collects inputs for a clearance check into a shared CleaData object: point cloud, alignment,
 * design profile, extraction band width and colouring mode. init has to run first with that
 * object, because the band box and radio button handlers write into it and init itself can trigger
 * them. Each selection button finds the enclosing Form by walking up the Parent chain, hides it
 * while the user picks in the drawing, then shows it again. Picking a cloud also clears and
 * refills the selection list of the hosting PointCloud_zfcleaForm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace PointCloudForm
{
    // ------------------------------------------------------------------
    [ToolboxBitmap(typeof(UserControlSelData))]
    public partial class UserControlSelData : UserControl
    {
        /// <summary>
        /// Used for cloud work: picking clouds, and getting their names, id, model path and
        /// selection names.
        /// </summary>
        private PointCloudSetter.CSetter _entitySetter;
        /// <summary>
        /// sezione tipo galleria di progetto: XY strutturati
        /// </summary>
        private Quatania.CDEngineeringMix.Sezione.ISezioneTipo _sezioneTipo = null;
        /// <summary>
        /// sezione tipo della sezione teorica con le XY strutturate
        /// </summary>
        private Quatania.CDEngineeringMix.Sezione.ISezioneTipoBlocco _secTheorBlock = null;

        /// <summary>
        /// Held by reference, not copied: the band, the model name and path, the alignment, the
        /// profile and the colour mode are written straight into the caller's object.
        /// </summary>
        private CleaData _clearancedata;
        /// <summary>
        /// Current scene's tracciato.
        /// </summary>
        private Quatania.CDEngineeringMix.Tracciato.ITracciato _tracciato = null;

        // dizionario di traduzione
        private IDizionarioMgd _diz = IDizionarioFactoryMgd.getFactory().getDizionario("pointcloudinterface.dll");

        private string _lastOpenFilePath = "";
        private string _fileName = "";

        // ------------------------------------------------------------------
        public CleaData Clearancedata
        {
            get
            {
                return _clearancedata;
            }
            set
            {
                _clearancedata = value;
            }
        }
        // ------------------------------------------------------------------
        public UserControlSelData()
        {
            InitializeComponent();

            // Translation runs after InitializeComponent because the designer texts are the keys
            // looked up in the dictionary.
            this.translate();
            this._entitySetter = new PointCloudSetter.CSetter();
        }

        // ------------------------------------------------------------------
        public void init(CleaData clearancedata)
        {
            // Stored before the band text is set, since setting that text can fire
            // textBox_band_TextChanged, which writes into this object.
            this.Clearancedata = clearancedata;
            if (Clearancedata != null)
            {
                textBox_band.Text = Clearancedata._band.ToString();
            }
            // Checking this button fires the colour handlers, which set PointsColor to false,
            // distance colours, as the starting mode.
            radioButDistcolor.Checked = true;


            Control ufc = (Control)this;
            // Stops at the first ancestor whose parent is a Form, so ufc.Parent ends as that Form,
            // or null outside any Form. The cast below expects the Form to be a
            // PointCloud_zfcleaForm.
            while (ufc.Parent != null)
            {
                if (ufc.Parent is Form)
                    break;
                ufc = ufc.Parent;
            }
            PointCloud_zfcleaForm myform = (PointCloud_zfcleaForm)(ufc.Parent);

            // ****** per prima cosa setto la nuvola a CloudEntity fissa
            string cloud = this._entitySetter.SelectUniqueEntityDataMgd();
            // An empty name leaves the cloud box and model name untouched. Otherwise the list view
            // is emptied before it is refilled, so names from an earlier cloud don't remain.
            if (cloud != "")
            {
                this.cloudtbox.Text = cloud;
                this._clearancedata._modelName = cloud;
                long cloudId = 0;
                this._entitySetter.GetUniqueEntityDataId(ref cloudId);
                // al cambio di nuvola aggiorno la listview, alla prima volta
                myform._listView_Selection.Items.Clear();
                string[] s = this._entitySetter.GetSelectionNameMgd(cloud);
                myform.UpdateListView(cloud, s, null);
            }
        }
        // ------------------------------------------------------------------
        private void translate()
        {
            // traduciamo le scritte
            this.label_select.Text = _diz.TrMsg(this.label_select.Text);
            this.label_align.Text = _diz.TrMsg(this.label_align.Text);
            this.label_prof.Text = _diz.TrMsg(this.label_prof.Text);
            this.label_sez.Text = _diz.TrMsg(this.label_sez.Text);
            this.label_band.Text = _diz.TrMsg(this.label_band.Text);
            this.button_seltra.Text = _diz.TrMsg(this.button_seltra.Text);
            this.button_prof.Text = _diz.TrMsg(this.button_prof.Text);
            this.button_sez.Text = _diz.TrMsg(this.button_sez.Text);
            radioButDistcolor.Text = _diz.TrMsg(this.radioButDistcolor.Text);
            radioButPointcolor.Text = _diz.TrMsg(this.radioButPointcolor.Text);
            this.button_seldwg.Text = _diz.TrMsg(this.button_seldwg.Text);
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// seleziona la nuvola!!!
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_SelectEntity_Click(object sender, EventArgs e)
        {
            // Same Parent walk as in init. Hiding the Form lets the user pick in the drawing
            // behind it, and both outcomes below show it again.
            Control ufc = (Control)this;
            while (ufc.Parent != null)
            {
                if (ufc.Parent is Form)
                    break;
                ufc = ufc.Parent;
            }
            if (ufc.Parent != null) ufc.Parent.Hide();
            string pc = _entitySetter.SelectEntityDataMgd();
            if (pc != "")
            {
                this.cloudtbox.Text = pc;
                this._clearancedata._modelName = pc;
                // Only this button records the model path; init sets the model name alone.
                this._clearancedata._modelpath = _entitySetter.GetModelPathMgd();
                PointCloud_zfcleaForm myform = (PointCloud_zfcleaForm)(ufc.Parent);
                // al cambio di nuvola aggiorno la listview, ripulendo la precedente selezione
                myform._listView_Selection.Items.Clear();
                string[] s = this._entitySetter.GetSelectionNameMgd(pc);
                myform.UpdateListView(pc, s, null);
            }
            else
            {
                MessageBox.Show(_diz.TrMsg("Selezione non valida: seleziona la nuvola punti."));
            }
            if (ufc.Parent != null) ufc.Parent.Show();
        }
        // ------------------------------------------------------------------
        private void button_seltra_Click(object sender, EventArgs e)
        {
            Control ufc = (Control)this;
            while (ufc.Parent != null)
            {
                if (ufc.Parent is Form)
                    break;
                ufc = ufc.Parent;
            }
            if (ufc.Parent != null) ufc.Parent.Hide();
            //Selezionamo il tracciato
            Quatania.CDEngineeringMix.Tracciato.ITracciatoFactoryMgd trFact = Quatania.CDEngineeringMix.Tracciato.ITracciatoFactoryMgd.getFactory(
                    Quatania.CDEngineeringMix.Tracciato.ITracciatoTipo.asseBase);
            // A null result is reported as a missing alignment and the method returns early, so
            // the form is shown again before leaving.
            this._tracciato = trFact.selezionaTracciato(
                       _diz.TrMsg("Seleziona tracciato: "), 1, 1);
            if (this._tracciato == null)
            {
                MessageBox.Show(_diz.TrMsg("Non esiste tracciato della galleria. "), "Civil Design");
                ufc.Parent.Show();
                return;
            }
            // The alignment is kept both here and in CleaData. The text box only shows its name,
            // read as the string of a data item requested by type code.
            Clearancedata._tracciato = this._tracciato;
            Quatania.GenericDatoMgd.DatoMgd dato = new Quatania.GenericDatoMgd.DatoMgd();
            dato.tipo = 22400;
            this._tracciato.getDato(dato);
            this.textBox_align.Text = dato.stringa;
            if (ufc.Parent != null) ufc.Parent.Show();
        }
        // ------------------------------------------------------------------
        private void button_prof_Click(object sender, EventArgs e)
        {
            Control ufc = (Control)this;
            while (ufc.Parent != null)
            {
                if (ufc.Parent is Form)
                    break;
                ufc = ufc.Parent;
            }
            if (ufc.Parent != null) ufc.Parent.Hide();
            //selezione del profilo di progetto - tunnel
            Quatania.CDEngineeringMix.Profilo.IProfiloFactoryMgd profFact = Quatania.CDEngineeringMix.Profilo.IProfiloFactoryMgd.getFactory(
                (int)Quatania.CDEngineeringMix.Profilo.IProfiloTipoMgd.DIZ_UNITA_IMPIEGO);
            // A new profile object is created on every click, and replaces the previous one
            // only once it is loaded.
            var profile = profFact.getProfilo(
                    (int)Quatania.CDEngineeringMix.Profilo.IProfiloTipoMgd.DIZ_GALLERIA_PROG);
            Quatania.CADInterfaceMgd.IEntityIDMgd id = null;
            string msg = _diz.TrMsg("Seleziona il profilo di progetto: ");
            profile.seleziona(out id, msg);
            // A null id means nothing was picked, and a message is shown. A picked entity that
            // fails to load keeps the previous profile and text, with no message.
            if (id != null)
            {
                if (profile.caricaDaId(id) > 0)
                {
                    this._clearancedata._profile = profile;
                    this.textBox_prof.Text = profile.getLayer();
                }
            }
            else
                MessageBox.Show(_diz.TrMsg("Non esiste profilo della galleria. "), "Civil Design");
            if (ufc.Parent != null) ufc.Parent.Show();
        }
        // ------------------------------------------------------------------
        private void textBox_band_TextChanged(object sender, EventArgs e)
        {
            // TryParse leaves n at 0 on failure, so empty or non-numeric text sets the band to 0;
            // the decimal separator follows the current culture.
            double n = 0.0;
            double.TryParse(this.textBox_band.Text, out n);
            this._clearancedata._band = n;
        }

        /// <summary>
        /// The two radio buttons flip together, so both handlers run on each change. Each sets
        /// PointsColor from its own state, and the results agree: true means point colours, false
        /// means distance colours.
        /// </summary>
        private void radioButDistcolor_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButDistcolor.Checked == true)
                Clearancedata.PointsColor = false;
            else
                Clearancedata.PointsColor = true;
        }

        private void radioButPointcolor_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButPointcolor.Checked == true)
                Clearancedata.PointsColor = true;
            else
                Clearancedata.PointsColor = false;
        }
    }
}
