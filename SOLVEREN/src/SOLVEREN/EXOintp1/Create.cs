/*
 * Static factories that sync the interpreter thread, build a Full wrapper and return it as its
 * public type, or null when the read or the native creation fails. The read factories rely on the
 * wrapper's own read method to report success. The EXOL factories call Module1 directly: they pin
 * byte buffers from WrapperSteps.U8, along with the OutFlags variable, so native code can write
 * into them, and they set autonomus to true on each new wrapper. TokenLists adds a comma splitter.
 */
using System.Collections;
using System.Collections.Specialized;
using Intp.Wrappers;

namespace SOLVEREN.EXOintp1
{
    public class Create
    {
        /// <summary>
        /// Internal, so code outside the assembly cannot create an instance; every factory here is
        /// static.
        /// </summary>
        internal Create()
        {
        }

        /// <summary>
        /// OutFlags is passed by ref straight into FullProfile's read, so whatever that read stores
        /// reaches the caller even when null is returned.
        /// </summary>
        public static Profile OpenReadProfileFile(string File, IEnumerable seclist, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
        {
            // Every factory calls SOLVERENSyncThread before touching the interpreter, so a new
            // factory should keep this as its first step.
            Module1.SOLVERENSyncThread();
            FullProfile ret = new FullProfile();
            if (ret.OpenReadProfileFile(File, seclist, InFlags, ref OutFlags, ObjName, hErr))
                return ret;
            else
                return null;
        }

        public static Profile ReadProfileString(string stream, IEnumerable seclist, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
        {
            Module1.SOLVERENSyncThread();
            FullProfile ret = new FullProfile();
            if (ret.ReadProfileString(stream, seclist, InFlags, ref OutFlags, ObjName, hErr))
                return ret;
            else
                return null;
        }

        public static Profile ReadProfileFile(EXOfile File, IEnumerable seclist, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
        {
            Module1.SOLVERENSyncThread();
            FullProfile ret = new FullProfile();
            if (ret.ReadProfileFile(File, seclist, InFlags, ref OutFlags, ObjName, hErr))
                return ret;
            else
                return null;
        }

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
        /// Unlike the profile factories, this takes no section list.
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

        public static CmdLine ReadCmdLineString(string line, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
        {
            Module1.SOLVERENSyncThread();
            FullCmdLine ret = new FullCmdLine();
            if (ret.ReadCmdLine(line, InFlags, ref OutFlags, ObjName, hErr))
                return ret;
            else
                return null;
        }

        /// <summary>
        /// Reads a BPac, VPac or texts file (format: stubs/EXOintp/intp.c); the kind the reader
        /// found decides the wrapper. A file that can't be read gives null, with OutFlags set.
        /// </summary>
        public static unsafe EXOLFile OpenReadEXOLDataFile(string File, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr = null)
        {
            Module1.SOLVERENSyncThread();
            // h stays 0 unless the native open writes a handle, and the check after the call
            // relies on that.
            uint h = 0;
            int ok;
            char* kind = null;
            // The error wrapper and the pinned buffers last only for the native call. The path
            // goes through FilePath.MakeOSPath before it is converted to bytes.
            using (var e = new WrapperSteps.Error(hErr))
            fixed (byte* pf = WrapperSteps.U8(new FilePath(File).MakeOSPath()), pn = WrapperSteps.U8(ObjName))
            fixed (uint* po = &OutFlags)
                ok = Module1.EXOintpOpenReadEXOLDataFileEx((sbyte*)pf, &h, InFlags, po, (sbyte*)pn, e.Ptr);
            // A zero result and a zero handle each count as failure, so a nonzero ok with no
            // handle still gives null.
            if (ok == 0 || h == 0)
                return null;
            Module1.EXOintpGetEXOLSectionNameW(h, &kind);
            // A null section name becomes an empty string and falls to the default case. For
            // example, "BPac" gives FullBPac, "Text" gives FullTextFile, and "Other" or no name
            // gives FullVPac. The match is case-sensitive.
            switch (kind != null ? new string(kind) : "")
            {
                case "BPac":
                    return new FullBPac(h) { autonomus = true };
                case "Text":
                    return new FullTextFile(h) { autonomus = true };
                default:
                    return new FullVPac(h) { autonomus = true };
            }
        }

        /// <summary>
        /// A new empty BPac: header, ruler and a body holding only the row template.
        /// </summary>
        public static unsafe BPac NewBPac(uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
        {
            Module1.SOLVERENSyncThread();
            uint h;
            // The type name "BPac" and ObjName stay pinned only for the native create call.
            fixed (byte* pk = WrapperSteps.U8("BPac"), pn = WrapperSteps.U8(ObjName))
            fixed (uint* po = &OutFlags)
                h = Module1.EXOintpNewEXOLIntpHandle((sbyte*)pk, InFlags, po, (sbyte*)pn);
            // A zero handle means creation failed, and null is returned.
            return h != 0 ? new FullBPac(h) { autonomus = true } : null;
        }

        public static unsafe EXOLHeaderParam NewEXOLHeaderParam(string Name, string Value, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
        {
            Module1.SOLVERENSyncThread();
            // Both strings stay pinned only while EXOintpNewEXOLHeadParam runs; the handle it
            // returns is wrapped as given.
            fixed (byte* pn = WrapperSteps.U8(Name), pv = WrapperSteps.U8(Value))
                return new FullEXOLHeaderParam(Module1.EXOintpNewEXOLHeadParam((sbyte*)pn, (sbyte*)pv)) { autonomus = true };
        }

        /// <summary>
        /// A new ruler column; Type is its type letter (L X I R H $).
        /// </summary>
        public static BPacColumn NewBPacColumn(string Name, string Type, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
        {
            Module1.SOLVERENSyncThread();
            // The native object is created and autonomus is set before Name and Type are assigned,
            // so both setters write into this new object.
            FullBPacColumn p = new FullBPacColumn(Module1.EXOintpNewIntpObject(2)) { autonomus = true };
            p.Name = Name;
            p.Type = Type;
            return p;
        }
    }

    public partial class TokenLists
    {
        /// <summary>
        /// Splits on commas by handing ',' to TokenizeString, with InFlags passed through
        /// unchanged.
        /// </summary>
        public static StringCollection TokenizeCommaList(string s, uint InFlags)
        {
            return TokenizeString(s, ',', InFlags);
        }
    }
}
