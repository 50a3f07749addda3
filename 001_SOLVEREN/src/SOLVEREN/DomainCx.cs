using System;

namespace SOLVEREN
{
	public partial class DomainCx
	{
		/// <summary>
		/// The virtual drive of the path is resolved against the domain; a plain path comes back
		/// as it is.
		/// </summary>
		public String TransVirtPath(String path, uint inflags, ref uint outflags)
		{
			return TransVirt(path, inflags, ref outflags, false);
		}

		public String UnTransVirtPath(String path, uint inflags, ref uint outflags)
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

		internal static unsafe String TransVirt(String path, uint inflags, ref uint outflags, bool untrans)
		{
			if (path == null) return null;
			uint of = 0;
			char* res;
			fixed (char* p = path)
			{
				res = untrans ? Module1.SOLVERENUnTransVirtDriveW(p, inflags, &of) : Module1.SOLVERENTransVirtDriveW(p, inflags, &of);
			}
			outflags = of;
			return res != null ? new string(res) : null;
		}
	}
}
