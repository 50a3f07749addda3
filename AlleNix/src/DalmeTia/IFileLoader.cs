using System;
using System.Runtime.InteropServices;
using AlleNix;

namespace DalmeTia
{
    /// ---------------------------------------------------------
    /// <TITLE>
    ///     Interface declaration
    /// </TITLE>
    ///
    /// <DESCRIPTION>
    ///     Use this interface to copy a file out of a controller partition.
    /// </DESCRIPTION>
    /// ---------------------------------------------------------
    [Guid("617BEE3B-B055-4643-A7CB-1B8AC01C2371"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IFileLoader
    {
        [ComVisible(true)]
        byte PartitionNumber { get; set; }

        [ComVisible(true)]
        byte PLA { get; set; }

        [ComVisible(true)]
        byte ELA { get; set; }

        [ComVisible(true)]
        IntPtr EXOlinePort { get; set; }

        [ComVisible(true)]
        void CancelMove();

        /// <summary>
        /// uint.MaxValue when the partition holds no file of that name.
        /// </summary>
        [ComVisible(true)]
        uint GetFileNumber(string FileName);

        [ComVisible(true)]
        [return: MarshalAs(UnmanagedType.U1)]
        bool MoveFromController(string LocalFileName, uint FileNo);

        [ComVisible(true)]
        IREPSErrorCallback ErrorCallback { get; set; }

        [ComVisible(true)]
        IREPSProgressCallback ProgressCallback { get; set; }
    }
}
