/*
 * Main window view model that switches between menus and views. Most switches first ask for
 * confirmation if a script is running in the work view, then deactivate device search, stop the
 * script through ViewModel_Work and set ActiveView. The work command is enabled only when a valid
 * script is selected and its executor accepts it; that same check sets the button tooltip. Child
 * view models are shared singletons, except theme and hotkey settings, which are created here.
 */
using System;
using System.Windows;
using System.Windows.Input;
using ProductionProgrammer.Models.ScriptExecution;
using ProductionProgrammer.Models.Settings;
using ProductionProgrammer.Views;

namespace ProductionProgrammer.ViewModels
{
    public class ViewModel_Main : ViewModelBase
    {
        /// <summary>
        /// Set by the constructor; a second construction throws, so this keeps referring to the
        /// first instance.
        /// </summary>
        public static ViewModel_Main Instance { get; private set; }

        public ViewModel_Info ViewModel_Info { get; set; } = new ViewModel_Info();

        private SubMenu _activeMenu;
        public SubMenu ActiveMenu
        {
            get => _activeMenu;
            set
            {
                _activeMenu = value;
                OnPropertyChanged(nameof(ActiveMenu));
            }
        }

        private SubView _activeView;
        public SubView ActiveView
        {
            get => _activeView;
            set
            {
                _activeView = value;
                OnPropertyChanged(nameof(ActiveView));

                // Makes WPF re-evaluate the commands' can-execute checks, so the work button's
                // state follows the new view.
                CommandManager.InvalidateRequerySuggested();
            }
        }

        private string _ToolTipForWorkButton = "";
        public string ToolTipForWorkButton
        {
            get => _ToolTipForWorkButton;
            set
            {
                _ToolTipForWorkButton = value;
                OnPropertyChanged(nameof(ToolTipForWorkButton));
            }
        }

        public ViewModel_FileHandler ViewModel_FileHandler { get; set; }
        public ViewModel_Work ViewModel_Work { get; set; }
        public ViewModel_Interfaces ViewModel_DeviceSelection { get; set; }
        public ViewModel_HotkeySettings ViewModel_HotkeySettings { get; set; }
        public ViewModel_Theme ViewModel_Theme { get; set; }

        public string SwitchToWorkTabToolTipText
        {
            get
            {
                bool hasScript = ViewModel_FileHandler.HasValidSelectedScriptFile;
                bool hasDevice = ViewModel_DeviceSelection.SelectedInterfaceDevice != null;

                // Four cases from two flags: with both present, work can start; otherwise the
                // message names the device, the script, or both as missing.
                if (hasScript && hasDevice) return "Press here to start working!";
                else if (hasScript) return "You have to select a DALI Interface Device before you can start working.";
                else if (hasDevice) return "You have to select a .luxconfig-file before you can start working.";
                else return "You have to select a DALI Interface Device and a .luxconfig-file before you can start working.";
            }
        }

        public ICommand SwitchToHomeMenuCommand { get; }
        public ICommand SwitchToSettingsMenuCommand { get; }
        public ICommand SwitchToScriptSelectionCommand { get; }
        public ICommand SwitchToWorkTabCommand { get; }
        public ICommand SwitchToInfoCommand { get; }
        public ICommand SwitchToPrivacyCommand { get; }
        public ICommand SwitchToFoldersCommand { get; }
        public ICommand SwitchToDeviceSelectionCommand { get; }

        public ViewModel_Main()
        {
            if (Instance != null)
            {
                throw new Exception("We got already got an instances of ViewModel_Main.");
            }
            Instance = this;

            ViewModel_FileHandler = ViewModels.ViewModel_FileHandler.Instance;
            ViewModel_Work = ViewModels.ViewModel_Work.Instance;
            ViewModel_DeviceSelection = ViewModel_Interfaces.Instance;
            ViewModel_Theme = new ViewModel_Theme();
            ViewModel_HotkeySettings = new ViewModel_HotkeySettings();

            SwitchToHomeMenuCommand = new RelayCommand(SwitchToHomeMenu);
            SwitchToSettingsMenuCommand = new RelayCommand(SwitchToSettingsMenu);
            SwitchToDeviceSelectionCommand = new RelayCommand(SwitchToDeviceSelectionView);
            SwitchToScriptSelectionCommand = new RelayCommand(SwitchToScriptSelection);
            // CanSwitchToWorkView is the enabling check, so the work view cannot be opened until a
            // valid script passes the executor's checks.
            SwitchToWorkTabCommand = new RelayCommand(SwitchToWorkView, CanSwitchToWorkView);
            SwitchToFoldersCommand = new RelayCommand(SwitchToFolders);
            SwitchToInfoCommand = new RelayCommand(SwitchToInfo);
            SwitchToPrivacyCommand = new RelayCommand(SwitchToPrivacy);
        }

