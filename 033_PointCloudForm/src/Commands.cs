using System.Windows.Forms;

namespace PointCloudForm
{
    /// <summary>The point-cloud commands (help topics cd_pcl, cd_pcls, cd_pcle, cd_pclt, cd_zfgeo, cd_zfpic, cd_zfpcj, cd_cle): each opens its window.</summary>
    public static class Commands
    {
        public static void cd_pcl() => Show(new CLoaderForm());
        public static void cd_pcls() => Show(new CSelectorForm());
        public static void cd_pcle() => Show(new CSetterForm());
        public static void cd_pclt() => Show(new CTriangulatorForm());
        public static void cd_zfgeo() => Show(new CGeorefForm());
        public static void cd_zfpic() => Show(new CPointCloud_PickForm());
        public static void cd_zfpcj() => Show(new PointCloud_JoinForm());
        public static void cd_cle() => Show(new PointCloud_zfcleaForm());

        /// <summary>The window until it is closed, then freed (on this thread: Mono frees an unfreed form on its finalizer thread, where it fails).</summary>
        static void Show(Form form)
        {
            using (form) form.ShowDialog();
        }
    }
}
