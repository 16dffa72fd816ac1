/*
 * Wraps a native block identifier on top of the table-record wrapper, reusing the base class's
 * _trID pointer instead of holding a pointer of its own. GetPtr reinterprets that shared pointer
 * as IBlockID*, and disposal always ends in the base class's Dispose, so the pointer is handled in
 * one place.
 */
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;

namespace Quatania.CADUtilsMgd
{
    internal unsafe class BlockIDMgd : TableRecordIDMgd, IBlockIDMgd
    {
        public BlockIDMgd()
        {
        }

        private void _Sentinel_()
        {
        }

        public IBlockID* GetPtr()
        {
            // The result is only meaningful when the base pointer was set from a block ID.
            return (IBlockID*)_trID;
        }

        public virtual int GetOrigin(Point3DMgd origin)
        {
            return 0;
        }

        public virtual int SetOrigin(Point3DMgd origin)
        {
            return 0;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                try
                {
                }
                finally
                {
                    // Sitting in finally, the base disposal still runs if the try body throws.
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }
    }
}
