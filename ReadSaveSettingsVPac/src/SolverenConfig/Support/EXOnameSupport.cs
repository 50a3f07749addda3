/*
 * Finds controller variables by name through the native name library and reads or writes them over
 * the EXOcom bus as text. GetVariableItem fills a VariableItem with the address parts, data type
 * and data class, and sets a status. ReadControllerVariable and WriteControllerVariable go to the
 * bus only when that status is OK; they choose a bus call by data type and class and turn the
 * failure bits into a CommStatus and a message. Lookups reuse the shared client handle set by
 * RegisterEXOnameClient, or else register a temporary client and unregister it around the call.
 */
using SOLVEREN;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace SolverenConfig.Support
{
    /// <summary>
    /// Support class to make calls to EXOname library
    /// </summary>
    public static class EXOnameSupport
    {
        #region const & fields & structs & enums

        /// <summary>
        /// Single-bit flags that the native lookups report in OutFlags. GetEXOnameErrorString
        /// matches only these exact values, never combinations of them.
        /// </summary>
        public const uint EXOname_MultipleModules    = 0x00000001;
        public const uint EXOname_ModuleNotFound     = 0x00000002;
        public const uint EXOname_DPacNotFound       = 0x00000004;
        public const uint EXOname_TaskNotFound       = 0x00000008;
        public const uint EXOname_TextNotFound       = 0x00000010;
        public const uint EXOname_VariableNotFound   = 0x00000020;

        /// <summary>
        /// Zero means no long-lived client is registered. GetFileLn and GetVariableItem then
        /// register their own temporary client for each call.
        /// </summary>
        private static uint EXOnameClientHandle = 0;

        /// <summary>
        /// Set by every RegisterEXOnameClient call that has a non-blank directory, whatever the
        /// native registration returned.
        /// </summary>
        private static string EXOnameClientDir = string.Empty;

        /// <summary>
        /// Container holding all the collected variable information
        /// </summary>
        public class VariableItem
        {
            /// <summary>
            /// Controller address parts as the name lookup returned them. The bus calls pass LN as
            /// a byte and Addr as an int.
            /// </summary>
            public byte               PLA;
            public byte               ELA;
            public uint               LN;
            public uint               Addr;

            public EXOcom.DataType    DataType;
            public EXOcom.DataClass   DataClass;

            /// <summary>
            /// Starts as Unknown and is set only by GetVariableItem, to OK or ApplicationError. The
            /// read and write methods refuse to touch the bus unless it is OK.
            /// </summary>
            public CommStatus         Status    = CommStatus.Unknown;
            public string             StatusMsg = string.Empty;
        }

        /// <summary>
        /// Container for the Read operation
        /// </summary>
        public class ReadVariableItem
        {
            /// <summary>
            /// Holds the item that was read, so the result can be matched back to its variable.
            /// </summary>
            public VariableItem       VariableItem;
            /// <summary>
            /// Only the typed field that matches VariableItem.DataType is filled; the bus call
            /// writes it by ref. ValueAsString holds the text form for every type.
            /// </summary>
            public String             SValue = "";
            public Int16              IValue = 0;
            public Int16              XValue = 0;
            public Single             RValue = 0f;
            public Int32              HValue = 0;
            public Boolean            LValue = false;
            public string             ValueAsString = "";

            /// <summary>
            /// Stays Unknown when a read fails but the error bits show neither a controller error
            /// nor a communication error.
            /// </summary>
            public CommStatus         ReadStatus = CommStatus.Unknown;
            public string             ReadStatusMsg = string.Empty;
        }

        /// <summary>
        /// Container for the Write operation
        /// </summary>
        public class WriteVariableItem
        {
            public VariableItem       VariableItem;
            /// <summary>
            /// Keeps only the item; the text to write is passed to WriteControllerVariable
            /// separately, and no write result is stored here.
            /// </summary>
            public string             NewValueAsString = "";

            public CommStatus         WriteStatus = CommStatus.Unknown;
            public string             WriteStatusMsg = string.Empty;
        }

        
        /// <summary>
        /// Internal error identifiers
        /// </summary>
        public enum CommErrorType : int
        { Unknown           //0
          ,ControllerError  //1
          ,ComError         //2
          ,ApplicationError //3
        }

        /// <summary>
        /// Status codes and associated texts 
        /// </summary>
        public enum CommStatus : int
        {
             /// <summary>
             /// The first four values match CommErrorType by number, but the read and write methods
             /// map between them with explicit comparisons, not by casting.
             /// </summary>
             Unknown        = 0
            ,ControllerError = 1
            ,ComError        = 2
            ,ApplicationError= 3
            ,SkipVariable    = 4
    
    
            ,OK              = 8  
            ,Current         = 10
            ,FormatError     = 12
            ,ShowEqualValues = 14
        }

       /// <summary>
       /// Data class types
       /// </summary>
        public enum SOLVERENDataClass : int
        {
            /// <summary>
            /// The numbering the native lookup uses for data classes. It is also the index into
            /// ToEXOcomDataClass.
            /// </summary>
            EXOcUnknown = 0
            ,EXOcVPac = 1
            ,EXOcQPac = 2
            ,EXOcBPac = 3
            ,EXOcText = 4
            ,EXOcLocal = 5
            ,EXOcCodeFile = 6
        }

        /// <summary>
        /// Indexed by the numeric SOLVERENDataClass value returned from the native lookup, so element
        /// order must follow that enum; QPac (2) is mapped to VPac, and CodeFile (6), which EXOcom
        /// has no class for, to wild.
        /// </summary>
        public static EXOcom.DataClass[] ToEXOcomDataClass = new EXOcom.DataClass[] 
                                                                {EXOcom.DataClass.wild,
                                                                EXOcom.DataClass.VPac,EXOcom.DataClass.VPac,EXOcom.DataClass.BPac,EXOcom.DataClass.Text,EXOcom.DataClass.Local,EXOcom.DataClass.wild };

        #endregion const, fields & structs

        #region functions from EXOnam
        /// <summary>
        /// The function EXOnameObjNameToVarAddr() looks up the variable address (PLA, ELA, VPAC address 'LN', variable address 'Addr') and returns it to the caller along with other information relevant to the variable (data type 'DataType', data class 'DataClass' and control time).
        /// </summary>
        /// <param name="hClient"></param>
        /// <param name="ObjName"></param>
        /// <param name="PLA"></param>
        /// <param name="ELA"></param>
        /// <param name="Ln"></param>
        /// <param name="Addr"></param>
        /// <param name="DataType"></param>
        /// <param name="DataClass"></param>
        /// <param name="InFlags"></param>
        /// <param name="OutFlags"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("EXOnam.dll", EntryPoint = "#145", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Winapi)]
        private static extern Int32 EXOnameObjNameToVarAddrWL(UInt32 hClient, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string ObjName, out Byte PLA, out Byte ELA, out UInt32 Ln, out UInt32 Addr,
                                 out EXOcom.DataType DataType, out SOLVERENDataClass DataClass, UInt32 InFlags, out UInt32 OutFlags);

        /// <summary> 
        /// Registers the EXOname module as a client
        /// </summary>
        /// <param name="hClient"></param>
        /// <param name="ProjectDir"></param>
        /// <param name="MsgEntryPoint"></param>
        /// <param name="MsgNo"></param>
        /// <param name="ClientAttrs"></param>
        /// <param name="InFlags"></param>
        /// <param name="OutFlags"></param>
        /// <param name="ObjName"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("EXOnam.dll", EntryPoint = "#148", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Winapi)]
        private static extern Int32 EXOnameRegClientW([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string ProjectDir, out UInt32 hClient,
                                 UIntPtr MsgEntryPoint, out UIntPtr MsgNo, UInt32 ClientAttrs, UIntPtr InFlags, out UInt32 OutFlags,
                                 [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string ObjName);

        /// <summary>
        /// Unregisters the EXOname module as a client
        /// </summary>
        /// <param name="hClient"></param>
        [System.Runtime.InteropServices.DllImport("EXOnam.dll", EntryPoint = "#126", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Winapi)]
        private static extern void EXOnameUnRegClient(ref UInt32 hClient);

        /// <summary>
        /// This function is used to to set a default module to be used in future calls to other EXOname functions. 
        /// </summary>
        /// <param name="hClient"></param>
        /// <param name="ModuleName"></param>
        /// <param name="InFlags"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("EXOnam.dll", EntryPoint = "#122", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Winapi)]
        private static extern Int32 EXOnameSetDefModule(UInt32 hClient, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string ModuleName, UInt32 InFlags);

        /// <summary>
        /// Get various DPac data by name
        /// </summary>
        /// <param name="hClient"></param>
        /// <param name="PLA"></param>
        /// <param name="ELA"></param>
        /// <param name="DPacName"></param>
        /// <param name="Ln"></param>
        /// <param name="Rows"></param>
        /// <param name="BlkSz"></param>
        /// <param name="Cols"></param>
        /// <param name="InFlags"></param>
        /// <param name="OutFlags"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("EXOnam.dll", EntryPoint = "#143", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Winapi)]
        public static extern Int32 EXOnameDPacNameToDPacProps(UInt32 hClient, UInt16 PLA, UInt16 ELA, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string DPacName,
          out UInt16 Ln, out UInt32 Rows, out UInt32 BlkSz, out UInt32 Cols, UInt32 InFlags, out UInt32 OutFlags);

        /// <summary>
        /// Get The path to the Dpac file on a VPac (LN) number
        /// </summary>
        /// <param name="hClient">Client handle</param>
        /// <param name="DPacName">The Dpac name in the current config i.e. "configname.dpacname" Unique!</param>
        /// <param name="PLA">PLA address</param>
        /// <param name="ELA">ELA address</param>
        /// <param name="Ln">Vpac Number i.e. the "LN" in the "Laddress_addr2.dpa"</param>
        /// <param name="InFlags"></param>
        /// <param name="OutFlags"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("EXOnam.dll", EntryPoint = "#137", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Winapi)]
        public static extern Int32 EXOnameObjNameToDPacAddr(UInt32 hClient, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string DPacName, out UInt16 PLA, out UInt16 ELA, out UInt16 Ln, UInt32 InFlags, out UInt32 OutFlags);

        /// <summary>
        /// Turns a DPac name i.e. naming of VPac in EXOdesign into controller then it gets it's PLA and ELA
        /// </summary>
        /// <param name="hClient"></param>
        /// <param name="CtrlName">Name of VPac name i.e. "config.vpacname" </param>
        /// <param name="PLA"></param>
        /// <param name="ELA"></param>
        /// <param name="InFlags"></param>
        /// <param name="OutFlags"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("EXOnam.dll", EntryPoint = "#115", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Winapi)]
        public static extern Int32 EXOnameCtrlNameToCtrlAddr(UInt32 hClient, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string CtrlName,
            out UInt16 PLA, out UInt16 ELA, UInt32 InFlags, out UInt32 OutFlags);
        #endregion EXOname functions

        #region helper functions for EXOname calls

        /// <summary>
        /// Helper for EXOnameObjNameToVarAddr
        /// Replaces enum SOLVERENDataClass in return variable 
        /// </summary>
        /// <param name="hClient"></param>
        /// <param name="ObjName"></param>
        /// <param name="PLA"></param>
        /// <param name="ELA"></param>
        /// <param name="Ln"></param>
        /// <param name="Addr"></param>
        /// <param name="DataType"></param>
        /// <param name="DataClass"></param>
        /// <param name="InFlags"></param>
        /// <param name="OutFlags"></param>
        /// <returns></returns>
        private static int EXOnameObjNameToVarAddr(UInt32 hClient, string ObjName, out byte PLA, out byte ELA, out uint Ln, out uint Addr,
                                                    out EXOcom.DataType DataType, out EXOcom.DataClass DataClass, uint InFlags, out uint OutFlags)
        {
            SOLVERENDataClass local_DataClass;
            // The native call reports the data class in the local SOLVERENDataClass numbering; it is
            // translated below before being handed back.
            int retValue = EXOnameObjNameToVarAddrWL(hClient,ObjName, out  PLA,out ELA,out Ln,out Addr,
                                out DataType, out local_DataClass, InFlags, out OutFlags);
            // The translation runs before retValue is checked, so it also happens on failed
            // lookups. A class value outside 0 to 6 makes the array index throw
            // IndexOutOfRangeException.
            DataClass = ToEXOcomDataClass[(int)local_DataClass];

            return retValue;
        }

        #endregion

        /// <summary>
        /// Registers this instance with the EXOname.dll
        /// Required for the EXOname library to work and find any controller.
        /// </summary>
        /// <param name="dir">Project directory (can also be path to CurrentSolverenConfig to get it to find things when clinet have been started with '-path=..\currentexoconfig' )</param>
        public static void RegisterEXOnameClient(string dir)
        {
            // A null or blank directory returns at once and leaves the shared handle as it was.
            if (String.IsNullOrWhiteSpace(dir))
                return;

            UIntPtr MsgEntryPoint = UIntPtr.Zero;
            UIntPtr MsgNo = UIntPtr.Zero;
            UInt32 OutFlags = 0;

            // The native return value is not checked; only the out handle is kept. If that handle
            // comes back 0, later lookups keep registering temporary clients.
            EXOnameRegClientW(dir, out EXOnameClientHandle, MsgEntryPoint, out MsgNo, 0, UIntPtr.Zero, out OutFlags, null);

            EXOnameClientDir = dir;
        }

        /// <summary>
        /// Unregisters this instance with the EXOname.dll
        /// Called when closing application since it have registered itself with EXOname.dll
        /// </summary>
        public static void UnregisterEXOnameClient()
        {
            // The guard stops a zero handle from being unregistered. Resetting the handle
            // afterwards makes a second call do nothing and sends later lookups back to temporary
            // clients.
            if (EXOnameClientHandle != 0)
                EXOnameUnRegClient(ref EXOnameClientHandle);
            EXOnameClientHandle = 0;
        }
        
        /// <summary>
        /// Get LN number from project directory, DPac name and DPac Address. 
        /// Ln  :  The returned VPac number for the specified DPac
        /// </summary>
        /// <param name="Dir"></param>
        /// <param name="DPacName"></param>
        /// <param name="LN"></param>
        /// <returns></returns>
        public static bool GetFileLn(string Dir, string DPacName, string controllerName, out ushort LN)
        {
            // Taken as a snapshot so that the finally block unregisters only a client this call
            // registered itself, even if the shared handle changes in the meantime.
            bool local_EXOnameClientHandle_NotInUse = EXOnameClientHandle == 0;

            // Each entry point synchronises with the SOLVEREN library thread before calling into the
            // native code.
            SOLVEREN.EXOlib.SyncThread();

            UInt32 ClientHandle = 0;

            // LN is set to 0 before the try, so it is still 0 when an exception happens before the
            // native call writes it.
            LN = 0;
            int ret = 0;

            UIntPtr MsgEntryPoint = UIntPtr.Zero;
            UIntPtr MsgNo = UIntPtr.Zero;
            UInt32 OutFlags = 0;

            try
            {
                if (local_EXOnameClientHandle_NotInUse)
                {
                    // The temporary client is registered with the directory passed in, not with
                    // the directory of the shared registration.
                    EXOnameRegClientW(Dir, out ClientHandle, MsgEntryPoint, out MsgNo, 0, UIntPtr.Zero, out OutFlags, null);
                }
                else { ClientHandle = EXOnameClientHandle; };

                ushort thePla;
                ushort theEla;

                // The DPac is looked up by its full name "controller.dpac"; every lookup in this
                // class passes the flag 0x8000_0000, the value its bus calls pass as EXOcom.NoMsg.
                ret = EXOnameObjNameToDPacAddr(ClientHandle, controllerName+"."+ DPacName, out thePla, out theEla, out LN, 0x8000_0000, out OutFlags);
            }
            catch (Exception) { ret = 0; }
            finally
            {
                if (local_EXOnameClientHandle_NotInUse)
                    EXOnameUnRegClient(ref ClientHandle);
            }
            
            // A non-zero native result means LN now holds the VPac number. For example, controller
            // "c1" and DPac "d" are looked up as "c1.d".
            if(ret!=0)
            { // Success
                return true;
            }
            else
            { //Failure
                var msg = GetEXOnameErrorString(OutFlags);
                return false;
            }
        }
 
        /// <summary>
        /// Get all known information about a variable
        /// </summary>
        /// <param name="projectDir"></param>
        /// <param name="controllerName"></param>
        /// <param name="variableName"></param>
        /// <returns></returns>
        public static EXOnameSupport.VariableItem GetVariableItem(string projectDir, string controllerName, string variableName)
        {
            SOLVEREN.EXOlib.SyncThread();

            UInt32 ClientHandle = 0;
            bool local_EXOnameClientHandle_NotInUse = EXOnameClientHandle == 0;

            // A new item is returned on every call. Its Status tells whether the address fields
            // can be used.
            var variableItem = new EXOnameSupport.VariableItem();

            // There is no catch here. An exception, for example from a null variableName, reaches
            // the caller after the finally block has unregistered any temporary client.
            try
            {
                UIntPtr MsgEntryPoint = UIntPtr.Zero;
                UIntPtr MsgNo = UIntPtr.Zero;

                byte PLA;
                byte ELA;
                UInt32 Ln;
                UInt32 Addr;
                EXOcom.DataType DataType;
                EXOcom.DataClass DataClass;
                UInt32 OutFlags = 0;

                string localProjectdir = projectDir;
                string localControllerName = controllerName;
                string localVariableName = variableName;

                // Names are made fully qualified. With controller "c1", "temp" becomes "c1.temp",
                // while "c1.temp" is left as it is. The check is case-sensitive, so "C1.temp" gets
                // the prefix as well.
                if (!localVariableName.StartsWith(localControllerName + "."))
                {
                    localVariableName = localControllerName + "." + localVariableName;
                }

                if (local_EXOnameClientHandle_NotInUse)
                {
                    EXOnameRegClientW(localProjectdir, out ClientHandle, MsgEntryPoint, out MsgNo, 0, UIntPtr.Zero, out OutFlags, null);
                }
                else { ClientHandle = EXOnameClientHandle; };

                Int32 retValue = EXOnameObjNameToVarAddr(ClientHandle, localVariableName, out PLA, out ELA, out Ln, out Addr, out DataType, out DataClass, 0x8000_0000, out OutFlags);

                // The fields are copied even when the lookup failed, so they may hold meaningless
                // values. Read and write check Status before using them.
                variableItem.PLA = PLA;
                variableItem.ELA = ELA;
                variableItem.LN = Ln;
                variableItem.Addr = Addr;
                variableItem.DataType = DataType;
                variableItem.DataClass = DataClass;

                // A zero return means the lookup failed. The message then comes from the exact
                // OutFlags value, for example 0x20 gives the variable-not-found text.
                if (retValue == 0)
                {
                    variableItem.Status = CommStatus.ApplicationError;
                    variableItem.StatusMsg = EXOnameSupport.GetEXOnameErrorString(OutFlags);
                }
                else
                {
                    variableItem.Status = CommStatus.OK;
                }
            }
            finally
            {
                if (local_EXOnameClientHandle_NotInUse)
                    EXOnameUnRegClient(ref ClientHandle);
            }

            return variableItem;
        }

        /// <summary>
        /// Read a controller variable
        /// </summary>
        /// <param name="variableItem"></param>
        /// <returns></returns>
        public static EXOnameSupport.ReadVariableItem ReadControllerVariable(EXOnameSupport.VariableItem variableItem)
        {
            SOLVEREN.EXOlib.SyncThread();

            var readItem = new ReadVariableItem();
            readItem.VariableItem = variableItem;

            // Precondition: only an item whose lookup succeeded is read. Otherwise its lookup
            // status and message are copied and the bus is not used.
            if (variableItem.Status != CommStatus.OK)
            {
                readItem.ReadStatus = variableItem.Status;
                readItem.ReadStatusMsg = variableItem.StatusMsg;
                return readItem;
            }

            bool retValue = false;
            UInt32 OutFlags = 0;

            // A data type that is not listed, or an Integer, Index or Huge item whose class is not
            // VPac, Local or BPac, makes no call. retValue then stays false and OutFlags stays 0.
            switch (variableItem.DataType)
            {
                case EXOcom.DataType.Integer: //3
                    // Read from the class it is written to: VPac, Local or BPac.
                    if (variableItem.DataClass == EXOcom.DataClass.VPac)
                        retValue = EXOcom.RIVP(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, ref readItem.IValue, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                    else if (variableItem.DataClass == EXOcom.DataClass.Local)
                        retValue = EXOcom.RILL(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, ref readItem.IValue, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                    else if (variableItem.DataClass == EXOcom.DataClass.BPac)
                        retValue = EXOcom.RILB(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, ref readItem.IValue, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                    // ValueAsString is set even when the read failed, and then shows the field's
                    // default or whatever the call left in it.
                    readItem.ValueAsString = readItem.IValue.ToString();
                    break;
                case EXOcom.DataType.Index: //2
                    if (variableItem.DataClass == EXOcom.DataClass.VPac)
                        retValue = EXOcom.RXVP(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, ref readItem.XValue, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                    else if (variableItem.DataClass == EXOcom.DataClass.Local)
                        retValue = EXOcom.RXLL(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, ref readItem.XValue, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                    else if (variableItem.DataClass == EXOcom.DataClass.BPac)
                        retValue = EXOcom.RXLB(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, ref readItem.XValue, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);

                    readItem.ValueAsString = readItem.XValue.ToString();
                    break;

                // Real values are read only through the VPac call, whatever the data class.
                case EXOcom.DataType.Real: //4
                    retValue = EXOcom.RRVP(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, ref readItem.RValue, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                    // Values that are not finite become the tokens "NaN!", "NegInf!" and
                    // "PosInf!". WriteControllerVariable accepts the same tokens, ignoring case,
                    // so a value that was read can be written back.
                    if (Single.IsNaN(readItem.RValue))
                        readItem.ValueAsString = "NaN!";
                    else if (Single.IsNegativeInfinity(readItem.RValue))
                        readItem.ValueAsString = "NegInf!";
                    else if (Single.IsPositiveInfinity(readItem.RValue))
                        readItem.ValueAsString = "PosInf!";
                    else
                    {
                        readItem.ValueAsString = readItem.RValue.ToString(); 
                        // The stored text is the en-US form, with a dot as decimal separator
                        // whatever the machine culture. For example 3.5 gives "3.5", matching the
                        // en-US parsing on the write side.
                        readItem.ValueAsString = readItem.RValue.ToString(new System.Globalization.CultureInfo("en-US"));
                    }
                    break;

                case EXOcom.DataType.Logic: //1
                    // Logic values are read only through the VPac call. Their text "1" or "0" is a
                    // form WriteControllerVariable accepts.
                    retValue = EXOcom.RLVP(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, ref readItem.LValue, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                    if (readItem.LValue)
                        readItem.ValueAsString = "1";
                    else
                        readItem.ValueAsString = "0";
                    break;

                case EXOcom.DataType.Huge://6
                    if (variableItem.DataClass == EXOcom.DataClass.VPac)
                        retValue = EXOcom.RHLV(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, ref readItem.HValue, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                    else if (variableItem.DataClass == EXOcom.DataClass.Local)
                        retValue = EXOcom.RHLL(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, ref readItem.HValue, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                    else if (variableItem.DataClass == EXOcom.DataClass.BPac)
                        retValue = EXOcom.RHLB(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, ref readItem.HValue, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                    readItem.ValueAsString = readItem.HValue.ToString();
                    break;

                case EXOcom.DataType.String: //5
                    // The string call takes the data class as an argument, so this one call covers
                    // every class. The argument 1 is passed as it stands.
                    retValue = EXOcom.RSLV(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, variableItem.DataClass, ref readItem.SValue, 1, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                    readItem.ValueAsString = readItem.SValue;
                    break;

            }

            // Failure mapping. When both error bytes are non-zero, ControllerError wins. When
            // neither is, for example when no call was made and OutFlags is 0, ReadStatus stays
            // Unknown and only the message is set.
            if (retValue == false)
            {
                CommErrorType commErrorType;
                readItem.ReadStatusMsg = EXOnameSupport.GetEXOlineErrorMsg(OutFlags, out commErrorType);
                if (commErrorType == CommErrorType.ControllerError)
                {
                    readItem.ReadStatus = CommStatus.ControllerError;
                }
                else if (commErrorType == CommErrorType.ComError)
                {
                    readItem.ReadStatus = CommStatus.ComError;
                }
            }
            else
            {
                // The message is cleared only on success. A failed read always leaves the text
                // GetEXOlineErrorMsg returned.
                readItem.ReadStatus = CommStatus.OK;
                readItem.ReadStatusMsg = "";
            }

            return readItem;
        }


        /// <summary>
        /// Write a controller variable
        /// New value is the provided newValue string parsed against the supported dataType and dataClass
        /// <example>
        /// Example: writing a string value
        /// WriteControllerVariable(selectedVariableItem, "test");
        /// Example: writing an integer value
        /// WriteControllerVariable(variableItem, "15");
        /// Example: writing an logic/boolean value
        /// WriteControllerVariable(variableItem, "0");
        /// </example>
        /// </summary>
        /// <param name="variableItem"></param>
        /// <param name="newValue">A string value which will be checked against kind of variable it is when trying to write</param>
        /// <returns></returns>
        public static EXOnameSupport.WriteVariableItem WriteControllerVariable(EXOnameSupport.VariableItem variableItem, string newValue)
        {
            SOLVEREN.EXOlib.SyncThread();

            var writeItem = new EXOnameSupport.WriteVariableItem();

            writeItem.VariableItem = variableItem;

            // Same precondition as for reading: an item whose lookup failed returns its lookup
            // status without any bus call.
            if (variableItem.Status != EXOnameSupport.CommStatus.OK)
            {
                writeItem.WriteStatus = variableItem.Status;
                writeItem.WriteStatusMsg = variableItem.StatusMsg;
                return writeItem;
            }


            // retValue starts false, so a type or class combination that makes no call is treated
            // as a failed write and goes through the bus error mapping below.
            bool retValue = false;
            short i_value = 0;
            float r_value = 0f;
            int h_value = 0;
            bool l_value = false;
            UInt32 OutFlags = 0;

            switch (variableItem.DataType)
            {
                case EXOcom.DataType.Integer: //3
                    // Int16 range: "-32768" to "32767" are written, while "40000" or "1.5" fail
                    // parsing and produce ApplicationError without a bus call.
                    if (Int16.TryParse(newValue, out i_value))
                    {
                        if (variableItem.DataClass == EXOcom.DataClass.VPac)
                        {
                            retValue = EXOcom.SIVP(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, i_value, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                        }
                        else if (variableItem.DataClass == EXOcom.DataClass.Local)
                        {
                            retValue = EXOcom.SILL(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, i_value, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                        }
                        else if (variableItem.DataClass == EXOcom.DataClass.BPac)
                        {
                            retValue = EXOcom.SILB(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, i_value, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                        }
                    }
                    else
                    {
                        writeItem.WriteStatus = CommStatus.ApplicationError;
                        writeItem.WriteStatusMsg = "New value is not a valid Integer value!";
                    }

                    break;
                case EXOcom.DataType.Index: //2
                    if (Int16.TryParse(newValue, out i_value))
                    {
                        if (variableItem.DataClass == EXOcom.DataClass.VPac)
                        {
                            retValue = EXOcom.SXVP(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, i_value, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                        }
                        else if (variableItem.DataClass == EXOcom.DataClass.Local)
                        {
                            retValue = EXOcom.SXLL(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, i_value, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                        }
                        else if (variableItem.DataClass == EXOcom.DataClass.BPac)
                        {
                            retValue = EXOcom.SXLB(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, i_value, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                        }
                    }
                    else
                    {
                        writeItem.WriteStatus = CommStatus.ApplicationError;
                        writeItem.WriteStatusMsg = "New value is not a valid Index value!";
                    }
                    break;

                case EXOcom.DataType.Real: //4
                    // Commas are turned into dots before the en-US parse, so "3,5" is written as
                    // 3.5. A group separator does not survive this: "1,000.5" becomes "1.000.5"
                    // and fails to parse.
                    newValue = newValue.Replace(",", ".");
                    System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
                    System.Globalization.NumberStyles style = System.Globalization.NumberStyles.Any;

                    // The three special tokens are compared after ToUpper, so "nan!" and "NaN!"
                    // both match. Each token writes a value built from a fixed four-byte pattern.
                    if (newValue.ToUpper() == "NAN!")
                    {
                        var bytes = new byte[] { 0xff, 0xff, 0xff, 0xff };
                        r_value = BitConverter.ToSingle(bytes, 0);
                        retValue = EXOcom.SRVP(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, r_value, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                    }
                    else if (newValue.ToUpper() == "NEGINF!")
                    {
                        var bytes = new byte[] { 0x00, 0x00, 0x80, 0xff };
                        r_value = BitConverter.ToSingle(bytes, 0);
                        retValue = EXOcom.SRVP(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, r_value, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                    }
                    else if (newValue.ToUpper() == "POSINF!")
                    {
                        var bytes = new byte[] { 0x00, 0x00, 0x80, 0x7f };
                        r_value = BitConverter.ToSingle(bytes, 0);
                        retValue = EXOcom.SRVP(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, r_value, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                    }
                    else
                    {
                        // NumberStyles.Any with en-US also accepts an exponent and surrounding
                        // spaces, so " 1e3 " is written as 1000.
                        if (Single.TryParse(newValue, style, provider, out r_value))
                        {
                            retValue = EXOcom.SRVP(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, r_value, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                        }
                        else
                        {
                            writeItem.WriteStatus = CommStatus.ApplicationError;
                            writeItem.WriteStatusMsg = "New value is not a valid Real value!";
                        }
                    }
                    break;

                case EXOcom.DataType.Logic: //1
                    // "0" and "1" must match exactly, while FALSE/NO/OFF and TRUE/YES/ON are
                    // matched ignoring case. Any other text, such as "2", is an ApplicationError.
                    if (newValue == "0" || newValue.ToUpper() == "FALSE" || newValue.ToUpper() == "NO" || newValue.ToUpper() == "OFF")
                    {
                        l_value = false;
                        retValue = EXOcom.SLVP(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, l_value, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                    }
                    else if (newValue == "1" || newValue.ToUpper() == "TRUE" || newValue.ToUpper() == "YES" || newValue.ToUpper() == "ON")
                    {
                        l_value = true;
                        retValue = EXOcom.SLVP(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, l_value, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                    }
                    else
                    {
                        writeItem.WriteStatus = CommStatus.ApplicationError;
                        writeItem.WriteStatusMsg = "New value is not a valid Logic value!";
                    }
                    break;
                case EXOcom.DataType.Huge: //6
                    // Huge values are parsed as Int32, so text outside the 32-bit signed range
                    // produces ApplicationError.
                    if (Int32.TryParse(newValue, out h_value))
                    {
                        if (variableItem.DataClass == EXOcom.DataClass.VPac)
                        {
                            retValue = EXOcom.SHLV(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, h_value, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                        }
                        else if (variableItem.DataClass == EXOcom.DataClass.Local)
                        {
                            retValue = EXOcom.SHLL(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, h_value, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                        }
                        else if (variableItem.DataClass == EXOcom.DataClass.BPac)
                        {
                            retValue = EXOcom.SHLB(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, h_value, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                        }
                    }
                    else
                    {
                        writeItem.WriteStatus = CommStatus.ApplicationError;
                        writeItem.WriteStatusMsg = "New value is not a valid Huge value!";
                    }
                    break;

                // String text is written as given, with no parsing, so no ApplicationError can
                // come from this branch. A class other than the four handled makes no call.
                case EXOcom.DataType.String: //5
                    if (variableItem.DataClass == EXOcom.DataClass.VPac)
                    {
                        retValue = EXOcom.SSLV(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, newValue, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                    }
                    else if (variableItem.DataClass == EXOcom.DataClass.Local)
                    {

                        retValue = EXOcom.SSLL(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, newValue, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                    }
                    else if (variableItem.DataClass == EXOcom.DataClass.BPac)
                    {
                        retValue = EXOcom.SSLB(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, newValue, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                    }
                    else if (variableItem.DataClass == EXOcom.DataClass.Text)
                    {
                        // For the Text class, the write uses the overload that takes the data
                        // class and the argument 1, as the string read does.
                        retValue = EXOcom.SSLV(variableItem.PLA, variableItem.ELA, (byte)variableItem.LN, (int)variableItem.Addr, variableItem.DataClass, newValue, 1, EXOcom.NoMsg, ref OutFlags, "", UIntPtr.Zero);
                    }
                    break;
            }

            // The early return keeps the parse message. Without it, the bus error mapping below
            // would replace that message with text decoded from OutFlags 0.
            if (writeItem.WriteStatus == CommStatus.ApplicationError)
                return writeItem;

            // The same mapping as for reads: ControllerError takes precedence over ComError, and a
            // failure with neither leaves WriteStatus at Unknown.
            if (retValue == false)
            {
                CommErrorType commErrorType;
                writeItem.WriteStatusMsg = EXOnameSupport.GetEXOlineErrorMsg(OutFlags, out commErrorType);
                if (commErrorType == CommErrorType.ControllerError)
                {
                    writeItem.WriteStatus = CommStatus.ControllerError;
                }
                else if (commErrorType == CommErrorType.ComError)
                {
                    writeItem.WriteStatus = CommStatus.ComError;
                }
            }
            else
            {
                writeItem.WriteStatus = CommStatus.OK;
                writeItem.WriteStatusMsg = "";
            }

            return writeItem;
        }

        /// <summary>
        /// Get the error from the OutFlags
        /// </summary>
        /// <param name="outflags"></param>
        /// <param name="commErrorType"></param>
        /// <returns>Error message and type of error</returns>
        public static string GetEXOlineErrorMsg(UInt32 outflags, out EXOnameSupport.CommErrorType commErrorType)
        {
            string errText = "";
            string debugInfo = "";

            // Unknown is returned when both error bytes are zero.
            commErrorType = EXOnameSupport.CommErrorType.Unknown;

            // An error status packet was received from a controller:
            ushort ModErr = (ushort)((outflags & 0xFF00) >> 8); //higher byte
            // Bits 8–15 form ModErr, while bits 0–7 and 16–23 together form ComErr. For example,
            // 0x00120345 gives ModErr 0x03 and ComErr 0x1245.
            ushort ComErr = (ushort)((outflags & 0xFF) | (outflags >> 8 & 0xFF00));

            // Construct a debug text:
            debugInfo = "ModErr: " + ModErr + ", ComErr: " + ComErr + ".";

            if (ComErr != 0)
            {
                // Interpret as communication error. 
                errText = EXOcom.GetComErrText(ComErr);
                // Because the controller check runs after this one, ControllerError wins when both
                // bytes are non-zero.
                commErrorType = EXOnameSupport.CommErrorType.ComError; //Might have been overwritten below if both errors
            }

            if (ModErr != 0)
            {
                // Interpret as controller error
                errText = EXOcom.GetModErrText(ModErr);
                commErrorType = EXOnameSupport.CommErrorType.ControllerError;
            }

            // Retrieve an error message from the EXOline library:
            errText = EXOcom.GetErrText(ComErr, ModErr);

            // Add debug info to error text:
            debugInfo = debugInfo + " (" + errText + ")";

            return errText;
        }

        /// <summary>
        /// Retrieve error text for OutFlag bits returned from several EXOname functions
        /// </summary>
        /// <param name="outflags"></param>
        /// <returns></returns>
        public static string GetEXOnameErrorString(UInt32 outflags)
        {
            string errText = "EXOname error!";
            // The switch compares the whole value, so a combination of flags such as 0x22, or 0,
            // falls back to "EXOname error!".
            switch (outflags)
            {
                case EXOnameSupport.EXOname_MultipleModules: errText = "Multiple controllers with the EXOline adress."; break;
                case EXOnameSupport.EXOname_ModuleNotFound: errText = "The controller does not exist."; break;
                case EXOnameSupport.EXOname_DPacNotFound: errText = "The DPac does not exist."; break;
                case EXOnameSupport.EXOname_TaskNotFound: errText = "The Task does not exist."; break;
                case EXOnameSupport.EXOname_TextNotFound: errText = "The Text does not exist."; break;
                case EXOnameSupport.EXOname_VariableNotFound: errText = "The variable does not exist."; break;
            }

            return errText;
        }
    }
}
