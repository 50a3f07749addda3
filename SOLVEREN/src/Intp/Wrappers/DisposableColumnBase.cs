/*
 * Finalizer and Dispose(bool) for columns: both pass hIntp and autonomus to
 * WrapperSteps.DeleteObject.
 */
namespace Intp.Wrappers
{
	public abstract partial class DisposableColumnBase
	{
		~DisposableColumnBase()
		{
			Dispose(false);
		}

		protected virtual void Dispose(bool disposing)
		{
			WrapperSteps.DeleteObject(hIntp, ref autonomus);
		}
	}
}
