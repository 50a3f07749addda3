/*
 * Finalizer and Dispose(bool) for bodies: both pass hIntp and autonomus to
 * WrapperSteps.DeleteHandle.
 */
namespace Intp.Wrappers
{
	public abstract partial class DisposableBodyBase
	{
		~DisposableBodyBase()
		{
			Dispose(false);
		}

		protected virtual void Dispose(bool disposing)
		{
			WrapperSteps.DeleteHandle(hIntp, ref autonomus);
		}
	}
}
