using System;

namespace SOLVEREN
{
	public class EXOmessage
	{
		/// <summary>
		/// Shows a message to the user; flags are the EXOmsg message flags.
		/// </summary>
		public static unsafe int Put(String msg, uint flags)
		{
			fixed (char* p = msg)
			{
				return Module1.EXOmsgPutW(p, flags);
			}
		}
	}
}