        private void SwitchToHomeMenu()
        {
            // Returns if the user cancels the abort prompt; otherwise the running script is
            // stopped below.
            if (AskUser_DidTheyChangeTheirMind()) return;

            ActiveMenu = SubMenu.Home;
            ViewModel_DeviceSelection.IsActive = false;
            ViewModel_Work.StopScript();
            ActiveView = SubView.ScriptSelection;
        }

        private void SwitchToSettingsMenu()
        {
            if (AskUser_DidTheyChangeTheirMind()) return;

            ActiveMenu = SubMenu.Settings;
            // SwitchToInfo deactivates device search and stops the script, so the settings menu
            // opens on the info view.
            SwitchToInfo();
        }

        private bool CanSwitchToWorkView()
        {
            // Runs whenever WPF re-queries commands, so it logs and builds a new ScriptExecutor on
            // each query, not only on clicks.
            Console.WriteLine("CanSwitchToWorkView() has been triggered.");
            if (!ViewModel_FileHandler.HasValidSelectedScriptFile)
            {
                ToolTipForWorkButton = "Before you can start, need to select a Script.";
                Console.WriteLine("\n=> Will disable Button: " + ToolTipForWorkButton + "\n");
                return false;
            }
            string? reasonForDisabling;
            // Reached only after HasValidSelectedScriptFile returned true.
            ScriptExecutor scriptExecutor = new(ViewModel_FileHandler.SelectedScriptFileWrapper!.PlainScript, ViewModel_Work.ScriptOutput);
            if (!scriptExecutor.CanScriptBeExecuted(out reasonForDisabling))
            {
                // The executor's reason becomes the tooltip, so the user sees why the button is
                // disabled.
                ToolTipForWorkButton = reasonForDisabling!;
                Console.WriteLine("\n=> Will disable Button: " + reasonForDisabling + "\n");
                return false;
            }
            Console.WriteLine("\n=> Will not disable Button. Everything seems fine to me. \n");
            ToolTipForWorkButton = "Click here to start working.";
            return true;
        }

        private void SwitchToScriptSelection()
        {
            if (AskUser_DidTheyChangeTheirMind()) return;

            ViewModel_DeviceSelection.IsActive = false;
            ViewModel_Work.StopScript();
            ActiveView = SubView.ScriptSelection;
        }

        /// <summary>
        /// Unlike the other switches, this one neither asks for confirmation nor stops the script.
        /// </summary>
        private void SwitchToWorkView()
        {
            ViewModel_DeviceSelection.IsActive = false;
            ActiveView = SubView.Work;
        }

        /// <summary>
        /// Shows no prompt itself: SwitchToSettingsMenu asks first, while the Info command stops a
        /// running script directly.
        /// </summary>
        private void SwitchToInfo()
        {
            ViewModel_DeviceSelection.IsActive = false;
            ViewModel_Work.StopScript();
            ActiveView = SubView.Info;
        }

        private void SwitchToPrivacy()
        {
            ViewModel_DeviceSelection.IsActive = false;
            ViewModel_Work.StopScript();
            ActiveView = SubView.Privacy;
        }

        private void SwitchToFolders()
        {
            ViewModel_DeviceSelection.IsActive = false;
            ViewModel_Work.StopScript();
            ActiveView = SubView.Folders;
        }
        
        private void SwitchToDeviceSelectionView()
        {
            // Set before searching starts; this is the only switch that sets IsActive to true.
            ViewModel_DeviceSelection.IsActive = true;
            ViewModel_Work.StopScript();
            ActiveView = SubView.DeviceSelection;
            ViewModel_DeviceSelection.StartSearching();
        }

        /// <summary>
        /// Returns true when the user chose Cancel, meaning the switch should be abandoned. It asks
        /// only while the work view is active and busy; OK, or no prompt at all, returns false.
        /// </summary>
        private bool AskUser_DidTheyChangeTheirMind()
        {
            if (ViewModel_Work.IsActiveViewAndBusy())
            {
                MessageBoxResult result = MessageBox.Show("This will abort the script-execution.", "Abort Script?",MessageBoxButton.OKCancel, MessageBoxImage.Question);

                if (result == MessageBoxResult.Cancel)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
