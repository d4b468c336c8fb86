// Searches the DALI interfaces, then on the first one asks whether a control gear is present, writes
// and reads one memory cell and switches the bus power on and off, printing each result. Here the
// interfaces and gear come from the bus file named on the command line (see stubs/DaliBusAccess).
using System;
using System.IO;
using System.Runtime.InteropServices;
using De.Rallenia.Dali.DaliBusAccessLibrary;

if (args.Length < 1)
{
    Console.WriteLine("usage: DaliBus <bus file>");
    return 1;
}
// The stand-in reads DALI_BUS_FILE through the C library, which Environment.SetEnvironmentVariable does not reach.
if (!OperatingSystem.IsWindows())
{
    setenv("DALI_BUS_FILE", Path.GetFullPath(args[0]), 1);
}

Console.WriteLine($"Interfaces found:  {DaliBusAccess.SearchInterfaceDevices()}");
if (DaliBusAccess.DaliInterfaceDevices.Count == 0)
{
    return 1;
}
DaliInterfaceDevice device = DaliBusAccess.DaliInterfaceDevices[0];
Console.WriteLine($"First:             {DaliBusAccess.GetInterfaceNameByType(device.Type)}, serial {device.SerialNumber} on port {device.Port}");
Console.WriteLine($"Open:              {device.Open()}");
Console.WriteLine($"Gear present:      {device.IsExactlyOneControlGearConnected()}");
device.EnableWriteMemory();
Console.WriteLine($"Unlock bank 1:     {device.WriteCell(1, DaliConstants.LockByteLocation, DaliConstants.LockByteKey)}");
Console.WriteLine($"Write 66 to 1/3:   {device.WriteCell(1, 3, 66)}");
Console.WriteLine($"Read 1/3:          {DaliBusAccess.ReadMemoryBank(device, 127, 1, 3)}");
IntegratedBusPower power = device.IntegratedPower;
power.FetchStatus();
Console.WriteLine($"Bus power:         {power.ToDebugString()}");
Console.WriteLine($"Power on:          {power.PowerSupplyOn()}, {power.ToDebugString()}");
Console.WriteLine($"Power off:         {power.PowerSupplyOff()}, {power.ToDebugString()}");
Console.WriteLine($"Close:             {DaliBusAccess.TranslateDaliAnswer(device.Close(), "ClosePort")}");
return 0;

[DllImport("libc")]
static extern int setenv(string name, string value, int overwrite);
