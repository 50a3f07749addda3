/*
 * Declares the contracts for several lists of named items: profiles of sections holding
 * parameters, variable lists, and lists of columns, command-line parameters, control entries,
 * header parameters, register files and register sections. Each list interface combines lookup by
 * name with insertion and removal at positions held in a typed iterator. Each list interface also
 * redeclares the write and codepage-check members of its base interfaces. Iterators follow the
 * Current, MoveNext and Reset shape. Profile, ProfileSection, ProfileParam, VarList and Variable
 * return such an iterator from GetEnumerator, so they can be walked with foreach. Only contracts
 * are declared here, with no method bodies.
 */
using System;

namespace SOLVEREN {

/*This namespace encapsulates internal LanraVik.
Don't use elements of this namespace outside the library.*/
namespace EXOintp1 {


/// <summary>
/// List contract for BPacColumn items, built on IntpBase and TBPacRuler. Each insert returns a
/// BPacColumnIterator and RemoveAt returns a BPacColumn, so positions and items pass between calls
/// as values of these two types.
/// </summary>
public interface IBPacColumnList : IntpBase, TBPacRuler {
	/// <summary>
	/// Pos is passed by ref, so an implementation can both read the caller's iterator and replace
	/// it; as C# requires for ref arguments, the caller must pass a variable that is already
	/// assigned.
	/// </summary>
	BPacColumn GetByName(string Name, ref BPacColumnIterator Pos);
	BPacColumnIterator InsertFirst(BPacColumn p);
	BPacColumnIterator InsertLast(BPacColumn p);
	/// <summary>
	/// InsertBefore and InsertAfter need a position of this list's own iterator type, such as one
	/// returned by GetByName or by an earlier insert.
	/// </summary>
	BPacColumnIterator InsertBefore(BPacColumnIterator pos, BPacColumn p);
	BPacColumnIterator InsertAfter(BPacColumnIterator pos, BPacColumn p);
	BPacColumn RemoveAt(BPacColumnIterator pos);

	/// <summary>
	/// The new modifier makes this declaration hide any member with the same signature from the
	/// base interfaces. A call through this interface type binds here, and an implementing class
	/// may give separate bodies for each.
	/// </summary>
	new bool Write(ref string str);
	new bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);
	new bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);
	new bool Is7bitAscii(uint InFlags, ref uint OutFlags);
}

/// <summary>
/// Same shape as IBPacColumnList, for CmdLineParam items on top of TCmdLine, with
/// CmdLineParamIterator as the position type.
/// </summary>
public interface ICmdLineParamList : IntpBase, TCmdLine {
	CmdLineParam GetByName(string Name, ref CmdLineParamIterator Pos);
	CmdLineParamIterator InsertFirst(CmdLineParam p);
	CmdLineParamIterator InsertLast(CmdLineParam p);
	CmdLineParamIterator InsertBefore(CmdLineParamIterator pos, CmdLineParam p);
	CmdLineParamIterator InsertAfter(CmdLineParamIterator pos, CmdLineParam p);
	CmdLineParam RemoveAt(CmdLineParamIterator pos);

	new bool Write(ref string str);
	new bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);
	new bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);
	new bool Is7bitAscii(uint InFlags, ref uint OutFlags);
}

/// <summary>
/// Same shape again, for CtrlDirCntrl items on top of TCtrlDir.
/// </summary>
public interface ICtrlDirCntrlList : IntpBase, TCtrlDir {
	CtrlDirCntrl GetByName(string Name,ref CtrlDirCntrlIterator Pos);
	CtrlDirCntrlIterator InsertFirst(CtrlDirCntrl p);
	CtrlDirCntrlIterator InsertLast(CtrlDirCntrl p);
	CtrlDirCntrlIterator InsertBefore(CtrlDirCntrlIterator pos, CtrlDirCntrl p);
	CtrlDirCntrlIterator InsertAfter(CtrlDirCntrlIterator pos, CtrlDirCntrl p);
	CtrlDirCntrl RemoveAt(CtrlDirCntrlIterator pos);

	new bool Write(ref string str);
	new bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);
	new bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);
	new bool Is7bitAscii(uint InFlags, ref uint OutFlags);
}

