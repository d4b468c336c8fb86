/*
 * Holds the list of DALI interface devices found by DaliHandler and the user's chosen device, and
 * keeps that choice in the application settings. A DispatcherTimer started by the constructor
 * calls StartSearching every five seconds while IsActive is true. DaliHandler reports the end of a
 * search through OnSearchCompleted, which refreshes the device list binding and clears
 * IsSearching. OnAvailableInterfaceDevicesChanged re-selects the device whose serial number, type
 * and port match the saved settings, or clears the selection. Changing the selection switches off
 * the integrated power supply on the work view model unless the new device is the saved one.
 */
using De.Rallenia.Dali.DaliBusAccessLibrary;
using LuxConfigScripts;
using LuxconfigFileSupport;
using ProductionProgrammer.Models.DaliHandling;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Threading;

namespace ProductionProgrammer.ViewModels
{
    public class ViewModel_Interfaces : ViewModelBase
    {
        /// <summary>
        /// Created on first use of the type. The constructor starts a DispatcherTimer, which runs
        /// on the dispatcher of the creating thread, so first access belongs on the UI thread.
        /// </summary>
        public static ViewModel_Interfaces Instance = new ViewModel_Interfaces();

        private bool _isSearching;

        /// <summary>
        /// Raises no change notification; it only gates the timer's periodic search.
        /// </summary>
        public bool IsActive { get; set; }
        public ViewModel_ScriptOutput ScriptOutput { get; } = new ViewModel_ScriptOutput();

        public bool IsSearching
        {
            get { return _isSearching; }
            set
            {
                _isSearching = value;
                OnPropertyChanged("IsSearching");
            }
        }

        public IList<DaliInterfaceDevice> InterfaceDevices
        { get => DaliBusAccess.DaliInterfaceDevices; }

        public DaliInterfaceDevice SelectedInterfaceDevice
        {
            get => DaliHandler.SelectedInterfaceDevice;
            set
            {
                if (value == DaliHandler.SelectedInterfaceDevice)
                    return;

                // Compared before the settings are overwritten below. Selecting null also counts
                // as different, so it turns the power supply off.
                if (!IsEqualTo_SelectedDeviceInSettings(value))
                    ViewModel_Work.Instance.ScriptInput.UseIntegratedPowerSupply = false;

                DaliHandler.SelectedInterfaceDevice = value;
                // A null device is not saved, so the settings keep the last real device and it can
                // be matched again after a later search.
                SaveInterfaceDeviceToSettings(value);
                OnPropertyChanged(nameof(SelectedInterfaceDevice));
                OnPropertyChanged(nameof(CanBusPowerBeSet));
            }
        }

        public bool CanBusPowerBeSet
        {
            get
            {
                if (SelectedInterfaceDevice == null)
                    return false;

                IntegratedBusPower busPower = SelectedInterfaceDevice.IntegratedPower;

                // Checked in this order: untested wins over every other flag, available or maybe
                // available give true, confirmed unavailable gives false, and any other state
                // gives true.
                if (busPower.IsUntested)
                    return false;

                if (busPower.IsAvailable_forSure)
                    return true;

                if (busPower.MayBeAvailable)
                    return true;

                if (busPower.IsUnavailable_forSure)
                    return false;
                return true;
            }
        }

        private ViewModel_Interfaces()
        {
            DaliHandler.OnSearchCompleted += OnSearchCompleted;
            SearchEvery5Seconds();

            ScriptOutput.LogSay("Info-Log about DALI Interface Device search:", LogTopic.DaliInterfaces);
        }

        public void SelectInterfaceDevice(DaliInterfaceDevice device)
        {
            SelectedInterfaceDevice = device;
        }

        public void StartSearching()
        {
            // Skipped while DaliHandler is busy, so a timer tick during a running search does
            // nothing.
            if (DaliHandler.IsBusy)
            {
                Console.WriteLine("Tried Searching, but DaliHandler is busy.");
                return;
            }

            IsSearching = true;
            DaliHandler.StartSearchingInterfaceDevices(ScriptOutput, null);
        }

        public void OnAvailableInterfaceDevicesChanged(IList<DaliInterfaceDevice> availableDevices)
        {
            ScriptOutput.LogSay("OnAvailableInterfaceDevicesChanged(...)...", LogTopic.DaliInterfaces);

            foreach (DaliInterfaceDevice device in availableDevices)
            {
                // The first match wins; without a match the selection is cleared.
                if (IsEqualTo_SelectedDeviceInSettings(device))
                {
                    ScriptOutput.LogSay($"    {device.SerialNumber} is equal to the device saved in the user-settings!", LogTopic.DaliInterfaces);
                    Instance.SelectedInterfaceDevice = device;
                    return;
                }
            }
            Instance.SelectedInterfaceDevice = null;
        }

        private void SearchEvery5Seconds()
        {
            DispatcherTimer dispatcherTimer = new DispatcherTimer();

            dispatcherTimer.Interval = TimeSpan.FromSeconds(5);

            dispatcherTimer.Tick += (object sender, EventArgs e) => { SearchIfAppropriate(); };

            dispatcherTimer.Start();
        }

        private void SearchIfAppropriate()
        {
            if (IsActive)
                StartSearching();
        }

        private void OnSearchCompleted(IList<DaliInterfaceDevice> devices)
        {
            OnPropertyChanged(nameof(InterfaceDevices));
            // Lets commands whose CanExecute depends on the found devices update.
            CommandManager.InvalidateRequerySuggested();

            IsSearching = false;
            Console.WriteLine("Finished Searching.\n" +
                "Found " + InterfaceDevices.Count.ToString() + " DALI-Interface Devices.");
        }

        private void SaveInterfaceDeviceToSettings(DaliInterfaceDevice device)
        {
            if (device == null)
                return;

            Properties.Settings.Default.Selected_InterfaceDevice_SerialNumber = device.SerialNumber;
            Properties.Settings.Default.Selected_InterfaceDevice_Type = device.Type;
            Properties.Settings.Default.Selected_InterfaceDevice_Port = device.Port;
            Properties.Settings.Default.Save();
        }

        private bool IsEqualTo_SelectedDeviceInSettings(DaliInterfaceDevice device)
        {
            if (device == null)
                return false;

            // Serial number, type and port must all match.
            return Properties.Settings.Default.Selected_InterfaceDevice_SerialNumber == device.SerialNumber &&
                Properties.Settings.Default.Selected_InterfaceDevice_Type == device.Type &&
                Properties.Settings.Default.Selected_InterfaceDevice_Port == device.Port;
        }
    }
}
