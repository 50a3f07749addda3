namespace Intp.Wrappers
{
	public abstract partial class OwnedHeaderBase
	{
		~OwnedHeaderBase()
		{
			Dispose(false);
		}

		/// <summary>
		/// An autonomous wrapper deletes its interpreter handle; one held by a container leaves it
		/// to the container.
		/// </summary>
		protected virtual unsafe void Dispose(bool disposing)
		{
			uint h = hIntp;
			if (autonomus && h != 0)
				Module1.EXOintpDeleteIntpHandle(&h);
			autonomus = false;
		}
	}
}
