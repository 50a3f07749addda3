/*
 * Walks a position through the directory of the interpreter object named by hIntp, starting before
 * the first entry, and re-reads the size from the interpreter on every step.
 */
using System;
using System.Runtime.InteropServices;

namespace IntpWrappers
{
	// ====================================================================================================
	// ==
	// == внутренняя реализация интерфейса IStringEnumerator для итерации по всей директории контроллера
	// ==
	// ====================================================================================================
	sealed class ObjIterator : SOLVEREN.EXOintp.IStringEnumerator
	{
		protected uint hIntp;
		protected int pos;		// текущая позиция
		public ObjIterator(uint hIntp) { this.hIntp = hIntp; this.pos = -1; }
		public void Reset() { this.pos = -1; }
		/// <summary>
		/// The position is incremented before the check: with size 3, calls return true at 0, 1 and
		/// 2 and false at 3, and an empty directory fails on the first call.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public Boolean MoveNext() { return (Boolean)(++this.pos < SOLVEREN.EXOintp.EXOintpHelperClass.EXOintpGetIntpObjectSize(this.hIntp)); }
	}
}
