/*
 * Static helpers for MAC address checks, MAC address text formatting and the platform's directory
 * separator.
 */
using System;
using System.Text;
using NORTAVIO.Internal;

namespace NORTAVIO.Internal
{
	internal class FeHelper
	{
		/// <summary>
		/// Compares only the first three bytes against 00-1C-9B; an array shorter than three
		/// elements throws IndexOutOfRangeException.
		/// </summary>
		public static Boolean isSelretecMacAddress(Byte[] macAddr)
		{
			return macAddr[0] == 0 &&
			       macAddr[1] == 0x1C &&
			       macAddr[2] == 0x9B;
		}

		public static String macAddressToString(Byte[] macAddr)
		{
			StringBuilder sb = new StringBuilder();
			bool first = true;
			int i = 0;
			foreach (Byte curB in macAddr) {
				// Only the first six bytes are formatted, so {0x00,0x1C,0x9B,0x01,0x02,0x03,0xFF}
				// gives "00:1C:9B:01:02:03", and shorter arrays give fewer groups.
				if (i >= 6) {
					break;
				}
				if (first == false) {
					sb.AppendFormat(":");
				}
				sb.AppendFormat("{0, 2:X2}", curB);
				first = false;
				i++;
			}
			return sb.ToString();
		}

		public static Char nativePathSeparator()
		{
			return System.IO.Path.DirectorySeparatorChar;
		}
	}
}
