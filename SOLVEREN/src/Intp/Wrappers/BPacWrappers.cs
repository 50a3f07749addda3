/*
 * Managed wrappers over native interpreter handles for rulers with their columns and bodies with
 * their rows. Each class keeps its native handle in hIntp and passes reads, writes and list edits
 * to Module1. Columns and rows hold numbered string attributes and use the Object variants of the
 * native calls; rulers and bodies hold columns and rows at __POSITION slots and use the Handle
 * variants. Ownership travels through the autonomus flag: the owner setter copies the native data
 * to take it, inserting a child clears the flag, RemoveAt sets it, and Dispose hands it to the
 * WrapperSteps delete step in each partial file.
 */
using System;
using System.Runtime.InteropServices;

using SOLVEREN.EXOintp1;

namespace Intp.Wrappers
{
	/// <summary>
	/// Shared behaviour for native-backed columns; owner is left abstract so that subclasses decide
	/// how it is read and how it is taken.
	/// </summary>
	public abstract class IntpColumnBase : ImplBPacColumn
	{
		/// <summary>
		/// Native interpreter handle, passed straight to Module1 by every member here without any
		/// check for 0.
		/// </summary>
		public uint hIntp;
		/// <summary>
		/// Both accessors are marshalled as one-byte booleans; DisposableColumnBase supplies the
		/// getter and FullBPacColumn the setter.
		/// </summary>
		abstract public override bool owner
		{	[return: MarshalAs(UnmanagedType.U1)] get;
			[param: MarshalAs(UnmanagedType.U1)] set;
		}

		/// <summary>
		/// Replaces hIntp with a fresh native copy of the column and returns true, so the wrapper
		/// holds data no ruler refers to.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		protected unsafe bool TakeOwnership()
		{
			uint h;
			if(hIntp!=0)
			{	h=Module1.EXOintpCopyIntpObject(hIntp,0,null,null);
				// A failed copy returns false and leaves hIntp holding the old handle.
				if(h==0)
					return false;
				hIntp=h;
			}
			// A zero handle never gets copied, so this returns false for it.
			return hIntp!=0 ? true : false;
		}
		/// <summary>
		/// The count is read from the native object on every call; nothing is cached here.
		/// </summary>
		public override int GetSize()
		{	return Module1.EXOintpGetIntpObjectSize(hIntp);
		}
		/// <summary>
		/// The index is cast to ushort, so outside a checked context it wraps: 65537 reads
		/// attribute 1 and -1 reads attribute 65535.
		/// </summary>
		public override unsafe string GetByNum(int i)
		{	char* pc;
			pc=Module1.EXOintpGetAttributeByNumW(hIntp,(ushort)i);
			// Returns null for a missing attribute, where Type and Name return the undefined
			// marker instead.
			return pc!=null ? new string(pc) : null;
		}
		/// <summary>
		/// Clears slot i by writing Module1.EXOintp_UndefinedAttrW into it; any nonzero native
		/// result maps to true.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ClearAt(int i)
		{	return Module1.EXOintpSetAttributeAtW(hIntp,(ushort)i,Module1.EXOintp_UndefinedAttrW)!=0 ? true : false;
		}

		/// <summary>
		/// The iterator gets a copy of the handle value, so a later TakeOwnership that replaces
		/// hIntp does not redirect an iterator that already exists.
		/// </summary>
		public override StringIterator GetEnumerator()
		{	return new ObjIterator(hIntp);
		}
	}

	public abstract partial class DisposableColumnBase : IntpColumnBase, IDisposable
	{
		/// <summary>
		/// Starts false, is set by the owner setter through TakeOwnership, is cleared after the
		/// column is inserted into a ruler, and is set again by RemoveAt; Dispose passes it to the
		/// delete step.
		/// </summary>
		public bool autonomus;

		/// <summary>
		/// Owner only reflects autonomus; a column that has been inserted into a ruler reports
		/// false.
		/// </summary>
		public override bool owner
		{	[return: MarshalAs(UnmanagedType.U1)]
			get { return autonomus; }
		}
		// IDisposable

