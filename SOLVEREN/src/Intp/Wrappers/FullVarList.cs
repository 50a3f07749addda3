using SOLVEREN.EXOintp1;
using static SOLVEREN.EXOcom;

namespace Intp.Wrappers
{
	public sealed partial class FullVarList
	{
		internal FullVarList(uint hIntp, DataClass ClassInfo = DataClass.wild)
		{
			this.hIntp = hIntp;
			this.ClassInfo = ClassInfo;
		}

		public override bool owner
		{
			set { if (value && !autonomus) autonomus = TakeOwnership(); }
		}

		public override unsafe Variable GetByName(string name, ref VariableIterator i)
		{
			__POSITION* pos;
			uint h = WrapperSteps.ByName(hIntp, name, &pos);
			i = new VariableListIterator(this, pos);
			return h != 0 ? new FullVariable(h) : null;
		}

		/// <summary>
		/// The removed variable leaves the list and belongs to the returned wrapper.
		/// </summary>
		public override unsafe Variable RemoveAt(VariableIterator i)
		{
			__POSITION* pos = ((VariableListIterator)i).pos;
			FullVariable p = GetSubObjAt(pos);
			Module1.EXOintpRemoveAt(hIntp, pos);
			p.autonomus = true;
			return p;
		}

		/// <summary>
		/// Writes the list with the flags of the interpreter's writer (NoSectionInfo leaves out
		/// the section line); false when the writer gives the undefined marker.
		/// </summary>
		public override unsafe bool Write(ref string str, uint InFlags, ref uint OutFlags, string ObjName)
		{
			fixed (uint* po = &OutFlags)
			fixed (char* pn = ObjName)
				str = new string(Module1.EXOintpWriteToStringExW(hIntp, InFlags, po, pn));
			return str.CompareTo(flgIntp.UndefinedAttr) != 0;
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
	}
}
