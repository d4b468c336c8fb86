/*
 * Wraps the native bus access library through P/Invoke and provides port search, open and close,
 * bus frame sending, and version and name queries. SearchInterfaceDevices drives the factory: it
 * probes every serial and USB port number with OpenPort, hands each result to
 * DaliInterfaceDevice_Factory, closes the probed port, and then prunes the list.
 * DaliInterfaceDevice routes its Open, Close and all bus traffic through the static methods here,
 * which pass the device's Port or Handle to the native side. Native results are plain integers,
 * negative for errors, and TranslateDaliAnswer turns the common ones into words.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;

namespace De.Rallenia.Dali.DaliBusAccessLibrary
{
	/// <summary>
	/// All members are static; the device list itself lives in DaliInterfaceDevice_Factory and is
	/// only exposed here.
	/// </summary>
	public static class DaliBusAccess
	{
    /// <summary>
    /// IMPORT: I had to copy this dll to bin/, it wais not autmatically copied from commonLibrary by the dependency. Signs: No exception is thrown on missing dependency, but dll not found message on run
    /// display all usb ports which have an interface device availible
    /// </summary>
    /// <param name="dwPort"></param>
    /// <param name="iDevice"></param>
    /// <param name="HWND"></param>
    /// <returns></returns>
    [DllImport("DaliBusAccess.dll")]
		private static extern int OpenPort(ref uint dwPort, ref int iDevice, int HWND);
		/// <summary>
    /// general function to close a port which was opened by OpenPort
    /// </summary>
    /// <param name="dwPort"></param>
    /// <returns></returns>
    [DllImport("DaliBusAccess.dll")]
		private static extern int ClosePort(uint dwPort);

    /// <summary>
    /// only for ab 2-Byte comands and Send-Only
    /// </summary>
    /// <param name="daliHandle"></param>
    /// <param name="dwBusCommand"></param>
    /// <param name="dwBusData"></param>
    /// <param name="dwFlags"></param>
    /// <param name="wBusAddress"></param>
    /// <param name="dwAdditionalData"></param>
    /// <param name="dwAdditionalAddress"></param>
    /// <returns></returns>
    [DllImport("DaliBusAccess.dll")]
    private static extern int SendBusData(uint daliHandle, uint dwBusCommand, uint dwBusData,
      uint dwFlags, int wBusAddress, uint dwAdditionalData,
      uint dwAdditionalAddress);

    /// <summary>
    /// <para>Command function using Unicode character buffers.</para>
    /// <para>The unmanaged structure of the I/O buffer block was not completely recognize and reproduce. This would be desirable for easier use of the C# application of DaliBusAccess. To use this method, you must specify the structure JC2_UNICODE_CHAR_BUFFER and JC2_UNICODE_CHAR_BUFFER as above. NET-Structures can be translated.</para>
    /// </summary>
    /// <param name="daliHandle"></param>
    /// <param name="data"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="DllNotFoundException"></exception>
    /// <exception cref="EntryPointNotFoundException"></exception>
    [DllImport("DaliBusAccess.dll")]
    internal static extern int SendGenericData(uint daliHandle,[In, Out] byte[] data, int value);

    /// <summary>
    /// <para>Function for basic settings of the server</para>
    /// </summary>
    /// <param name="daliHandle"></param>
    /// <param name="data"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="DllNotFoundException"></exception>
    /// <exception cref="EntryPointNotFoundException"></exception>
    [DllImport("DaliBusAccess.dll")]
    internal static extern int SetDeviceFeatures(uint daliHandle,
                                                 byte[] data,
                                                 int value);

    ///<summary>
    ///<para>This function returns information about the version of the DLLs. The version is passed as an integer value. There the major version is multiplied by 100 and added to the minor version.<para></para>List of possible values of iIndex, which specifies the DLL whose version is requested.</para>
    ///</summary>
    ///<param name="index">Index of the DLL whose version is queried.</param>
    ///<returns>The positive version number of the respective DLL is returned. The result is coded as follows: Result :=  MaiorVersion * 100 +  MinorVersion;.<para></para>In the case of an error, a negative number is returned, which specifies the error.</returns>
    [DllImport("DaliBusAccess.dll")]
    private static extern int GetDLLVersion(int index);

    /// <summary>
    /// Corresponding DALILib implementation is : DaliInterface::GetDeviceCaps
    /// </summary>
    /// <param name="daliHandle"></param>
    /// <param name="buffer"></param>
    /// <param name="size"></param>
    /// <returns></returns>
    /// <exception cref="System.IO.IOException"></exception>
    /// <exception cref="System.IO.FileNotFoundException"></exception>
    /// <exception cref="System.ComponentModel.Win32Exception"></exception>
    [DllImport("DaliBusAccess.dll", CallingConvention = CallingConvention.StdCall)]
    private static extern int GetDeviceFeatures(
      IntPtr daliHandle
      , IntPtr buffer
      , uint size);

    /// <summary>
    /// corresponding DALILib implementation is : DaliHost::getInterfaceName and JC2_GetInterfaceName
    /// </summary>
    /// <param name="deviceType"></param>
    /// <param name="buffer"></param>
    /// <param name="size"></param>
    /// <returns></returns>
    /// <exception cref="System.IO.IOException"></exception>
    /// <exception cref="System.IO.FileNotFoundException"></exception>
    /// <exception cref="System.ComponentModel.Win32Exception"></exception>
    [DllImport("DaliBusAccess.dll", CharSet = CharSet.Ansi)]
    private static extern int GetInterfaceName(int deviceType, IntPtr buffer, int size);

    /// <summary>
    /// IMPORT: won't work when called from test project (?)
    /// </summary>
    /// <param name="buffer"></param>
    /// <param name="bufferSize"></param>
    /// <returns></returns>
    [DllImport("DaliBusAccess.dll", CallingConvention = CallingConvention.StdCall)]
		public static extern int EnumPorts(IntPtr buffer, ref uint bufferSize);

    /// <summary>
    /// corresponding DALILib implementation is : DaliInterface::GetDeviceCaps
    /// </summary>
    /// <param name="device"></param>
    /// <returns></returns>
    public static string GetDeviceFeatures(DaliInterfaceDevice device)
    {
      // The handle is wrapped as a pointer-sized value because the native import declares that
      // parameter as IntPtr.
      IntPtr devicePointer = new(device.Handle);
      int bufferSize = 1024;
      System.IntPtr buffer = Marshal.AllocHGlobal(bufferSize);
      // Copying a zeroed array clears the unmanaged block, so PtrToStringAnsi finds a terminating
      // zero even if the native call writes nothing or only a short text.
      Marshal.Copy(new byte[bufferSize], 0, buffer, bufferSize);

      int answer = GetDeviceFeatures(devicePointer, buffer, (uint) bufferSize);
      string changeOfHandle;
      if(devicePointer.ToInt32() == (int)device.Handle) {
        changeOfHandle = ", deviceHandle did not change.";
      } else {
        changeOfHandle = ", deviceHandle changed from " + device.Handle + " to " + devicePointer.ToInt32();
      }

      // Non-negative means success. The block is freed on both paths after reading, because
      // AllocHGlobal memory is not reclaimed by the garbage collector.
      if (answer >= 0)
      {
        string rv = Marshal.PtrToStringAnsi(buffer);
        Marshal.FreeHGlobal(buffer);
        // The result looks like "<features>, deviceHandle did not change.CallResult: 0"; no
        // separator is inserted before CallResult.
        return rv + changeOfHandle + "CallResult: " + answer;
      }
      else
      {
        Marshal.FreeHGlobal(buffer);
        return "Was not able to get Device Features.CallResult is " + answer + changeOfHandle;
      }
    }

    /// <summary>
    /// Reads the readable name of a device type into a 256-byte ANSI buffer. On a negative answer
    /// the type number itself comes back as text, e.g. "20" for DD_DALI2USB, so callers always get
    /// a printable label.
    /// </summary>
    public static string GetInterfaceNameByType(int deviceType)
    {
      int len = 256;
      IntPtr intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(len);
      int answer = GetInterfaceName( deviceType, intPtr, len);
      if (answer >=0)
      {
        string rv = Marshal.PtrToStringAnsi(intPtr);
        Marshal.FreeHGlobal(intPtr);
        return rv;
      }
      else
      {
        Marshal.FreeHGlobal(intPtr);
        return deviceType + "";
      }
    }

    public static string EnumPorts()
    {
      // size goes in as the buffer capacity and is passed by reference, so the native call may
      // write back another count; the text is read up to its first zero byte regardless.
      uint size = 2048;
      IntPtr buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)size);

      int result = EnumPorts(buffer, ref size);
      String portNames = Marshal.PtrToStringAnsi(buffer);
      System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);  
      // Returns a human-readable report rather than a parsed list, e.g. "Call resulted in 0.
      // Available Ports: ...".
      return "Call resulted in " + result + ". Available Ports: " + portNames;
    }


    /// <summary>
    /// Index 1 selects the access DLL. The result is major * 100 + minor, so 203 means 2.3, and
    /// negative values are error codes.
    /// </summary>
    public static int VersionDaliBusAccessDll
    {
      get
      {
        return GetDLLVersion(1);
      }
    }

    /// <summary>
    /// Index 2 selects the bus server, encoded the same way.
    /// </summary>
    public static int VersionDaliBusServer
    {
      get
      {
        return GetDLLVersion(2);
      }
    }

    /// <summary>
    /// It is Supposed to get Updated once you call SearchInterfaceDevices()
    /// </summary>
    public static ObservableCollection<DaliInterfaceDevice> DaliInterfaceDevices { get => DaliInterfaceDevice_Factory.DaliInterfaceDevices; }

    /// <summary>
    /// Probes 512 port numbers on every call, serial ports 1 to 256 and then USB ports 1024 to
    /// 1279. Returns how many devices remain listed after pruning.
    /// </summary>
    public static int SearchInterfaceDevices(Action<int,int>? progressCallback = null)
    {
      // Must come before the probes, so that only devices seen in this pass survive WeedOutList.
      DaliInterfaceDevice_Factory.SetAllDaliInterfaceDevicesToUnconfirmed();
      int deviceType, deviceHandle;
      // this one sets the device type (truncated) either to the type that was given or to 0 indicating an existing but inactive port. Otherwise, a negative value (error code):

      for (uint port = 0; port <= DaliConstants.USB_PORT_MAX; port++)
      {
        // Serial ports start at 1
        uint serialNumber = 1 + port;
        // OpenPort may rewrite the port through the ref argument, so a copy is passed and the
        // original is kept for ClosePort and for the factory's comparison.
        uint portTemp = serialNumber;
        // A 0 lets OpenPort report the type it finds. The value is reset before every probe;
        // otherwise the previous iteration's output would be passed in.
        deviceType = 0;

        deviceHandle = OpenPort(ref portTemp, ref deviceType, 0);

        DaliInterfaceDevice_Factory.CreateIfPossible(serialNumber, portTemp, deviceType, deviceHandle, true);
        // Every probed port is closed again at once, whether or not a device was found, so the
        // search leaves nothing open.
        ClosePort(serialNumber);
      }

      for (uint port = 0; port <= DaliConstants.USB_PORT_MAX; port++)
      {
        // If it is a USB (DALI2) Device
        int serialNumberDali2 = (int)DaliConstants.USB_PORT_BASE + (int)port;
        // USB numbers start at USB_PORT_BASE: port 0 probes 1024 and port 255 probes 1279, which
        // equals USB_PORT_ITERATE_MAX.
        deviceType = 0;
        uint portTemp = (uint)serialNumberDali2;

        // device type is DD_DALI2USB if detected, or DD_DALIUSB.
        deviceHandle = OpenPort(ref portTemp, ref deviceType, 0);

        // quiet also defaults to true here, so the scan prints nothing.
        DaliInterfaceDevice_Factory.CreateIfPossible( (uint)serialNumberDali2, portTemp, deviceType, deviceHandle);
        ClosePort( (uint)serialNumberDali2);
      }

      // Remove all not found ones
      DaliInterfaceDevice_Factory.WeedOutList();

      return DaliInterfaceDevices.Count;
    }


    public static int OpenDaliInterfaceDevice(DaliInterfaceDevice device)
    {
      // The port number is copied into the ref slot, and any value OpenPort writes back is
      // dropped, so device.Port never changes here.
      uint port = device.Port;
      int deviceType = device.Type;
      uint deviceHandle = port;
      int res = OpenPort(ref deviceHandle, ref deviceType, 0);
      // Only a positive result is a handle and replaces device.Handle. Zero and negative codes
      // (see TranslateDaliAnswer with source "OpenPort") leave the old handle and are returned to
      // the caller.
      if (res > 0)
      {
        device.Handle = Convert.ToUInt32(res);
      }
      return res;
    }
    public static int CloseInterfaceDevice(DaliInterfaceDevice device)
    {
      // ClosePort takes the port number, not the handle.
      return ClosePort(device.Port);
    }
    public static int SendDaliCommand(DaliInterfaceDevice device, uint CMD)
    {
      // We forego (for now) reimplementing the dwCommand & BC_COMMAND, dwGear & BC_SENDTWICE, and directly give already splitted data to dwBusCommand and dwFlags
      uint dwFlags = 0;
      // The command code goes out as dwBusCommand with every other argument zero; e.g. RecallMax
      // sends bus command 5 with no data, flags or address.
      uint dwBusData = 0;
      int wAddress = 0;
      uint dwAdditionalData = 0;
      uint dwAdditionalAddress = 0;
      int answer = SendBusData(device.Handle, CMD,
          dwBusData,
          dwFlags,
          wAddress, dwAdditionalData, dwAdditionalAddress);
      return answer;
    }

    /// <summary>
    /// Sets DTR0 to the cell and DTR1 to the bank, then sends the read code in the low byte with
    /// DaliAddress * 2 + 1 as the high byte, so short address 5 gives 11. Convert.ToByte throws
    /// OverflowException for addresses of 128 and above.
    /// </summary>
    [Obsolete("I distrust this method. Wrongly named anyway, it seems to read a cell, not a whole bank.")]
    public static int ReadMemoryBank(DaliInterfaceDevice device, byte DaliAddress, byte MemoryBankNumber, byte MemoryBankAddress)
    {
      device.SetDTR(DTR0: MemoryBankAddress, DTR1 : MemoryBankNumber);
      int answer = SendData(device, Convert.ToByte(DaliAddress * 2 + 1), DaliConstants.Lsb_Byte.ReadMemoryLocation);
      // The tracked DTR values are dropped afterwards, so the next SetDTR sends both registers
      // again.
      SimpleDtrTracker.Reset();
      return answer;
    }
    /// <summary>
    /// Packs the two bytes into one frame and picks the native send command by frame width. With
    /// the default of 16 bits, msb 0xFF and lsb 0x91 give 0xFF91 (65425), sent as
    /// CMD_SEND_DALI16bit (951).
    /// </summary>
    public static int SendData(DaliInterfaceDevice device, byte msb, byte lsb, bool sendTwice = false, byte bit = 16)
    {
      uint dataToSend = 0, busCommand = 0;
      // Any width not listed below leaves both the command and the data at 0, and they are sent
      // that way.
      switch (bit)
      {
        case 8 :
          // An 8-bit frame carries only lsb; msb is ignored.
          dataToSend = lsb;
          busCommand = DaliConstants.CMD_SEND_DALI8bit;
          break;
        case 16 :
          dataToSend = Convert.ToUInt32(msb * 256 + lsb);
          busCommand = DaliConstants.CMD_SEND_DALI16bit;
          break;
        case 17:
          // 17-bit frames use the same two-byte packing; only the native command differs.
          dataToSend = Convert.ToUInt32(msb * 256 + lsb);
          busCommand = DaliConstants.CMD_SEND_DALI17bit;
          break;
        case 24:
          dataToSend = Convert.ToUInt32(msb * 256 + lsb);
          busCommand = DaliConstants.CMD_SEND_DALI24bit;
          throw new Exception("Tried to send a 24-bit DALI command, but I think this function is missing a hsb - whatever this is");
      }
      // Send-twice is a flag bit for the single native call, not a second call. Address and extra
      // arguments are zero because the address byte already travels inside the frame as msb.
      uint flags = sendTwice ? DaliConstants.BDF_SENDTWICE : 0; 
      return SendBusData(Convert.ToUInt32(device.Handle), busCommand, dataToSend, flags, 0, 0, 0);
    }

    /// <summary>
    /// Maps native integer results to words for each calling context. Codes not listed come back as
    /// their number in text, and an unknown Source gives "Unknown Context.". With no arguments it
    /// returns "-5".
    /// </summary>
    public static string TranslateDaliAnswer(int daliAnswer = -5, string Source = "SendBusData")
    {
      switch (Source)
      {
        case "SendBusData":
          switch (daliAnswer)
          {
            // IsProblematic in DaliInterfaceDevice tests for the words given here for -2, -3 and
            // -4.
            case -1:
              return "yes";
            case -2:
              return "no";
            case -3:
              return "trash";
            case -4:
              return "error";
            default:
              return Convert.ToString(daliAnswer);
          }
        case "OpenPort":
          switch (daliAnswer)
          {
            // These match DD_PORTNOTAVAIL, DD_PORTAVAIL and DD_NOSERVER in DaliConstants.
            case -1:
              return "port not available";
            case -2:
              return "port available";
            case -3:
              return "no server";
            default:
              return Convert.ToString(daliAnswer);
          }
        case "ClosePort":
          switch (daliAnswer)
          {
            case 0:
              return "port closed";
            case 1:
              return "device closed for this application, port opend for another application";
            default:
              return Convert.ToString(daliAnswer);
          }
        default:
          return "Unknown Context.";
      }

    }

  }
}
