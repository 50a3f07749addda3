/*
 * Wraps one native variable-definition handle and maps its numbered attributes to properties: 0
 * name, 1 value, 2 comment, 3 type letter, 4 cell number and 5 string length. String getters
 * return null on a zero handle and return the native undefined-attribute text when an attribute is
 * missing. Numeric getters return -1 in both cases. Setters pass the same attribute numbers to
 * WrapperSteps.Set, and DType and TypeLetter translate between type letters and EXOcom.DataType.
 */
using System;
using SOLVEREN;

namespace Intp.Wrappers
{
	public sealed class FullVariable : OwnedIntpVariable
	{
		internal FullVariable(uint hIntp)
		{
			this.hIntp = hIntp;
		}

		public override bool owner
		{
			// Only true on a variable that is not yet autonomous calls TakeOwnership, whose result
			// becomes autonomus; false is ignored.
			set { if (value && !autonomus) autonomus = TakeOwnership(); }
		}

		public override bool SetAt(int Index, string Value)
		{
			return WrapperSteps.Set(hIntp, Index, Value);
		}

		/// <summary>
		/// A new variable, not yet in a list. StrLen below 0 leaves the length undefined.
		/// </summary>
		internal static unsafe FullVariable ConstructHelper(string VarType, string Name, string Value, string Comment, int StrLen)
		{
			// Pins the four converted arrays for the native call, which takes them as name, value,
			// comment and type, an order that differs from the parameters.
			fixed (byte* t = WrapperSteps.U8(VarType), n = WrapperSteps.U8(Name), v = WrapperSteps.U8(Value), c = WrapperSteps.U8(Comment))
				return new FullVariable(Module1.EXOintpNewEXOLVarDef((sbyte*)n, (sbyte*)v, (sbyte*)c, (sbyte*)t, StrLen));
		}

		/// <summary>
		/// The type letter of t, the inverse of DType; wild gives null (undefined).
		/// </summary>
		internal static string TypeLetter(EXOcom.DataType t)
		{
			switch (t) {
			case EXOcom.DataType.Huge: return "H";
			case EXOcom.DataType.Integer: return "I";
			case EXOcom.DataType.Logic: return "L";
			case EXOcom.DataType.Real: return "R";
			case EXOcom.DataType.String: return "$";
			case EXOcom.DataType.Index: return "X";
			}
			// Covers every letter DType decodes; any other type, wild included, falls through to
			// null.
			return null;
		}

		public override unsafe string Type
		{
			get
			{
				char* wp;
				unsafe {
					if (hIntp == 0)
						return null;
					wp = Module1.EXOintpGetAttributeByNumW(hIntp, 3);
					if (wp != null)
						return new string(wp);
					// A missing attribute reads as the native undefined-attribute text, not as
					// null.
					return new string(*Module1.__imp_EXOintp_UndefinedAttrW);
				}
			}
			set { WrapperSteps.Set(hIntp, 3, value); }
		}

		public override unsafe string Name
		{
			get
			{
				char* wp;
				unsafe {
					if (hIntp == 0)
						return null;
					wp = Module1.EXOintpGetAttributeByNumW(hIntp, 0);
					if (wp != null)
						return new string(wp);
					return new string(*Module1.__imp_EXOintp_UndefinedAttrW);
				}
			}
			set { WrapperSteps.Set(hIntp, 0, value); }
		}

		public override unsafe string Value
		{
			get
			{
				char* wp;
				unsafe {
					if (hIntp == 0)
						return null;
					wp = Module1.EXOintpGetAttributeByNumW(hIntp, 1);
					if (wp != null)
						return new string(wp);
					return new string(*Module1.__imp_EXOintp_UndefinedAttrW);
				}
			}
			set { WrapperSteps.Set(hIntp, 1, value); }
		}

		public override unsafe string Comment
		{
			get
			{
				char* wp;
				unsafe {
					if (hIntp == 0)
						return null;
					wp = Module1.EXOintpGetAttributeByNumW(hIntp, 2);
					if (wp != null)
						return new string(wp);
					return new string(*Module1.__imp_EXOintp_UndefinedAttrW);
				}
			}
			set { WrapperSteps.Set(hIntp, 2, value); }
		}

		public override unsafe int CellNo
		{
			get
			{
				char* wp;
				unsafe {
					if (hIntp == 0)
						return -1;
					wp = Module1.EXOintpGetAttributeByNumW(hIntp, 4);
					// The undefined marker counts as missing; any other text is parsed with _wtoi,
					// so "12" gives 12.
					if (wp != null && !Module1.eistrcmpeq(wp, *Module1.__imp_EXOintp_UndefinedAttrW))
						return Module1._wtoi(wp);
					return -1;
				}
			}
		}

		public override unsafe int StrLen
		{
			get
			{
				char* wp;
				unsafe {
					if (hIntp == 0)
						return -1;
					wp = Module1.EXOintpGetAttributeByNumW(hIntp, 5);
					if (wp != null && !Module1.eistrcmpeq(wp, *Module1.__imp_EXOintp_UndefinedAttrW))
						return Module1._wtoi(wp);
					return -1;
				}
			}
			// Any negative length, for example -1, is stored as null rather than as a number.
			set { WrapperSteps.Set(hIntp, 5, value < 0 ? null : value.ToString()); }
		}

		public override unsafe EXOcom.DataType DType
		{
			get
			{
				sbyte* str;
				unsafe {
					if (hIntp == 0)
						return EXOcom.DataType.wild;
					// Reads the narrow form of attribute 3 and decides on its first character
					// only: "R" gives Real, and any character outside the six gives wild.
					str = Module1.EXOintpGetAttributeByNum(hIntp, 3);
					if (str != null)
						switch ((char)*str) {
						case 'H':
							return EXOcom.DataType.Huge;
						case 'I':
							return EXOcom.DataType.Integer;
						case 'L':
							return EXOcom.DataType.Logic;
						case 'R':
							return EXOcom.DataType.Real;
						case '$':
							return EXOcom.DataType.String;
						case 'X':
							return EXOcom.DataType.Index;
						}
					return EXOcom.DataType.wild;
				}
			}
			// TypeLetter maps wild to null, so assigning wild passes null to Set.
			set { WrapperSteps.Set(hIntp, 3, TypeLetter(value)); }
		}
	}
}
