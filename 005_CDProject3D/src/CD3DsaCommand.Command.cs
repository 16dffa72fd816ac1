using System.Windows.Forms;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix;
using Quatania.CDEngineeringMix.SezAut3D;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDFoundationMix;
using Quatania.CDTranslatorMgd;

namespace CDProject3D
{
    public partial class CD3DsaCommand
    {
        /// <summary>
        /// The command: pick an alignment, edit its 3D model in Form3Dsa; on OK generate the model and insert the 3D
        /// point objects, then (viewErrors) show the generation's error log. "Save and exit" only writes the data.
        /// </summary>
        public CD3DsaCommand(bool viewErrors)
        {
            diz = IDizionarioFactoryMgd.getFactory().getDizionario("cd3dsa.dll");
            tracciato = ITracciatoFactoryMgd.getFactory((int)ITracciatoFactoryMgd.ReturnCode.HORIZONTAL).selezionaTracciato(diz.TrMsg("Seleziona tracciato: "), 1, 1);
            if (tracciato == null) return;
            int precisione = 3;
            CADDatoArrayMgd varlist = new CADDatoArrayMgd();
            CADFactory.GetGeneralUtils().GetVar("LUPREC", varlist);
            if (varlist.GetCount() > 0) precisione = varlist[0].GetIntero();
            sezaut3d = CDEngineeringFactory.allocaICDObject(2536) as ISezAut3DMgd;
            sezaut3d.Inizializza(tracciato, CADFactory.GetGeneralUtils().GetCDPath());
            o3dm = new Obj3DManager(tracciato, precisione);
            o3dm.LoadData();
            Form3Dsa form = new Form3Dsa(diz, sezaut3d, tracciato, o3dm, precisione) { ViewErrors = viewErrors };
            if (form.ShowDialog() == DialogResult.OK)
            {
                sezaut3d.Perform3DSezAut();
                SAU_Manager.EliminaTempFileSAU();
                o3dm.Insert3DObjs();
                if (form.ViewErrors)
                    new FormViewErrors(diz, FormViewErrors.TIPO_ERRORE.AFTER_SEZAUT).ShowDialog();
            }
            sezaut3d.liberaPtr();
            ((ICDObjectMgd)tracciato).liberaPtr();
        }
    }
}
