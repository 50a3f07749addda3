/*
 * Collects the contents of a partition image: partition attributes in attrs, keyed by attribute
 * number, and file attributes in fileattrs, keyed by attribute number then file number. Strings
 * are wrapped in StringObj with a maximum size, -1 when none is given, and every add marks
 * PartIsOK; the getters unwrap StringObj back to its string. CheckAutoAttrs and ExtractFileName
 * fill in EXOline attributes and file names only where none were set, so caller values win. A
 * static instance count runs ClassDestructor when the last builder is disposed.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace RenriRix
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("EA75E181-837E-4515-AEAE-A433710492C8")]
    [ProgId("RenriRix.RIFSBuilder")]
    public partial class RIFSBuilder : IRIFSBuilder, IDisposable
    {
        // Attribute numbers
        public const Int16 AttrFileName = 103;
        public const Int16 AttrFileDescription = 104;
        public const Int16 AttrFileLoadedBy = 113;
        public const Int16 AttrFileLoadedDate = 107;
        public const Int16 AttrPartitionLoadedBy = 114;
        public const Int16 AttrPartitionCodePage = 111;
        public const Int16 AttrFileMaxSize = 66; /* ::RIMacro::IF_MAXSIZE */
        public const Int16 AttrEXOLPartitionAppNo = 4001;
        public const Int16 AttrEXOLFileSubAppNo = 4002;
        /// <summary>
        /// The five EXOL numbers 6101 to 6105 are the ones CheckAutoAttrs fills per file.
        /// </summary>
        public const Int16 AttrEXOLType = 6101;
        public const Int16 AttrEXOLLn = 6102;
        public const Int16 AttrEXOLRunFlags = 6103;
        public const Int16 AttrEXOLSignature = 6104;
        public const Int16 AttrEXOLMirrorLn = 6105;

        // Load From Config
        #region LFC

        [ComVisible(true)]
        public virtual void LoadFromConfig([In] String FileName)
        {
            LoadFromConfig(FileName, new Dictionary<String, String>());
        }

        #endregion

        #region AddAttribute
        [ComVisible(true)]
        public virtual void AddPartitionAttribute(Int16 AttrNo, [In] Object value)
        {
            // Strings take the StringObj route with no size limit; any other value, null included,
            // is stored as given and replaces an earlier value for that number.
            String s = value as String;
            if(s!=null)
            {
                this.AddPartitionAttributeString(AttrNo, s, -1);
                return;
            }
            this.attrs[AttrNo]=value;
            PartIsOK=true;
        }

        [ComVisible(true)]
        public virtual void AddPartitionAttributeString(Int16 AttrNo, [In] String value, [In,Optional,DefaultParameterValue(-1)] Int32 MaxSize)
        {
            Internal.StringObj stro = new Internal.StringObj();

            stro.maxsize=MaxSize;
            stro.str=value;

            this.attrs[AttrNo]=stro;
            PartIsOK=true;
        }

        [ComVisible(true)]
        public virtual void AddFileAttribute(Int16 AttrNo, Int32 FileNo, [In] Object value, [In, MarshalAs(UnmanagedType.U1),Optional,DefaultParameterValue(false)] Boolean SortOnValue)
        {
            String s = value as String;
            if(s!=null)
            {
                this.AddFileAttributeString(AttrNo, FileNo, s, -1, SortOnValue);
                return;
            }
            // The container, with its SortOnValue choice, is made on the first value for an
            // attribute number; later calls keep it, so their SortOnValue is ignored.
            if(!this.fileattrs.ContainsKey(AttrNo))
            {
                this.fileattrs[AttrNo]=new Internal.FileAttribute(SortOnValue);
            }
            this.fileattrs[AttrNo][FileNo]=value;
            PartIsOK=true;
        }

        [ComVisible(true)]
        public virtual void AddFileAttributeString(Int16 AttrNo, Int32 FileNo, [In] String value, [In,Optional,DefaultParameterValue(-1)] Int32 MaxSize, [In, MarshalAs(UnmanagedType.U1),Optional,DefaultParameterValue(false)] Boolean SortOnValue)
        {
            Internal.StringObj stro = new Internal.StringObj();

            stro.maxsize=MaxSize;
            stro.str=value;

            // A StringObj is not a String, so AddFileAttribute stores it directly instead of
            // wrapping it again.
            this.AddFileAttribute(AttrNo, FileNo, stro, SortOnValue);
        }
        #endregion

        [SpecialName]
        virtual public Object get_Attribute(Int16 attrno)
        {
            // A StringObj comes back as its bare string, so its size limit cannot be read here; an
            // unknown number gives null.
            if(this.attrs.ContainsKey(attrno))
            {
                Object outval = null;
                this.attrs.TryGetValue(attrno, out outval);
                Internal.StringObj stro = outval as Internal.StringObj;
                if(stro!=null)
                    return stro.str;
                else
                    return outval;
            }
            else
                return null;
        }

        [SpecialName]
        virtual public void set_Attribute(Int16 attrno, Object p)
        {
            this.AddPartitionAttribute(attrno, p);
        }

        /// <summary>
        /// Appears as a property named FileAttribute to COM callers; writing through it always uses
        /// SortOnValue false.
        /// </summary>
        [IndexerName("FileAttribute")]
        virtual public Object this [Int16 attrno, Int32 fileno]
        {
            get
            {
                // Null when either the attribute number or the file number is unknown.
                if(this.fileattrs.ContainsKey(attrno) && this.fileattrs[attrno].ContainsKey(fileno))
                {
                    Internal.StringObj stro = fileattrs[attrno][fileno] as Internal.StringObj;
                    Object outval = fileattrs[attrno][fileno];
                    if(stro!=null)
                        return stro.str;
                    else
                        return outval;
                }
                else
                    return null;
            }

            set
            {
                this.AddFileAttribute(attrno, fileno, value, false);
            }
        }

        [ComVisible(true)]
        virtual public Boolean GenerateFileName
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.DoFileName;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.DoFileName=value;
            }
        }

        [ComVisible(true)]
        virtual public Boolean GenerateEXOLAttributes
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.DoEXOLAttrs;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.DoEXOLAttrs=value;
            }
        }

        #region Property wrappers
        //
        // Calculation Margins
        //
        [ComVisible(true)]
        virtual public Int16 PartitionSizeMarginPercent
        {
            // The margins are stored as given, with no range checks; the constructor supplies the
            // defaults.
            get
            {
                return this.szPartPCent;
            }

            set
            {
                this.szPartPCent=value;
            }
        }

        [ComVisible(true)]
        virtual public Int32 PartitionSizeMarginAbsolute
        {
            get
            {
                return this.szPartAbs;
            }

            set
            {
                this.szPartAbs=value;
            }
        }

        [ComVisible(true)]
        virtual public Int16 FileSizeMarginPercent
        {
            get
            {
                return this.szFilePCent;
            }

            set
            {
                this.szFilePCent=value;
            }
        }

        [ComVisible(true)]
        virtual public Int32 FileSizeMarginAbsolute
        {
            get
            {
                return this.szFileAbs;
            }

            set
            {
                this.szFileAbs=value;
            }
        }

        [ComVisible(true)]
        virtual public Int16 AttributeMarginPercent
        {
            get
            {
                return this.szAttrPCent;
            }

            set
            {
                this.szAttrPCent=value;
            }
        }

        [ComVisible(true)]
        virtual public Int32 AttributeMarginAbsolute
        {
            get
            {
                return this.szAttrAbs;
            }

            set
            {
                this.szAttrAbs=value;
            }
        }

        [ComVisible(true)]
        virtual public Byte PartitionNumber
        {
            get
            {
                // PartNo starts at -1, which reads here as 255 until a number is set.
                return (Byte)this.PartNo;
            }

            set
            {
                this.PartNo=(Int16)value;
            }
        }

        [ComVisible(true)]
        virtual public Byte SemanticType
        {
            get
            {
                // Same cast as PartitionNumber: an unset -1 reads as 255.
                return (Byte)this.SemType;
            }

            set
            {
                this.SemType=(Int16)value;
            }
        }

        private String name;

        [ComVisible(true)]
        virtual public String Name
        {
            get
            {
                return name;
            }

            set
            {
                name=value;
            }
        }

        private Byte[] extrah;

        [ComVisible(true)]
        virtual public Byte[] ExtraHeader
        {
            get
            {
                return extrah;
            }

            set
            {
                extrah=value;
            }
        }

        private AlleNix.IREPSErrorCallback perr;
        [ComVisible(true)]
        virtual public AlleNix.IREPSErrorCallback ErrorCallback
        {
            get
            {
                return perr;
            }
            set
            {
                perr=value;
                // perr keeps exactly what the caller set, null included, for the getter, while
                // pErrorCB gets the shared dummy instead of null so internal code can call it
                // unchecked.
                pErrorCB=value ?? AlleNix.ErrorDummy.Me();
            }
        }

        private AlleNix.IREPSProgressCallback pprg;
        [ComVisible(true)]
        virtual public AlleNix.IREPSProgressCallback ProgressCallback
        {
            get
            {
                return pprg;
            }
            set
            {
                pprg=value;
                // Same split as ErrorCallback, with ProgressDummy.
                pProgressCB=value ?? AlleNix.ProgressDummy.Me();
            }
        }
        #endregion

        #region Internal structures

        internal Boolean AllIsOK;
        /// <summary>
        /// Set by every attribute add.
        /// </summary>
        internal Boolean PartIsOK;
        internal AlleNix.IREPSErrorCallback pErrorCB;
        internal AlleNix.IREPSProgressCallback pProgressCB;
        internal Int16 PartNo;
        internal Int16 SemType;
        internal UInt16 ASMAppCode;
        /// <summary>
        /// Each entry is a __FileImage pointer held as a 32-bit integer; ExtractFileName numbers
        /// the files by their queue order.
        /// </summary>
        internal Queue<Int32> Files;
        // attrno -> filenumber -> attrvalue
        internal Dictionary<Int16, Internal.FileAttribute> fileattrs;
        // attrno -> attrvalue
        internal Internal.Attributes attrs;
        internal Int32 NextFileNo;
        internal Boolean DoFileName;
        internal Boolean DoEXOLAttrs;
        internal Int16 szPartPCent;
        internal Int32 szPartAbs;
        internal Int16 szFilePCent;
        internal Int32 szFileAbs;
        internal Int16 szAttrPCent;
        internal Int32 szAttrAbs;

        /// <summary>
        /// Live builder count: raised in the constructor and lowered on disposal, where reaching 0
        /// runs ClassDestructor.
        /// </summary>
        private static Int32 cnt = 0;

        #endregion

        internal static Boolean AttrListRead = false;
        internal static Boolean AttrInvalid = false;
        static RIFSBuilder() { AttrListRead=false; cnt=0; AttrInvalid=false; AttrListRead=false; }

        public RIFSBuilder()
        {
            AllIsOK=true;
            PartIsOK=false;
            Interlocked.Increment(ref RIFSBuilder.cnt);
            PartNo=0;
            SemType=0;
            ASMAppCode=0;
            Name=null;
            pErrorCB=new AlleNix.ErrorDummy();
            pProgressCB=new AlleNix.ProgressDummy();
            Files=new Queue<Int32>();
            fileattrs=new Dictionary<Int16, Internal.FileAttribute>();
            attrs=new Internal.Attributes();
            NextFileNo=0;
            DoEXOLAttrs=true;
            DoFileName=true;
            // Percent margins default to 10, absolute margins to 10000 for the partition and 256
            // for files and attributes.
            szPartPCent=10;
            szPartAbs=10000;
            szFilePCent=10;
            szFileAbs=256;
            szAttrPCent=10;
            szAttrAbs=256;
            // These -1 values override the zeros set above, marking semantic type and partition
            // number as unset.
            SemType=-1;
            PartNo=-1;
        }

        /// <summary>
        /// The EXOline attributes a file lacks: type (the name's extension), Ln, run flags and
        /// mirror Ln 0, signature (the name without extension).
        /// </summary>
        internal unsafe void CheckAutoAttrs(Internal.__FileImage* pFI)
        {
            // A name reference of 0 gives an empty name, so type and signature become empty
            // strings; a name part prog.bin gives type bin and signature prog.
            String fn = pFI->name!=0 ? new String(Module1.EXOlibGetFilePart(pFI->name)) : "";
            AddIfNotPresentFileAttribute(AttrEXOLType, pFI->fileno, System.IO.Path.GetExtension(fn).TrimStart('.'));
            AddIfNotPresentFileAttribute(AttrEXOLLn, pFI->fileno, 0);
            AddIfNotPresentFileAttribute(AttrEXOLRunFlags, pFI->fileno, 0);
            AddIfNotPresentFileAttribute(AttrEXOLSignature, pFI->fileno, System.IO.Path.GetFileNameWithoutExtension(fn));
            AddIfNotPresentFileAttribute(AttrEXOLMirrorLn, pFI->fileno, 0);
        }

        internal void AddIfNotPresentFileAttribute(Int16 AttrNo, Int32 FileNo, [In] Object value, [In, MarshalAs(UnmanagedType.U1),Optional,DefaultParameterValue(false)] Boolean SortOnValue)
        {
            // For an unknown attribute number the first test adds the value and the second then
            // finds the file and skips; otherwise the second adds only when this file lacks the
            // attribute. An existing value is never overwritten.
            if(!this.fileattrs.ContainsKey(AttrNo))
                this.AddFileAttribute(AttrNo, FileNo, value, SortOnValue);
            if(!this.fileattrs[AttrNo].ContainsKey(FileNo))
                this.AddFileAttribute(AttrNo, FileNo, value, SortOnValue);
        }

        internal unsafe void ExtractFileName()
        {
            // Files are numbered 0, 1, 2 and on by queue position, not by the image's own fileno.
            Int32 fileno = 0;
            foreach(Int32 file in Files)
            {
                Internal.__FileImage* pFI = (Internal.__FileImage*)file;
                Internal.FileAttribute names = null;
                Object existing = null;
                fileattrs.TryGetValue(AttrFileName, out names);
                // A name already set for this number, by the caller or a previous run, is kept.
                if(names==null || !names.TryGetValue(fileno, out existing))
                {
                    // The file image's name reference; 0 means the file has none and only a
                    // warning is issued.
                    UInt32 pfn = pFI->name;
                    // Names are added with SortOnValue true, which only matters when this creates
                    // the AttrFileName container.
                    if(pfn!=0)
                        this.AddFileAttribute(AttrFileName, fileno, new String(Module1.EXOlibGetFilePart(pfn)), true);
                    else
                        pErrorCB.REPSErrorMessage("Warning: No filename for a file");
                }
                fileno++;
            }
        }

        internal static void AttrListStub()
        {
            // ReadAttrList is called only while AttrListRead is false; the flag is static and
            // shared by all builders.
            if(!AttrListRead)
                ReadAttrList();
        }

        #region IDisposable Members

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if(disposing)
            {
                // dispose managed resources
                FreeAll();

                // Both disposal paths call FreeAll and lower the count.
                if(Interlocked.Decrement(ref RIFSBuilder.cnt)==0)
                    RIFSBuilder.ClassDestructor();
            }
            else
                DisposeInternal();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void DisposeInternal()
        {
            //
            // free freestore
            //
            FreeAll();

            if(Interlocked.Decrement(ref RIFSBuilder.cnt)==0)
                RIFSBuilder.ClassDestructor();
        }

        #endregion
    }
}
