/*
 * Stores a controller address (PLA and ELA), partition number and line port as COM-visible
 * properties, with a cancel flag that CancelMove raises. Explicit disposal runs DisposeInternal
 * and the finalizer path, disposing false, runs DtorInternal.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace DalmeTia
{
    [ComVisible(true)]
    [ProgId("DalmeTia.FileLoader")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("6D88C552-4ECD-47B0-BEBB-CE7F680EC889")]
    public partial class FileLoader : IFileLoader, IDisposable
    {
        internal byte bPLA;
        internal byte bELA;
        internal byte bPartNo;
        internal IntPtr iEXOlinePort;
        /// <summary>
        /// Raw pointer to a CECcrtb comm block, the type REPSLoader uses for its messages; the
        /// garbage collector does not track it.
        /// </summary>
        internal unsafe CECcrtb *crtb;
        /// <summary>
        /// Raised by CancelMove.
        /// </summary>
        internal Boolean CancelNow;
        internal AlleNix.IREPSErrorCallback pErrorCB;
        internal AlleNix.IREPSProgressCallback pProgressCB;

        #region Properties

        public virtual Byte PartitionNumber
	{
            get
            {
                return bPartNo;
            }
            set
            {
                bPartNo=value;
            }
	}

        public virtual Byte PLA
	{
            get
            {
                return bPLA;
            }
            set
            {
                bPLA=value;
            }
	}

        public virtual Byte ELA
	{
            get
            {
                return bELA;
            }
            set
            {
                bELA=value;
            }
	}

        public virtual IntPtr EXOlinePort
	{
            get
            {
                return iEXOlinePort;
            }
            set
            {
                iEXOlinePort=value;
            }
	}

        public virtual void CancelMove()
        {
            CancelNow=true;
        }
        #endregion

#region IDisposable Members

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if(disposing)
            {
                DisposeInternal();
            }
            else
                DtorInternal();
        }

        /// <summary>
        /// GC.SuppressFinalize keeps the finalizer from running for this object once it is
        /// disposed.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

#endregion
    }
}