/// <summary>
/// List of EXOLHeaderParam items on top of TEXOLHeader, with the same lookup, insert, remove and
/// write members.
/// </summary>
public interface IEXOLHeaderParamList : IntpBase, TEXOLHeader {
	EXOLHeaderParam GetByName(string Name,ref EXOLHeaderParamIterator Pos);
	EXOLHeaderParamIterator InsertFirst(EXOLHeaderParam p);
	EXOLHeaderParamIterator InsertLast(EXOLHeaderParam p);
	EXOLHeaderParamIterator InsertBefore(EXOLHeaderParamIterator pos, EXOLHeaderParam p);
	EXOLHeaderParamIterator InsertAfter(EXOLHeaderParamIterator pos, EXOLHeaderParam p);
	EXOLHeaderParam RemoveAt(EXOLHeaderParamIterator pos);

	new bool Write(ref string str);
	new bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);
	new bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);
	new bool Is7bitAscii(uint InFlags, ref uint OutFlags);
}

/// <summary>
/// List of EXOLRegFile items built on TEXOLRegSection.
/// </summary>
public interface IEXOLRegFileList : IntpBase, TEXOLRegSection {
	EXOLRegFile GetByName(string Name,ref EXOLRegFileIterator Pos);
	EXOLRegFileIterator InsertFirst(EXOLRegFile p);
	EXOLRegFileIterator InsertLast(EXOLRegFile p);
	EXOLRegFileIterator InsertBefore(EXOLRegFileIterator pos, EXOLRegFile p);
	EXOLRegFileIterator InsertAfter(EXOLRegFileIterator pos, EXOLRegFile p);
	EXOLRegFile RemoveAt(EXOLRegFileIterator pos);

	new bool Write(ref string str);
	new bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);
	new bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);
	new bool Is7bitAscii(uint InFlags, ref uint OutFlags);
}

/// <summary>
/// List of EXOLRegSection items built on TEXOLRegister, so register sections and the files inside
/// them each have their own list type.
/// </summary>
public interface IEXOLRegSectionList : IntpBase, TEXOLRegister {
	EXOLRegSection GetByName(string Name,ref EXOLRegSectionIterator Pos);
	EXOLRegSectionIterator InsertFirst(EXOLRegSection p);
	EXOLRegSectionIterator InsertLast(EXOLRegSection p);
	EXOLRegSectionIterator InsertBefore(EXOLRegSectionIterator pos, EXOLRegSection p);
	EXOLRegSectionIterator InsertAfter(EXOLRegSectionIterator pos, EXOLRegSection p);
	EXOLRegSection RemoveAt(EXOLRegSectionIterator pos);

	new bool Write(ref string str);
	new bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);
	new bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);
	new bool Is7bitAscii(uint InFlags, ref uint OutFlags);
}

/// <summary>
/// List of ProfileSection items built on TProfile.
/// </summary>
public interface IProfileSectionList : IntpBase, TProfile {
	ProfileSection GetByName(string Name,ref ProfileSectionIterator Pos);
	ProfileSectionIterator InsertFirst(ProfileSection p);
	ProfileSectionIterator InsertLast(ProfileSection p);
	ProfileSectionIterator InsertBefore(ProfileSectionIterator pos, ProfileSection p);
	ProfileSectionIterator InsertAfter(ProfileSectionIterator pos, ProfileSection p);
	ProfileSection RemoveAt(ProfileSectionIterator pos);

	new bool Write(ref string str);
	new bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);
	new bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);
	new bool Is7bitAscii(uint InFlags, ref uint OutFlags);
}

/// <summary>
/// List of ProfileParam items built on TSection.
/// </summary>
public interface IProfileParamList : IntpBase, TSection {
	ProfileParam GetByName(string Name, ref ProfileParamIterator Pos);
	ProfileParamIterator InsertFirst(ProfileParam p);
	ProfileParamIterator InsertLast(ProfileParam p);
	ProfileParamIterator InsertBefore(ProfileParamIterator pos, ProfileParam p);
	ProfileParamIterator InsertAfter(ProfileParamIterator pos, ProfileParam p);
	ProfileParam RemoveAt(ProfileParamIterator pos);

	new bool Write(ref string str);
	new bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);
	new bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);
	new bool Is7bitAscii(uint InFlags, ref uint OutFlags);
}

/// <summary>
/// List of Variable items built on TVarList.
/// </summary>
public interface IVariableList : IntpBase, TVarList {
	Variable GetByName(string Name,ref VariableIterator Pos);
	VariableIterator InsertFirst(Variable p);
	VariableIterator InsertLast(Variable p);
	VariableIterator InsertBefore(VariableIterator pos, Variable p);
	VariableIterator InsertAfter(VariableIterator pos, Variable p);
	Variable RemoveAt(VariableIterator pos);

