using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace RenriRix
{
    /// <summary>
    /// The image (the blob that REPSLoader.InitializeFromBLOB takes) is UTF-8 text lines ending
    /// in '\n', with each file's bytes in between:
    ///   P &lt;attrno&gt;=&lt;text&gt;      a partition attribute
    ///   F &lt;fileno&gt; &lt;length&gt;    a file: its length bytes follow, then '\n'
    ///   A &lt;attrno&gt;=&lt;text&gt;      an attribute of the file before it
    /// Values are written as invariant text (a StringObj as its string) and hold no line break.
    /// The image file (StoreImageFile, REPSLoader.InitializeFromFile) is the partition's metadata
    /// as lines, then the image:
    ///   RIFS
    ///   PartitionNumber=&lt;n&gt;  SyntacticType=&lt;n&gt;  SemanticType=&lt;n&gt;  Name=&lt;text&gt;
    ///   CreatedDate=&lt;EXOtime seconds&gt;  ReservedSize=&lt;bytes&gt;  ExtraHeader=&lt;hex digits&gt;
    ///   Image=&lt;length&gt;      followed by the image's length bytes
    /// </summary>
    public partial class RIFSBuilder
    {
        /// <summary>
        /// Attribute names (the constants' names without "Attr", any case) to numbers.
        /// </summary>
        internal static Dictionary<String, Int16> AttrList;

        ~RIFSBuilder()
        {
            Dispose(false);
        }

        /// <summary>
        /// A configuration file is lines "key=value" ('#' starts a comment line); %name% in a value
        /// is replaced by defs[name]. Keys: Partition, SemanticType, Name; File (IncludeFile: the
        /// attribute lines after it belong to this file); any other key is an attribute, by number
        /// or by name (AttrList), of the partition before the first File line, else of the file.
        /// </summary>
        [ComVisible(true)]
        public virtual void LoadFromConfig([In] String FileName, Dictionary<String, String> defs)
        {
            String[] lines;
            try
            {
                lines=File.ReadAllLines(FileName);
            }
            catch(Exception e)
            {
                pErrorCB.REPSErrorMessage("Cannot read the configuration "+FileName+": "+e.Message);
                AllIsOK=false;
                return;
            }
            AttrListStub();
            Int32 fileno = -1;
            foreach(String line in lines)
            {
                Int32 eq = line.IndexOf('=');
                if(line.TrimStart().StartsWith("#") || eq<0)
                    continue;
                String key = line.Substring(0, eq).Trim();
                String val = line.Substring(eq+1).Trim();
                foreach(KeyValuePair<String, String> d in defs)
                    val=val.Replace("%"+d.Key+"%", d.Value);
                Int16 attrno;
                if(key.Equals("Partition", StringComparison.OrdinalIgnoreCase))
                    PartitionNumber=Byte.Parse(val);
                else if(key.Equals("SemanticType", StringComparison.OrdinalIgnoreCase))
                    SemanticType=Byte.Parse(val);
                else if(key.Equals("Name", StringComparison.OrdinalIgnoreCase))
                    Name=val;
                else if(key.Equals("File", StringComparison.OrdinalIgnoreCase))
                    fileno=IncludeFile(val);
                else if(Int16.TryParse(key, out attrno) || AttrList.TryGetValue(key, out attrno))
                {
                    if(fileno<0)
                        AddPartitionAttribute(attrno, val);
                    else
                        AddFileAttribute(attrno, fileno, val, false);
                }
                else
                {
                    pErrorCB.REPSErrorMessage("Unknown attribute "+key+" in "+FileName);
                    AllIsOK=false;
                }
            }
        }

        [ComVisible(true)]
        public virtual Int32 IncludeFile([In] String FileName)
        {
            Byte[] b;
            try
            {
                b=File.ReadAllBytes(FileName);
            }
            catch(Exception e)
            {
                pErrorCB.REPSErrorMessage("Cannot read "+FileName+": "+e.Message);
                AllIsOK=false;
                return -1;
            }
            return IncludeFileFromMemory(b, FileName);
        }

        [ComVisible(true)]
        public virtual unsafe Int32 IncludeFileFromMemory([In] Byte[] Image, [In, Optional, DefaultParameterValue(null)] String FileName)
        {
            fixed(Byte* p = Image)
                return IncludeFileFromMemory(p, Image.Length, FileName);
        }

        /// <summary>
        /// The bytes and the name are copied into a __FileImage; the file gets the next number.
        /// </summary>
        [ComVisible(true)]
        public virtual unsafe Int32 IncludeFileFromMemory([In] void* Image, Int32 ImgSize, [In, Optional, DefaultParameterValue(null)] String FileName)
        {
            Internal.__FileImage* pFI = (Internal.__FileImage*)Module1.@new((uint)sizeof(Internal.__FileImage));
            pFI->data=(UInt32)Module1.@new((uint)ImgSize);
            pFI->size=(UInt32)ImgSize;
            Buffer.MemoryCopy(Image, (void*)pFI->data, ImgSize, ImgSize);
            pFI->fileno=NextFileNo;
            pFI->name=0;
            if(FileName!=null)
            {
                char* pn = (char*)Module1.@new((uint)(FileName.Length+1)*2);
                fixed(char* ps = FileName)
                    Buffer.MemoryCopy(ps, pn, FileName.Length*2, FileName.Length*2);
                pn[FileName.Length]='\0';
                pFI->name=(UInt32)pn;
            }
            Files.Enqueue((Int32)pFI);
            return NextFileNo++;
        }

        [ComVisible(true)]
        public virtual void StoreImageFile([In] String FileName)
        {
            AlleNix.REPSLoader l = (AlleNix.REPSLoader)CreateLoaderObject();
            if(l==null)
                return;
            StringBuilder sb = new StringBuilder("RIFS\n");
            sb.Append("PartitionNumber=").Append(l.i8PartNo).Append('\n');
            sb.Append("SyntacticType=").Append(l.i8SyntType).Append('\n');
            sb.Append("SemanticType=").Append(l.i8SemType).Append('\n');
            sb.Append("Name=").Append(l.nam).Append('\n');
            sb.Append("CreatedDate=").Append(l.cdate).Append('\n');
            sb.Append("ReservedSize=").Append(l.szResw).Append('\n');
            sb.Append("ExtraHeader=").Append(l.ExtraHeader==null ? "" : BitConverter.ToString(l.ExtraHeader).Replace("-", "")).Append('\n');
            sb.Append("Image=").Append(l.image.Length).Append('\n');
            try
            {
                using(FileStream fs = new FileStream(FileName, FileMode.Create))
                {
                    Byte[] head = Encoding.UTF8.GetBytes(sb.ToString());
                    fs.Write(head, 0, head.Length);
                    fs.Write(l.image, 0, l.image.Length);
                }
            }
            catch(Exception e)
            {
                pErrorCB.REPSErrorMessage("Cannot write "+FileName+": "+e.Message);
            }
        }

        /// <summary>
        /// A new loader with the partition's metadata, the callbacks, the reserved size with its
        /// margins and the image; null (reported) when a file could not be included.
        /// </summary>
        [ComVisible(true)]
        public virtual AlleNix.IREPSLoader CreateLoaderObject()
        {
            UInt32 partsize;
            Byte[] img = BuildImage(out partsize);
            if(img==null)
                return null;
            AlleNix.REPSLoader l = new AlleNix.REPSLoader();
            l.PartitionNumber=PartitionNumber;
            l.SemanticType=SemanticType;
            l.Name=Name;
            l.ExtraHeader=ExtraHeader;
            l.ErrorCallback=perr;
            l.ProgressCallback=pprg;
            l.szResw=partsize;
            l.InitializeFromBLOB(img);
            return l;
        }

        /// <summary>
        /// Adds the generated attributes, then writes the image. Each file's maximum size
        /// (AttrFileMaxSize, kept if set) is its length plus the file margins; the attributes' size
        /// (texts, or their maximum sizes when larger) gets the attribute margins; their sum gets
        /// the partition margins.
        /// </summary>
        internal unsafe Byte[] BuildImage(out UInt32 partsize)
        {
            partsize=0;
            if(!AllIsOK)
            {
                pErrorCB.REPSErrorMessage("No image: a file could not be included.");
                return null;
            }
            if(DoFileName)
                ExtractFileName();
            foreach(Int32 file in Files)
            {
                Internal.__FileImage* pFI = (Internal.__FileImage*)file;
                if(DoEXOLAttrs)
                    CheckAutoAttrs(pFI);
                AddIfNotPresentFileAttribute(AttrFileMaxSize, pFI->fileno, (Int32)(pFI->size+pFI->size*szFilePCent/100+szFileAbs));
            }
            Int64 attrsize = 0, filesize = 0;
            MemoryStream ms = new MemoryStream();
            foreach(KeyValuePair<Int16, Object> a in attrs)
                attrsize+=WriteAttr(ms, "P", a.Key, a.Value);
            foreach(Int32 file in Files)
            {
                Internal.__FileImage* pFI = (Internal.__FileImage*)file;
                WriteText(ms, "F "+pFI->fileno+" "+pFI->size+"\n");
                using(UnmanagedMemoryStream us = new UnmanagedMemoryStream((Byte*)pFI->data, pFI->size))
                    us.CopyTo(ms);
                ms.WriteByte((Byte)'\n');
                foreach(KeyValuePair<Int16, Internal.FileAttribute> fa in fileattrs)
                {
                    Object v;
                    if(fa.Value.TryGetValue(pFI->fileno, out v))
                        attrsize+=WriteAttr(ms, "A", fa.Key, v);
                }
                filesize+=Convert.ToInt64(this[AttrFileMaxSize, pFI->fileno], CultureInfo.InvariantCulture);
            }
            attrsize+=attrsize*szAttrPCent/100+szAttrAbs;
            Int64 sz = filesize+attrsize;
            partsize=(UInt32)(sz+sz*szPartPCent/100+szPartAbs);
            return ms.ToArray();
        }

        private static Int64 WriteAttr(MemoryStream ms, String kind, Int16 attrno, Object value)
        {
            Internal.StringObj stro = value as Internal.StringObj;
            String text = stro!=null ? stro.str : Convert.ToString(value, CultureInfo.InvariantCulture);
            WriteText(ms, kind+" "+attrno+"="+text+"\n");
            Int32 n = Encoding.UTF8.GetByteCount(text);
            return stro!=null && stro.maxsize>n ? stro.maxsize : n;
        }

        private static void WriteText(MemoryStream ms, String s)
        {
            Byte[] b = Encoding.UTF8.GetBytes(s);
            ms.Write(b, 0, b.Length);
        }

        /// <summary>
        /// Frees the files' native memory.
        /// </summary>
        internal unsafe void FreeAll()
        {
            foreach(Int32 file in Files)
            {
                Internal.__FileImage* pFI = (Internal.__FileImage*)file;
                Module1.delete((void*)pFI->data);
                Module1.delete((void*)pFI->name);
                Module1.delete(pFI);
            }
            Files.Clear();
        }

        internal static void ReadAttrList()
        {
            AttrList=new Dictionary<String, Int16>(StringComparer.OrdinalIgnoreCase);
            foreach(FieldInfo f in typeof(RIFSBuilder).GetFields(BindingFlags.Public|BindingFlags.Static))
                if(f.IsLiteral && f.FieldType==typeof(Int16) && f.Name.StartsWith("Attr"))
                    AttrList[f.Name.Substring(4)]=(Int16)f.GetRawConstantValue();
            AttrListRead=true;
        }

        internal static void ClassDestructor()
        {
            AttrList=null;
            AttrListRead=false;
        }
    }
}
