/*
 * Declares the COM-visible dual interface for loading an image. The client sets the PLA and ELA
 * address bytes, a port handle, a target partition number and callbacks. It then calls methods
 * that take int flags and return short status values. Afterwards it reads back version and
 * hardware identification values. The callback types are the ones declared for the partitioner, so
 * one client sink implementation can serve both interfaces.
 */
using System;
using System.Runtime.InteropServices;
using AlleNix;

namespace GaltaRa
{
    /// ---------------------------------------------------------
    /// <TITLE>
    ///     Interface declaration
    /// </TITLE>
    ///
    /// <DESCRIPTION>
    ///     Use this interface to burn an image to a PSD.
    /// </DESCRIPTION>
    /// ---------------------------------------------------------
    [Guid("6C7C03A8-863C-4E60-B089-CD24D1EB408A"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IGaltaRa
    {
        [ComVisible(true)]
        short PreloadImageFromFile(int InFlags);

        [ComVisible(true)]
        short Load(int InFlags);

        [ComVisible(true)]
        short Commit(int InFlags);

        #region PLA
        [ComVisible(true)]
        byte PLA { get; set; }
        #endregion

        #region ELA
        [ComVisible(true)]
        byte ELA { get; set; }
        #endregion

        #region EXOlinePort
        [ComVisible(true)]
        IntPtr EXOlinePort { get; set; }
        #endregion

        #region PartitionNumber
        [ComVisible(true)]
        byte PartitionNumber { get; set; }
        #endregion

        #region ErrorCallback      
        [ComVisible(true)]
        IREPSErrorCallback ErrorCallback { get; set; }
        #endregion

        #region ProgressCallback
        [ComVisible(true)]
        IREPSProgressCallback ProgressCallback { get; set; }
        #endregion

        [ComVisible(true)]
        void CancelLoad();

        #region BoostSerialLoad
        [ComVisible(true)]
        bool BoostSerialLoad
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }
        #endregion

        #region ImageVerMajor
        /// <summary>
        /// The version parts are read-only shorts; ImageVer gives a string form, and the
        /// declaration shows no rule linking it to the four numbers.
        /// </summary>
        [ComVisible(true)]
        short ImageVerMajor { get; }
        #endregion

        #region ImageVerMinor
        [ComVisible(true)]
        short ImageVerMinor { get; }
        #endregion

        #region ImageVerBranch
        [ComVisible(true)]
        short ImageVerBranch { get; }
        #endregion

        #region ImageVerRevision
        [ComVisible(true)]
        short ImageVerRevision { get; }
        #endregion

        #region ImageVer
        [ComVisible(true)]
        string ImageVer { get; }
        #endregion

        #region EXOrealModel
        [ComVisible(true)]
        System.Int32 EXOrealModel { get; }
        #endregion

        #region HardwareVariant
        [ComVisible(true)]
        System.Int32 HardwareVariant { get; }
        #endregion

        #region CompatibilityFlags
        [ComVisible(true)]
        System.Int32 CompatibilityFlags { get; }
        #endregion

        #region UpgradeFile
        [ComVisible(true)]
        string UpgradeFile { get; set; }
        #endregion

    }
}