	new bool Write(ref string str);
	new bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);
	new bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);
	new bool Is7bitAscii(uint InFlags, ref uint OutFlags);
}

/// <summary>
/// No base interface is listed, so this is not System.Collections.IEnumerator. It still has the
/// Current and MoveNext members that the C# foreach pattern needs, with Current typed to the item.
/// </summary>
public interface IBPacColumnEnumerator {
	BPacColumn Current {get;}
	new void Reset();
	new bool MoveNext();
}

public interface IBPacRowEnumerator {
	BPacRow Current {get;}
	new void Reset();
	new bool MoveNext();
}

public interface ICmdLineParamEnumerator {
	CmdLineParam Current {get;}
	new void Reset();
	new bool MoveNext();
}

public interface ICtrlDirCntrlEnumerator {
	CtrlDirCntrl Current {get;}
	new void Reset();
	new bool MoveNext();
}

public interface IEXOLHeaderParamEnumerator {
	EXOLHeaderParam Current {get;}
	new void Reset();
	new bool MoveNext();
}

public interface IEXOLRegFileEnumerator {
	EXOLRegFile Current {get;}
	new void Reset();
	new bool MoveNext();
}

public interface IEXOLRegSectionEnumerator {
	EXOLRegSection Current {get;}
	new void Reset();
	new bool MoveNext();
}

public interface IProfileParamEnumerator {
	ProfileParam Current {get;}
	new void Reset();
	new bool MoveNext();
}

public interface IProfileSectionEnumerator {
	ProfileSection Current {get;}
	new void Reset();
	new bool MoveNext();
}

public interface IVariableEnumerator {
	Variable Current {get;}
	new void Reset();
	new bool MoveNext();
}

/// <summary>
/// String variant of the enumerator shape. It is used by StringIterator, which walks the values of
/// a ProfileParam or a Variable.
/// </summary>
public interface IStringEnumerator {
	string Current {get;}
	new void Reset();
	new bool MoveNext();
}

/// <summary>
/// A profile is itself the list of its sections. GetEnumerator returns ProfileSectionIterator,
/// whose Current is a ProfileSection, so foreach over a Profile yields sections without casts.
/// </summary>
public interface Profile : IProfileSectionList {
	new bool owner {get;set;}
	

	int GetSize();

	ProfileSection GetByName(string Name, ref ProfileSectionIterator Pos);
	ProfileSectionIterator InsertFirst(ProfileSection p);
	ProfileSectionIterator InsertLast(ProfileSection p);
	ProfileSectionIterator InsertBefore(ProfileSectionIterator pos, ProfileSection p);
	ProfileSectionIterator InsertAfter(ProfileSectionIterator pos, ProfileSection p);
	ProfileSection RemoveAt(ProfileSectionIterator pos);
	
	new bool Write(ref string str);
	new bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);
	new bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);
	new bool Is7bitAscii(uint InFlags, ref uint OutFlags);
	
	new ProfileSectionIterator GetEnumerator();
}

/// <summary>
/// A single profile parameter. It holds a Name, a settable Value and Comment, and a set of strings
/// that can be read, set or cleared by int index.
/// </summary>
public interface ProfileParam : IProfileParamValues {
	new bool owner {get;set;}

	int GetSize();
	
	/// <summary>
	/// GetByNum, SetAt and ClearAt address entries by position. SetAt and ClearAt return a bool
	/// result, and GetSize gives the count that indexes are measured against.
	/// </summary>
	new string GetByNum(int Index);
	new bool SetAt(int Index, string Value);
	new bool ClearAt(int Index);

	new string Name {get;}
	new string Value {get;set;}
	string Comment {get;set;}

	/// <summary>
	/// foreach over a ProfileParam yields its strings through StringIterator.
	/// </summary>
	new StringIterator GetEnumerator();
}

/// <summary>
/// Narrows Current from the enumerator base to the same ProfileParam type. Code that holds a
/// ProfileParamIterator reads items through this declaration.
/// </summary>
public interface ProfileParamIterator : IProfileParamEnumerator {
	new ProfileParam Current {get;}
	new void Reset();
	new bool MoveNext();
}

/// <summary>
/// A section is the list of its parameters. Unlike ProfileParam, its Name and Comment are read-only
/// here.
/// </summary>
public interface ProfileSection : IProfileParamList {
	new bool owner {get;set;}
	int GetSize();
	
