/*
 * Declares the abstract column and ruler contracts that concrete BPac wrappers implement, with
 * every bool crossing interop as a single byte. Only the column's Type and Name are implemented
 * here. Each reads a numbered attribute of the wrapped interpreter handle as a UTF-16 pointer and
 * copies it into a string, and each setter writes the same number back through WrapperSteps.Set.
 * The ruler holds columns and hands out BPacColumnIterator positions, which its insert, lookup and
 * remove methods take back as arguments.
 */
using System;
using System.Runtime.InteropServices;

using SOLVEREN.EXOintp1;

namespace Intp.Wrappers
{
	public abstract class ImplBPacColumn : BPacColumn
	{
		/// <summary>
		/// Ownership is marshalled as a one-byte boolean on get and set.
		/// </summary>
		abstract public bool owner
		{	[return: MarshalAs(UnmanagedType.U1)] get;
			[param: MarshalAs(UnmanagedType.U1)] set;
		}
		public abstract int GetSize();
		public abstract string GetByNum(int Index);
		[return: MarshalAs(UnmanagedType.U1)]
		abstract public bool SetAt(int Index, string Value);
		[return: MarshalAs(UnmanagedType.U1)]
		abstract public bool ClearAt(int Index);
		abstract public StringIterator GetEnumerator();

		/// <summary>
		/// The getter and setter cast this to IntpColumnBase to reach hIntp, so a subclass that
		/// does not also derive from IntpColumnBase throws InvalidCastException here.
		/// </summary>
		public unsafe virtual string Type
		{	get
			{	char* pc = Module1.EXOintpGetAttributeByNumW(((IntpColumnBase)this).hIntp, 1);
				// Attribute 1 holds the type; a missing value gives the undefined marker, never
				// null.
				return pc!=null ? new string(pc) : new string(Module1.EXOintp_UndefinedAttrW);
			}
			set { WrapperSteps.Set(((IntpColumnBase)this).hIntp, 1, value); }
		}
		/// <summary>
		/// Same lookup as Type but with attribute 0; new string(char*) copies the text, so the
		/// returned string does not depend on the native pointer afterwards.
		/// </summary>
		public unsafe virtual string Name
		{	get
			{	char* pc = Module1.EXOintpGetAttributeByNumW(((IntpColumnBase)this).hIntp, 0);
				// Attribute 0 holds the name.
				return pc!=null ? new string(pc) : new string(Module1.EXOintp_UndefinedAttrW);
			}
			set { WrapperSteps.Set(((IntpColumnBase)this).hIntp, 0, value); }
		}
	}

	public abstract class ImplBPacRuler : BPacRuler
	{
		abstract public bool owner
		{	[return: MarshalAs(UnmanagedType.U1)] get;
			[param: MarshalAs(UnmanagedType.U1)] set;
		}

		abstract public int GetSize();
		abstract public BPacColumn GetByName(string Name, ref BPacColumnIterator Pos);
		abstract public BPacColumnIterator InsertFirst(BPacColumn p);
		abstract public BPacColumnIterator InsertLast(BPacColumn p);
		abstract public BPacColumnIterator InsertBefore(BPacColumnIterator pos, BPacColumn p);
		abstract public BPacColumnIterator InsertAfter(BPacColumnIterator pos, BPacColumn p);
		abstract public BPacColumn RemoveAt(BPacColumnIterator Pos);
		[return: MarshalAs(UnmanagedType.U1)]
		abstract public bool Write(ref string str);
		[return: MarshalAs(UnmanagedType.U1)]
		abstract public bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage);
		[return: MarshalAs(UnmanagedType.U1)]
		abstract public bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);
		[return: MarshalAs(UnmanagedType.U1)]
		abstract public bool Is7bitAscii(uint InFlags, ref uint OutFlags);
		abstract public BPacColumnIterator GetEnumerator();
	} 
}
