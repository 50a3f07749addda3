/*
 * Command-line container built empty and filled by ReadCmdLine, which parses a string in the
 * native interpreter and stores the resulting handle through WrapperSteps.Take. Lookup, removal
 * and output then follow the same pattern as the other list wrappers.
 */
using SOLVEREN;
using SOLVEREN.EXOintp1;

namespace Intp.Wrappers
{
	public sealed class FullCmdLine : CmdLineContainer
	{
		/// <summary>
		/// hIntp keeps its default until ReadCmdLine calls Take, which always assigns it.
		/// </summary>
		internal FullCmdLine()
		{
		}

		public override bool owner
		{
			set { if (value && !autonomus) autonomus = TakeOwnership(); }
		}

		/// <summary>
		/// i is assigned even when nothing matches and null is returned; a found parameter does not
		/// own its handle.
		/// </summary>
		public override unsafe CmdLineParam GetByName(string name, ref CmdLineParamIterator i)
		{
			__POSITION* pos;
			uint h = WrapperSteps.ByName(hIntp, name, &pos);
			i = new CmdLineParamsIterator(this, pos);
			return h != 0 ? new FullCmdLineParam(h) : null;
		}

		/// <summary>
		/// The removed element leaves the list and belongs to the returned wrapper.
		/// </summary>
		public override unsafe CmdLineParam RemoveAt(CmdLineParamIterator i)
		{
			__POSITION* pos = ((CmdLineParamsIterator)i).pos;
			FullCmdLineParam p = GetSubObjAt(pos);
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
		/// Parses a command line (format: stubs/EXOintp/intp.c).
		/// </summary>
		internal unsafe bool ReadCmdLine(string line, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
		{
			uint h = 0;
			int ok;
			// line and ObjName are pinned for the native parser, and OutFlags is pinned so the
			// parser writes flags straight into the caller's variable; the error wrapper is
			// disposed right after the call.
			using (var e = new WrapperSteps.Error(hErr))
			fixed (char* pl = line, pn = ObjName)
			fixed (uint* po = &OutFlags)
				ok = Module1.EXOintpReadCmdLineStringExW(pl, &h, InFlags, po, pn, e.Ptr);
			// Take assigns hIntp and autonomus from the native result h and the status ok.
			return WrapperSteps.Take(h, ok, out hIntp, out autonomus);
		}
	}
}
