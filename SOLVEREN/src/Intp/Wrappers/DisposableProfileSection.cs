/*
 * Finalizer and Dispose(bool) for profile sections: both pass hIntp and autonomus to
 * WrapperSteps.DeleteHandle.
 */
namespace Intp.Wrappers
{
	public abstract partial class DisposableProfileSection
	{
		~DisposableProfileSection()
		{
			Dispose(false);
		}

		protected virtual void Dispose(bool disposing)
		{
			WrapperSteps.DeleteHandle(hIntp, ref autonomus);
		}
	}
}
