/*
 * Declares the bindings through which managed code calls native code, and a set of statics that
 * native code can reach at fixed addresses. Most members are P/Invoke declarations into the
 * program's EXO libraries and into C runtime, KERNEL32, OLEAUT32, PSAPI and MFC42 exports. The
 * externs that carry MethodImpl Unmanaged but no DllImport bind to native code in the same image.
 * Several groups need a set call order: a native object built in caller storage by a constructor
 * binding must be torn down by its matching destructor binding before the storage is reused, and a
 * critical section goes through initialize, enter and leave, then delete. The only executable
 * managed code is the static initializer pair for the undefined-attribute text, which allocates an
 * import slot and stores a native copy of that text in it.
 */
using EXOlib = SOLVEREN.EXOlib;
using EXOlib_ICFScope = SOLVEREN.EXOlib.ICFScope;
using Intp.Wrappers;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;


[module: UnverifiableCode]
/// <summary>
/// Holds the native entry points and the shared static state of this module. Every member is
/// static, and the class is never instantiated.
/// </summary>
internal class Module1
{
	/// <summary>
	/// A FixedAddressValueType static keeps one address for the life of the app domain. Native code
	/// can hold a pointer to it without pinning, and each app domain gets its own copy.
	/// </summary>
	[FixedAddressValueType]
	internal static int SeqCounter;

	/// <summary>
	/// This keeps a fixed address for the same reason as the counter above. Native code may read or
	/// write it through a stored pointer, so a change made here is seen by that code at once.
	/// </summary>
	[FixedAddressValueType]
	internal static State ActiveState;

	/// <summary>
	/// A C# bool takes one byte, so native code that reads it through its fixed address must read a
	/// single byte, not a four-byte BOOL. It starts false in each app domain.
	/// </summary>
	[FixedAddressValueType]
	internal static bool IsBusy;

	/// <summary>
	/// This has the same State type as ActiveState and also keeps a fixed address. Any change to
	/// State's size or field order moves what a stored native pointer reads, so the native view of
	/// State must change with it.
	/// </summary>
	[FixedAddressValueType]
	internal static State PendingState;

	/// <summary>
	/// This starts at zero in each app domain. A plain ++ is a separate read and write, so updates
	/// from more than one thread need Interlocked or a lock to avoid losing counts.
	/// </summary>
	[FixedAddressValueType]
	internal static int RetryCount;

	/// <summary>
	/// This is another fixed-address State slot, distinct from ActiveState and PendingState. Native
	/// code that holds its address reads managed writes to it without any marshalling step.
	/// </summary>
	[FixedAddressValueType]
	internal static State CompletedState;

	/// <summary>
	/// This is the last of the four fixed-address State slots. Like the others it is
	/// zero-initialized per app domain until code stores a value.
	/// </summary>
	[FixedAddressValueType]
	internal static State CancelledState;

	/// <summary>
	/// This counts slots in the exit table that the two pointers below delimit. It has to stay
	/// consistent with the distance between begin and end.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// The begin and end pointers delimit a block of function pointers that take no arguments and
	/// return nothing. Entries sit in the half-open range [begin, end).
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// This is the end of the half-open range started above. It is equal to begin when the table is
	/// empty.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// This is an opaque native handle kept at a fixed address. Managed code should pass it on
	/// rather than interpret it.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* ExitHandle;

	/// <summary>
	/// This reads 0 in each app domain until a value is stored. Because its address is fixed,
	/// native code can write it through a pointer without any managed call taking part.
	/// </summary>
	[FixedAddressValueType]
	internal static int ExitCode;

	/// <summary>
	/// A MethodImpl Unmanaged declaration with no DllImport binds to native code in the same image.
	/// PreserveSig stops the runtime from turning the int or HRESULT return into an exception, so
	/// callers must check it themselves.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void CopyPointerPair(void** p0, void** p1);

	/// <summary>
	/// This binds the same way as CopyPointerPair. The CECcrtb** parameter types let the compiler
	/// reject addresses of unrelated pointer variables, and both arguments are addresses of the
	/// caller's own pointer variables.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void CopyCrtbPair(CECcrtb** p0, CECcrtb** p1);

	/// <summary>
	/// The size is a 32-bit uint, so any product computed to feed it must not wrap. For example,
	/// 0x10000 * 0x10000 in uint arithmetic is 0, not 4 GB. A null return means the allocation
	/// failed.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* malloc(uint p0);

	/// <summary>
	/// SetLastError = true makes the marshaller save the thread's last error right after the call.
	/// Read it with Marshal.GetLastWin32Error, because later runtime activity can overwrite the raw
	/// value.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe short EXOcomSetValueW(uint p0, SOLVEREN_BinAddr2* p1, SOLVEREN_BinValue2* p2, uint p3, int p4, uint p5, uint* p6, char* p7);

	/// <summary>
	/// sbyte* parameters are ANSI or OEM byte strings and char* parameters are UTF-16. Passing the
	/// wrong one compiles, but the native side misreads the buffer.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOmsgPut(sbyte* p0, uint p1);

	/// <summary>
	/// Cdecl means the caller removes the arguments. Do not change it to StdCall without checking
	/// the export.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	/// <summary>
	/// No arguments are marshalled. The int comes straight back from the runtime, and SetLastError
	/// also makes the marshaller save the thread's last error right after the call.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __CxxQueryExceptionSize();

	/// <summary>
	/// p0 is untyped, so this binding checks nothing about what it points to. The caller must pass
	/// exactly the native object the export expects.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxDetectRethrow(void* p0);

	/// <summary>
	/// Both parameters are void*, so passing them in the wrong order still compiles. Only the
	/// caller's care keeps p0 and p1 apart.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	/// <summary>
	/// Of the four arguments only p2 is a plain value, and the three void* pointers pass through
	/// unchecked. Cdecl leaves removal of all four from the stack to the caller.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	/// <summary>
	/// This has the same parameter layout as EXOcomSetValueW. p1 and p2 are caller-owned structures
	/// that must stay valid and unmoved for the whole call.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern short EXOcomGetValueW(uint p0, SOLVEREN_BinAddr2* p1, SOLVEREN_BinValue2* p2, uint p3, int p4, uint p5, uint* p6, char* p7);

