/*
 * Dialog that asks whether to convert only the current GPS station and whether to keep the GPS
 * data. The constructor first builds the controls, then replaces their captions with the strings
 * the dictionary returns for the Italian texts. Callers read the two checkbox states through the
 * getters.
 */
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;
namespace Quatania.cdrilievo
{
    public partial class FormGpsToStazLett : Form
    {
        private IDizionarioMgd _diz1 = IDizionarioFactoryMgd.getFactory().getDizionario("cdrilievo.dll");
        public FormGpsToStazLett()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the controls it relabels are created
            // there.
            traduciStringhe();
        }
        private void traduciStringhe()
        {
            b_Annulla.Text = _diz1.TrMsg("Annulla");
            b_OK.Text = _diz1.TrMsg("OK");
            ck_noCancel.Text = _diz1.TrMsg("Non cancellare i dati GPS");
            ck_stazCorr.Text = _diz1.TrMsg("Trasformare solo la stazione GPS corrente");
            groupBox1.Text = _diz1.TrMsg("Trasformazione dati GPS in Stazioni e Letture");
            this.Text = _diz1.TrMsg("GPS->Stazioni e Letture");
           
        }
        /// <summary>
        /// Reads the checkbox directly, so the result is whatever the user left ticked.
        /// </summary>
        public bool getSoloStazioneCorrente()
        {
            return ck_stazCorr.Checked;
        }
        public bool getNonCancelloDatiGPS()
        {
            return ck_noCancel.Checked;
        }

    }
}
