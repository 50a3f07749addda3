/*
 * Finalizer and Dispose(bool) release hIntp through WrapperSteps.DeleteHandle, passing autonomus
 * by ref.
 */
namespace Intp.Wrappers
{
	public abstract partial class OwnedCtrlDirBase
	{
		~OwnedCtrlDirBase()
		{
			Dispose(false);
		}

		protected virtual void Dispose(bool disposing)
		{
			WrapperSteps.DeleteHandle(hIntp, ref autonomus);
		}
	}
}
