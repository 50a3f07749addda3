/*
 * Declares the COM interface, dispatched through IDispatch, through which late-bound clients add
 * variables, set the load number and save the BPac file.
 */
using System;
using System.Runtime.InteropServices;

namespace SettingsBPacHandler
{
    [Guid("5895DEF8-04E4-4E5D-9A2A-F267C9F6B164")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _BPacCreator
    {
        /// <summary>
        /// Late-bound callers reach members by these DispId numbers, so changing one breaks
        /// existing clients.
        /// </summary>
        [DispId(1)]
        bool AddNewVariable (string Name, short Ln, short Cell, Bpac_DataType DataType,
            object Value, bool init, bool noPack);

        [DispId(2)]
        bool SaveBpacFile(string path);

        [DispId(3)]
        void SetLoadNumber(int LoadNumber);

        /// <summary>
        /// MaxSize here is Int32, while SettingsBpac.AddNewVariableString takes UInt16, so the implementation has to
        /// narrow the value.
        /// </summary>
        [DispId(4)]
        bool AddNewVariableString(string keyName, short Ln, short Cell,
            string Value, Int32 MaxSize, bool init, bool noPack);

        /// <summary>
        /// Takes the same parameters as AddNewVariable; any difference in behaviour lies in the
        /// implementing class.
        /// </summary>
        [DispId(5)]
        bool AddNewVariableBit(string Name, short Ln, short Cell, Bpac_DataType DataType,
                               object Value, bool init, bool noPack);
    }
}
