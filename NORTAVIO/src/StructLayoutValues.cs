namespace NORTAVIO
{
	internal static class StructLayoutValues
	{
		// natural layout of the native library (gcc, x86-64 and arm64)
		internal const int StructPack = 8;
	}
}
