/*
 * Holds a raw IDatabase pointer for managed callers and follows the standard dispose pattern,
 * calling ReleaseNative only when disposal is explicit.
 */
using System;
using System.Runtime.InteropServices;
using Quatania.CADInterfaceMgd;

namespace Quatania.CADUtilsMgd {
    internal unsafe partial class DatabaseMgd : IDatabaseMgd, IDisposable
    {
        private IDatabase* _db;

        public DatabaseMgd(IDatabase* db)
        {
            _db = db;
        }

        public DatabaseMgd()
        {
            // A default-constructed instance carries no native database.
            _db = null;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                ReleaseNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize((object)this);
        }
    }
}
