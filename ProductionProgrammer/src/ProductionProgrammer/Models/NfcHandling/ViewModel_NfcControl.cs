using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using ProductionProgrammer.ViewModels;

namespace ProductionProgrammer.Models.NfcHandling
{
    /// <summary>
    /// desc:   The state of the NFC reader's drivers on this machine, for NfcReader_UserControl.
    /// </summary>
    public class ViewModel_NfcControl : ViewModelBase
    {
        public bool IsArmProcessor => RuntimeInformation.ProcessArchitecture is Architecture.Arm or Architecture.Arm64;

        /// <summary>
        /// desc:   One of the two drivers that we tested with is installed in a current version.
        /// </summary>
        public bool HasCurrentDriver =>
            new DriverCheck("feigcprusb.sys", new Version(3, 26, 0, 0)).IsOkay ||
            new DriverCheck("feusbio_x64.sys", new Version(2, 50, 0, 0)).IsOkay;

        /// <summary>
        /// desc:   Opens Windows' device manager, where the reader's driver is installed or updated.
        /// </summary>
        public void InstallDrivers()
        {
            Process.Start(new ProcessStartInfo("devmgmt.msc") { UseShellExecute = true });
        }
    }
}
