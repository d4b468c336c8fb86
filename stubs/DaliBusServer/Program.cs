/*
 * Stand-in for DaliBusServer.exe, the DALI interface maker's bus server, a host program that the
 * driver library DaliBusAccess.dll talks to. DaliBusServerVerification (DaliBusServerVerificator) only looks for a process
 * of this name, reads its file version (4.3.0.2618 wanted), starts it or ends it; so this one just
 * stays running until it is ended. The simulated bus itself lives in stubs/DaliBusAccess.
 */
using System;
using System.Threading;

namespace DaliBusServer
{
  public static class Program
  {
    public static void Main()
    {
      Console.WriteLine("DaliBusServer 4.3.0.2618 (stand-in) runs until it is ended.");
      Thread.Sleep(Timeout.Infinite);
    }
  }
}
