/*
 * Holds the uint flag bits and field indices for SOLVEREN.EXOintp1. It repeats most of
 * SOLVEREN.EXOintp.flgIntp, but with IntpHandleMask 56 (bits 3 to 5) and SignAttrMask 0, and it
 * adds UTF-8, missing-file and per-object index constants.
 */
namespace SOLVEREN.EXOintp1
    {
    public sealed class flgIntp
        {
        public const uint EXOfileMask = 4293918720u;
        public const uint IntpHandleMask = 56u;
        public const uint SignAttrMask = 0u;
        public const uint DisableGetByNameMask = 24u;
        public const uint DisableGetByName2D = 8u;
        public const uint DisableGetByName3D = 16u;
        public const uint DisableGetByName = 24u;
        public const uint DoNotOptimizeGetByName = 24u;
        public const uint DoNotSetCurNameList = 32u;
        public const uint PromptIntpError = 524288u;
        public const uint ContinueIntpError = 262144u;
        public const uint ReadOem = 1048576u;
        public const uint CreateFileUnicode = 2097152u;
        /// <summary>
        /// CreateFileUTF8 538968064 is FileWasUTF8 536870912 (bit 29) | CreateFileUnicode 2097152
        /// (bit 21), so a single &amp; test against it also matches flags holding only the Unicode
        /// bit.
        /// </summary>
        public const uint CreateFileUTF8 = 538968064u;
        public const uint UnicodeInterface = 4194304u;
        public const uint StreamMask = 192u;
        public const uint FileNameStream = 0u;
        public const uint StringStream = 64u;
        public const uint FileHandleStream = 128u;
        public const uint ReadAllSections = 0u;
        public const uint SectionsToReadMask = 130816u;
        public const uint NoSectionInfo = 131072u;
        public const uint FileWasUnicode = 2097152u;
        public const uint FileWasUTF8 = 536870912u;
        public const uint IntpError = 32768u;
        public const string UndefinedAttr = "…";
        /// <summary>
        /// Profile_FileNotExistsMask 0xC00000 covers bits 22 and 23, so compare (flags &amp; mask)
        /// with 0 or 4194304; the latter shares bit 22 with UnicodeInterface.
        /// </summary>
        public const uint Profile_FileNotExistsMask = 12582912u;
        public const uint Profile_ErrorFileNotExists = 0u;
        public const uint Profile_PromptYesNoFileNotExists = 4194304u;
        /// <summary>
        /// The section and parameter errors share bit 27.
        /// </summary>
        public const uint Profile_ErrorSectionNotExists = 134217728u;
        public const uint Profile_ErrorParameterNotExists = 134217728u;
        /// <summary>
        /// Each *IntpObject constant equals the count of indices listed under it: CtrlDir has six
        /// (0 to 5), CmdLine two, EXOLHeadParam two and EXOLVarDef six.
        /// </summary>
        public const uint CtrlDirIntpObject = 6u;
        public const uint CtrlDirName = 0u;
        public const uint CtrlDirPla = 1u;
        public const uint CtrlDirEla = 2u;
        public const uint CtrlDirComment = 3u;
        public const uint CtrlDirTitle = 4u;
        public const uint CtrlDirModel = 5u;
        public const uint CmdLineIntpObject = 2u;
        public const uint CmdLineParamName = 0u;
        public const uint CmdLineArg = 1u;
        public const uint EXOLHeadParamIntpObject = 2u;
        public const uint EXOLHeadParamName = 0u;
        public const uint EXOLHeadParamValue = 1u;
        public const uint EXOLVarDefIntpObject = 6u;
        public const uint EXOLVarDefName = 0u;
        public const uint EXOLVarDefValue = 1u;
        public const uint EXOLVarDefComment = 2u;
        public const uint EXOLVarDefType = 3u;
        public const uint EXOLVarDefCellNo = 4u;
        public const uint EXOLVarDefStrLen = 5u;
        public const uint DoNotExpandArrays = 8388608u;
        /// <summary>
        /// ReadVarDefHead (bit 8) and ReadVarDefBody (bit 9) fall inside SectionsToReadMask.
        /// </summary>
        public const uint ReadVarDefHead = 256u;
        public const uint ReadVarDefBody = 512u;
        public const uint ReadAliases = 1u;
        public const uint DoNotExpandTabs = 67108864u;
        public const uint EXOLList = 32768u;
        }
    }
