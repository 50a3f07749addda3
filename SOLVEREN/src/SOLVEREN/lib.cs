/*
 * Managed wrappers over a native library reached through Module1. EXOtime stores a timestamp as
 * unsigned seconds from a fixed offset and converts to and from DateTime. EXOtimeLength stores a
 * duration as whole seconds or as an encoded month count, and its arithmetic asks the native side
 * whether each value is invalid, zero or month-based before combining. EXOlib gathers product,
 * flag and licence-key constants and static helpers that forward to native calls; strings go out
 * as BSTRs that are freed after the call and come back as character pointers copied into managed
 * strings. DomainCx and DefaultCx pair a native context pointer with a tDomain object that picks
 * the kind of domain used for virtual path translation.
 */
using System;
using System.Runtime.InteropServices;


namespace SOLVEREN
{
	public struct EXOtime
	{
		/// <summary>
		/// Whole seconds past the offset used in ToDateTime, so the range is 0 to uint.MaxValue;
		/// default(EXOtime) has the same value as Ref0.
		/// </summary>
		private uint Seconds;

		public uint GetTidSA_UINT32()
		{
			return Seconds;
		}

		public DateTime ToDateTime( DateTimeKind kind)
		{
			// The offset is added in long arithmetic before scaling to 100 ns ticks, so Seconds =
			// 0 gives 624511296000000000 ticks and each further second adds 10000000.
			DateTime dt = new DateTime( (long)((Seconds + 62451129600L) * 10000000L), kind);
			return dt;
		}

		public DateTime ToDateTime()
		{
			DateTime dt = new DateTime( (long)((Seconds + 62451129600L) * 10000000L), DateTimeKind.Unspecified);
			return dt;
		}

		/// <summary>
		/// The implicit conversion always yields DateTimeKind.Unspecified.
		/// </summary>
		public static implicit operator DateTime(EXOtime t)
		{
			return t.ToDateTime();
		}

		public EXOtime( DateTime t)
		{
			// The subtracted constant is the ToDateTime offset less 5000000 ticks (half a second),
			// so results round to the nearest second: 0.5 s past the offset gives (5000000 +
			// 5000000) / 10000000 = 1, while 0.4 s gives 0.
			long tst = (t.Ticks - 624511295995000000L) / 10000000L;
			// Any nonzero upper 32 bits, including the sign bits of a negative result, means the
			// value does not fit in Seconds and throws TimeException.
			if ((ulong)(tst >> 32) == 0)
				Seconds = (uint)tst;
			else
				throw new TimeException();
		}
		
		public class TimeException : Exception 
		{
			public TimeException()
			{}
		}

		public EXOtime(uint t)
		{
			Seconds = t;
		}


		public static EXOtime Now()
		{
			EXOtime t;
			// The native clock call returns the seconds value directly; the argument passed is 0.
			t.Seconds = Module1.EXOTIMENOW(0);
			return t;
		}

		public static EXOtime NowUTC()
		{
			EXOtime t;
			t.Seconds = Module1.EXOTIMENOWUTC();
			return t;
		}

		public static EXOtime Ref0 
		{
			get
			{
				EXOtime t;
				t.Seconds = 0;
				return t;
			}
		}

		/// <summary>
		/// RefTuesday equals Ref0, and each later weekday adds 86400 s, ending at RefMonday with
		/// 518400 s (six days).
		/// </summary>
		public static EXOtime RefTuesday
		{
			get
			{
				EXOtime t;
				t.Seconds = 0;
				return t;
			}
		}

		public static EXOtime RefWednesday 
		{
			get
			{
				EXOtime t;
				t.Seconds = 86400;
				return t;
			}
		}

		public static EXOtime RefThursday
		{
			get
			{
				EXOtime t;
				t.Seconds = 172800;
				return t;
			}
		}

		public static EXOtime RefFriday
		{
			get
			{
				EXOtime t;
				t.Seconds = 259200;
				return t;
			}
		}

		public static EXOtime RefSaturday
		{
			get
			{
				EXOtime t;
				t.Seconds = 345600;
				return t;
			}
		}

		public static EXOtime RefSunday
		{
			get
			{
				EXOtime t;
				t.Seconds = 432000;
				return t;
			}
		}

		public static EXOtime RefMonday
		{
			get
			{
				EXOtime t;
				t.Seconds = 518400;
				return t;
			}
		}

