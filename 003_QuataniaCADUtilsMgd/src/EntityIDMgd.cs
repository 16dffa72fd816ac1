/*
 * Wraps a raw IEntityID pointer in _entID, which is protected so derived wrappers can reuse it.
 * The public Dispose calls the virtual overload with true, which runs ReleaseNative, and then
 * suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;
using Quatania.CADInterfaceMgd;

namespace Quatania.CADUtilsMgd
{
    internal unsafe partial class EntityIDMgd : IEntityIDMgd, IDisposable
    {
        protected IEntityID* _entID;

        public EntityIDMgd(IEntityID* objId)
        {
            _entID = objId;
        }

        public EntityIDMgd()
        {
            _entID = null;
        }

        public virtual int GetColor(ref int color)
        {
            return 0;
        }

        public virtual int GetLineType(ref string lineType)
        {
            return 0;
        }

        public virtual int SetLineType(string lineType)
        {
            return 0;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // ReleaseNative runs only on explicit disposal; a false call does nothing here.
            if (A_0)
            {
                ReleaseNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
