/*
 * Walks an interpreter object's item positions, with Reset consuming position 0 and a countdown
 * ending iteration before the object's last two positions.
 */
namespace Intp.Wrappers
{
	using System.Runtime.InteropServices;

	public sealed class BPacItemIterator : ObjIterator
	{
		internal int FromRight = 0;

		public BPacItemIterator(uint hIntp) : base(hIntp)
		{
		}

		public sealed override void Reset()
		{
			pos = -1;
			// Size 5 gives 3; after Reset's MoveNext, later calls succeed only at positions 1 and
			// 2.
			FromRight = Module1.EXOintpGetIntpObjectSize(hIntp) - 2;

			MoveNext();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public sealed override bool MoveNext()
		{
			pos = pos + 1;
			bool inRange = pos < Module1.EXOintpGetIntpObjectSize(hIntp);
			// The countdown drops on every call, so once it goes below zero each later call
			// returns false.
			if (--FromRight >= 0 && inRange) return true;
			return false;
		}

	}
}
