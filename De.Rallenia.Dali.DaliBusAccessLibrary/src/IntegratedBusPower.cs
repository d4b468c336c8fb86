/*
 * Tracks what is known about an adapter's built-in bus power supply and switches it. The state is
 * a set of flags: untested, possibly available, surely available or unavailable, and surely on or
 * off. On and off stay unknown unless a command succeeded on a supply confirmed as available.
 * FetchStatus needs an open device and queries only DALI USB adapters, so a DALI-2 USB adapter
 * never becomes confirmed available through it. PowerSupplyOn and PowerSupplyOff pick the protocol
 * by device type and return early when the flags already decide the outcome.
 */
using System;

namespace De.Rallenia.Dali.DaliBusAccessLibrary
{
  public class IntegratedBusPower
  {
    public bool IsUntested { get; private set; }
    public bool IsAvailable_forSure { get; private set; }
    public bool MayBeAvailable { get; private set; }

    public bool IsUnavailable_forSure { get; private set; }
    public bool IsOn_forSure { get; private set; }
    public bool IsOff_forSure { get; private set; }

    /// <summary>
    /// The owning device; its Type, Handle and open flag are read on every call.
    /// </summary>
    private readonly DaliInterfaceDevice InterfaceDevice;

    /// <summary>
    /// Starts untested but possibly available, with on and off unknown.
    /// </summary>
    internal IntegratedBusPower(DaliInterfaceDevice device)
    {
      InterfaceDevice = device;
      IsUntested = true;
      MayBeAvailable = true;
      IsAvailable_forSure = false;
      IsUnavailable_forSure = false;
      IsOn_forSure = false;
      IsOff_forSure = false;
    }

    /// <summary>
    /// Restores stored availability. On and off are cleared because a saved setting says nothing
    /// about the current power state.
    /// </summary>
    public void SetFromSettings(bool isUntested, bool mayBeAvailable, bool isAvailable_forSure, bool isUnavailable_forSure)
    {
      IsUntested = isUntested;
      MayBeAvailable = mayBeAvailable;
      IsAvailable_forSure = isAvailable_forSure;
      IsUnavailable_forSure = isUnavailable_forSure;
      IsOn_forSure = false;
      IsOff_forSure = false;
    }

    public void FetchStatus()
    {
      InterfaceDevice.AssertIsOpen();
      IsUntested = false;
      // Other types are not queried and get the neutral state.
      if (InterfaceDevice.Type != DaliConstants.DD_DALIUSB)
      {
        MayBeAvailable = true;
        IsAvailable_forSure = false;
        IsUnavailable_forSure = false;
        IsOn_forSure = false;
        IsOff_forSure = false;
      }
      else
      {
        // The request goes out as two bytes, 64 and 0xFF. Byte 1 of the same array is read after
        // the call; the native import is declared [In, Out], so the native side's changes come
        // back in it.
        byte[] cmdBufferUsb = new byte[255];
        cmdBufferUsb[0] = 64;
        cmdBufferUsb[1] = 0xFF;

        int answer = DaliBusAccess.SendGenericData(InterfaceDevice.Handle, cmdBufferUsb, 2);

        // A negative result throws, so the flags below are only ever set from a successful query;
        // IsUntested is already false at this point.
        if (answer < 0)
        {
          System.Console.WriteLine("DaliBusAccess answered " + answer + ", which is not handled yet.");
          throw new NotImplementedException("DaliBusAccess answered " + answer + ", which is not handled yet.");
        }
        /// Check if the array is empty 
        if (!(cmdBufferUsb.Length >= 2))
        {
          throw new Exception("GetIntegratedPower(...): Something went wrong: cmdBufferUsb.Length = " + cmdBufferUsb.Length + ". answer = " + answer + ". ");
        }

        // A byte 1 of 1 means available and on, and 0 means available and off. Anything else,
        // including an unchanged 0xFF, marks the supply as surely unavailable.
        switch (cmdBufferUsb[1])
        {
          case 1:
            IsAvailable_forSure = true;
            MayBeAvailable = true;
            IsUnavailable_forSure = false;
            IsOn_forSure = true;
            IsOff_forSure = false;
            break;

          case 0:
            IsAvailable_forSure = true;
            MayBeAvailable = true;
            IsUnavailable_forSure = false;
            IsOn_forSure = false;
            IsOff_forSure = true;
            break;

          default:
            IsAvailable_forSure = false; 
            MayBeAvailable = false;
            IsUnavailable_forSure = true;
            IsOn_forSure = false;
            IsOff_forSure = false;
            break;
        }
      } 
    }

