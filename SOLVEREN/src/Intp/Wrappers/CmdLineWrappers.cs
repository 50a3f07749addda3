/*
 * Wraps native interpreter data, reached through uint handles in hIntp, as command-line parameter
 * and command-line list objects. Parameter wrappers read attributes by index through the native
 * library, with Name at index 0 and Arg at index 1. List wrappers insert a parameter's native
 * handle into their own native list. They then clear that parameter's autonomus flag and return an
 * iterator holding the native position of the new entry. TakeOwnership swaps a held handle for a
 * native copy.
 */
namespace Intp.Wrappers
{
    public abstract class ImplCmdLineParam : SOLVEREN.EXOintp1.CmdLineParam
    {
        public abstract bool owner { get; set; }

        public abstract int GetSize();

        public abstract string GetByNum(int Index);

        public abstract bool SetAt(int Index, string Value);

        public abstract bool ClearAt(int Index);

        public abstract SOLVEREN.EXOintp1.StringIterator GetEnumerator();

        /// <summary>
        /// Reads attribute 0 through a cast to FullCmdLineParam, so any other runtime subclass
        /// throws InvalidCastException here. When the native call yields null, the undefined marker
        /// string is returned instead of null.
        /// </summary>
        public virtual unsafe string Name
        {
            get
            {
                char* value = Module1.EXOintpGetAttributeByNumW(((FullCmdLineParam)this).hIntp, 0);
                if (value != null)
                    return new string(value);
                return new string(Module1.EXOintp_UndefinedAttrW);
            }
        }

        /// <summary>
        /// Same lookup as Name but for attribute 1, with the same cast requirement and the same
        /// undefined-marker fallback.
        /// </summary>
        public virtual unsafe string Arg
        {
            get
            {
                char* value = Module1.EXOintpGetAttributeByNumW(((FullCmdLineParam)this).hIntp, 1);
                if (value != null)
                    return new string(value);
                return new string(Module1.EXOintp_UndefinedAttrW);
            }
        }
    }

    public abstract class ImplCmdLine : SOLVEREN.EXOintp1.CmdLine
    {
        public abstract bool owner { get; set; }

        public abstract int GetSize();

        public abstract SOLVEREN.EXOintp1.CmdLineParam GetByName(string Name, ref SOLVEREN.EXOintp1.CmdLineParamIterator Pos);

        public abstract SOLVEREN.EXOintp1.CmdLineParamIterator InsertFirst(SOLVEREN.EXOintp1.CmdLineParam p);

        public abstract SOLVEREN.EXOintp1.CmdLineParamIterator InsertLast(SOLVEREN.EXOintp1.CmdLineParam p);

        public abstract SOLVEREN.EXOintp1.CmdLineParamIterator InsertBefore(SOLVEREN.EXOintp1.CmdLineParamIterator pos, SOLVEREN.EXOintp1.CmdLineParam p);

        public abstract SOLVEREN.EXOintp1.CmdLineParamIterator InsertAfter(SOLVEREN.EXOintp1.CmdLineParamIterator pos, SOLVEREN.EXOintp1.CmdLineParam p);

        public abstract SOLVEREN.EXOintp1.CmdLineParam RemoveAt(SOLVEREN.EXOintp1.CmdLineParamIterator Pos);

        public abstract bool Write(ref string str);

        public abstract bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);

