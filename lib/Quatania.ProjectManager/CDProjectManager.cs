using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;

namespace Quatania.ProjectManager
{
    /// <summary>The suite's project manager: whether the suite is set up in the CAD program, and the CAD program's
    /// general services (install folder, current document, active environment and object, AutoLISP symbols).</summary>
    public static class CDProjectManager
    {
        public static bool IsCDInizializzato() => CADFactory.GetGeneralUtils().IsCDInizializzato();

        public static IGeneralUtilsMgd Utils() => CADFactory.GetGeneralUtils();
    }
}
