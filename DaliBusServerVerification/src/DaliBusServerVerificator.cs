/*
 * Keeps exactly one DaliBusServer process running at exactly targetVersion. When none is running,
 * it starts DaliBusServer.exe from the application's base directory.
 * MakeSure_DaliBusServer_IsRunning first counts processes by name, then reads the file version of
 * the single running one. A duplicate or a version mismatch raises an OK/Cancel prompt: OK kills
 * every instance and starts a fresh one, and Cancel runs the caller's abortAction.
 * MakeSure_DaliBusServer_DidNotDie only restarts the server when no process is left. Processes are
 * looked up by name on each call, so nothing is cached between calls.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
namespace DaliBusServerVerification
{
	public static class DaliBusServerVerificator
	{
		private static readonly string processName = "DaliBusServer";
		/// <summary>
		/// Only an exact match passes. Version.CompareTo compares all four parts, so 4.3.0.2619
		/// counts as too new and 4.3.0.2617 as too old, and either one leads to the
		/// kill-and-restart prompt.
		/// </summary>
		public static readonly Version targetVersion = Version.Parse("4.3.0.2618");

		public static void MakeSure_DaliBusServer_IsRunning(Action abortAction)
		{
			if (IsNotRunning())
			{
				StartNewInstanceOfServer();
			}
			else if (IsRunningMoreThanOnce())
			{
				Abort_or_KillAllAndRestartProcess("There is more than one process with the name '" + processName + "'.\n\nPlease close all programs that might be using the '" + processName + "'. Then press 'OK' to continue.\n\nPress 'Cancel' to abort instead.", abortAction);
			}
			else
			{
				Version runningVersion;
				using (Process firstProcess = GetFirstProcess())
				{
					runningVersion = TryToAccessVersion(firstProcess, abortAction);
				}
				// A null version means the read failed and abortAction has already run inside
				// TryToAccessVersion. Returning here skips the version comparisons, which would
				// otherwise dereference null.
				if (runningVersion == null)
				{
					return;
				}
				if (IsRunningVersionTooOld(runningVersion))
				{
					Abort_or_KillAllAndRestartProcess("DaliBusServer is already running, but the version is too old.\n(" + runningVersion + " instead of " + targetVersion + ")\n\nWe recommend to close any program that might be using DaliServer. Then press 'OK' to continue.\n\nPress 'Cancel' to abort instead.", abortAction);
				}
				else if (IsRunningVersionTooNew(runningVersion))
				{
					Abort_or_KillAllAndRestartProcess("DaliBusServer is already running, but the version is too new.\n(" + runningVersion + " instead of " + targetVersion + ")\n\nWe recommend to close any program that might be using DaliServer. Then press 'OK' to continue.\n\nPress 'Cancel' to abort instead.", abortAction);
				}
			}
		}

		public static void MakeSure_DaliBusServer_DidNotDie()
		{
			if (IsNotRunning())
			{
				StartNewInstanceOfServer();
			}
		}

		private static bool IsNotRunning()
		{
			return !Process.GetProcessesByName(processName).Any();
		}

		private static void StartNewInstanceOfServer()
		{
			string serverPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DaliBusServer.exe");
			if (!File.Exists(serverPath))
			{
				MessageBox.Show("Did not find DaliBusServer.exe in " + serverPath + ".");
				throw new FileNotFoundException("DaliBusServer.exe not found in " + serverPath, serverPath);
			}
			Process.Start(new ProcessStartInfo
			{
				FileName = serverPath,
				UseShellExecute = true
			});
			// Polls ten times at 100 ms steps (i = 0, 100, …, 900). The new process therefore has
			// about one second to show up by name before the method shows a message and throws.
			for (int i = 0; i < 1000; i += 100)
			{
				if (Process.GetProcessesByName(processName).Any())
				{
					return;
				}
				Thread.Sleep(100);
			}
			MessageBox.Show("DaliBusServer failed to start..");
			throw new Exception("DaliBusServer failed to start.");
		}

		private static bool IsRunningMoreThanOnce()
		{
			return Process.GetProcessesByName(processName).Length > 1;
		}

		private static void Abort_or_KillAllAndRestartProcess(string ProblemDescription, Action abortAction)
		{
			Console.WriteLine(ProblemDescription);
			DialogResult dialogResult = MessageBox.Show(ProblemDescription, "Alert", MessageBoxButtons.OKCancel);
			// Cancel hands control to abortAction and nothing else happens here. OK kills every
			// DaliBusServer instance, including ones other programs are using, before starting a
			// new one.
			if (dialogResult == DialogResult.Cancel)
			{
				abortAction();
			}
			else
			{
				KillAllInstancesOfServer();
				StartNewInstanceOfServer();
			}
		}

		private static void KillAllInstancesOfServer()
		{
			Process[] processesByName = Process.GetProcessesByName(processName);
			// Each process is waited on until it exits. This matters because
			// StartNewInstanceOfServer checks for success by process name, and a still-dying old
			// instance would be counted as the new server having started.
			for (int i = processesByName.Length - 1; i >= 0; i--)
			{
				processesByName[i].Kill();
				processesByName[i].WaitForExit();
				processesByName[i].Dispose();
			}
		}

		/// <summary>
		/// Disposes every Process object except the first, which the caller owns and must dispose.
		/// When nothing is found it returns null, and TryToAccessVersion then throws on it and ends
		/// in its catch branch.
		/// </summary>
		private static Process GetFirstProcess()
		{
			Process[] processesByName = Process.GetProcessesByName(processName);
			if (processesByName.Length == 0)
			{
				return null;
			}
			for (int i = 1; i < processesByName.Length; i++)
			{
				processesByName[i].Dispose();
			}
			return processesByName[0];
		}

		private static Version TryToAccessVersion(Process process, Action abortAction)
		{
			FileVersionInfo fileVersionInfo = null;
			try
			{
				// Reading another process's main module can be refused by the operating system. A
				// null module, or a null FileVersion passed to Version.Parse, also throws, and
				// every one of these failures lands in the catch below.
				fileVersionInfo = process.MainModule?.FileVersionInfo;
				Console.WriteLine("DALI-BusServer VersionInfo: " + fileVersionInfo);
				return Version.Parse(fileVersionInfo.FileVersion);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Could not check Version of DaliBusServer. Running this application as admin might help.\n\n Exception: \n" + ex, "Alert", MessageBoxButtons.OK);
				abortAction();
				return null;
			}
		}

		private static bool IsRunningVersionTooOld(Version runningVersion)
		{
			return runningVersion.CompareTo(targetVersion) < 0;
		}

		private static bool IsRunningVersionTooNew(Version runningVersion)
		{
			return runningVersion.CompareTo(targetVersion) > 0;
		}
	}
}
