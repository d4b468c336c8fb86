/*
 * Callback contract whose single method receives the Connector for a detection attempt.
 */
namespace NORTAVIO
{
	public interface IComDetListener
	{
		void onTryDetect(Connector connector);
	}
}