		/// <summary>
		/// All four comparisons compare the raw second counts.
		/// </summary>
		public static bool operator < (EXOtime t1, EXOtime t2)
		{
			return t1.Seconds<t2.Seconds;
		}
		
		public static bool operator > (EXOtime t1, EXOtime t2) 
		{
			return t1.Seconds>t2.Seconds;
		}

		public static bool operator <= (EXOtime t1, EXOtime t2)
		{
			return t1.Seconds<=t2.Seconds;
		}

		public static bool operator >= (EXOtime t1, EXOtime t2) 
		{
			return t1.Seconds>=t2.Seconds;
		}

		public override int GetHashCode() 
		{   
			uint tsa = this.Seconds; 
			// Rotates the 32-bit value left by 13 bits, for example Seconds = 1 hashes to 8192.
			return ((int)tsa << 13) | ((int)((uint)tsa>>19));
		}

	}

	public partial struct EXOtimeLength
	{
		/// <summary>
		/// Holds whole seconds for plain lengths, or for month lengths 1342177280 (0x50000000) plus
		/// the month count, negated as a whole when negative; int.MinValue is the Invalid value.
		/// </summary>
		internal int Ticks;

		public EXOtimeLength( TimeSpan t)
		{
			EXOtimeLength m;
			// Adding 0.2 s before the truncating division rounds up from 0.8 s, so 1.8 s gives
			// 20000000 / 10000000 = 2 and 0.79 s gives 0.
			m.Ticks = (int)((t.Ticks + 2000000 /* 0.2s */) / 10000000);
			this = m;
		}

		public static implicit operator EXOtimeLength(TimeSpan t)
		{
			EXOtimeLength m;
			m.Ticks = (int)((t.Ticks + 2000000 /* 0.2s */) / 10000000);
			return m;
		}

		public static implicit operator TimeSpan(EXOtimeLength t)
		{
			// Month lengths have no fixed number of seconds, so they throw like invalid ones;
			// otherwise seconds are scaled by 10000000 in long arithmetic.
			if ((2==Module1.SOLVERENTypeOfTimeLength( t.Ticks)) || (0==Module1.SOLVERENTimeLenValid(t.Ticks))) throw new EXOtime.TimeException();
			return TimeSpan.FromTicks( ((long)t.Ticks)*((long)10000000));
		}

		public EXOtimeLength( uint t)
		{
			// The unchecked cast makes 0x80000000 equal to int.MinValue, which is how Invalid is
			// built.
			Ticks = (int)t;
		}


		public static EXOtimeLength operator + (EXOtimeLength t1, EXOtimeLength t2)
		{
			// Invalid on either side gives Invalid before any other test.
			if ((0==Module1.SOLVERENTimeLenValid(t1.Ticks)) || (0==Module1.SOLVERENTimeLenValid(t2.Ticks))) 
			{
				EXOtimeLength res = new EXOtimeLength(0x80000000);
				return res;
			}

			int t1tl = t1.Ticks;
			int t2tl = t2.Ticks;

			// A zero operand returns the other operand unchanged, so zero plus a month length
			// keeps the month encoding.
			if (0!=Module1.SOLVERENTimeLenZero(t2.Ticks)) return t1;
			if (0!=Module1.SOLVERENTimeLenZero(t1.Ticks)) return t2;

			// Both month lengths: the base is removed with each value's own sign, the counts are
			// added, and the base is restored with the sum's sign, e.g. Month + Year gives 1 + 12
			// = 13, stored as 1342177280 + 13.
			if (2==Module1.SOLVERENTypeOfTimeLength(t1.Ticks))
			{
				if (2==Module1.SOLVERENTypeOfTimeLength(t2.Ticks))
				{
					int mask, tlt, tlm;
					mask = 1342177280;
					if (t1tl < 0) mask=-mask;
					tlm= mask;
					tlt = t1tl - tlm;
					mask = 1342177280;
					if (t2tl < 0) mask=-mask;
					tlm=mask;
					tlt = (t2tl - tlm) + tlt;
					mask = 1342177280;
					if (tlt < 0) mask=-mask;
					tlm=mask;
					EXOtimeLength r;
					r.Ticks = tlt + tlm;
					return r;
				}
				// Adding a month length to a seconds length gives int.MinValue, the Invalid value.
				EXOtimeLength r2;
				r2.Ticks = int.MinValue;
				return r2;
			} 
			else if (2==Module1.SOLVERENTypeOfTimeLength(t2.Ticks))
			{
				EXOtimeLength r;
				r.Ticks = int.MinValue;
				return r;
			}
			EXOtimeLength r3;
			// Two seconds lengths add as plain integers.
			r3.Ticks = t2tl + t1tl;
			return r3;
		}


