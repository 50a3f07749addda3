/*
 * Exposes a communication layer's command codes, error codes and flag bits as constants, and
 * forwards each static call to a Module1 function. Integer results from those calls become bools,
 * with nonzero meaning true, and returned character pointers become managed strings. CEXOcomPort
 * holds a port handle, takes a reference on it when the handle is nonzero, and converts implicitly
 * to the UIntPtr the static calls take as their port. Comm owns a control block allocated at
 * construction: setting Port stamps the handle into that block, and SynchComm sends the block and
 * waits until it is released. A static WeakHandleRegistry shared by all Comm instances maps uint
 * handles back to Comm objects without keeping them alive.
 */
using System;
using System.Runtime.InteropServices;

namespace SOLVEREN
    {
    public partial class EXOcom
        {
        /// <summary>
        /// These command codes are single bytes, and some names share a value (C_SETS and
        /// CommandCode133 are both 133), so the two cannot both be case labels in one switch.
        /// </summary>
        public const byte C_RLV = 134;
        public const byte C_SLV = 1;
        public const byte C_RXV = 7;
        public const byte C_SXV = 2;
        public const byte C_RIV = 8;
        public const byte C_SIV = 131;
        public const byte C_RRV = 137;
        public const byte C_SRV = 4;
        public const byte CommandCode138 = 138;
        public const byte CommandCode133 = 133;
        public const byte C_RLP = 179;
        public const byte C_SLP = 47;
        public const byte C_RXP = 52;
        public const byte C_SXP = 176;
        public const byte C_RIP = 181;
        public const byte C_SIP = 49;
        public const byte C_RRP = 182;
        public const byte C_SRP = 50;
        public const byte C_RLB = 188;
        public const byte C_SLB = 56;
        public const byte C_RXB = 61;
        public const byte C_SXB = 185;
        public const byte C_RIB = 62;
        public const byte C_SIB = 186;
        public const byte C_RRB = 191;
        public const byte C_SRB = 59;
        public const byte C_RLL = 171;
        public const byte C_SLL = 167;
        public const byte C_RXL = 44;
        public const byte C_SXL = 168;
        public const byte C_RIL = 173;
        public const byte C_SIL = 41;
        public const byte C_RRL = 174;
        public const byte C_SRL = 42;
        public const byte C_MULCMD = 200;
        public const byte C_PREPV = 14;
        public const byte C_LOADV = 143;
        public const byte C_READV = 16;
        public const byte C_KILLV = 21;
        public const byte C_VSTAT = 164;
        public const byte C_SETS = 133;
        public const byte C_PREPS = 158;
        public const byte C_KILLS = 31;
        public const byte C_INSTT = 11;
        public const byte C_LOADT = 140;
        public const byte C_READT = 13;
        public const byte C_KILLT = 145;
        public const byte C_RUNT = 146;
        public const byte C_BRKT = 19;
        public const byte C_STEPT = 148;
        public const byte C_TPOS = 55;
        public const byte C_RXT = 70;
        public const byte C_SXT = 71;
        public const byte C_TSTAT = 22;
        public const byte C_TDCLR = 151;
        public const byte C_MSTAT = 128;
        public const byte C_POLL = 152;
        public const byte C_IDRQ = 25;
        public const byte C_LOCK = 37;
        public const byte C_ULOCK = 38;
        public const byte C_KEY = 196;
        public const byte C_ECHO = 74;
        public const byte C_TRST = 26;
        public const byte C_ERCLR = 155;
        /// <summary>
        /// These four are ushort values, wider than the byte codes around them, so storing one in a
        /// byte needs an explicit cast that drops the high byte.
        /// </summary>
        public const ushort C_COLDS = 58140;
        public const ushort C_COOLS = 47685;
        public const ushort C_WARMS = 8160;
        public const ushort C_ASTOP = 25245;
        /// <summary>
        /// The subcodes listed after each *Header constant reuse small values that other commands
        /// here also use (C_GetPartAttrH and C_READV are both 16), so a value alone does not
        /// identify a name.
        /// </summary>
        public const byte C_PartAttrHeader = 203;
        public const byte C_GetPartAttrH = 16;
        public const byte C_SetPartAttrH = 17;
        public const byte C_GetPartAttrR = 18;
        public const byte C_SetPartAttrR = 19;
        public const byte C_GetPartAttrS = 20;
        public const byte C_SetPartAttrS = 21;
        public const byte C_UpgrVerify = 10;
        public const byte C_UpgrStart = 11;
        public const byte C_UpgrCheck = 12;
        public const byte C_FileAttrHeader = 205;
        public const byte C_CommitWrites = 3;
        public const byte C_GetFileAttrH = 16;
        public const byte C_GetFileAttrR = 18;
        public const byte C_GetFileAttrS = 20;
        public const byte C_SetFileAttrS = 21;
        public const byte C_SetFileAttrR = 19;
        public const byte C_SetFileAttrH = 17;
        public const byte C_ActApp = 97;
        public const byte C_ActFileNo = 227;
        public const byte C_SettingsHeader = 229;
        public const byte C_PackSettings = 0;
        public const byte C_UnpackSettings = 1;
        /// <summary>
        /// CERRM_ codes mix single-bit values (1 to 128) with plain numbers (3, 5 to 7, 9 to 15),
        /// and some names share a value: CERRM_SendTM and CERRM_Internal are both 2, and
        /// CERRM_TCPRefused and CERRM_TCPReset are both 10. Testing x &amp; CERRM_NoChannel (3) is
        /// therefore also true for codes 1 and 2.
        /// </summary>
        public const byte CERRM_NoAnsw = 1;
        public const byte CERRM_SendTM = 2;
        public const byte CERRM_Internal = 2;
        public const byte CERRM_ChkSum = 4;
        public const byte CERRM_LenErr = 4;
        public const byte CERRM_Offline = 8;
        public const byte CERRM_Parity = 16;
        public const byte CERRM_LineErr = 16;
        public const byte CERRM_ModErr = 32;
        public const byte CERRM_NoEoM = 64;
        public const byte CERRM_TooLong = 128;
        public const byte CERRM_NoChannel = 3;
        public const byte CERRM_NoComPort = 5;
        public const byte CERRM_ErrOpenCom = 6;
        public const byte CERRM_ComSharing = 7;
        public const byte CERRM_TCPTimeout = 9;
        public const byte CERRM_TCPRefused = 10;
        public const byte CERRM_TCPReset = 10;
        public const byte CERRM_TCPNoNet = 11;
        public const byte CERRM_NullChannel = 12;
        public const byte CERRM_ModemNotConnected = 13;
        public const byte CERRM_NoEoM2 = 14;
        public const byte CERRM_TooLong2 = 15;
        /// <summary>
        /// SOLVEREN_ error numbers are plain values, not bits, running from 1 to 38 with gaps at
        /// 27, 30, 31 and 36.
        /// </summary>
        public const byte SOLVEREN_WrongType = 1;
        public const byte ErrorReserved2 = 2;
        public const byte SOLVEREN_WrongDLn = 3;
        public const byte SOLVEREN_WrongTLn = 4;
        public const byte SOLVEREN_DPacNotPresent = 5;
        public const byte SOLVEREN_DPacExists = 6;
        public const byte SOLVEREN_DPacNotPrep = 7;
        public const byte SOLVEREN_VPacUsed = 8;
        public const byte SOLVEREN_TaskNotPresent = 9;
        public const byte SOLVEREN_TaskExists = 10;
        public const byte SOLVEREN_WrongLoadOrder = 11;
        public const byte SOLVEREN_INSTNotAllowed = 12;
        public const byte SOLVEREN_KILLTNotAllowed = 13;
        public const byte SOLVEREN_TaskIsRunning = 14;
        public const byte SOLVEREN_TaskNotRunning = 15;
        public const byte SOLVEREN_TaskNotInstalled = 16;
        public const byte SOLVEREN_STEPTNotAllowed = 17;
        public const byte SOLVEREN_TextExists = 18;
        public const byte SOLVEREN_TextNotPrepared = 19;
        public const byte SOLVEREN_MemoryFull = 20;
        public const byte SOLVEREN_TextEmpty = 21;
        public const byte SOLVEREN_TextTruncated = 22;
        public const byte SOLVEREN_AccessTooLow = 23;
        public const byte SOLVEREN_AccessTooHigh = 24;
        public const byte SOLVEREN_ParamIllegal = 25;
        public const byte SOLVEREN_WrongKey = 26;
        public const byte SOLVEREN_NoAccess = 28;
        public const byte SOLVEREN_TooBigMaxLength = 29;
        public const byte SOLVEREN_ProcUsedByTask = 32;
        public const byte SOLVEREN_OutOfTextSpace = 33;
        public const byte SOLVEREN_NotInStepMode = 34;
        public const byte SOLVEREN_DPacEmpty = 35;
        public const byte SOLVEREN_IllegalCell = 37;
        public const byte SOLVEREN_IllegalCommand = 38;
        /// <summary>
        /// The Ignore* bits sit in the low word, and IgnoreExternErr 6 is IgnoreComErr 2 |
        /// IgnoreModErr 4.
        /// </summary>
        public const uint IgnoreNoAnswer = 1u;
        public const uint IgnoreComErr = 2u;
        public const uint IgnoreModErr = 4u;
        public const uint IgnoreExternErr = 6u;
        /// <summary>
        /// NoMsgNoAnswer through NoMsgExternErr are the Ignore* values shifted left 16 bits. For
        /// example, IgnoreModErr 4 &lt;&lt; 16 = 262144 = NoMsgModErr, and NoMsgExternErr 393216 is
        /// NoMsgComErr | NoMsgModErr. NoMsg is the top bit, 2^31, NoMsgEnviron is 8 &lt;&lt; 16,
        /// and UseMulCmdEcho is bit 25.
        /// </summary>
        public const uint NoMsg = 2147483648u;
        public const uint NoMsgNoAnswer = 65536u;
        public const uint NoMsgComErr = 131072u;
        public const uint NoMsgModErr = 262144u;
        public const uint NoMsgExternErr = 393216u;
        public const uint NoMsgEnviron = 524288u;
        public const uint UseMulCmdEcho = 33554432u;

        /// <summary>
        /// MarshalAs U1 makes the bool cross interop as a single byte, and the result is true
        /// whenever the Module1 call returns any nonzero value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool StartIfNotStarted()
            {
            return Module1.EXOcomStartIfNotStarted() != 0;
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsStarted()
            {
            return Module1.EXOcomIsStarted() != 0;
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsLocked()
            {
            return Module1.EXOcomIsLocked() != 0;
            }

        /// <summary>
        /// new string(char*) copies characters up to the first null into a new managed string, so
        /// the text does not depend on the native buffer staying alive, and a null pointer yields
        /// an empty string.
        /// </summary>
        public static unsafe string GetErrText(ushort ComErr, ushort ModErr)
            {
            return new string(Module1.EXOcomGetErrTextW(ComErr, ModErr));
            }

        public static unsafe string GetComErrText(ushort ComErr)
            {
            return new string(Module1.EXOcomGetComErrTextW(ComErr));
            }

        public static unsafe string GetModErrText(ushort ModErr)
            {
            return new string(Module1.EXOcomGetModErrTextW(ModErr));
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool CEIsOK(ushort CE)
            {
            return Module1.IsCharLower(CE);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsPointInRetry(ushort CE)
            {
            return Module1.IsCharUpper(CE);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool CtrlExists(ushort CE)
            {
            return Module1.IsCharDigit(CE);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool ConfigError(ushort CE)
            {
            return Module1.IsCharAlpha(CE);
            }

        /// <summary>
        /// Wraps the uint result of the Module1 call in a UIntPtr so it can go where port handles
        /// are expected; CEXOcomPort's constructor calls the same AddRefPort.
        /// </summary>
        public static unsafe UIntPtr AddRefPort(uint hECPort)
            {
            return new UIntPtr(Module1.EXOcomAddRefPort(hECPort));
            }

        public static unsafe UIntPtr ReleasePort(uint hECPort)
            {
            return new UIntPtr(Module1.EXOcomReleasePort(hECPort));
            }

        /// <summary>
        /// These short overloads forward to the longer overload of the same name with 1u inserted
        /// just before InFlags, while val, OutFlags and the port pass through unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool RSVP(byte PLA, byte ELA, byte Ln, ref string val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return RSVP(PLA, ELA, Ln, ref val, 1u, InFlags, ref OutFlags, ObjName, port);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SSVP(byte PLA, byte ELA, byte Ln, string val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return SSVP(PLA, ELA, Ln, val, 1u, InFlags, ref OutFlags, ObjName, port);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool GetPartAttrS(byte PLA, byte ELA, byte PartNo, int AttrNo, ref string val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return GetPartAttrS(PLA, ELA, PartNo, AttrNo, ref val, 1u, InFlags, ref OutFlags, ObjName, port);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool GetFileAttrS(byte PLA, byte ELA, byte PartNo, int FileNo, short AttrNo, ref string val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return GetFileAttrS(PLA, ELA, PartNo, FileNo, AttrNo, ref val, 1u, InFlags, ref OutFlags, ObjName, port);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetPartAttrS(byte PLA, byte ELA, byte PartNo, int AttrNo, string val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return SetPartAttrS(PLA, ELA, PartNo, AttrNo, val, 1u, InFlags, ref OutFlags, ObjName, port);
            }

        /// <summary>
        /// Here FileNo is uint and AttrNo is int, whereas GetFileAttrS takes int FileNo and short
        /// AttrNo, so a caller moving between the two may need casts.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetFileAttrS(byte PLA, byte ELA, byte PartNo, uint FileNo, int AttrNo, string val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return SetFileAttrS(PLA, ELA, PartNo, FileNo, AttrNo, val, 1u, InFlags, ref OutFlags, ObjName, port);
            }

        public partial class CEXOcomPort : IDisposable
            {
            /// <summary>
            /// Raw port handle; the constructor takes no reference on a zero handle.
            /// </summary>
            private UIntPtr port;

            /// <summary>
            /// Each access builds a new instance with a zero handle, so no reference is taken and
            /// two Null values are distinct objects.
            /// </summary>
            public static CEXOcomPort Null
                {
                get
                    {
                    return new CEXOcomPort(UIntPtr.Zero);
                    }
                }

            /// <summary>
            /// Hands out the stored handle without taking another reference, so the caller gets no
            /// reference of its own, and a null p throws NullReferenceException.
            /// </summary>
            public static implicit operator UIntPtr(CEXOcomPort p)
                {
                return p.port;
                }

            public CEXOcomPort(UIntPtr port)
                {
                this.port = port;
                if (this.port != UIntPtr.Zero)
                    {
                    // The (uint) cast narrows the pointer-sized handle to the 32-bit form the
                    // Module1 call takes.
                    Module1.EXOcomAddRefPort((uint)this.port);
                    }
                }

            /// <summary>
            /// The cleanup runs in Dispose(bool), and GC.SuppressFinalize then removes the object
            /// from finalization so a finalizer does not repeat the cleanup.
            /// </summary>
            public void Dispose()
                {
                Dispose(true);
                GC.SuppressFinalize(this);
                }
            }

        public partial class Comm : IDisposable
            {
            /// <summary>
            /// Control block allocated in the constructor; the Port setter and SynchComm both check
            /// it for null before passing it to SetCrtbFlags, CloneCrtb or ReleaseCrtb.
            /// </summary>
            internal unsafe CECcrtb* controlBlock;
            /// <summary>
            /// Last port handle set, where zero means none; with zero, SynchComm skips stamping it
            /// into the block.
            /// </summary>
            internal uint iPort;
            internal unsafe HWND__* hWndPost;
            internal uint msgPost;

            /// <summary>
            /// FireEvent raises this with null EventArgs, so handlers must not dereference e.
            /// </summary>
            public event EventHandler CommComplete;

            public void FireEvent()
                {
                // Copying the delegate to a local first means an unsubscribe on another thread
                // between the null check and the call cannot leave a null to invoke.
                EventHandler handler = CommComplete;
                if (handler != null)
                    {
                    handler(this, null);
                    }
                }

            public unsafe Comm()
                {
                iPort = 0u;
                hWndPost = null;
                msgPost = 0u;
                // Allocates the control block with a size argument of 168u; if the result is null,
                // SynchComm returns false.
                controlBlock = Module1.EXOcomAllocateCrtb(168u);
                }

            /// <summary>
            /// Destroy and Dispose(bool) both reduce to ReleaseResources, which gives one cleanup
            /// path.
            /// </summary>
            private void Destroy()
                {
                ReleaseResources();
                }

            public unsafe UIntPtr Port
                {
                set
                    {
                    // The cast narrows the pointer-sized value to uint, and when it equals the
                    // current iPort nothing is written, so setting the same port twice does not
                    // touch the block.
                    uint newPort = (uint)value;
                    if (iPort != newPort)
                        {
                        iPort = newPort;
                        if (controlBlock != null)
                            {
                            Module1.SetCrtbFlags(controlBlock, newPort);
                            }
                        }
                    }
                }

            [return: MarshalAs(UnmanagedType.U1)]
            public unsafe bool SynchComm()
                {
                // Returns false only when no control block exists; otherwise it blocks until the
                // exchange ends and returns true without inspecting any result beyond ReleaseCrtb
                // turning nonzero.
                CECcrtb* block = controlBlock;
                if (block != null)
                    {
                    // Stamps iPort into the block again right before the exchange; when iPort is
                    // zero, the block's existing flags are left as they are.
                    if (iPort != 0u)
                        {
                        Module1.SetCrtbFlags(block, iPort);
                        }
                    Module1.CloneCrtb(controlBlock);
                    // Polls ReleaseCrtb until it returns nonzero and calls EXOlibIdleMsgQueue
                    // between polls; there is no timeout, so the loop ends only when ReleaseCrtb
                    // reports nonzero.
                    while (Module1.ReleaseCrtb(controlBlock) == 0)
                        {
                        Module1.EXOlibIdleMsgQueue();
                        }
                    return true;
                    }
                return false;
                }

            /// <summary>
            /// The disposing flag is not consulted, so both paths call ReleaseResources.
            /// </summary>
            protected virtual void Dispose(bool disposing)
                {
                ReleaseResources();
                }

            public void Dispose()
                {
                Dispose(true);
                GC.SuppressFinalize(this);
                }

            /// <summary>
            /// One registry serves all Comm instances, mapping uint handles to Comm objects through
            /// weak references so the map does not keep a Comm alive.
            /// </summary>
            internal static readonly WeakHandleRegistry handleRegistry = new WeakHandleRegistry();
            }

        /// <summary>
        /// Values are explicit and contiguous from 0 to 6, with EndChannels last.
        /// </summary>
        public enum ChannelType
            {
            DirectTCPIP = 0,
            DirectSerial = 1,
            ModemGroup = 2,
            Modem = 3,
            NoneChannel = 4,
            BACnetDevice = 5,
            EndChannels = 6,
            }

        /// <summary>
        /// wild is 0, so a default-initialised DataClass field or variable is wild.
        /// </summary>
        public enum DataClass
            {
            wild = 0,
            Local = 1,
            VPac = 2,
            BPac = 3,
            Text = 4,
            }

        /// <summary>
        /// This enum also starts with wild at 0, so default(DataType) is wild, and the other kinds
        /// run from 1 to 6.
        /// </summary>
        public enum DataType
            {
            wild = 0,
            Logic = 1,
            Index = 2,
            Integer = 3,
            Real = 4,
            String = 5,
            Huge = 6,
            }

        /// <summary>
        /// Eleven sbyte fields and no methods; under a struct's default sequential layout they
        /// occupy 11 consecutive bytes in declaration order, so reordering the fields changes that
        /// layout.
        /// </summary>
        public struct IDRQstruct
            {
            private sbyte Model0;
            private sbyte Model1;
            private sbyte Model2;
            private sbyte Model3;
            private sbyte V;
            private sbyte Generation;
            private sbyte Version;
            private sbyte Hyphen;
            private sbyte Branch;
            private sbyte HardWare;
            private sbyte ReleaseStat;
            }

        /// <summary>
        /// Twelve byte fields, 12 bytes under sequential layout; P8031, P8032 and P80552 are
        /// compile-time constants and take no space in the struct.
        /// </summary>
        public struct MSTATstruct
            {
            private const byte P8031 = 31;
            private const byte P8032 = 32;
            private const byte P80552 = 55;
            private byte CPU;
            private byte Mem;
            private byte FMem;
            private byte SSiz;
            private byte TC;
            private byte DPC;
            private byte SC;
            private byte SYS;
            private byte MTsk;
            private byte MDLn;
            private byte QC;
            private byte MSLn;
            }

        /// <summary>
        /// The TStat_ constants are single bits from 1 to 128, one per bit of a byte, so several
        /// can be combined; for example, 2 | 64 = 66 carries both TStat_Run and TStat_Inst.
        /// </summary>
        public struct TSTATstruct
            {
            private const byte TStat_Busy = 1;
            private const byte TStat_Run = 2;
            private const byte TStat_InstErr = 4;
            private const byte TStat_Wait = 8;
            private const byte TStat_DevMode = 16;
            private const byte TStat_Step = 32;
            private const byte TStat_Inst = 64;
            private const byte TStat_Loaded = 128;
            private byte TStat;
            private byte TErr;
            private byte Idle;
            private byte ESP;
            private byte Pri;
            private byte ET;
            private byte AP0;
            private byte AP1;
            private byte AP2;
            private byte AP3;
            }

        /// <summary>
        /// Sequential layout aligns the ushort TaskUse to 2 bytes: Pages sits at offset 0, one
        /// padding byte follows, TaskUse is at 2 and NoVariables at 4, and the struct rounds up to
        /// 6 bytes rather than 4.
        /// </summary>
        public struct VSTATstruct
            {
            private byte Pages;
            private ushort TaskUse;
            private byte NoVariables;
            }
        }
    }
