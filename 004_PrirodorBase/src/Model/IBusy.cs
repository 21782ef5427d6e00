/*
 * Busy flag with SetBusy, whose optional text is an object, and ClearBusy.
 */
namespace Prirodor.Base.Model
{
	public interface IBusy
	{
		bool IsBusy { get; }

		void SetBusy(object text = null);
		void ClearBusy();
	}
}
