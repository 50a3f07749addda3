/*
 * Wraps native interpreter objects, each addressed by a uint handle, as managed register files,
 * sections, registers, header parameters and headers. Leaf wrappers read, write and clear numbered
 * string attributes of their handle. Container wrappers report a size, write their content to text
 * and insert child handles into the native list at an iterator position. Each family stacks four
 * layers: an abstract contract implementation, a base that holds hIntp and makes the native calls,
 * an owned base with an autonomus flag and Dispose, and a concrete or child-aware class. Inserting
 * a child sets its owner, hands its handle to the native list, then clears autonomus so the child
 * no longer reports itself as owner.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using SOLVEREN.EXOintp1;

namespace Intp.Wrappers
{
    /// <summary>
    /// Maps attribute slots 0, 1 and 2 to FileName, Switches and Comment. Each accessor casts this
    /// to FullEXOLRegFile, so on any other subclass it throws InvalidCastException.
    /// </summary>
    public abstract class ImplEXOLRegFile : EXOLRegFile
    {
        public abstract bool owner { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        public abstract int GetSize();
        public abstract string GetByNum(int Index);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool SetAt(int Index, string Value);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool ClearAt(int Index);
        public abstract StringIterator GetEnumerator();

        public virtual unsafe string FileName
        { 
            get
            {
                // Slot 0 holds the file name. A null native pointer yields a copy of the undefined
                // marker rather than null, unlike GetByNum. There is no setter, so this slot can't
                // be written through this property.
                char* n = Module1.EXOintpGetAttributeByNumW(   ((FullEXOLRegFile)this).hIntp, 0);
                if (n != null)
                    return new string(n);
                return new string(Module1.EXOintp_UndefinedAttrW);
            }
        }
        
        public virtual unsafe string Switches
        { 
            get
            {
                // Slot 1 holds the switches. Reading falls back to the undefined marker in the
                // same way as FileName.
                char* n = Module1.EXOintpGetAttributeByNumW(   ((FullEXOLRegFile)this).hIntp, 1);
                if (n != null)
                    return new string(n);
                return new string(Module1.EXOintp_UndefinedAttrW);
            }
            // Writes slot 1 through WrapperSteps.Set, using the same slot number that the getter
            // reads.
            set { WrapperSteps.Set(((FullEXOLRegFile)this).hIntp, 1, value); }
        }
        
        public virtual unsafe string Comment
        { 
            get
            {
                // Slot 2 holds the comment. A null native result again gives the undefined marker
                // text.
                char* n = Module1.EXOintpGetAttributeByNumW(   ((FullEXOLRegFile)this).hIntp, 2);
                if (n != null)
                    return new string(n);
                return new string(Module1.EXOintp_UndefinedAttrW);
            }
            set { WrapperSteps.Set(((FullEXOLRegFile)this).hIntp, 2, value); }
        }
        
    }
    
    
    /// <summary>
    /// Section contract with two helpers, Name and the ParamVal indexer. Both cast this to
    /// RegSectionHandleBase to reach the native handle.
    /// </summary>
    public abstract class ImplEXOLRegSection : EXOLRegSection
    {
        public abstract bool owner { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        public abstract int GetSize();
        public abstract EXOLRegFile GetByName(string Name, ref EXOLRegFileIterator Pos);
        
        public abstract EXOLRegFileIterator InsertFirst(EXOLRegFile p);
        public abstract EXOLRegFileIterator InsertLast(EXOLRegFile p);
        public abstract EXOLRegFileIterator InsertBefore(EXOLRegFileIterator pos, EXOLRegFile p);
        public abstract EXOLRegFileIterator InsertAfter(EXOLRegFileIterator pos, EXOLRegFile p);
        
        public abstract EXOLRegFile RemoveAt(EXOLRegFileIterator Pos);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool Write(ref string str);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool WriteToFile(string FileName,  uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool Is7bitAscii(uint InFlags, ref uint OutFlags);
        public abstract EXOLRegFileIterator GetEnumerator();

        /// <summary>
        /// The section's name as the interpreter keeps it for the section handle.
        /// </summary>
        public virtual unsafe string Name
        {
            get
            {
                // n starts as null, so if the native call leaves it untouched the getter returns
                // the undefined marker instead of dereferencing garbage.
                char* n = null;
                Module1.EXOintpGetEXOLSectionNameW(((RegSectionHandleBase)this).hIntp, &n);
                return n != null ? new string(n) : new string(Module1.EXOintp_UndefinedAttrW);
            }
        }

        /// <summary>
        /// The switches of the file named ParamName, null if the section has none.
        /// </summary>
        [IndexerName("ParamVal")]
        public virtual string this[string ParamName]
        {
            get { return WrapperSteps.ValueOf(((RegSectionHandleBase)this).hIntp, ParamName); }
        }
    }
    
    
    /// <summary>
    /// Register contract. Unlike files and sections it adds no helper members, so every member
    /// comes from a subclass.
    /// </summary>
    public abstract class ImplEXOLRegister : EXOLRegister
    {
        public abstract bool owner { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        public abstract int GetSize();
        public abstract EXOLRegSection GetByName(string Name, ref EXOLRegSectionIterator Pos);
        
        public abstract EXOLRegSectionIterator InsertFirst(EXOLRegSection p);
        public abstract EXOLRegSectionIterator InsertLast(EXOLRegSection p);
        public abstract EXOLRegSectionIterator InsertBefore(EXOLRegSectionIterator pos, EXOLRegSection p);
        public abstract EXOLRegSectionIterator InsertAfter(EXOLRegSectionIterator pos, EXOLRegSection p);
        
        public abstract EXOLRegSection RemoveAt(EXOLRegSectionIterator Pos);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool Write(ref string str);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool WriteToFile(string FileName,  uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool Is7bitAscii(uint InFlags, ref uint OutFlags);
        public abstract EXOLRegSectionIterator GetEnumerator();
    }
    
    
    /// <summary>
    /// Holds the native handle of a register file and makes the per-object native calls that the
    /// file contract needs.
    /// </summary>
    public abstract class RegFileHandleBase : ImplEXOLRegFile
    {
        /// <summary>
        /// A value of 0 means no native object. TakeOwnership checks for it before copying, and
        /// every call here passes the value straight to the native layer.
        /// </summary>
        public uint hIntp;
        public abstract override bool owner { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        [return: MarshalAs(UnmanagedType.U1)]
        protected unsafe bool TakeOwnership()
        {
            // On a nonzero handle, hIntp is replaced by a native copy made with the object-copy
            // call. If the copy fails (returns 0), hIntp is left unchanged and the result is
            // false. A zero handle is never copied and also gives false. The previous handle is
            // not released here.
            uint h;
            if(hIntp != 0)
            {
                h = Module1.EXOintpCopyIntpObject( hIntp, 0, null, null);
                if( h == 0)
                    return false;
                hIntp = h;
            }
            return (hIntp!= 0);
        }
        public override int GetSize()
        {
            // Uses the object-size query. Container bases use the handle-size query instead.
            return Module1.EXOintpGetIntpObjectSize( hIntp);
        }
        
        public override unsafe string GetByNum(int Index)
        {
            // The cast to ushort wraps with no range check: Index -1 reaches the native layer as
            // 65535, and 65536 as 0. A null native result is returned as null, with no marker
            // substitution.
            char* n = Module1.EXOintpGetAttributeByNumW( hIntp, (ushort)Index);
            return n==null? null:new string(n);
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool ClearAt(int Index)
        {
            // Clearing writes the undefined marker into the slot rather than removing it. Any
            // nonzero native result counts as success.
            return (Module1.EXOintpSetAttributeAtW(hIntp, (ushort)Index, Module1.EXOintp_UndefinedAttrW) != 0);
        }
        
        public override StringIterator GetEnumerator()
        {
            // The iterator receives the handle value at call time. Since uint is copied by value,
            // a later TakeOwnership that replaces hIntp does not redirect an existing iterator.
            return new ObjIterator(this.hIntp);
        }
    }
    
    
    public abstract partial class OwnedRegFileBase : RegFileHandleBase, IDisposable
    {
        /// <summary>
        /// Starts false. owner reports this flag, and the container Insert methods set it back to
        /// false after the native list has taken the handle.
        /// </summary>
        public bool autonomus = false;
        public override bool owner { [return: MarshalAs(UnmanagedType.U1)] get { return autonomus; } }
        /// <summary>
        /// Releases through Dispose(bool), then GC.SuppressFinalize stops the runtime from also
        /// running the finalizer for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize( this);
        }
    }
    
    
    public sealed partial class FullEXOLRegFile : OwnedRegFileBase
    {
        public override StringIterator GetEnumerator()
        {
            // Builds the same ObjIterator over the current handle as the base class does.
            return new ObjIterator(this.hIntp);
        }
    }
    
    
    /// <summary>
    /// Holds the handle of a section and makes the container-level native calls. Child insertion is
    /// left to RegSectionWithFiles.
    /// </summary>
    public abstract class RegSectionHandleBase : ImplEXOLRegSection
    {
        public uint hIntp;
        public abstract override bool owner { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        
        public abstract override EXOLRegFileIterator InsertFirst(EXOLRegFile p);
        public abstract override EXOLRegFileIterator InsertLast(EXOLRegFile p);
        public abstract override EXOLRegFileIterator InsertBefore(EXOLRegFileIterator pos, EXOLRegFile p);
        public abstract override EXOLRegFileIterator InsertAfter(EXOLRegFileIterator pos, EXOLRegFile p);
        
        public abstract override EXOLRegFile GetByName(string name, ref EXOLRegFileIterator i );
        public abstract override EXOLRegFile RemoveAt( EXOLRegFileIterator i);
        [return: MarshalAs(UnmanagedType.U1)]
        protected unsafe bool TakeOwnership()
        {
            // Same flow as the file version, but it copies with the handle-copy call, which
            // matches how containers are queried elsewhere (the handle-size and handle-at calls).
            uint h;
            if(hIntp != 0)
            {
                h = Module1.EXOintpCopyIntpHandle( hIntp, 0, null, null);
                if( h == 0)
                    return false;
                hIntp = h;
            }
            return (hIntp!= 0);
        }
        public override int GetSize()
        {
            // A container's size comes from the handle-size query, not the object-size query used
            // by leaves.
            return Module1.EXOintpGetIntpHandleSize( hIntp);
        }
        
        /// <summary>
        /// str is always assigned the native text, even when the method returns false. The result
        /// is false only when that text equals the undefined marker.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool Write(ref string str)
        {
            string strtmp = new string( Module1.EXOintpWriteToStringW( hIntp));
            str = strtmp;
            // string.CompareTo compares using the current culture, so the match against the
            // undefined marker is culture-sensitive rather than ordinal.
            return (strtmp.CompareTo(flgIntp.UndefinedAttr) != 0);
        }
        public override unsafe EXOLRegFileIterator GetEnumerator()
        {
            // Starts the iterator at the pointer -1. unchecked lets the negative constant become
            // an all-bits-set pointer that is distinct from null.
            return new RegSectionFileIterator((FullEXOLRegSection)this, unchecked((__POSITION*)(-1)));
        }
    }
    
    
    public abstract partial class OwnedRegSectionBase : RegSectionHandleBase, IDisposable
    {
        public bool autonomus = false;
        public override bool owner { [return: MarshalAs(UnmanagedType.U1)] get { return autonomus; } }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    
    
    /// <summary>
    /// Adds child access and the four insert operations to an owned section. The children are
    /// register files.
    /// </summary>
    public abstract class RegSectionWithFiles : OwnedRegSectionBase
    {
        internal unsafe FullEXOLRegFile GetSubObjAt(__POSITION* pos)
        {
            // Wraps the native object at pos in a new FullEXOLRegFile on every call. Two calls for
            // the same position give two separate wrappers over one handle.
            return new FullEXOLRegFile(Module1.EXOintpGetIntpObjectAt(hIntp, pos));
        }

        public override unsafe EXOLRegFileIterator InsertFirst(EXOLRegFile p)
        {
            // The order is fixed: owner is set on p first, then p's handle goes into the native
            // list, and only then is autonomus cleared. p must be an OwnedRegFileBase, or the
            // casts below throw.
            p.owner = true;
            // The native call returns the position of the new element, and that position becomes
            // the returned iterator.
            __POSITION* it = Module1.EXOintpInsertIntpObjectFirst(hIntp, ((RegFileHandleBase)p).hIntp );
            ((OwnedRegFileBase)p).autonomus = false;
            // The returned iterator is bound to this section, which must be a FullEXOLRegSection
            // or the cast throws.
            return new RegSectionFileIterator((FullEXOLRegSection)this, it);
        }
        
        public override unsafe EXOLRegFileIterator InsertLast(EXOLRegFile p)
        {
            // Same sequence as InsertFirst, but the native call appends at the end of the list.
            p.owner = true;
            __POSITION* it = Module1.EXOintpInsertIntpObjectLast(hIntp, ((RegFileHandleBase)p).hIntp );
            ((OwnedRegFileBase)p).autonomus = false;
            return new RegSectionFileIterator((FullEXOLRegSection)this, it);
        }
        
        public override unsafe EXOLRegFileIterator InsertBefore(EXOLRegFileIterator pos, EXOLRegFile p)
        {
            p.owner = true;
            // pos must be a RegSectionFileIterator, since its raw position is passed to the native
            // call. p is inserted ahead of that position.
            __POSITION* it = Module1.EXOintpInsertIntpObjectBefore(hIntp, ((RegSectionFileIterator)pos).pos, ((RegFileHandleBase)p).hIntp );
            ((OwnedRegFileBase)p).autonomus = false;
            return new RegSectionFileIterator((FullEXOLRegSection)this, it);
        }
        
        public override unsafe EXOLRegFileIterator InsertAfter(EXOLRegFileIterator pos, EXOLRegFile p)
        {
            p.owner = true;
            // Mirrors InsertBefore, but p is placed right after the element at pos.
            __POSITION* it = Module1.EXOintpInsertIntpObjectAfter(hIntp, ((RegSectionFileIterator)pos).pos, ((RegFileHandleBase)p).hIntp );
            ((OwnedRegFileBase)p).autonomus = false;
            return new RegSectionFileIterator((FullEXOLRegSection)this, it);
        }
        
    }
    
    
    /// <summary>
    /// Holds the handle of a register, whose children are sections, and makes the container-level
    /// native calls.
    /// </summary>
    public abstract class RegisterHandleBase : ImplEXOLRegister
    {
        public uint hIntp;
        public abstract override bool owner { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        
        public abstract override EXOLRegSectionIterator InsertFirst(EXOLRegSection p);
        public abstract override EXOLRegSectionIterator InsertLast(EXOLRegSection p);
        public abstract override EXOLRegSectionIterator InsertBefore(EXOLRegSectionIterator pos, EXOLRegSection p);
        public abstract override EXOLRegSectionIterator InsertAfter(EXOLRegSectionIterator pos, EXOLRegSection p);
        
        public abstract override EXOLRegSection GetByName(string name, ref EXOLRegSectionIterator i );
        public abstract override EXOLRegSection RemoveAt( EXOLRegSectionIterator i);
        [return: MarshalAs(UnmanagedType.U1)]
        protected unsafe bool TakeOwnership()
        {
            uint h;
            if(hIntp != 0)
            {
                // A nonzero handle is replaced by a handle copy. On failure hIntp keeps its old
                // value and the method returns false.
                h = Module1.EXOintpCopyIntpHandle( hIntp, 0, null, null);
                if( h == 0)
                    return false;
                hIntp = h;
            }
            return (hIntp!= 0);
        }
        public override int GetSize()
        {
            // Uses the handle-size query, as the section base does.
            return Module1.EXOintpGetIntpHandleSize( hIntp);
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool Write(ref string str)
        {
            // str always receives the native text. The method returns false only when that text
            // equals the undefined marker, under a culture-sensitive CompareTo.
            string strtmp = new string( Module1.EXOintpWriteToStringW( hIntp));
            str = strtmp;
            return (strtmp.CompareTo(flgIntp.UndefinedAttr) != 0);
        }
        public override unsafe EXOLRegSectionIterator GetEnumerator()
        {
            // Starts at the all-bits-set position -1, as the section enumerator does. The iterator
            // is bound to this object cast to FullEXOLRegister.
            return new RegisterSectionIterator((FullEXOLRegister)this, unchecked((__POSITION*)(-1)));
        }
    }
    
    
    public abstract partial class OwnedRegisterBase : RegisterHandleBase, IDisposable
    {
        public bool autonomus = false;
        public override bool owner { [return: MarshalAs(UnmanagedType.U1)] get { return autonomus; } }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    
    
    /// <summary>
    /// Adds child access and insertion to an owned register. The children are sections, handled
    /// through the handle-level native calls.
    /// </summary>
    public abstract class RegisterWithSections : OwnedRegisterBase
    {
        internal unsafe FullEXOLRegSection GetSubObjAt(__POSITION* pos)
        {
            // Each call wraps the native handle at pos in a new FullEXOLRegSection.
            return new FullEXOLRegSection(Module1.EXOintpGetIntpHandleAt(hIntp, pos));
        }

        public override unsafe EXOLRegSectionIterator InsertFirst(EXOLRegSection p)
        {
            // owner is set before the native insert, and autonomus is cleared after it. p must
            // derive from OwnedRegSectionBase for both casts to succeed.
            p.owner = true;
            __POSITION* it = Module1.EXOintpInsertIntpHandleFirst(hIntp, ((RegSectionHandleBase)p).hIntp );
            ((OwnedRegSectionBase)p).autonomus = false;
            return new RegisterSectionIterator((FullEXOLRegister)this, it);
        }
        
        public override unsafe EXOLRegSectionIterator InsertLast(EXOLRegSection p)
        {
            p.owner = true;
            // Appends p's handle at the end of the register's native list.
            __POSITION* it = Module1.EXOintpInsertIntpHandleLast(hIntp, ((RegSectionHandleBase)p).hIntp );
            ((OwnedRegSectionBase)p).autonomus = false;
            return new RegisterSectionIterator((FullEXOLRegister)this, it);
        }
        
        public override unsafe EXOLRegSectionIterator InsertBefore(EXOLRegSectionIterator pos, EXOLRegSection p)
        {
            p.owner = true;
            // pos must be a RegisterSectionIterator, whose raw position is passed to the native
            // call. The new section goes ahead of it.
            __POSITION* it = Module1.EXOintpInsertIntpHandleBefore(hIntp, ((RegisterSectionIterator)pos).pos, ((RegSectionHandleBase)p).hIntp );
            ((OwnedRegSectionBase)p).autonomus = false;
            return new RegisterSectionIterator((FullEXOLRegister)this, it);
        }
        
        public override unsafe EXOLRegSectionIterator InsertAfter(EXOLRegSectionIterator pos, EXOLRegSection p)
        {
            p.owner = true;
            // Places the section right after the element at pos, then wraps the returned position
            // in an iterator.
            __POSITION* it = Module1.EXOintpInsertIntpHandleAfter(hIntp, ((RegisterSectionIterator)pos).pos, ((RegSectionHandleBase)p).hIntp );
            ((OwnedRegSectionBase)p).autonomus = false;
            return new RegisterSectionIterator((FullEXOLRegister)this, it);
        }
        
    }
    
    
    /// <summary>
    /// Maps slot 0 to a read-only Name and slot 1 to a writable Value. Both cast this to
    /// FullEXOLHeaderParam.
    /// </summary>
    public abstract class ImplEXOLHeaderParam : EXOLHeaderParam
    {
        public abstract bool owner { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        public abstract int GetSize();
        public abstract string GetByNum(int Index);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool SetAt(int Index, string Value);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool ClearAt(int Index);
        public abstract StringIterator GetEnumerator();

        public virtual unsafe string Name
        { 
            get
            {
                // A null native result becomes the undefined marker text, not null.
                char* n = Module1.EXOintpGetAttributeByNumW(   ((FullEXOLHeaderParam)this).hIntp, 0);
                if (n != null)
                    return new string(n);
                return new string(Module1.EXOintp_UndefinedAttrW);
            }
        }
        
        public virtual unsafe string Value
        { 
            get
            {
                char* n = Module1.EXOintpGetAttributeByNumW(   ((FullEXOLHeaderParam)this).hIntp, 1);
                if (n != null)
                    return new string(n);
                return new string(Module1.EXOintp_UndefinedAttrW);
            }
            // Writes slot 1 through WrapperSteps.Set, the same slot that the getter reads.
            set { WrapperSteps.Set(((FullEXOLHeaderParam)this).hIntp, 1, value); }
        }
        
    }
    
    
    /// <summary>
    /// Header contract. Only the ParamVal indexer is implemented, and it reaches the handle by
    /// casting this to HeaderHandleBase.
    /// </summary>
    public abstract class ImplEXOLHeader : EXOLHeader
    {
        public abstract bool owner { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        public abstract int GetSize();
        public abstract EXOLHeaderParam GetByName(string Name, ref EXOLHeaderParamIterator Pos);
        
        public abstract EXOLHeaderParamIterator InsertFirst(EXOLHeaderParam p);
        public abstract EXOLHeaderParamIterator InsertLast(EXOLHeaderParam p);
        public abstract EXOLHeaderParamIterator InsertBefore(EXOLHeaderParamIterator pos, EXOLHeaderParam p);
        public abstract EXOLHeaderParamIterator InsertAfter(EXOLHeaderParamIterator pos, EXOLHeaderParam p);
        
        public abstract EXOLHeaderParam RemoveAt(EXOLHeaderParamIterator Pos);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool Write(ref string str);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool WriteToFile(string FileName,  uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool Is7bitAscii(uint InFlags, ref uint OutFlags);
        public abstract EXOLHeaderParamIterator GetEnumerator();

        /// <summary>
        /// The value of the header parameter named ParamName, null if there is none.
        /// </summary>
        [IndexerName("ParamVal")]
        public virtual string this[string ParamName]
        {
            get { return WrapperSteps.ValueOf(((HeaderHandleBase)this).hIntp, ParamName); }
        }
    }
    
    
    /// <summary>
    /// Per-object native calls for a header parameter, matching RegFileHandleBase.
    /// </summary>
    public abstract class HeaderParamHandleBase : ImplEXOLHeaderParam
    {
        public uint hIntp;
        public abstract override bool owner { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        [return: MarshalAs(UnmanagedType.U1)]
        protected unsafe bool TakeOwnership()
        {
            uint h;
            if(hIntp != 0)
            {
                // Copies with the object-copy call. A failed copy leaves hIntp unchanged and
                // returns false.
                h = Module1.EXOintpCopyIntpObject( hIntp, 0, null, null);
                if( h == 0)
                    return false;
                hIntp = h;
            }
            return (hIntp!= 0);
        }
        public override int GetSize()
        {
            return Module1.EXOintpGetIntpObjectSize( hIntp);
        }
        
        public override unsafe string GetByNum(int Index)
        {
            // Index is cast to ushort without a range check, so negative or large values wrap
            // before they reach the native layer.
            char* n = Module1.EXOintpGetAttributeByNumW( hIntp, (ushort)Index);
            return n==null? null:new string(n);
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool ClearAt(int Index)
        {
            // The slot keeps its place and holds the undefined marker afterwards. Any nonzero
            // native result means success.
            return (Module1.EXOintpSetAttributeAtW(hIntp, (ushort)Index, Module1.EXOintp_UndefinedAttrW) != 0);
        }
        
        public override StringIterator GetEnumerator()
        {
            return new ObjIterator(this.hIntp);
        }
    }
    
    
    public abstract partial class OwnedHeaderParamBase : HeaderParamHandleBase, IDisposable
    {
        /// <summary>
        /// Cleared by HeaderWithParams after the parameter's handle has been inserted into a
        /// header. owner reads this value.
        /// </summary>
        public bool autonomus = false;
        public override bool owner { [return: MarshalAs(UnmanagedType.U1)] get { return autonomus; } }
        /// <summary>
        /// Calls Dispose(true) and then suppresses finalization, so the object is not released
        /// again through its finalizer.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize( this);
        }
    }
    
    
    public sealed partial class FullEXOLHeaderParam : OwnedHeaderParamBase
    {
        public override StringIterator GetEnumerator()
        {
            // Enumerates the attribute strings of the handle held at the time of the call.
            return new ObjIterator(this.hIntp);
        }
    }
    
    
    /// <summary>
    /// Container-level native calls for a header. Its children are header parameters, which are
    /// inserted through the object-level insert calls.
    /// </summary>
    public abstract class HeaderHandleBase : ImplEXOLHeader
    {
        public uint hIntp;
        public abstract override bool owner { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        
        public abstract override EXOLHeaderParamIterator InsertFirst(EXOLHeaderParam p);
        public abstract override EXOLHeaderParamIterator InsertLast(EXOLHeaderParam p);
        public abstract override EXOLHeaderParamIterator InsertBefore(EXOLHeaderParamIterator pos, EXOLHeaderParam p);
        public abstract override EXOLHeaderParamIterator InsertAfter(EXOLHeaderParamIterator pos, EXOLHeaderParam p);
        
        public abstract override EXOLHeaderParam GetByName(string name, ref EXOLHeaderParamIterator i );
        public abstract override EXOLHeaderParam RemoveAt( EXOLHeaderParamIterator i);
        [return: MarshalAs(UnmanagedType.U1)]
        protected unsafe bool TakeOwnership()
        {
            uint h;
            if(hIntp != 0)
            {
                // A header is copied with the handle-copy call, like the other containers.
                h = Module1.EXOintpCopyIntpHandle( hIntp, 0, null, null);
                if( h == 0)
                    return false;
                hIntp = h;
            }
            return (hIntp!= 0);
        }
        public override int GetSize()
        {
            // Reports the native handle size of this header.
            return Module1.EXOintpGetIntpHandleSize( hIntp);
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool Write(ref string str)
        {
            // str always receives the text. The result is false only when the text equals the
            // undefined marker.
            string strtmp = new string( Module1.EXOintpWriteToStringW( hIntp));
            str = strtmp;
            return (strtmp.CompareTo(flgIntp.UndefinedAttr) != 0);
        }
        public override unsafe EXOLHeaderParamIterator GetEnumerator()
        {
            // Starts at the all-bits-set position -1. The iterator is bound to this object cast to
            // FullEXOLHeader.
            return new HeaderParamIterator((FullEXOLHeader)this, unchecked((__POSITION*)(-1)));
        }
    }
    
    
    public abstract partial class OwnedHeaderBase : HeaderHandleBase, IDisposable
    {
        public bool autonomus = false;
        public override bool owner { [return: MarshalAs(UnmanagedType.U1)] get { return autonomus; } }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    
    
    /// <summary>
    /// Adds child access and insertion to an owned header. Its children are header parameters.
    /// </summary>
    public abstract class HeaderWithParams : OwnedHeaderBase
    {
        internal unsafe FullEXOLHeaderParam GetSubObjAt(__POSITION* pos)
        {
            // Wraps the object at pos in a new FullEXOLHeaderParam on every call. Wrappers are not
            // reused.
            return new FullEXOLHeaderParam(Module1.EXOintpGetIntpObjectAt(hIntp, pos));
        }

        public override unsafe EXOLHeaderParamIterator InsertFirst(EXOLHeaderParam p)
        {
            ((IntpBase)p).owner = true;
            // owner is set through IntpBase here, not through the parameter contract as in the
            // file and section insert methods. The order is the same: set owner, insert the
            // handle, then clear autonomus.
            __POSITION* it = Module1.EXOintpInsertIntpObjectFirst(hIntp, ((HeaderParamHandleBase)p).hIntp );
            ((OwnedHeaderParamBase)p).autonomus = false;
            return new HeaderParamIterator((FullEXOLHeader)this, it);
        }
        
        public override unsafe EXOLHeaderParamIterator InsertLast(EXOLHeaderParam p)
        {
            ((IntpBase)p).owner = true;
            // Appends the parameter's handle at the end of the header's native list.
            __POSITION* it = Module1.EXOintpInsertIntpObjectLast(hIntp, ((HeaderParamHandleBase)p).hIntp );
            ((OwnedHeaderParamBase)p).autonomus = false;
            return new HeaderParamIterator((FullEXOLHeader)this, it);
        }
        
        public override unsafe EXOLHeaderParamIterator InsertBefore(EXOLHeaderParamIterator pos, EXOLHeaderParam p)
        {
            ((IntpBase)p).owner = true;
            // pos must be a HeaderParamIterator, since its raw position is passed to the native
            // call. The parameter is inserted ahead of it.
            __POSITION* it = Module1.EXOintpInsertIntpObjectBefore(hIntp, ((HeaderParamIterator)pos).pos, ((HeaderParamHandleBase)p).hIntp );
            ((OwnedHeaderParamBase)p).autonomus = false;
            return new HeaderParamIterator((FullEXOLHeader)this, it);
        }
        
        public override unsafe EXOLHeaderParamIterator InsertAfter(EXOLHeaderParamIterator pos, EXOLHeaderParam p)
        {
            ((IntpBase)p).owner = true;
            // Inserts right after the element at pos, and returns an iterator at the position the
            // native call reports.
            __POSITION* it = Module1.EXOintpInsertIntpObjectAfter(hIntp, ((HeaderParamIterator)pos).pos, ((HeaderParamHandleBase)p).hIntp );
            ((OwnedHeaderParamBase)p).autonomus = false;
            return new HeaderParamIterator((FullEXOLHeader)this, it);
        }
        
    }
    
}
