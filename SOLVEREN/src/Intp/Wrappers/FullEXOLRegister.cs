/*
 * EXOLRegister container built empty and filled by one of three readers: a file path converted
 * with FilePath.MakeOSPath, an in-memory string, or an open EXOfile handle. Each reader pins its
 * inputs and calls the matching native reader with an error wrapper. The result is stored through
 * WrapperSteps.Take, and lookup, removal and output then work on that handle.
 */
using SOLVEREN;
using SOLVEREN.EXOintp1;

namespace Intp.Wrappers
{
	public sealed class FullEXOLRegister : RegisterWithSections
	{
		internal FullEXOLRegister()
		{
		}

		public override bool owner
		{
			set { if (value && !autonomus) autonomus = TakeOwnership(); }
		}

		/// <summary>
		/// i is assigned even when no section matches; a found section does not own its handle.
		/// </summary>
		public override unsafe EXOLRegSection GetByName(string name, ref EXOLRegSectionIterator i)
		{
			__POSITION* pos;
			uint h = WrapperSteps.ByName(hIntp, name, &pos);
			i = new RegisterSectionIterator(this, pos);
			return h != 0 ? new FullEXOLRegSection(h) : null;
		}

		/// <summary>
		/// The removed element leaves the list and belongs to the returned wrapper.
		/// </summary>
		public override unsafe EXOLRegSection RemoveAt(EXOLRegSectionIterator i)
		{
			__POSITION* pos = ((RegisterSectionIterator)i).pos;
			FullEXOLRegSection p = GetSubObjAt(pos);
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
		/// Reads from a path; the converted OS path string exists only while it is pinned for the
		/// native call.
		/// </summary>
		internal unsafe bool OpenReadEXOLRegisterFile(string File, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
		{
			uint h = 0;
			int ok;
			using (var e = new WrapperSteps.Error(hErr))
			fixed (char* pf = (string)new FilePath(File).MakeOSPath(), pn = ObjName)
			fixed (uint* po = &OutFlags)
				ok = Module1.EXOintpOpenReadLoadMdlFileW(pf, &h, InFlags, po, pn, e.Ptr);
			return WrapperSteps.Take(h, ok, out hIntp, out autonomus);
		}

		/// <summary>
		/// Parses text already in memory: stream and ObjName are pinned, and OutFlags is written in
		/// place.
		/// </summary>
		internal unsafe bool ReadEXOLRegisterString(string stream, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
		{
			uint h = 0;
			int ok;
			using (var e = new WrapperSteps.Error(hErr))
			fixed (char* ps = stream, pn = ObjName)
			fixed (uint* po = &OutFlags)
				ok = Module1.EXOintpReadLoadMdlStringW(ps, &h, InFlags, po, pn, e.Ptr);
			return WrapperSteps.Take(h, ok, out hIntp, out autonomus);
		}

		/// <summary>
		/// Reads from an already open EXOfile through File.GetHandle(), so only ObjName and
		/// OutFlags need pinning.
		/// </summary>
		internal unsafe bool ReadEXOLRegisterFile(EXOfile File, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
		{
			uint h = 0;
			int ok;
			using (var e = new WrapperSteps.Error(hErr))
			fixed (char* pn = ObjName)
			fixed (uint* po = &OutFlags)
				ok = Module1.EXOintpReadLoadMdlFileW(File.GetHandle(), &h, InFlags, po, pn, e.Ptr);
			// Take assigns hIntp and autonomus from h and ok.
			return WrapperSteps.Take(h, ok, out hIntp, out autonomus);
		}
	}
}
