/*
 * Reads and writes single controller values, and partition or file attributes, over an EXOcom
 * port. Every public R* reader and S* writer sets a DataClass and DataType and goes through Get or
 * Set into Value, which builds a SOLVEREN_BinAddr2 and calls the native get or set. Attribute
 * methods build an EC_BinAddr and go through Attr instead. Each method returns the native result
 * as a bool, and a reader assigns its ref result only on success, by calling Keep after a
 * short-circuit &&. CEXOcomPort and Comm release their native resources once and then clear the
 * field, so a repeated release does nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SOLVEREN
    {
    public partial class EXOcom
        {
        /// <summary>
        /// Reads (set false) or writes one controller value through EXOcomGetValueW/SetValueW. n is
        /// the code page; a failure ORs its error bits into OutFlags.
        /// </summary>
        private static unsafe bool Value(bool set, byte PLA, byte ELA, byte Ln, int Cell, DataClass Class, DataType Type, SOLVEREN_BinValue2* val, uint n, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            // Packs every addressing part into the native address struct; Class and Type are cast
            // to byte, so each enum occupies one byte of the address.
            SOLVEREN_BinAddr2 addr = new SOLVEREN_BinAddr2 { PLA = PLA, ELA = ELA, Class = (byte)Class, Type = (byte)Type, Ln = Ln, Cell = Cell };
            // Pinning OutFlags lets the native call write error bits straight into the caller's
            // variable; pinning ObjName passes its UTF-16 chars, and a null ObjName yields a null
            // pointer.
            fixed (uint* outFlags = &OutFlags)
            fixed (char* objName = ObjName)
                {
                // Only the direction differs between the two branches: both native calls take the
                // same address, value pointer, code page n, flags and name.
                if (set)
                    {
                    // The 256 passed here equals the 256-char text capacity that Copy assumes; a
                    // nonzero native return counts as success and zero as failure.
                    return Module1.EXOcomSetValueW((uint)(ulong)port, &addr, val, n, 256, InFlags, outFlags, objName) != 0;
                    }
                return Module1.EXOcomGetValueW((uint)(ulong)port, &addr, val, n, 256, InFlags, outFlags, objName) != 0;
                }
            }

        /// <summary>
        /// Wraps Value for reads: val lives in the caller's frame and is pinned so the native
        /// reader can fill it in place.
        /// </summary>
        private static unsafe bool Get(byte PLA, byte ELA, byte Ln, int Cell, DataClass Class, DataType Type, out SOLVEREN_BinValue2 val, uint n, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            // out requires an assignment before return, and zeroing also gives val a defined value
            // when the native call fails.
            val = default(SOLVEREN_BinValue2);
            fixed (SOLVEREN_BinValue2* v = &val)
                {
                return Value(false, PLA, ELA, Ln, Cell, Class, Type, v, n, InFlags, ref OutFlags, ObjName, port);
                }
            }

        /// <summary>
        /// val is a by-value copy, so taking its address is allowed without fixed, and the caller's
        /// own struct is never modified.
        /// </summary>
        private static unsafe bool Set(byte PLA, byte ELA, byte Ln, int Cell, DataClass Class, DataType Type, SOLVEREN_BinValue2 val, uint n, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return Value(true, PLA, ELA, Ln, Cell, Class, Type, &val, n, InFlags, ref OutFlags, ObjName, port);
            }

        /// <summary>
        /// Reads (set false) or writes a partition or file attribute through
        /// EXOcomGetValueOnPort/SetValueOnPort.
        /// </summary>
        private static unsafe bool Attr(bool set, byte Header, byte Sub, byte PLA, byte ELA, byte PartNo, int FileNo, int AttrNo, EC_Value* val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            // Header and Sub come from the C_* constants that each public method passes; the
            // partition methods pass FileNo 0.
            EC_BinAddr addr = new EC_BinAddr { PLA = PLA, ELA = ELA, Header = Header, Sub = Sub, PartNo = PartNo, AttrNo = AttrNo, FileNo = FileNo };
            fixed (uint* outFlags = &OutFlags)
            fixed (byte* objName = Encoding.UTF8.GetBytes(ObjName + "\0"))
                {
                if (set)
                    {
                    return Module1.EXOcomSetValueOnPort((uint)(ulong)port, &addr, val, InFlags, outFlags, (sbyte*)objName) != 0;
                    }
                return Module1.EXOcomGetValueOnPort((uint)(ulong)port, &addr, val, InFlags, outFlags, (sbyte*)objName) != 0;
                }
            }

        /// <summary>
        /// Stores got and returns true, so in Get(...) &amp;&amp; Keep(ref val, x) the assignment
        /// happens only when Get succeeded; on failure val keeps whatever the caller put in it.
        /// </summary>
        private static bool Keep<T>(ref T val, T got)
            {
            val = got;
            return true;
            }

        /// <summary>
        /// Copies s into a 256-char buffer, cut to 255 chars and 0-terminated.
        /// </summary>
        private static unsafe void Copy(string s, char* buf)
            {
            int i = 0;
            // The loop stops at the end of s or after 255 chars, so i ends at most at 255 and the
            // terminator always fits. For example, a 300-char string copies chars 0 to 254 and
            // puts '\0' at index 255.
            for (; s != null && i < s.Length && i < 255; i++)
                {
                buf[i] = s[i];
                }
            // A null or empty s skips the loop and writes only buf[0], which gives empty text.
            buf[i] = '\0';
            }

        /// <summary>
        /// Zeroes the value first, then Copy writes the bounded, terminated text into v.S.
        /// </summary>
        private static unsafe SOLVEREN_BinValue2 TextValue(string s)
            {
            SOLVEREN_BinValue2 v = default(SOLVEREN_BinValue2);
            Copy(s, v.S);
            return v;
            }

        // Reads: VP and LV address the VPac, LB the BPac, LL the local class.
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool RLVP(byte PLA, byte ELA, byte Ln, int Cell, ref bool val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            // Any nonzero H reads as true, so H 2 gives true just as H 1 does; non-string reads
            // always pass n as 1u.
            return Get(PLA, ELA, Ln, Cell, DataClass.VPac, DataType.Logic, out SOLVEREN_BinValue2 v, 1u, InFlags, ref OutFlags, ObjName, port) && Keep(ref val, v.H != 0);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool RXVP(byte PLA, byte ELA, byte Ln, int Cell, ref short val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            // Identical to RXLV: the VP and LV names reach the same VPac Index read.
            return RXLV(PLA, ELA, Ln, Cell, ref val, InFlags, ref OutFlags, ObjName, port);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool RXLV(byte PLA, byte ELA, byte Ln, int Cell, ref short val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            // In an unchecked context (short) keeps the low 16 bits of H. For example, H 70000
            // becomes 4464 and H 40000 becomes -25536.
            return Get(PLA, ELA, Ln, Cell, DataClass.VPac, DataType.Index, out SOLVEREN_BinValue2 v, 1u, InFlags, ref OutFlags, ObjName, port) && Keep(ref val, (short)v.H);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool RIVP(byte PLA, byte ELA, byte Ln, int Cell, ref short val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            // Identical to RILV, the VPac Integer read.
            return RILV(PLA, ELA, Ln, Cell, ref val, InFlags, ref OutFlags, ObjName, port);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool RILV(byte PLA, byte ELA, byte Ln, int Cell, ref short val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return Get(PLA, ELA, Ln, Cell, DataClass.VPac, DataType.Integer, out SOLVEREN_BinValue2 v, 1u, InFlags, ref OutFlags, ObjName, port) && Keep(ref val, (short)v.H);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool RRVP(byte PLA, byte ELA, byte Ln, int Cell, ref float val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            // Takes R, the float member of the value, instead of H.
            return Get(PLA, ELA, Ln, Cell, DataClass.VPac, DataType.Real, out SOLVEREN_BinValue2 v, 1u, InFlags, ref OutFlags, ObjName, port) && Keep(ref val, v.R);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool RHLV(byte PLA, byte ELA, byte Ln, int Cell, ref int val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            // Huge reads keep all 32 bits of H with no narrowing, unlike the short-returning Index
            // and Integer readers.
            return Get(PLA, ELA, Ln, Cell, DataClass.VPac, DataType.Huge, out SOLVEREN_BinValue2 v, 1u, InFlags, ref OutFlags, ObjName, port) && Keep(ref val, v.H);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool RSLV(byte PLA, byte ELA, byte Ln, int Cell, ref string val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            // Uses VPac and n 1u; the longer overload lets the caller choose both the class and
            // the code page.
            return RSLV(PLA, ELA, Ln, Cell, DataClass.VPac, ref val, 1u, InFlags, ref OutFlags, ObjName, port);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool RSLV(byte PLA, byte ELA, byte Ln, int Cell, DataClass Class, ref string val, uint n, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            // new string(char*) copies up to the first '\0', so the returned text is a managed
            // copy that does not depend on v.
            return Get(PLA, ELA, Ln, Cell, Class, DataType.String, out SOLVEREN_BinValue2 v, n, InFlags, ref OutFlags, ObjName, port) && Keep(ref val, new string(v.S));
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool RSVP(byte PLA, byte ELA, byte Ln, ref string val, uint n, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            // Always addresses cell 0 of the given Ln and, unlike the short RSLV, takes the code
            // page n from the caller.
            return RSLV(PLA, ELA, Ln, 0, DataClass.VPac, ref val, n, InFlags, ref OutFlags, ObjName, port);
            }

        /// <summary>
        /// BPac readers mirror the VPac ones and change only DataClass; Index and Integer results
        /// are narrowed to short in the same way.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool RXLB(byte PLA, byte ELA, byte Ln, int Cell, ref short val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return Get(PLA, ELA, Ln, Cell, DataClass.BPac, DataType.Index, out SOLVEREN_BinValue2 v, 1u, InFlags, ref OutFlags, ObjName, port) && Keep(ref val, (short)v.H);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool RILB(byte PLA, byte ELA, byte Ln, int Cell, ref short val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return Get(PLA, ELA, Ln, Cell, DataClass.BPac, DataType.Integer, out SOLVEREN_BinValue2 v, 1u, InFlags, ref OutFlags, ObjName, port) && Keep(ref val, (short)v.H);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool RRLB(byte PLA, byte ELA, byte Ln, int Cell, ref float val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return Get(PLA, ELA, Ln, Cell, DataClass.BPac, DataType.Real, out SOLVEREN_BinValue2 v, 1u, InFlags, ref OutFlags, ObjName, port) && Keep(ref val, v.R);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool RHLB(byte PLA, byte ELA, byte Ln, int Cell, ref int val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return Get(PLA, ELA, Ln, Cell, DataClass.BPac, DataType.Huge, out SOLVEREN_BinValue2 v, 1u, InFlags, ref OutFlags, ObjName, port) && Keep(ref val, v.H);
            }

        /// <summary>
        /// Local-class readers use DataClass.Local; a Local string is read through the RSLV
        /// overload that takes a DataClass.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool RXLL(byte PLA, byte ELA, byte Ln, int Cell, ref short val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return Get(PLA, ELA, Ln, Cell, DataClass.Local, DataType.Index, out SOLVEREN_BinValue2 v, 1u, InFlags, ref OutFlags, ObjName, port) && Keep(ref val, (short)v.H);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool RILL(byte PLA, byte ELA, byte Ln, int Cell, ref short val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return Get(PLA, ELA, Ln, Cell, DataClass.Local, DataType.Integer, out SOLVEREN_BinValue2 v, 1u, InFlags, ref OutFlags, ObjName, port) && Keep(ref val, (short)v.H);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool RHLL(byte PLA, byte ELA, byte Ln, int Cell, ref int val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return Get(PLA, ELA, Ln, Cell, DataClass.Local, DataType.Huge, out SOLVEREN_BinValue2 v, 1u, InFlags, ref OutFlags, ObjName, port) && Keep(ref val, v.H);
            }

        // Writes.
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SLVP(byte PLA, byte ELA, byte Ln, int Cell, bool val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            // true is sent as H 1 and false as H 0, so a Logic write never carries any other
            // integer.
            return Set(PLA, ELA, Ln, Cell, DataClass.VPac, DataType.Logic, new SOLVEREN_BinValue2 { H = val ? 1 : 0 }, 1u, InFlags, ref OutFlags, ObjName, port);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SXVP(byte PLA, byte ELA, byte Ln, int Cell, short val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            // Delegates to SXLV, so VP and LV writes reach the same VPac Index address.
            return SXLV(PLA, ELA, Ln, Cell, val, InFlags, ref OutFlags, ObjName, port);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SXLV(byte PLA, byte ELA, byte Ln, int Cell, short val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            // The short widens to int with sign extension, so -5 is sent as H -5 and not as 65531.
            return Set(PLA, ELA, Ln, Cell, DataClass.VPac, DataType.Index, new SOLVEREN_BinValue2 { H = val }, 1u, InFlags, ref OutFlags, ObjName, port);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SIVP(byte PLA, byte ELA, byte Ln, int Cell, short val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            // Delegates to SILV, the VPac Integer write.
            return SILV(PLA, ELA, Ln, Cell, val, InFlags, ref OutFlags, ObjName, port);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SILV(byte PLA, byte ELA, byte Ln, int Cell, short val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return Set(PLA, ELA, Ln, Cell, DataClass.VPac, DataType.Integer, new SOLVEREN_BinValue2 { H = val }, 1u, InFlags, ref OutFlags, ObjName, port);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SRVP(byte PLA, byte ELA, byte Ln, int Cell, float val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            // Only R is assigned, in an otherwise zeroed value.
            return Set(PLA, ELA, Ln, Cell, DataClass.VPac, DataType.Real, new SOLVEREN_BinValue2 { R = val }, 1u, InFlags, ref OutFlags, ObjName, port);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SHLV(byte PLA, byte ELA, byte Ln, int Cell, int val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return Set(PLA, ELA, Ln, Cell, DataClass.VPac, DataType.Huge, new SOLVEREN_BinValue2 { H = val }, 1u, InFlags, ref OutFlags, ObjName, port);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SSLV(byte PLA, byte ELA, byte Ln, int Cell, string val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            // Uses VPac and n 1u; the longer overload lets the caller pick the class and the code
            // page.
            return SSLV(PLA, ELA, Ln, Cell, DataClass.VPac, val, 1u, InFlags, ref OutFlags, ObjName, port);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SSLV(byte PLA, byte ELA, byte Ln, int Cell, DataClass Class, string val, uint n, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            // TextValue bounds val to 255 chars, so longer text is sent truncated, and a null val
            // sends an empty string.
            return Set(PLA, ELA, Ln, Cell, Class, DataType.String, TextValue(val), n, InFlags, ref OutFlags, ObjName, port);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SSVP(byte PLA, byte ELA, byte Ln, string val, uint n, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            // Writes cell 0 of Ln, the same address RSVP reads, with the caller's code page.
            return SSLV(PLA, ELA, Ln, 0, DataClass.VPac, val, n, InFlags, ref OutFlags, ObjName, port);
            }

        /// <summary>
        /// BPac writers mirror the VPac ones and change only DataClass.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SXLB(byte PLA, byte ELA, byte Ln, int Cell, short val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return Set(PLA, ELA, Ln, Cell, DataClass.BPac, DataType.Index, new SOLVEREN_BinValue2 { H = val }, 1u, InFlags, ref OutFlags, ObjName, port);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SILB(byte PLA, byte ELA, byte Ln, int Cell, short val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return Set(PLA, ELA, Ln, Cell, DataClass.BPac, DataType.Integer, new SOLVEREN_BinValue2 { H = val }, 1u, InFlags, ref OutFlags, ObjName, port);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SRLB(byte PLA, byte ELA, byte Ln, int Cell, float val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return Set(PLA, ELA, Ln, Cell, DataClass.BPac, DataType.Real, new SOLVEREN_BinValue2 { R = val }, 1u, InFlags, ref OutFlags, ObjName, port);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SHLB(byte PLA, byte ELA, byte Ln, int Cell, int val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return Set(PLA, ELA, Ln, Cell, DataClass.BPac, DataType.Huge, new SOLVEREN_BinValue2 { H = val }, 1u, InFlags, ref OutFlags, ObjName, port);
            }

        /// <summary>
        /// A BPac string write goes through the class-taking SSLV overload with n 1u.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SSLB(byte PLA, byte ELA, byte Ln, int Cell, string val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return SSLV(PLA, ELA, Ln, Cell, DataClass.BPac, val, 1u, InFlags, ref OutFlags, ObjName, port);
            }

        /// <summary>
        /// Local-class writers use DataClass.Local, with the same value packing as the VPac
        /// writers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SXLL(byte PLA, byte ELA, byte Ln, int Cell, short val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return Set(PLA, ELA, Ln, Cell, DataClass.Local, DataType.Index, new SOLVEREN_BinValue2 { H = val }, 1u, InFlags, ref OutFlags, ObjName, port);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SILL(byte PLA, byte ELA, byte Ln, int Cell, short val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return Set(PLA, ELA, Ln, Cell, DataClass.Local, DataType.Integer, new SOLVEREN_BinValue2 { H = val }, 1u, InFlags, ref OutFlags, ObjName, port);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SHLL(byte PLA, byte ELA, byte Ln, int Cell, int val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return Set(PLA, ELA, Ln, Cell, DataClass.Local, DataType.Huge, new SOLVEREN_BinValue2 { H = val }, 1u, InFlags, ref OutFlags, ObjName, port);
            }

        /// <summary>
        /// A Local string write goes through the class-taking SSLV overload with n 1u.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SSLL(byte PLA, byte ELA, byte Ln, int Cell, string val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            return SSLV(PLA, ELA, Ln, Cell, DataClass.Local, val, 1u, InFlags, ref OutFlags, ObjName, port);
            }

        // Partition and file attributes.
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool GetPartAttrH(byte PLA, byte ELA, byte PartNo, int AttrNo, ref int val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            // v is left unassigned; it is read only through Keep, after Attr reports success.
            EC_Value v;
            // FileNo is 0 because a partition attribute addresses no file.
            return Attr(false, C_PartAttrHeader, C_GetPartAttrH, PLA, ELA, PartNo, 0, AttrNo, &v, InFlags, ref OutFlags, ObjName, port) && Keep(ref val, v.H);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool GetFileAttrH(byte PLA, byte ELA, byte PartNo, int FileNo, short AttrNo, ref int val, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            EC_Value v;
            // The short AttrNo widens to Attr's int parameter without change.
            return Attr(false, C_FileAttrHeader, C_GetFileAttrH, PLA, ELA, PartNo, FileNo, AttrNo, &v, InFlags, ref OutFlags, ObjName, port) && Keep(ref val, v.H);
            }

        /// <summary>
        /// The text crosses as UTF-16, so the code page n has nothing to convert here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool GetPartAttrS(byte PLA, byte ELA, byte PartNo, int AttrNo, ref string val, uint n, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            EC_Value v;
            // new string(v.S) copies the attribute text up to its terminator.
            return Attr(false, C_PartAttrHeader, C_GetPartAttrS, PLA, ELA, PartNo, 0, AttrNo, &v, InFlags, ref OutFlags, ObjName, port) && Keep(ref val, new string(v.S));
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool GetFileAttrS(byte PLA, byte ELA, byte PartNo, int FileNo, short AttrNo, ref string val, uint n, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            EC_Value v;
            return Attr(false, C_FileAttrHeader, C_GetFileAttrS, PLA, ELA, PartNo, FileNo, AttrNo, &v, InFlags, ref OutFlags, ObjName, port) && Keep(ref val, new string(v.S));
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool SetPartAttrS(byte PLA, byte ELA, byte PartNo, int AttrNo, string val, uint n, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            // The value is zeroed before Copy, and text longer than 255 chars is cut, as it is in
            // TextValue.
            EC_Value v = default(EC_Value);
            Copy(val, v.S);
            return Attr(true, C_PartAttrHeader, C_SetPartAttrS, PLA, ELA, PartNo, 0, AttrNo, &v, InFlags, ref OutFlags, ObjName, port);
            }

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool SetFileAttrS(byte PLA, byte ELA, byte PartNo, uint FileNo, int AttrNo, string val, uint n, uint InFlags, ref uint OutFlags, string ObjName, UIntPtr port)
            {
            EC_Value v = default(EC_Value);
            Copy(val, v.S);
            // FileNo arrives as uint while Attr takes int; values up to int.MaxValue pass through
            // unchanged.
            return Attr(true, C_FileAttrHeader, C_SetFileAttrS, PLA, ELA, PartNo, (int)FileNo, AttrNo, &v, InFlags, ref OutFlags, ObjName, port);
            }

        public partial class CEXOcomPort
            {
            /// <summary>
            /// Runs Dispose(false) when the port object is finalized without an explicit release.
            /// </summary>
            ~CEXOcomPort()
                {
                Dispose(false);
                }

            /// <summary>
            /// Releases the reference the constructor added; a zero port holds none.
            /// </summary>
            protected virtual void Dispose(bool disposing)
                {
                if (port != UIntPtr.Zero)
                    {
                    Module1.EXOcomReleasePort((uint)(ulong)port);
                    // Clearing port makes any later call, such as the finalizer after an explicit
                    // dispose, skip the native release.
                    port = UIntPtr.Zero;
                    }
                }
            }

        public partial class Comm
            {
            private unsafe void ReleaseResources()
                {
                // The null check, together with clearing controlBlock afterwards, means a second
                // call deallocates nothing.
                if (controlBlock != null)
                    {
                    Module1.EXOcomDeallocCrtb(controlBlock, 168u);
                    controlBlock = null;
                    }
                }
            }
        }
    }
