/*
 * Abstract base for body wrappers. It declares the row-container, serialization and encoding-check
 * members that a concrete body implements. It also supplies NewBPacRow, which builds a fresh
 * native row object sized like the body's item 0, the template that ClearBody installs.
 */
namespace Intp.Wrappers
{
	using System.Runtime.InteropServices;

	public abstract class ImplBPacBody : SOLVEREN.EXOintp1.BPacBody
	{

		public abstract bool owner
		{
			[return: MarshalAs(UnmanagedType.U1)]get;
			[param:MarshalAs(UnmanagedType.U1)]set;
		}

		public abstract int GetSize();

		public abstract SOLVEREN.EXOintp1.BPacRow GetByName(string Name, ref SOLVEREN.EXOintp1.BPacRowIterator Pos);
		public abstract SOLVEREN.EXOintp1.BPacRowIterator InsertFirst(SOLVEREN.EXOintp1.BPacRow p);
		public abstract SOLVEREN.EXOintp1.BPacRowIterator InsertLast(SOLVEREN.EXOintp1.BPacRow p);
		public abstract SOLVEREN.EXOintp1.BPacRowIterator InsertBefore(SOLVEREN.EXOintp1.BPacRowIterator pos, SOLVEREN.EXOintp1.BPacRow p);
		public abstract SOLVEREN.EXOintp1.BPacRowIterator InsertAfter(SOLVEREN.EXOintp1.BPacRowIterator pos, SOLVEREN.EXOintp1.BPacRow p);
		public abstract SOLVEREN.EXOintp1.BPacRow RemoveAt(SOLVEREN.EXOintp1.BPacRowIterator Pos);
		

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool Write(ref string str);

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName ,uint Codepage);

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags);

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool Is7bitAscii(uint InFlags ,ref uint OutFlags);

		public abstract SOLVEREN.EXOintp1.BPacRowIterator GetEnumerator();

		/// <summary>
		/// This method works only on a FullBPacBody, because it casts itself to reach the handle;
		/// any other subclass throws an InvalidCastException. It reads item 0 of the body, takes
		/// that item's size truncated to ushort, and allocates a new native object of that size.
		/// For example, after ClearBody with a ruler of size 5, item 0 holds 8 entries, so the new
		/// row also has 8.
		/// </summary>
		public virtual unsafe SOLVEREN.EXOintp1.BPacRow NewBPacRow(uint InFlags, ref uint OutFlags, string ObjName, SOLVEREN.IEXOintpError hErr)
		{
			FullBPacRow p=
				new FullBPacRow(Module1.EXOintpNewIntpObject( (ushort) Module1.EXOintpGetIntpObjectSize(Module1.EXOintpGetIntpObjectByNum(((FullBPacBody)this).hIntp, 0, null))));
			// The flag is set after construction, so the row is marked as wrapping an object
			// created here rather than one read from an existing body.
			p.autonomus=true;
			return p;
		}

	}
}
