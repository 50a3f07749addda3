namespace SOLVEREN
{
	public partial struct EXOtimeLength
	{
		/// <summary>
		/// Lengths that can't be compared (an invalid one, or months against seconds) throw.
		/// </summary>
		public static unsafe bool operator < (EXOtimeLength t1, EXOtimeLength t2)
		{
			int res = 0;
			if (0 == Module1.SOLVERENTimeLenIsLess(t1.Ticks, t2.Ticks, &res)) throw new EXOtime.TimeException();
			return res != 0;
		}

		public static unsafe bool operator <= (EXOtimeLength t1, EXOtimeLength t2)
		{
			int res = 0;
			if (0 == Module1.SOLVERENTimeLenIsLessOrEq(t1.Ticks, t2.Ticks, &res)) throw new EXOtime.TimeException();
			return res != 0;
		}
	}
}