		public void Dispose()
		{
			// Dispose(bool) is declared in the DisposableColumnBase partial file and passes hIntp
			// and autonomus to WrapperSteps.DeleteObject.
			Dispose(true);
			// Finalization is suppressed only after Dispose(true) returns.
			GC.SuppressFinalize(this);
		}		
	}
	/// <summary>
	/// Concrete column built from a bare handle with autonomus false, so a column obtained from a
	/// ruler does not own its native data until owner is set to true.
	/// </summary>
	public sealed class FullBPacColumn : DisposableColumnBase
	{
		internal FullBPacColumn(uint hIntp)
		{	this.hIntp = hIntp;
		}
		/// <summary>
		/// One-way setter: only true on a non-owning column takes a copy; false, or true on a
		/// column that already owns its data, does nothing.
		/// </summary>
		public override bool owner
		{	set { if (value && !autonomus) autonomus = TakeOwnership(); }
		}
		/// <summary>
		/// Column indices go to WrapperSteps.Set unshifted, unlike FullBPacRow, which adds one.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool SetAt(int Index, string Value)
		{	return WrapperSteps.Set(hIntp, Index, Value);
		}
		public sealed override StringIterator GetEnumerator()
		{	return new ObjIterator(hIntp);
		}
	}

	/// <summary>
	/// List-level base for rulers: size and copying use the Handle variants of the native calls,
	/// not the Object ones used by columns.
	/// </summary>
	public abstract class IntpRulerBase : ImplBPacRuler
	{
		public uint hIntp;
		abstract public override bool owner
		{	[return: MarshalAs(UnmanagedType.U1)] get;
			[param: MarshalAs(UnmanagedType.U1)] set;
		}

		/// <summary>
		/// Redeclared abstract, so InsertableRulerBase and FullBPacRuler must supply the list edits
		/// and the lookup.
		/// </summary>
		abstract public override BPacColumnIterator InsertFirst(BPacColumn p);
		abstract public override BPacColumnIterator InsertLast(BPacColumn p);
		abstract public override BPacColumnIterator InsertBefore(BPacColumnIterator pos, BPacColumn p);
		abstract public override BPacColumnIterator InsertAfter(BPacColumnIterator pos, BPacColumn p);
		abstract public override BPacColumn GetByName(string name, ref BPacColumnIterator i);
		abstract public override BPacColumn RemoveAt(BPacColumnIterator i);

		/// <summary>
		/// Follows the same copy-and-replace rule as the column version, but copies the whole ruler
		/// with EXOintpCopyIntpHandle.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		protected unsafe bool TakeOwnership()
		{
			uint h;
			if(hIntp!=0)
			{	h=Module1.EXOintpCopyIntpHandle(hIntp,0,null,null);
				if(h==0)
					return false;
				hIntp=h;
			}
			return hIntp!=0 ? true : false;
		}
					
		public override int GetSize()
		{	return Module1.EXOintpGetIntpHandleSize(hIntp);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Write(ref string str)
		{	string str2;
			// The native char* is copied into a managed string inside this block, so str does not
			// depend on the native buffer afterwards.
			unsafe
			{	str2 = new string(Module1.EXOintpWriteToStringW(hIntp));
			}
			str = str2;
			// Returns true only when the written text differs from the undefined marker; the text
			// is stored in str either way.
			return str2.CompareTo(flgIntp.UndefinedAttr)!=0 ? true : false;
		}

		/// <summary>
		/// Starts at position -1 with no initial MoveNext, so unlike FullBPacBody no leading item
		/// is skipped; the cast throws for any ruler that is not a FullBPacRuler.
		/// </summary>
		public override unsafe BPacColumnIterator GetEnumerator()
		{	return new RulerColumnIterator((FullBPacRuler)this, unchecked((__POSITION*)(-1)));
		}
	}

	public abstract partial class DisposableRulerBase : IntpRulerBase, IDisposable
	{
		/// <summary>
		/// Ruler ownership flag, which Dispose hands to WrapperSteps.DeleteHandle together with
		/// hIntp.
		/// </summary>
		public bool autonomus;
		public override bool owner
		{	[return: MarshalAs(UnmanagedType.U1)]
			get { return autonomus; }
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}		
	}

	/// <summary>
	/// Holds the list edits shared by rulers: each insert first makes the column own its native
	/// data, then hands that data to the ruler, then marks the wrapper as not owning it.
	/// </summary>
	public abstract class InsertableRulerBase : DisposableRulerBase
	{
		/// <summary>
		/// Wraps the column at pos with autonomus left false, so the returned wrapper does not own
		/// it; RemoveAt sets the flag after unlinking.
		/// </summary>
		internal unsafe FullBPacColumn GetSubObjAt(__POSITION* pos)
		{	return new FullBPacColumn(Module1.EXOintpGetIntpObjectAt(hIntp,pos));
		}

