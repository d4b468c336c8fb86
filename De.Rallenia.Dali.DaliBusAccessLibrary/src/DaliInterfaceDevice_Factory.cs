/*
 * Keeps the process-wide list of detected interface devices and decides which scan results enter
 * it. During a search the caller first marks every listed device unconfirmed, then passes each
 * OpenPort result to CreateIfPossible, and finally calls WeedOutList. Without the first step
 * vanished devices would survive, and without the last they would stay listed. Only the DALI USB
 * and DALI-2 USB types are kept. Known entries get their handle refreshed and are marked proven,
 * while new ones are opened once to read their bus power state before they are added.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace De.Rallenia.Dali.DaliBusAccessLibrary
{
  internal static class DaliInterfaceDevice_Factory
  {
    /// <summary>
    /// Exposed as DaliBusAccess.DaliInterfaceDevices, so bound views receive every add and remove
    /// as a collection change event.
    /// </summary>
    internal static ObservableCollection<DaliInterfaceDevice> DaliInterfaceDevices = new ObservableCollection<DaliInterfaceDevice>();

    internal static List<DaliInterfaceDevice> devicesTemp = new();

    /// <summary>
    /// port is the number passed to OpenPort, and tempCopyOf_port is the value the library wrote
    /// back into it; the serial number is derived from that write-back. For any type other than the
    /// two USB types nothing is stored.
    /// </summary>
    internal static void CreateIfPossible(uint port, uint tempCopyOf_port, int deviceType, int deviceHandle, bool quiet = true)
    {
      if (deviceType == DaliConstants.DD_DALI2USB)
      {
        // we're interested in this.
        if (!quiet)
        {
          Console.WriteLine("DeviceType DALI USB (" + deviceType + ") mit Handle " + deviceHandle + " gefunden an USB Port " + port);
        }

        if (port != tempCopyOf_port && !quiet)
        {
          Console.WriteLine("    The ref port that we gave to the library has been changed from " + port + " to " + tempCopyOf_port); ;
        }
        // For DALI-2 USB devices the written-back port value itself is taken as the serial number.
        uint serialNumber = tempCopyOf_port;

        // if the object already exists, update Handle and return it. Otherwise, create a new one
        UpdateOrAdd(port, deviceHandle, deviceType, serialNumber);
      }
      else if (deviceType == DaliConstants.DD_DALIUSB)
      {
        // we're interested in this.
        if (!quiet)
        {
          Console.WriteLine("DeviceType DALI USB (" + deviceType + ") mit Handle " + deviceHandle + " gefunden an USB Port " + port);
        }

        if (port != tempCopyOf_port && !quiet)
        {
          Console.WriteLine("    The ref port that we gave to the library has been changed from " + port + " to " + tempCopyOf_port); ;
        }
        // DALI USB devices report a port at or above USB_PORT_DEV_BASE, so the offset is removed;
        // e.g. a write-back of 1283 gives serial number 3.
        uint serialNumber = tempCopyOf_port - DaliConstants.USB_PORT_DEV_BASE;

        // if the object already exists, update Handle and return it. Otherwise, create a new one
        UpdateOrAdd(port, deviceHandle, deviceType, serialNumber);
      }
      else
      {
        if (!quiet)
        {
          Console.WriteLine("DeviceType " + deviceType + " mit Handle " + deviceHandle + " gefunden an Port " + port);
        }
      }
    }

    /// <summary>
    /// First step of a search: every entry must be confirmed again by UpdateOrAdd, or WeedOutList
    /// removes it.
    /// </summary>
    internal static void SetAllDaliInterfaceDevicesToUnconfirmed()
    {
      foreach (DaliInterfaceDevice interfaceDevice in DaliInterfaceDevices)
      {
        interfaceDevice.isProvenToExist = false;
      }
    }

    internal static void WeedOutList()
    {
      // Remove everything not confirmed (loop backwards)
      for (int i = DaliInterfaceDevices.Count - 1; i >= 0; i--)
      {
        // Indexing from the end keeps the remaining indices valid after Remove; a foreach over the
        // collection would throw once it is modified.
        DaliInterfaceDevice interfaceDevice = DaliInterfaceDevices[i];
        if (!interfaceDevice.isProvenToExist)
        {
          DaliInterfaceDevices.Remove(interfaceDevice);
          continue;
        }
        // Check whether the device can actually be opened
        int worked = interfaceDevice.Open();
        // A negative OpenPort code drops the entry; otherwise the device is closed again, so after
        // a search every listed device is closed.
        if (worked < 0)
        {
          Console.WriteLine("Wooo, that is simple!" + worked + "!");
          DaliInterfaceDevices.Remove(interfaceDevice);
        }
        else
        {
          interfaceDevice.Close();
        }
      }
    }

    /// <summary>
    /// A match needs port, type and serial number all equal, so a device that reappears on a
    /// different port becomes a new entry.
    /// </summary>
    private static void UpdateOrAdd(uint port, int deviceHandle, int deviceType, uint suspectedSerialNumber)
    {
      foreach (DaliInterfaceDevice interfaceDevice in DaliInterfaceDevices)
      {
        if (interfaceDevice.Port == port && interfaceDevice.Type == deviceType && interfaceDevice.SerialNumber == suspectedSerialNumber)
        {
          // Handles can change between scans, so the latest one is kept and the entry is confirmed
          // for WeedOutList.
          interfaceDevice.Handle = (uint)deviceHandle;
          interfaceDevice.isProvenToExist = true;
          return;
        }
      }
      // The constructor throws ArgumentException for a negative handle, and the new entry starts
      // with isProvenToExist true.
      var newInterfaceDevice = new DaliInterfaceDevice(port, deviceHandle, deviceType, suspectedSerialNumber);

      // We must open it to be able to read out the IntegratedBusPower
      int worked = newInterfaceDevice.Open();
      if (worked < 0)
      {
        Console.WriteLine("This DALI Interface Device has a problem when .Open() is called: " + worked);
        DaliInterfaceDevices.Remove(newInterfaceDevice);
        return;
      }
      // FetchStatus asserts IsOpen, which Open above has set; the device is still open when added,
      // and WeedOutList closes it later.
      try
      {
        newInterfaceDevice.IntegratedPower.FetchStatus();
      }
      catch (Exception ex)
      {
        Console.WriteLine("This DALI Interface Device has a problem when its bus power is read: " + ex.Message);
        newInterfaceDevice.Close();
        return;
      }
      DaliInterfaceDevices.Add(newInterfaceDevice);

      return;
    }

  }
}
