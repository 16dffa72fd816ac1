/* 
	Tipi di dati non gestiti.
	Usati nella definizione della simil classe Mgd incapsulante 
	la classe C++ pura definita in un altro namespace
*/
namespace CDTOPOGRAFIA
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Sequential layout with Size = 8 fixes the struct at eight bytes, and NativeCppClass marks it
	/// as a native C++ class type. Managed code can hold or pass a value of it but cannot read its
	/// members.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICTO_Linea
	{
		/// <summary>
		/// The lone private long takes up exactly the declared 8 bytes, so none of the C++ object's
		/// fields can be reached from C#.
		/// </summary>
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICTO_Livellazione
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICTO_Parametri_Calcolo
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICTO_Poligonale
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICTO_Punto
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICTO_Punto_Noto
	{
		private long data;
	}

	/// <summary>
	/// Same opaque 8-byte layout as ICTO_Linea. Every struct in this namespace follows that
	/// pattern, with one private long and no methods.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICTO_RecordCodici
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICTO_RecordMD
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICTO_RecordTAF
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICTO_Report
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICTO_Rilievi
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICTO_Rilievo
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICTO_Squadro
	{
		private long data;
	}

	/// <summary>
	/// Like the others, two copies of this struct are equal only in their raw 8 bytes; no C++
	/// behaviour is available here.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICTO_Stazione
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICTO_StazioneGps
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICTO_Strumenti
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICTO_Strumento
	{
		private long data;
	}

	/// <summary>
	/// This is the last opaque type, with the same 8-byte sequential layout.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ICTO_TabelleGlobali
	{
		private long data;
	}
}