		public static EXOtimeLength operator - (EXOtimeLength t)
		{
			EXOtimeLength r;
			// Negating a month length gives -(base + n), the form the sign masks in + and -
			// expect.
			r.Ticks = -t.Ticks;
			return r;
		}
			
		public static EXOtimeLength operator - (EXOtimeLength t1, EXOtimeLength t2)
		{
			if ((0==Module1.SOLVERENTimeLenValid(t1.Ticks)) || (0==Module1.SOLVERENTimeLenValid(t2.Ticks))) 
			{
				EXOtimeLength res = new EXOtimeLength(0x80000000);
				return res;
			}

			int t1tl = t1.Ticks;
			int t2tl = t2.Ticks;

			if (0!=Module1.SOLVERENTimeLenZero(t2.Ticks)) return t1;
			if (0!=Module1.SOLVERENTimeLenZero(t1.Ticks))
			{
				EXOtimeLength r;
				// Zero minus t2 returns the negated t2, keeping a month encoding in its negative
				// form.
				r.Ticks = -t2.Ticks;
				return r;
			}

			if (2==Module1.SOLVERENTypeOfTimeLength(t1.Ticks))
			{
				if (2==Module1.SOLVERENTypeOfTimeLength(t2.Ticks))
				{
					int mask, tlt, tlm;
					mask = 1342177280;
					if (t1tl < 0) mask=-mask;
					tlm= mask;
					tlt = t1tl - tlm;
					mask = 1342177280;
					if (t2tl < 0) mask=-mask;
					tlm=mask;
					// Counts are subtracted here, e.g. Month - Year: (1342177280 - 1342177292) + 1
					// = -11, then the negative mask gives -(1342177280 + 11).
					tlt = (tlm - t2tl) + tlt;
					mask = 1342177280;
					if (tlt < 0) mask=-mask;
					tlm=mask;
					EXOtimeLength r;
					r.Ticks = tlt + tlm;
					return r;
				}
				EXOtimeLength r2;
				r2.Ticks = int.MinValue;
				return r2;
			} 
			else if (2==Module1.SOLVERENTypeOfTimeLength(t2.Ticks))
			{
				EXOtimeLength r;
				r.Ticks = int.MinValue;
				return r;
			}
			EXOtimeLength r3;
			r3.Ticks = t1tl - t2tl;
			return r3;
		}

		public static EXOtimeLength Invalid 
		{
			get
			{
				EXOtimeLength t = new EXOtimeLength(0x80000000);
				return t;
			}
		}

		public static EXOtimeLength Second
		{
			get
			{
				EXOtimeLength t = new EXOtimeLength(1);
				return t;
			}
		}

		public static EXOtimeLength Minute
		{
			get
			{
				EXOtimeLength t = new EXOtimeLength(60);
				return t;
			}
		}

		public static EXOtimeLength Hour
		{
			get
			{
				EXOtimeLength t = new EXOtimeLength(3600);
				return t;
			}
		}

		public static EXOtimeLength Day
		{
			get
			{
				EXOtimeLength t = new EXOtimeLength(86400);
				return t;
			}
		}

		public static EXOtimeLength Week
		{
			get
			{
				EXOtimeLength t = new EXOtimeLength(604800);
				return t;
			}
		}

		public static EXOtimeLength Month
		{
			get
			{
				// The month base plus one month; Year below is the same base plus 12, so a year is
				// stored as twelve months and not as seconds.
				EXOtimeLength t = new EXOtimeLength(1342177281);
				return t;
			}
		}

		public static EXOtimeLength Year
		{
			get
			{
				EXOtimeLength t = new EXOtimeLength(1342177280+12);
				return t;
			}
		}

		public static bool operator > (EXOtimeLength t1, EXOtimeLength t2)
		{
			// Both operators swap the operands of the less-than forms, so t1 > t2 is evaluated as
			// t2 < t1.
			return t2<t1;
		}

		public static bool operator >= (EXOtimeLength t1, EXOtimeLength t2)
		{
			return t2<=t1;
		}

		public override int GetHashCode()
		{
			uint tl = (uint)this.Ticks;
			// The same 13-bit left rotation as EXOtime, applied to the raw encoded value.
			return ((int)tl << 13) | ((int)((uint)tl>>19));
		}

