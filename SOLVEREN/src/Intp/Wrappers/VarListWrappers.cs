/*
 * Wraps native interpreter handles, held as a uint hIntp and driven through Module1 calls, in a
 * hierarchy of variable and variable-list classes. ImplVarList declares the list operations and
 * builds standalone variables. IntpVariable and IntpVarList forward size, attribute, write and
 * copy requests to the native handle. The Owned classes report ownership from an autonomus flag,
 * which list insertion clears once a variable's handle has been passed into the list. FullVarList
 * is the sealed concrete list and adds class information.
 */
using System;
using SOLVEREN.EXOintp1;
using static SOLVEREN.EXOcom;

namespace Intp.Wrappers {
public abstract class ImplVarList : VarList {
	public abstract bool owner { get;set; }

	public abstract int GetSize ();
	public abstract Variable GetByName(string Name, ref VariableIterator Pos);
	public abstract VariableIterator InsertFirst(Variable p);
	public abstract VariableIterator InsertLast(Variable p);
	public abstract VariableIterator InsertBefore(VariableIterator pos, Variable p);
	public abstract VariableIterator InsertAfter(VariableIterator pos, Variable p);
	public abstract Variable RemoveAt(VariableIterator Pos);
	public abstract bool Write(ref string str, uint InFlags, ref uint OutFlags, string ObjName);

	public virtual Variable NewVariable(string VarType, string Name, string Value,
	                                                     string Comment, int StrLen) {
		FullVariable p = FullVariable.ConstructHelper(VarType, Name, Value, Comment, StrLen);
		// A freshly built variable belongs to no list, so it reports itself as owner until an
		// insert method clears this flag.
		p.autonomus = true;
		return p;
	}
	
	public virtual Variable NewVariable(DataType VarType, string Name, string Value,
	                                                     string Comment, int StrLen) {
		// Converts the enum to its type letter and delegates to the string overload, so both
		// overloads yield the same kind of autonomous variable.
		return NewVariable(FullVariable.TypeLetter(VarType), Name, Value, Comment, StrLen);
	}

	public abstract bool Write(ref string str);
	public abstract bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);
	public abstract bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);
	public abstract bool Is7bitAscii(uint InFlags, ref uint OutFlags);
	public abstract VariableIterator GetEnumerator();
	public abstract DataClass Class { get; }
}

public abstract class IntpVariable : ImplVariable {
	public uint hIntp;
	public abstract override bool owner { get; set; }
	
	/// <summary>
	/// Replaces hIntp with a native copy of the object; returns false when the copy fails or when
	/// there was no handle to copy.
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
		// The index is cast to ushort, so out-of-range values wrap: 65536 becomes 0 and -1 becomes
		// 65535.
		char* p = Module1.EXOintpGetAttributeByNumW(hIntp, (ushort)Index);
		if (p != null) {
			return new string(p);
		}
		else {
			return null;
		}
	}

	public override unsafe bool ClearAt(int Index)
	{
		// Clears a slot by writing the undefined-attribute marker; a nonzero native result counts
		// as success.
		return Module1.EXOintpSetAttributeAtW(hIntp, (ushort)Index, Module1.EXOintp_UndefinedAttrW) != 0;
	}

	public override StringIterator GetEnumerator()
	{
		return new ObjIterator(hIntp);
	}
}

public abstract partial class OwnedIntpVariable : IntpVariable, IDisposable {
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

public abstract class IntpVarList : ImplVarList {
	public uint hIntp;
	public abstract override bool owner { get; set; }

	/// <summary>
	/// Same copy-and-replace scheme as IntpVariable.TakeOwnership, but it uses the handle-level
	/// native copy call.
	/// </summary>
	protected unsafe bool TakeOwnership()
	{
		uint h;
	
		if (hIntp != 0) {
			h =  Module1.EXOintpCopyIntpHandle(hIntp, 0, null, null);
			if (h == 0) return false;
			hIntp = h;
		}
		return hIntp != 0;
	}
	
