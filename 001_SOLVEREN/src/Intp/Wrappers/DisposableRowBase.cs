namespace Intp.Wrappers
{
	public abstract partial class DisposableRowBase
	{
		~DisposableRowBase()
		{
			Dispose(false);
		}

		/// <summary>
		/// An autonomous wrapper deletes its interpreter object; one held by a container leaves it
		/// to the container.
		/// </summary>
		protected virtual unsafe void Dispose(bool disposing)
		{
			uint h = hIntp;
			if (autonomus && h != 0)
				Module1.EXOintpDeleteIntpObject(&h);
			autonomus = false;
		}
	}
}