		/// <summary>
		/// Marks the column as owned before it is inserted; after insertion autonomus is cleared,
		/// so owner reads false once the ruler holds the column.
		/// </summary>
		public override unsafe BPacColumnIterator InsertFirst(BPacColumn p)
		{	p.owner = true;
			// The returned position is wrapped as an iterator on this ruler, so this must be a
			// FullBPacRuler or the cast throws.
			__POSITION* u = Module1.EXOintpInsertIntpObjectFirst(hIntp,((IntpColumnBase)p).hIntp);
			((DisposableColumnBase)p).autonomus = false;
			return new RulerColumnIterator((FullBPacRuler)this,u);
		}
		public override unsafe BPacColumnIterator InsertLast(BPacColumn p)
		{	p.owner = true;
			// A column taken from GetByName or an iterator has autonomus false, so the owner step
			// above copied it, and the ruler receives that copy rather than the column's previous
			// native data.
			__POSITION* u = Module1.EXOintpInsertIntpObjectLast(hIntp,((IntpColumnBase)p).hIntp);
			((DisposableColumnBase)p).autonomus = false;
			return new RulerColumnIterator((FullBPacRuler)this,u);
		}
		/// <summary>
		/// The native insert places the column before the slot in pos, and the position it returns
		/// is wrapped as the result.
		/// </summary>
		public override unsafe BPacColumnIterator InsertBefore(BPacColumnIterator pos, BPacColumn p)
		{	p.owner = true;
			// The position must come from a RulerColumnIterator; any other iterator type makes the
			// cast throw.
			__POSITION* u = Module1.EXOintpInsertIntpObjectBefore(hIntp,((RulerColumnIterator)pos).pos,((IntpColumnBase)p).hIntp);
			((DisposableColumnBase)p).autonomus = false;
			return new RulerColumnIterator((FullBPacRuler)this,u);
		}
		/// <summary>
		/// Works like InsertBefore but places the column after pos, which must also be a
		/// RulerColumnIterator.
		/// </summary>
		public override unsafe BPacColumnIterator InsertAfter(BPacColumnIterator pos, BPacColumn p)
		{	p.owner = true;
			__POSITION* u = Module1.EXOintpInsertIntpObjectAfter(hIntp,((RulerColumnIterator)pos).pos,((IntpColumnBase)p).hIntp);
			((DisposableColumnBase)p).autonomus = false;
			return new RulerColumnIterator((FullBPacRuler)this,u);
		}
	}

	/// <summary>
	/// Row counterpart of IntpColumnBase using the same Object-level native calls; FullBPacRow adds
	/// index shifting on top of it.
	/// </summary>
	public abstract class IntpRowBase : ImplBPacRow
	{
		public uint hIntp;

		abstract public override bool owner
		{	[return: MarshalAs(UnmanagedType.U1)] get;
			[param: MarshalAs(UnmanagedType.U1)] set;
		}

		/// <summary>
		/// Follows the same copy-and-replace ownership rule as for columns: a failed copy returns
		/// false and keeps the old handle.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		protected unsafe bool TakeOwnership()
		{
			uint h;
			if(hIntp!=0)
			{	h=Module1.EXOintpCopyIntpObject(hIntp,0,null,null);
				if(h==0)
					return false;
				hIntp=h;
			}
			return hIntp!=0 ? true : false;
		}
		public override int GetSize()
		{	return Module1.EXOintpGetIntpObjectSize(hIntp);
		}
		public override unsafe string GetByNum(int i)
		{	char* pc;
			pc=Module1.EXOintpGetAttributeByNumW(hIntp,(ushort)i);
			return pc!=null ? new string(pc) : null;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ClearAt(int i)
		{	return Module1.EXOintpSetAttributeAtW(hIntp,(ushort)i,Module1.EXOintp_UndefinedAttrW)!=0 ? true : false;
		}

		/// <summary>
		/// Base rows iterate all attributes with ObjIterator; FullBPacRow replaces this with
		/// BPacItemIterator.
		/// </summary>
		public override StringIterator GetEnumerator()
		{	return new ObjIterator(hIntp);
		}
	}

	public abstract partial class DisposableRowBase : IntpRowBase, IDisposable
	{
		/// <summary>
		/// Row ownership flag: cleared when a body takes the row, set when RemoveAt returns it, and
		/// passed to WrapperSteps.DeleteObject on Dispose.
		/// </summary>
		public bool autonomus;

		public override bool owner
		{	[return: MarshalAs(UnmanagedType.U1)]
			get { return autonomus; }
		}
		// IDisposable

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}		
	} 	

