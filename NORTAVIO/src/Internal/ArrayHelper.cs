/*
 * Generic helper that overwrites every element of an array with one value; an empty array is left
 * unchanged.
 */
namespace NORTAVIO.Internal
{
	internal class ArrayHelper
	{
		public static void Fill<T>(T[] array, T value)
		{
			for (int i = 0; i < array.Length; i++) {
				array[i] = value;
			}
		}
	}
}
