using System;

namespace SOLVEREN
{
	public partial class DefaultCx
	{
		public static new unsafe String TransVirtPath(String path, uint inflags, ref uint outflags)
		{
			return TransVirt(null, path, inflags, ref outflags, false);
		}

		public static new unsafe String UnTransVirtPath(String path, uint inflags, ref uint outflags)
		{
			return TransVirt(null, path, inflags, ref outflags, true);
		}

		/// <summary>
		/// The default context's domain is the process-wide one, which the static forms use.
		/// </summary>
		protected override unsafe void SetDomain(tDomain d)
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
