/*
 * Header wrapper whose parameters are found by name or removed by position; output and text checks
 * go to WrapperSteps with this header's handle.
 */
using SOLVEREN.EXOintp1;

namespace Intp.Wrappers
{
	public sealed class FullEXOLHeader : HeaderWithParams
	{
		/// <summary>
		/// Wraps an existing handle with autonomus false; setting owner to true makes the wrapper
		/// take a copy.
		/// </summary>
		internal FullEXOLHeader(uint hIntp)
		{
			this.hIntp = hIntp;
		}

		public override bool owner
		{
			set { if (value && !autonomus) autonomus = TakeOwnership(); }
		}

		/// <summary>
		/// i is assigned even when no parameter matches and null is returned.
		/// </summary>
		public override unsafe EXOLHeaderParam GetByName(string name, ref EXOLHeaderParamIterator i)
		{
			__POSITION* pos;
			uint h = WrapperSteps.ByName(hIntp, name, &pos);
			i = new HeaderParamIterator(this, pos);
			return h != 0 ? new FullEXOLHeaderParam(h) : null;
		}

		/// <summary>
		/// The removed element leaves the list and belongs to the returned wrapper.
		/// </summary>
		public override unsafe EXOLHeaderParam RemoveAt(EXOLHeaderParamIterator i)
		{
			// The parameter is wrapped before EXOintpRemoveAt runs.
			__POSITION* pos = ((HeaderParamIterator)i).pos;
			FullEXOLHeaderParam p = GetSubObjAt(pos);
			Module1.EXOintpRemoveAt(hIntp, pos);
			p.autonomus = true;
			return p;
		}

		/// <summary>
		/// Write supplies both the success flag and the text that ToFile writes.
		/// </summary>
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
