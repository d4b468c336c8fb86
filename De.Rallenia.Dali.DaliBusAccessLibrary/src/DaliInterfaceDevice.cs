/*
 * Represents one detected bus adapter and is the object callers use to talk to it. Open and Close
 * go through DaliBusAccess with the stored Port, and a successful open replaces Handle, which
 * every later bus send uses. IsOpen is only a flag set by Open and cleared by Close; methods that
 * call AssertIsOpen throw while it is false. Memory writes go through SetDTR, which consults the
 * static SimpleDtrTracker to skip resending register values already sent. That tracker is shared
 * by all device objects and is reset when another device sets a register.
 */
using System;
using System.Threading;

namespace De.Rallenia.Dali.DaliBusAccessLibrary
{
  public class DaliInterfaceDevice
	{
		/// <summary>
		/// Port is the number OpenPort was probed with (1 to 256 for serial, 1024 and up for USB)
		/// and is used for open, close and list matching; bus sends use Handle.
		/// </summary>
		public uint Port;
		public uint Handle;
		/// <summary>
		/// Type is the OpenPort device type; for listed devices it is DD_DALIUSB or DD_DALI2USB,
		/// and it selects the bus power protocol.
		/// </summary>
		public int Type;

    /// <summary>
    /// Serial number can exist or not 
    /// (not exist equals 0. 
    /// Literature calls this "undefined serial number")
    /// </summary>
    public uint SerialNumber;
    /// <summary>
    /// Created in the constructor and bound to this device for its whole life.
    /// </summary>
    public readonly IntegratedBusPower IntegratedPower;
    public bool IsOpen { get; private set; }

    /// <summary>
    /// Set to false at the start of a search and back to true when the scan sees the device again;
    /// WeedOutList removes entries that are still false.
    /// </summary>
    internal bool isProvenToExist = true;

    private static DaliInterfaceDevice lastDtrDevice;

	  /// <summary>
	  /// Only the factory creates devices. A negative handle, which would be an OpenPort error
	  /// code, is rejected.
	  /// </summary>
	  internal DaliInterfaceDevice(uint port, int handle, int type, uint serialNumber)
    {
      if (handle < 0)
      {
        throw new ArgumentException("A handle of " + handle + " was not expected. Please inform the developer.");
      }
      Port = port;
      Handle = (uint)handle;
      Type = type;
      SerialNumber = serialNumber;

      this.IntegratedPower = new IntegratedBusPower(this);
    }

    /// <summary>
    /// now it works this: Open the device with standardized port and type parameters.
    /// It will return with the result of OpenPort.
    /// </summary>
    /// <returns></returns>
    public int Open()
    {
      // The flag is set only when OpenPort returns a non-negative result; callers may still
      // check the returned code.
      int result = DaliBusAccess.OpenDaliInterfaceDevice(this);
      IsOpen = result >= 0;
      return result;
    }
    public int Close()
    {
      IsOpen = false;
      return DaliBusAccess.CloseInterfaceDevice(this);
    }

    public bool IsExactlyOneControlGearConnected()
    {
      AssertIsOpen();
      string debugString = "";
      // The debug text is discarded; the overload does the work.
      return IsExactlyOneControlGearConnected(out debugString);
    }
    public bool IsExactlyOneControlGearConnected(out string debugString)
    {
      AssertIsOpen();
      debugString = "IsExactlyOneControlGearConnected():";
      // 0xFF in the high byte broadcasts, and 0x91 is QueryControlGearPresent, sent together as
      // one 16-bit frame.
      int answer = DaliBusAccess.SendData(this, DaliConstants.Msb_Byte.Broadcast, DaliConstants.Lsb_Byte.QueryControlGearPresent, false, 16);
      string friendlyAnswer = DaliBusAccess.TranslateDaliAnswer(answer);

      // Every negative answer returns false: -2, -3 and -4 take this branch, other negative codes
      // the next one, and the two differ only in debug text. Only a non-negative answer returns
      // true.
      if (IsProblematic(friendlyAnswer))
      {
        debugString += "    DaliBusAccess.SendData(this, 0xff, 0x91, false) resulted in " + answer + " (or " + friendlyAnswer + ").";
        debugString += "    This means no gear is currently connected.";
        return false;
      }
      else if (answer < 0)
      {
        debugString += "    DaliBusAccess.SendData(this, 0xff, 0x91, false) resulted in " + answer + " (or " + friendlyAnswer + ").";
        debugString += "    This seems to have some meaning for DALI-2 devices. We will assume this means no gear is currently connected.";
        return false;
      }
      else
      {
        debugString += "    DaliBusAccess.SendData(this, 0xff, 0x91, false) resulted in " + answer + " (or " + friendlyAnswer + ").";
        debugString += "    This means there is at least one gear connected";
        return true;
      }
    }

