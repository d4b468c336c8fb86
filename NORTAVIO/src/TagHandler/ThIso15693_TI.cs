/*
 * Declares an empty subclass of ThIso15693, so it behaves exactly like its base class.
 */
namespace NORTAVIO.TagHandler
{
	public class ThIso15693_TI : ThIso15693
	{
	}
}