	/// <summary>
	/// Concrete row whose public indices sit one slot lower than the native ones, unlike
	/// FullBPacColumn.
	/// </summary>
	public sealed class FullBPacRow : DisposableRowBase
	{
		internal FullBPacRow(uint hIntp)
		{	this.hIntp = hIntp;
		}
		/// <summary>
		/// Uses the same one-way setter as FullBPacColumn: only true on a non-owning row copies it.
		/// </summary>
		public override bool owner
		{	set { if (value && !autonomus) autonomus = TakeOwnership(); }
		}
		/// <summary>
		/// Row attributes are shifted by one, so caller index 0 reads native attribute 1.
		/// </summary>
		public sealed override string GetByNum(int Index)
		{	return base.GetByNum(Index+1);
		}
		/// <summary>
		/// Example: ClearAt(2) writes the undefined marker into native slot 3; Index 65535 becomes
		/// 65536, which the ushort cast wraps to slot 0 outside a checked context.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public sealed override unsafe bool ClearAt(int Index)
		{	return Module1.EXOintpSetAttributeAtW(hIntp,(ushort)(Index+1),Module1.EXOintp_UndefinedAttrW)!=0 ? true : false;
		}

		/// <summary>
		/// The index is shifted here and passed on as an int, so SetAt(0, v) writes native
		/// attribute 1.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public sealed override bool SetAt(int Index, string Value)
		{	return WrapperSteps.Set(hIntp, Index+1, Value);
		}

		/// <summary>
		/// Rows enumerate through BPacItemIterator rather than the ObjIterator that columns use.
		/// </summary>
		public sealed override StringIterator GetEnumerator()
		{	return new BPacItemIterator(hIntp);
		}
	}

	/// <summary>
	/// List-level base for bodies, parallel to IntpRulerBase but holding rows instead of columns.
	/// </summary>
	public abstract class IntpBodyBase : ImplBPacBody
	{
		public uint hIntp;
		abstract public override bool owner
		{	[return: MarshalAs(UnmanagedType.U1)] get;
			[param: MarshalAs(UnmanagedType.U1)] set;
		}

		/// <summary>
		/// Redeclared abstract, so InsertableBodyBase and FullBPacBody must supply the row edits
		/// and the lookup.
		/// </summary>
		abstract public override BPacRowIterator InsertFirst(BPacRow p);
		abstract public override BPacRowIterator InsertLast(BPacRow p);
		abstract public override BPacRowIterator InsertBefore(BPacRowIterator pos, BPacRow p);
		abstract public override BPacRowIterator InsertAfter(BPacRowIterator pos, BPacRow p);
		abstract public override BPacRow GetByName(string name, ref BPacRowIterator i);
		abstract public override BPacRow RemoveAt(BPacRowIterator i);

		/// <summary>
		/// Copies the whole body list with EXOintpCopyIntpHandle; on failure it returns false and
		/// keeps the old handle.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		protected unsafe bool TakeOwnership()
		{
			uint h;
			if(hIntp!=0)
			{	h=Module1.EXOintpCopyIntpHandle(hIntp,0,null,null);
				if(h==0)
					return false;
				hIntp=h;
			}
			return hIntp!=0 ? true : false;
		}
					
		public override int GetSize()
		{	return Module1.EXOintpGetIntpHandleSize(hIntp);
		}
		/// <summary>
		/// Mirrors IntpRulerBase.Write, taking its text from the body's handle.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Write(ref string str)
		{	string str2;
			unsafe
			{	str2 = new string(Module1.EXOintpWriteToStringW(hIntp));
			}
			str = str2;
			return str2.CompareTo(flgIntp.UndefinedAttr)!=0 ? true : false;
		}

		/// <summary>
		/// Base enumeration starts at -1 with no skip; FullBPacBody overrides it to step past the
		/// row template.
		/// </summary>
		public override unsafe BPacRowIterator GetEnumerator()
		{	return new BodyRowIterator((FullBPacBody)this, unchecked((__POSITION*)(-1)));
		}
	}

	public abstract partial class DisposableBodyBase : IntpBodyBase, IDisposable
	{
		/// <summary>
		/// Body ownership flag, which Dispose hands to WrapperSteps.DeleteHandle.
		/// </summary>
		public bool autonomus;
		public override bool owner
		{	[return: MarshalAs(UnmanagedType.U1)]
			get { return autonomus; }
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}		
	}

	/// <summary>
	/// Row insertion for bodies, following the same owner, insert and clear order as the ruler
	/// inserts.
	/// </summary>
	public abstract class InsertableBodyBase : DisposableBodyBase
	{
		/// <summary>
		/// Returns a row wrapper with autonomus false, so the body still owns the row it wraps.
		/// </summary>
		internal unsafe FullBPacRow GetSubObjAt(__POSITION* pos)
		{	return new FullBPacRow(Module1.EXOintpGetIntpObjectAt(hIntp,pos));
		}

