/*
 * Exposes native entity utilities fetched from NativeModule at construction and kept in _entUtils.
 * The shown methods are shorter overloads that forward to fuller ones with the extra arguments
 * filled in. Disposal does no native work here.
 */
using System;
using System.Runtime.InteropServices;
using Quatania.CADInterfaceMgd;

namespace Quatania.CADUtilsMgd
{
    public unsafe partial class EntityUtilsMgd : IEntityUtilsMgd, IDisposable
    {
        private IEntityUtils* _entUtils;

        public EntityUtilsMgd()
        {
            _entUtils = NativeModule.GetEntUtils();
            // Keeps this instance reachable until the native call and the field store have
            // completed.
            GC.KeepAlive(this);
        }

        private void _Sentinel_()
        {
        }

        public virtual int DrawBlockRef(out IBlockRefIDMgd blockID, string blockDefFilePathName, CADDatoArrayMgd datiBlock, ITableRecordIDMgd blockRecordID)
        {
            // Forwards with the trailing flag set to false.
            return DrawBlockRef(out blockID, blockDefFilePathName, datiBlock, blockRecordID, false);
        }

        public virtual int DrawEntity(out IEntityIDMgd entityID, int entityName, CADDatoArrayMgd datiEntity)
        {
            // Forwards with null as the fourth argument.
            return DrawEntity(out entityID, entityName, datiEntity, null);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
