using System.Collections.Generic;
using System.Linq;
using ProductionProgrammer.ViewModels;

namespace ProductionProgrammer.Models.Settings
{
    /// <summary>
    /// desc:   The hotkey settings: which command's hotkey the HotkeyDefiner records or deletes.
    /// </summary>
    public class ViewModel_HotkeySettings : ViewModelBase
    {
        public List<string> HotkeyCommandNames => HotkeyHandler.HotkeyCommands.Select(c => c.CommandAsString).ToList();

        private HotkeyCommand _selectedHotkeyCommand = HotkeyHandler.HotkeyCommands.FirstOrDefault();
        public HotkeyCommand SelectedHotkeyCommand
        {
            get => _selectedHotkeyCommand;
            set
            {
                _selectedHotkeyCommand = value;
                OnPropertyChanged(nameof(SelectedHotkeyCommand));
                OnPropertyChanged(nameof(SelectedHotkeyCommandName));
            }
        }

        /// <summary>
        /// desc:   The selected command by its name, for the drop-down of the commands.
        /// </summary>
        public string SelectedHotkeyCommandName
        {
            get => SelectedHotkeyCommand?.CommandAsString;
            set => SelectedHotkeyCommand = HotkeyHandler.HotkeyCommands.FirstOrDefault(c => c.CommandAsString == value);
        }

        /// <summary>
        /// desc:   Called after a hotkey changed, so the views show it.
        /// </summary>
        public void ClaimChange()
        {
            OnPropertyChanged(nameof(SelectedHotkeyCommand));
        }
    }
}