    /// <summary>
    /// Sends deviceAddress in the high byte and 0x81 in the low byte with the send-twice flag, e.g.
    /// 0xFF81 for broadcast.
    /// </summary>
    public void EnableWriteMemory(byte deviceAddress = DaliConstants.Msb_Byte.Broadcast)
    {
      // The command is sent twice to be sure it is accepted
      DaliBusAccess.SendData(this, deviceAddress, DaliConstants.Lsb_Byte.EnableWriteMemory, sendTwice: true, bit: 16);

    }
    /// <summary>
    /// Writes one memory cell: DTR0 gets the cell and DTR1 the bank, then Msb_Byte.WriteMemoryLocation
    /// (199, 0xC7) is sent with the data byte. The tracker then advances DTR0, so
    /// writing cells 3 and then 4 of the same bank sends DTR0 only once.
    /// </summary>
    public int WriteCell(byte memoryBankNr, byte cellNr, byte data, bool isDali1 = false)
		{
      SetDTR(DTR0: cellNr, DTR1: memoryBankNr, DTR2: null);
			if (isDali1)
      {
        EnableWriteMemory(DaliConstants.Msb_Byte.Broadcast);
      }

      int answer = DaliBusAccess.SendData(this, DaliConstants.Msb_Byte.WriteMemoryLocation, data, false, 16);
      // OnReadOrWrite needs DTR0 to be tracked, which SetDTR has just ensured; a result below -2
      // clears the tracker instead.
      SimpleDtrTracker.OnReadOrWrite(answer);

			return answer;
		}

    public int RecallMax()
    {
      AssertIsOpen();
      return DaliBusAccess.SendDaliCommand(this,
          DaliConstants.CMD_RECALL_MAX);
    }

    public int Off()
    {
      AssertIsOpen();
      return DaliBusAccess.SendDaliCommand(this,
          DaliConstants.CMD_OFF);
    }

    /// <summary>
    /// A register is only sent when it is given and differs from the tracked value. DTR2 is not
    /// tracked, so it is sent whenever it has a value. A 30 ms pause follows each frame.
    /// </summary>
    public void SetDTR(byte? DTR0, byte? DTR1, byte? DTR2 = null)
    {
      if (lastDtrDevice != this)
      {
        SimpleDtrTracker.Reset();
        lastDtrDevice = this;
      }
      if (DTR0.HasValue && DTR0 != SimpleDtrTracker.DTR0)
      {
        // The register code goes in the high byte and the value in the low byte, e.g. DTR0 = 7 is
        // sent as 0xA307.
        DaliBusAccess.SendData(this,
            DaliConstants.Lsb_Byte.SetDTR0, 
            DTR0.Value);
        // The value is recorded whatever SendData returned.
        SimpleDtrTracker.DTR0 = DTR0;
        Thread.Sleep(30);
      }
      if (DTR1.HasValue && DTR1 != SimpleDtrTracker.DTR1)
      {
        DaliBusAccess.SendData(this, 
            DaliConstants.Lsb_Byte.SetDTR1, 
            DTR1.Value);
        SimpleDtrTracker.DTR1 = DTR1;
        Thread.Sleep(30);
      }
      if (DTR2.HasValue)
      {
        DaliBusAccess.SendData(this, 
            DaliConstants.Lsb_Byte.SetDTR2, 
            DTR2.Value);
        Thread.Sleep(30);
      }
    }

    public string ToDebugString()
    {
      return "\nDALI Interface Device:" +
               "\n    Type: " + Type +
               "\n    Port: " + Port +
               "\n    Handle: " + Handle +
               "\n    Serial: " + SerialNumber +
             "\n";
    }

    internal void AssertIsOpen()
    {
      if (!IsOpen)
      {
        throw new Exception("DALI Interface Device must be opened before executing this command.");
      }
    }

    /// <summary>
    /// Compares against the words TranslateDaliAnswer returns for -2, -4 and -3.
    /// </summary>
    private bool IsProblematic(string answerOfMemoryRequest)
    {
      return answerOfMemoryRequest.Equals("no")
             || answerOfMemoryRequest.Equals("error")
             || answerOfMemoryRequest.Equals("trash");
    }

  }
}
