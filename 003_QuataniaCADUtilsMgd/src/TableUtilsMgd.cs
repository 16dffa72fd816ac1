/*
 * Wraps native table utilities obtained from NativeModule at construction.
 * FindLayerNamesByNamePrefix is a narrowed form of FindTableRecordsByNamePrefix that fixes its
 * integer argument to 10051.
 */
using System;
using System.Runtime.InteropServices;
using Quatania.CADInterfaceMgd;

namespace Quatania.CADUtilsMgd
{
    public unsafe partial class TableUtilsMgd : ITableUtilsMgd, IDisposable
    {
        private ITableUtils* _tableUtils;

        public TableUtilsMgd()
        {
            _tableUtils = NativeModule.GetTableUtils();
            GC.KeepAlive(this);
        }

        private void _Sentinel_()
        {
        }

        public virtual int FindLayerNamesByNamePrefix(string layerPrefix, CADDatoArrayMgd layerNameArray, IDatabaseMgd databaseID)
        {
            // The argument order differs from the public method: the array comes first, then the
            // fixed code, then the prefix, then the database.
            return FindTableRecordsByNamePrefix(layerNameArray, 10051, layerPrefix, databaseID);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize((object)this);
        }
    }
}