	ProfileParam GetByName(string Name, ref ProfileParamIterator Pos);
	ProfileParamIterator InsertFirst(ProfileParam p);
	ProfileParamIterator InsertLast(ProfileParam p);
	ProfileParamIterator InsertBefore(ProfileParamIterator pos, ProfileParam p);
	ProfileParamIterator InsertAfter(ProfileParamIterator pos, ProfileParam p);
	ProfileParam RemoveAt(ProfileParamIterator pos);

	new bool Write(ref string str);
	new bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);
	new bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);
	new bool Is7bitAscii(uint InFlags, ref uint OutFlags);

	new string Name {get;}
	string Comment {get;}

	/// <summary>
	/// foreach over a ProfileSection yields ProfileParam items.
	/// </summary>
	new ProfileParamIterator GetEnumerator();
	
	/// <summary>
	/// IndexerNameAttribute gives the indexer the metadata name ParamVal instead of the default
	/// Item, which is the name languages without indexer syntax see. The indexer takes a string key
	/// and is get-only.
	/// </summary>
	[System.Runtime.CompilerServices.IndexerNameAttribute("ParamVal")]	
	string this[string p0] { get; }
}

public interface ProfileSectionIterator : IProfileSectionEnumerator {
	new ProfileSection Current {get;}
	new void Reset();
	new bool MoveNext();
}

public interface StringIterator : IStringEnumerator {
	new string Current {get;}
	new void Reset();
	new bool MoveNext();
}

/// <summary>
/// A file contract extending EXOLFile that exposes a read-only Header and a settable Variables
/// list. ClearVariables empties that list as one call.
/// </summary>
public interface VPac : EXOLFile {
	EXOLHeader Header {get;}
	VarList Variables {get; set;}

	new bool Write(ref string str);
	new bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);
	new bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);
	new bool Is7bitAscii(uint InFlags, ref uint OutFlags);

	void ClearVariables();
}

/// <summary>
/// Variable list that is both an IVariableList and an EXOLSection. It redeclares with new every
/// member that both sides could supply, so calls through VarList bind to one declaration.
/// </summary>
public interface VarList : IVariableList, EXOLSection {
	new bool owner {get;set;}

	int GetSize();

	new Variable GetByName(string Name,ref VariableIterator Pos);
	new VariableIterator InsertFirst(Variable p);
	new VariableIterator InsertLast(Variable p);
	new VariableIterator InsertBefore(VariableIterator pos, Variable p);
	new VariableIterator InsertAfter(VariableIterator pos, Variable p);
	new Variable RemoveAt(VariableIterator pos);

	/// <summary>
	/// Two Write overloads coexist. This one takes InFlags, returns OutFlags by ref and names the
	/// object, while the next takes only the target string.
	/// </summary>
	new bool Write(ref string str, uint InFlags,ref uint OutFlags,string ObjName);
	new bool Write(ref string str);
	new bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);
	new bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);
	new bool Is7bitAscii(uint InFlags, ref uint OutFlags);

	new VariableIterator GetEnumerator();

	/// <summary>
	/// Two factories differ only in how the type is given: as an EXOcom.DataType value or as a
	/// string. Name, Value, Comment and StrLen are passed the same way in both.
	/// </summary>
	Variable NewVariable(EXOcom.DataType VarType, string Name, string Value, string Comment, int StrLen);
	Variable NewVariable(string VarType, string Name, string Value, string Comment, int StrLen);
	
	/// <summary>
	/// Read-only EXOcom.DataClass for the list as a whole, next to the per-variable DType.
	/// </summary>
	EXOcom.DataClass Class {get;}
}

/// <summary>
/// A variable exposes its type twice, as the string Type and as the EXOcom.DataType DType, and both
/// are settable. CellNo is read-only, while StrLen can be changed.
/// </summary>
public interface Variable : IVariableBase {
	new string GetByNum(int Index);
	new bool SetAt(int Index, string Value);
	new bool ClearAt(int Index);

	new string Type {get;set;}
	new string Name {get;set;}
	new string Value {get;set;}

	string Comment {get;set;}
	int CellNo {get;}
	int StrLen {get;set;}
	EXOcom.DataType DType {get;set;}
	
	/// <summary>
	/// foreach over a Variable yields strings through StringIterator, the same as for ProfileParam.
	/// </summary>
	new StringIterator GetEnumerator();
}

/// <summary>
/// Narrows Current to Variable for code that walks a VarList.
/// </summary>
public interface VariableIterator : IVariableEnumerator {
	new Variable Current {get;}
	new void Reset();
	new bool MoveNext();
}
} // end of namespace EXOintp1
} // end of namespace SOLVEREN
