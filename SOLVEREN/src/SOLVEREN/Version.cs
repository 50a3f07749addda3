/*
 * Wraps a native version record, held through a raw pointer, in a disposable managed object with
 * four 16-bit fields, comparison operators, a hash and a string form. Each accessor and operator
 * reads or writes the native record directly, so nothing here keeps a managed copy of the fields.
 * Comparisons call native helpers on the two records and return false whenever either operand or
 * its record is missing. Disposing frees the record and sets the pointer to null, so later
 * comparisons take the false path, while property access and hashing still dereference it.
 */
using System;
using System.Windows.Forms;
using System.Runtime;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.Win32;

namespace SOLVEREN
{
    public partial class Version : System.IDisposable
    {
        /// <summary>
        /// Owned native record; it starts null and is only freed and nulled by DisposeNative, so
        /// whoever assigns it must hand over ownership.
        /// </summary>
        internal unsafe CVersion* versionPointer = null;

        /// <summary>
        /// The getter and setter read and write the native field in place; versionPointer must be
        /// non-null before any of these properties are used.
        /// </summary>
        public unsafe ushort generation
        {
            get
            {
                return (ushort)versionPointer->generation;
            }
            set
            {
                versionPointer->generation = value;
            }
        }
        public unsafe ushort version
        {
            get
            {
                return (ushort)versionPointer->version;
            }
            set
            {
                versionPointer->version = value;
            }
        }
        public unsafe ushort branch
        {
            get
            {
                return (ushort)versionPointer->branch;
            }
            set
            {
                versionPointer->branch = value;
            }
        }
        public unsafe ushort revision
        {
            get
            {
                return (ushort)versionPointer->revision;
            }
            set
            {
                versionPointer->revision = value;
            }
        }
        private unsafe void DisposeNative()
        {
            Module1.delete(versionPointer);
            // Nulling here is what lets the operators below detect a disposed instance and lets a
            // repeated Dispose pass null to delete.
            versionPointer = null;
        }
        private unsafe void FinalizeNative()
        {
            Module1.delete(versionPointer);
        }
        public override System.String ToString()
        {
            // Delegates to the explicit string conversion defined for this type, which the
            // operators also use for their null checks.
            return (System.String)this;
        }

        [System.Runtime.CompilerServices.SpecialName]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool op_Equality(Version v1, Version v2)
        {
            // Equality here means compatibility as judged by the native helper, not field-by-field
            // identity; a null operand or a missing record on either side yields false, even when
            // both are null.
            if ((System.String)v1 != null && v1.versionPointer != null)
            {
                if ((System.String)v2 != null)
                {
                    if (v2.versionPointer != null)
                    {
                        return Module1.VersionsAreCompatible(v1.versionPointer, v2.versionPointer);
                    }
                }
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool operator <(Version v1, Version v2)
        {
            if ((System.String)v1 != null && v1.versionPointer != null)
            {
                if ((System.String)v2 != null)
                {
                    if (v2.versionPointer != null)
                    {
                        return Module1.VersionIsLess(v1.versionPointer, v2.versionPointer) != 0;
                    }
                }
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool operator <=(Version v1, Version v2)
        {
            if ((System.String)v1 != null && v1.versionPointer != null)
            {
                if ((System.String)v2 != null)
                {
                    if (v2.versionPointer != null)
                    {
                        return Module1.VersionIsLessOrEqual(v1.versionPointer, v2.versionPointer) != 0;
                    }
                }
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool operator >(Version v1, Version v2)
        {
            if ((System.String)v1 != null && v1.versionPointer != null)
            {
                if ((System.String)v2 != null)
                {
                    if (v2.versionPointer != null)
                    {
                        return Module1.VersionIsGreater(v1.versionPointer, v2.versionPointer) != 0;
                    }
                }
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool operator >=(Version v1, Version v2)
        {
            if ((System.String)v1 != null && v1.versionPointer != null)
            {
                if ((System.String)v2 != null)
                {
                    if (v2.versionPointer != null)
                    {
                        // Greater-or-equal is computed as "not less", so it agrees with operator <
                        // for any pair of live records.
                        return Module1.VersionIsLess(v1.versionPointer, v2.versionPointer) == 0;
                    }
                }
            }
            return false;
        }

        public override unsafe int GetHashCode()
        {
            // Packs the fields into one number with base 256, branch first: branch 1, revision 2,
            // generation 3, version 4 gives 0x01020304.
            uint hash = (uint)(((versionPointer->branch * 256 + versionPointer->revision) * 256 + versionPointer->generation) * 256 + versionPointer->version);
            // Rotates left by 13 bits: 0x01020304 becomes 0x40608020, mixing the low fields into
            // the high bits.
            return (int)(hash << 13 | hash >> 19);
        }

        /// <summary>
        /// Both paths free the same native record. Dispose clears the pointer, so a second Dispose
        /// frees nothing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (!disposing)
            {
                FinalizeNative();
            }
            else
            {
                DisposeNative();
            }
        }
        public void Dispose() {

            Dispose(true);
            // Disposal has already freed the record, so the finalizer must not run and free it a
            // second time.
            GC.SuppressFinalize(this);
        }
    }
}
