/*
 * Drives one upgrade through an AlleNix.REPSLoader: setting UpgradeFile translates the path and
 * reads the image file into a new loader at once, and Load, preloading when no image is held,
 * sends it to the controller at PLA/ELA. Load copies address, port and progress callback into the
 * loader just before sending and swaps in an error trap, because REPSLoader.Load returns nothing
 * and signals failure only through its error callback. The Int16 overloads give -1 for success and
 * 0 for failure.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Resources;

namespace GaltaRa
{
    [Guid("39661A4F-F320-4E6C-89C2-97544CB09184")]
    [ComVisible(true)]
    [ProgId("GaltaRa")]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class Upgrade : IGaltaRa, IDisposable
    {
        internal Byte bPLA;
        internal Byte bELA;
        internal Byte bPartNo;
        internal Int16 Model;
        internal Int16 ASMModel;
        internal Int32 iEXOrealModel;
        internal Byte HWvariant;
        internal AlleNix.REPSLoader InternalImage;
        internal String sUpgradeFile;
        internal String sModel;
        internal Boolean bBoostSerialLoad;
        internal IntPtr iEXOlinePort;
        internal unsafe CECcrtb *crtb;
        internal AlleNix.IREPSErrorCallback pErrorCB;
        internal AlleNix.IREPSProgressCallback pProgressCB;

        public Int16 PreloadImageFromFile(int InFlags)
        {
            Int32 outp = -1;

            if(!PreloadImageFromFile((uint)InFlags))
                outp=~outp; // -1 -> 0

            return (Int16)outp;
        }

        public Int16 Load(Int32 InFlags)
        {
            Int32 outp = -1;

            if(!Load((uint)InFlags))
                outp=~outp; // -1 -> 0

            return (Int16)outp;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        [ComVisible(true)]
        public Boolean Load(uint InFlags)
        {
            // With PLA or ELA 0 nothing is read or sent.
            if(bPLA!=0 && bELA!=0)
            {
                // An image already held, even one whose file could not be read, is used as is;
                // only a null InternalImage triggers the preload.
                if(InternalImage==null)
                {
                    if(!PreloadImageFromFile(InFlags))
                        return false;
                }
            }
            else
            {
                pErrorCB.REPSErrorMessage("Obligatory properties not filled in.");
                return false;
            }

            if(InternalImage!=null)
            {
                InternalImage.ProgressCallback=pProgressCB;
                // The image loads to the address set now, also when it was read before PLA and ELA.
                InternalImage.PLA=bPLA;
                InternalImage.ELA=bELA;
                InternalImage.EXOlinePort=iEXOlinePort;

                // Success is judged by whether any error reached this trap, made from pErrorCB;
                // its Trap flag after Load gives the result.
                ErrTrap trap = new ErrTrap(pErrorCB);
                InternalImage.ErrorCallback=trap;

                InternalImage.Load();

                // Puts the loader back on its dummy callback, so later calls on Image report
                // nothing until a callback is set; the progress callback stays attached.
                InternalImage.ErrorCallback=null;

                return !trap.Trap;
            }

            // Reached only when the preload succeeded yet left InternalImage null.
            return false;
        }

        public Int16 Commit(Int32 InFlags)
        {
            Int32 outp = -1;

            if(!Commit((uint)InFlags))
                outp=~outp; // -1 -> 0

            return (Int16)outp;
        }

        #region Properties

        // Properties: Simple keys
        [ComVisible(true)]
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

        [ComVisible(true)]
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

        [ComVisible(true)]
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

        [ComVisible(true)]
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
#endregion

        [ComVisible(true)]
        virtual public AlleNix.REPSLoader Image
	{
            get
            {
                return InternalImage;
            }
	}

        #region Load/Download/Upload/ImageActions (LDUIA)

        /// <summary>
        /// Forwards to the loader, whose flag only matters while its Load runs.
        /// </summary>
        public virtual void CancelLoad()
        {
            if(Image!=null)
                Image.CancelLoad();
        }

        public virtual Boolean BoostSerialLoad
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

                // Later images get the value through InternalUpgradeFileLoad.
                if(Image!=null)
                {
                    Image.BoostSerialLoad=value;
                }
            }
	}

        [ComVisible(true)]
        virtual public String ModelName
        {
            get
            {
                // Reports and then throws MissingMemberException when no image is held or ModelOf
                // gives an empty string; sModel keeps the last model read.
                if(Image==null)
                {
                    // Generally should not be done. A crude warning remains.
                    pErrorCB.REPSErrorMessage("You must preload the image to get its version.");
                    throw new MissingMemberException();
                }
                else
                {
                    sModel=ModelOf(Image);
                    if(String.IsNullOrEmpty(sModel))
                    {
                        pErrorCB.REPSErrorMessage("Error reading the model.");
                        throw new MissingMemberException();
                    }
                    else
                    {
                        return sModel;
                    }
                }
            }
        }

        [ComVisible(true)]
        virtual public String UpgradeFile
	{
            get
            {
                return sUpgradeFile;
            }
            set
            {
                UInt32 Err = 0;
                value = SOLVEREN.DefaultCx.TransVirtPath(value, 0, ref Err);
                // InternalImage is replaced even when reading fails; the new loader then has no
                // image, and Load reports "No image to load." and returns false.
                InternalImage=InternalUpgradeFileLoad(value);
                sUpgradeFile=value;
            }
	}
        #endregion

        /// <summary>
        /// Callbacks and boost are set before reading, so errors and progress while reading reach
        /// the caller. PLA, ELA and the port are copied at this moment; Load copies them again.
        /// </summary>
        internal AlleNix.REPSLoader InternalUpgradeFileLoad(String s)
        {
            AlleNix.REPSLoader REPS;
            REPS = new AlleNix.REPSLoader();

            REPS.ErrorCallback=pErrorCB;
            REPS.ProgressCallback=pProgressCB;
            REPS.BoostSerialLoad=bBoostSerialLoad;

            REPS.InitializeFromFile(s);

            REPS.PLA=bPLA;
            REPS.ELA=bELA;
            REPS.EXOlinePort=iEXOlinePort;

            // A loader is returned even when the file could not be read; its ImageSize is then 0.
            return REPS;
        }

        /// <summary>
        /// Returns a reference from the overload taking Image, after the same address and image
        /// checks as Load; a failed check is reported and then MissingMemberException is thrown.
        /// </summary>
        internal ref Byte ImageVerHelper()
        {
            if(bPLA!=0 && bELA!=0)
            {
                if(Image==null)
                {
                    // Generally should not be done. A crude warning remains.
                    pErrorCB.REPSErrorMessage("You must preload the image to get its version.");
                    throw new MissingMemberException();
                }
                else
                {
                    return ref ImageVerHelper(Image);
                }
            }
            else
            {
                pErrorCB.REPSErrorMessage("Obligatory properties not filled in.");
                throw new MissingMemberException();
            }
        }

#region IDisposable Members

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Explicit disposal runs DisposeInternal; the finalizer path, disposing false, runs
            // FinalizeInternal.
            if(disposing)
            {
                DisposeInternal();
            }
            else
                FinalizeInternal();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

#endregion
    }
}
