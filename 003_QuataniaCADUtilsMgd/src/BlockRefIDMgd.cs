/*
 * Wraps a native block-reference pointer in the EntityIDMgd hierarchy by storing it in the
 * inherited _entID field and casting it back through GetPtr. Both branches of the Dispose override
 * end by calling base.Dispose with the same flag.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quatania.CADInterfaceMgd;
namespace Quatania.CADUtilsMgd
{
	internal partial class BlockRefIDMgd : EntityIDMgd, IBlockRefIDMgd
	{
		public unsafe BlockRefIDMgd(IBlockRefID* brefID)
		{
			// If storing the pointer throws, flag stays false and the finally block disposes the
			// base part of the half-built object.
			bool flag = false;
			try
			{
				_entID = (IEntityID*)brefID;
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
		public unsafe BlockRefIDMgd()
		{
			bool flag = false;
			try
			{
				// With no native object, _entID is null, so GetPtr returns null for instances
				// built this way.
				_entID = null;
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
		private void BaseDtorCalled()
		{
		}
		public unsafe IBlockRefID* GetPtr()
		{
			return (IBlockRefID*)(void*)_entID;
		}
		public virtual int AppendAttribute([In] CADDatoArrayMgd datiMgd)
		{
			return 0;
		}
		public virtual int EraseAttribute([In] string tag)
		{
			return 0;
		}
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([In] [MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				try
				{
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