		/// <summary>
		/// Same ownership order as for ruler inserts: set owner, insert the native row, then clear
		/// autonomus.
		/// </summary>
		public override unsafe BPacRowIterator InsertFirst(BPacRow p)
		{	p.owner = true;
			// For a row taken from GetByName, the owner step above copied it first, so the body
			// receives the copy and not the row's previous native data.
			__POSITION* u = Module1.EXOintpInsertIntpObjectFirst(hIntp,((IntpRowBase)p).hIntp);
			((DisposableRowBase)p).autonomus = false;
			return new BodyRowIterator((FullBPacBody)this,u);
		}
		public override unsafe BPacRowIterator InsertLast(BPacRow p)
		{	p.owner = true;
			__POSITION* u = Module1.EXOintpInsertIntpObjectLast(hIntp,((IntpRowBase)p).hIntp);
			((DisposableRowBase)p).autonomus = false;
			return new BodyRowIterator((FullBPacBody)this,u);
		}
		/// <summary>
		/// The native insert places the row before the slot in pos, and the position it returns
		/// becomes the result.
		/// </summary>
		public override unsafe BPacRowIterator InsertBefore(BPacRowIterator pos, BPacRow p)
		{	p.owner = true;
			// The position must come from a BodyRowIterator; any other iterator type throws on the
			// cast.
			__POSITION* u = Module1.EXOintpInsertIntpObjectBefore(hIntp,((BodyRowIterator)pos).pos,((IntpRowBase)p).hIntp);
			((DisposableRowBase)p).autonomus = false;
			return new BodyRowIterator((FullBPacBody)this,u);
		}
		/// <summary>
		/// Works like InsertBefore but inserts after pos, which must also be a BodyRowIterator.
		/// </summary>
		public override unsafe BPacRowIterator InsertAfter(BPacRowIterator pos, BPacRow p)
		{	p.owner = true;
			__POSITION* u = Module1.EXOintpInsertIntpObjectAfter(hIntp,((BodyRowIterator)pos).pos,((IntpRowBase)p).hIntp);
			((DisposableRowBase)p).autonomus = false;
			return new BodyRowIterator((FullBPacBody)this,u);
		}
	}

	/// <summary>
	/// Concrete body: lookup, removal, file output and text checks all go to WrapperSteps or
	/// Module1 with this body's handle.
	/// </summary>
	public sealed class FullBPacBody : InsertableBodyBase
	{
		internal FullBPacBody(uint hIntp)
		{	this.hIntp = hIntp;
		}
		public override bool owner
		{	set { if (value && !autonomus) autonomus = TakeOwnership(); }
		}

		/// <summary>
		/// i is assigned on every call, even when no row matches and null is returned; a returned
		/// row does not own its native data.
		/// </summary>
		public override unsafe BPacRow GetByName(string name, ref BPacRowIterator i)
		{	__POSITION* pos;
			uint h = WrapperSteps.ByName(hIntp, name, &pos);
			i = new BodyRowIterator(this, pos);
			return h!=0 ? new FullBPacRow(h) : null;
		}
		/// <summary>
		/// The row at pos is wrapped before EXOintpRemoveAt runs and then marked autonomus, so
		/// Dispose passes a true flag to DeleteObject for it.
		/// </summary>
		public override unsafe BPacRow RemoveAt(BPacRowIterator i)
		{	__POSITION* pos = ((BodyRowIterator)i).pos;
			FullBPacRow p = GetSubObjAt(pos);
			Module1.EXOintpRemoveAt(hIntp, pos);
			p.autonomus = true;
			return p;
		}
		/// <summary>
		/// Write runs first and supplies both the success flag and the text that ToFile writes;
		/// Write stores the text whatever its result.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage)
		{	string str = null;
			return WrapperSteps.ToFile(Write(ref str), str, FileName, InFlags, ref OutFlags, ObjName);
		}
		/// <summary>
		/// Checks whether the body's text converts to Codepage, using WrapperSteps with the native
		/// handle; OutFlags is filled in by that call.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags)
		{	return WrapperSteps.IsConvertableToCodepage(hIntp, Codepage, InFlags, ref OutFlags);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Is7bitAscii(uint InFlags, ref uint OutFlags)
		{	return WrapperSteps.Is7bitAscii(hIntp, InFlags, ref OutFlags);
		}

		public sealed override unsafe BPacRowIterator GetEnumerator()
		{
			// Starts before the first entry at -1 and moves past body item 0, the row template,
			// so enumeration begins with the first real row.
			BPacRowIterator i = new BodyRowIterator(this, unchecked((__POSITION*)(-1)));
			if(i!=null)
			{
				i.MoveNext();
			}
			return i;
		}
	}
}
