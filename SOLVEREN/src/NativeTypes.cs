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
public struct __POSITION { }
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
/// <summary>A partition (Header C_PartAttrHeader) or file (C_FileAttrHeader) attribute; Sub is the get/set H, R or S code.</summary>
[StructLayout(LayoutKind.Sequential)]
internal struct EC_BinAddr { public byte PLA, ELA, Header, Sub, PartNo; public int AttrNo, FileNo; }
/// <summary>An attribute's value: H, R or S (UTF-16, 0-terminated).</summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct EC_Value { public int H; public float R; public fixed char S[256]; }
/// <summary>A controller value: class and type (EXOcom.DataClass, EXOcom.DataType), Ln and cell.</summary>
[StructLayout(LayoutKind.Sequential)]
internal struct SOLVEREN_BinAddr2 { public byte PLA, ELA, Class, Type, Ln; public int Cell; }
/// <summary>A value: L, X, I and H in H, R in R, S in S (UTF-16, 0-terminated).</summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct SOLVEREN_BinValue2 { public int H; public float R; public fixed char S[256]; }
/// <summary>The native side of IEXOintpError: its PutError and SetCurrentLine as function pointers (WrapperSteps.Error).</summary>
[StructLayout(LayoutKind.Sequential)]
internal struct IIntpError { public System.IntPtr PutError, SetCurrentLine; }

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
