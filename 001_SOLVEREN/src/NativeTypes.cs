using System.Runtime.InteropServices;

// Native types of the image. Most are only handled through pointers and stay empty; the ones the
// managed code reads by layout carry that layout.
internal struct FileHandle { }
internal struct CECcrtb { }
internal struct HWND__ { }
internal struct HINSTANCE__ { }
internal struct HICON__ { }
internal struct CVirtClientCx { }
internal struct CHapOverload { }
internal struct WebDebugNativeHelper { }
internal struct __POSITION { }
internal struct StringHandle { }
internal struct exception { }
internal struct NativeSlotA { }
internal struct NativeSlotB { }
internal struct IteratorHandle { }
internal struct _bstr_t { }
internal struct NativeFrameHandle { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct ContextHandle { }
internal struct CSyncObject { }
internal struct CSingleLock { }
internal struct ListHandle { }
internal struct ItemHandle { }
internal struct ComWrapperHandle { }
internal struct AFX_MAINTAIN_STATE2 { }
internal struct AFX_MODULE_STATE { }
internal struct langpred { }
internal struct _s__ThrowInfo { }
internal struct _STARTUPINFOW { }
internal struct TextHandle { }
internal struct CException { }
internal struct _EXCEPTION_POINTERS { }
internal struct State { }
internal struct EC_BinAddr { }
internal struct EC_Value { }
internal struct SOLVEREN_BinAddr2 { }
internal struct SOLVEREN_BinValue2 { }
/// <summary>The native side of IEXOintpError.</summary>
internal struct IIntpError { }

/// <summary>Generation, version, branch, revision.</summary>
[StructLayout(LayoutKind.Sequential)]
internal struct CVersion { public int generation, version, branch, revision; }

/// <summary>Size (16 bits), four version parts, variant and language: 14 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Size = 14)]
internal struct IDREQUESTTYPE { }

[StructLayout(LayoutKind.Sequential)]
internal struct _ULARGE_INTEGER { public ulong QuadPart; }

[StructLayout(LayoutKind.Sequential)]
internal struct CRect { public int left, top, right, bottom; }

[StructLayout(LayoutKind.Sequential)]
internal struct _ldiv_t { public int quot, rem; }

internal enum VirtDomain { GLOBALCX, PROJECTCX, CONTROLLERCX, COMPUTERCX, GATEWAYCX, AREACX }

internal enum FWMode { }

internal enum EXOlibProductKind { }
namespace Intp.Wrappers { } // TEMP until the interpreter files come into the build