	public override int GetSize()
	{
		return Module1.EXOintpGetIntpHandleSize(hIntp);
	}
	
	public abstract override VariableIterator InsertFirst(Variable p);
	public abstract override VariableIterator InsertLast(Variable p);
	public abstract override VariableIterator InsertBefore(VariableIterator pos, Variable p);
	public abstract override VariableIterator InsertAfter(VariableIterator pos, Variable p);

	public abstract override Variable GetByName(string name, ref VariableIterator i);
	public abstract override Variable RemoveAt(VariableIterator i);

	public override unsafe bool Write(ref string str)
	{
		string s = new string(Module1.EXOintpWriteToStringW(this.hIntp));
		str = s;
		// The string is always handed back, but the call reports failure when the native output
		// equals the undefined-attribute marker.
		return s.CompareTo(flgIntp.UndefinedAttr) != 0;
	}

	public override unsafe VariableIterator GetEnumerator()
	{
		// The cast requires this instance to be a FullVarList; any other subclass gets an
		// InvalidCastException. The -1 position matches the one used by FullVarList's own
		// override.
		return new VariableListIterator((FullVarList)this, unchecked((__POSITION*)(-1)));
	}
}

public abstract partial class OwnedIntpVarList : IntpVarList, IDisposable {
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

public abstract class InsertableIntpVarList : OwnedIntpVarList {
	/// <summary>
	/// Builds a new FullVariable wrapper around the native object at that position on every call.
	/// </summary>
	internal unsafe FullVariable GetSubObjAt(__POSITION *pos)
	{
		return new FullVariable(Module1.EXOintpGetIntpObjectAt(hIntp, pos));
	}

	public override unsafe VariableIterator InsertFirst(Variable p) {
		// Each insert sets owner first, passes the variable's handle to the native list, and then
		// clears autonomus, so the variable reads as not owner afterwards. p must be an
		// OwnedIntpVariable, or the casts throw.
		p.owner = true;
		__POSITION *pos = Module1.EXOintpInsertIntpObjectFirst(hIntp, ((IntpVariable)p).hIntp);
		((OwnedIntpVariable)p).autonomus = false;
		return new VariableListIterator((FullVarList)this, pos);
	}

	public override unsafe VariableIterator InsertLast(Variable p) {
		p.owner = true;
		__POSITION *pos = Module1.EXOintpInsertIntpObjectLast(hIntp, ((IntpVariable)p).hIntp);
		((OwnedIntpVariable)p).autonomus = false;
		return new VariableListIterator((FullVarList)this, pos);
	}

	public override unsafe VariableIterator InsertBefore(VariableIterator pos, Variable p) {
		p.owner = true;
		// pos must be a VariableListIterator, because its raw native position is handed to the
		// insert call.
		__POSITION *pos2 = Module1.EXOintpInsertIntpObjectBefore(hIntp, ((VariableListIterator)pos).pos, ((IntpVariable)p).hIntp);
		((OwnedIntpVariable)p).autonomus = false;
		return new VariableListIterator((FullVarList)this, pos2);
	}

	public override unsafe VariableIterator InsertAfter(VariableIterator pos, Variable p) {
		p.owner = true;
		__POSITION *pos2 = Module1.EXOintpInsertIntpObjectAfter(hIntp,((VariableListIterator)pos).pos, ((IntpVariable)p).hIntp);
		((OwnedIntpVariable)p).autonomus = false;
		return new VariableListIterator((FullVarList)this, pos2);
	}
}

public sealed partial class FullVarList:InsertableIntpVarList {
	internal DataClass ClassInfo;

	public sealed override unsafe VariableIterator GetEnumerator()
	{
		return new VariableListIterator(this, unchecked((__POSITION*)(-1)));
	}
	
	public override DataClass Class {
		get {
			// A list with no handle reports the wild class instead of the stored ClassInfo.
			if (hIntp == 0) return DataClass.wild;
			return ClassInfo;
		}
	}
} /*class FullVarList*/

}
