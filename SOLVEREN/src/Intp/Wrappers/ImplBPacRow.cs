/*
 * Exposes a row backed by a native interpreter object. Sizing, indexed access and enumeration are
 * left to subclasses, while Label, Comment and RowNo are read and written directly through the
 * object's handle. The handle comes from casting this to IntpRowBase, so a subclass must also be
 * an IntpRowBase. Label and Comment sit at the last two attribute positions, counted from the
 * object size, and RowNo at position 0.
 */
using System;
using System.Runtime.InteropServices;

using SOLVEREN.EXOintp1;

namespace Intp.Wrappers
{
	public abstract class ImplBPacRow : BPacRow
	{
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

		public unsafe virtual string Label
		{	get
			{	if(((IntpRowBase)this).hIntp==0)
					return null;
				int n = Module1.EXOintpGetIntpObjectSize(((IntpRowBase)this).hIntp);
				// With an object size of 5, Label reads attribute 3 and Comment reads attribute 4;
				// a missing attribute yields the library's undefined-attribute text rather than
				// null.
				char* pc = Module1.EXOintpGetAttributeByNumW(((IntpRowBase)this).hIntp, (ushort)(n-2));
				return pc!=null ? new string(pc) : new string(Module1.EXOintp_UndefinedAttrW);
			}
			set
			{	uint h = ((IntpRowBase)this).hIntp;
				WrapperSteps.Set(h, Module1.EXOintpGetIntpObjectSize(h)-2, value);
			}
		}
		public unsafe virtual string Comment
		{	get
			{	if(((IntpRowBase)this).hIntp==0)
					return null;
				int n = Module1.EXOintpGetIntpObjectSize(((IntpRowBase)this).hIntp);
				char* pc = Module1.EXOintpGetAttributeByNumW(((IntpRowBase)this).hIntp, (ushort)(n-1));
				return pc!=null ? new string(pc) : new string(Module1.EXOintp_UndefinedAttrW);
			}
			set
			{	uint h = ((IntpRowBase)this).hIntp;
				WrapperSteps.Set(h, Module1.EXOintpGetIntpObjectSize(h)-1, value);
			}
		}
		/// <summary>
		/// Attribute 0 holds the row number; an undefined one reads as -1.
		/// </summary>
		public unsafe virtual int RowNo
		{	get
			{	char* pc = Module1.EXOintpGetAttributeByNumW(((IntpRowBase)this).hIntp, 0);
				return pc!=null ? Module1._wtoi(pc) : -1;
			}
			// A negative row number is passed as null rather than as text.
			set { WrapperSteps.Set(((IntpRowBase)this).hIntp, 0, value < 0 ? null : value.ToString()); }
		}
	}

}
