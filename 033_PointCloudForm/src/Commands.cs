namespace PointCloudForm
{
    /// <summary>The point-cloud commands (help topics cd_pcl, cd_pcls, cd_pcle, cd_pclt, cd_zfgeo, cd_zfpic, cd_zfpcj, cd_cle): each opens its window.</summary>
    public static class Commands
    {
        public static void cd_pcl() => new CLoaderForm().ShowDialog();
        public static void cd_pcls() => new CSelectorForm().ShowDialog();
        public static void cd_pcle() => new CSetterForm().ShowDialog();
        public static void cd_pclt() => new CTriangulatorForm().ShowDialog();
        public static void cd_zfgeo() => new CGeorefForm().ShowDialog();
        public static void cd_zfpic() => new CPointCloud_PickForm().ShowDialog();
        public static void cd_zfpcj() => new PointCloud_JoinForm().ShowDialog();
        public static void cd_cle() => new PointCloud_zfcleaForm().ShowDialog();
    }
}
