/*
 * Wraps a FileHandle pointer and forwards each file operation to a Module1 routine that takes that
 * pointer. Every member reads the handle into a local and checks it for null before the call. On a
 * missing handle, queries return neutral values (false, null, 0 or ulong.MaxValue) and Flush does
 * nothing, while members that change the file throw ArgumentNullException. The class also defines
 * the uint flag words passed to those routines, with masks selecting each group of bits. It holds
 * a nested RangeLockToken, and disposing routes to Close, or to ReleaseHandle when disposing is
 * false.
 */
using System;

namespace SOLVEREN
{
    public partial class EXOfile : IDisposable
    {
        /// <summary>
        /// The pointer every member passes to Module1. A null value means the object holds no file,
        /// and each member tests for that before using it.
        /// </summary>
        unsafe internal FileHandle* handle;

        unsafe internal FileHandle* GetHandle() => handle;

        /// <summary>
        /// Takes an EXOfile but copies nothing from it, so handle keeps its default of null.
        /// </summary>
        internal EXOfile(EXOfile b)
        {
        }

        /// <summary>
        /// Adopts the given pointer as is. The constructors are internal, so only code in this
        /// assembly creates EXOfile instances.
        /// </summary>
        unsafe internal EXOfile(FileHandle *h)
        {
            this.handle = h;
        }

        unsafe internal EXOfile()
        {
            this.handle = null;
        }

        //-----------------------------------------------EXOfile methods
        unsafe public bool IsOpen
        {
            get
            {
                if ( this == null )
                    return false;
                FileHandle* p = this.handle;
                if ( p == null )
                    return false;
                // Module1 reports state as a number, and any nonzero result counts as open.
                return Module1.EXOfileIsOpen(p) != 0;
            }
        }

        unsafe public bool IsOpenRead
        {
            get
            {
                if ( this == null )
                    return false;
                FileHandle* p = this.handle;
                if ( p == null )
                    return false;
                return Module1.EXOfileIsOpenRead(p) != 0;
            }
        }

        unsafe public bool IsOpenWrite
        {
            get
            {
                if ( this == null )
                    return false;
                FileHandle* p = this.handle;
                if ( p == null )
                    return false;
                return Module1.EXOfileIsOpenWrite(p) != 0;
            }
        }

        unsafe public bool IsDevice
        {
            get
            {
                if ( this == null )
                    return false;
                FileHandle* p = this.handle;
                if ( p == null )
                    return false;
                return Module1.EXOfileIsDevice(p) != 0;
            }
        }

        unsafe public string FileName
        {
            get
            {
                if ( this == null )
                    return null;
                FileHandle* p = this.handle;
                if ( p == null )
                    return null;
                // Builds a managed string from whatever Module1.EXOfileGetFileName returns for
                // this handle.
                return new string(Module1.EXOfileGetFileName(p));
            }
        }

        unsafe public ulong Length
        {
            get
            {
                if ( this == null )
                    return 0;
                FileHandle* p = this.handle;
                if ( p == null )
                    return 0;
                // A missing handle gives 0, so a length of 0 can also mean there is no file.
                return Module1.EXOfileGetFileLength(p);
            }
            set
            {
                if ( this == null )
                    throw new ArgumentNullException("EXOfile object is closed.");
                FileHandle* p = this.handle;
                if ( p == null )
                    throw new ArgumentNullException("EXOfile object is closed.");
                // The checked cast throws OverflowException above uint.MaxValue. For example,
                // 5,000,000,000 fails before Module1 is called, so lengths are limited to
                // 4,294,967,295 even though the property is ulong.
                Module1.EXOfileSetFileLength(p, checked((uint)value));
            }
        }

        unsafe public ulong Position
        {
            get
            {
                // ulong.MaxValue marks "no file", so a caller can tell this apart from a real
                // position such as 0.
                if ( this == null )
                    return ulong.MaxValue;
                FileHandle* p = this.handle;
                if ( p == null )
                    return ulong.MaxValue;

                // Seeking 0 bytes from Current leaves the position unchanged and returns it. The
                // result is cast to ulong unchecked, so a negative return would wrap to a very
                // large value.
                return (ulong)Module1.EXOfileSeek(p, 0, Current);
            }
            set
            {
                if ( this == null )
                    throw new ArgumentNullException("EXOfile object is closed.");
                FileHandle* p = this.handle;
                if ( p == null )
                    throw new ArgumentNullException("EXOfile object is closed.");

                // The checked int cast throws OverflowException for positions above 2,147,483,647.
                // Valid positions are set as absolute offsets from Begin.
                Module1.EXOfileSeek(p, checked((int)value), Begin);
            }
        }

