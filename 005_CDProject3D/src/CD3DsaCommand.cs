/*
 * Runs the CD3Dsa command and refreshes 3D automatic sections when an entity changes. Start wraps
 * construction of the command between setting standard variables and restoring them. Update
 * returns early unless the id is valid and a newly allocated ISezAut3DMgd reports a positive
 * dynamic-update flag. It then loads an ITracciato from the id, falling back to the tracciato
 * associated with a profile's cartiglio. With a tracciato loaded, it initializes the section data,
 * loads an Obj3DManager and has a Form3Dsa rebuild the section, then releases the native objects.
 */
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix.SezAut3D;
using Quatania.CDTranslatorMgd;
using Quatania.CDEngineeringMix.Profilo;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDEngineeringMix;
using Quatania.CDFoundationMix;
using Quatania.CADFactoryMgd;
using System.Windows.Forms;
using static Quatania.CDEngineeringMix.SezAut3D.IConfronto3DMgd;

namespace CDProject3D
{
    /// <summary>
    /// Il comando CD3Dsa genera la sezone 3D del tracciato.
    /// </summary>
    public partial class CD3DsaCommand
    {

        private ITracciato tracciato;
        private ISezAut3DMgd sezaut3d;
        private Obj3DManager o3dm;
        public static void Start(int activationType)
        {
            utility.impostaVarStd();

            // Activation type 0 passes true to the constructor; any other value passes false.
            if (activationType == 0)
                new CD3DsaCommand(true);
            else
                new CD3DsaCommand( false);

            utility.ripristinaVar();
        }


        private IDizionarioMgd diz;
        






        //Aggiorna assiemi 3D
        static public void Update(IEntityIDMgd id)
        {
            if (id.IsNull()) return;
            if (!id.IsValid()) return;
            IDizionarioMgd diz = IDizionarioFactoryMgd.getFactory().getDizionario("cd3dsa.dll");
           
                
            ISezAut3DMgd sezaut3d = CDEngineeringFactory.allocaICDObject(2536) as ISezAut3DMgd;
            // A flag of zero or less means dynamic update is off, so the allocated object is
            // released before returning.
            if (sezaut3d.GetDynamicUpdateFlag() <= 0)
            {
                sezaut3d.liberaPtr();
                return;
            }


            int precisione = 3;
            //Leggo LUPREC
            CADDatoArrayMgd varlist = new CADDatoArrayMgd();
            CADFactory.GetGeneralUtils().GetVar("LUPREC", varlist);
            // Precision stays 3 when LUPREC returns no value.
            if (varlist.GetCount() > 0) precisione = varlist[0].GetIntero();

            ITracciato t = ITracciatoFactoryMgd.getFactory(0).getTracciato(0) as ITracciato;
          
            if (t != null)
            {
                int result = t.caricaDaId(id);
                // A result of 0 means the id did not load as a tracciato, so the code tries a
                // profile whose cartiglio has an associated tracciato.
                if (result == 0)
                {
                    // provo ad caricarlo se ho un assieme le cui parti sono oggetto anche di un cartiglio... 
                    IProfilo profilo = IProfiloFactoryMgd.getFactory(3102).getProfilo(0);
                    if (profilo != null)
                    {
                        profilo.caricaDaId(id);
                        IGestioneOggettoMgd cartiglio = profilo.getCartiglio();

                        if (cartiglio != null)
                        {
                            t = cartiglio.getTracciatoAssociato();
                            profilo.liberaPtr();
                            // Setting result to 1 lets the associated tracciato go through the
                            // update below.
                            result = 1;
                        }
                        else
                        {

                            profilo.liberaPtr();
                            sezaut3d.liberaPtr();
                            
                        }


                    }



                }

                if (result != 0)
                {
                    // The flag is checked again just before rebuilding.
                    if (sezaut3d.GetDynamicUpdateFlag() > 0)
                    {
                        string path = CADFactory.GetGeneralUtils().GetCDPath();
                        //carica i dati dal tracciato e crea la base dati per disegnare la sezione/vista
                        sezaut3d.Inizializza(t, path);
                        Obj3DManager o3dm = new Obj3DManager(t, precisione);
                        o3dm.LoadData();
                        Form3Dsa _3Dsa = new Form3Dsa(diz, sezaut3d , t,  o3dm, precisione);
                        // The form is only a carrier here: it receives the loaded data and
                        // rebuilds the section without being shown.
                        _3Dsa.UpdateSezAut();
                    }
                    sezaut3d.liberaPtr();
                }
                ((ICDObjectMgd)t).liberaPtr();
            }
          


        }




    }
}
