/*
 * Wraps a native polyline pointer in the EntityIDMgd hierarchy, storing it in the inherited _entID
 * field and casting it back through GetPtr. The vertex methods take a vertex index, most of them
 * also a CADDatoArrayMgd, and return an int.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quatania.CADInterfaceMgd;
namespace Quatania.CADUtilsMgd
{
	internal partial class PolylineIDMgd : EntityIDMgd, IPolylineIDMgd
	{
		public unsafe PolylineIDMgd(IPolylineID* polID)
		{
			bool flag = false;
			try
			{
				// If this assignment throws, flag stays false and the finally block disposes the
				// base part of the object.
				_entID = (IEntityID*)polID;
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
		public PolylineIDMgd()
		{
		}
		private void BaseDtorCalled()
		{
		}
		public unsafe IPolylineID* GetPtr()
		{
			return (IPolylineID*)(void*)_entID;
		}
		public virtual int EraseVertex([In] int index)
		{
			return 0;
		}
		public virtual int GetVertex([In] int vertexIndex, [In] CADDatoArrayMgd dati)
		{
			return 0;
		}
		public virtual int InsertVertex([In] int index, [In] CADDatoArrayMgd dati)
		{
			return 0;
		}
		public virtual int SetVertex([In] int vertexIndex, [In] CADDatoArrayMgd dati)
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
					// The empty hook runs first, and base.Dispose(true) sits in finally so base
					// cleanup still runs if the hook throws.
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
