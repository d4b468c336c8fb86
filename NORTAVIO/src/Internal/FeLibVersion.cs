/*
 * Formats a three-part version number, with the zero padding of each part chosen by the format
 * code.
 */
using System;
using System.Security;

namespace NORTAVIO.Internal
{
	internal class FeLibVersion
	{
		public static String buildString(int format, Int64 major, Int64 minor, Int64 devel)
		{
			String formatStr;
			switch (format)
			{
			default:
				// A code above 4 falls back to four-digit padding, and 0 or a negative code falls
				// back to no padding; for example, code 2 with (1,5,3) gives "01.05.03".
				formatStr = format > 4 ? "{0:0000}.{1:0000}.{2:0000}" : "{0:0}.{1:0}.{2:0}";
				break;
			case 1:
				formatStr = "{0:0}.{1:0}.{2:0}";
				break;
			case 2:
				formatStr = "{0:00}.{1:00}.{2:00}";
				break;
			case 3:
				formatStr = "{0:000}.{1:000}.{2:000}";
				break;
			case 4:
				formatStr = "{0:0000}.{1:0000}.{2:0000}";
				break;
			}
			return String.Format(formatStr, major, minor, devel);
		}
	}
}
