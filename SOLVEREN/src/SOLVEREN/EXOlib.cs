namespace SOLVEREN
{
	public partial class EXOlib
	{
		// Native interfaces of the HTTP listener, only handled through pointers.
		internal struct IEXOlibHTTPHit { }
		internal struct IEXOlibHTTPListen { }
		internal struct IEXOlibHTTPHitHandler { }

		/// <summary>
		/// Moves the rectangle so that it lies on the screen (APR_Pixels or APR_Twips).
		/// </summary>
		public static unsafe void AdjustFormPosition(ref System.Drawing.Rectangle r, uint inflgs, ref uint outflgs)
		{
			CRect rc;
			rc.left = r.Left; rc.top = r.Top; rc.right = r.Right; rc.bottom = r.Bottom;
			uint of = 0;
			Module1.EXOlibAdjustPositionRect(&rc, inflgs, &of);
			outflgs = of;
			r = System.Drawing.Rectangle.FromLTRB(rc.left, rc.top, rc.right, rc.bottom);
		}
	}
}
