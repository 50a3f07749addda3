/*
 * Declares a COM-visible dual interface for assembling an interchange file. A caller can load
 * settings from a configuration file and add files from disk or from memory; these calls return an
 * int. It can set partition-level and file-level attributes keyed by short numbers, with
 * file-level ones also taking an int FileNo. It can tune size margins, then store the image file
 * or create a loader object. The partition number, semantic type, name and callbacks use the same
 * types as the partitioner's members.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using AlleNix;

namespace RenriRix
{
    /// ---------------------------------------------------------
    /// <TITLE>
    ///     Open Interface to a RIF file
    /// </TITLE>
    ///
    /// <DESCRIPTION>
    ///     Use this interface to manipulate a Rabins Interchange Format file
    /// </DESCRIPTION>
    /// ---------------------------------------------------------
    [ComVisible(true)]
    [Guid("02BF8687-14FB-4390-BB89-EB58FEE07696")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRIFSBuilder
    {
        [ComVisible(true)]
        void LoadFromConfig([In] string FileName);

        /// <summary>
        /// An object parameter on a COM interface travels as a VARIANT, so the value's runtime type
        /// decides what the implementation receives.
        /// </summary>
        [ComVisible(true)]
        void AddPartitionAttribute(short AttrNo,
            [In]object value);

        [ComVisible(true)]
        void AddPartitionAttributeString(short AttrNo,
            [In]string value, [DefaultParameterValue(-1)] int MaxSize);

        [ComVisible(true)]
        int IncludeFile([In] string FileName);

        [ComVisible(true)]
        int IncludeFileFromMemory([In] byte[] Image,
			[In, DefaultParameterValue(null)] string FileName);

        [ComVisible(true)]
		unsafe int IncludeFileFromMemory([In] void * Image, int ImgSize,
			[In, DefaultParameterValue(null)] string FileName);

        [ComVisible(true)]
        void AddFileAttribute(short AttrNo,
                int FileNo, [In]object value,
                [MarshalAs(UnmanagedType.U1), DefaultParameterValue(false)]bool SortOnValue );

        [ComVisible(true)]
        void AddFileAttributeString(short AttrNo, int FileNo, 
                [In] string value, [DefaultParameterValue(0)]int MaxSize,
				[MarshalAs(UnmanagedType.U1), DefaultParameterValue(false)]bool SortOnValue );

        [ComVisible(true)]
        void StoreImageFile([In]string FileName);

        [ComVisible(true)]
        IREPSLoader CreateLoaderObject();

        /// <summary>
        /// Attribute is a parameterised property keyed by attribute number, exposed to C# as
        /// get_/set_ methods.
        /// </summary>
        [SpecialName]
        object get_Attribute(short AttrNo);
        [SpecialName]
        void set_Attribute(short AttrNo, object value);

        /// <summary>
        /// The FileAttribute indexer takes two keys: an attribute number and a file number.
        /// </summary>
        [IndexerName("FileAttribute")]
        object this[short AttrNo, int FileNo] { get; set; }

        bool GenerateFileName
        {
            [return:MarshalAs(UnmanagedType.U1)]
            get;
            [param:MarshalAs(UnmanagedType.U1)]
            set;
        }

        bool GenerateEXOLAttributes
        {
            [return:MarshalAs(UnmanagedType.U1)]
            get;
            [param:MarshalAs(UnmanagedType.U1)]
            set;
        }

		/// <summary>
		/// Each margin comes as a short percentage and an int absolute value, for partition, file
		/// and attribute sizes.
		/// </summary>
		short PartitionSizeMarginPercent
        {
            get;
            set;
        }
		int PartitionSizeMarginAbsolute
        {
            get;
            set;
        }
		short FileSizeMarginPercent
        {
            get;
            set;
        }
		int FileSizeMarginAbsolute
        {
            get;
            set;
        }
		short AttributeMarginPercent
        {
            get;
            set;
        }
		int AttributeMarginAbsolute
        {
            get;
            set;
        }

        byte PartitionNumber {get;set;}

        byte SemanticType {get;set;}

        string Name {get;set;}

        IREPSErrorCallback ErrorCallback { get; set; }
        IREPSProgressCallback ProgressCallback { get; set; }
    }
}
