/*
 * Declares native C++ types as opaque value types of fixed size, so managed code can hold and pass
 * pointers to them without seeing their fields. Each type declares one field and gets its full
 * byte size from StructLayout Size. Four of them, DiiDatabase, DiiEntityID, DiiTableRecordID and
 * CADDatoArray, have a static Release that hands the pointer to a matching Module1 destroy
 * function.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
/// <summary>
/// The 32-byte Dii ID types declare only an 8-byte first field; the other 24 bytes exist only
/// through Size and must match the native layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[CLSCompliant(false)]
public struct DiiBlockID
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[CLSCompliant(false)]
public struct DiiBlockRefID
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[CLSCompliant(false)]
public struct DiiDatabase
{
	private long _data;
	/// <summary>
	/// Release hands the pointer to Module1.DestroyDatabase; the struct does no other cleanup
	/// itself.
	/// </summary>
	[SpecialName]
	public static unsafe void Release(DiiDatabase* param0)
	{
		Module1.DestroyDatabase(param0);
	}
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[CLSCompliant(false)]
public struct DiiEntityID
{
	private long _data;
	/// <summary>
	/// Same pattern as DiiDatabase.Release, routed to Module1.DestroyEntityID.
	/// </summary>
	[SpecialName]
	public static unsafe void Release(DiiEntityID* param0)
	{
		Module1.DestroyEntityID(param0);
	}
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[CLSCompliant(false)]
public struct DiiLayerID
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[CLSCompliant(false)]
public struct DiiLineTypeID
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[CLSCompliant(false)]
public struct DiiPolylineID
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[CLSCompliant(false)]
public struct DiiTableRecordID
{
	private long _data;
	/// <summary>
	/// Routes the pointer to Module1.DestroyTableRecordID.
	/// </summary>
	[SpecialName]
	public static unsafe void Release(DiiTableRecordID* param0)
	{
		Module1.DestroyTableRecordID(param0);
	}
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[CLSCompliant(false)]
public struct DiiTextStyleID
{
	private long _data;
}
/// <summary>
/// 128 bytes leave room for sixteen doubles; only the first is declared as _data.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 128)]
[UnsafeValueType]
[NativeCppClass]
internal struct Dii_GeMatrix3d
{
	private double _data;
}
/// <summary>
/// 24 bytes fit three 8-byte doubles, the x, y and z slots that CADConvertMgd reads and writes
/// through Module1.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
public struct Dii_GePoint3d
{
	private double _data;
}
/// <summary>
/// The I-prefixed types are 8 bytes, one long field; managed code handles them by pointer, as the
/// ID wrapper classes do.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IBlockID
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IBlockRefID
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IDatabase
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IEntityID
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IEntityUtils
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IGeneralUtils
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ILayerID
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ILineTypeID
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IModelingUtils
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IPolylineID
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ITableRecordID
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ITableUtils
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ITextStyleID
{
	private long _data;
}
/// <summary>
/// A 40-byte native array; the nested CADDato and Iterator types are 8 bytes each.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
[CLSCompliant(false)]
[NativeCppClass]
public struct CADDatoArray
{
	private long _data;
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[CLSCompliant(false)]
	[NativeCppClass]
	public struct CADDato
	{
		private long _data;
	}
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[CLSCompliant(false)]
	[NativeCppClass]
	public struct Iterator
	{
		private long _data;
	}
	/// <summary>
	/// Release hands the array pointer to Module1.DestroyDatoArray.
	/// </summary>
	[SpecialName]
	public static unsafe void Release(CADDatoArray* param0)
	{
		Module1.DestroyDatoArray(param0);
	}
}