	/// <summary>
	/// The @ prefix lets the C# keyword new serve as a method name. With no EntryPoint, the export
	/// looked up is the one named new. p0 is a 32-bit size, so the overflow rule noted at malloc
	/// holds here too.
	/// </summary>
	[DllImport("HELPLIB.DLL", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* @new(uint p0);

	/// <summary>
	/// The two char** parameters let the callee write pointers into the caller's variables. p2 is
	/// the address of a 16-bit slot, not an int.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern short EXOcomGetStaticRoute(byte p0, byte p1, short* p2, char** p3, char** p4);

	/// <summary>
	/// p4 is sbyte*, so any text exchanged through it is a byte string even though the declaration
	/// says CharSet.Unicode. CharSet has no effect on raw pointer parameters.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOcomGetPort(byte p0, byte p1, uint p2, uint* p3, sbyte* p4);

	/// <summary>
	/// The ushort result is 16 bits wide, so widening it to int for a comparison keeps the upper
	/// bits zero. p2 is the address of a byte pointer that the callee can set.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ushort EXOlineSendMsg(EC_BinAddr* p0, EC_Value* p1, byte** p2);

	/// <summary>
	/// This follows the EXOlineSendMsg pattern without the value argument. p1 is the address of the
	/// caller's byte pointer, so the callee can replace it.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ushort EXOlineReadMsg(EC_BinAddr* p0, byte** p1);

	/// <summary>
	/// Unlike EXOcomSetValueW this takes EC_BinAddr and EC_Value structures and returns int.
	/// Passing the SOLVEREN_Bin structures here does not compile, which keeps the two families
	/// apart.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOcomSetValueOnPort(uint p0, EC_BinAddr* p1, EC_Value* p2, uint p3, uint* p4, sbyte* p5);

	/// <summary>
	/// This returns the OEM code page identifier of the system. Use it as the code page argument of
	/// the conversion calls below when text is in OEM form.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetOEMCP();

	/// <summary>
	/// No bool marshalling applies, so the int comes back raw. The caller decides what nonzero
	/// means by testing it.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int EXOlibIsCurrentDBCS();

	/// <summary>
	/// The count excludes the terminating null. For "abc" it returns 3.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int lstrlenA(sbyte* p0);

	/// <summary>
	/// Passing -1 as p3 treats p2 as null-terminated and includes the terminator in the result. For
	/// "abc" that gives 4, not 3.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);

	/// <summary>
	/// This has the same parameter list as EXOcomSetValueOnPort. The structures behind p1 and p2
	/// must stay pinned or in native memory for the whole call.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOcomGetValueOnPort(uint p0, EC_BinAddr* p1, EC_Value* p2, uint p3, uint* p4, sbyte* p5);

	/// <summary>
	/// HWND__* is a raw window handle. The window must outlive any asynchronous use the native side
	/// makes of it.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOcomSetClockPort(uint p0, byte p1, byte p2, byte p3, uint p4, HWND__* p5, uint p6, int p7, uint p8);

	/// <summary>
	/// PreserveSig means the int result is returned as is. Any failure code has to be checked by
	/// the caller.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SendCrtbMessage(CECcrtb* p0, HWND__* p1, uint p2, int p3);

	/// <summary>
	/// ThisCall passes p0 as the C++ "this" object. p0 must point to an existing native
	/// CSingleLock, not to managed memory that can move.
	/// </summary>
	[DllImport("MFC42.DLL", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "?Unlock@CSingleLock@@QAEHXZ", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int UnlockSingle(CSingleLock* p0);

	/// <summary>
	/// The "??0" decoration marks a C++ constructor. It builds the object in the storage p0 points
	/// to and returns p0, so the caller must supply memory of the full native object size.
	/// </summary>
	[DllImport("MFC42.DLL", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "??0CSingleLock@@QAE@PAVCSyncObject@@H@Z", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CSingleLock* LockSingleWithSync(CSingleLock* p0, CSyncObject* p1, int p2);

	/// <summary>
	/// Both arguments are plain 32-bit values, so nothing is pinned or copied for this call.
	/// StdCall makes the callee remove them from the stack.
	/// </summary>
	[DllImport("MFC42.DLL", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int AfxDeactivateActCtx(uint p0, uint p1);

	/// <summary>
	/// This is a constructor that saves the current module state and installs p1. The state is
	/// restored only when the matching destructor runs, so the storage must stay alive until then.
	/// </summary>
	[DllImport("MFC42.DLL", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "??0AFX_MAINTAIN_STATE2@@QAE@PAUAFX_MODULE_STATE@@@Z", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern AFX_MAINTAIN_STATE2* RestoreMaintainState(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);

	/// <summary>
	/// This is a constructor taking a byte-string name. The object must later be passed to
	/// ReleaseSyncObject before its storage is freed.
	/// </summary>
	[DllImport("MFC42.DLL", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "??0CSyncObject@@QAE@PBD@Z", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CSyncObject* NameSyncObject(CSyncObject* p0, sbyte* p1);

	/// <summary>
	/// EntryPoint replaces the method name in the export lookup. Renaming FreeMemoryBlock in C#
	/// therefore leaves the bound export unchanged, and editing EntryPoint is the only way to
	/// change it.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "acr", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void FreeMemoryBlock(void* p0);

	/// <summary>
	/// The "??1" decoration marks a destructor. It tears down the object but does not free the
	/// memory p0 points to.
	/// </summary>
	[DllImport("MFC42.DLL", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "??1CSyncObject@@UAE@XZ", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ReleaseSyncObject(CSyncObject* p0);

	/// <summary>
	/// Call this only when no thread owns or waits on the section. After it returns, the structure
	/// must be initialized again before reuse.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// delete is not a C# keyword, so it needs no @ prefix. With no EntryPoint, the export named
	/// delete is the one bound.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void delete(void* p0);

	/// <summary>
	/// This blocks until the calling thread owns the section. Re-entry by the owning thread is
	/// allowed, but each Enter needs its own Leave.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// This must be called by the thread that entered, once per Enter call. Leaving a section the
	/// thread does not own corrupts it.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// This must run once before the first Enter, on memory that stays at a fixed address until
	/// DeleteCriticalSection.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// PreserveSig is already the default for DllImport, so the pointer comes back exactly as the
	/// export returns it. The result is a separate pointer from p0, and the garbage collector never
	/// tracks it.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CECcrtb* CloneCrtb(CECcrtb* p0);

	/// <summary>
	/// The three ushort* parameters point at 16-bit slots. Passing an int's address through a cast
	/// would update only its low two bytes and leave the rest unchanged.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int QueryCrtbInfo(CECcrtb* p0, byte* p1, ushort* p2, ushort* p3, ushort* p4);

	/// <summary>
	/// Here the 16-bit values are passed by value, unlike QueryCrtbInfo, which takes their
	/// addresses. p5 is a byte string, not UTF-16.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetCrtbInfo(CECcrtb* p0, byte* p1, ushort p2, ushort p3, uint p4, sbyte* p5);

	/// <summary>
	/// The count is in UTF-16 code units and excludes the null. For L"abc" it returns 3.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int lstrlenW(char* p0);

	/// <summary>
	/// p1 * p2 is the new total size. If the block cannot be grown, null is returned and the old
	/// block p0 stays valid and owned by the caller.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _recalloc(void* p0, uint p1, uint p2);

	/// <summary>
	/// This is only for blocks from malloc, calloc or _recalloc of the same runtime. Passing null
	/// does nothing.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void free(void* p0);

	/// <summary>
	/// The result is zero-filled. If p0 * p1 would overflow, null is returned rather than a short
	/// block.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* calloc(uint p0, uint p1);

	/// <summary>
	/// Passing -1 as p3 includes the terminator in the count. Passing 0 as p5 returns the required
	/// byte size without writing anything.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	/// <summary>
	/// Under P/Invoke the runtime may call other system functions between the native call and this
	/// one. Marshal.GetLastWin32Error returns the value that SetLastError saved.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetLastError();

	/// <summary>
	/// This raises a native exception instead of returning. Nothing after the call runs on the
	/// normal path.
	/// </summary>
	[DllImport("MFC42.DLL", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void AfxThrowMemoryException();

	/// <summary>
	/// This also raises a native exception and does not return. p0 is the status code carried by
	/// that exception.
	/// </summary>
	[DllImport("MFC42.DLL", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void AfxThrowOleException(int p0);

	/// <summary>
	/// p1 is a 32-bit flag word. PreserveSig hands back the int result without turning it into an
	/// exception.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetCrtbFlags(CECcrtb* p0, uint p1);

	/// <summary>
	/// This takes the same block the allocator below returned. p1 has to match what the allocator
	/// expects for that block.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EXOcomDeallocCrtb(CECcrtb* p0, uint p1);

	/// <summary>
	/// With no arguments and no result, the caller can see only its effect on native state.
	/// SetLastError still saves the thread's last error after it returns.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void EXOlibIdleMsgQueue();

	/// <summary>
	/// p0 is passed by value, so this call cannot clear the caller's own variable. That variable
	/// still holds the old address afterwards.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ReleaseCrtb(CECcrtb* p0);

	/// <summary>
	/// The garbage collector never tracks the returned pointer, so it stays allocated until native
	/// code releases it. EXOcomDeallocCrtb takes the block back, with a matching p1.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CECcrtb* EXOcomAllocateCrtb(uint p0);

	/// <summary>
	/// No arguments are marshalled and nothing is returned. The DLL named in DllImport decides
	/// where the export is looked up, whatever prefix the method name has.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void EXOlibUnUseSharedMemory();

	/// <summary>
	/// The port is named by a plain uint, so nothing has to stay pinned across the call. The uint
	/// result comes back unconverted.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint EXOcomReleasePort(uint p0);

	/// <summary>
	/// This takes no arguments and returns nothing. The lookup goes to EXOlib.dll with the exact
	/// name because ExactSpelling is set.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void EXOlibUseSharedMemory();

	/// <summary>
	/// This takes a port value and returns a uint. Like EXOcomReleasePort, it passes no pointer
	/// that would need pinning.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint EXOcomAddRefPort(uint p0);

	/// <summary>
	/// MarshalAs U1 reads a one-byte bool. Without it, the default four-byte BOOL would read three
	/// bytes of garbage.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool IsCharAlpha(ushort p0);

	/// <summary>
	/// This uses the same one-byte return marshalling as IsCharAlpha. p0 is one 16-bit unit, so a
	/// character outside the basic plane cannot be tested whole.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool IsCharDigit(ushort p0);

	/// <summary>
	/// p0 is a single UTF-16 code unit. A surrogate half passed alone is one half of a pair, not a
	/// complete character.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool IsCharUpper(ushort p0);

	/// <summary>
	/// The MarshalAs U1 return has to stay, for the same reason as on IsCharAlpha. Dropping it
	/// would read the result as a four-byte BOOL.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool IsCharLower(ushort p0);

	/// <summary>
	/// This returns a pointer to a native string that the caller does not own. Copy it before any
	/// later call that might reuse the storage.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOcomGetModErrTextW(ushort p0);

	/// <summary>
	/// Like EXOcomGetModErrTextW, the text comes back as a raw UTF-16 pointer.
	/// Marshal.PtrToStringUni copies it into a managed string when it must outlive later calls.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOcomGetComErrTextW(ushort p0);

	/// <summary>
	/// Two 16-bit codes go in and one UTF-16 pointer comes out. Marshal.PtrToStringUni returns null
	/// for a null pointer, so check for a null result before treating it as text.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOcomGetErrTextW(ushort p0, ushort p1);

	/// <summary>
	/// The int result is returned as is. Only the caller's own test gives it a true or false
	/// meaning.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int EXOcomIsLocked();

	/// <summary>
	/// This has no arguments and returns a raw int. SetLastError saves the last error after the
	/// call in case the caller needs it.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int EXOcomIsStarted();

	/// <summary>
	/// This has no arguments. The int result is the only thing the caller gets back, so it has to
	/// be checked directly.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int EXOcomStartIfNotStarted();

	/// <summary>
	/// p1 is the address of a 32-bit slot the callee can write. It must point at memory that does
	/// not move during the call.
	/// </summary>
	[DllImport("EXOcom.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOcomIsInstalled(uint p0, uint* p1);

	/// <summary>
	/// This exchanges the two handle pointers in place. Both arguments are addresses of the
	/// caller's variables, not the handles themselves.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void SwapFileHandles(FileHandle** p0, FileHandle** p1);

	/// <summary>
	/// p2 and p3 are sizes or flags in the 32-bit range. Buffers of 4 GB or more cannot be
	/// described in one call.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOfileWriteBuffer(FileHandle* p0, sbyte* p1, uint p2, uint p3, uint* p4);

	/// <summary>
	/// Unlike EXOfileWriteBuffer, this returns a uint. A managed array used as the p1 buffer must
	/// stay pinned with fixed for the whole call, because the callee writes through the raw
	/// pointer.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOfileReadBuffer(FileHandle* p0, sbyte* p1, uint p2, uint p3, uint* p4);

	/// <summary>
	/// p1 is UTF-16 text, not the byte string that EXOfileWriteBuffer takes. p3 is the address of a
	/// 32-bit slot.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOfileWriteStringW(FileHandle* p0, char* p1, uint p2, uint* p3);

	/// <summary>
	/// Passing null does nothing. A BSTR keeps a four-byte length just before its data, so passing
	/// a pointer that was not allocated as a BSTR corrupts the heap.
	/// </summary>
	[DllImport("OLEAUT32.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void SysFreeString(char* p0);

	/// <summary>
	/// The name marks the output in p1 as a BSTR. It must be released with SysFreeString, not free
	/// or delete.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOfileReadStringBSTR(FileHandle* p0, char** p1, uint p2, uint p3, uint* p4);

	/// <summary>
	/// The offsets are 64-bit, so files beyond 4 GB can be locked. Each unlock has to cover exactly
	/// a range that was locked earlier.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOfileUnlockRange64(FileHandle* p0, _ULARGE_INTEGER* p1, _ULARGE_INTEGER* p2);

	/// <summary>
	/// The two 64-bit values go by address, so both structures must be filled in before the call.
	/// The existing comment at EXOfileUnlockRange64 gives the matching unlock rule.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOfileLockRange64(FileHandle* p0, _ULARGE_INTEGER* p1, _ULARGE_INTEGER* p2);

	/// <summary>
	/// This takes only the handle. The int result is returned unconverted.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOfileFlush(FileHandle* p0);

	/// <summary>
	/// p1 is a 32-bit attribute word passed by value. There is no result to check.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EXOfileSetAttributes(FileHandle* p0, uint p1);

	/// <summary>
	/// p1 is a signed 32-bit value, from -2147483648 to 2147483647, so one call cannot express a
	/// larger distance. p2 is a separate 32-bit value.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOfileSeek(FileHandle* p0, int p1, uint p2);

	/// <summary>
	/// The length is a 32-bit uint, so larger lengths cannot be set through this call.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOfileSetFileLength(FileHandle* p0, uint p1);

	/// <summary>
	/// The length is returned as a uint, so sizes of 4 GB or more cannot be reported in full.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOfileGetFileLength(FileHandle* p0);

	/// <summary>
	/// The name comes back as a byte string, while the open calls take UTF-16 names. Converting it
	/// needs MultiByteToWideChar with the right code page.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* EXOfileGetFileName(FileHandle* p0);

	/// <summary>
	/// This takes only the handle and returns a raw int. The caller supplies the true or false
	/// test.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOfileIsDevice(FileHandle* p0);

	/// <summary>
	/// This takes the handle by value and returns an int. The handle variable itself is left
	/// unchanged.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOfileIsOpenWrite(FileHandle* p0);

	/// <summary>
	/// This has the same shape as EXOfileIsOpenWrite, with a raw int result that the caller has to
	/// test.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOfileIsOpenRead(FileHandle* p0);

	/// <summary>
	/// This takes the handle pointer and returns an int. Passing a handle that was already closed
	/// hands the callee a stale pointer.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOfileIsOpen(FileHandle* p0);

	/// <summary>
	/// p1 is the address of the caller's FileHandle* variable, so the callee can store the opened
	/// handle there. EXOfileClose later takes the address of that same variable.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOfileOpenWriteW(char* p0, FileHandle** p1, uint p2, uint* p3, char* p4);

	/// <summary>
	/// This has the same parameter layout as EXOfileOpenWriteW, with p1 again the address of the
	/// caller's handle variable. p0 and p4 are UTF-16 text.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOfileOpenReadLockW(char* p0, FileHandle** p1, uint p2, uint* p3, char* p4);

	/// <summary>
	/// This has the same layout as the other open calls. The handle lands in the variable that p1
	/// points to, and nothing is stored in the managed return value.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOfileOpenReadOnlyW(char* p0, FileHandle** p1, uint p2, uint* p3, char* p4);

	/// <summary>
	/// This is the plainest open variant and has the same five parameters. The int result is
	/// returned unconverted.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOfileOpenW(char* p0, FileHandle** p1, uint p2, uint* p3, char* p4);

	/// <summary>
	/// This takes the address of the handle variable so the callee can act on the caller's copy.
	/// Pass &amp;handle, not the handle.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EXOfileClose(FileHandle** p0);

	/// <summary>
	/// This closes a kernel handle. The pseudo-handle from GetCurrentProcess does not need to be
	/// closed.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CloseHandle(void* p0);

	/// <summary>
	/// p0 is an untyped native handle passed by value. A pseudo-handle from GetCurrentProcess fits
	/// this parameter type.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOlibGetProcessIdFromHandle(void* p0);

	/// <summary>
	/// p3 is the address of the caller's HINSTANCE__* variable, which the callee can set. The three
	/// leading UTF-16 pointers must stay valid for the call.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOfileStartApplicationW(char* p0, char* p1, char* p2, HINSTANCE__** p3, uint p4, uint* p5, char* p6);

	/// <summary>
	/// Unlike the EXOfile.dll imports around it, this has no DllImport. It binds inside the image,
	/// so the marshaller does not save a last-error value.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOfileCreateDirectory(char* p0, uint p1, uint* p2, char* p3);

	/// <summary>
	/// This binds in the same image as EXOfileCreateDirectory. PreserveSig returns its int as is
	/// for the caller to check.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOfileRemove(char* p0, uint p1, uint* p2, char* p3);

	/// <summary>
	/// This takes two UTF-16 paths, both of type char*, so passing them in the wrong order still
	/// compiles.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOfileRename(char* p0, char* p1, uint p2, uint* p3, char* p4);

	/// <summary>
	/// Like EXOfileRename, the two paths have the same type, and only their order separates them.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOfileCopy(char* p0, char* p1, uint p2, uint* p3, char* p4);

	/// <summary>
	/// This takes one UTF-16 path and the trailing uint, uint* and char* triple that recurs across
	/// these file calls.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOfileBackup(char* p0, uint p1, uint* p2, char* p3);

	/// <summary>
	/// This binds in the same image with no DllImport, so SetLastError handling does not apply to
	/// it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOfileNameIsDevice(char* p0, uint p1, uint* p2, char* p3);

	/// <summary>
	/// This takes only a UTF-16 path, which must be null-terminated because no length is passed.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOfileFileExistsW(char* p0);

	/// <summary>
	/// This takes four UTF-16 pointers followed by the recurring trailing triple. None of the
	/// pointers carry a length.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOfileOpenInsertEmbeddedFileW(char* p0, char* p1, char* p2, char* p3, uint p4, uint* p5, char* p6);

	/// <summary>
	/// This has the same trailing parameters as the insert variant, with one fewer leading string.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOfileOpenRemoveEmbeddedFileW(char* p0, char* p1, uint p2, uint* p3, char* p4);

	/// <summary>
	/// This returns a char* instead of an int. A null result has to be checked before it is read as
	/// text.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOfileOpenReadEmbeddedFileW(char* p0, char* p1, uint p2, uint* p3, char* p4);

	/// <summary>
	/// The result is a raw UTF-16 pointer. The binding does not say whether it points into p0 or to
	/// separate storage, so copy it before p0 changes.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOlibGetPathRootW(char* p0);

	/// <summary>
	/// p0 must be a null-terminated UTF-16 path because no length is passed.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibIsRootW(char* p0);

	/// <summary>
	/// The int result is a count in the caller's hands. Nothing here bounds it against the length
	/// of p0.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibGetRootLengthW(char* p0);

	/// <summary>
	/// This takes two UTF-16 paths and returns a pointer. The caller must not assume which buffer
	/// the result points to.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOlibAttachDefaultDirW(char* p0, char* p1);

	/// <summary>
	/// This takes a single UTF-16 path and returns a raw int, which the caller has to test.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibIsPathRelativeOnCurDriveW(char* p0);

	/// <summary>
	/// This returns a raw UTF-16 pointer. Marshal.PtrToStringUni copies it when a managed string is
	/// needed.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOlibGetDirPartW(char* p0);

	/// <summary>
	/// This has the same shape as EXOlibGetDirPartW: one path in, one pointer out.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOlibGetFilePartW(char* p0);

	/// <summary>
	/// Unlike EXOlibGetFilePartW, this takes a 32-bit value rather than a string pointer. Passing a
	/// pointer here would need a cast.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOlibGetFilePart(uint p0);

	/// <summary>
	/// p0 is not const in C#, so the callee may write through it. A buffer from fixed on a managed
	/// string must not be written, because strings are immutable.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOlibRemoveDirSlashW(char* p0);

	/// <summary>
	/// This has the same pointer-in, pointer-out shape as EXOlibRemoveDirSlashW, and the same
	/// caution about writable input.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOlibAttachDirSlashW(char* p0);

	/// <summary>
	/// p0 is a bare char*, so the compiler gives no protection against passing a read-only buffer.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOlibRemoveExtensionW(char* p0);

	/// <summary>
	/// The result is a raw UTF-16 pointer and may be null. Check it before copying.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOlibGetExtensionW(char* p0);

	/// <summary>
	/// This takes two UTF-16 pointers of the same type, so only their order tells the path from the
	/// extension text.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOlibSetExtensionW(char* p0, char* p1);

	/// <summary>
	/// MarshalAs U2 returns one UTF-16 code unit.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U2)]
	public unsafe static extern char EXOlibForceConnectW(char* p0, uint p1, uint* p2);

	/// <summary>
	/// The uint result is 32 bits. Two different names can produce the same value, so equal results
	/// do not prove equal names.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOlibHashFileNameW(char* p0, uint p1, uint* p2);

	/// <summary>
	/// This takes two UTF-16 names of the same type, followed by a 32-bit value and the address of
	/// a 32-bit slot.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibCompareFileNameLsW(char* p0, char* p1, uint p2, uint* p3);

	/// <summary>
	/// This has the same parameters as EXOlibCompareFileNameLsW. The int result is returned
	/// unconverted.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibCompareFileNameW(char* p0, char* p1, uint p2, uint* p3);

	/// <summary>
	/// This returns a raw UTF-16 pointer. Copy it before any later call that might reuse the
	/// storage.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOlibGetCanonicalNameW(char* p0, uint p1, uint* p2);

	/// <summary>
	/// This takes a single UTF-16 path. The W suffix is part of the exact export name because
	/// ExactSpelling is set.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENChangeDirectoryW(char* p0);

	/// <summary>
	/// p1 is the address of 32-bit storage. Whether the callee reads one value or several
	/// consecutive ones is not shown here, so pass storage of the size the export expects.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENSetFileTimeW(char* p0, uint* p1);

	/// <summary>
	/// This has the same signature as SOLVERENSetFileTimeW. p1 must point at writable storage that
	/// stays put during the call.
	/// </summary>
	[DllImport("EXOfile.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENGetFileTimeW(char* p0, uint* p1);

	/// <summary>
	/// The screen is identified by a plain uint. The int result is raw and needs the caller's own
	/// test.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int EXOlibIsScreenClosed(uint p0);

	/// <summary>
	/// This takes a screen value and returns nothing. No pointer needs pinning.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void EXOlibForceScreenUpdate(uint p0);

	/// <summary>
	/// p1 is UTF-16 text and has to be null-terminated because no length goes with it.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EXOlibSetScreenMsgW(uint p0, char* p1);

	/// <summary>
	/// This takes a screen value and returns nothing.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void EXOlibRemoveScreen(uint p0);

	/// <summary>
	/// p1 is a raw window handle, so the window must exist while the call runs. The uint result
	/// comes back unconverted.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOlibScreenFromFileW(char* p0, HWND__* p1, uint p2, uint* p3, char* p4);

	/// <summary>
	/// This has no arguments and returns a raw int.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int EXOlibThreadHelpWindowExists();

	/// <summary>
	/// p2 is an enum, which is marshalled as its underlying integer type. Its numeric values must
	/// match what the export expects.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibAllowApplicationInICFW(char* p0, char* p1, EXOlib_ICFScope p2);

	/// <summary>
	/// The code comes back as a byte string, while its inverse, EXOlibThreeLetterCodeToLCIDW, takes
	/// UTF-16. Convert between the two forms before calling back.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* EXOlibLCIDToThreeLetterCode(uint p0);

	/// <summary>
	/// p0 is UTF-16 text and must be null-terminated. The uint result is passed back unconverted.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOlibThreeLetterCodeToLCIDW(char* p0);

	/// <summary>
	/// This takes the address of the BSTR because the callee works on the caller's variable. p1 and
	/// p2 are single UTF-16 code units.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EXOlibReplaceCharacterBSTR(char** p0, [MarshalAs(UnmanagedType.U2)] char p1, [MarshalAs(UnmanagedType.U2)] char p2);

	/// <summary>
	/// p1 is a code page identifier, such as the value GetOEMCP returns.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibIsConvertableToCodepageW(char* p0, uint p1);

	/// <summary>
	/// This takes one null-terminated UTF-16 string and returns a raw int.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibIsDBCInStringW(char* p0);

	/// <summary>
	/// Because p0 is not const, the callee may change the string in place. A pointer from fixed on
	/// a managed string must not be handed over, since strings are immutable.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibPackWhitesHardW(char* p0);

	/// <summary>
	/// This has the same writable-pointer shape as EXOlibPackWhitesHardW, so the same caution about
	/// input buffers applies.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibPackWhitesW(char* p0);

	/// <summary>
	/// p2 is the address of a 32-bit slot that the callee can write.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibStringToBoolW(char* p0, uint p1, uint* p2);

	/// <summary>
	/// This takes an int and returns a byte string, the opposite encoding from the UTF-16 input of
	/// EXOlibStringToBoolW.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* EXOlibBoolToString(int p0);

	/// <summary>
	/// p0 points at a native rectangle structure that the callee may change in place. It must stay
	/// unmoved for the call.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EXOlibAdjustPositionRect(CRect* p0, uint p1, uint* p2);

	/// <summary>
	/// p2 and p3 are raw icon and window handles. Both must stay valid while the call runs.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibAboutBoxW(char* p0, char* p1, HICON__* p2, HWND__* p3, uint p4, uint* p5);

	/// <summary>
	/// This takes two UTF-16 strings of the same type. Argument order is checked by nothing but the
	/// caller.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibCompareEqualSerialW(char* p0, char* p1);

	/// <summary>
	/// p1 is the address of a 32-bit float that the callee can write.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibSerialToFloatW(char* p0, float* p1);

	/// <summary>
	/// The float is passed by value. The result is a raw UTF-16 pointer that should be copied
	/// before later calls.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOlibFloatToSerialW(float p0);

	/// <summary>
	/// This takes one UTF-16 string and returns another as a raw pointer.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOlibProductToVersionDescriptionW(char* p0);

	/// <summary>
	/// The count is in characters. For a BSTR holding "abc" it returns 3, where SysStringByteLen
	/// returns 6. A null BSTR gives 0.
	/// </summary>
	[DllImport("OLEAUT32.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint SysStringLen(char* p0);

	/// <summary>
	/// The BSTR suffix matches EXOfileReadStringBSTR, whose comment gives the release rule. p2 is
	/// the address of the caller's char* variable.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibModelNumbersToNameBSTR(int p0, int p1, char** p2);

	/// <summary>
	/// p1 and p2 are the addresses of two int slots. Passing them in the wrong order compiles.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibModelNameToNumbers(char* p0, int* p1, int* p2);

	/// <summary>
	/// This takes four addresses of 32-bit slots followed by one value. Each pointer must refer to
	/// its own writable uint.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibGetSOLVEREN4LicenceLimits(uint* p0, uint* p1, uint* p2, uint* p3, uint p4);

	/// <summary>
	/// The short result is 16 bits wide. p1 is the address of an int slot.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern short EXOlibValidateEXOkeyBSTR(char* p0, int* p1);

	/// <summary>
	/// This takes one UTF-16 string and returns a 16-bit result.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern short EXOlibIsThisComputersID(char* p0);

	/// <summary>
	/// p0 is the address of the caller's char* variable, so the callee can store a string pointer
	/// there.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern short EXOlibGetSoftDongleID(char** p0);

	/// <summary>
	/// This has the same shape as EXOlibGetSoftDongleID: the address of a char* variable in, a
	/// 16-bit result out.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern short EXOlibGetClassDEXOdongleID(char** p0);

	/// <summary>
	/// p0 points at a value of the EXOlibProductKind type, and p1 is a byte string. Their layouts
	/// must match the native ones exactly.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENGetLicenceId(EXOlibProductKind* p0, sbyte* p1, int* p2);

	/// <summary>
	/// This takes one null-terminated UTF-16 string. The int result is a raw value.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibSpanIdentifierStrictW(char* p0);

	/// <summary>
	/// This has the same signature as the strict variant and differs only in the export it binds.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibSpanIdentifierW(char* p0);

	/// <summary>
	/// This takes one UTF-16 string and returns an int that the caller has to test.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibCheckIdentifierStrictW(char* p0);

	/// <summary>
	/// This has the same shape as EXOlibCheckIdentifierStrictW.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibCheckIdentifierW(char* p0);

	/// <summary>
	/// p0 must be null-terminated UTF-16 because no length is passed.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibRNGStirWithStringW(char* p0);

	/// <summary>
	/// p1 gives the byte count of the block at p0, so it must not exceed that block's size.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibRNGStirWithBinaryData(void* p0, uint p1);

	/// <summary>
	/// The count is given as a uint.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* EXOlibGetRandomHumanWriteableString(uint p0);

	/// <summary>
	/// p1 is the size of p0 in bytes. The buffer must be at least that long.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibGetRandomBinaryData(void* p0, uint p1);

	/// <summary>
	/// p0 is a signed 32-bit int, so the result cannot go beyond the int range.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int EXOlibFindFirstLargerPrime(int p0);

	/// <summary>
	/// This takes a signed int by value and returns a raw int.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int EXOlibIsPrime(int p0);

	/// <summary>
	/// The bit word is passed by address so the change is made in place. p1 selects which bit is
	/// released.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void SOLVERENInterlockedDeallocateBit(uint* p0, int p1);

	/// <summary>
	/// The word is changed in place through the pointer. It must stay at a fixed address for the
	/// duration of the call.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENInterlockedAllocateBit(uint* p0);

	/// <summary>
	/// This takes two byte buffers and a 32-bit count, and the uint result comes back unconverted.
	/// Because both buffers have the same type, only their order separates source and target.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOlibInsertEscapes(byte* p0, byte* p1, uint p2);

	/// <summary>
	/// EntryPoint names the export to bind, so the managed name AllocateArray only labels it. p0 is
	/// a 32-bit size, with the overflow rule noted at malloc.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "ade", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* AllocateArray(uint p0);

	/// <summary>
	/// p1 is the address of a 32-bit slot that the callee can update.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibPackEscapes(byte* p0, uint* p1);

	/// <summary>
	/// This has no arguments and returns a raw int.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int EXOlibCompIsTerminalService();

	/// <summary>
	/// This has no arguments. The int result is raw.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int EXOlibIsInServiceSTA();

	/// <summary>
	/// This has no arguments. The int result has to be tested by the caller.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int EXOlibIsWow64();

	/// <summary>
	/// This takes no arguments and returns an int.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int EXOlibIsNT();

	/// <summary>
	/// CharSet.Ansi has no effect here because nothing is passed or returned.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void EXOGLibShowHeap();

	/// <summary>
	/// p0 is a byte string and p1 points at a native IDREQUESTTYPE value. Both must stay valid
	/// during the call.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOlibDLLIDRequest(sbyte* p0, IDREQUESTTYPE* p1);

	/// <summary>
	/// p1 is the address of the caller's position variable. The callee can advance it, so a loop
	/// passes the same variable on each call.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpGetNextIntpHandle(uint p0, __POSITION** p1);

	/// <summary>
	/// This uses the same stepping pattern as EXOintpGetNextIntpHandle, with the position variable
	/// passed by address.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpGetNextIntpObject(uint p0, __POSITION** p1);

	/// <summary>
	/// p2 is the address of a 32-bit slot, and p3 is a byte string.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpCopyIntpHandle(uint p0, uint p1, uint* p2, sbyte* p3);

	/// <summary>
	/// This takes the address of the handle variable, not the handle value.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EXOintpDeleteIntpObject(uint* p0);

	/// <summary>
	/// This has the same parameter layout as EXOintpCopyIntpHandle.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpCopyIntpObject(uint p0, uint p1, uint* p2, sbyte* p3);

	/// <summary>
	/// ExactSpelling keeps the runtime from adding a suffix, so the W at the end of the name is
	/// matched as written. p2 is the address of a position variable.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpGetIntpHandleByNameW(uint p0, char* p1, __POSITION** p2);

	/// <summary>
	/// Here the position is passed by value, so the caller's variable is not changed.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpGetIntpHandleAt(uint p0, __POSITION* p1);

	/// <summary>
	/// This returns a position pointer. It is a native value, so managed code should pass it on
	/// rather than read through it.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern __POSITION* EXOintpInsertIntpHandleAfter(uint p0, __POSITION* p1, uint p2);

	/// <summary>
	/// This mirrors EXOintpInsertIntpHandleAfter, with the same parameters and return type.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern __POSITION* EXOintpInsertIntpHandleBefore(uint p0, __POSITION* p1, uint p2);

	/// <summary>
	/// No position is passed, only two 32-bit values. The result is a native position pointer.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern __POSITION* EXOintpInsertIntpHandleLast(uint p0, uint p1);

	/// <summary>
	/// This has the same shape as EXOintpInsertIntpHandleLast.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern __POSITION* EXOintpInsertIntpHandleFirst(uint p0, uint p1);

	/// <summary>
	/// This takes a UTF-16 name and the address of a position variable.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpGetIntpObjectByNameW(uint p0, char* p1, __POSITION** p2);

	/// <summary>
	/// p0 is a byte string, while EXOmsgAssertW takes UTF-16. The pointer type picks the encoding.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EXOmsgAssert(sbyte* p0, uint p1);

	/// <summary>
	/// p1 is passed by value, so after removal the caller's own position variable still holds the
	/// old value.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOintpRemoveAt(uint p0, __POSITION* p1);

	/// <summary>
	/// This takes a position by value and returns a uint.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpGetIntpObjectAt(uint p0, __POSITION* p1);

	/// <summary>
	/// This mirrors EXOintpInsertIntpHandleAfter for object lists.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern __POSITION* EXOintpInsertIntpObjectAfter(uint p0, __POSITION* p1, uint p2);

	/// <summary>
	/// This mirrors EXOintpInsertIntpHandleBefore for object lists.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern __POSITION* EXOintpInsertIntpObjectBefore(uint p0, __POSITION* p1, uint p2);

	/// <summary>
	/// This takes two 32-bit values and returns a position pointer.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern __POSITION* EXOintpInsertIntpObjectLast(uint p0, uint p1);

	/// <summary>
	/// This has the same shape as EXOintpInsertIntpObjectLast.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern __POSITION* EXOintpInsertIntpObjectFirst(uint p0, uint p1);

	/// <summary>
	/// p1 is a UTF-16 file name, followed by the recurring trailing triple.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOintpWriteToFileW(uint p0, char* p1, uint p2, uint* p3, char* p4);

	/// <summary>
	/// This returns a raw UTF-16 pointer, while EXOintpWriteToString returns a byte string for the
	/// same kind of input.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOintpWriteToStringW(uint p0);

	/// <summary>
	/// The result is a 16-bit short. p2 is the address of a 32-bit slot.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern short EXOintpIs7bitAscii(uint p0, uint p1, uint* p2);

	/// <summary>
	/// p1 and p2 are both plain uints, so only their order separates them.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern short EXOintpIsConvertableToCodepage(uint p0, uint p1, uint p2, uint* p3);

	/// <summary>
	/// This takes a uint and returns a signed int.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int EXOintpGetIntpHandleSize(uint p0);

	/// <summary>
	/// p1 points at a caller-supplied IIntpError object, which must stay alive during the call.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpNewIntpObjectEx(ushort p0, IIntpError* p1);

	/// <summary>
	/// This takes two 32-bit values, a UTF-16 string and an error object pointer.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpNewCmdLineW(uint p0, uint* p1, char* p2, IIntpError* p3);

	/// <summary>
	/// p1 and p3 are addresses of 32-bit slots. p4 is UTF-16 text.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOintpReadCmdLineStringExW(char* p0, uint* p1, uint p2, uint* p3, char* p4, IIntpError* p5);

	/// <summary>
	/// p1 and p2 are 16-bit values passed by value. The four pointers must stay valid for the call.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpNewControllerExW(char* p0, ushort p1, ushort p2, char* p3, char* p4, char* p5, IIntpError* p6);

	/// <summary>
	/// This takes a UTF-16 path, the recurring triple and an error object pointer.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpNewModDirIntpHandleExW(char* p0, uint p1, uint* p2, char* p3, IIntpError* p4);

	/// <summary>
	/// p1 is the address of a 32-bit slot that the callee can write.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOintpOpenReadModDirFileExW(char* p0, uint* p1, uint p2, uint* p3, char* p4, IIntpError* p5);

	/// <summary>
	/// This returns 0 both when the text is "0" and when it starts with no digits. A zero result
	/// alone cannot tell the two apart.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int _wtoi(char* p0);

	/// <summary>
	/// This takes three UTF-16 strings and an error object pointer, and returns a uint.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpNewProfileParamExW(char* p0, char* p1, char* p2, IIntpError* p3);

	/// <summary>
	/// Unlike EXOintpNewProfileParamExW, the text parameters here are byte strings.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpNewProfileSectionHandleEx(sbyte* p0, sbyte* p1, uint p2, uint* p3, sbyte* p4, IIntpError* p5);

	/// <summary>
	/// This takes byte-string input, so UTF-16 text has to be converted first, for example with
	/// WideCharToMultiByte.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpNewProfileIntpHandleEx(sbyte* p0, uint p1, uint* p2, sbyte* p3, IIntpError* p4);

	/// <summary>
	/// This takes an open file handle rather than a name, so the file must already be open when
	/// this is called.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOintpReadProfileFileEx(FileHandle* p0, uint* p1, uint p2, uint p3, uint* p4, sbyte* p5, IIntpError* p6);

	/// <summary>
	/// p0 is UTF-16 text. Its parameters otherwise follow EXOintpReadProfileFileEx.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOintpReadProfileStringExW(char* p0, uint* p1, uint p2, uint p3, uint* p4, char* p5, IIntpError* p6);

	/// <summary>
	/// p0 is the address of the caller's list variable, so the callee can act on the caller's copy.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EXOintpDeleteSectionList(uint* p0);

	/// <summary>
	/// The file name p0 is a byte string, unlike the W variant EXOintpOpenReadProfileFileW.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOintpOpenReadProfileFileEx(sbyte* p0, uint* p1, uint p2, uint p3, uint* p4, sbyte* p5, IIntpError* p6);

	/// <summary>
	/// p0 is passed by value. p1 is UTF-16 text.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EXOintpAddSectionInListW(uint p0, char* p1);

	/// <summary>
	/// This has no arguments and returns a uint list value.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint EXOintpNewSectionList();

	/// <summary>
	/// This takes the address of the handle variable, the same convention as
	/// EXOintpDeleteIntpObject.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EXOintpDeleteIntpHandle(uint* p0);

	/// <summary>
	/// This has no arguments and no result. CharSet plays no part here.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void SOLVERENSyncThread();

	/// <summary>
	/// p2, p3 and p5 are addresses of the caller's pointer variables, which the callee can set.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpGetProfileParamByNameW(uint p0, char* p1, char** p2, char** p3, char* p4, __POSITION** p5, uint p6);

	/// <summary>
	/// p1 and p2 are both char** and can be swapped by mistake without a compile error.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOintpGetProfileSectionNameW(uint p0, char** p1, char** p2);

	/// <summary>
	/// p1 is a 16-bit number passed by value. p2 is UTF-16 text.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOintpSetAttributeAtW(uint p0, ushort p1, char* p2);

	/// <summary>
	/// This returns a raw UTF-16 pointer. Copy it before any later call on the same object.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOintpGetAttributeByNumW(uint p0, ushort p1);

	/// <summary>
	/// This has the same shape as EXOintpGetIntpHandleSize.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int EXOintpGetIntpObjectSize(uint p0);

	/// <summary>
	/// This has no DllImport, so it binds inside the image and the marshaller does not save a
	/// last-error value. p1 is UTF-16 text.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ItemHandle* AssignItemText(ItemHandle* p0, char* p1);

	/// <summary>
	/// This binds in the image like AssignItemText. After it, p0 must not be used as a live object.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyItem(ItemHandle* p0);

	/// <summary>
	/// Here the text is a byte string, unlike AssignItemText, which takes UTF-16.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ListHandle* AssignListText(ListHandle* p0, sbyte* p1);

	/// <summary>
	/// This binds in the image. Once the call returns, the object at p0 should not be used again.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyList(ListHandle* p0);

	/// <summary>
	/// This takes an open file handle, so the file must be opened before calling.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOintpReadEXOLDataFileEx(FileHandle* p0, uint* p1, uint p2, uint* p3, sbyte* p4, IIntpError* p5);

	/// <summary>
	/// This is the string-input counterpart of EXOintpReadEXOLDataFileEx. p0 is a byte string.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOintpReadEXOLDataStringEx(sbyte* p0, uint* p1, uint p2, uint* p3, sbyte* p4, IIntpError* p5);

	/// <summary>
	/// Two overloads exist, one for byte strings and one for UTF-16 strings. The pointer type alone
	/// chooses between them, so one encoding cannot be passed to the other by mistake.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool eistrcmpeq(sbyte* p0, sbyte* p1);

	/// <summary>
	/// The file name p0 is a byte string rather than UTF-16.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOintpOpenReadEXOLDataFileEx(sbyte* p0, uint* p1, uint p2, uint* p3, sbyte* p4, IIntpError* p5);

	/// <summary>
	/// p1 and p2 are addresses of the caller's variables, so the callee can update both on each
	/// step.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpGetNextEXOLSection(uint p0, sbyte** p1, __POSITION** p2);

	/// <summary>
	/// This has the same parameter layout as EXOintpReadEXOLDataStringEx.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOintpReadEXOLVarDefStringEx(sbyte* p0, uint* p1, uint p2, uint* p3, sbyte* p4, IIntpError* p5);

	/// <summary>
	/// This returns a raw UTF-16 pointer and takes the recurring trailing pair.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOintpWriteToStringExW(uint p0, uint p1, uint* p2, char* p3);

	/// <summary>
	/// This overload is imported from EXOintp.dll, while the byte-string overload binds inside the
	/// image. Which one runs depends only on the pointer type passed.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool eistrcmpeq(char* p0, char* p1);

	/// <summary>
	/// The data export EXOintp_UndefinedAttrW of EXOintp.dll, "…" (flgIntp.UndefinedAttr), and its import slot.
	/// A DllImport can't bind data, so both point at a native copy of the text.
	/// </summary>
	internal unsafe static readonly char** __imp_EXOintp_UndefinedAttrW = (char**)Marshal.AllocHGlobal(sizeof(char*));
	/// <summary>
	/// Static initializers run in textual order, so the slot above already exists when this one
	/// dereferences it. The assignment stores the text pointer into the slot and the same value
	/// into this field. Moving this declaration above the slot would dereference a null pointer.
	/// </summary>
	internal unsafe static readonly char* EXOintp_UndefinedAttrW = *__imp_EXOintp_UndefinedAttrW = (char*)Marshal.StringToHGlobalUni(SOLVEREN.EXOintp1.flgIntp.UndefinedAttr);

	/// <summary>
	/// This takes four byte strings of the same type followed by an int, so their order is checked
	/// only by the caller.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpNewEXOLVarDef(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, int p4);

	/// <summary>
	/// p1 is the address of a 32-bit slot.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpNewBPacRulerIntpHandle(uint p0, uint* p1);

	/// <summary>
	/// The text parameters are byte strings. Text in UTF-16 form has to be converted first.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpNewEXOLSectionIntpHandle(sbyte* p0, uint p1, uint* p2, sbyte* p3);

	/// <summary>
	/// This has the same signature as EXOintpNewEXOLSectionIntpHandle.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpNewEXOLIntpHandle(sbyte* p0, uint p1, uint* p2, sbyte* p3);

	/// <summary>
	/// This returns a byte string, while EXOintpWriteToStringW returns UTF-16 for the same kind of
	/// input.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* EXOintpWriteToString(uint p0);

	/// <summary>
	/// This returns a byte string, the counterpart of EXOintpGetAttributeByNumW.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* EXOintpGetAttributeByNum(uint p0, ushort p1);

	/// <summary>
	/// p2 is a byte string, the counterpart of EXOintpSetAttributeAtW.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOintpSetAttributeAt(uint p0, ushort p1, sbyte* p2);

	/// <summary>
	/// This has the same shape as EXOintpNewBPacRulerIntpHandle.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpNewBPacBodyIntpHandle(uint p0, uint* p1);

	/// <summary>
	/// p1 is a 16-bit value. The returned position is a native pointer to pass on, not to read.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern __POSITION* EXOintpSetIntpHandlePos(uint p0, ushort p1);

	/// <summary>
	/// p2 is the address of a 32-bit slot.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOintpResetIntpHandlePos(uint p0, uint p1, uint* p2);

	/// <summary>
	/// p2 is the address of the caller's position variable.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpGetIntpObjectByNum(uint p0, ushort p1, __POSITION** p2);

	/// <summary>
	/// p2 is the radix and must be between 2 and 36. With radix 10 the buffer needs room for 12
	/// wide characters: "-2147483648" is 11 plus the null.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* _itow(int p0, char* p1, int p2);

	/// <summary>
	/// This takes only a 16-bit value, unlike EXOintpNewIntpObjectEx, which also takes an error
	/// object.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint EXOintpNewIntpObject(ushort p0);

	/// <summary>
	/// This takes two byte strings of the same type.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpNewEXOLHeadParam(sbyte* p0, sbyte* p1);

	/// <summary>
	/// p2 and p3 are addresses of the caller's pointer variables.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpGetEXOLHeadParamByName(uint p0, sbyte* p1, sbyte** p2, __POSITION** p3, uint p4);

	/// <summary>
	/// This takes three UTF-16 strings. None carries a length, so each must be null-terminated.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpNewEXOLFileW(char* p0, char* p1, char* p2);

	/// <summary>
	/// This is the Ex form of EXOintpNewEXOLSectionIntpHandle and adds an error object pointer.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpNewEXOLSectionIntpHandleEx(sbyte* p0, uint p1, uint* p2, sbyte* p3, IIntpError* p4);

	/// <summary>
	/// This has the same parameter layout as EXOintpNewEXOLSectionIntpHandleEx.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpNewLoadMdlIntpHandleEx(sbyte* p0, uint p1, uint* p2, sbyte* p3, IIntpError* p4);

	/// <summary>
	/// The result is a 16-bit short, not the int that the other read calls return.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern short EXOintpReadLoadMdlFileW(FileHandle* p0, uint* p1, uint p2, uint* p3, char* p4, IIntpError* p5);

	/// <summary>
	/// This is the string-input form of EXOintpReadLoadMdlFileW, also with a 16-bit result.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern short EXOintpReadLoadMdlStringW(char* p0, uint* p1, uint p2, uint* p3, char* p4, IIntpError* p5);

	/// <summary>
	/// This has the same parameters as the string variant, with p0 taken as a file name.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern short EXOintpOpenReadLoadMdlFileW(char* p0, uint* p1, uint p2, uint* p3, char* p4, IIntpError* p5);

	/// <summary>
	/// p2, p3 and p4 are addresses of the caller's variables, which the callee can set.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOintpGetEXOLFileByNameW(uint p0, char* p1, char** p2, char** p3, __POSITION** p4, uint p5);

	/// <summary>
	/// p1 is the address of the caller's char* variable.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOintpGetEXOLSectionNameW(uint p0, char** p1);

	/// <summary>
	/// This is the UTF-16 form of EXOintpOpenReadProfileFileEx, with the same count and order of
	/// parameters.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOintpOpenReadProfileFileW(char* p0, uint* p1, uint p2, uint p3, uint* p4, char* p5, IIntpError* p6);

	/// <summary>
	/// This takes three 32-bit values and the address of a fourth. Nothing is returned.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EXOmsgSetCurThread(uint p0, uint p1, uint p2, uint* p3);

	/// <summary>
	/// p1 is the address of a 32-bit slot. The uint result comes back unconverted.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOmsgGetDefaultThread(uint p0, uint* p1);

	/// <summary>
	/// The thread is passed as a plain uint, so nothing needs pinning.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint EXOmsgAddRefThread(uint p0);

	/// <summary>
	/// This has the same shape as EXOmsgGetDefaultThread.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOmsgGetCurThread(uint p0, uint* p1);

	/// <summary>
	/// p1 is UTF-16 text and must be null-terminated.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EXOmsgSetThreadNameW(uint p0, char* p1);

	/// <summary>
	/// This returns a raw UTF-16 pointer, which should be copied before later calls.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOmsgGetThreadNameW(uint p0);

	/// <summary>
	/// This takes two 32-bit values by value and returns nothing.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void EXOmsgSetThreadAttrs(uint p0, uint p1);

	/// <summary>
	/// This takes a uint and returns a uint.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint EXOmsgGetThreadAttrs(uint p0);

	/// <summary>
	/// This takes a uint and returns nothing.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void EXOmsgResetThread(uint p0);

	/// <summary>
	/// This takes a uint and returns a uint.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint EXOmsgCloneThread(uint p0);

	/// <summary>
	/// This takes a uint and returns a uint.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint EXOmsgReleaseThread(uint p0);

	/// <summary>
	/// p1 is the address of a 32-bit slot.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EXOmsgRemoveCurThread(uint p0, uint* p1);

	/// <summary>
	/// p1 is UTF-16 text, and p4 is the address of a 32-bit slot.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOmsgNewThreadW(uint p0, char* p1, uint p2, uint p3, uint* p4);

	/// <summary>
	/// This has the same parameters as EXOmsgNewThreadW.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOmsgAddCurThreadW(uint p0, char* p1, uint p2, uint p3, uint* p4);

	/// <summary>
	/// This returns a raw UTF-16 pointer. Copy it before the next call that might reuse the
	/// storage.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOmsgTaskGetClientMsgW(uint p0, char* p1, uint p2, uint p3, uint* p4);

	/// <summary>
	/// p5 is a raw window handle, and the window has to exist during the call.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOmsgTaskPutWithPromptExW(uint p0, char* p1, uint p2, char* p3, uint p4, HWND__* p5);

	/// <summary>
	/// p1 is UTF-16 text. The int result is returned unconverted.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOmsgTaskPutW(uint p0, char* p1, uint p2);

	/// <summary>
	/// This takes no arguments and returns a uint.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint EXOmsgGetCurrentClient();

	/// <summary>
	/// This takes no arguments and returns a signed int.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int EXOmsgGetNoOfClients();

	/// <summary>
	/// p2 is the address of a 32-bit slot.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EXOmsgUnRegSubClient(uint p0, uint p1, uint* p2);

	/// <summary>
	/// p0 is UTF-16 text, and p2 is the address of a 32-bit slot.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOmsgRegSubClientW(char* p0, uint p1, uint* p2);

	/// <summary>
	/// p1 is the address of a 32-bit slot.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EXOmsgUnRegProcClient(uint p0, uint* p1);

	/// <summary>
	/// p0 and p2 are UTF-16 strings of the same type, so their order matters and is not checked.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint EXOmsgRegProcClientW(char* p0, uint p1, char* p2, uint p3, uint* p4);

	/// <summary>
	/// This takes no arguments and returns an int.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int EXOmsgSetDefaultLang();

	/// <summary>
	/// p0 is passed as a 32-bit value.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int EXOmsgSetClientLangLCID(uint p0);

	/// <summary>
	/// p0 is UTF-16 text and must be null-terminated.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOmsgSetClientLangW(char* p0);

	/// <summary>
	/// p0 is a 32-bit attribute word passed by value.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int EXOmsgSetClientAttrs(uint p0);

	/// <summary>
	/// p0 is the address of a 32-bit slot that the callee can write.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOmsgGetClientAttrs(uint* p0);

	/// <summary>
	/// p0 is UTF-16 text.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOmsgSetClientTitleW(char* p0);

	/// <summary>
	/// p4 is a raw window handle, and the window must exist while the call runs.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOmsgPutWithPromptExW(char* p0, uint p1, char* p2, uint p3, HWND__* p4);

	/// <summary>
	/// p0 is UTF-16 text, while EXOmsgPut takes a byte string. The pointer type picks the encoding.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOmsgPutW(char* p0, uint p1);

	/// <summary>
	/// This binds in the image. p0 and p1 are int pointers of the same type. p2 is passed by value,
	/// so its layout must match the native parameter exactly.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void SortIntPairs(int* p0, int* p1, langpred p2);

	/// <summary>
	/// p1 is the capacity of p0 in bytes. If p3 is larger, nothing is copied and an error code is
	/// returned. Overlapping regions are allowed.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int memmove_s(void* p0, uint p1, void* p2, uint p3);

	/// <summary>
	/// Without ExactSpelling or CharSet, the lookup behaves as Ansi: the exact name is tried first,
	/// then the name with A appended. The W already in the name is part of what is looked up.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern short EXOmsgGetAllLangFilesLCIDW(char* p0, uint* p1, int* p2);

	/// <summary>
	/// This uses the same name lookup as EXOmsgGetAllLangFilesLCIDW, since neither ExactSpelling
	/// nor CharSet is set. It returns a raw UTF-16 pointer.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOmsgGetLanguageMsgW(char* p0, uint p1, char* p2, uint p3, uint p4, uint* p5);

	/// <summary>
	/// This has no ExactSpelling, so if no export matches the exact name, an A-suffixed export
	/// could be bound instead.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOmsgGetClientMsgW(char* p0, uint p1, uint p2, uint* p3);

	/// <summary>
	/// This returns a byte string. Its name lookup may also try an A-suffixed export, because
	/// ExactSpelling is off.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* EXOmsgGetSystemErrorMessage(uint p0, uint p1);

	/// <summary>
	/// Both codes are 16-bit values of the same type, so their order is not checked.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int EXOmsgCatIsWorseOrEqual(ushort p0, ushort p1);

	/// <summary>
	/// p0 is an int passed by value, and nothing is returned.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void EXOmsgSetNoUIAbortOnEXOMSGASSERT(int p0);

	/// <summary>
	/// This is the UTF-16 counterpart of EXOmsgAssert and has the same parameter order.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EXOmsgAssertW(char* p0, uint p1);

	/// <summary>
	/// This takes three UTF-16 pointers of the same type and returns one. Argument order is
	/// unchecked.
	/// </summary>
	[DllImport("EXOmsg.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOmsgBakeStringW(char* p0, char* p1, char* p2);

	/// <summary>
	/// This takes no arguments and returns an int.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int EXOlibGetCurrentCountry();

	/// <summary>
	/// This returns a byte string rather than UTF-16.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* EXOlibGetCurrentLanguage();

	/// <summary>
	/// This is a constructor into caller-supplied storage. FreeString must run on p0 before that
	/// storage is reused or freed.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "??0hx@std@@QAE@PAD@Z", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern StringHandle* AssignStringFromWide(StringHandle* p0, sbyte* p1);

	/// <summary>
	/// This is a destructor. It frees what the object owns but not the object's own storage.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "??1hx@std@@QAE@XZ", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void FreeString(StringHandle* p0);

	/// <summary>
	/// The returned pointer is owned by p0. It becomes invalid once p0 is changed or destroyed.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "?c_str@hx@std@@QBEPBDXZ", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* GetStringBuffer(StringHandle* p0);

	/// <summary>
	/// This is a constructor into caller-supplied storage. It must be paired with FreeIterator.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "??0ie@std@@QAE@PBD@Z", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern IteratorHandle* AssignIterator(IteratorHandle* p0, sbyte* p1);

	/// <summary>
	/// This is a copy constructor. p0 must be uninitialized storage, and p1 is only read.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "??0hx@std@@QAE@ABV01@@Z", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern StringHandle* AssignString(StringHandle* p0, StringHandle* p1);

	/// <summary>
	/// ThisCall passes p0 as the object the native member runs on. EntryPoint fixes which export
	/// binds, and the managed name is only a label.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "??Bhx@std@@QBE?BV01@XZ", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern StringHandle* ConcatString(StringHandle* p0, StringHandle* p1);

	/// <summary>
	/// EntryPoint picks the decorated export. ThisCall passes p0 as the object pointer.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "??Ahx@std@@QAE?BV01@XZ", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern StringHandle* ClearString(StringHandle* p0);

	/// <summary>
	/// The "??4" decoration is the assignment operator. It copies p1 into p0, which must already be
	/// constructed, and p1 is left unchanged.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "??4hx@std@@QAEAAV01@ABV01@@Z", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void SwapStrings(StringHandle* p0, StringHandle* p1);

	/// <summary>
	/// This has the same EntryPoint as AssignException, so both managed names reach one native copy
	/// constructor. p0 must be uninitialized storage.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "??0exception@std@@QAE@ABV01@@Z", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern exception* ResetException(exception* p0, exception* p1);

	/// <summary>
	/// The "??0" decoration marks a constructor, here one taking a byte string. It builds the
	/// object in p0 from p1, and FreeException must run on p0 before its storage is reused.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "??0exception@std@@QAE@PBD@Z", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern exception* AssignExceptionText(exception* p0, sbyte* p1);

	/// <summary>
	/// This is a copy constructor into caller storage. FreeException must run on p0 afterwards.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "??0exception@std@@QAE@ABV01@@Z", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern exception* AssignException(exception* p0, exception* p1);

	/// <summary>
	/// This is a copy constructor. p0 must be uninitialized storage.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "??0ie@std@@QAE@ABV01@@Z", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern IteratorHandle* CopyIterator(IteratorHandle* p0, IteratorHandle* p1);

	/// <summary>
	/// This is a virtual destructor that tears down the object but does not free its storage.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "??1exception@std@@UAE@XZ", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void FreeException(exception* p0);

	/// <summary>
	/// This is a virtual destructor and does not free the memory p0 points to.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "??1ie@std@@UAE@XZ", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void FreeIterator(IteratorHandle* p0);

	/// <summary>
	/// This raises a native C++ exception built from p0 and the throw description in p1. It does
	/// not return.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// This reports an invalid parameter through the runtime's handler. Depending on the handler,
	/// the process may end.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _invalid_parameter_noinfo();

	/// <summary>
	/// p2 through p5 are addresses of the caller's char* variables, p6 is the address of a double,
	/// and p1 and p7 point at 16-bit slots. Every pointer must refer to storage of exactly that
	/// type.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOVMsgGetNextMsgW(uint p0, ushort* p1, char** p2, char** p3, char** p4, char** p5, double* p6, ushort* p7, uint p8, uint* p9, char* p10);

	/// <summary>
	/// p1 is the address of the caller's char* variable, which the callee can set.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOVMsgGetNextClientW(uint p0, char** p1, uint p2, uint* p3, char* p4);

	/// <summary>
	/// This has the same signature as EXOVMsgGetNextClientW.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOVMsgGetFirstClientW(uint p0, char** p1, uint p2, uint* p3, char* p4);

	/// <summary>
	/// p1 is a 16-bit value, and p2 and p5 are UTF-16 strings.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EXOVMsgSetViewW(uint p0, ushort p1, char* p2, uint p3, uint* p4, char* p5);

	/// <summary>
	/// p3 is a byte string, unlike the UTF-16 text used by EXOVMsgSetViewW.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EXOVMsgUnRegView(uint p0, uint p1, uint* p2, sbyte* p3);

	/// <summary>
	/// This binds in the image. It takes storage at p0 and returns a pointer of the same type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern NativeFrameHandle* CreateNativeFrame(NativeFrameHandle* p0);

	/// <summary>
	/// This binds in the image. After it, p0 must not be used as a live frame.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyNativeFrame(NativeFrameHandle* p0);

	/// <summary>
	/// The return is a one-byte bool, so MarshalAs U1 has to stay.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "?Switch@CCmdTarget@@QAEHXZ", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool IsComWrapperEmpty(ComWrapperHandle* p0);

	/// <summary>
	/// p1 is a pointer to frame pointers. It must refer to storage that stays put while the context
	/// uses it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ContextHandle* AttachContext(ContextHandle* p0, NativeFrameHandle** p1);

	/// <summary>
	/// This binds in the image and returns nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DetachContext(ContextHandle* p0);

	/// <summary>
	/// This returns a pointer to frame pointers. Managed code should pass it on rather than read
	/// through it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern NativeFrameHandle** GetContextFrames(ContextHandle* p0);

	/// <summary>
	/// The quotient truncates toward zero and the remainder takes the sign of p0. ldiv(-7, 2) gives
	/// quotient -3, remainder -1.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern _ldiv_t ldiv(int p0, int p1);

	/// <summary>
	/// p1 is UTF-16 text and must be null-terminated.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int FileWatchSetClientNameW(uint p0, char* p1);

	/// <summary>
	/// ThisCall passes p0 as the object. p1 is a byte string, and EntryPoint picks the decorated
	/// export.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "?assign@qt@std@@QAE?BV012@PBD@Z", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern NativeSlotA* AssignArrayText(NativeSlotA* p0, sbyte* p1);

	/// <summary>
	/// This returns a byte string, not the UTF-16 that FileWatchSetClientNameW takes.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* FileWatchGetClientName(uint p0);

	/// <summary>
	/// This returns a byte string. Converting it to UTF-16 needs a code page.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* FileWatchGetFileName(uint p0);

	/// <summary>
	/// p1 is the address of a 32-bit slot.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int FileWatchGetWatchClient(uint p0, uint* p1);

	/// <summary>
	/// p1 points at a native context object, which must stay alive during the call.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int FileWatchFileChangedW(char* p0, CVirtClientCx* p1);

	/// <summary>
	/// This takes a uint and returns an int.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int FileWatchRemoveItem(uint p0);

	/// <summary>
	/// p3 is an enum, marshalled as its underlying integer type. p1 and p6 are addresses of 32-bit
	/// slots.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int FileWatchAddItemW(uint p0, uint* p1, char* p2, FWMode p3, uint p4, uint p5, uint* p6, char* p7);

	/// <summary>
	/// p0, p2 and p5 are addresses of 32-bit slots, and p6 is a byte string.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int FileWatchRegClient(uint* p0, uint p1, uint* p2, uint p3, uint p4, uint* p5, sbyte* p6);

	/// <summary>
	/// The decoration marks a static member that uses cdecl. That is why the calling convention
	/// here is Cdecl and no object pointer is passed.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "?format@?$MFC80_SERIES@D@@SAPADPADI@Z", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* GetComWrapperText(sbyte* p0, uint p1);

	/// <summary>
	/// p1 is the address of a 32-bit slot.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int FileWatchGetWatchTag(uint p0, uint* p1);

	/// <summary>
	/// This takes no arguments and returns nothing.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void EXOlibWaitDoMsgQueue();

	/// <summary>
	/// This resolves against EXOlib.dll, not KERNEL32.dll, so the export of that name in EXOlib.dll
	/// is what runs. p0 is a 32-bit value.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void Sleep(uint p0);

	/// <summary>
	/// EntryPoint gives the decorated export name, and the managed name does not need to match it.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "?_ISM_CheckPoint@@YAHXZ", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int _EXOlib_ISM_CheckPoint();

	/// <summary>
	/// This takes no arguments and returns nothing.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void EXOlibDoMsgQueue();

	/// <summary>
	/// This binds to a member taking caller-supplied storage in p0. The result has to be released
	/// with FreeBuffer.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "?assign@?$qalloc@Uqt@std@@@std@@QBE?BUqt@2@V32@@Z", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern NativeSlotB* AssignBuffer(NativeSlotB* p0, NativeSlotB* p1);

	/// <summary>
	/// This is a destructor and does not free the storage p0 points to.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "??1?$qalloc@Uqt@std@@@std@@QAE@XZ", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void FreeBuffer(NativeSlotB* p0);

	/// <summary>
	/// The "??4" decoration is assignment. It copies p1 into the already constructed p0.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "??4?$qalloc@Udomain_error@std@@@std@@QAEAAV01@ABV01@@Z", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern NativeSlotA* CopyArray(NativeSlotA* p0, NativeSlotA* p1);

	/// <summary>
	/// This is a destructor and leaves the storage itself allocated.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "??1?$qalloc@Udomain_error@std@@@std@@QAE@XZ", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void FreeArray(NativeSlotA* p0);

	/// <summary>
	/// The count is in bytes. For a BSTR holding "abc" it returns 6.
	/// </summary>
	[DllImport("OLEAUT32.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint SysStringByteLen(char* p0);

	/// <summary>
	/// This copies p1 bytes with no code-page conversion. If p0 is null, the new string's content
	/// is uninitialized. Free the result with SysFreeString.
	/// </summary>
	[DllImport("OLEAUT32.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* SysAllocStringByteLen(sbyte* p0, uint p1);

	/// <summary>
	/// p3 and p4 are addresses of two int slots of the same type, so passing them in the wrong
	/// order compiles.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENWhichPeriod(uint p0, uint p1, int p2, int* p3, int* p4);

	/// <summary>
	/// This has the same pointer pair as SOLVERENWhichPeriod.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENNumOfPeriods(uint p0, int p1, int p2, int* p3, int* p4);

	/// <summary>
	/// p2 is the address of an int slot. The int result comes back unconverted.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENTimeLengthRoundUp(int p0, int p1, int* p2);

	/// <summary>
	/// p2 is the address of an int slot.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENTimeLenIsLessOrEq(int p0, int p1, int* p2);

	/// <summary>
	/// This has the same signature as SOLVERENTimeLenIsLessOrEq.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENTimeLenIsLess(int p0, int p1, int* p2);

	/// <summary>
	/// p3 is the address of a uint slot and p4 of an int slot, so their types differ.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENAlignTime(uint p0, uint p1, int p2, uint* p3, int* p4);

	/// <summary>
	/// p0 is a signed int passed by value.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SOLVERENTypeOfTimeLength(int p0);

	/// <summary>
	/// This takes a signed int and returns a raw int.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SOLVERENTimeLenZero(int p0);

	/// <summary>
	/// This takes a signed int and returns a raw int.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SOLVERENTimeLenValid(int p0);

	/// <summary>
	/// p2 is the address of an int slot.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENTimeLenModNum(int p0, int p1, int* p2);

	/// <summary>
	/// p2 is the address of an int slot. p0 and p1 have the same type.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENTimeLenDivNum(int p0, int p1, int* p2);

	/// <summary>
	/// This has the same shape as SOLVERENTimeLenDivNum.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENTimeLenMulNum(int p0, int p1, int* p2);

	/// <summary>
	/// This has the same shape as the other int, int, int* entries here.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENModTimeLen(int p0, int p1, int* p2);

	/// <summary>
	/// This has the same shape as SOLVERENModTimeLen.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENDivTimeLen(int p0, int p1, int* p2);

	/// <summary>
	/// p0 is the address of the caller's byte-string pointer, which the callee can set.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENTimeLenToNatText(sbyte** p0, int p1, uint p2, uint* p3);

	/// <summary>
	/// This has the same signature as SOLVERENTimeLenToNatText.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENTimeLenToIntText(sbyte** p0, int p1, uint p2, uint* p3);

	/// <summary>
	/// p0 is a byte string, and p1 is the address of an int slot.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENIntTextToTimeLen(sbyte* p0, int* p1, int p2, uint p3, uint* p4);

	/// <summary>
	/// p0 and p1 are both uints, so swapping them compiles. p2 is the address of an int slot.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENSubTime(uint p0, uint p1, int* p2);

	/// <summary>
	/// p0 is a uint and p1 a signed int. p2 is the address of a uint slot.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENAddTimeLen(uint p0, int p1, uint* p2);

	/// <summary>
	/// This takes no arguments and returns a 32-bit uint.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint EXOTIMENOWUTC();

	/// <summary>
	/// This takes a signed int and returns a uint.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint EXOTIMENOW(int p0);

	/// <summary>
	/// p0 through p2 are addresses of three int slots, and p3 and p4 follow by value.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOTSA2WEEK(int* p0, int* p1, int* p2, uint p3, int p4);

	/// <summary>
	/// This is the reverse direction of EXOTSA2WEEK: three ints by value and the address of a uint
	/// slot.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOWEEK2TSA(int p0, int p1, int p2, uint* p3);

	/// <summary>
	/// p0 through p5 are addresses of six int slots. Each must refer to its own writable int.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOTSA2YMS(int* p0, int* p1, int* p2, int* p3, int* p4, int* p5, uint p6, int p7);

	/// <summary>
	/// This mirrors EXOTSA2YMS, with the six ints passed by value.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOYMS2TSA(int p0, int p1, int p2, int p3, int p4, int p5, uint* p6, int p7);

	/// <summary>
	/// p0 and p1 are addresses of the caller's char* variables, so the callee can move them between
	/// calls. p2 is one UTF-16 code unit.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOintpGetNextEXObasicExpressionW(char** p0, char** p1, [MarshalAs(UnmanagedType.U2)] char p2, uint p3);

	/// <summary>
	/// This uses the same cursor convention as EXOintpGetNextEXObasicExpressionW, with three char**
	/// parameters.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOintpGetNextCompoundVarCompW(char** p0, char** p1, char** p2, uint p3);

	/// <summary>
	/// p0 and p1 are addresses of the caller's pointer variables.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOintpGetNextLBreakListCompW(char** p0, char** p1, uint p2);

	/// <summary>
	/// This has the same signature as EXOintpGetNextLBreakListCompW.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOintpGetNextListCompW(char** p0, char** p1, uint p2);

	/// <summary>
	/// p1 and p2 are single bytes passed by value, and p3 is a byte string.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int FormatVersion(CVersion* p0, byte p1, byte p2, sbyte* p3);

	/// <summary>
	/// This binds in the image, so no last-error value is saved. p1 is a byte string.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ParseVersion(CVersion* p0, sbyte* p1);

	/// <summary>
	/// p3 is the buffer size in characters. The return value is the number of characters copied,
	/// and 0 means failure. Longer names are truncated.
	/// </summary>
	[DllImport("PSAPI.DLL", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint GetModuleBaseNameA(void* p0, HINSTANCE__* p1, sbyte* p2, uint p3);

	/// <summary>
	/// This returns a pseudo-handle that is valid only inside this process and never needs closing.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* GetCurrentProcess();

	/// <summary>
	/// p2 is the buffer size in bytes and p3 receives the bytes needed. When p3 exceeds p2 the list
	/// is truncated, so call again with a larger buffer.
	/// </summary>
	[DllImport("PSAPI.DLL", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EnumProcessModules(void* p0, HINSTANCE__** p1, uint p2, uint* p3);

	/// <summary>
	/// This fills the whole structure, including its size field. Nothing has to be set before the
	/// call.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void GetStartupInfoW(_STARTUPINFOW* p0);

	/// <summary>
	/// This binds in the image. p1 is a byte string, and the int result is returned unconverted.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CompareVersionText(CVersion* p0, sbyte* p1);

	/// <summary>
	/// This returns an int as a BOOL, while VersionsAreCompatible returns a one-byte bool. Keep
	/// their return marshalling different.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int VersionsEqual(CVersion* p0, CVersion* p1);

	/// <summary>
	/// PreserveSig returns the int as is. Only the caller's test gives it a true or false meaning.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int VersionIsLess(CVersion* p0, CVersion* p1);

	/// <summary>
	/// Both versions are passed by address, so swapping them compiles and changes the answer.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int VersionIsGreater(CVersion* p0, CVersion* p1);

	/// <summary>
	/// This has the same argument order concern as VersionIsGreater.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int VersionIsLessOrEqual(CVersion* p0, CVersion* p1);

	/// <summary>
	/// MarshalAs U1 matches a one-byte native bool.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool VersionsAreCompatible(CVersion* p0, CVersion* p1);

	/// <summary>
	/// The returned pointer belongs to p0 and is valid only while p0 is alive and unchanged.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "?as_cstr@ctr@std@@QBEPBDXZ", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* GetTextPointer(TextHandle* p0);

	/// <summary>
	/// This binds in the image. p0 and p1 point at different native types.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern NativeSlotB* AssignVersionBuffer(CVersion* p0, NativeSlotB* p1);

	/// <summary>
	/// This binds in the image. It returns a CVersion pointer, p1 is a byte string.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CVersion* ReadVersionFromText(CVersion* p0, sbyte* p1);

	/// <summary>
	/// This sets the four parts from p1 to p4 and returns p0, so calls can be chained.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CVersion* SetVersionParts(CVersion* p0, int p1, int p2, int p3, int p4);

	/// <summary>
	/// p0 is UTF-16 text, and p2 is the address of a 32-bit slot.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENSetWebDomain(char* p0, uint p1, uint* p2);

	/// <summary>
	/// This returns a raw UTF-16 pointer. Copy it before the next call.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* SOLVERENUnTransVirtDriveW(char* p0, uint p1, uint* p2);

	/// <summary>
	/// This has the same signature as SOLVERENUnTransVirtDriveW.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* SOLVERENTransVirtDriveW(char* p0, uint p1, uint* p2);

	/// <summary>
	/// p0 points at a native context object, which must stay alive during the call.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENSetContextWebDomain(CVirtClientCx* p0, char* p1, uint p2, uint* p3);

	/// <summary>
	/// This is the context form of SOLVERENUnTransVirtDriveW, with the context pointer first.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* SOLVERENUnTransContextVirtDriveW(CVirtClientCx* p0, char* p1, uint p2, uint* p3);

	/// <summary>
	/// This is the context form of SOLVERENTransVirtDriveW.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* SOLVERENTransContextVirtDriveW(CVirtClientCx* p0, char* p1, uint p2, uint* p3);

	/// <summary>
	/// p0 is passed by value, so its native size must match what the export expects.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENSetVirtDomainW(VirtDomain p0, char* p1, uint p2, uint* p3);

	/// <summary>
	/// This takes no arguments and returns an int.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SOLVERENReleaseVirtDomain();

	/// <summary>
	/// p2 is the address of the caller's context pointer variable, which the callee can set.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENSetVirtContextDomainW(VirtDomain p0, char* p1, CVirtClientCx** p2, uint p3, uint* p4);

	/// <summary>
	/// p0 is passed by value, so this call does not clear the caller's variable.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SOLVERENReleaseVirtContextDomain(CVirtClientCx* p0);

	/// <summary>
	/// This returns a raw UTF-16 pointer. Copy it before later calls.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* SOLVERENGetContextDescriptionW(CVirtClientCx* p0, uint p1, uint* p2);

	/// <summary>
	/// This is a virtual destructor. It does not free the storage p0 points to.
	/// </summary>
	[DllImport("MFC42.DLL", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "??1CException@@UAE@XZ", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DeleteCException(CException* p0);

	/// <summary>
	/// This binds in the image and returns the address of a BSTR pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char** GetBstrPointer(_bstr_t* p0);

	/// <summary>
	/// This has the same shape as GetBstrPointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char** GetBstrBuffer(_bstr_t* p0);

	/// <summary>
	/// This binds in the image. After it, p0 should not be used as a live object.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void FreeBstr(_bstr_t* p0);

	/// <summary>
	/// This binds in the image and returns a pointer of the same type as p0.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern _bstr_t* CopyBstr(_bstr_t* p0);

	/// <summary>
	/// The listener is returned as a native interface pointer. p1 must stay alive as long as the
	/// listener can call it.
	/// </summary>
	[DllImport("EXOlib.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern EXOlib.IEXOlibHTTPListen* EXOlibCreateHTTPListner(ushort p0, EXOlib.IEXOlibHTTPHitHandler* p1, uint p2, uint* p3, char* p4);

	/// <summary>
	/// This binds in the image. After it, p0 should not be used.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyWebDebugHelper(WebDebugNativeHelper* p0);

	/// <summary>
	/// p0 is UTF-16 text and must be null-terminated.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOintpFlushProfileW(char* p0);

	/// <summary>
	/// The first three parameters are UTF-16 strings of the same type, so their order is unchecked.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOintpSetProfileLogicW(char* p0, char* p1, char* p2, int p3, uint p4);

	/// <summary>
	/// This has the same layout as EXOintpSetProfileLogicW, with p3 as an int.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOintpSetProfileIntW(char* p0, char* p1, char* p2, int p3, uint p4);

	/// <summary>
	/// Here p3 is also a UTF-16 string, so four char* parameters share one type.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOintpSetProfileStringW(char* p0, char* p1, char* p2, char* p3, uint p4);

	/// <summary>
	/// This has three UTF-16 strings and an int, but no trailing uint.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOintpGetProfileLogicW(char* p0, char* p1, char* p2, int p3);

	/// <summary>
	/// This has the same signature as EXOintpGetProfileLogicW.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EXOintpGetProfileIntW(char* p0, char* p1, char* p2, int p3);

	/// <summary>
	/// This returns a raw UTF-16 pointer. Copy it before the next profile call.
	/// </summary>
	[DllImport("EXOintp.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* EXOintpGetProfileStringW(char* p0, char* p1, char* p2, char* p3);

	/// <summary>
	/// The returned pointer identifies the current fiber or thread. Managed code should only
	/// compare it, not dereference it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _getFiberPtrId();

	/// <summary>
	/// This ends the process with a runtime error for code p0 and does not return.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _amsg_exit(int p0);

	/// <summary>
	/// This sets the stack-cookie value and must run before any function that checks it has
	/// started. Otherwise that function sees a different cookie on return.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void __security_init_cookie();

	/// <summary>
	/// The managed string and Exception parameters are marshalled to native form for this call.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "aew", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ReportManagedError(string p0, Exception p1);

	/// <summary>
	/// CharSet.Ansi marshals p0 as a null-terminated ANSI copy. Characters outside the current ANSI
	/// code page cannot pass through unchanged.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "aex", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ReportErrorMessage(string p0);

	/// <summary>
	/// This takes and returns nothing, so it can act only on state held on the native side.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "aey", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ClearErrorState();

	/// <summary>
	/// p0 and p1 have the same type, so passing them in the wrong order compiles.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "aez", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ChainExceptions(Exception p0, Exception p1);

	/// <summary>
	/// The delegate is marshalled to a native function pointer. Managed code must keep a reference
	/// to it for as long as native code may call it, or it can be collected.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, EntryPoint = "afa", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void RegisterExitHandler(EventHandler p0);

	/// <summary>
	/// This runs the registered exit handlers and cleanup without ending the process. Exit code
	/// handling is left to the caller.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _cexit();

	/// <summary>
	/// The int result is a filter disposition for structured exception handling. p0 must point at
	/// the exception record pair of the exception being filtered.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// This ends the process and does not return.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void terminate();

	/// <summary>
	/// The encoded value is only meaningful to _decode_pointer in the same process. Decoding a raw,
	/// unencoded pointer gives garbage.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _encode_pointer(void* p0);

	/// <summary>
	/// This is the inverse of _encode_pointer.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _decode_pointer(void* p0);

	/// <summary>
	/// This returns the encoded form of null. Compare stored encoded values against it rather than
	/// against zero.
	/// </summary>
	[DllImport("MSVCRT.dll", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _encoded_null();
}