		public bool IsValid()
		{
			return 0!=Module1.SOLVERENTimeLenValid(Ticks);
		}

		public bool IsZero()
		{
			return 0!=Module1.SOLVERENTimeLenZero(Ticks);
		}

		public bool IsMonths()
		{
			return (2 == Module1.SOLVERENTypeOfTimeLength(Ticks));
		}

	}
	
	
	public partial class EXOlib
	{
		public enum ICFScope
		{
		EI_NET_FW_SCOPE_MAX =3,
		EI_NET_FW_SCOPE_CUSTOM = 2,
		EI_NET_FW_SCOPE_LOCAL_SUBNET = 1,
		EI_NET_FW_SCOPE_ALL = 0
		}

		public const int EP_NoProduct			= 0;
		public const int EP_EXOapt1				= 1;
		public const int EP_EXOop2				= 2;
		public const int EP_EXOop3				= 3;
		public const int EP_EXOop4				= 4;
		/// <summary>
		/// EP_SOLVEREN4v5 and EP_EXOapt2001 share the value 5, so a switch on product codes cannot hold
		/// both as separate cases.
		/// </summary>
		public const int EP_SOLVEREN4v5				= 5;
		public const int EP_EXOapt2001			= 5;
		public const int EP_EXOopc				= 6;
		public const int EP_Config				= 9;
		public const int EP_SOLVEREN42003			= 50;
		public const int EP_EXOapt				= 51;
		public const int EP_SOLVEREN4				= 52;


		// ESL product keys
		// EXOscada 2013
		public const string EXOscadaBase2013 = "bb37ac0f-8add-4c08-a693-81ccaee6e419";
		public const string EXOscada500IO = "2ac4f1bf-2672-4745-8585-439990c62c91";
		public const string EXOscadaUnlimitedUsers = "7b133a03-917c-414c-9707-87f7314136b0";
		public const string EXOscadaOPCConnection = "859792fd-0af6-4475-b37c-cbe255410621";
		public const string EXOscadaReport = "96eed7f1-6a62-431b-82f6-1793516df789";
		public const string EXOscadaUnlimited = "00000000-0000-0000-0000-000000000000";


		///<summary>
		/// unsign int: no translation for non SOLVEREN languages<br>
		/// 0 = DE, 1 = EN, 2 = FR, 3 = ES, 4 = no translation
		///</summary>
		public const uint NOLANGTRANS = 4;

		///<summary>AboutBoxUleMaster flags: check for a dongle</summary>
		public const uint AB_CheckDongle = 1;
		///<summary>AboutBoxUleMaster flags: don't show the initial window/logo</summary>
		public const uint AB_NoShowLogo  = 2;
		///<summary>AboutBoxUleMaster flags: it's a sys report after timeout</summary>
		public const uint AB_SysReport   = 4;
		///<summary>AboutBoxUleMaster flags: don't show the license window/buttons</summary>
		public const uint AB_NoLicense   = 8;
		///<summary>AboutBoxUleMaster flags: indicates a SOLVEREN-4 call</summary>
		public const uint AB_SOLVEREN4        = 0x00000010;
		///<summary>AboutBoxUleMaster flags: indicates a EXOdesigner</summary>
		public const uint AB_EXOdesigner = 0x00000020;
		///<summary>AboutBoxUleMaster flags: indicates a prg with EXOreport in use</summary>
		public const uint AB_EXOreport	 = 0x00000030;
		///<summary>Do not use the embedded Pict but a flename is in AbooutBox->Data1</summary>
		public const uint AB_FileName    = 0x00000040;
		///<summary>Do not use the embedded Pict but the smal embedded one from Renvirix.dll</summary>
		public const uint AB_EmbeddedPict= 0x00000080;
		///<summary>show Renvirix logo, valid for DE and EN only</summary>
		public const uint AB_RallemexLogo  = 0x00010000;

		///<summary>Rect to client(pixels)</summary>
		public const uint APR_Pixels = 0x00;
		///<summary>Rect to client(twips)</summary>
		public const uint APR_Twips  = 0x01;

		public static void EXOGLibShowHeap() 
		{
			Module1.EXOGLibShowHeap();
		}

		// should work in NT and 9x as well
		public static void DoMsgQueue()
		{
			System.Windows.Forms.Application.DoEvents();
		}

