/*
 * Finalizer and Dispose(bool) for profile parameters: both pass hIntp and autonomus to
 * WrapperSteps.DeleteObject.
 */
namespace Intp.Wrappers
{
	public abstract partial class DisposableProfileParam
	{
		~DisposableProfileParam()
		{
			Dispose(false);
		}

		protected virtual void Dispose(bool disposing)
		{
			WrapperSteps.DeleteObject(hIntp, ref autonomus);
		}
	}
}
