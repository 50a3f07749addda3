using System;

namespace SOLVEREN
{
	public partial class DefaultCx
	{
		public static new String TransVirtPath(String path, uint inflags, ref uint outflags)
		{
			return TransVirt(path, inflags, ref outflags, false);
		}

		public static new String UnTransVirtPath(String path, uint inflags, ref uint outflags)
		{
			return TransVirt(path, inflags, ref outflags, true);
		}

		/// <summary>
		/// Makes the domain the one that the context-free translation resolves against.
		/// </summary>
		protected unsafe void SetDomain(tDomain d)
		{
			uint of = 0;
			fixed (char* p = d.ELPath())
			{
				Module1.SOLVERENSetVirtDomainW(d.ELCxType(), p, d.GetDomainFlags(), &of);
			}
			currentDomain = d;
		}
	}
}