		public static void IdleMsgQueue()
		{
			Module1.EXOlibIdleMsgQueue();
		}

		public static void WaitMsgQueue()
		{
			Module1.EXOlibWaitDoMsgQueue();
		}

		public static void SyncThread()
		{
			Module1.SOLVERENSyncThread();
		}

		public static bool IsNT()
		{
			return (0 != Module1.EXOlibIsNT() );
		}

		public static bool IsWOW64()
		{
			return (0!=Module1.EXOlibIsWow64());
		}

		public static bool IsInServiceSTA()
		{
			return (0 != Module1.EXOlibIsInServiceSTA() );
		}

		public static bool CompIsTerminalService()
		{
			return (0 != Module1.EXOlibCompIsTerminalService() );
		}

		public static bool IsCurrentDBCS()
		{
			return (0 != Module1.EXOlibIsCurrentDBCS() );
		}

		unsafe public static String ReplaceCharacter( String s, char from, char to)
		{
			char**bstr;
			IntPtr tmp = Marshal.StringToBSTR(s);
			// bstr points at the local tmp, so if the native call stores a different string
			// pointer there, that pointer is the one copied into ns and then freed.
			bstr = (char**)&tmp;
			Module1.EXOlibReplaceCharacterBSTR( bstr, from, to );
			String ns = new string(*bstr);
			Marshal.FreeBSTR(tmp);
			return ns;
		}

		unsafe public static String LCIDToThreeLetterCode(int lcid)
		{
			sbyte* p = Module1.EXOlibLCIDToThreeLetterCode ((uint)lcid);
			// A null native pointer becomes a null string instead of an exception.
			return p != null ? new string (p) : null;
		}

		public static bool IsPrime(int i)
		{
			return 0 != Module1.EXOlibIsPrime(i);
		}

		public static int FindFirstLargerPrime(int i)
		{
			return Module1.EXOlibFindFirstLargerPrime(i);
		}

		unsafe public static string GetRandomHumanWriteableString(uint len)
		{
			sbyte* str = Module1.EXOlibGetRandomHumanWriteableString(len);
			return str != null ? new string(str) : null;
		}

		unsafe public static bool IsThisComputersID(String CompID)
		{
			// Null is rejected before marshalling; the BSTR is freed after the native call
			// returns.
			if (CompID==null) return false;
			char*	id = (char*)Marshal.StringToBSTR(CompID);
			bool res = 0!=Module1.EXOlibIsThisComputersID(id);
			Marshal.FreeBSTR((IntPtr)id);
			return res;
		}

		unsafe public static string FloatToSerial(float f)
		{
			char*					p = Module1.EXOlibFloatToSerialW(f);
			return p != null ? new string(p) : null;
		}

		unsafe public static string BoolToString(bool b)
		{
			return new string(Module1.EXOlibBoolToString(b ? 1 : 0));
		}

		public static void AdjustFormPosition(System.Windows.Forms.Form f, uint inflgs, ref uint outflgs)
		{
			// The form's bounds are copied into a Rectangle, adjusted by the ref overload, and
			// always written back, even when unchanged.
			System.Drawing.Rectangle r = new System.Drawing.Rectangle(f.Bounds.Left, f.Bounds.Top, f.Bounds.Width, f.Bounds.Height);
			AdjustFormPosition(ref r, inflgs, ref outflgs);
			f.Bounds=r;
		}

		public static bool ThreadHelpWindowExists()
		{
			return (0!=Module1.EXOlibThreadHelpWindowExists());
		}

		public static bool WrappingGE(int prev, int period, int test)
		{
			// The difference is taken before comparing, so in the default unchecked context a
			// counter that wraps still compares correctly: prev = int.MaxValue - 5 and test =
			// int.MinValue + 4 differ by 10.
			return (test-prev)>=period;
		}



	}

	public partial class DomainCx
	{
		public const uint EV_NoDefDir			= 0x00000001;
		public const uint EV_NoDefDrive			= 0x00000002;
		public const uint EV_NoUNCTrans			= 0x00000004;
		public const uint EV_ForceConnect		= 0x00000008;
		public const uint EV_UserCurDom			= 0x00000010;

		/// <summary>
		/// Native context handed to the native calls, such as the description query.
		/// </summary>
		unsafe internal CVirtClientCx* nativeContext;
		protected tDomain currentDomain;

		public virtual tDomain Domain
		{
			get { return currentDomain; }
			// Assignment goes through SetDomain rather than writing currentDomain directly.
			set { SetDomain(value); }
		}

