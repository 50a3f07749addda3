/*
 * Declares the COM-visible dual interface for a loader: two Initialize methods take the image as a
 * byte array or a file name, Load and CancelLoad start and stop the load, and properties carry
 * partition header fields, port and callbacks.
 */
using System;
using System.Runtime.InteropServices;

namespace AlleNix
{
    /// ---------------------------------------------------------
    /// <TITLE>
    ///     Interface declaration
    /// </TITLE>
    ///
    /// <DESCRIPTION>
    ///     Use this interface to load a partition image into a controller.
    /// </DESCRIPTION>
    /// ---------------------------------------------------------
    [Guid("FF7EA728-E297-47ED-A14C-8FEF8FFBEA6D"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IREPSLoader
    {
        [ComVisible(true)]
        void InitializeFromBLOB(byte[] blob);

        [ComVisible(true)]
        void InitializeFromFile(string FileName);

        [ComVisible(true)]
        void Load();

        byte PartitionNumber { get; set; }
        byte SyntacticType { get; set; }
        byte SemanticType { get; set; }
        string Name { get; set; }
        System.DateTime CreatedDate { get; set; }
        int ReservedSize { get; set; }
        byte PLA { get; set; }
        byte ELA { get; set; }
        /// <summary>
        /// The port is held as a raw pointer-sized value, not as a managed object.
        /// </summary>
        IntPtr EXOlinePort { get; set; }
        /// <summary>
        /// Errors and progress are reported through these callback interfaces rather than through
        /// events.
        /// </summary>
        IREPSErrorCallback ErrorCallback { get; set; }
        IREPSProgressCallback ProgressCallback { get; set; }
        int ImageSize { get; set; }
        byte[] ExtraHeader { get; set; }

        [ComVisible(true)]
        void CancelLoad();

        /// <summary>
        /// Both accessors are marshalled as a one-byte boolean for COM callers.
        /// </summary>
        bool BoostSerialLoad
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }
    }
}
