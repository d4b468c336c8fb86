/*
 * Shows the NFC reader driver status for this machine and offers driver install and diagnosis
 * actions. The view model supplies processor and driver facts at construction, and the constructor
 * turns them into warning and status visibility. The check button builds a text report from two
 * driver-file checks and shows it in a message box.
 */
using ProductionProgrammer.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using ProductionProgrammer.Models.NfcHandling;

namespace ProductionProgrammer.Views.Parts
{
    public partial class NfcReader_UserControl : UserControl
    {
        public NfcReader_UserControl()
        {
            // The DataContext is set before InitializeComponent so that XAML bindings resolve
            // against this view model as soon as the elements are created.
            DataContext = new ViewModel_NfcControl();
            InitializeComponent();

            // Hidden rather than Collapsed keeps each text block's layout space, so the
            // surrounding layout does not shift between states.
            if ((DataContext as ViewModel_NfcControl).IsArmProcessor) { TextBlock_ArmWarning.Visibility = Visibility.Visible; }
            else { TextBlock_ArmWarning.Visibility = Visibility.Hidden; }

            if ((DataContext as ViewModel_NfcControl).HasCurrentDriver)
            {
                TextBlock_NoDriver.Visibility = Visibility.Hidden;
                TextBlock_HasDriver.Visibility = Visibility.Visible;
                // Installing is offered only when no current driver was found.
                Button_InstallDrivers.IsEnabled = false;
            }
            else
            {
                TextBlock_NoDriver.Visibility = Visibility.Visible;
                TextBlock_HasDriver.Visibility = Visibility.Hidden;
                Button_InstallDrivers.IsEnabled = true;
            }
        }

        private void Button_CheckDrivers_Click(object sender, RoutedEventArgs e)
        {
            string diagnosis = $"This software has been tested with the 'OBID RFID by FEIG ELECTRONIC'.\n";
            diagnosis += "There were two drivers that we tested:\n\n";

            DriverCheck driverCheck1 = new DriverCheck("feigcprusb.sys", new Version(3, 26, 0, 0));
            diagnosis += driverCheck1.Diagnosis + "\n";
            DriverCheck driverCheck2 = new DriverCheck("feusbio_x64.sys", new Version(2, 50, 0, 0));
            diagnosis += driverCheck2.Diagnosis + "\n";

            // One passing check is enough for the positive message; the install hint is given only
            // when both checks fail.
            if (driverCheck1.IsOkay || driverCheck2.IsOkay) { diagnosis += "Looks like this system has at least one of those drivers installed.\n"; diagnosis += "If there are any problems with the device, try restarting your computer or using the other driver.\n\n"; }
            else { diagnosis += "Looks like your drivers are absent or outdated. If your device is being recognized this might not be a problem. "; diagnosis += "Otherwise, try installing drivers for your device.\n\n"; }

            diagnosis += "Note: The printed documentation of your FEIG-device might contain access-data necessary to download any drivers.\n\n";
            diagnosis += "You can copy this text here by pressing Ctr+C.\n";

            MessageBox.Show(diagnosis);
        }

        private void Button_InstallDrivers_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as ViewModel_NfcControl).InstallDrivers();
        }
    }
}
