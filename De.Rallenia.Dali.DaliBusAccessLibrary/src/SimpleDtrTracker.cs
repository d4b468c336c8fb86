/*
 * Remembers the last values written to DTR0 and DTR1 in static fields shared by every device, so
 * SetDTR can skip a frame the bus already holds. Null means unknown and forces the next SetDTR to
 * send. After a memory read or write the tracked DTR0 advances by one and stops at 0xFF. Results
 * below -2 clear both values.
 */
using System;

namespace De.Rallenia.Dali.DaliBusAccessLibrary
{
  public class SimpleDtrTracker
  {
    public static byte? DTR0 = null;
    public static byte? DTR1 = null;
    public static byte? OnReadOrWrite(int resultOfOperation)
    {
      if (resultOfOperation < -2)
      {
        // error is somehow not like intended, so aussume we do not know what is going on in the transceiver
        // undertainty mandates Reset:
        SimpleDtrTracker.Reset();
        // We do not know what came back.
        return null;
      }
      else
      {
        return SimpleDtrTracker.IncrementDTR0();
      }
    }

    private static byte IncrementDTR0()
    {
      if (DTR0 is null)
      {
        throw new Exception("We cannot increment DTR0 since it is not set at the moment.");
      }
      if (DTR0 < 0xff)
      {
        DTR0 = (byte)(DTR0 + 1);
      }
      return (byte)DTR0;
    }

    public static void Set(byte dtr0, byte dtr1)
    {
      DTR0 = dtr0;
      DTR1 = dtr1;
    }

    public static void Reset()
    {
      DTR0 = null;
      DTR1 = null;
    }
  }
}
