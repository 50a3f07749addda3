using System;
using System.Runtime.InteropServices;
using System.Text;
using AlleNix;
using SOLVEREN;

namespace DalmeTia
{
    public partial class FileLoader
    {
        /// <summary>
        /// After C_FileAttrHeader: read a block of a file's bytes (part, file, offset; the reply is
        /// the file's size and the bytes).
        /// </summary>
        private const byte C_ReadFileData = 1;
        private const int BlockSize = 128;

        public unsafe FileLoader()
        {
            pErrorCB=ErrorDummy.Me();
            pProgressCB=ProgressDummy.Me();
            bPLA=0;
            bELA=0;
            bPartNo=0;
            iEXOlinePort=IntPtr.Zero;
            CancelNow=false;
            crtb=Module1.EXOcomAllocateCrtb(168u);
        }

        ~FileLoader()
        {
            Dispose(false);
        }

        /// <summary>
        /// REPSLoader's rule: a null value is stored as the dummy, and the getter maps the dummy back to null.
        /// </summary>
        public virtual IREPSErrorCallback ErrorCallback
        {
            get
            {
                return Object.ReferenceEquals(pErrorCB,ErrorDummy.Me()) ? null : pErrorCB;
            }
            set
            {
                pErrorCB=value ?? ErrorDummy.Me();
            }
        }

        public virtual IREPSProgressCallback ProgressCallback
        {
            get
            {
                return Object.ReferenceEquals(pProgressCB,ProgressDummy.Me()) ? null : pProgressCB;
            }
            set
            {
                pProgressCB=value ?? ProgressDummy.Me();
            }
        }

        /// <summary>
        /// Sends one message to the controller through the comm block and waits for the reply.
        /// </summary>
        private unsafe bool Request(byte[] req, byte[] reply, out ushort len, out ushort ce, out ushort me)
        {
            ushort l=(ushort)reply.Length, c=0, m=0;
            int ok;
            fixed(byte* q=req)
                Module1.SetCrtbInfo(crtb,q,(ushort)req.Length,(ushort)(bPLA<<8|bELA),0x80000000u,null);
            Module1.SetCrtbFlags(crtb,(uint)(long)iEXOlinePort);
            Module1.CloneCrtb(crtb);
            while(Module1.ReleaseCrtb(crtb)==0)
                Module1.EXOlibIdleMsgQueue();
            fixed(byte* r=reply)
                ok=Module1.QueryCrtbInfo(crtb,r,&l,&c,&m);
            len=l;
            ce=c;
            me=m;
            return ok!=0;
        }

        /// <summary>
        /// Names compare without case. Any failure gives uint.MaxValue and reports nothing.
        /// </summary>
        public virtual uint GetFileNumber(string FileName)
        {
            byte[] name=Encoding.UTF8.GetBytes(FileName);
            byte[] req=new byte[2+name.Length], reply=new byte[4];
            req[0]=EXOcom.C_ActFileNo;
            req[1]=bPartNo;
            name.CopyTo(req,2);
            if(!Request(req,reply,out ushort len,out ushort ce,out ushort me) || len<4)
                return uint.MaxValue;
            return BitConverter.ToUInt32(reply,0);
        }

        /// <summary>
        /// Copies file FileNo of the partition to FileName (a path in Windows form), block by
        /// block; true when the whole file was written. Progress goes from 0 to 1; a failure is
        /// reported through the error callback.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool MoveFromController(string FileName, uint FileNo)
        {
            CancelNow=false;
            byte[] req=new byte[11], reply=new byte[4+BlockSize], block=new byte[BlockSize];
            req[0]=EXOcom.C_FileAttrHeader;
            req[1]=C_ReadFileData;
            req[2]=bPartNo;
            BitConverter.GetBytes(FileNo).CopyTo(req,3);
            EXOfile file=null;
            uint size=0, pos=0, of=0;
            int n;
            try
            {
                do
                {
                    if(CancelNow)
                        return false;
                    BitConverter.GetBytes(pos).CopyTo(req,7);
                    if(!Request(req,reply,out ushort len,out ushort ce,out ushort me) || len<4)
                    {
                        pErrorCB.REPSErrorMessage("File "+FileNo+": "+EXOcom.GetErrText(ce,me));
                        return false;
                    }
                    size=BitConverter.ToUInt32(reply,0);
                    n=len-4;
                    Array.Copy(reply,4,block,0,n);
                    if(file==null && (file=EXOfile.OpenWrite(new FilePath(FileName).MakeOSPath(),EXOfile.NoBackup,ref of,""))==null
                        || !file.WriteBuffer(block,(uint)n,0u,ref of))
                    {
                        pErrorCB.REPSErrorMessage("Can't write "+FileName+".");
                        return false;
                    }
                    pos+=(uint)n;
                    pProgressCB.REPSProgress(size==0 ? 1.0 : (double)pos/size);
                }
                while(n>0 && pos<size);
                if(pos!=size)
                    pErrorCB.REPSErrorMessage("File "+FileNo+" ended early.");
                return pos==size;
            }
            finally
            {
                if(file!=null)
                    file.Close();
            }
        }

        private void DisposeInternal()
        {
            DtorInternal();
        }

        /// <summary>
        /// Frees the comm block.
        /// </summary>
        private unsafe void DtorInternal()
        {
            if(crtb!=null)
            {
                Module1.EXOcomDeallocCrtb(crtb,168u);
                crtb=null;
            }
        }
    }
}
