/*
 * Finalizer and Dispose(bool) for profiles: both pass hIntp and autonomus to
 * WrapperSteps.DeleteHandle.
 */
namespace Intp.Wrappers
{
	public abstract partial class DisposableProfile
	{
		~DisposableProfile()
		{
			Dispose(false);
		}

		protected virtual void Dispose(bool disposing)
		{
			WrapperSteps.DeleteHandle(hIntp, ref autonomus);
		}
	}
}
