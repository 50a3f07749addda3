/*
 * Sends a stored partition image to a controller. InitializeFromFile splits a file into key=value
 * header lines, which fill the metadata fields, and the bytes after an Image= line, which go to
 * InitializeFromBLOB; that call keeps a copy and grows the reserved size to fit. The properties
 * read or override the same fields. Load walks the image body line by line, sending a partition
 * header, attribute settings and file data blocks through SendMsg or SetAttr, and stops at the
 * first failure, which it reports through pErrorCB.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace AlleNix
{
    [ProgId("AlleNix.REPSLoader")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("F6C22CCC-316B-497d-91A4-526C8ED1F381")]
    public class REPSLoader : IREPSLoader, IDisposable
    {
        /// <summary>
        /// Bytes appended after the name in the partition header message; InitializeFromFile fills
        /// it from hex text, or sets null when that text is empty.
        /// </summary>
        private byte[] extraHeader;
        internal byte i8PartNo;
        internal byte i8SyntType;
        internal byte i8SemType;
        internal string nam;
        internal uint cdate;
        internal byte i8PLA;
        internal byte i8ELA;
        internal IntPtr ELPort;
        /// <summary>
        /// Reserved partition size in bytes; InitializeFromBLOB raises it to fit the image and
        /// rounds it up to a multiple of 4096.
        /// </summary>
        internal uint szResw;
        /// <summary>
        /// Set by CancelLoad and cleared when Load starts, so a cancel before Load is lost; Load
        /// checks it before each file block.
        /// </summary>
        internal bool CancelNow;
        internal bool bBoostSerialLoad;
        /// <summary>
        /// Image body: lines of P and A attribute settings and file headers, each file header
        /// followed directly by that many raw bytes and one separator byte.
        /// </summary>
        internal byte[] image;

        // Will parse incoming monolithic image.
        public virtual void InitializeFromBLOB(byte[] blob)
        {
            if(blob==null)
            {
                pErrorCB.REPSErrorMessage("Memory image is NULL.");
                return;
            }

            image = (byte[])blob.Clone();

            // Only a reserved size below the image length is replaced, by length plus a tenth plus
            // one, and the rounding after it runs either way: a 10000-byte image with szResw 0
            // gives 11001, rounded to 12288; szResw 5000 with a 3000-byte image becomes 8192.
            if(szResw<(uint)blob.GetLength(0))
                szResw=(uint)blob.GetLength(0)+(uint)blob.GetLength(0)/10+1;
            // and round to 4k
            szResw=szResw+0xFFF & 0xFFFFF000;
        }

        /// <summary>
        /// Reads an image file as RIFSBuilder.StoreImageFile writes it (format: RenriRix/RIFSBuilder.Image.cs):
        /// the metadata, then the image through InitializeFromBLOB.
        /// </summary>
        public virtual void InitializeFromFile(string FileName)
        {
            byte[] b;
            try
            {
                b=System.IO.File.ReadAllBytes(FileName);
            }
            catch(Exception e)
            {
                pErrorCB.REPSErrorMessage("Cannot read "+FileName+": "+e.Message);
                return;
            }
            int pos = 0;
            System.Collections.Generic.Dictionary<string, string> head = new System.Collections.Generic.Dictionary<string, string>();
            string line;
            // Each line is split at its first '=' and a repeated key keeps its last value; the
            // RIFS line and lines with no '=' after the first character are skipped. The loop
            // stops at the Image= line with pos on the first image byte.
            while((line=ReadLine(b, ref pos))!=null && !line.StartsWith("Image="))
                if(line.IndexOf('=')>0)
                    head[line.Substring(0, line.IndexOf('='))]=line.Substring(line.IndexOf('=')+1);
            try
            {
                // A file not starting with RIFS and a newline, no Image= line, a missing header
                // key or a bad number all end in the catch below; fields parsed before the failure
                // keep their new values.
                if(!System.Text.Encoding.UTF8.GetString(b, 0, Math.Min(5, b.Length)).Equals("RIFS\n") || line==null)
                    throw new FormatException();
                // N in Image=N is the byte count; fewer than N bytes left in the file makes
                // Array.Copy throw.
                byte[] img = new byte[int.Parse(line.Substring(6))];
                Array.Copy(b, pos, img, 0, img.Length);
                i8PartNo=byte.Parse(head["PartitionNumber"]);
                i8SyntType=byte.Parse(head["SyntacticType"]);
                i8SemType=byte.Parse(head["SemanticType"]);
                nam=head["Name"];
                cdate=uint.Parse(head["CreatedDate"]);
                szResw=uint.Parse(head["ReservedSize"]);
                string x = head["ExtraHeader"];
                extraHeader=null;
                // Two hex digits per byte: "0A1B" gives 0x0A, 0x1B; an odd trailing digit is
                // ignored.
                if(x.Length>0)
                {
                    extraHeader=new byte[x.Length/2];
                    for(int i = 0; i<extraHeader.Length; i++)
                        extraHeader[i]=Convert.ToByte(x.Substring(2*i, 2), 16);
                }
                InitializeFromBLOB(img);
            }
            catch(Exception)
            {
                pErrorCB.REPSErrorMessage("Not an image file: "+FileName);
            }
        }

        /// <summary>
        /// The UTF-8 line at pos (without its '\n'); pos moves past it. Null at the end.
        /// </summary>
        internal static string ReadLine(byte[] b, ref int pos)
        {
            // A last line with no newline runs to the array's end and leaves pos one past it, so
            // the next call returns null; a '\r' before a newline stays in the string.
            if(pos>=b.Length)
                return null;
            int e = Array.IndexOf(b, (byte)'\n', pos);
            if(e<0)
                e=b.Length;
            string s = System.Text.Encoding.UTF8.GetString(b, pos, e-pos);
            pos=e+1;
            return s;
        }

        /// <summary>
        /// Loads the image into partition i8PartNo of controller PLA/ELA: makes the partition anew
        /// (reserved size, types, name, created date, extra header), sets its attributes, writes
        /// each file in blocks with its attributes. Progress goes from 0 to 1 by the bytes
        /// written; CancelLoad stops it between blocks; every failure goes to the error callback.
        /// </summary>
        public virtual unsafe void Load()
        {
            CancelNow=false;
            if(image==null)
            {
                pErrorCB.REPSErrorMessage("No image to load.");
                return;
            }
            if(i8PLA==0 || i8ELA==0)
            {
                pErrorCB.REPSErrorMessage("Obligatory properties not filled in.");
                return;
            }
            // One 168-byte comm block serves every message and is freed in finally, also on the
            // early returns below.
            CECcrtb* cb = Module1.EXOcomAllocateCrtb(168u);
            try
            {
                pProgressCB.REPSProgress(0.0);
                System.IO.MemoryStream m = new System.IO.MemoryStream();
                byte[] n = System.Text.Encoding.UTF8.GetBytes((nam ?? "")+"\0");
                // Partition header: header code, 1, partition number, syntactic and semantic type,
                // then reserved size and created date as 4 bytes each in the machine's byte order,
                // the name with its zero, then the extra header if any.
                m.Write(new byte[] { SOLVEREN.EXOcom.C_PartAttrHeader, 1, i8PartNo, i8SyntType, i8SemType }, 0, 5);
                m.Write(BitConverter.GetBytes(szResw), 0, 4);
                m.Write(BitConverter.GetBytes(cdate), 0, 4);
                m.Write(n, 0, n.Length);
                if(extraHeader!=null)
                    m.Write(extraHeader, 0, extraHeader.Length);
                if(!SendMsg(cb, i8PLA, i8ELA, ELPort, m.ToArray(), pErrorCB))
                    return;
                // fileno stays -1 until the first file header, so an A line before one targets
                // file -1; progress is the share of image bytes passed.
                int pos = 0, fileno = -1, total = image.Length;
                string line;
                while((line=ReadLine(image, ref pos))!=null)
                {
                    // At most three parts on space or '=': "A 103=x y" gives A, 103 and "x y", so
                    // the attribute text may hold spaces or '='.
                    string[] w = line.Split(new char[] { ' ', '=' }, 3);
                    if(w[0]=="P" || w[0]=="A")
                    {
                        if(!SetAttr(w[0]=="A", int.Parse(w[1]), fileno, w[2]))
                            return;
                        continue;
                    }
                    // Any other line is a file header whose first word is not checked: the second
                    // word is the file number, the third the byte count of data starting at pos.
                    fileno=int.Parse(w[1]);
                    int len = int.Parse(w[2]), off = 0;
                    do
                    {
                        if(CancelNow)
                        {
                            pErrorCB.REPSErrorMessage("Load cancelled.");
                            return;
                        }
                        // Blocks carry at most 200 bytes after an 11-byte header: 450 bytes go as
                        // 200, 200 and 50 at offsets 0, 200 and 400. A zero-length file still
                        // sends one empty block, as the test comes at the loop's end.
                        int k = Math.Min(len-off, 200);
                        byte[] msg = new byte[11+k];
                        msg[0]=SOLVEREN.EXOcom.C_FileAttrHeader;
                        msg[1]=2;
                        msg[2]=i8PartNo;
                        BitConverter.GetBytes(fileno).CopyTo(msg, 3);
                        BitConverter.GetBytes(off).CopyTo(msg, 7);
                        Array.Copy(image, pos+off, msg, 11, k);
                        if(!SendMsg(cb, i8PLA, i8ELA, ELPort, msg, pErrorCB))
                            return;
                        off+=k;
                        pProgressCB.REPSProgress((double)(pos+off)/total);
                    } while(off<len);
                    pos+=len+1;
                }
                pProgressCB.REPSProgress(1.0);
            }
            catch(Exception e)
            {
                pErrorCB.REPSErrorMessage("The image is damaged: "+e.Message);
            }
            finally
            {
                Module1.EXOcomDeallocCrtb(cb, 168u);
            }
        }

        /// <summary>
        /// Sends one message to controller PLA/ELA through the comm block; a failure is reported.
        /// </summary>
        internal static unsafe bool SendMsg(CECcrtb* cb, byte PLA, byte ELA, IntPtr port, byte[] msg, IREPSErrorCallback err)
        {
            ushort len = 0, ce = 0, me = 0;
            // PLA goes in the high byte of the address and ELA in the low: PLA 3, ELA 7 gives
            // 0x0307. A zero return from SetCrtbInfo is reported as too long.
            fixed(byte* p = msg)
                if(Module1.SetCrtbInfo(cb, p, (ushort)msg.Length, (ushort)(PLA<<8|ELA), 0u, null)==0)
                {
                    err.REPSErrorMessage("Controller "+PLA+":"+ELA+": message too long.");
                    return false;
                }
            Module1.SetCrtbFlags(cb, (uint)port);
            Module1.CloneCrtb(cb);
            // Blocks the calling thread, pumping the idle message queue, until ReleaseCrtb returns
            // non-zero.
            while(Module1.ReleaseCrtb(cb)==0)
                Module1.EXOlibIdleMsgQueue();
            // Non-zero means success; otherwise the ce and me codes it filled become the reported
            // text.
            if(Module1.QueryCrtbInfo(cb, null, &len, &ce, &me)!=0)
                return true;
            err.REPSErrorMessage("Controller "+PLA+":"+ELA+": "+SOLVEREN.EXOcom.GetErrText(ce, me));
            return false;
        }

        /// <summary>
        /// Sets an attribute of the partition, or of file fileno, as text; a failure is reported.
        /// </summary>
        internal bool SetAttr(bool file, int attrno, int fileno, string text)
        {
            uint outf = 0;
            // Goes through SetFileAttrS or SetPartAttrS, not the comm block. On failure outf is
            // split into two codes for GetErrText: 0x00AB12CD gives 0xABCD and 0x12.
            if(file ? SOLVEREN.EXOcom.SetFileAttrS(i8PLA, i8ELA, i8PartNo, (uint)fileno, attrno, text, 0u, ref outf, "", (UIntPtr)(uint)ELPort)
                    : SOLVEREN.EXOcom.SetPartAttrS(i8PLA, i8ELA, i8PartNo, attrno, text, 0u, ref outf, "", (UIntPtr)(uint)ELPort))
                return true;
            pErrorCB.REPSErrorMessage("Controller "+i8PLA+":"+i8ELA+": attribute "+attrno+": "+SOLVEREN.EXOcom.GetErrText((ushort)(outf&0xFF|(outf>>8)&0xFF00), (ushort)(outf>>8&0xFF)));
            return false;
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

        public virtual System.DateTime CreatedDate
        {
            get
            {
                return new SOLVEREN.EXOtime(cdate);
            }
            set
            {
                SOLVEREN.EXOtime e = new SOLVEREN.EXOtime(value);
                cdate=e.GetTidSA_UINT32();
            }
        }

        /// <summary>
        /// Unchecked casts: -1 stores 4294967295, and a size above int.MaxValue reads back
        /// negative.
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

        /// <summary>
        /// Never null: the setter puts the shared ErrorDummy in place of null and the getter maps
        /// it back to null, so the class calls it without checks.
        /// </summary>
        internal IREPSErrorCallback pErrorCB;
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

        public virtual void CancelLoad()
        {
            CancelNow=true;
        }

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
        /// Starts with syntactic type 1 and both addresses 0, so Load refuses until PLA and ELA are
        /// set.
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
