using System;
using Quatania.CDTranslatorMgd;

namespace WBTManager
{
    /// <summary>
    /// Analysis of one basin, closed at the given outlet: the watershed form's inputs, then the
    /// basin's slope, main stream, stream links and hypsometric curve, reported in the log.
    /// </summary>
    public class BasinAnalysisStandAloneForm : WatershedForm
    {
        public BasinAnalysisStandAloneForm(WBTmanager _wm, IDizionarioMgd _diz) : base(_wm, _diz)
        {
            Name = "BasinAnalysisStandAloneForm";
            Text = diz.TrMsg("Analisi del bacino");
            helpTopic = "Comando_Analisi_bacino_.htm";
            cb_basins.Visible = cb_streams.Visible = cb_subbasins.Visible = cb_strahler.Visible = false;
            b_calc.Text = diz.TrMsg("Analisi");
        }

        protected override bool RequiresOutlet => true;

        protected override void b_view_Click(object sender, EventArgs e)
        {
            wm.ViewResult(RESULT_TYPE.MAIN_STREAM);
        }
    }
}
