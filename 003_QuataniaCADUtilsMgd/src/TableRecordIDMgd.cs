/*
 * Base wrapper for native table-record identifiers. The raw pointer lives in protected _trID so
 * subclasses such as BlockIDMgd can reinterpret it, and explicit disposal calls ReleaseNative.
 */
using System;
using System.Runtime.InteropServices;
using Quatania.CADInterfaceMgd;

namespace Quatania.CADUtilsMgd
{
    internal unsafe partial class TableRecordIDMgd : ITableRecordIDMgd, IDisposable
    {
        protected ITableRecordID* _trID;

        public TableRecordIDMgd(ITableRecordID* objId)
        {
            _trID = objId;
        }

        public TableRecordIDMgd()
        {
            // Default construction leaves no native record attached.
            _trID = null;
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
