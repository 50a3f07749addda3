/*
 * Wraps a native interpreter list, held through the uint handle hIntp, as a CtrlDir object whose
 * entries are CtrlDirCntrl wrappers. Inserting an entry hands its native handle to the list,
 * clears the entry's autonomus flag and returns an iterator at the new native position.
 * GetSubObjAt wraps an existing native entry, and TakeOwnership swaps the list handle for a native
 * copy.
 */
namespace Intp.Wrappers
{
    public abstract class CtrlDirBase : ImplCtrlDir
    {
        /// <summary>
        /// Native list handle; zero means none, and TakeOwnership then returns false.
        /// </summary>
        public uint hIntp;

        public abstract override bool owner { get; set; }

        public abstract override SOLVEREN.EXOintp1.CtrlDirCntrlIterator InsertFirst(SOLVEREN.EXOintp1.CtrlDirCntrl p);
        public abstract override SOLVEREN.EXOintp1.CtrlDirCntrlIterator InsertLast(SOLVEREN.EXOintp1.CtrlDirCntrl p);
        public abstract override SOLVEREN.EXOintp1.CtrlDirCntrlIterator InsertBefore(SOLVEREN.EXOintp1.CtrlDirCntrlIterator pos, SOLVEREN.EXOintp1.CtrlDirCntrl p);
        public abstract override SOLVEREN.EXOintp1.CtrlDirCntrlIterator InsertAfter(SOLVEREN.EXOintp1.CtrlDirCntrlIterator pos, SOLVEREN.EXOintp1.CtrlDirCntrl p);
        public abstract override SOLVEREN.EXOintp1.CtrlDirCntrl GetByName(string name, ref SOLVEREN.EXOintp1.CtrlDirCntrlIterator i);
        public abstract override SOLVEREN.EXOintp1.CtrlDirCntrl RemoveAt(SOLVEREN.EXOintp1.CtrlDirCntrlIterator i);

        /// <summary>
        /// Copies a nonzero handle natively and keeps the copy. A failed copy (0) leaves the old
        /// handle and returns false, as does a zero handle.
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

        /// <summary>
        /// Returns the size reported by the native library for the whole handle, not a count
        /// computed here.
        /// </summary>
        public override int GetSize()
        {
            return Module1.EXOintpGetIntpHandleSize(hIntp);
        }

        /// <summary>
        /// Returns false when the written text equals the undefined marker, and the out string is set
        /// even then, so callers must check the return value before using str.
        /// </summary>
        public override unsafe bool Write(ref string str)
        {
            string text = new string(Module1.EXOintpWriteToStringW(hIntp));
            str = text;
            return text.CompareTo(SOLVEREN.EXOintp1.flgIntp.UndefinedAttr) != 0;
        }

        public override unsafe SOLVEREN.EXOintp1.CtrlDirCntrlIterator GetEnumerator()
        {
            // The cast to FullCtrlDir assumes the runtime type is FullCtrlDir; any
            // other subclass makes this cast throw InvalidCastException.
            return new CtrlDirEntryIterator((FullCtrlDir)this, unchecked((__POSITION*)(-1)));
        }
    }

    public abstract partial class OwnedCtrlDirBase : CtrlDirBase, System.IDisposable
    {
        /// <summary>
        /// Returned by this list wrapper's owner getter.
        /// </summary>
        public bool autonomus;

        public override bool owner
        {
            get { return autonomus; }
        }

        /// <summary>
        /// Calls the bool overload with true and then stops the GC from running this object's
        /// finalizer.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    public abstract class CtrlDirList : OwnedCtrlDirBase
    {
        /// <summary>
        /// Each call makes a fresh FullCtrlDirCntrl for the native entry at pos; wrappers are not
        /// cached.
        /// </summary>
        internal unsafe FullCtrlDirCntrl GetSubObjAt(__POSITION* pos)
        {
            return new FullCtrlDirCntrl(Module1.EXOintpGetIntpObjectAt(hIntp, pos));
        }

        /// <summary>
        /// Order matters: owner is set true before p's handle is read and inserted, and only then
        /// is autonomus cleared, so p.owner reads false afterwards. p must be an
        /// OwnedIntpCtrlDirCntrl, but that cast runs after the insert, so a mismatched p is already
        /// in the list when it throws.
        /// </summary>
        public override unsafe SOLVEREN.EXOintp1.CtrlDirCntrlIterator InsertFirst(SOLVEREN.EXOintp1.CtrlDirCntrl p)
        {
            p.owner = true;
            __POSITION* position = Module1.EXOintpInsertIntpObjectFirst(hIntp, ((IntpCtrlDirCntrl)p).hIntp);
            ((OwnedIntpCtrlDirCntrl)p).autonomus = false;
            return new CtrlDirEntryIterator((FullCtrlDir)this, position);
        }

        public override unsafe SOLVEREN.EXOintp1.CtrlDirCntrlIterator InsertLast(SOLVEREN.EXOintp1.CtrlDirCntrl p)
        {
            p.owner = true;
            __POSITION* position = Module1.EXOintpInsertIntpObjectLast(hIntp, ((IntpCtrlDirCntrl)p).hIntp);
            ((OwnedIntpCtrlDirCntrl)p).autonomus = false;
            return new CtrlDirEntryIterator((FullCtrlDir)this, position);
        }

        /// <summary>
        /// The anchor is the pos field of a CtrlDirEntryIterator, so an iterator of another type
        /// throws InvalidCastException before the native insert, though after p.owner was already
        /// set.
        /// </summary>
        public override unsafe SOLVEREN.EXOintp1.CtrlDirCntrlIterator InsertBefore(SOLVEREN.EXOintp1.CtrlDirCntrlIterator pos, SOLVEREN.EXOintp1.CtrlDirCntrl p)
        {
            p.owner = true;
            __POSITION* position = Module1.EXOintpInsertIntpObjectBefore(hIntp, ((CtrlDirEntryIterator)pos).pos, ((IntpCtrlDirCntrl)p).hIntp);
            ((OwnedIntpCtrlDirCntrl)p).autonomus = false;
            return new CtrlDirEntryIterator((FullCtrlDir)this, position);
        }

        public override unsafe SOLVEREN.EXOintp1.CtrlDirCntrlIterator InsertAfter(SOLVEREN.EXOintp1.CtrlDirCntrlIterator pos, SOLVEREN.EXOintp1.CtrlDirCntrl p)
        {
            p.owner = true;
            __POSITION* position = Module1.EXOintpInsertIntpObjectAfter(hIntp, ((CtrlDirEntryIterator)pos).pos, ((IntpCtrlDirCntrl)p).hIntp);
            ((OwnedIntpCtrlDirCntrl)p).autonomus = false;
            return new CtrlDirEntryIterator((FullCtrlDir)this, position);
        }
    }
}
