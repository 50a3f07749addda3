using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace RenriRix.Internal
{
    /// <summary>
    /// A string attribute value with its maximum size (-1: the string's own length).
    /// </summary>
    internal class StringObj
    {
        public Int32 maxsize;
        public String str;
    }

    /// <summary>
    /// One file attribute: file number to value. SortOnValue is fixed when the table is made.
    /// </summary>
    internal class FileAttribute : Dictionary<Int32, Object>
    {
        public readonly Boolean SortOnValue;

        public FileAttribute(Boolean SortOnValue)
        {
            this.SortOnValue=SortOnValue;
        }
    }

    /// <summary>
    /// Partition attributes: attribute number to value.
    /// </summary>
    internal class Attributes : Dictionary<Int16, Object>
    {
    }

    /// <summary>
    /// One included file, in memory from Module1.@new (below 2 GiB, so the addresses fit UInt32):
    /// its bytes, their count, its file number and its name (UTF-16, 0 when it has none).
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 16)]
    internal struct __FileImage
    {
        [FieldOffset(0)] public UInt32 data;
        [FieldOffset(4)] public UInt32 size;
        [FieldOffset(8)] public Int32 fileno;
        [FieldOffset(12)] public UInt32 name;
    }
}
