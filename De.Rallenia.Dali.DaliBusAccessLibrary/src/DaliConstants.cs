/* ATTN - All this class is copied from DALIBusAccess.h; It's a lot of defines and some of the parameters we might need will be exploited - Anyway, now C# can read it without complicate layers of wrapper etc */

using System;
using System.Linq;

namespace De.Rallenia.Dali.DaliBusAccessLibrary {
  /// <summary>
  /// Values mirror the native header so they can be passed straight to the P/Invoke calls in
  /// DaliBusAccess; the internal ones are used only inside the library.
  /// </summary>
  public static class DaliConstants
  {
    /// <summary>
    /// When sending EnableWriteMemory, two bytes need to be right concatenated. Functionally this means You can have the same effect by just setting the second one to LockByte, which we only have in its two factors here.
    /// </summary>
    public const byte LockByteLocation = 2;
    public const byte LockByteKey = 0x55;/*D75 Bit7=0*/
    public const byte LockByteClosingKey = 0x00; 

    internal const uint ADDR_BROADCAST = 1;        // In .c documentation, it says this must = 1!
    /// <summary>
    /// SendData puts this bit into the flags argument of SendBusData when sendTwice is true;
    /// EnableWriteMemory relies on it.
    /// </summary>
    internal const uint BDF_SENDTWICE = 0x20000;    // send command twice                            

    /// <summary>
    /// Passed unchanged as dwBusCommand by SendDaliCommand; Off and RecallMax use CMD_OFF and
    /// CMD_RECALL_MAX.
    /// </summary>
    public const uint CMD_OFF = 0;
        public const uint CMD_UP = 1;
        public const uint CMD_DOWN = 2;
        public const uint CMD_STEP_UP = 3;
        public const uint CMD_STEP_DOWN = 4;
        public const uint CMD_RECALL_MAX = 5;
        public const uint CMD_RECALL_MIN = 6;
        public const uint CMD_STEPDOWN_AND_OFF = 7;
        public const uint CMD_ON_AND_STEPUP = 8;
        public const uint CMD_ENABLE_DAPC_SEQUENCE = 9;

        /// <summary>
        /// Scene n is 16 + n, so scene 7 is 23.
        /// </summary>
        public const uint CMD_GOTO_SCENE0 = 16;
        public const uint CMD_GOTO_SCENE1 = 17;
        public const uint CMD_GOTO_SCENE2 = 18;
        public const uint CMD_GOTO_SCENE3 = 19;
        public const uint CMD_GOTO_SCENE4 = 20;
        public const uint CMD_GOTO_SCENE5 = 21;
        public const uint CMD_GOTO_SCENE6 = 22;
        public const uint CMD_GOTO_SCENE7 = 23;
        public const uint CMD_GOTO_SCENE8 = 24;
        public const uint CMD_GOTO_SCENE9 = 25;
        public const uint CMD_GOTO_SCENE10 = 26;
        public const uint CMD_GOTO_SCENE11 = 27;
        public const uint CMD_GOTO_SCENE12 = 28;
        public const uint CMD_GOTO_SCENE13 = 29;
        public const uint CMD_GOTO_SCENE14 = 30;
        public const uint CMD_GOTO_SCENE15 = 31;
        /// <summary>
        /// SetDTR sends SetDTR0, SetDTR1 and SetDTR2 as the high byte with the value in the low
        /// byte. EnableWriteMemory, ReadMemoryLocation and QueryControlGearPresent go in the low
        /// byte after an address byte.
        /// </summary>
        public static class Lsb_Byte
        {
          public const byte SetDTR0 = 0xa3;
          public const byte SetDTR1 = 0xc3;
          public const byte SetDTR2 = 0xc5;
          public const byte EnableWriteMemory = 0x81;
          public const byte ReadMemoryLocation = 0xc5;
          public const byte QueryControlGearPresent = 0x91;
        }

        public static class Msb_Byte {
          /// <summary>
          /// WriteCell sends WriteMemoryLocation (199) as the high byte.
          /// </summary>
          public const byte WriteMemoryLocation = 0xc7;
          public const byte WriteMemoryLocation_NoReply = 0xc9;
          public const byte Broadcast = 0xff;
        }

    /// <summary>
    /// SendData picks one of these by frame width: 8, 16, 17 or 24 bits.
    /// </summary>
    internal const uint CMD_SEND_DALI8bit = 950;
    internal const uint CMD_SEND_DALI16bit = 951;
    // eDALI not directly used, but accounted for in the dll
    internal const uint CMD_SEND_eDALI = 952;
    internal const uint CMD_SEND_DALI24bit = 953;

    internal const uint CMD_SEND_DALI17bit = 954;
    internal const uint CMD_SEND_PLC = 955;

    /// <summary>
    /// OpenPort result codes; TranslateDaliAnswer gives the same meanings for -3, -2 and -1.
    /// </summary>
    internal const int DD_NOSERVER = -3;
    internal const int DD_PORTAVAIL = -2;
    internal const int DD_PORTNOTAVAIL = -1;
    internal const int DD_TESTPORT = 0;
    internal const int DD_AUTODEVICE = 1;
    internal const int DD_OK = 1;

    internal const int DD_DALISCI2 = 9;
    /// <summary>
    /// The factory keeps only DD_DALIUSB and DD_DALI2USB devices, and bus power control is
    /// implemented only for these two types.
    /// </summary>
    internal const int DD_DALIUSB = 11;		// DALI USB Converter
    internal const int DD_DALI2USB = 20;

    // IMPORT - You can find this in Dali USB Server Manual, v1.4, DALI Converter, Software Architecture
    internal const uint USB_PORT_BASE = 1024;
    /// <summary>
    /// The search loop probes USB_PORT_BASE + 0 through USB_PORT_BASE + USB_PORT_MAX, i.e. 1024 to
    /// 1279, and 1279 is this value.
    /// </summary>
    internal const uint USB_PORT_ITERATE_MAX = 1279; // just below offset below - Here we iterate in OpenPort to find a VALID USB Interface Device
    /// <summary>
    /// DALI USB adapters come back from OpenPort with a port equal to this base plus their serial
    /// number; the factory subtracts the base.
    /// </summary>
    internal const uint USB_PORT_DEV_BASE = 1280;		// fresh seen DALIDevUSB/01
    /// <summary>
    /// The upper index of both search loops, so each loop makes 256 probes.
    /// </summary>
    internal const uint USB_PORT_MAX = 255; // We can compare this to JC2_Enumports which still has  a numeric port id.

    internal const uint SERIAL_PORT_MAX = 255;
  }
}