    public int PowerSupplyOn(bool quiet = true)
    {
      InterfaceDevice.AssertIsOpen();

      // No protocol call is made when the flags already decide the outcome: -1 for no supply, 0
      // when it is already on.
      if (IsUnavailable_forSure)
      { // short cut
         return -1;
      }
      if (IsOn_forSure)
      { // Return. do *not* change state!
        return 0;
      }

      int answer = -1;
      string tempDebugString = "DaliBusAccess.PowerSupplyOn(...):\n";
      if (InterfaceDevice.Type == DaliConstants.DD_DALI2USB)
      {
        tempDebugString += "    DaliInterfaceDevice.Type == DD_DALI2USB\n";
        // DALI2USB: Use SetDeviceFeature (enable and write back) see manual peripherals v1.0-1 §7.1.2
        byte[] cmdBuffer = new byte[4096];
        // Seventeen bytes are copied into a zeroed 4096-byte block, and the whole block length is
        // passed. Only the last byte differs from the PowerSupplyOff request: 0x01 here, 0x00
        // there.
        byte[] newFeatures = {
                   0x00, 0x10,  // command request, detailed attribute codes
                   0xff, 0xff, 0xff, 0xff, 0xff, // first page 'bus power'
                   0xff, 0xff, 0xff, 0xff, 0xff, // second page 'detailed attributes'
                   /* now set the features */
                   0x01, // use power supply iff available
                   0x00, 0x00, 0x00,
                   0x01 // apply current power state
                  };
        newFeatures.CopyTo(cmdBuffer, 0);
        answer = DaliBusAccess.SetDeviceFeatures(InterfaceDevice.Handle, cmdBuffer, 4096);
      }
      else if (InterfaceDevice.Type == DaliConstants.DD_DALIUSB)
      {
        tempDebugString += "    DaliInterfaceDevice.Type == DD_DALIUSB\n";
        byte[] cmdBufferUsb = new byte[255];
        cmdBufferUsb[0] = 64;
        // A second byte of 1 requests on; PowerSupplyOff sends 0.
        cmdBufferUsb[1] = 1;
        answer = DaliBusAccess.SendGenericData(InterfaceDevice.Handle, cmdBufferUsb, 2);
      }
      else
      {
        // answer stays -1, and that is what is returned.
        tempDebugString = tempDebugString +
                          "    DALI Device Type == " + InterfaceDevice.Type + ". " +
                          "Which is neither DD_DALI2USB nor DD_DALIUSB. Cannot set Power on.\n";
      }

      tempDebugString = tempDebugString +
                        "    Answer will be "+ answer + "\n";
      if (!quiet) System.Console.WriteLine(tempDebugString);
      // Off is no longer certain after any attempt, but on is recorded only when the call
      // succeeded and availability was confirmed. For example, a DALI-2 USB adapter returning 0
      // leaves both unknown.
      IsOff_forSure = false;
      if(answer >= 0 && IsAvailable_forSure)
      {
        IsOn_forSure = true; 
      }
      return answer;
    }

    /// <summary>
    /// Mirrors PowerSupplyOn with the off request. An unsupported type returns -1 before any flag
    /// is touched, whereas PowerSupplyOn clears IsOff_forSure in that case.
    /// </summary>
    public int PowerSupplyOff()
    {
      if (IsUnavailable_forSure)
      { // short cut
        return -1;
      }
      if (IsOff_forSure)
      { // Return. do *not* change state!
        return 0;
      }

      int answer = -1;
      if (InterfaceDevice.Type == DaliConstants.DD_DALI2USB)
      {
        // DALI2USB: Use SetDeviceFeature (enable and write back) see manual peripherals v1.0-1 §7.1.2
        byte[] cmdBuffer = new byte[4096];
        byte[] newFeatures = {
                   0x00, 0x10,  // command request, detailed attribute codes
                   0xff, 0xff, 0xff, 0xff, 0xff, // first page 'bus power'
                   0xff, 0xff, 0xff, 0xff, 0xff, // second page 'detailed attributes'
                   /* now set the features */
                   0x01, // use power supply iff available
                   0x00, 0x00, 0x00,
                   0x00 // apply current power state = off
                  };
        newFeatures.CopyTo(cmdBuffer, 0);
        answer = DaliBusAccess.SetDeviceFeatures(
            InterfaceDevice.Handle, cmdBuffer, 4096);
      }
      else if (InterfaceDevice.Type == DaliConstants.DD_DALIUSB)
      {
        byte[] cmdBufferUsb = new byte[255];
        cmdBufferUsb[0] = 64;
        cmdBufferUsb[1] = 0;
        answer = DaliBusAccess.SendGenericData(InterfaceDevice.Handle, cmdBufferUsb, 2);
      }
      else
      {
        return -1;
      }
      IsOn_forSure = false;
      if (answer >= 0 && IsAvailable_forSure)
      {
        IsOff_forSure = true;
      }
      return answer;
    }

    /// <summary>
    /// Builds text such as "IntegratedBusPower has been tested: It is available  and is currently
    /// ON."; an untested supply returns right after the first sentence.
    /// </summary>
    public string ToDebugString()
    {
      string buffer = "IntegratedBusPower ";
      if (IsUntested)
      {
        buffer += "has not been tested yet.";
        return buffer;
      }
      buffer += "has been tested: ";
      if (IsAvailable_forSure)
      {
        buffer += "It is available ";
      } else if (MayBeAvailable)
      {
        buffer += "It may be available";
      }
      if (IsUnavailable_forSure)
      {
        buffer += "It is not available";
      }
      if (IsOn_forSure)
      {
        buffer += " and is currently ON.";
      }
      if (IsOff_forSure)
      {
        buffer += " and is currently OFF";
      }
      if (!IsOn_forSure && !IsOff_forSure)
      {
        buffer += ". We do not know if it is ON or OFF.";
      }

      return buffer;
    }
  }
}
