using System.Collections;
using System.Collections.Specialized;
using IntpWrappers;
using Intp.Wrappers;

namespace SOLVEREN.EXOintp1
{
    /// <summary>
    /// Static factories that build a Full* wrapper, fill it from the input and hand it back only
    /// when the read reports success; on failure the caller gets null, and hErr is passed through
    /// for the error details.
    /// </summary>
    public class Create
    {
        internal Create()
        {
        }

        public static Profile OpenReadProfileFile(string File, IEnumerable seclist, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
        {
            // Every factory calls SOLVERENSyncThread before touching the interpreter, so a new
            // factory should keep this as its first step.
            Module1.SOLVERENSyncThread();
            FullProfile ret = new FullProfile();
            // The half-filled wrapper is dropped on failure instead of being returned, so callers
            // never see an object whose read did not succeed.
            if (ret.OpenReadProfileFile(File, seclist, InFlags, ref OutFlags, ObjName, hErr))
                return ret;
            else
                return null;
        }

        /// <summary>
        /// Same as OpenReadProfileFile, but the profile text comes from a string rather than a file
        /// path.
        /// </summary>
        public static Profile ReadProfileString(string stream, IEnumerable seclist, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
        {
            Module1.SOLVERENSyncThread();
            FullProfile ret = new FullProfile();
            if (ret.ReadProfileString(stream, seclist, InFlags, ref OutFlags, ObjName, hErr))
                return ret;
            else
                return null;
        }

        /// <summary>
        /// Reads from an already opened EXOfile instead of opening the file by name.
        /// </summary>
        public static Profile ReadProfileFile(EXOfile File, IEnumerable seclist, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
        {
            Module1.SOLVERENSyncThread();
            FullProfile ret = new FullProfile();
            if (ret.ReadProfileFile(File, seclist, InFlags, ref OutFlags, ObjName, hErr))
                return ret;
            else
                return null;
        }

        /// <summary>
        /// Register counterpart of the profile factories; it takes no section list.
        /// </summary>
        public static EXOLRegister OpenReadEXOLRegisterFile(string File, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
        {
            Module1.SOLVERENSyncThread();
            FullEXOLRegister ret = new FullEXOLRegister();
            if (ret.OpenReadEXOLRegisterFile(File, InFlags, ref OutFlags, ObjName, hErr))
                return ret;
            else
                return null;
        }

        public static EXOLRegister ReadEXOLRegisterString(string stream, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
        {
            Module1.SOLVERENSyncThread();
            FullEXOLRegister ret = new FullEXOLRegister();
            if (ret.ReadEXOLRegisterString(stream, InFlags, ref OutFlags, ObjName, hErr))
                return ret;
            else
                return null;
        }

        public static EXOLRegister ReadEXOLRegisterFile(EXOfile File, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
        {
            Module1.SOLVERENSyncThread();
            FullEXOLRegister ret = new FullEXOLRegister();
            if (ret.ReadEXOLRegisterFile(File, InFlags, ref OutFlags, ObjName, hErr))
                return ret;
            else
                return null;
        }

        /// <summary>
        /// There is only a path-based reader for control directories here; there is no string or
        /// EXOfile variant.
        /// </summary>
        public static CtrlDir OpenReadCtrlDirFile(string File, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
        {
            Module1.SOLVERENSyncThread();
            FullCtrlDir ret = new FullCtrlDir();
            if (ret.OpenReadCtrlDirFile(File, InFlags, ref OutFlags, ObjName, hErr))
                return ret;
            else
                return null;
        }

        /// <summary>
        /// The command line is parsed from a single string.
        /// </summary>
        public static CmdLine ReadCmdLineString(string line, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
        {
            Module1.SOLVERENSyncThread();
            FullCmdLine ret = new FullCmdLine();
            if (ret.ReadCmdLine(line, InFlags, ref OutFlags, ObjName, hErr))
                return ret;
            else
                return null;
        }
    }

    public partial class TokenLists
    {
        /// <summary>
        /// Comma-separated form of TokenizeString, with InFlags passed through unchanged.
        /// </summary>
        public static StringCollection TokenizeCommaList(string s, uint InFlags)
        {
            return TokenizeString(s, ',', InFlags);
        }
    }
}
