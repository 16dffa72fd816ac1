/*
 * Wraps a native line-type pointer as a managed table-record ID: the constructor stores it in the
 * inherited _trID field and GetPtr casts it back.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quatania.CADInterfaceMgd;
namespace Quatania.CADUtilsMgd
{
	internal class LineTypeIDMgd : TableRecordIDMgd, ILineTypeIDMgd
	{
		public unsafe LineTypeIDMgd(ILineTypeID* ltID)
		{
			bool flag = false;
			try
			{
				_trID = (ITableRecordID*)ltID;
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
		public LineTypeIDMgd()
		{
		}
		private void BaseDtorCalled()
		{
		}
		public unsafe ILineTypeID* GetPtr()
		{
			// The cast is meaningful only when _trID came from an ILineTypeID pointer, because the
			// parameterless constructor does not set _trID here.
			return (ILineTypeID*)(void*)_trID;
		}
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([In] [MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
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
