using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace AlleNix
{
    /// <summary>
    /// Holds one partition image with its metadata. The callbacks are never null inside the class:
    /// a null value is replaced by a shared dummy, so internal code can call them without checks.
    /// </summary>
    [ProgId("AlleNix.REPSLoader")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("F6C22CCC-316B-497d-91A4-526C8ED1F381")]
    public class REPSLoader : IREPSLoader, IDisposable
    {
        private byte[] extraHeader;
        internal byte i8PartNo;
        internal byte i8SyntType;
        internal byte i8SemType;
        internal string nam;
        internal uint cdate;
        internal byte i8PLA;
        internal byte i8ELA;
        internal IntPtr ELPort;
        internal uint szResw;
        internal bool CancelNow;
        internal bool bBoostSerialLoad;
        internal byte[] image;

        // Will parse incoming monolithic image.
        public virtual void InitializeFromBLOB(byte[] blob)
        {
            // A null blob is reported through the error callback and changes nothing, so the image
            // and the reserved size keep their previous values.
            if(blob==null)
            {
                pErrorCB.REPSErrorMessage("Memory image is NULL.");
                return;
            }

            // The loader keeps its own copy, so later changes to the caller's array do not reach
            // the stored image.
            image = (byte[])blob.Clone();

            // The reserved size only grows; it is never shrunk to fit a smaller blob. When it
            // grows it gets a tenth extra plus one, then it is always rounded up to 4 KiB. For a
            // 50,000-byte blob with a reserved size of 0: 50,000 + 5,000 + 1 = 55,001, which
            // rounds up to 57,344.
            if(szResw<(uint)blob.GetLength(0))
                szResw=(uint)blob.GetLength(0)+(uint)blob.GetLength(0)/10+1;
            // and round to 4k
            szResw=szResw+0xFFF & 0xFFFFF000;
        }

        // Metadata

        public virtual byte PartitionNumber
        {
            get
            {
                return i8PartNo;
            }
            set
            {
                i8PartNo=value;
            }
        }

        public virtual byte SyntacticType
        {
            get
            {
                return i8SyntType;
            }
            set
            {
                i8SyntType=value;
            }
        }

        public virtual byte SemanticType
        {
            get
            {
                return i8SemType;
            }
            set
            {
                i8SemType=value;
            }
        }

        public virtual string Name
        {
            get
            {
                return nam;
            }
            set
            {
                nam=value;
            }
        }

        /// <summary>
        /// The date is held as the uint produced by EXOtime and converted back on every read.
        /// </summary>
        public virtual System.DateTime CreatedDate
        {
            get
            {
                SOLVEREN.EXOtime e = new SOLVEREN.EXOtime(cdate);
                System.DateTime dt=(System.DateTime)e;
                return dt;
            }
            set
            {
                SOLVEREN.EXOtime e = new SOLVEREN.EXOtime(value);
                cdate=e.GetTidSA();
            }
        }

        /// <summary>
        /// The getter and setter use unchecked casts, so a stored value above int.MaxValue reads
        /// back negative, and a negative value sets a large size.
        /// </summary>
        public virtual int ReservedSize
        {
            get
            {
                return (int)szResw;
            }
            set
            {
                szResw=(uint)value;
            }
        }

        public virtual byte PLA
        {
            get
            {
                return i8PLA;
            }
            set
            {
                i8PLA=value;
            }
        }

        public virtual byte ELA
        {
            get
            {
                return i8ELA;
            }
            set
            {
                i8ELA=value;
            }
        }

        public virtual IntPtr EXOlinePort
        {
            get
            {
                return ELPort;
            }
            set
            {
                ELPort=value;
            }
        }

        internal IREPSErrorCallback pErrorCB;
        /// <summary>
        /// A null value is stored as the dummy, and the getter maps the dummy back to null, so
        /// setting null and reading it back returns null.
        /// </summary>
        public virtual IREPSErrorCallback ErrorCallback
        {
            get
            {
                if(Object.ReferenceEquals(pErrorCB,ErrorDummy.Me()))
                    return null;
                else
                    return pErrorCB;
            }
            set
            {
                if(value==null)
                    pErrorCB=ErrorDummy.Me();
                else
                    pErrorCB=value;
            }
        }

        internal IREPSProgressCallback pProgressCB;
        /// <summary>
        /// The progress callback uses the same null-to-dummy rule as ErrorCallback.
        /// </summary>
        public virtual IREPSProgressCallback ProgressCallback
        {
            get
            {
                if(Object.ReferenceEquals(pProgressCB,ProgressDummy.Me()))
                    return null;
                else
                    return pProgressCB;
            }
            set
            {
                if(value==null)
                    pProgressCB=ProgressDummy.Me();
                else
                    pProgressCB=value;
            }
        }

        /// <summary>
        /// With no image the size is 0. The size cannot be set, because it always follows the image
        /// length.
        /// </summary>
        public virtual int ImageSize
        {
            get
            {
                if(image!=null)
                    return image.GetLength(0);
                else
                    return 0;
            }
            set
            {
                // the size is taken from the image
                throw new System.NotSupportedException();
            }
        }

        public virtual byte[] ExtraHeader
        {
            get
            {
                return extraHeader;
            }
            set
            {
                extraHeader=value;
            }
        }

        /// <summary>
        /// This only raises the flag and does not stop any work by itself.
        /// </summary>
        public virtual void CancelLoad()
        {
            CancelNow=true;
        }

        /// <summary>
        /// U1 marshals the bool as one byte across COM. It defaults to true in the constructor.
        /// </summary>
        public virtual bool BoostSerialLoad
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return bBoostSerialLoad;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                bBoostSerialLoad=value;
            }
        }

        /// <summary>
        /// szResw is left at 0, so the first InitializeFromBLOB sizes it from the blob. The
        /// syntactic type starts at 1, boost starts on, and the created date is the current UTC
        /// time.
        /// </summary>
        public REPSLoader()
        {
            i8PartNo=0;
            i8SyntType=1;
            i8SemType=0;
            nam=null;
            i8PLA=0;
            i8ELA=0;
            ELPort=IntPtr.Zero;
            CancelNow=false;
            bBoostSerialLoad=true;
            image=null;
            pErrorCB=ErrorDummy.Me();
            pProgressCB=ProgressDummy.Me();
            cdate=Module1.EXOTIMENOWUTC();
        }

        #region IDisposable Members

        /// <summary>
        /// The class holds nothing that needs freeing here.
        /// </summary>
        private void DisposeInternal()
        {
            // freeing not needed
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if(disposing)
                DisposeInternal();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

    }
}
