using System;
using System.Security;
using System.Text;

namespace NORTAVIO.Utility {
/// <summary>
/// This class provides miscellaneous functions
/// for the Utility library.
/// </summary>
public class HexConvert {

  /// <summary>
  /// Converts a string with hex characters into a byte array,
  /// i.e. "30 30 FF AA 00" becomes byte[]{0x30, 0x30, 0xFF, 0xAA, 0x00}.
  /// </summary>
  public static byte[] fromHexString(string hexStr) {
    return fromHexString(hexStr.ToCharArray());
  }


  /// <summary>
  /// Helper function to get the value of a hex character
  /// </summary>
  /// <param name="c">Hex char</param>
  /// <returns>Returns a tuple. The first element is a bool that indicates whether the hex char passed is a space (ignore). The second element is the value of the hex char.</returns>
  private static (bool, byte) getValueOfHexChar(char c) {
    if (c >= '0' && c <= '9')
      return (false, (byte)(c - '0'));
    else if (c >= 'A' && c <= 'F')
      return (false, (byte)(c - 'A' + 10));
    else if (c >= 'a' && c <= 'f')
      return (false, (byte)(c - 'a' + 10));
    else if (c == ' ')
      return (true, 0);
    else
      throw new System.ArgumentException("Invalid HEX string");
  }


  /// <summary>
  /// Converts a char array with hex characters into a byte array,
  /// i.e. "30 30 FF AA 00" becomes byte[]{0x30, 0x30, 0xFF, 0xAA, 0x00}.
  /// </summary>
  public static byte[] fromHexString(char[] hexString) {
    int numChars = 0;
    foreach (var c in hexString) {
      if (!getValueOfHexChar(c).Item1)
        ++numChars;
    }
    if ((numChars % 2) == 1)
      throw new System.ArgumentException("The number of characters in the HEX string is not even");
    byte[] res = new byte[numChars/2];
    int resIndex = 0;
    bool heByte = true;
    byte heValue = 0;
    foreach (char c in hexString) {
      var valueOfHexChar = getValueOfHexChar(c);
      if (!valueOfHexChar.Item1) {
        byte value = valueOfHexChar.Item2;
        if (heByte) {
          heValue = value;
          heValue <<= 4;
        }
        else
          res[resIndex++] = (byte)(heValue | value);
        heByte = !heByte;
      }
    }
    return res;
  }


  /// <summary>
  /// Converts a byte array into a string with hex characters,
  /// i.e. byte[]{0x30, 0x30, 0xFF, 0xAA, 0x00} becomes "30 30 FF AA 00".
  /// If byteSeparator is not null, it is inserted between each byte.
  /// </summary>
  public static string toHexString(byte[] bytes, string byteSeparator = null) {
    return toHexStr(bytes, byteSeparator);
  }


  /// <summary>
  /// Helper function for toHexString(..)
  /// </summary>
  private static string toHexStr(byte[] bytes, string byteSeparator) {
    if (bytes == null || bytes.Length==0) return "";
    System.Text.StringBuilder b = new System.Text.StringBuilder();
    for (int i=0; i<bytes.Length; i++) {
      if (i!=0 && byteSeparator != null) b.Append(byteSeparator);
      b.Append(bytes[i].ToString("X2"));
    }
    return b.ToString();
  }

}

}
