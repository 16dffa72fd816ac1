/*
 * Holds the native modeling-utilities pointer that NativeModule supplies at construction. The
 * virtual Dispose overload is empty, so calling Dispose only suppresses finalization and leaves
 * the pointer untouched.
 */
using System;
using System.Runtime.InteropServices;
using Quatania.CADInterfaceMgd;

namespace Quatania.CADUtilsMgd
{
    public unsafe partial class ModelingUtilsMgd : IModelingUtilsMgd, IDisposable
    {
        private IModelingUtils* _modelingUtils;

        public ModelingUtilsMgd()
        {
            _modelingUtils = NativeModule.GetModelingUtils();
            GC.KeepAlive(this);
        }

        private void _Sentinel_()
        {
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
