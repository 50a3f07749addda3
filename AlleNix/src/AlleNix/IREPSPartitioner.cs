/*
 * Declares the COM-visible dual interfaces that a client uses to manage numbered partitions on a
 * target. IREPSPartitioner attaches with two byte addresses and an int port, creates and deletes
 * partitions, and commits. It reads and writes per-partition metadata through accessors keyed by a
 * byte partition number. Two callback interfaces, set through its ErrorCallback and
 * ProgressCallback properties, receive progress as a double and error text as a string.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AlleNix
{
    /// <summary>
    /// The fixed Guid together with the member order is this interface's COM identity, so
    /// dual-interface clients that bind through the vtable break if either changes.
    /// </summary>
    [Guid("483D912A-727A-485d-8385-48F7D9F03AEE"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IREPSProgressCallback
    {
	    [ComVisible(true)]
        void REPSProgress(double ZeroToOne);
    }

    [Guid("5C1E0B3A-9D7E-4B6F-8A21-3F4E6D7C8B90"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IREPSErrorCallback
    {
        [ComVisible(true)]
        void REPSErrorMessage(string msg);
    }

    /// ---------------------------------------------------------
    /// <TITLE>
    ///     Interface declaration
    /// </TITLE>
    ///
    /// <DESCRIPTION>
    ///     Use this interface to talk to the REPS Loader component.
    /// </DESCRIPTION>
    /// ---------------------------------------------------------
    [Guid("72671E58-608D-45be-BA8D-47F7FD0A0FF2"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IREPSPartitioner
    {
        [ComVisible(true)]
        void Attach(byte PLA, byte ELA, [MarshalAs(UnmanagedType.I4)] int EXOcomPort);

        [ComVisible(true)]
        void Detach();

        [ComVisible(true)]
        void Commit();

        byte LastPartitionNumberPlusOne
        {
            get;
            set;
        }

	    [ComVisible(true)]
        [return: MarshalAs(UnmanagedType.VariantBool)] bool CreatePartition(byte PartNo, byte SyntacticType, byte SemanticType, string Name,
			[MarshalAs(UnmanagedType.I4)]int ReservedSize );

        [return:MarshalAs(UnmanagedType.U1)]bool DeletePartition(byte PartNo );

        /// <summary>
        /// SpecialName with get_/set_ names declares parameterised properties indexed by partition
        /// number, such as Exists and SyntacticType, which C# cannot declare as properties; C#
        /// callers invoke them as methods.
        /// </summary>
        [SpecialName]
        [return:MarshalAs(UnmanagedType.U1)]bool get_Exists(byte PartNo );

        [SpecialName]
        byte get_SyntacticType(byte PartNo );
        [SpecialName]
        void set_SyntacticType(byte PartNo, byte value );

        [SpecialName]
        byte get_SemanticType(byte PartNo );
        [SpecialName]
        void set_SemanticType(byte PartNo, byte value );

        [SpecialName]
        [return:MarshalAs(UnmanagedType.U1)]bool get_Initialized(byte PartNo );
        [SpecialName]
        void set_Initialized(byte PartNo, [MarshalAs(UnmanagedType.U1)]bool value );

        [SpecialName]
        uint get_CurrentSize(byte PartNo );
        [SpecialName]
        void set_CurrentSize(byte PartNo, uint value );

        /// <summary>
        /// ReservedSize is only read here, as a uint; the only way in is CreatePartition's
        /// ReservedSize, which is an int.
        /// </summary>
        [SpecialName]
        uint get_ReservedSize(byte PartNo );

        [SpecialName]
        System.DateTime get_CreatedDate(byte PartNo);
        [SpecialName]
        void set_CreatedDate(byte PartNo, System.DateTime value);

        [SpecialName]
        System.DateTime get_LoadedDate(byte PartNo);
        [SpecialName]
        void set_LoadedDate(byte PartNo, System.DateTime value);

        [SpecialName]
        [return:MarshalAs(UnmanagedType.U1)]bool get_Locked(byte PartNo );

        /// <summary>
        /// IndexerName publishes this read-only indexer as LockedByWhom instead of Item, so clients
        /// reach it by that name with a partition number.
        /// </summary>
        [IndexerName("LockedByWhom")]
        string this[byte PartNo]
        {
            get;
        }

        IREPSErrorCallback ErrorCallback
        {
            get;
            set;
        }

        IREPSProgressCallback ProgressCallback
        {
            get;
            set;
        }

        bool UnlockSystemPartitions
        {
            [return:MarshalAs(UnmanagedType.U1)]
            get;
            [param:MarshalAs(UnmanagedType.U1)]
            set;
        }
    }
}
