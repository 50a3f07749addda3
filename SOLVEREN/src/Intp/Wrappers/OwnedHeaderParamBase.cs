/*
 * Finalizer and Dispose(bool) release hIntp through WrapperSteps.DeleteObject, passing autonomus
 * by ref.
 */
namespace Intp.Wrappers
{
	public abstract partial class OwnedHeaderParamBase
	{
		~OwnedHeaderParamBase()
		{
			Dispose(false);
		}

		protected virtual void Dispose(bool disposing)
		{
			WrapperSteps.DeleteObject(hIntp, ref autonomus);
		}
	}
}
