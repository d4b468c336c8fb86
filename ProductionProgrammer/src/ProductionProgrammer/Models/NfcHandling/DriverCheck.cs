using System;
using System.Diagnostics;
using System.IO;

namespace ProductionProgrammer.Models.NfcHandling
{
    /// <summary>
    /// desc:   Whether a driver file of the NFC reader is installed in the system's driver folder, and
    ///         whether its version is at least the one we tested with.
    /// </summary>
    public class DriverCheck
    {
        public bool IsOkay { get; }
        public string Diagnosis { get; }

        public DriverCheck(string driverFile, Version minimum)
        {
            string path = Path.Combine(Environment.SystemDirectory, "drivers", driverFile);
            if (!File.Exists(path))
            {
                Diagnosis = $"'{driverFile}' is not installed (expected in {path}).";
                return;
            }

            string fileVersion = FileVersionInfo.GetVersionInfo(path).FileVersion;
            if (!Version.TryParse(fileVersion?.Split(' ')[0], out Version installed))
            {
                Diagnosis = $"'{driverFile}' is installed, but its version ('{fileVersion}') could not be read.";
                return;
            }

            IsOkay = installed >= minimum;
            Diagnosis = IsOkay
                ? $"'{driverFile}' is installed in version {installed} (at least {minimum} is needed)."
                : $"'{driverFile}' is installed in version {installed}, which is older than {minimum}.";
        }
    }
}
