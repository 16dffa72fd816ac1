internal partial class Module1
{
/// <summary>
/// FixedAddressValueType keeps each of these statics at one fixed address for the life of the
/// application domain, so native code can hold raw pointers to them. __onexitend_app_domain marks
/// the end of the app-domain exit list. _initatexit_app_domain copies the already encoded begin
/// pointer into it, so it is stored encoded as well, and begin equal to end means the list is
/// empty.
/// </summary>
[System.Runtime.CompilerServices.FixedAddressValueType]
internal static unsafe delegate*<void>* __onexitend_app_domain;
/// <summary>
/// Holds a GCHandle as a raw pointer. awv turns a non-null value back into a GCHandle, and aww sets
/// it to null before handing a new object to awx.
/// </summary>
[System.Runtime.CompilerServices.FixedAddressValueType]
internal static unsafe void* agv;
/// <summary>
/// Counter raised by axb and lowered by axc. axb resets it to 0 when axa reports no lock object,
/// and axc calls awz when the count falls back to 0.
/// </summary>
[System.Runtime.CompilerServices.FixedAddressValueType]
internal static int agw;
/// <summary>
/// Capacity of the app-domain exit list, counted in entries. _initatexit_app_domain allocates 256
/// bytes and sets this to 32, which is 256 / 8, one 8-byte function pointer per entry.
/// </summary>
[System.Runtime.CompilerServices.FixedAddressValueType]
internal static ulong __exit_list_size_app_domain;
/// <summary>
/// Start of the app-domain exit list. It holds the value returned by EncodePointer, not the raw
/// block address, so it must go through DecodePointer before it is dereferenced or freed.
/// </summary>
[System.Runtime.CompilerServices.FixedAddressValueType]
internal static unsafe delegate*<void>* __onexitbegin_app_domain;
/// <summary>
/// ayn swaps this to 1 with Interlocked.Exchange and runs its body only when the old value was 0,
/// so the body runs at most once until axx sets it back to 0.
/// </summary>
[System.Runtime.CompilerServices.FixedAddressValueType]
internal static int agy;
/// <summary>
/// aya resets this to b.Progress.NotStarted. Nothing else shown writes it.
/// </summary>
[System.Runtime.CompilerServices.FixedAddressValueType]
internal static b.Progress aha;
/// <summary>
/// ayc resets this to b.Progress.NotStarted.
/// </summary>
[System.Runtime.CompilerServices.FixedAddressValueType]
internal static b.Progress ahc;
/// <summary>
/// While this is 0, ayn returns without doing anything. axw sets it to 0.
/// </summary>
[System.Runtime.CompilerServices.FixedAddressValueType]
internal static int ahh;
/// <summary>
/// axy sets this to false. No other shown code reads or writes it.
/// </summary>
[System.Runtime.CompilerServices.FixedAddressValueType]
internal static bool ahj;
/// <summary>
/// axz resets this to b.Progress.NotStarted.
/// </summary>
[System.Runtime.CompilerServices.FixedAddressValueType]
internal static b.Progress ahk;
/// <summary>
/// ayb resets this to b.Progress.NotStarted.
/// </summary>
[System.Runtime.CompilerServices.FixedAddressValueType]
internal static b.Progress ahm;

/// <summary>
/// Reverses EncodePointer within the same process. Both exit-list initializers store encoded
/// pointers, so any code that walks or frees those lists needs this call first. Several methods
/// here read pointer-sized values through long*, and the exit lists fit 32 entries in 256 bytes, so
/// the code assumes 8-byte pointers.
/// </summary>
[System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
[System.Security.SecurityCritical]
[System.Security.SuppressUnmanagedCodeSecurity]
public static extern unsafe void* DecodePointer(void* _Ptr);

/// <summary>
/// Both exit-list initializers pass the fresh AllocHGlobal block through this before storing it.
/// The stored begin value is therefore not a usable address until DecodePointer undoes it.
/// </summary>
[System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
[System.Security.SuppressUnmanagedCodeSecurity]
[System.Security.SecurityCritical]
public static extern unsafe void* EncodePointer(void* _Ptr);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int azb(_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ATL.CAtlComModule* azc(ATL.CAtlComModule* p0);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void azd(ATL.CAtlComModule* p0);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void aze(ATL.CAtlComModule* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ATL.al* azf(ATL.al* p0, ATL.al* p1, char* p2);

/// <summary>
/// MarshalAs U2 sends the char as an unsigned 16-bit value, matching a wide character on the native
/// side. Other char parameters and returns below use the same attribute for the same reason.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int azg(ATL.al* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ATL.al* azh(ATL.al* p0, char* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ATL.al* azi(ATL.al* p0, char* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void azj(ATL.al* p0);

/// <summary>
/// First of five azk overloads. They differ only in the second parameter, so the static type of the
/// argument at each call site picks the native entry. A new overload with a convertible parameter
/// type can silently change which one an existing call binds to.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ATL.al* azk(ATL.al* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int azl(ATL.am* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe char* azm(ATL.am* p0);

/// <summary>
/// The return is marshalled as a 16-bit unsigned value, so the native wide character arrives
/// unchanged in the C# char.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
internal static extern unsafe char azn(ATL.am* p0, int p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int azo(ATL.al* p0, char* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe sbyte* _fcvt(double p0, int p1, int* p2, int* p3);

/// <summary>
/// Sizes and counts are ulong, matching a 64-bit size_t, and the first pointer receives a 64-bit
/// result. This fits the 8-byte pointer assumption used throughout the class.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int mbstowcs_s(ulong* p0, char* p1, ulong p2, sbyte* p3, ulong p4);

/// <summary>
/// aua calls this only when the buffer pointer differs from the caller's fixed buffer. Whatever it
/// frees must come from the C runtime heap.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void free(void* p0);

/// <summary>
/// aie calls this for the single HRESULT it treats as an out-of-memory failure. MFC raises the
/// exception instead of returning.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern void AfxThrowMemoryException();

/// <summary>
/// aie hands every HRESULT other than the memory one to this, including 0.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern void AfxThrowOleException(int p0);

/// <summary>
/// asm reads the calling thread's last Win32 error through this and turns it into an HRESULT for
/// aie.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetLastError();

/// <summary>
/// Two-argument native delete, taking the block and a size. There is also a one-argument native
/// delete and three empty managed overloads with placement tags, so the argument count and types
/// decide which one a call reaches.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void delete(void* p0, ulong p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe double _wtof(char* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int _wtoi(char* p0);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void azp(void* p0, ulong p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern void _invalid_parameter_noinfo_noreturn();

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe AcRxClass* azq();

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

/// <summary>
/// MarshalAs U1 makes the return a one-byte bool, as C++ bool is, instead of the four-byte BOOL
/// that P/Invoke assumes for bool by default. Other bool returns and parameters below carry the
/// same attribute for the same reason.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static extern unsafe bool azr(AcRxClass* p0, AcRxClass* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe AcRxDictionary* acrxSysRegistry();

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe CDIKeyLibs* azs(CDIKeyLibs* p0);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void azt(CDIKeyLibs* p0);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void azu(CDIKeyLibs* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void azv(sbyte* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void* @new(ulong p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void __std_exception_destroy(__std_exception_data* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ulong azw(std.locale.id* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static extern unsafe bool azx(std.codecvt_base* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int azy(std.cv* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4, char* p5, char* p6, char** p7);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int azz(std.cv* p0, _Mbstatet* p1, char* p2, char* p3, char** p4, sbyte* p5, sbyte* p6, sbyte** p7);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int baa(std.cv* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ulong bab(std.locale.facet** p0, std.locale* p1);

/// <summary>
/// One-byte bool return, like the other U1-marshalled imports.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static extern unsafe bool bac(std.ios_base* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe std.cw* bad(std.cw* p0, char* p1, long p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bae(std.cw* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void baf(std.cz* p0);

/// <summary>
/// aka forwards here after casting its std.du pointer to std.da*. The count and the result are
/// 64-bit.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe long bag(std.da* p0, char* p1, long p2);

/// <summary>
/// akb forwards here in the same way as aka does to bag.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe long bah(std.da* p0, char* p1, long p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bai(std.da* p0);

/// <summary>
/// The bool parameter is marshalled as one byte, so the native side sees a C++ bool.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe std.cw* baj(std.cw* p0, std.da* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2, int p3);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe std.cz* bak(std.cz* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bal(std.cz* p0, int p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe char* bam(std.da* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe char* ban(std.da* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe char* bao(std.da* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe char* bap(std.da* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe char* baq(std.da* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe char* bar(std.da* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe char* bas(std.da* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe char* bat(std.da* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bau(std.da* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bav(std.da* p0, char* p1, char* p2, char* p3);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe std.locale* baw(std.da* p0, std.locale* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe std.da* bax(std.da* p0);

/// <summary>
/// Takes a 64-bit offset. The fseek import further down takes an int offset, so seeks past 2 GB
/// need this one.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int _fseeki64(_iobuf* p0, long p1, int p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int fsetpos(_iobuf* p0, long* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int ungetc(int p0, _iobuf* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int setvbuf(_iobuf* p0, sbyte* p1, int p2, ulong p3);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int fgetpos(_iobuf* p0, long* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ulong fwrite(void* p0, ulong p1, ulong p2, _iobuf* p3);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void _lock_file(_iobuf* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void _unlock_file(_iobuf* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe char* wcstok(char* p0, char* p1, char** p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ushort fgetwc(_iobuf* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int fgetc(_iobuf* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ushort ungetwc(ushort p0, _iobuf* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe _iobuf* bay(char* p0, int p1, int p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe std.locale._Locimp* baz();

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe std._Lockit* bba(std._Lockit* p0, int p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bbb(std._Lockit* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ushort fputwc([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char p0, _iobuf* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int fclose(_iobuf* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int fflush(_iobuf* p0);

/// <summary>
/// apa copies through this. memmove copies correctly even when the two ranges overlap, which apa
/// does not check for.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void* memmove(void* p0, void* p1, ulong p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void* malloc(ulong p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int acutRelRb(resbuf* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe AcRxResourceInstance* bbd();

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe resbuf* acutNewRb(int p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe char* acedGetAppName();

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe AcRxClass* bbe();

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe HWND__* adsw_acadMainWnd();

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int acedGetVar(char* p0, resbuf* p1);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe char* TrMsg(char* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe HINSTANCE__* ShellExecuteW(HWND__* p0, char* p1, char* p2, char* p3, char* p4, int p5);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ulong fread(void* p0, ulong p1, ulong p2, _iobuf* p3);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe _iobuf* _wfopen(char* p0, char* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int OpenPrinterW(char* p0, void** p1, _PRINTER_DEFAULTSW* p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void* SelectObject(HDC__* p0, void* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int StartPage(HDC__* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int feof(_iobuf* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int AbortDoc(HDC__* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int DocumentPropertiesW(HWND__* p0, void* p1, char* p2, _devicemodeW* p3, _devicemodeW* p4, uint p5);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int EndDoc(HDC__* p0);

/// <summary>
/// cdstmfResettaStampa passes lq to this and hands the returned handle straight to
/// DeleteEnhMetaFile, so the returned handle is never kept.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe HENHMETAFILE__* CloseEnhMetaFile(HDC__* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int PlayEnhMetaFile(HDC__* p0, HENHMETAFILE__* p1, tagRECT* p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe HENHMETAFILE__* SetEnhMetaFileBits(uint p0, byte* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe HDC__* CreateDCW(char* p0, char* p1, char* p2, _devicemodeW* p3);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int* _errno();

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe HDC__* CreateEnhMetaFileW(HDC__* p0, char* p1, tagRECT* p2, char* p3);

/// <summary>
/// Releases the handle that CloseEnhMetaFile returned during a reset when lp is 2.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int DeleteEnhMetaFile(HENHMETAFILE__* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceCaps(HDC__* p0, int p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetTextMetricsW(HDC__* p0, tagTEXTMETRICW* p1);

/// <summary>
/// A reset calls this on lo when lp is 1 or 2, after DeleteObject on ln.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int DeleteDC(HDC__* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int TextOutW(HDC__* p0, int p1, int p2, char* p3, int p4);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetEnhMetaFileBits(HENHMETAFILE__* p0, uint p1, byte* p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetTempPathW(uint p0, char* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int ClosePrinter(void* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int _wremove(char* p0);

/// <summary>
/// Takes a generic handle. The reset code casts ln to void* to call it.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int DeleteObject(void* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe HFONT__* CreateFontIndirectW(tagLOGFONTW* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int StartDocW(HDC__* p0, _DOCINFOW* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int EndPage(HDC__* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int Arc(HDC__* p0, int p1, int p2, int p3, int p4, int p5, int p6, int p7, int p8);

/// <summary>
/// Draws from the current position set by MoveToEx to the given point. The cdsttx line helpers
/// always call MoveToEx right before this.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int LineTo(HDC__* p0, int p1, int p2);

/// <summary>
/// The cdsttx line helpers pass null as the last argument, so the previous pen position is
/// discarded rather than returned.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int MoveToEx(HDC__* p0, int p1, int p2, tagPOINT* p3);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void* calloc(ulong p0, ulong p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int ExtTextOutW(HDC__* p0, int p1, int p2, uint p3, tagRECT* p4, char* p5, uint p6, int* p7);

/// <summary>
/// Second azi overload, with a string-object second argument. The third azi overload takes a single
/// wide char.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ATL.al* azi(ATL.al* p0, ATL.al* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ATL.al* azk(ATL.al* p0, sbyte p1, int p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ATL.al* azk(ATL.al* p0, char* p1);

/// <summary>
/// azk overload with a string-object second argument. It differs from the char* overload only by
/// pointer type, so a cast at a call site changes which entry is used.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ATL.al* azk(ATL.al* p0, ATL.al* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bbf(CComboBox* p0, int p1, ATL.al* p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bbg(CComboBox* p0);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bbh(CGridCtrl* p0, int p1);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ATL.al* bbi(CGridCtrl* p0, ATL.al* p1, int p2, int p3);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bbj(CGridCtrl* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe CFileDialog* bbk(CFileDialog* p0, int p1, char* p2, char* p3, uint p4, char* p5, CWnd* p6, uint p7, int p8);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bbl(CFileDialog* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe long bbm(CFileDialog* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ATL.al* bbn(CFileDialog* p0, ATL.al* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int FreeLibrary(HINSTANCE__* p0);

/// <summary>
/// The parameter and result widths are 64-bit (ulong and long), matching the pointer-sized message
/// parameters and results of a 64-bit process.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe long SendMessageW(HWND__* p0, uint p1, ulong p2, long p3);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int AfxMessageBox(char* p0, uint p1, uint p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void* bbo(ulong p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void AfxThrowArchiveException(int p0, char* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe HINSTANCE__* LoadLibraryW(char* p0);

/// <summary>
/// apd passes both resource arguments as small integers cast to char*. That is the integer form
/// Windows resource functions accept in place of a name.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe HINSTANCE__* AfxFindResourceHandle(char* p0, char* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int acedInvoke(resbuf* p0, resbuf** p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bbp(CStatic* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern void AfxThrowInvalidArgException();

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void DDX_Control(CDataExchange* p0, int p1, CWnd* p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bbq(CButton* p0);

/// <summary>
/// One-argument native delete. amb forwards here with its pointer unchanged.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void delete(void* p0);

/// <summary>
/// apa calls this after setting errno. apa then goes on to return its error code, so whether this
/// handler returns decides whether the caller ever sees that code.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern void _invalid_parameter_noinfo();

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bbr(CListBox* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe HICON__* LoadIconW(HINSTANCE__* p0, char* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint bbs(CArchive* p0, void* p1, uint p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bbt(CArchive* p0, void* p1, uint p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ulong bbu(CArchive* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bbv(CArchive* p0, ulong p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe CDialog* bbw(CDialog* p0, uint p1, CWnd* p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bbx(CDialog* p0, char* p1, CWnd* p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe long bby(CDialog* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bbz(CDialog* p0);

/// <summary>
/// awu calls this after calling bcf(…, 1) on the same window.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bca(CDialog* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bcb(CDialog* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe CWnd* bcc(CWnd* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe CWnd* bcd(CWnd* p0, int p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bce(CWnd* p0, int p1);

/// <summary>
/// awr, aws and awu call this with 1 on their dialog, cast to CWnd*.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bcf(CWnd* p0, int p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bcg(CWnd* p0);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void TrMFC(CWnd* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe CWinApp* acedGetAcadWinApp();

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int acedGetSym(char* p0, resbuf** p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void azp(void* p0);

/// <summary>
/// azh overload with an ATL.am* second argument. Together with the char*, sbyte and char overloads
/// there are four azh signatures, chosen by the argument's static type.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ATL.al* azh(ATL.al* p0, ATL.am* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe CFile* bch(CFile* p0, char* p1, uint p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint bci(CFile* p0, void* p1, uint p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bcj(CFile* p0, void* p1, uint p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bck(CFile* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bcl(CFile* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int __CxxQueryExceptionSize();

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int __CxxDetectRethrow(void* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ATL.al* bcm(ATL.al* p0, ATL.al* p1, int p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ATL.al* bcn(ATL.al* p0, ATL.al* p1, int p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bco(ATL.al* p0, char* p1, int p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ATL.al* azh(ATL.al* p0, sbyte p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ATL.al* azh(ATL.al* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe CStdioFile* bcp(CStdioFile* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bcq(CStdioFile* p0, char* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bcr(CStdioFile* p0, ATL.al* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bcs(CStdioFile* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bct(CStdioFile* p0, char* p1, uint p2, CFileException* p3);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bcu(CStdioFile* p0);

/// <summary>
/// aoi calls this and ignores the exception link it receives.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern void AfxTryCleanup();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe CGridCtrl* bcv(CGridCtrl* p0, int p1, int p2, int p3, int p4, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p5);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bcw(CGridCtrl* p0, int p1);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bcx(CGridCtrl* p0, int p1);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bcy(CGridCtrl* p0, int p1);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bcz(CGridCtrl* p0, int p1);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bda(CGridCtrl* p0, int p1);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bdb(CGridCtrl* p0, _GV_ITEM* p1);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bdc(CGridCtrl* p0, int p1, int p2, char* p3);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bdd(CGridCtrl* p0, char* p1, int p2);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bde(CGridCtrl* p0);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bdf(CGridCtrl* p0, uint p1);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bdg(CGridCtrl* p0);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bdh(CGridCtrl* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe AFX_EXCEPTION_LINK* bdi(AFX_EXCEPTION_LINK* p0);

/// <summary>
/// apd calls this with the module handle found by AfxFindResourceHandle and the masked menu
/// identifier.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe HMENU__* LoadMenuW(HINSTANCE__* p0, char* p1);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe CCellID* bdj(CGridCtrl* p0, CCellID* p1, CPoint p2, int p3);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bdk(CGridCtrl* p0, int p1);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bdl(CGridCtrl* p0, int p1, uint p2, int p3);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bdm(CGridCtrl* p0, CCellID* p1);

/// <summary>
/// bdn has two overloads, this CCellID* one and a CCellRange* one. The pointer type at the call
/// site decides which one runs.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bdn(CGridCtrl* p0, CCellID* p1);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void TrMenu(CMenu* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe HMENU__* GetSubMenu(HMENU__* p0, int p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bdo(CMenu* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe CMenu* bdp(HMENU__* p0);

/// <summary>
/// apd returns this call's int result, passing it the CMenu and the menu handle from LoadMenuW.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bdq(CMenu* p0, HMENU__* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bdr(CMenu* p0, uint p1, int p2, int p3, CWnd* p4, tagRECT* p5);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int ClientToScreen(HWND__* p0, tagPOINT* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe HWND__* SetCapture(HWND__* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe CWnd* bds(HWND__* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bdt(CWnd* p0, tagRECT* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe CWnd* bdu(CWnd* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetClientRect(HWND__* p0, tagRECT* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe char* wcsrchr(char* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe char* fgetws(char* p0, int p1, _iobuf* p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int acedTrans(double* p0, resbuf* p1, resbuf* p2, int p3, double* p4);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe char* wcschr(char* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int acedAlert(char* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int acedGetFileD(char* p0, char* p1, char* p2, int p3, resbuf* p4);

/// <summary>
/// Takes a 32-bit offset, unlike _fseeki64 above.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int fseek(_iobuf* p0, int p1, int p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ATL.IAtlStringMgr* bdv(ATL.al* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ATL.al* azk(ATL.al* p0, ATL.IAtlStringMgr* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bdw(ATL.am* p0, char* p1, int p2, char* p3, int p4);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bdx(char* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bdz(CCmdTarget* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bea(CCmdTarget* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void DDX_Radio(CDataExchange* p0, int p1, int* p2);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void LiberaLPnt(PUNTO** p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void beb(CWnd* p0, char* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bec(CWnd* p0, ATL.al* p1);

/// <summary>
/// aqg calls this on its dialog cast to CWnd* and ignores the long result.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe long bed(CWnd* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe char* wcsncpy(char* p0, char* p1, ulong p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bee(ATL.al* p0, uint p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ATL.al* bef(ATL.al* p0, ATL.al* p1, int p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ATL.al* beg(ATL.al* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ATL.al* beh(ATL.al* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ATL.al* bei(ATL.al* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bej(ATL.al* p0, char* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ATL.al* azi(ATL.al* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bek(ATL.am* p0, int p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bel(ATL.am* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe char* bem(ATL.am* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static extern unsafe bool ben(ATL.am* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe char* beo(ATL.am* p0, int p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bep(ATL.am* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe CMemFile* beq(CMemFile* p0, byte* p1, uint p2, uint p3);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void ber(CMemFile* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint bes(CMemFile* p0, void* p1, uint p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bet(CMemFile* p0, void* p1, uint p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ulong beu(CMemFile* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void* GlobalReAlloc(void* p0, ulong p1, uint p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GlobalUnlock(void* p0);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bev(CGridCtrl* p0, int p1, int p2);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bew(CGridCtrl* p0, int p1);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bex(CGridCtrl* p0, int p1, int p2);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe CCellID* bey(CGridCtrl* p0, CCellID* p1, int p2, int p3);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bez(CGridCtrl* p0, int p1, int p2, uint p3);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint bfa(CGridCtrl* p0, int p1, int p2);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bfb(CGridCtrl* p0, int p1, int p2);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bfc(CGridCtrl* p0, int p1, int p2, CRuntimeClass* p3);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe CCellRange* bfd(CGridCtrl* p0, CCellRange* p1);

/// <summary>
/// First of two bfe overloads: six ints here, and a CCellRange* with two ints in the other.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bfe(CGridCtrl* p0, int p1, int p2, int p3, int p4, int p5, int p6);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bfe(CGridCtrl* p0, CCellRange* p1, int p2, int p3);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bdn(CGridCtrl* p0, CCellRange* p1);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bff(CGridCtrl* p0, int p1, int p2, long p3);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe long bfh(CGridCtrl* p0, CCellRange* p1);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe CCellID* bfi(CGridCtrl* p0, CCellID* p1, int p2);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bfj(CGridCtrl* p0);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bfk(CGridCtrl* p0, int p1, int p2, CPoint p3, uint p4);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bfl(CGridCtrl* p0, int p1, int p2, ATL.al* p3);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bfm(CGridCtrl* p0, CCellID* p1);

/// <summary>
/// asx forwards its three key-message values here unchanged.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bfn(CGridCtrl* p0, uint p1, uint p2, uint p3);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bfo(CGridCtrl* p0, uint p1, CPoint p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe COleDataSource* bfp(COleDataSource* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bfq(COleDataSource* p0, ushort p1, void* p2, tagFORMATETC* p3);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bfr(COleDataSource* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void* GlobalLock(void* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int IsWindow(HWND__* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe CSharedFile* bfs(CSharedFile* p0, uint p1, uint p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void* bft(CSharedFile* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bfu(CSharedFile* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ulong GlobalSize(void* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bfv(CImageList* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe CRuntimeClass* bfw();

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bfx(CEdit* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bfy(CObject* p0, CRuntimeClass* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe COleDataObject* bfz(COleDataObject* p0);

/// <summary>
/// asn forwards its COleDataObject pointer to this.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bga(COleDataObject* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bgb(COleDataObject* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void* bgc(COleDataObject* p0, ushort p1, tagFORMATETC* p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bgd(COleDataObject* p0, ushort p1, tagFORMATETC* p2);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe CRuntimeClass* bge();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bgf(CGridCellReale* p0, int p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void* _recalloc(void* p0, ulong p1, ulong p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int EnableMenuItem(HMENU__* p0, uint p1, uint p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int InvalidateRect(HWND__* p0, tagRECT* p1, int p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe HWND__* GetParent(HWND__* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int wcsncmp(char* p0, char* p1, ulong p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int _wtol(char* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int iswdigit(ushort p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int _wcsicmp(char* p0, char* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe ATL.al* bgg(ATL.al* p0, ATL.al* p1, char* p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetWindowRect(HWND__* p0, tagRECT* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int acedSSFree(long* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int GetSystemMetrics(int p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe long DispatchMessageW(tagMSG* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe CImageList* bgh(CImageList* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bgi(CImageList* p0, char* p1, int p2, int p3, uint p4);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int acdbHandEnt(char* p0, long* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int acedSSAdd(long* p0, long* p1, long* p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int TranslateMessage(tagMSG* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bgj(CDialog* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int bgk(CDialog* p0, tagMSG* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bgl(CWnd* p0, int p1, int p2, int p3, int p4, int p5);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void bgm(CWnd* p0, tagRECT* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void DDX_Check(CDataExchange* p0, int p1, int* p2);

/// <summary>
/// First of three DDX_Text overloads, for a string object, a double and an int. The pointer type of
/// the third argument selects the conversion the native side performs.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void DDX_Text(CDataExchange* p0, int p1, ATL.al* p2);

/// <summary>
/// MoveFile forwards here unchanged.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int MoveFileW(char* p0, char* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe AcRxClass* bgn();

/// <summary>
/// DeleteFile forwards here unchanged.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int DeleteFileW(char* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe CDynLinkLibrary* bgo(CDynLinkLibrary* p0, AFX_EXTENSION_MODULE* p1, int p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void AfxTermExtensionModule(AFX_EXTENSION_MODULE* p0, int p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int AfxInitExtensionModule(AFX_EXTENSION_MODULE* p0, HINSTANCE__* p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe AcRxClass* bgp();

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe resbuf* acdbEntGet(long* p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe resbuf* mio_assoc(resbuf* p0, int p1);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe HICON__* ImageList_GetIcon(_IMAGELIST* p0, int p1, uint p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void DDX_Text(CDataExchange* p0, int p1, double* p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void DDX_Text(CDataExchange* p0, int p1, int* p2);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern void _Init_thread_wait_v2();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern void _Init_thread_notify();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern void _Init_thread_unlock();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern void _Init_thread_lock();

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void** __current_exception_context();

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern void terminate();

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void** __current_exception();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern unsafe void* _getFiberPtrId();

/// <summary>
/// ayl calls this only while ahi is true, then marks native startup as uninitialized.
/// </summary>
[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern void _cexit();

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern void Sleep(uint p0);

[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern void abort();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
[System.Security.SuppressUnmanagedCodeSecurity]
internal static extern void __security_init_cookie();

/// <summary>
/// Turns an HRESULT into a thrown MFC exception. Only -2147024882 (0x8007000E) goes to
/// AfxThrowMemoryException. Every other value, including 0 and other success values, goes to
/// AfxThrowOleException with hr attached, so this method never completes normally. asm feeds it the
/// HRESULT built from GetLastError.
/// </summary>
internal static void aie(int hr)
{
    // Exact match only. With GetLastError returning 14, asm builds 0x80070000 | 14 = 0x8007000E,
    // which as an int is this value and lands here.
    if (hr == -2147024882)
    {
        // MFC's memory exception carries no code, so on this path the hr value is not passed
        // along.
        AfxThrowMemoryException();
    }
    // Reached for any hr other than the memory value. The exception carries hr, so the caller's
    // catch can read the original code.
    AfxThrowOleException(hr);
    return;
}

/// <summary>
/// Registers aii through _atexit_m. Nothing here runs aii directly; it runs only when that exit
/// list is processed.
/// </summary>
internal static unsafe void aih()
{
    _atexit_m((delegate*<void>)&aii);
}

/// <summary>
/// Writes 0 into the first 8 bytes at i and returns the same pointer, so a caller can clear an
/// AcDbObjectId in place and use the result in the same expression. The long store assumes the id
/// occupies at least 8 bytes.
/// </summary>
internal static unsafe AcDbObjectId* aiw(AcDbObjectId* i)
{
    *(long*)i = 0L;
    return i;
}

internal static unsafe void ajc(std.dc* i)
{
}

internal static unsafe void ajf(std.de._Bxty* i)
{
}

/// <summary>
/// Returns 9223372036854775807 (long.MaxValue) for any i, without reading it. all returns one less.
/// </summary>
internal static unsafe ulong aji(std.ct* i)
{
    return 9223372036854775807ul;
}

internal static unsafe sbyte* ajj(std.dh* i, ulong _Count)
{
    void* memory;
    // A zero request gives null, so a zero-length result must never be dereferenced or passed to a
    // delete that rejects null.
    if (_Count == 0ul)
    {
        memory = null;
    }
    else if (_Count >= 4096ul)
    {
        // Boundary is inclusive: exactly 4096 bytes goes here, 4095 goes to @new.
        memory = ajk(_Count);
    }
    else
    {
        // Small nonzero requests only, from 1 to 4095 bytes.
        memory = @new(_Count);
    }
    return (sbyte*)memory;
}

/// <summary>
/// Launches dblinkerapp.exe from the folder of the executing assembly with the mode word
/// Start_arch2 and six strings copied from the native wide-character arguments. It blocks until the
/// helper exits and returns the helper's exit code. If starting or waiting throws, a message box
/// shows the error text and the exe path and the method returns 0, the same value a helper that
/// ends normally with code 0 gives.
/// </summary>
internal static unsafe int ajl(Pregeo* i, char* db_userNamestr, char* query, char* bookFileNamestr, char* vertsFileNamestr, char* SURFileName, char* bknamesFileName)
{
    // new string(char*) copies up to the first null character, so every argument must be a
    // null-terminated wide string. A null pointer yields an empty string rather than an exception.
    string userprofilefilename = new string(db_userNamestr);
    string stringbuf2 = new string(query);
    string polyFileName = new string(bookFileNamestr);
    string TingFileName = new string(vertsFileNamestr);
    string surFileName = new string(SURFileName);
    string bookNamesFileName = new string(bknamesFileName);
    // Location is the full path of the loaded file. It is an empty string for an assembly loaded
    // from bytes, which changes the path built below.
    string exepack = System.Reflection.Assembly.GetExecutingAssembly().Location;
    // Example: for D:\bin\x.dll, lat is the index of the last backslash and Remove(lat + 1) keeps
    // D:\bin\, so exename becomes D:\bin\dblinkerapp.exe. With no backslash, lat is -1 and
    // Remove(0) empties the string, leaving a bare file name that is looked up relative to the
    // current directory.
    int lat = exepack.LastIndexOf("\\");
    exepack = exepack.Remove(lat + 1);
    string exename = exepack + "dblinkerapp.exe";
    // Built from the file name only. The arguments go in through ArgumentList, which quotes each
    // entry on its own, so spaces in paths or in the query stay inside one argument.
    System.Diagnostics.ProcessStartInfo prstifo = new System.Diagnostics.ProcessStartInfo(exename);
    // The helper reads arguments by position. Order here: mode word, user profile file, query,
    // book file, vertices file, SUR file, book-names file. Changing the order breaks the contract
    // with dblinkerapp.exe.
    prstifo.ArgumentList.Add("Start_arch2");
    prstifo.ArgumentList.Add(userprofilefilename);
    prstifo.ArgumentList.Add(stringbuf2);
    prstifo.ArgumentList.Add(polyFileName);
    prstifo.ArgumentList.Add(TingFileName);
    prstifo.ArgumentList.Add(surFileName);
    prstifo.ArgumentList.Add(bookNamesFileName);
    // The helper starts with a visible window rather than hidden.
    prstifo.CreateNoWindow = false;
    prstifo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
    // Stays 0 unless the helper runs and exits, so the catch path returns 0.
    int ret = 0;
    try
    {
        // Start throws when the file is missing or cannot run, and the catch below handles that.
        System.Diagnostics.Process prs = System.Diagnostics.Process.Start(prstifo);
        // No timeout: the calling thread blocks for as long as the helper runs.
        prs.WaitForExit();
        // Read only after WaitForExit, when the exit code is available.
        ret = prs.ExitCode;
    }
    catch (System.Exception e)
    {
        // Reports any failure to start or wait, with exename appended so a wrong path shows up
        // directly. The exception is not rethrown.
        System.Windows.Forms.MessageBox.Show(e.Message + " " + exename);
    }
    return ret;
}

/// <summary>
/// Launches dblinkerapp.exe from the assembly's folder with Start_taf2, the profile file, the
/// points file, the query and the point count, and waits for it to exit. Before launching it writes
/// 0 into the first 4 bytes at i, so that int is cleared even when the launch fails. It returns the
/// helper's exit code, or 0 after showing a message box if starting or waiting throws.
/// </summary>
internal static unsafe int ajm(Pregeo* i, char* db_userNamestr, char* query, char* fullfilepath_pfpoints, int allPfpoints)
{
    // Null-terminated wide strings are required, as in ajl. A null pointer becomes an empty
    // string.
    string userprofilefilename = new string(db_userNamestr);
    string stringbuf2 = new string(query);
    string polyfileName = new string(fullfilepath_pfpoints);
    string exepack = System.Reflection.Assembly.GetExecutingAssembly().Location;
    // The same directory trimming as ajl. A path with no backslash leaves only the bare exe name.
    int lat = exepack.LastIndexOf("\\");
    exepack = exepack.Remove(lat + 1);
    string exename = exepack + "dblinkerapp.exe";
    System.Diagnostics.ProcessStartInfo prstifo = new System.Diagnostics.ProcessStartInfo(exename);
    // Position contract for Start_taf2: the points file comes before the query, the reverse of the
    // order ajl uses for Start_arch2.
    prstifo.ArgumentList.Add("Start_taf2");
    prstifo.ArgumentList.Add(userprofilefilename);
    prstifo.ArgumentList.Add(polyfileName);
    prstifo.ArgumentList.Add(stringbuf2);
    // Sent as a decimal string with no grouping, e.g. 1500 becomes "1500". A negative count keeps
    // its minus sign.
    prstifo.ArgumentList.Add(allPfpoints.ToString());
    prstifo.CreateNoWindow = false;
    prstifo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
    *(int*)i = 0;
    // Stays 0 when the start fails, matching the value cleared at i just above.
    int ret = 0;
    try
    {
        System.Diagnostics.Process prs = System.Diagnostics.Process.Start(prstifo);
        // Blocks without a timeout until the helper ends.
        prs.WaitForExit();
        ret = prs.ExitCode;
    }
    catch (System.Exception e)
    {
        // Shows the exception message and the full exe path, then falls through to return 0.
        System.Windows.Forms.MessageBox.Show(e.Message + " " + exename);
    }
    return ret;
}

/// <summary>
/// Forwards to bag after casting i to std.da*. The cast assumes a std.da view starts at offset 0 of
/// a std.du. The 64-bit count and result pass through unchanged.
/// </summary>
internal static unsafe long aka(std.du* i, char* _Ptr, long _Count)
{
    return bag((std.da*)i, _Ptr, _Count);
}

/// <summary>
/// Same forwarding as aka, but to bah, with the same layout assumption behind the cast.
/// </summary>
internal static unsafe long akb(std.du* i, char* _Ptr, long _Count)
{
    return bah((std.da*)i, _Ptr, _Count);
}

internal static unsafe void akq(std.db* i)
{
}

internal static unsafe void ala(std.dd._Bxty* i)
{
}

/// <summary>
/// Maps 65535, the all-ones 16-bit value, to 0 and passes every other value through. Examples:
/// 65535 → 0, 10 → 10, 0 → 0.
/// </summary>
internal static ushort ald(ushort _Meta)
{
    ushort value;
    // The only remapped input. 65534 is returned as is.
    if (_Meta == 65535)
    {
        value = 0;
    }
    else
    {
        value = _Meta;
    }
    ushort i = value;
    return i;
}

/// <summary>
/// Returns 9223372036854775806, one below long.MaxValue, for any i, without reading it.
/// </summary>
internal static unsafe ulong all(std.cu* i)
{
    return 9223372036854775806ul;
}

internal static unsafe char* aln(std.dg* i, ulong _Count)
{
    // long.MaxValue is the largest count whose doubling fits in ulong: (2^63 − 1) × 2 = 2^64 − 2.
    // A count of 2^63 would wrap to 0 bytes.
    if (_Count > 9223372036854775807ul)
    {
        aiq();
    }
    // Counts of 2048 chars or more give 4096 bytes or more and so take the ajk path.
    ulong byteCount = _Count * 2ul;
    void* memory;
    if (byteCount == 0ul)
    {
        // A zero count returns null, as in ajj.
        memory = null;
    }
    else if (byteCount >= 4096ul)
    {
        // Boundary is inclusive: exactly 2048 chars (4096 bytes) lands here.
        memory = ajk(byteCount);
    }
    else
    {
        memory = @new(byteCount);
    }
    return (char*)memory;
}

internal static unsafe void alr(CdGenApplicazione* i)
{
}

/// <summary>
/// Returns the object's own address as a wide-character pointer, so callers read characters
/// directly from the first bytes of the object. Nothing is copied or checked.
/// </summary>
internal static unsafe char* alx(CdGenApplicazione* i)
{
    return (char*)i;
}

/// <summary>
/// Releases the handles that the current lp value calls for, then sets lp to 0. lp 1: DeleteObject
/// on ln, then DeleteDC on lo. lp 2: first closes lq with CloseEnhMetaFile and deletes the returned
/// handle, then does the same two steps. Any other value releases nothing. The result is 1 in every
/// case.
/// </summary>
internal static unsafe int cdstmfResettaStampa()
{
    // Only 1 and 2 release anything, so an lp of 0 or any other value makes the reset a no-op
    // apart from clearing lp.
    if (lp != 1)
    {
        if (lp == 2)
        {
            // The handle from CloseEnhMetaFile is deleted at once, so nothing keeps a handle to
            // what was recorded.
            DeleteEnhMetaFile(CloseEnhMetaFile(lq));
            // Done before DeleteDC, so the object is released while the device context still
            // exists.
            DeleteObject((void*)ln);
            DeleteDC(lo);
        }
    }
    else
    {
        // The lp 1 path does the same two releases as the lp 2 path, without the metafile step.
        DeleteObject((void*)ln);
        DeleteDC(lo);
    }
    // Cleared so a second reset releases nothing twice and still returns 1.
    lp = 0;
    return 1;
}

/// <summary>
/// Opens a text-grid print job on top of cdstmfIniziaDoc. ls moves 0 → 1 here, 1 → 2 in
/// cdsttxIniziaPag, 2 → 1 in cdsttxTerminaPag and 1 → 0 in cdsttxTerminaDoc, and
/// cdsttxResettaStampa forces 0 from any value. Each step returns 0 and changes nothing when ls is
/// not the expected value. On success the page and margin rectangles, grid size and cell size are
/// copied from the cdstmf globals, and the page counter starts at 1.
/// </summary>
internal static int cdsttxIniziaDoc(CdStImpostazStampa impostaz, int numCol)
{
    // A job already open (ls 1 or 2) is refused rather than restarted. A caller must finish the
    // job or reset first.
    if (ls != 0)
    {
        return 0;
    }
    // If the underlying job fails to start, ls stays 0 and none of the cdsttx values are touched.
    if (cdstmfIniziaDoc(impostaz, numCol) == 0)
    {
        return 0;
    }
    // A snapshot: later changes to the cdstmf values are not seen by this job. The line and cursor
    // helpers compute every coordinate from these copies.
    cdsttxRettPag = cdstmfRettPag;
    cdsttxRettMarg = cdstmfRettMarg;
    cdsttxNumRighe = cdstmfNumRighe;
    cdsttxNumCol = cdstmfNumCol;
    cdsttxLarghCar = cdstmfLarghCar;
    cdsttxAltCar = cdstmfAltCar;
    // Page numbers are 1-based. cdsttxTerminaPag adds 1 after each completed page.
    cdsttxPagCorr = 1;
    // Only now may cdsttxIniziaPag and cdsttxTerminaDoc run.
    ls = 1;
    return 1;
}

/// <summary>
/// Starts a page within an open job. It requires ls 1 and stores cdstmfIniziaPag's result in lt,
/// the handle that MoveToEx and LineTo later draw on. A null result returns 0 and leaves ls at 1,
/// so the caller may retry or end the document. On success the cursor goes to row 1, column 1 and
/// ls becomes 2.
/// </summary>
internal static unsafe int cdsttxIniziaPag()
{
    // Refuses when no job is open (0) or a page is already open (2).
    if (ls != 1)
    {
        return 0;
    }
    lt = cdstmfIniziaPag();
    // A null handle counts as failure. Drawing on it would fail in every line helper.
    if (lt == null)
    {
        return 0;
    }
    // Rows and columns are 1-based. The coordinate formulas subtract 1, so row 1 and column 1 map
    // to the top-left cell.
    cdsttxRigaCorr = 1;
    cdsttxColCorr = 1;
    // Only now do the printing helpers and cdsttxTerminaPag accept calls.
    ls = 2;
    return 1;
}

/// <summary>
/// Moves the cursor to column 1 of the next row. On the last row the cursor stays put, column
/// included, and 1 is still returned, so a caller cannot see from the result that the page is full.
/// Example with 60 rows: row 59 → row 60, column 1; row 60 stays row 60 with its column unchanged.
/// </summary>
internal static int cdsttxStampaRigaVuota()
{
    // Needs an open page. Outside one it returns 0 and moves nothing.
    if (ls != 2)
    {
        return 0;
    }
    // Strictly less than, so the cursor never goes past cdsttxNumRighe.
    if (cdsttxRigaCorr < cdsttxNumRighe)
    {
        cdsttxRigaCorr = cdsttxRigaCorr + 1;
        // Column reset happens only together with a row advance.
        cdsttxColCorr = 1;
    }
    return 1;
}

/// <summary>
/// Draws a horizontal line through the vertical middle of one row, from the middle of the start
/// column to the middle of the end column. Nonzero riga and colonna move the cursor for good before
/// drawing, and 0 keeps the current position. An aColonna of 0 means through the last column.
/// Afterwards the cursor sits one column past the line's end, and a nonzero aCapo moves it to the
/// next row through cdsttxStampaRigaVuota.
/// </summary>
internal static unsafe int cdsttxStampaLineaOrizz(int riga, int colonna, int aColonna, int aCapo)
{
    // Requires ls 2 (an open page). Otherwise nothing moves and 0 is returned.
    if (ls != 2)
    {
        return 0;
    }
    // 0 is the "keep current" value, so row 0 can never be chosen explicitly. Valid rows start at
    // 1.
    if (riga != 0)
    {
        cdsttxRigaCorr = riga;
    }
    if (colonna != 0)
    {
        cdsttxColCorr = colonna;
    }
    int aColonna2;
    // 0 means "to the last column". Any other value is used as is, without a range check.
    if (aColonna != 0)
    {
        aColonna2 = aColonna;
    }
    else
    {
        aColonna2 = cdsttxNumCol;
    }
    aColonna = aColonna2;
    // Integer division: an odd width loses the remainder, e.g. width 9 gives 4.
    int halfWidth = cdsttxLarghCar / 2;
    // Worked example: width 10, height 20, cursor at row 3, column 2, aColonna 5 → halfWidth 5,
    // start x = 1×10+5 = 15, endX = 4×10+5 = 45.
    int endX = (aColonna - 1) * cdsttxLarghCar + halfWidth;
    // Same example: y = 2×20 + 20/2 = 50, the middle of row 3. Both ends share this y, so the line
    // is exactly horizontal.
    int y = (cdsttxRigaCorr - 1) * cdsttxAltCar + cdsttxAltCar / 2;
    // Null last argument: the old pen position is not needed, because the next call draws from
    // this point.
    MoveToEx(lt, (cdsttxColCorr - 1) * cdsttxLarghCar + halfWidth, y, null);
    LineTo(lt, endX, y);
    // In the example the cursor moves to column 6. With aColonna equal to cdsttxNumCol it moves
    // one past the last column, and nothing here checks that.
    cdsttxColCorr = aColonna + 1;
    if (aCapo != 0)
    {
        // Its result is ignored. It cannot be refused here because ls is 2, and on the last row it
        // simply leaves the cursor in place.
        cdsttxStampaRigaVuota();
    }
    return 1;
}

/// <summary>
/// Draws a vertical line through the horizontal middle of one column, from the middle of a start
/// row to the middle of an end row. Each argument left at 0 falls back to the current row, the
/// current column or the last row. Unlike the horizontal helper, it never moves the cursor.
/// </summary>
internal static unsafe int cdsttxStampaLineaVert(int riga, int colonna, int aRiga)
{
    // Needs an open page, like the other drawing helpers.
    if (ls != 2)
    {
        return 0;
    }
    int riga2;
    // A fallback to the current row only for this call. The cursor itself is not updated.
    if (riga != 0)
    {
        riga2 = riga;
    }
    else
    {
        riga2 = cdsttxRigaCorr;
    }
    riga = riga2;
    int colonna2;
    if (colonna != 0)
    {
        colonna2 = colonna;
    }
    else
    {
        colonna2 = cdsttxColCorr;
    }
    colonna = colonna2;
    int aRiga2;
    // 0 means "down to the last row", e.g. cdsttxNumRighe 60 draws to the middle of row 60.
    if (aRiga != 0)
    {
        aRiga2 = aRiga;
    }
    else
    {
        aRiga2 = cdsttxNumRighe;
    }
    aRiga = aRiga2;
    // Worked example: width 10, column 3 → x = 2×10 + 5 = 25.
    int x = (colonna - 1) * cdsttxLarghCar + cdsttxLarghCar / 2;
    int halfHeight = cdsttxAltCar / 2;
    // With height 20, from row 2 to 60 the start y is 1×20+10 = 30 and endY = 59×20+10 = 1190. An
    // end row above the start row simply draws the line upward.
    int endY = (aRiga - 1) * cdsttxAltCar + halfHeight;
    MoveToEx(lt, x, (riga - 1) * cdsttxAltCar + halfHeight, null);
    // Same x for both ends, so the line is exactly vertical.
    LineTo(lt, x, endY);
    return 1;
}

/// <summary>
/// Ends the current page. It requires ls 2. When cdstmfTerminaPag fails it returns 0 and leaves ls
/// at 2, so the page still counts as open. On success the page counter goes up by 1 and ls returns
/// to 1, ready for another cdsttxIniziaPag or for cdsttxTerminaDoc.
/// </summary>
internal static int cdsttxTerminaPag()
{
    if (ls != 2)
    {
        return 0;
    }
    // Failure leaves the page counter and state unchanged, so a retry or a reset is still
    // possible.
    if (cdstmfTerminaPag() == 0)
    {
        return 0;
    }
    // Counts completed pages plus one. After the first page it reads 2.
    cdsttxPagCorr = cdsttxPagCorr + 1;
    ls = 1;
    return 1;
}

/// <summary>
/// Ends the job. It requires ls 1, so an open page (ls 2) must be ended with cdsttxTerminaPag
/// first, or this returns 0. If cdstmfTerminaDoc fails, ls stays 1.
/// </summary>
internal static int cdsttxTerminaDoc()
{
    if (ls != 1)
    {
        return 0;
    }
    if (cdstmfTerminaDoc() == 0)
    {
        return 0;
    }
    // Back to idle: a new cdsttxIniziaDoc is accepted now.
    ls = 0;
    return 1;
}

/// <summary>
/// Abandons the job from any state. cdstmfResettaStampa is called only when a job was open (ls 1 or
/// 2), and its result is returned. As shown, that result is always 1, and 1 is also returned when
/// nothing was open. ls ends at 0 in every case.
/// </summary>
internal static int cdsttxResettaStampa()
{
    int ret = 1;
    // With ls 0 or any other value, the underlying handles are left alone.
    if (ls == 1 || ls == 2)
    {
        ret = cdstmfResettaStampa();
    }
    // Set even when the underlying reset reports failure, so the text layer never stays stuck in a
    // half-open state.
    ls = 0;
    return ret;
}

/// <summary>
/// Empty body: this three-argument form frees nothing. It differs from the other placement
/// overloads only by its c.__clr_placement_new_t tag type.
/// </summary>
internal static unsafe void delete(void* A_0, void* A_1, c.__clr_placement_new_t A_2)
{
}

internal static unsafe void ama(CObject* i)
{
}

/// <summary>
/// Forwards p unchanged to the one-argument native delete, null included.
/// </summary>
internal static unsafe void amb(void* p)
{
    delete(p);
}

/// <summary>
/// Returns amk's map and never reads i, so every instance gets the same map.
/// </summary>
internal static unsafe AFX_MSGMAP* amj(CEsportaDlg* i)
{
    return amk();
}

/// <summary>
/// Empty, like the other placement overloads. Only the e.__clr_placement_new_t tag type tells it
/// apart.
/// </summary>
internal static unsafe void delete(void* A_0, void* A_1, e.__clr_placement_new_t A_2)
{
}

/// <summary>
/// Calls AfxTryCleanup without reading the link it receives.
/// </summary>
internal static unsafe void aoi(AFX_EXCEPTION_LINK* i)
{
    AfxTryCleanup();
}

/// <summary>
/// Returns aor's map. i is ignored, so the map is shared by every instance.
/// </summary>
internal static unsafe AFX_MSGMAP* aoq(CFormatiDlg* i)
{
    return aor();
}

/// <summary>
/// A bounded copy that reports errors by code. It returns 0 when _SourceSize is 0, without checking
/// the pointers. It returns 22 when either pointer is null and 34 when the destination is smaller
/// than the source; each error is also written to errno and passed to _invalid_parameter_noinfo.
/// Otherwise it copies with memmove and returns 0. Example: destination 16, source 20 → 34, nothing
/// copied.
/// </summary>
internal static unsafe int apa(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
{
    // Checked first, so a zero-length copy succeeds even with null pointers.
    if (_SourceSize == 0ul)
    {
        return 0;
    }
    // The destination is checked before the source, so with both null the error reported comes
    // from this branch.
    if (_Destination == null)
    {
        *_errno() = 22;
        _invalid_parameter_noinfo();
        return 22;
    }
    if (_Source == null)
    {
        *_errno() = 22;
        _invalid_parameter_noinfo();
        return 22;
    }
    // Exact fit is allowed: destination 16 and source 16 copies all 16 bytes.
    if (_DestinationSize < _SourceSize)
    {
        *_errno() = 34;
        _invalid_parameter_noinfo();
        return 34;
    }
    // memmove tolerates overlapping ranges, so copying within one buffer works.
    memmove(_Destination, _Source, _SourceSize);
    return 0;
}

/// <summary>
/// Loads a menu resource and hands it to bdq with the CMenu, returning bdq's result. The identifier
/// is cut to its low 16 bits and passed as a pointer-sized integer, the form Windows resource
/// functions accept instead of a name. Both the lookup and the load use that integer, with 4 as the
/// resource type.
/// </summary>
internal static unsafe int apd(CMenu* i, uint nIDResource)
{
    long resourceId;
    // Keeps only the low 16 bits: 70000 becomes 70000 − 65536 = 4464. Values below 65536 are what
    // the resource functions treat as numeric identifiers rather than string pointers.
    resourceId = (uint)(ushort)nIDResource;
    // AfxFindResourceHandle first finds the module holding the resource, and LoadMenuW then loads
    // from that module. Whatever that lookup yields, including a failed one, goes straight into
    // LoadMenuW and bdq unchecked.
    return bdq(i, LoadMenuW(AfxFindResourceHandle((char*)resourceId, (char*)4L), (char*)resourceId));
}

/// <summary>
/// Returns apf's map. The grid pointer is ignored.
/// </summary>
internal static unsafe AFX_MSGMAP* ape(CFormatiGridCtrl* i)
{
    return apf();
}

/// <summary>
/// Returns aqf's map for every instance.
/// </summary>
internal static unsafe AFX_MSGMAP* aqe(CImportaDlg* i)
{
    return aqf();
}

/// <summary>
/// Ignores the key code, repeat count and flags, and calls bed on the dialog viewed as a CWnd,
/// discarding its result.
/// </summary>
internal static unsafe void aqg(CImportaDlg* i, uint nChar, uint nRepCnt, uint nFlags)
{
    bed((CWnd*)i);
}

internal static unsafe void aqn(CImportaDlg* i)
{
}

internal static unsafe void delete(void* A_0, void* A_1, d.__clr_placement_new_t A_2)
{
}

/// <summary>
/// Forwards to anb with i reinterpreted as ek*. The cast treats the start of the CIntestazione as
/// that type.
/// </summary>
internal static unsafe void arh(CIntestazione* i)
{
    anb((ek*)i);
}

/// <summary>
/// Builds an HRESULT from the thread's last Win32 error and throws it through aie, so it never
/// returns normally. Values that are 0 or negative as int are used unchanged. Positive codes keep
/// their low 16 bits and get 0x80070000 added. Example: error 5 → 0x80070005, an OLE exception.
/// Error 14 → 0x8007000E, a memory exception. Error 0 → hr 0, which aie still throws as an OLE
/// exception.
/// </summary>
internal static void asm()
{
    // Must be read before any other call that could overwrite the thread's last error.
    uint error = GetLastError();
    uint hr;
    // The int view sorts codes: 0 and values with the top bit set, which are already
    // HRESULT-shaped, are passed through as they are.
    if ((int)error <= 0)
    {
        hr = error;
    }
    else
    {
        // Example: 1 → 0x80070001. Any bits above the low 16 are dropped, e.g. 0x10005 gives the
        // same result as 5.
        hr = error & 65535u | 2147942400u;
    }
    aie((int)hr);
}

/// <summary>
/// Forwards to bga with the same pointer.
/// </summary>
internal static unsafe void asn(COleDataObject* i)
{
    bga(i);
}

/// <summary>
/// Returns asq's map. i is not read.
/// </summary>
internal static unsafe AFX_MSGMAP* asp(CMyGridCtrl* i)
{
    return asq();
}

/// <summary>
/// Calls bbj on the grid viewed as its CGridCtrl base. The cast assumes that base starts at offset
/// 0.
/// </summary>
internal static unsafe void asw(CMySimbGridCtrl* i)
{
    bbj((CGridCtrl*)i);
}

/// <summary>
/// Passes the key code, repeat count and flags unchanged to bfn on the base-class view of the grid.
/// </summary>
internal static unsafe void asx(CMyGridCtrl* i, uint nChar, uint nRepCnt, uint nFlags)
{
    bfn((CGridCtrl*)i, nChar, nRepCnt, nFlags);
}

/// <summary>
/// Frees pBuff only when it is not the caller's fixed buffer, so a string that outgrew its inline
/// storage releases its heap copy. A heap pointer given here must come from the C runtime heap,
/// since free releases it. The length argument plays no part in the decision.
/// </summary>
internal static unsafe void aua(char* pBuff, char* pszFixedBuffer, int nFixedBufferLength)
{
    // Pointer identity is the only test. A pBuff equal to pszFixedBuffer is never freed, even if
    // both are null.
    if (pBuff != pszFixedBuffer)
    {
        free(pBuff);
    }
}

/// <summary>
/// Returns aud's map for any instance.
/// </summary>
internal static unsafe AFX_MSGMAP* auc(CMySimbGridCtrl* i)
{
    return aud();
}

/// <summary>
/// Returns auo's map. The dialog pointer is ignored.
/// </summary>
internal static unsafe AFX_MSGMAP* aun(CppqDlg* i)
{
    return auo();
}

/// <summary>
/// Always calls the wide-character DeleteFileW. lpFileName must be a null-terminated wide string,
/// and the Win32 result is returned as is.
/// </summary>
internal static unsafe int DeleteFile(char* lpFileName)
{
    return DeleteFileW(lpFileName);
}

/// <summary>
/// Always calls the wide-character MoveFileW. Both names must be null-terminated wide strings, and
/// the result is returned unchanged.
/// </summary>
internal static unsafe int MoveFile(char* lpExistingFileName, char* lpNewFileName)
{
    return MoveFileW(lpExistingFileName, lpNewFileName);
}

/// <summary>
/// Calls the three-argument avk with the same instance handle twice and returns its result. The
/// result is marshalled as a one-byte bool.
/// </summary>
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool avk(CAcExtensionModule* i, HINSTANCE__* hExtInst)
{
    return avk(i, hExtInst, hExtInst);
}

/// <summary>
/// Registers avo through _atexit_m. avo is empty, so running it at exit changes nothing.
/// </summary>
internal static unsafe void avn()
{
    _atexit_m((delegate*<void>)&avo);
}

internal static void avo()
{
}

/// <summary>
/// Returns avy's map, whichever dialog is passed.
/// </summary>
internal static unsafe AFX_MSGMAP* avx(CSimbDlg* i)
{
    return avy();
}

/// <summary>
/// Returns awh's map for every CVariaDlg.
/// </summary>
internal static unsafe AFX_MSGMAP* awg(CVariaDlg* i)
{
    return awh();
}

/// <summary>
/// awl through awp all call awk on the same dialog and do nothing else, so a change to awk changes
/// all five handlers at once.
/// </summary>
internal static unsafe void awl(CVariaDlg* i)
{
    awk(i);
}

internal static unsafe void awm(CVariaDlg* i)
{
    awk(i);
}

internal static unsafe void awn(CVariaDlg* i)
{
    awk(i);
}

internal static unsafe void awo(CVariaDlg* i)
{
    awk(i);
}

internal static unsafe void awp(CVariaDlg* i)
{
    awk(i);
}

/// <summary>
/// Calls bcf on the dialog, as a CWnd, with 1 and ignores its result. aws does exactly the same.
/// </summary>
internal static unsafe void awr(CVariaDlg* i)
{
    bcf((CWnd*)i, 1);
}

internal static unsafe void aws(CVariaDlg* i)
{
    bcf((CWnd*)i, 1);
}

/// <summary>
/// bcf(…, 1) runs before bca. Keep this order if either call is moved, because bca then runs on the
/// dialog after bcf has already been applied.
/// </summary>
internal static unsafe void awu(CVariaDlg* i)
{
    bcf((CWnd*)i, 1);
    bca((CDialog*)i);
}

/// <summary>
/// Rebuilds the GCHandle stored as a raw pointer in agv and returns it boxed as a ValueType, or
/// null when agv is null. Callers must unbox to GCHandle and check for null first.
/// </summary>
[System.Security.SecurityCritical]
[System.Diagnostics.DebuggerStepThrough]
internal static unsafe System.ValueType awv()
{
    // Guards FromIntPtr, which rejects a zero handle with an exception.
    if (agv != null)
    {
        nint handle = new System.IntPtr(agv);
        // The GCHandle struct is boxed, so the caller gets a copy of the handle, not the target
        // object.
        return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(handle);
    }
    return null;
}

/// <summary>
/// Clears agv, then passes value to awx. From here awv reports null until something stores a new
/// handle in agv.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
[System.Security.SecurityCritical]
internal static unsafe void aww(object value)
{
    agv = null;
    awx(value);
}

/// <summary>
/// Reports whether awy returns a non-null object. The int result and the byte comparison give the
/// same true or false as awy() != null.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
[System.Security.SecurityCritical]
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool axa()
{
    int result;
    if (awy() == null)
    {
        result = 0;
    }
    else
    {
        result = 1;
    }
    return (byte)result != 0;
}

/// <summary>
/// Takes a reference on the lock object. When axa reports none exists, a new object goes to aww and
/// agw restarts at 0. agw is then incremented. Example: first call → 1, second → 2. If awy still
/// returns null after aww, each call starts over at 1.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
[System.Security.SecurityCritical]
internal static void axb()
{
    // Checked on every call, so the object is created only while none is reported.
    bool initialized = axa();
    if (!initialized)
    {
        aww(new object());
        // Reset together with creation, so a count left over from an earlier object is not carried
        // forward.
        agw = 0;
    }
    agw = agw + 1;
}

/// <summary>
/// Drops one reference. When the count reaches exactly 0, awz runs. Calls must pair with axb: an
/// extra call takes agw to −1 and awz does not run.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
[System.Security.SecurityCritical]
internal static void axc()
{
    agw = agw + -1;
    if (agw == 0)
    {
        awz();
    }
}

/// <summary>
/// Enters the monitor of awy's object. If awy returns null, Monitor.Enter throws
/// ArgumentNullException, so axf checks axa first.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
[System.Security.SecurityCritical]
internal static void axd()
{
    object obj = awy();
    System.Threading.Monitor.Enter(obj);
}

/// <summary>
/// Exits the monitor of awy's object. It must run on the thread that entered, otherwise
/// Monitor.Exit throws SynchronizationLockException.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
[System.Security.SecurityCritical]
internal static void axe()
{
    object obj = awy();
    System.Threading.Monitor.Exit(obj);
}

/// <summary>
/// Takes the lock only when axa reports the object exists, and returns whether it did. A caller
/// should call axg afterwards only when this returned true.
/// </summary>
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
[System.Security.SecurityCritical]
[System.Diagnostics.DebuggerStepThrough]
internal static bool axf()
{
    bool locked = false;
    bool initialized = axa();
    if (initialized)
    {
        axd();
        locked = true;
    }
    return locked;
}

/// <summary>
/// Releases the lock only when the object exists, and returns whether it did.
/// </summary>
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
[System.Security.SecurityCritical]
[System.Diagnostics.DebuggerStepThrough]
internal static bool axg()
{
    bool unlocked = false;
    bool initialized = axa();
    if (initialized)
    {
        axe();
        unlocked = true;
    }
    return unlocked;
}

/// <summary>
/// Takes a reference through axb, which can create the object, then reports whether the object now
/// exists. Every call adds one to agw whatever it returns, so each call needs a matching axi.
/// </summary>
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
[System.Security.SecurityCritical]
[System.Diagnostics.DebuggerStepThrough]
internal static bool axh()
{
    axb();
    bool initialized = axa();
    return initialized;
}

/// <summary>
/// Releases one reference taken by axh, through axc.
/// </summary>
[System.Security.SecurityCritical]
[System.Diagnostics.DebuggerStepThrough]
internal static void axi()
{
    axc();
}

/// <summary>
/// Sets up an exit list only when axh reports the lock object exists. It allocates 256 bytes,
/// stores the encoded address in agt, copies that into agx to mark an empty list, sets agu to 32
/// entries and returns 1. Otherwise it returns 0 and touches no list. axh has incremented agw in
/// both cases.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
[System.Security.SecurityCritical]
internal static unsafe int _initatexit_m()
{
    bool expected = true;
    // axh both takes a reference and reports readiness, so this check also records one more user.
    bool initialized = axh();
    int result = 0;
    if (initialized == expected)
    {
        // AllocHGlobal throws on failure instead of returning zero. The block is not cleared, so
        // only the entries between begin and end are meaningful.
        nint memory = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
        // Stored encoded. Code that walks or frees the list has to call DecodePointer first.
        agt = (delegate*<void>*)EncodePointer(memory.ToPointer());
        // Begin equal to end means no entries yet. The end value is encoded too, since it is
        // copied from agt.
        agx = agt;
        // 256 bytes / 8 bytes per function pointer = 32 entries.
        agu = 32ul;
        result = 1;
    }
    return result;
}

/// <summary>
/// The app-domain twin of _initatexit_m, with the same 256-byte, 32-entry list stored encoded in
/// the __…_app_domain fields. It returns 1 even when axh reports no lock object and nothing was
/// allocated, so the result does not show whether the list exists.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
[System.Security.SecurityCritical]
internal static unsafe int _initatexit_app_domain()
{
    bool expected = true;
    bool initialized = axh();
    if (initialized == expected)
    {
        nint memory = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
        __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(memory.ToPointer());
        __onexitend_app_domain = __onexitbegin_app_domain;
        // Capacity in entries, not bytes: 32 pointers of 8 bytes fill the 256-byte block.
        __exit_list_size_app_domain = 32ul;
    }
    return 1;
}

/// <summary>
/// Always throws, wrapping both the exception that stopped the load and the one raised while
/// cleaning up, with a fixed message.
/// </summary>
internal static void axk(System.Exception innerException, System.Exception nestedException)
{
    throw new b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
}

/// <summary>
/// Always throws b.ModuleLoadException with the given text.
/// </summary>
internal static void axl(string errorMessage)
{
    throw new b.ModuleLoadException(errorMessage);
}

/// <summary>
/// Always throws b.ModuleLoadException with the text and the cause attached.
/// </summary>
internal static void axl(string errorMessage, System.Exception innerException)
{
    throw new b.ModuleLoadException(errorMessage, innerException);
}

/// <summary>
/// Adds handler to b.ModuleUninitializer's shared list. ayi registers ayn here.
/// </summary>
internal static void axm(System.EventHandler handler)
{
    b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
}

/// <summary>
/// Returns false while __scrt_native_dllmain_reason is 0 or 1, the process-detach and
/// process-attach values in DllMain's numbering, and true for any other value.
/// </summary>
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool __scrt_is_safe_for_managed_code()
{
    uint reason = __scrt_native_dllmain_reason;
    switch (reason)
    {
        case 0:
        case 1:
            return false;
    }
    return true;
}

/// <summary>
/// Returns 0 whatever the cookie is. The KeepAlive call on a freshly boxed int changes no state.
/// </summary>
[System.Security.SecuritySafeCritical]
internal static unsafe int axq(void* cookie)
{
    System.GC.KeepAlive((object)int.MaxValue);
    return 0;
}

/// <summary>
/// The &amp;&amp; operators bind tighter than ||. The result is true when axr() holds and ahf is
/// false, or when axs() holds, ahl is false and native startup is still uninitialized. When the
/// first pair is true, axs is not called.
/// </summary>
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
[System.Security.SecuritySafeCritical]
internal static bool axt()
{
    int result;
    if (axr() && !ahf || axs() && !ahl && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized)
    {
        result = 1;
    }
    else
    {
        result = 0;
    }
    return (byte)result != 0;
}

/// <summary>
/// Returns ahd as a one-byte bool.
/// </summary>
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool axu()
{
    return ahd;
}

/// <summary>
/// With ahh back at 0, ayn does nothing.
/// </summary>
internal static void axw()
{
    ahh = 0;
}

/// <summary>
/// Reopens ayn's once-only gate, so its body can run again the next time it is invoked.
/// </summary>
internal static void axx()
{
    agy = 0;
}

/// <summary>
/// Clears ahj.
/// </summary>
internal static void axy()
{
    ahj = false;
}

/// <summary>
/// Returns ahk to NotStarted.
/// </summary>
internal static void axz()
{
    ahk = b.Progress.NotStarted;
}

/// <summary>
/// Returns aha to NotStarted.
/// </summary>
internal static void aya()
{
    aha = b.Progress.NotStarted;
}

/// <summary>
/// Returns ahm to NotStarted.
/// </summary>
internal static void ayb()
{
    ahm = b.Progress.NotStarted;
}

/// <summary>
/// Returns ahc to NotStarted.
/// </summary>
internal static void ayc()
{
    ahc = b.Progress.NotStarted;
}

/// <summary>
/// Stores the message describing this step in the GCHandle at the start of i, then runs axv. If a
/// failure surfaces later, reading the handle with ays gives the text of the last step that stored
/// one.
/// </summary>
[System.Security.SecuritySafeCritical]
internal static unsafe void aye(b.LanguageSupport* i)
{
    ayt((gb*)i, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
    axv();
}

/// <summary>
/// Records the message for this step, then registers ayn as an unload handler through axm. If
/// registration throws, the stored text names this step.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
[System.Security.SecurityCritical]
internal static unsafe void ayi(b.LanguageSupport* i)
{
    ayt((gb*)i, "The C++ module failed to load during registration for the unload events.\n");
    axm(new System.EventHandler(ayn));
}

/// <summary>
/// Runs _app_exit_callback. ayn and ayo both call this after lowering ahg.
/// </summary>
[System.Security.SecurityCritical]
internal static void ayk()
{
    _app_exit_callback();
}

/// <summary>
/// Runs _exit_callback, then clears ahf. While ahi is set, it also calls _cexit, marks native
/// startup as uninitialized and clears ahi, so a second run skips _cexit. ahl is cleared last. The
/// cookie is not read, and the result is always 0.
/// </summary>
[System.Security.SecurityCritical]
internal static unsafe int ayl(void* cookie)
{
    _exit_callback();
    ahf = false;

    // Guards _cexit so it runs at most once per time ahi is set.
    if (ahi)
    {
        _cexit();
        // Reset after _cexit, so the axt test sees native startup as uninitialized again.
        __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
        ahi = false;
    }

    ahl = false;

    return 0;
}

/// <summary>
/// Unload handler registered by ayi. It acts only when ahh is nonzero and only for the first call
/// that flips agy from 0 to 1. That call lowers ahg, runs the app exit callback, and calls aym only
/// when ahg reached 0.
/// </summary>
[System.Runtime.ConstrainedExecution.PrePrepareMethod]
[System.Security.SecurityCritical]
[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
internal static void ayn(object A_0, System.EventArgs A_1)
{
    // Exchange returns the old value, so only one caller sees 0 even when several unload events
    // race. Later calls return at once.
    if (ahh != 0 && System.Threading.Interlocked.Exchange(ref agy, 1) == 0)
    {
        // Whether this was the last holder is decided before the exit callback runs, so work done
        // in ayk cannot change the outcome.
        bool isLast = System.Threading.Interlocked.Decrement(ref ahg) == 0;
        ayk();
        // Only the holder that brought ahg to 0 calls aym.
        if (isLast)
        {
            aym();
        }
    }
}

/// <summary>
/// Cleanup after a failed load: it undoes the ahg increment made by ayr, runs the app exit
/// callback, and calls aym when ahg reaches 0. If this cleanup throws, axk raises a nested-load
/// exception carrying both the original failure and the new one, managed or not.
/// </summary>
[System.Security.SecurityCritical]
[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
[System.Diagnostics.DebuggerStepThrough]
internal static unsafe void ayo(b.LanguageSupport* i, System.Exception innerException)
{
    try
    {
        // The same decrement-then-callback order as ayn, so a failed load releases its share
        // exactly as an unload would.
        bool isLast = System.Threading.Interlocked.Decrement(ref ahg) == 0;
        ayk();
        if (isLast)
        {
            aym();
            return;
        }
    }
    catch (System.Exception ex)
    {
        // The cleanup failure becomes the nested exception, alongside the load failure passed in.
        axk(innerException, ex);
    }
    catch
    {
        // A non-Exception throw has no object to pass, so null stands for the nested part.
        axk(innerException, null);
    }
}

/// <summary>
/// Prepares i by allocating its GCHandle slot through ayv, and returns i for chaining.
/// </summary>
[System.Security.SecurityCritical]
internal static unsafe b.LanguageSupport* ayp(b.LanguageSupport* i)
{
    ayv((gb*)i);
    return i;
}

/// <summary>
/// Frees i's GCHandle through ayu. The slot is zeroed afterwards.
/// </summary>
[System.Security.SecurityCritical]
internal static unsafe void ayq(b.LanguageSupport* i)
{
    ayu((gb*)i);
}

/// <summary>
/// Main load path: it stores a generic failure message, raises ahg, then runs ayj. On any failure
/// it undoes the increment through ayo, but only if the increment happened, and then throws
/// b.ModuleLoadException. That exception carries whatever message ays reads back, which is the text
/// stored by the last step that set one.
/// </summary>
[System.Security.SecurityCritical]
[System.Diagnostics.DebuggerStepThrough]
[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
internal static unsafe void ayr(b.LanguageSupport* i)
{
    // Records whether ahg was raised, so the catch undoes exactly what was done.
    bool incremented = false;
    try
    {
        // A default message, so a failure before any later step stores its own still reports
        // something.
        ayt((gb*)i, "The C++ module failed to load.\n");
        // Code in a finally block runs even if an asynchronous abort arrives, so the increment and
        // the flag are set together or not at all.
        try
        {
        }
        finally
        {
            System.Threading.Interlocked.Increment(ref ahg);
            incremented = true;
        }
        // Steps run from here can overwrite the stored message with their own, so the report names
        // the step that failed.
        ayj(i);
    }
    catch (System.Exception ex)
    {
        // Without the increment there is nothing for ayo to undo, and calling it would lower ahg
        // below its true count.
        if (incremented)
        {
            ayo(i, ex);
        }
        // If ayo throws its nested exception, that one propagates instead and this line is not
        // reached.
        axl(ays((gb*)i), ex);
    }
    catch
    {
        if (incremented)
        {
            ayo(i, null);
        }
        // Same reporting for non-Exception throws, with no cause attached.
        axl(ays((gb*)i), null);
    }
}

/// <summary>
/// Reads the GCHandle stored in the first 8 bytes at i and returns its target as a string. The cast
/// throws if the target is not a string, and a null target gives null. Once ayu has zeroed the
/// slot, converting the zero value to a GCHandle throws.
/// </summary>
[System.Security.SecuritySafeCritical]
internal static unsafe string ays(gb* i)
{
    nint pointer = new System.IntPtr(*(long*)i);
    // The explicit conversion rebuilds the handle from its pointer value; the stored number is the
    // handle itself.
    System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
    return (string)handle.Target;
}

/// <summary>
/// Replaces the target of the GCHandle stored at i with t and returns i for chaining. The handle's
/// identity stays the same, so earlier copies of it now see t.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
[System.Security.SecurityCritical]
internal static unsafe gb* ayt(gb* i, string t)
{
    nint pointer = new System.IntPtr(*(long*)i);
    System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
    handle.Target = (object)t;
    return i;
}

/// <summary>
/// Frees the GCHandle stored at i, then writes 0 into the slot. A later ays or ayt on the zeroed
/// slot throws instead of reaching a freed handle.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
[System.Security.SecurityCritical]
internal static unsafe void ayu(gb* i)
{
    nint pointer = new System.IntPtr(*(long*)i);
    System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
    // Free invalidates the handle, so the slot must not keep the old value. The next statement
    // clears it.
    handle.Free();
    *(long*)i = 0L;
}

/// <summary>
/// Allocates a normal GCHandle with a null target and stores its pointer value in the first 8 bytes
/// at i. ayt later sets the target, and ayu frees it.
/// </summary>
[System.Security.SecuritySafeCritical]
[System.Diagnostics.DebuggerStepThrough]
internal static unsafe gb* ayv(gb* i)
{
    nint pointer = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
    *(long*)i = (long)pointer;
    return i;
}

/// <summary>
/// Registers ayx through _atexit_m.
/// </summary>
internal static unsafe void ayw()
{
    _atexit_m((delegate*<void>)&ayx);
}

/// <summary>
/// Returns the handle of the module that defines b.ThisModule. aza resolves method tokens against
/// this module.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
internal static System.ModuleHandle ayz()
{
    return typeof(b.ThisModule).Module.ModuleHandle;
}

/// <summary>
/// Treats the numeric value of methodToken as a metadata token in this module, resolves it to a
/// method handle and returns that method's native entry point as a function pointer. The int cast
/// keeps only the low 32 bits of the pointer value.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
[System.Security.SecurityCritical]
internal static unsafe delegate*<void*> aza(delegate*<void*> methodToken)
{
    nint functionPointer;
    System.RuntimeMethodHandle methodHandle;
    System.ModuleHandle moduleHandle = ayz();
    // ResolveMethodHandle throws for a token that is not a method in this module, so a wrong value
    // fails here and not at the later call.
    methodHandle = moduleHandle.ResolveMethodHandle((int)(nint)methodToken);
    // GetFunctionPointer returns the method's entry point, which is what the caller receives,
    // retyped to a function pointer returning void*.
    functionPointer = methodHandle.GetFunctionPointer();
    return (delegate*<void*>)functionPointer.ToPointer();
}
}