        /// <summary>
        /// from takes one of Begin (0), Current (1) or End (2). The result is whatever EXOfileSeek
        /// returns, widened to long.
        /// </summary>
        unsafe public long Seek(long pos, uint from)
        {
            if ( this == null )
                throw new ArgumentNullException("EXOfile object is closed.");
            FileHandle* p = this.handle;
            if ( p == null )
                throw new ArgumentNullException("EXOfile object is closed.");
            // pos must fit in an int. For example, -3,000,000,000 or 3,000,000,000 throws
            // OverflowException instead of being truncated.
            return Module1.EXOfileSeek(p, checked((int)pos), from);
        }

        unsafe public void SetAttributes(uint InFlags)
        {
            if ( this == null )
                throw new ArgumentNullException("EXOfile object is closed.");
            FileHandle* p = this.handle;
            if ( p == null )
                throw new ArgumentNullException("EXOfile object is closed.");
            Module1.EXOfileSetAttributes(p, InFlags);
        }

        unsafe public void Flush()
        {
            if ( this == null )
                return;
            FileHandle* p = this.handle;
            if ( p == null )
                return;
            // Unlike the setters, Flush returns quietly when there is no handle.
            Module1.EXOfileFlush(p);
        }
        
   


        //-----------------------------------------------EnumErrorCauses
        public const uint CauseMask = 0x0000000f;
        /// <summary>
        /// The cause codes 0 to 14 sit in the low four bits picked out by CauseMask. For example,
        /// 0x08000002 &amp; CauseMask gives 2 (causeFileNotFound), with the ErrorOpeningFile bit
        /// also set.
        /// </summary>
        public const uint causeNone = 0;
        public const uint causeGeneric = 1;
        public const uint causeFileNotFound = 2;
        public const uint causeBadPath = 3;
        public const uint causeTooManyOpenFiles = 4;
        public const uint causeAccessDenied = 5;
        public const uint causeInvalidFile = 6;
        public const uint causeRemoveCurrentDir = 7;
        public const uint causeDirectoryFull = 8;
        public const uint causeBadSeek = 9;
        public const uint causeHardIO = 10;
        public const uint causeSharingViolation = 11;
        public const uint causeLockViolation = 12;
        public const uint causeDiskFull = 13;
        public const uint causeEndOfFile = 14;
        public const uint ErrorOpeningFile = 0x08000000;
        public const uint FileNotExists = 0x04000000;
        public const uint OpenedReadOnly = 0x02000000;
        public const uint FileWasUnicode = 0x00200000;
        /// <summary>
        /// Includes the FileWasUnicode bit 0x00200000 plus 0x20000000, so testing only the Unicode
        /// bit also matches UTF-8.
        /// </summary>
        public const uint FileWasUTF8 = 0x20200000;
        /// <summary>
        /// ReadError and WriteError have the same value, so a status word alone cannot distinguish
        /// them.
        /// </summary>
        public const uint ReadError = 0x00800000;
        public const uint WriteError = 0x00800000;
        public const uint NoBackupTaken = 0x00400000;
        public const uint EmbPositionNotFound = 0x01000000;
        public const uint InternalError = 0x02000000;

        //-----------------------------------------------EnumShellCauses
        public const uint ShellCauseMask = 0xFF;
        /// <summary>
        /// Shell cause codes fit in the low byte selected by ShellCauseMask 0xFF.
        /// </summary>
        public const uint ShellCauseOutOfMem = 0;
        public const uint ShellCauseFileNotFound = 2;
        public const uint ShellCauseBadPath = 3;
        public const uint ShellCauseSharingViolation = 5;
        public const uint ShellCauseReqSepDS = 6;
        public const uint ShellCauseInsuffMem = 8;
        public const uint ShellCauseWinVerError = 10;
        public const uint ShellCauseExeInvalid = 11;
        public const uint ShellCauseDsgnOtherOS = 12;
        public const uint ShellCauseDsgnDOS40 = 13;
        public const uint ShellCauseUnknownExe = 14;
        public const uint ShellCauseRealModeApp = 15;
        public const uint ShellCauseLoad2ndInst = 16;
        public const uint ShellCauseLoadCompressExe = 19;
        public const uint ShellCauseDLLInvalid = 20;
        public const uint ShellCauseReqWin32 = 21;
        public const uint ShellCauseGeneric = 31;
        //---------------------------------------------------

