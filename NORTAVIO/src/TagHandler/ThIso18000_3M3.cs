/*
 * Adds no members and inherits everything from ThEpcClass1Gen2, though the factory gives it its
 * own type code.
 */
namespace NORTAVIO.TagHandler
{
	public class ThIso18000_3M3 : ThEpcClass1Gen2
	{
	}
}