        public abstract bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);

        public abstract bool Is7bitAscii(uint InFlags, ref uint OutFlags);

        public abstract SOLVEREN.EXOintp1.CmdLineParamIterator GetEnumerator();
    }

    public abstract class CmdLineParamBase : ImplCmdLineParam
    {
        /// <summary>
        /// Native handle of the wrapped parameter object; zero means none, which TakeOwnership
        /// treats as failure.
        /// </summary>
        public uint hIntp;

        public abstract override bool owner { get; set; }

        /// <summary>
        /// Replaces a nonzero handle with a native object copy; if copying returns 0, the original
        /// handle is kept and false is returned. A zero handle is left alone and also gives false,
        /// so true means hIntp now holds a copy.
        /// </summary>
        protected unsafe bool TakeOwnership()
        {
            if (hIntp != 0u)
            {
                uint copy = Module1.EXOintpCopyIntpObject(hIntp, 0u, null, null);
                if (copy == 0u)
                    return false;
                hIntp = copy;
            }
            return hIntp != 0u;
        }

        public override int GetSize()
        {
            return Module1.EXOintpGetIntpObjectSize(hIntp);
        }

        /// <summary>
        /// Index is narrowed to ushort unchecked, so values outside 0..65535 wrap: 65537 reads
        /// attribute 1 and -1 reads 65535. Unlike Name and Arg, a missing attribute yields null
        /// here.
        /// </summary>
        public override unsafe string GetByNum(int Index)
        {
            char* value = Module1.EXOintpGetAttributeByNumW(hIntp, (ushort)Index);
            return value != null ? new string(value) : null;
        }

        /// <summary>
        /// Clears by writing the undefined marker into the slot rather than removing it; returns
        /// true when the native setter returns nonzero.
        /// </summary>
        public override unsafe bool ClearAt(int Index)
        {
            return Module1.EXOintpSetAttributeAtW(hIntp, (ushort)Index, Module1.EXOintp_UndefinedAttrW) != 0;
        }

        public override SOLVEREN.EXOintp1.StringIterator GetEnumerator()
        {
            return new ObjIterator(hIntp);
        }
    }

    public abstract partial class OwnedCmdLineParamBase : CmdLineParamBase, System.IDisposable
    {
        /// <summary>
        /// Backs the owner getter; the container Insert methods set it to false once the
        /// parameter's handle is in a list.
        /// </summary>
        public bool autonomus;

        public override bool owner
        {
            get { return autonomus; }
        }

        /// <summary>
        /// Runs the bool Dispose overload with true, then suppresses finalization so the GC will
        /// not call this object's finalizer.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    public sealed partial class FullCmdLineParam : OwnedCmdLineParamBase
    {
        public sealed override SOLVEREN.EXOintp1.StringIterator GetEnumerator()
        {
            return new ObjIterator(hIntp);
        }
    }

    public abstract class CmdLineBase : ImplCmdLine
    {
        public uint hIntp;

        public abstract override bool owner { get; set; }

        public abstract override SOLVEREN.EXOintp1.CmdLineParamIterator InsertFirst(SOLVEREN.EXOintp1.CmdLineParam p);
        public abstract override SOLVEREN.EXOintp1.CmdLineParamIterator InsertLast(SOLVEREN.EXOintp1.CmdLineParam p);
        public abstract override SOLVEREN.EXOintp1.CmdLineParamIterator InsertBefore(SOLVEREN.EXOintp1.CmdLineParamIterator pos, SOLVEREN.EXOintp1.CmdLineParam p);
        public abstract override SOLVEREN.EXOintp1.CmdLineParamIterator InsertAfter(SOLVEREN.EXOintp1.CmdLineParamIterator pos, SOLVEREN.EXOintp1.CmdLineParam p);
        public abstract override SOLVEREN.EXOintp1.CmdLineParam GetByName(string name, ref SOLVEREN.EXOintp1.CmdLineParamIterator i);
        public abstract override SOLVEREN.EXOintp1.CmdLineParam RemoveAt(SOLVEREN.EXOintp1.CmdLineParamIterator i);

        /// <summary>
        /// Same copy-on-take rule as the parameter version, but it copies through the handle-level
        /// native call instead of the object-level one.
        /// </summary>
        protected unsafe bool TakeOwnership()
        {
            if (hIntp != 0u)
            {
                uint copy = Module1.EXOintpCopyIntpHandle(hIntp, 0u, null, null);
                if (copy == 0u)
                    return false;
                hIntp = copy;
            }
            return hIntp != 0u;
        }

        public override int GetSize()
        {
            return Module1.EXOintpGetIntpHandleSize(hIntp);
        }

        /// <summary>
        /// str is assigned before the check, so it holds the text even when false is returned.
        /// False means the output matched flgIntp.UndefinedAttr under culture-sensitive CompareTo.
        /// </summary>
        public override unsafe bool Write(ref string str)
        {
            string text = new string(Module1.EXOintpWriteToStringW(hIntp));
            str = text;
            return text.CompareTo(SOLVEREN.EXOintp1.flgIntp.UndefinedAttr) != 0;
        }

        /// <summary>
        /// Starts the iterator from the fixed (__POSITION*)(-1) value, and the FullCmdLine cast
        /// throws for any other runtime type.
        /// </summary>
        public override unsafe SOLVEREN.EXOintp1.CmdLineParamIterator GetEnumerator()
        {
            return new CmdLineParamsIterator((FullCmdLine)this, unchecked((__POSITION*)(-1)));
        }
    }

    public abstract partial class OwnedCmdLineBase : CmdLineBase, System.IDisposable
    {
        public bool autonomus;

        public override bool owner
        {
            get { return autonomus; }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    public abstract class CmdLineContainer : OwnedCmdLineBase
    {
        /// <summary>
        /// Builds a new FullCmdLineParam around the native object at pos on every call, so two
        /// calls for the same pos give two distinct wrappers.
        /// </summary>
        internal unsafe FullCmdLineParam GetSubObjAt(__POSITION* pos)
        {
            return new FullCmdLineParam(Module1.EXOintpGetIntpObjectAt(hIntp, pos));
        }

        /// <summary>
        /// p.owner is set to true before p.hIntp is read, so the inserted handle is whatever p
        /// holds after that setter runs. Afterwards autonomus is false, so p.owner reports false.
        /// The OwnedCmdLineParamBase cast runs only after the native insert, so a p of another
        /// CmdLineParamBase type is already in the list when it throws.
        /// </summary>
        public override unsafe SOLVEREN.EXOintp1.CmdLineParamIterator InsertFirst(SOLVEREN.EXOintp1.CmdLineParam p)
        {
            p.owner = true;
            __POSITION* position = Module1.EXOintpInsertIntpObjectFirst(hIntp, ((CmdLineParamBase)p).hIntp);
            ((OwnedCmdLineParamBase)p).autonomus = false;
            return new CmdLineParamsIterator((FullCmdLine)this, position);
        }

        public override unsafe SOLVEREN.EXOintp1.CmdLineParamIterator InsertLast(SOLVEREN.EXOintp1.CmdLineParam p)
        {
            p.owner = true;
            __POSITION* position = Module1.EXOintpInsertIntpObjectLast(hIntp, ((CmdLineParamBase)p).hIntp);
            ((OwnedCmdLineParamBase)p).autonomus = false;
            return new CmdLineParamsIterator((FullCmdLine)this, position);
        }

        /// <summary>
        /// pos must be a CmdLineParamsIterator whose native position serves as the anchor, and the
        /// returned iterator points at the newly inserted entry.
        /// </summary>
        public override unsafe SOLVEREN.EXOintp1.CmdLineParamIterator InsertBefore(SOLVEREN.EXOintp1.CmdLineParamIterator pos, SOLVEREN.EXOintp1.CmdLineParam p)
        {
            p.owner = true;
            __POSITION* position = Module1.EXOintpInsertIntpObjectBefore(hIntp, ((CmdLineParamsIterator)pos).pos, ((CmdLineParamBase)p).hIntp);
            ((OwnedCmdLineParamBase)p).autonomus = false;
            return new CmdLineParamsIterator((FullCmdLine)this, position);
        }

        /// <summary>
        /// Mirror of InsertBefore, placing the new entry after the anchor position with the same
        /// owner and autonomus sequence.
        /// </summary>
        public override unsafe SOLVEREN.EXOintp1.CmdLineParamIterator InsertAfter(SOLVEREN.EXOintp1.CmdLineParamIterator pos, SOLVEREN.EXOintp1.CmdLineParam p)
        {
            p.owner = true;
            __POSITION* position = Module1.EXOintpInsertIntpObjectAfter(hIntp, ((CmdLineParamsIterator)pos).pos, ((CmdLineParamBase)p).hIntp);
            ((OwnedCmdLineParamBase)p).autonomus = false;
            return new CmdLineParamsIterator((FullCmdLine)this, position);
        }
    }
}
