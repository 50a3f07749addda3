/*
 * Defines flag bits for the InFlags and OutFlags words passed here, factory methods that build
 * wrapper objects from files or strings, and tokenizing helpers that forward to
 * SOLVEREN.EXOintp1.TokenLists. Each Create method builds a full wrapper, runs its read or open
 * method with the caller's arguments, and returns the wrapper on success or null otherwise, so
 * callers must check for null. The three profile factories call Module1.SOLVERENSyncThread before
 * creating the wrapper, while the CtrlDir and CmdLine factories do not.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace SOLVEREN.EXOintp
    {
    public sealed class flgIntp
        {
        /// <summary>
        /// EXOfileMask 0xFFF00000 covers bits 20 to 31, and ReadOem (bit 20) and CreateFileUnicode
        /// (bit 21) fall inside it.
        /// </summary>
        public const uint EXOfileMask = 4293918720u;
        /// <summary>
        /// IntpHandleMask 63 keeps the low six bits, overlapping SignAttrMask 7 and the
        /// DisableGetByName bits 8 and 16.
        /// </summary>
        public const uint IntpHandleMask = 63u;
        public const uint SignAttrMask = 7u;
        public const uint DisableGetByNameMask = 24u;
        public const uint DisableGetByName2D = 8u;
        public const uint DisableGetByName3D = 16u;
        /// <summary>
        /// DisableGetByName is 2D | 3D (8 | 16 = 24), the same value as the mask and as
        /// DoNotOptimizeGetByName.
        /// </summary>
        public const uint DisableGetByName = 24u;
        public const uint DoNotOptimizeGetByName = 24u;
        public const uint DoNotSetCurNameList = 32u;
        public const uint PromptIntpError = 524288u;
        public const uint ContinueIntpError = 262144u;
        public const uint ReadOem = 1048576u;
        public const uint CreateFileUnicode = 2097152u;
        public const uint UnicodeInterface = 4194304u;
        /// <summary>
        /// The stream kind is a two-bit field, not independent flags, so test (flags &amp;
        /// StreamMask) against 0, 64 or 128; for example, 0xC5 &amp; 192 = 192 matches none of the
        /// three.
        /// </summary>
        public const uint StreamMask = 192u;
        public const uint FileNameStream = 0u;
        public const uint StringStream = 64u;
        public const uint FileHandleStream = 128u;
        public const uint ReadAllSections = 0u;
        /// <summary>
        /// SectionsToReadMask 0x1FF00 spans bits 8 to 16, and ReadAllSections is 0, meaning no bits
        /// are set in that field.
        /// </summary>
        public const uint SectionsToReadMask = 130816u;
        public const uint NoSectionInfo = 131072u;
        /// <summary>
        /// FileWasUnicode shares bit 21 with CreateFileUnicode.
        /// </summary>
        public const uint FileWasUnicode = 2097152u;
        public const uint IntpError = 32768u;
        public const string UndefinedAttr = "…";
        }

    public class Create
        {
        /// <summary>
        /// The internal constructor keeps outside code from instantiating Create, and all of its
        /// members are static.
        /// </summary>
        internal Create()
            {
            }

        public static Profile OpenReadProfileFile(string File, IEnumerable seclist, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
            {
            Module1.SOLVERENSyncThread();
            IntpWrappers.FullProfile profile = new IntpWrappers.FullProfile();
            // OutFlags goes by ref into the read call, so it keeps whatever the wrapper wrote even
            // when null is returned.
            if (profile.OpenReadProfileFile(File, seclist, InFlags, ref OutFlags, ObjName, hErr))
                {
                return profile;
                }
            return null;
            }

        public static Profile ReadProfileString(string stream, IEnumerable seclist, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
            {
            Module1.SOLVERENSyncThread();
            IntpWrappers.FullProfile profile = new IntpWrappers.FullProfile();
            if (profile.ReadProfileString(stream, seclist, InFlags, ref OutFlags, ObjName, hErr))
                {
                return profile;
                }
            return null;
            }

        public static Profile ReadProfileFile(EXOfile File, IEnumerable seclist, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
            {
            Module1.SOLVERENSyncThread();
            IntpWrappers.FullProfile profile = new IntpWrappers.FullProfile();
            if (profile.ReadProfileFile(File, seclist, InFlags, ref OutFlags, ObjName, hErr))
                {
                return profile;
                }
            return null;
            }

        public static CtrlDir OpenReadCtrlDirFile(string File, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
            {
            IntpWrappers.FullCtrlDir ctrlDir = new IntpWrappers.FullCtrlDir();
            if (ctrlDir.OpenReadCtrlDirFile(File, InFlags, ref OutFlags, ObjName, hErr))
                {
                return ctrlDir;
                }
            return null;
            }

        public static CmdLine ReadCmdLineString(string line, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
            {
            IntpWrappers.FullCmdLine cmdLine = new IntpWrappers.FullCmdLine();
            if (cmdLine.ReadCmdLine(line, InFlags, ref OutFlags, ObjName, hErr))
                {
                return cmdLine;
                }
            return null;
            }
        }

    public class TokenLists
        {
        /// <summary>
        /// MarshalAs U2 marshals sep as a 16-bit char for interop, and the call itself only
        /// forwards to EXOintp1.TokenLists.
        /// </summary>
        public static StringCollection TokenizeString(string s, [MarshalAs(UnmanagedType.U2)] char sep, uint InFlags)
            {
            return SOLVEREN.EXOintp1.TokenLists.TokenizeString(s, sep, InFlags);
            }

        public static StringCollection TokenizeCommaList(string s, uint InFlags)
            {
            return SOLVEREN.EXOintp1.TokenLists.TokenizeString(s, ',', InFlags);
            }

        public static StringCollection TokenizeLines(string s, uint InFlags)
            {
            return SOLVEREN.EXOintp1.TokenLists.TokenizeLines(s, InFlags);
            }

        /// <summary>
        /// Returns the forwarded bool unchanged; components and indicies are passed by ref, so the
        /// callee may replace the caller's collections.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TokenizeSOLVEREN4Variable(string s, ref StringCollection components, ref StringCollection indicies, uint InFlags)
            {
            return SOLVEREN.EXOintp1.TokenLists.TokenizeSOLVEREN4Variable(s, ref components, ref indicies, InFlags);
            }
        }
    }
