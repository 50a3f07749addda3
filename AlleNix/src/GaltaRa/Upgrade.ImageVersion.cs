using System;
using System.Runtime.InteropServices;
using System.Text;

namespace GaltaRa
{
    /// <summary>
    /// An upgrade file is an image file (RenriRix/RIFSBuilder.Image.cs) whose extra header holds its
    /// version: bytes 0-3 major, minor, branch, revision; 4-7 EXOreal model (Int32, little-endian);
    /// 8 hardware variant; 9-12 compatibility flags (Int32, little-endian); from 13 the model name
    /// (ASCII, up to a 0 byte or the end).
    /// </summary>
    public partial class Upgrade
    {
        public unsafe Upgrade()
        {
            pErrorCB=AlleNix.ErrorDummy.Me();
            pProgressCB=AlleNix.ProgressDummy.Me();
            bBoostSerialLoad=true;
            crtb=Module1.EXOcomAllocateCrtb(168u);
        }

        ~Upgrade()
        {
            Dispose(false);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean PreloadImageFromFile(uint InFlags)
        {
            InternalImage=InternalUpgradeFileLoad(sUpgradeFile);
            if(InternalImage.image==null)
                InternalImage=null;
            return InternalImage!=null;
        }

        /// <summary>
        /// Tells the controller to take the upgrade loaded into partition PartitionNumber:
        /// verify, start, check.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean Commit(uint InFlags)
        {
            if(bPLA==0 || bELA==0)
            {
                pErrorCB.REPSErrorMessage("Obligatory properties not filled in.");
                return false;
            }
            foreach(Byte sub in new Byte[] { SOLVEREN.EXOcom.C_UpgrVerify, SOLVEREN.EXOcom.C_UpgrStart, SOLVEREN.EXOcom.C_UpgrCheck })
                if(!AlleNix.REPSLoader.SendMsg(crtb, bPLA, bELA, iEXOlinePort, new Byte[] { SOLVEREN.EXOcom.C_PartAttrHeader, sub, bPartNo }, pErrorCB))
                    return false;
            return true;
        }

        [ComVisible(true)]
        public virtual AlleNix.IREPSErrorCallback ErrorCallback
        {
            get
            {
                return Object.ReferenceEquals(pErrorCB, AlleNix.ErrorDummy.Me()) ? null : pErrorCB;
            }
            set
            {
                pErrorCB=value ?? AlleNix.ErrorDummy.Me();
            }
        }

        [ComVisible(true)]
        public virtual AlleNix.IREPSProgressCallback ProgressCallback
        {
            get
            {
                return Object.ReferenceEquals(pProgressCB, AlleNix.ProgressDummy.Me()) ? null : pProgressCB;
            }
            set
            {
                pProgressCB=value ?? AlleNix.ProgressDummy.Me();
            }
        }

        /// <summary>
        /// Reads the version header of img (format above) and fills the model fields; gives its
        /// first byte. A missing header is reported and throws MissingMemberException.
        /// </summary>
        internal ref Byte ImageVerHelper(AlleNix.REPSLoader img)
        {
            Byte[] h = img.ExtraHeader;
            if(h==null || h.Length<13)
            {
                pErrorCB.REPSErrorMessage("The image holds no version.");
                throw new MissingMemberException();
            }
            iEXOrealModel=BitConverter.ToInt32(h, 4);
            HWvariant=h[8];
            sModel=ModelOf(img);
            return ref h[0];
        }

        /// <summary>
        /// The model name in img's version header, or null when it holds none.
        /// </summary>
        internal static String ModelOf(AlleNix.REPSLoader img)
        {
            Byte[] h = img.ExtraHeader;
            return h==null || h.Length<13 ? null : Encoding.ASCII.GetString(h, 13, h.Length-13).Split('\0')[0];
        }

        private unsafe Int32 VerPart(Int32 offset, Boolean int32)
        {
            fixed(Byte* p = &ImageVerHelper())
                return int32 ? *(Int32*)(p+offset) : p[offset];
        }

        [ComVisible(true)]
        public virtual Int16 ImageVerMajor { get { return (Int16)VerPart(0, false); } }

        [ComVisible(true)]
        public virtual Int16 ImageVerMinor { get { return (Int16)VerPart(1, false); } }

        [ComVisible(true)]
        public virtual Int16 ImageVerBranch { get { return (Int16)VerPart(2, false); } }

        [ComVisible(true)]
        public virtual Int16 ImageVerRevision { get { return (Int16)VerPart(3, false); } }

        /// <summary>
        /// "Major.Minor-Branch-Revision", e.g. "4.2-1-3".
        /// </summary>
        [ComVisible(true)]
        public virtual String ImageVer
        {
            get
            {
                return ImageVerMajor+"."+ImageVerMinor+"-"+ImageVerBranch+"-"+ImageVerRevision;
            }
        }

        [ComVisible(true)]
        public virtual Int32 EXOrealModel { get { ImageVerHelper(); return iEXOrealModel; } }

        [ComVisible(true)]
        public virtual Int32 HardwareVariant { get { ImageVerHelper(); return HWvariant; } }

        [ComVisible(true)]
        public virtual Int32 CompatibilityFlags { get { return VerPart(9, true); } }

        private void DisposeInternal()
        {
            FinalizeInternal();
            if(InternalImage!=null)
                InternalImage.Dispose();
        }

        private unsafe void FinalizeInternal()
        {
            if(crtb!=null)
                Module1.EXOcomDeallocCrtb(crtb, 168u);
            crtb=null;
        }
    }
}
