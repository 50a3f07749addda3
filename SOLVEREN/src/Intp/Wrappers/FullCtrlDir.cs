/*
 * CtrlDir list read from a file. OpenReadCtrlDirFile converts the path with FilePath.MakeOSPath,
 * calls the native reader and stores the handle through WrapperSteps.Take. Lookup, removal and
 * output mirror the other list wrappers.
 */
using SOLVEREN;
using SOLVEREN.EXOintp1;

namespace Intp.Wrappers
{
	public sealed class FullCtrlDir : CtrlDirList
	{
		internal FullCtrlDir()
		{
		}

		public override bool owner
		{
			set { if (value && !autonomus) autonomus = TakeOwnership(); }
		}

		/// <summary>
		/// i is assigned even when nothing matches; a found entry wraps its handle without owning
		/// it.
		/// </summary>
		public override unsafe CtrlDirCntrl GetByName(string name, ref CtrlDirCntrlIterator i)
		{
			__POSITION* pos;
			uint h = WrapperSteps.ByName(hIntp, name, &pos);
			i = new CtrlDirEntryIterator(this, pos);
			return h != 0 ? new FullCtrlDirCntrl(h) : null;
		}

		/// <summary>
		/// The removed element leaves the list and belongs to the returned wrapper.
		/// </summary>
		public override unsafe CtrlDirCntrl RemoveAt(CtrlDirCntrlIterator i)
		{
			__POSITION* pos = ((CtrlDirEntryIterator)i).pos;
			FullCtrlDirCntrl p = GetSubObjAt(pos);
			Module1.EXOintpRemoveAt(hIntp, pos);
			p.autonomus = true;
			return p;
		}

		public override bool WriteToFile(string FileName, uint InFlags, ref uint OutFlags, string ObjName, uint Codepage)
		{
			string str = null;
			return WrapperSteps.ToFile(Write(ref str), str, FileName, InFlags, ref OutFlags, ObjName);
		}

		public override bool IsConvertableToCodepage(uint Codepage, uint InFlags, ref uint OutFlags)
		{
			return WrapperSteps.IsConvertableToCodepage(hIntp, Codepage, InFlags, ref OutFlags);
		}

		public override bool Is7bitAscii(uint InFlags, ref uint OutFlags)
		{
			return WrapperSteps.Is7bitAscii(hIntp, InFlags, ref OutFlags);
		}

		/// <summary>
		/// The OS path string is created here and pinned only for the native call; OutFlags is
		/// pinned so the reader writes into the caller's variable.
		/// </summary>
		internal unsafe bool OpenReadCtrlDirFile(string File, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
		{
			uint h = 0;
			int ok;
			using (var e = new WrapperSteps.Error(hErr))
			fixed (char* pf = (string)new FilePath(File).MakeOSPath(), pn = ObjName)
			fixed (uint* po = &OutFlags)
				ok = Module1.EXOintpOpenReadModDirFileExW(pf, &h, InFlags, po, pn, e.Ptr);
			// Take sets both hIntp and autonomus, whatever the outcome of the read.
			return WrapperSteps.Take(h, ok, out hIntp, out autonomus);
		}
	}
}
