/*
 * Wraps a native file handle for writing. OpenWrite gets a handle from Module1 and wraps it in an
 * EXOfile, the write methods pass that stored handle with the caller's flags and copy the native
 * out flags back, and Close or a range lock's Unlock hands native resources back. Static helpers
 * test whether a path exists and split it into folder and file parts. A null handle marks the
 * object closed: writes then throw and Unlock returns without a native call.
 */
using System;

namespace SOLVEREN
{
    public partial class EXOfile
    {
        /// <summary>
        /// Opens the file for writing (InFlags: EnumGeneralFlags, EnumEXOfileOpenWriteFlags). On
        /// failure the result is null and OutFlags tells why.
        /// </summary>
        unsafe public static EXOfile OpenWrite(string FileName, uint InFlags, ref uint OutFlags, string ObjName)
        {
            // h starts null, so a failed open that leaves it unset is caught by the h != null test
            // below.
            FileHandle* h = null;
            uint of = 0;
            int ok;
            fixed (char* p = FileName)
            fixed (char* o = ObjName)
            {
                ok = Module1.EXOfileOpenWriteW(p, &h, InFlags, &of, o);
            }
            // OutFlags is copied even on failure, so the caller can read why the open failed.
            OutFlags = of;
            // An EXOfile is built only when the native call reports success and also returns a
            // handle.
            return ok != 0 && h != null ? new EXOfile(h) : null;
        }

        public static EXOfile OpenWrite(FilePath FileName, uint InFlags, ref uint OutFlags, string ObjName)
        {
            return OpenWrite((string)FileName, InFlags, ref OutFlags, ObjName);
        }

        /// <summary>
        /// True for an existing file or folder.
        /// </summary>
        unsafe public static bool FileExists(string FileName)
        {
            fixed (char* p = FileName)
            {
                return Module1.EXOfileFileExistsW(p) != 0;
            }
        }

        unsafe public static string GetFilePart(string FileName)
        {
            fixed (char* p = FileName)
            {
                char* r = Module1.EXOlibGetFilePartW(p);
                // A null native result comes back as null, not as an empty string.
                return r != null ? new string(r) : null;
            }
        }

        /// <summary>
        /// The folder part ends with its separator, so GetDirPart(path) + GetFilePart(path) gives
        /// the path again.
        /// </summary>
        unsafe public static string GetDirPart(string FileName)
        {
            fixed (char* p = FileName)
            {
                char* r = Module1.EXOlibGetDirPartW(p);
                return r != null ? new string(r) : null;
            }
        }

        /// <summary>
        /// Writes the first length bytes of buf as they are.
        /// </summary>
        unsafe public bool WriteBuffer(byte[] buf, uint length, uint flags, ref uint OutFlags)
        {
            if ( handle == null )
                throw new ArgumentNullException("EXOfile object is closed.");
            // This keeps the native write inside buf: a 10-byte buf with length 12 throws before
            // anything is pinned.
            if ( length > buf.Length )
                throw new ArgumentOutOfRangeException("length");
            uint of = 0;
            int ok;
            fixed (byte* p = buf)
            {
                ok = Module1.EXOfileWriteBuffer(handle, (sbyte*)p, length, flags, &of);
            }
            OutFlags = of;
            return ok != 0;
        }

        /// <summary>
        /// Writes the string in the encoding the file was opened with.
        /// </summary>
        unsafe public bool WriteString(string s, uint flags, ref uint OutFlags)
        {
            if ( handle == null )
                throw new ArgumentNullException("EXOfile object is closed.");
            uint of = 0;
            int ok;
            fixed (char* p = s)
            {
                ok = Module1.EXOfileWriteStringW(handle, p, flags, &of);
            }
            OutFlags = of;
            return ok != 0;
        }

        public void Close()
        {
            ReleaseHandle();
        }

        unsafe void ReleaseHandle()
        {
            FileHandle* h = handle;
            // The field is cleared before the native close, so a second Close finds null and does
            // not close twice.
            handle = null;
            if ( h != null )
                Module1.EXOfileClose(&h);
        }

        unsafe public partial class RangeLockToken
        {
            public void Unlock()
            {
                // This also covers a file closed before the lock is released.
                if ( f == null || f.handle == null )
                    return;
                _ULARGE_INTEGER s, l;
                s.QuadPart = start;
                l.QuadPart = len;
                Module1.EXOfileUnlockRange64(f.handle, &s, &l);
                // Dropping f makes a second Unlock return at the guard above.
                f = null;
            }
        }
    }
}
