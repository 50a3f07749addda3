/*
 * Finalizer and Dispose(bool) for rows: both pass hIntp and autonomus to
 * WrapperSteps.DeleteObject.
 */
namespace Intp.Wrappers
{
	public abstract partial class DisposableRowBase
	{
		~DisposableRowBase()
		{
			Dispose(false);
		}

		protected virtual void Dispose(bool disposing)
		{
			WrapperSteps.DeleteObject(hIntp, ref autonomus);
		}
	}
}
