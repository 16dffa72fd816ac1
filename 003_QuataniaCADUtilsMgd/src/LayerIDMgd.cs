/*
 * Wraps a native layer pointer as a managed table-record ID, keeping it in the inherited _trID
 * field and casting it back through GetPtr.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quatania.CADInterfaceMgd;
namespace Quatania.CADUtilsMgd
{
	internal partial class LayerIDMgd : TableRecordIDMgd, ILayerIDMgd
	{
		public unsafe LayerIDMgd(ILayerID* layID)
		{
			bool flag = false;
			try
			{
				// If this assignment throws, flag stays false and the finally block disposes the
				// base part of the object.
				_trID = (ITableRecordID*)layID;
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}
		public LayerIDMgd()
		{
		}
		private void BaseDtorCalled()
		{
		}
		public unsafe ILayerID* GetPtr()
		{
			return (ILayerID*)(void*)_trID;
		}
		public virtual int GetColor([MarshalAs(UnmanagedType.I4)] [In] [Out] ref int color)
		{
			return 0;
		}
		public virtual int SetColor([In] int color)
		{
			return 0;
		}
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([In] [MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				// BaseDtorCalled does nothing, and base.Dispose(true) sits in finally so base
				// cleanup still runs if the hook throws.
				try
				{
					BaseDtorCalled();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
