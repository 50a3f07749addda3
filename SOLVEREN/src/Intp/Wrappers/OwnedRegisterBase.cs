/*
 * Finalizer and Dispose(bool) release hIntp through WrapperSteps.DeleteHandle, passing autonomus
 * by ref.
 */
namespace Intp.Wrappers
{
	public abstract partial class OwnedRegisterBase
	{
		~OwnedRegisterBase()
		{
			Dispose(false);
		}

		protected virtual void Dispose(bool disposing)
		{
			WrapperSteps.DeleteHandle(hIntp, ref autonomus);
		}
	}
}
