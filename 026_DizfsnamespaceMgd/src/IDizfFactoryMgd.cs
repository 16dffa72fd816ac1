namespace Dizfs_namespaceMgd
{
    /// <summary>Gives the .zfs scan readers: the scanner maker's reader is native and not here, so its stand-in
    /// (stubs/ZfsScan, built into this assembly) reads the stand-in scan files.</summary>
    public class IDizfFactoryMgd
    {
        static IDizfFactoryMgd _factory;

        public static IDizfFactoryMgd getFactory() => _factory ?? (_factory = new IDizfFactoryMgd());

        public IDizf getDizf() => new ZfsScan();
    }
}
