/*
 * Declares an abstract variable wrapper whose members, apart from an empty constructor, are all
 * left to subclasses: indexed string access, named properties such as Type, Name, Value and DType,
 * a read-only CellNo, and string enumeration. The bool members are declared to marshal as one-byte
 * values for native interop.
 */
using System;
using System.Runtime.InteropServices;

using static SOLVEREN.EXOcom;
using SOLVEREN.EXOintp1;

namespace Intp.Wrappers
{
	public abstract class ImplVariable : Variable
	{
		public unsafe ImplVariable()	// default ctor
		{
		}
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
		abstract public string Type { get; set; }
		abstract public string Name { get; set; }
		abstract public string Value { get; set; }
		abstract public string Comment { get; set; }
		abstract public int CellNo { get; }
		abstract public int StrLen { get; set; }
		abstract public DataType DType { get; set; }
		abstract public StringIterator GetEnumerator();
	}
}
