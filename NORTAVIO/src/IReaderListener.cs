/*
 * Callback contract with one parameterless method for new reader requests.
 */
namespace NORTAVIO
{
	public interface IReaderListener
	{
		void onNewRequest();
	}
}
