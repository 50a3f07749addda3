namespace Intp.Wrappers
{
	public sealed partial class FullEXOLRegFile
	{
		internal FullEXOLRegFile(uint hIntp)
		{
			this.hIntp = hIntp;
		}

		/// <summary>
		/// Setting owner makes the wrapper hold an object of its own (a copy of a borrowed one).
		/// </summary>
		public override bool owner
		{
			set { if (value && !autonomus) autonomus = TakeOwnership(); }
		}

		public override bool SetAt(int Index, string Value)
		{
			return WrapperSteps.Set(hIntp, Index, Value);
		}
	}
}