		public virtual unsafe String Description
		{
			// Passes the native context with 0 and null to the native call and copies the returned
			// wide string.
			get { return new string(Module1.SOLVERENGetContextDescriptionW(nativeContext, 0, null));}
		}

		public String TransVirtPath( String path, uint inflags)
		{
			// These overloads discard the output flags by passing a local that is ignored.
			uint dummy = 0;
			return TransVirtPath( path, inflags, ref dummy );
		}

		public String TransVirtPath(String path)
		{	
			uint dummy = 0;
			return TransVirtPath(path, 0, ref dummy);
		}

		public String UnTransVirtPath( String path, uint inflags)
		{
			uint dummy = 0; 
			return UnTransVirtPath(path, inflags, ref dummy);
		}

		public String UnTransVirtPath(String path)
		{
			uint dummy = 0; 
			return UnTransVirtPath(path, 0, ref dummy);
		}

		/// <summary>
		/// Each domain kind reports its VirtDomain value, its flags and a path; the ELCxType and
		/// ELPath wrappers expose these outside the hierarchy.
		/// </summary>
		abstract public class tDomain 
		{
			abstract internal VirtDomain EXOlibCxType();
			abstract internal uint GetDomainFlags();
			abstract protected String EXOlibPath();
			
			internal VirtDomain ELCxType() {return EXOlibCxType();}
			public String ELPath() {return EXOlibPath();}
		}

		public class tGlobalContext: tDomain 
		{
			override internal VirtDomain EXOlibCxType() { return VirtDomain.GLOBALCX;}
			override internal uint GetDomainFlags() { return 0;}
			/// <summary>
			/// The global context has no path and no flags.
			/// </summary>
			override protected String EXOlibPath() { return ""; }
		}

		public class tProjectDomain: tDomain 
		{
			/// <summary>
			/// Path and flags are shared by every domain kind derived below, which only change the
			/// VirtDomain value returned.
			/// </summary>
			protected String _EXOlibpath;
			protected uint DomainFlags;

			override internal VirtDomain EXOlibCxType() { return VirtDomain.PROJECTCX;}
			override internal uint GetDomainFlags() { return DomainFlags;}
			override protected String EXOlibPath() { return _EXOlibpath; }
		}

		public class tControllerDomain: tProjectDomain 
		{
			override internal VirtDomain EXOlibCxType() { return VirtDomain.CONTROLLERCX;}
		}

		public class tComputerDomain: tProjectDomain 
		{
			override internal VirtDomain EXOlibCxType() { return VirtDomain.COMPUTERCX;}
		}

		public class tGatewayDomain: tProjectDomain 
		{
			override internal VirtDomain EXOlibCxType() { return VirtDomain.GATEWAYCX;}
		}

		public class tAreaDomain: tProjectDomain 
		{
			override internal VirtDomain EXOlibCxType() { return VirtDomain.AREACX;}
		}
	}

	public partial class DefaultCx: DomainCx
	{
		/// <summary>
		/// Hides the virtual base property with a nonvirtual one; the getter reads the base value
		/// and the setter still routes through SetDomain.
		/// </summary>
		public new tDomain Domain
		{
			get { return base.Domain; }
			set { SetDomain(value); }
		}

		/// <summary>
		/// Static forms of the path translation: the one- and two-argument versions discard the
		/// output flags, the three-argument versions pass the caller's flags through.
		/// </summary>
		public static String TransVirtPathStatic(String path, uint inflags)
		{
			uint dummy = 0;
			return TransVirtPath( path, inflags, ref dummy );
		}

		public static String TransVirtPathStatic(String path)
		{
			uint dummy = 0;
			return TransVirtPath(path, 0, ref dummy);
		}

		public static String TransVirtPathStatic(String path, uint inflags, ref uint outflags)
		{
			return TransVirtPath(path, inflags, ref outflags);
		}

		public static String UnTransVirtPathStatic(String path, uint inflags)
		{
			uint dummy = 0; 
			return UnTransVirtPath(path, inflags, ref dummy);
		}

		public static String UnTransVirtPathStatic(String path)
		{
			uint dummy = 0; 
			return UnTransVirtPath(path, 0, ref dummy);
		}

		public static String UnTransVirtPathStatic(String path, uint inflags, ref uint outflags)
		{
			return UnTransVirtPath(path, inflags, ref outflags);
		}
	}
}
