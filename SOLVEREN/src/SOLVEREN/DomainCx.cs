using System;

namespace SOLVEREN
{
	public partial class DomainCx
	{
		/// <summary>
		/// The virtual drive of the path is resolved against the instance's domain; a plain path
		/// comes back as it is.
		/// </summary>
		public unsafe String TransVirtPath(String path, uint inflags, ref uint outflags)
		{
			return TransVirt(nativeContext, path, inflags, ref outflags, false);
		}

		public unsafe String UnTransVirtPath(String path, uint inflags, ref uint outflags)
		{
			return TransVirt(nativeContext, path, inflags, ref outflags, true);
		}

		/// <summary>
		/// Sets the domain in the instance's own context, made on the first call; until then the
		/// instance translates against the process-wide default.
		/// </summary>
		protected virtual unsafe void SetDomain(tDomain d)
		{
			uint of = 0;
			CVirtClientCx* cx = nativeContext;
			fixed (char* p = d.ELPath())
			{
				Module1.SOLVERENSetVirtContextDomainW(d.ELCxType(), p, &cx, d.GetDomainFlags(), &of);
			}
			nativeContext = cx;
			currentDomain = d;
		}

		unsafe ~DomainCx()
		{
			if (nativeContext != null) Module1.SOLVERENReleaseVirtContextDomain(nativeContext);
		}

		/// <summary>
		/// A null context translates against the process-wide default.
		/// </summary>
		internal static unsafe String TransVirt(CVirtClientCx* cx, String path, uint inflags, ref uint outflags, bool untrans)
		{
			if (path == null) return null;
			uint of = 0;
			char* res;
			fixed (char* p = path)
			{
				if (cx == null) res = untrans ? Module1.SOLVERENUnTransVirtDriveW(p, inflags, &of) : Module1.SOLVERENTransVirtDriveW(p, inflags, &of);
				else res = untrans ? Module1.SOLVERENUnTransContextVirtDriveW(cx, p, inflags, &of) : Module1.SOLVERENTransContextVirtDriveW(cx, p, inflags, &of);
			}
			outflags = of;
			return res != null ? new string(res) : null;
		}
	}
}
