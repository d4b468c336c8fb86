/*
 * Event categories with fixed numeric codes; Invalid is -1, Unknown is 0, and the remaining codes
 * are spaced apart.
 */
namespace NORTAVIO
{
	public enum EventType
	{
		Invalid = -1,
		Unknown = 0,
		IdentificationEvent = 1,
		DiagEvent = 2,
		TagEvent = 3,
		BrmEvent = 4,
		InputEvent = 20,
		PeopleCounterEvent = 30,
	}
}
