/*
 * Wraps a native text-style pointer as a managed table-record ID, stored in the inherited _trID
 * field and cast back by GetPtr.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quatania.CADInterfaceMgd;
namespace Quatania.CADUtilsMgd
{
	internal class TextStyleIDMgd : TableRecordIDMgd, ITextStyleIDMgd
	{
		public unsafe TextStyleIDMgd(ITextStyleID* textstyleID)
		{
			bool flag = false;
			try
			{
				// If this assignment throws, flag stays false, so the finally block disposes the
				// base part of the object.
				_trID = (ITableRecordID*)textstyleID;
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
		public TextStyleIDMgd()
		{
		}
		private void BaseDtorCalled()
		{
		}
		public unsafe ITextStyleID* GetPtr()
		{
			return (ITextStyleID*)(void*)_trID;
		}
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([In] [MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				// base.Dispose(true) runs in finally, after the empty BaseDtorCalled hook, even if
				// the hook throws.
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
