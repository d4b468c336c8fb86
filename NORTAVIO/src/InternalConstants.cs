/*
 * Holds the native C API library name as a compile-time constant.
 */
namespace NORTAVIO
{
	internal static class InternalConstants
	{
		internal const string LibNortavioCApiName = "nortavio-c-api";
	}
}
