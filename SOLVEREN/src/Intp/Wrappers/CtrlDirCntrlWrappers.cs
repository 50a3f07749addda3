using System;
using SOLVEREN.EXOintp1;

namespace Intp.Wrappers {
public abstract class ImplCtrlDirCntrl : CtrlDirCntrl {
	public abstract bool owner { get; set; }

	public abstract int GetSize ();
	public abstract string GetByNum(int Index);
	public abstract bool SetAt(int Index, string Value);
	public abstract bool ClearAt(int Index);
	public abstract StringIterator GetEnumerator();
	

	public virtual unsafe string Name {
		get {
			// The cast to FullCtrlDirCntrl means these properties only work on
			// FullCtrlDirCntrl instances; any other subclass throws InvalidCastException.
			char *p = Module1.EXOintpGetAttributeByNumW(((FullCtrlDirCntrl)this).hIntp, 0);
			// A missing name comes back as the undefined marker text, never null, unlike GetByNum.
			return p != null ? new string(p) : new string(Module1.EXOintp_UndefinedAttrW);
		}
	}
	public virtual unsafe byte PLA {
		get {
			char *p = Module1.EXOintpGetAttributeByNumW(((FullCtrlDirCntrl)this).hIntp, 1);
			// The number is parsed with _wtoi and truncated to a byte, so 300 becomes 44; a
			// missing attribute gives 0.
			if (p != null) return (byte)Module1._wtoi(p); else return 0;
		}
	}
	public virtual unsafe byte ELA {
		get {
			char *p = Module1.EXOintpGetAttributeByNumW(((FullCtrlDirCntrl)this).hIntp, 2);
			if (p != null) return (byte)Module1._wtoi(p); else return 0;
		}
	}
	public virtual unsafe string Title {
		get {
			// The title is attribute 4 and the comment attribute 3, so property order differs from
			// index order.
			char *p = Module1.EXOintpGetAttributeByNumW(((FullCtrlDirCntrl)this).hIntp, 4);
			return p != null ? new string(p) : new string(Module1.EXOintp_UndefinedAttrW);
		}
	}
	public virtual unsafe string Model {
		get {
			char *p = Module1.EXOintpGetAttributeByNumW(((FullCtrlDirCntrl)this).hIntp, 5);
			return p != null ? new string(p) : new string(Module1.EXOintp_UndefinedAttrW);
		}
	}
	public virtual unsafe string Comment {
		get {
			char *p = Module1.EXOintpGetAttributeByNumW(((FullCtrlDirCntrl)this).hIntp, 3);
			return p != null ? new string(p) : new string(Module1.EXOintp_UndefinedAttrW);
		}
	}

} /*class ImplCtrlDirCntrl*/


public abstract class ImplCtrlDir : CtrlDir {
	public abstract bool owner { get; set; }

	public abstract int GetSize ();
	public abstract CtrlDirCntrl GetByName(string Name, ref CtrlDirCntrlIterator Pos);
	public abstract CtrlDirCntrlIterator InsertFirst(CtrlDirCntrl p);
	public abstract CtrlDirCntrlIterator InsertLast(CtrlDirCntrl p);
	public abstract CtrlDirCntrlIterator InsertBefore(CtrlDirCntrlIterator pos, CtrlDirCntrl p);
	public abstract CtrlDirCntrlIterator InsertAfter(CtrlDirCntrlIterator pos, CtrlDirCntrl p);
	public abstract CtrlDirCntrl RemoveAt(CtrlDirCntrlIterator Pos);
	public abstract bool Write(ref string str);
	public abstract bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);
	public abstract bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);
	public abstract bool Is7bitAscii(uint InFlags, ref uint OutFlags);
	public abstract CtrlDirCntrlIterator GetEnumerator();

} /*class ImplCtrlDir*/

public abstract class IntpCtrlDirCntrl : ImplCtrlDirCntrl {
	public uint hIntp;
	public abstract override bool owner { get; set; }

	/// <summary>
	/// Same copy-on-take rule as for variables; a failed copy keeps the borrowed handle and returns
	/// false.
	/// </summary>
	protected unsafe bool TakeOwnership()
	{
		uint h;
	
		if (hIntp != 0) {
			h = Module1.EXOintpCopyIntpObject(hIntp, 0, null, null);
			if (h == 0) return false;
			hIntp = h;
		}
		return hIntp != 0;
	}
	
	public override int GetSize()
	{
		return Module1.EXOintpGetIntpObjectSize(hIntp);
	}

	public override unsafe string GetByNum(int Index)
	{
		// Index wraps through the ushort cast in the same way as for variables.
		char *p = Module1.EXOintpGetAttributeByNumW(hIntp, (ushort)Index);
		if (p != null) {
			return new string(p);
		}
		else {
			return null;
		}
	}

	public override unsafe bool ClearAt(int Index)
	{
		return Module1.EXOintpSetAttributeAtW(hIntp, (ushort)Index, Module1.EXOintp_UndefinedAttrW) != 0;
	}

	public override StringIterator GetEnumerator()
	{
		return new ObjIterator(hIntp);
	}
}

public abstract partial class OwnedIntpCtrlDirCntrl : IntpCtrlDirCntrl, IDisposable {
	public bool autonomus;
	public override bool owner { 
		get {return autonomus;}
	}
	
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}

public sealed partial class FullCtrlDirCntrl : OwnedIntpCtrlDirCntrl {
	public sealed override StringIterator GetEnumerator()
	{
		return new ObjIterator(hIntp);
	}
}

}
