// Keeps the DALI bus server running as the program does: starts it (DaliBusServerVerification's check at start), ends it,
// has it started again (its check before an interface search), then ends it, printing each process id.
using System;
using System.Diagnostics;
using System.Linq;
using DaliBusServerVerification;

bool aborted = false;
DaliBusServerVerificator.MakeSure_DaliBusServer_IsRunning(() => aborted = true);
Console.WriteLine($"Aborted:          {aborted}");
Process server = Process.GetProcessesByName("DaliBusServer").Single();
Console.WriteLine($"Server:           {server.Id}");
server.Kill();
server.WaitForExit();
DaliBusServerVerificator.MakeSure_DaliBusServer_DidNotDie();
server = Process.GetProcessesByName("DaliBusServer").Single();
Console.WriteLine($"Server after end: {server.Id}");
server.Kill();
server.WaitForExit();
Console.WriteLine($"Servers left:     {Process.GetProcessesByName("DaliBusServer").Length}");
return aborted ? 1 : 0;
