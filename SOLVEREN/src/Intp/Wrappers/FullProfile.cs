/*
 * Profile container filled by three readers (a path, a string or an open EXOfile), each of which
 * can limit the read to named sections. A native section list is built before the read, passed to
 * the reader, and deleted in Take after it, whatever the read's result. WrapperSteps.Take then
 * stores the profile handle and the ownership flag.
 */
using System.Collections;
using SOLVEREN;
using SOLVEREN.EXOintp1;

namespace Intp.Wrappers
{
	public sealed class FullProfile : ProfileWithSections
	{
		internal FullProfile()
		{
		}

		public override bool owner
		{
			set { if (value && !autonomus) autonomus = TakeOwnership(); }
		}

		/// <summary>
		/// i is assigned even when no section matches; a found section wraps its handle without
		/// owning it.
		/// </summary>
		public override unsafe ProfileSection GetByName(string name, ref ProfileSectionIterator i)
		{
			__POSITION* pos;
			uint h = WrapperSteps.ByName(hIntp, name, &pos);
			i = new ProfileSectionsIterator(this, pos);
			return h != 0 ? new FullSection(h) : null;
		}

		/// <summary>
		/// The removed element leaves the list and belongs to the returned wrapper.
		/// </summary>
		public override unsafe ProfileSection RemoveAt(ProfileSectionIterator i)
		{
			__POSITION* pos = ((ProfileSectionsIterator)i).pos;
			FullSection p = GetSubObjAt(pos);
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
		/// The section list is created before the error wrapper and the pins, and it is deleted in
		/// Take after the native read returns.
		/// </summary>
		internal unsafe bool OpenReadProfileFile(string File, IEnumerable seclist, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
		{
			uint h = 0, sl = SectionList(seclist);
			int ok;
			using (var e = new WrapperSteps.Error(hErr))
			fixed (char* pf = (string)new FilePath(File).MakeOSPath(), pn = ObjName)
			fixed (uint* po = &OutFlags)
				ok = Module1.EXOintpOpenReadProfileFileW(pf, &h, InFlags, sl, po, pn, e.Ptr);
			return Take(h, sl, ok);
		}

		internal unsafe bool ReadProfileString(string stream, IEnumerable seclist, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
		{
			uint h = 0, sl = SectionList(seclist);
			int ok;
			using (var e = new WrapperSteps.Error(hErr))
			fixed (char* ps = stream, pn = ObjName)
			fixed (uint* po = &OutFlags)
				ok = Module1.EXOintpReadProfileStringExW(ps, &h, InFlags, sl, po, pn, e.Ptr);
			return Take(h, sl, ok);
		}

		/// <summary>
		/// ObjName goes through WrapperSteps.U8 as bytes and reaches the native call as sbyte*,
		/// unlike the other readers, which pass char*.
		/// </summary>
		internal unsafe bool ReadProfileFile(EXOfile File, IEnumerable seclist, uint InFlags, ref uint OutFlags, string ObjName, IEXOintpError hErr)
		{
			uint h = 0, sl = SectionList(seclist);
			int ok;
			using (var e = new WrapperSteps.Error(hErr))
			fixed (byte* pn = WrapperSteps.U8(ObjName))
			fixed (uint* po = &OutFlags)
				ok = Module1.EXOintpReadProfileFileEx(File.GetHandle(), &h, InFlags, sl, po, (sbyte*)pn, e.Ptr);
			return Take(h, sl, ok);
		}

		/// <summary>
		/// The interpreter's list of the sections to read, 0 (all sections) for null.
		/// </summary>
		private static unsafe uint SectionList(IEnumerable seclist)
		{
			if (seclist == null)
				return 0;
			// An empty seclist still yields a new, empty list rather than 0. Each item goes
			// through ToString(), so { "A", 5 } adds "A" and "5", and a null item throws.
			uint sl = Module1.EXOintpNewSectionList();
			foreach (object o in seclist)
				fixed (char* p = o.ToString())
					Module1.EXOintpAddSectionInListW(sl, p);
			return sl;
		}

		/// <summary>
		/// Deletes the section list first, whether or not the read succeeded; sl is 0 when seclist
		/// was null, and then nothing is deleted.
		/// </summary>
		private unsafe bool Take(uint h, uint sl, int ok)
		{
			if (sl != 0)
				Module1.EXOintpDeleteSectionList(&sl);
			return WrapperSteps.Take(h, ok, out hIntp, out autonomus);
		}
	}
}