        //-----------------------------------------------
        // EnumFlags1
        public const uint AutoFileWatchMask = 0x00080000;
        /// <summary>
        /// The value 0 means the AutoFileWatchMask bit is clear, which is the default.
        /// NoFileWatchKick sets that bit.
        /// </summary>
        public const uint AutoFileWatchOnClose = 0;
        public const uint NoFileWatchKick = 0x00080000;

        //-----------------------------------------------
        // EnumEmbFileFlags -- for embedded operations
        public const uint EmbFileFlagsMask       = 0x00C00000;
        /// <summary>
        /// Both embedded-file errors use bit 0x00800000, while EmbAbsPosition uses 0x00400000.
        /// Together they make up EmbFileFlagsMask 0x00C00000.
        /// </summary>
        public const uint ErrorEmbFileNotExists  = 0x00800000;
        public const uint ErrorEmbFileExists     = 0x00800000;
        public const uint EmbAbsPosition         = 0x00400000;

        //-----------------------------------------------
        // EnumGeneralFlags
        public const uint EXOfileFlagsMask = 0xFFFF0000;
        /// <summary>
        /// EXOfileFlagsMask covers the upper 16 bits and CFileFlagsMask the lower 16. Option flags
        /// therefore combine with the mode, share and type bits in a single uint.
        /// </summary>
        public const uint GeneralOpenFlagsMask = 0x1F200000;
        public const uint PromptAbortRetryIgnoreOnErr = 0x10000000;
        public const uint AsciiFile        = 0x08000000;
        public const uint OEMFile          = 0x08000000;
        public const uint NoBackup         = 0x04000000;
        public const uint ReadOnly         = 0x02000000;
        /// <summary>
        /// Append shares its bit with ReadOnly, just as OEMFile shares with AsciiFile. Which
        /// meaning applies depends on the call the word is passed to.
        /// </summary>
        public const uint Append           = 0x02000000;
        public const uint CreateFileUnicode= 0x00200000;
        /// <summary>
        /// Contains CreateFileUnicode's bit 0x00200000 plus 0x20000000, matching FileWasUTF8.
        /// </summary>
        public const uint CreateFileUTF8   = 0x20200000;
        public const uint NoMsgFileNotExists    = 0x01000000;
        public const uint InternalOpenReadLock     = 0x00100000;

        //-----------------------------------------------
        // EnumEXOfileOpenWriteFlags
        public const uint OpenWriteFlagsMask      = 0x3F2F0000;
        /// <summary>
        /// These two bits hold one of four file-exists behaviours. To switch behaviour, clear them
        /// with FileExistsFilter and OR in the new value. For example, 0x00010000 &amp;
        /// FileExistsFilter gives 0, and ORing with ErrorFileExists gives 0x00030000.
        /// </summary>
        public const uint FileExistsMask          = 0x00030000;
        /// <summary>
        /// This is the bitwise complement of FileExistsMask.
        /// </summary>
        public const uint FileExistsFilter        = 0xFFFCFFFF;  // Filter to remove other flags
        public const uint IgnoreFileExists        = 0x00000000;
        public const uint PromptYesNoFileExists   = 0x00010000;
        public const uint PromptYesNoCancelFileExists = 0x00020000;
        public const uint ErrorFileExists         = 0x00030000;

        public const uint DirNotExistsMask =                   0x00040000;
        /// <summary>
        /// The value 0 is the default when the DirNotExistsMask bit is clear.
        /// </summary>
        public const uint ErrorDirNotExists  =                 0x00000000;
        public const uint PromptYesNoDirNotExists  =           0x00040000 ;

        //------------------------------------------------------
        // EnumReadFlags
        public const uint ReadFlagsMask = 0x00C00000;
        /// <summary>
        /// Both read flags fall within ReadFlagsMask 0x00C00000.
        /// </summary>
        public const uint ExpandTabs = 0x00800000;
        public const uint ReadWholeLine = 0x00400000;

        //-----------------------------------------------
        // EnumEXOfileWriteFlags
        public const uint WriteFlagsMask = 0x00000000; // no write flags right now

        //-----------------------------------------------
        // EnumCopyFlags
        public const uint CopyFlagsMask    = 0x40F00000;
        /// <summary>
        /// CopyFlagsMask 0x40F00000 covers all three copy flags: two in the 0x00F00000 nibble plus
        /// 0x40000000.
        /// </summary>
        public const uint OverwriteOnlySrcNewerThanDest = 0x00800000;
        public const uint NeverOverwriteNoError = 0x40000000;
        public const uint CreateTargetFolder = 0x00400000;

