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
	}
}
