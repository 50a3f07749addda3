/*
 * Finalizer and Dispose(bool) for rulers: both pass hIntp and autonomus to
 * WrapperSteps.DeleteHandle.
 */
namespace Intp.Wrappers
{
	public abstract partial class DisposableRulerBase
	{
		~DisposableRulerBase()
		{
			Dispose(false);
		}

		protected virtual void Dispose(bool disposing)
		{
			WrapperSteps.DeleteHandle(hIntp, ref autonomus);
		}
	}
}