        //-----------------------------------------------
        // EnumRemoveFlags
        public const uint RemoveFlagsMask =          0x00f00000;
        /// <summary>
        /// These are the four bits of RemoveFlagsMask 0x00f00000 and can be combined freely.
        /// </summary>
        public const uint IgnoreFileNotExists =      0x00400000;
        public const uint DeleteRSHFiles =           0x00800000; // Delete Read-only, Sys and Hidden Files
        public const uint UseWildCards =             0x00200000;
        public const uint RecurseFolders =           0x00100000;
        //-----------------------------------------------
		// EnumShellFlags
        public const uint StartAppFlagsMask =        0x00c00000;

        //-----------------------------------------------
        //ex EnumCreateFileFlags
        public const uint CFileFlagsMask =           0x0000ffff;
        //-----------------------------------------------
        //EnumCFileOpenFlags
        public const uint modeMask         = 0x0000000f;
        /// <summary>
        /// The low nibble holds the access mode, the next nibble the share mode, and higher bits
        /// inherit, create and text or binary. For example, modeReadWrite | shareDenyWrite |
        /// typeBinary gives 0x8022.
        /// </summary>
        public const uint modeRead         = 0x00000000;
        public const uint modeWrite        = 0x00000001;
        public const uint modeReadWrite    = 0x00000002;

        public const uint shareMask        = 0x000000f0;
        public const uint shareCompat      = 0x00000000;
        public const uint shareExclusive   = 0x00000010;
        public const uint shareDenyWrite   = 0x00000020;
        public const uint shareDenyRead    = 0x00000030;
        public const uint shareDenyNone    = 0x00000040;

        public const uint modeNoInherit    = 0x00000080;
        public const uint modeCreate       = 0x00001000;

        public const uint typeText         = 0x00004000;
        public const uint typeBinary       = 0x00008000;

        /// <summary>
        /// These are the origins accepted by Seek. Position uses Current to read the position and
        /// Begin to set it.
        /// </summary>
        public const uint Begin			= 0;
        public const uint Current		= 1;
        public const uint End				= 2;

        //-----------------------------------------------------

        public const uint EV_ForceConnect = 0x00000008;
        public const uint GCN_NoVirt = 0x00000010;
        public const uint GCN_PrefUNC = 0x00000020;

        /// <summary>
        /// Holds the same three values as the uint constants above, typed as an int enum.
        /// </summary>
        public enum EXOfileEnums : int
        {
            GCN_PrefUNC = 0x00000020,
            GCN_NoVirt = 0x00000010,
            EV_ForceConnect = 0x00000008,
        }

        unsafe public partial class RangeLockToken : IDisposable
        {
            /// <summary>
            /// Holds the file, a 64-bit start and a 32-bit length. No code in this class assigns
            /// them.
            /// </summary>
            EXOfile f;
            UInt64 start;
            uint len;

	        /// <summary>
	        /// Both constructors are private, so only code inside RangeLockToken can create a
	        /// token.
	        /// </summary>
	        private RangeLockToken(EXOfile.RangeLockToken rlt)
	        {}

            private RangeLockToken()
            { }

            /// <summary>
            /// When a token is neither disposed nor released, the finalizer still reaches Unlock
            /// through Release.
            /// </summary>
            ~RangeLockToken()
            {
                Release();
            }

            public void Release()
            {
                Unlock();
            }

            /// <summary>
            /// Reports true whenever a file with a non-null handle is attached. It does not ask the
            /// file about the range itself.
            /// </summary>
            public bool IsLocked
            {
                get
                {
                    if (this != null && f != null && f.handle != null)
                        return true;
                    return false;
                }
            }

            #region IDisposable Members

            /// <summary>
            /// Both branches call Unlock, so disposing explicitly and finalizing have the same
            /// effect.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                    Unlock();
                else
                    Unlock();
            }

            public void Dispose()
            {
                Dispose(true);
                // Suppressing finalization after Dispose stops the finalizer from calling Unlock a
                // second time.
                System.GC.SuppressFinalize(this);
            }
            #endregion
        }

        #region IDisposable Members

        /// <summary>
        /// With disposing true, Close is called. Otherwise only ReleaseHandle runs.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            else
                ReleaseHandle();
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization keeps the object from being finalized again after Close.
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }

}
