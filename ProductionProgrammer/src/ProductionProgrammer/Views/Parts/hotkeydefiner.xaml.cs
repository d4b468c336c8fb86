/*
 * Lets the user record a keyboard shortcut for the hotkey command currently selected in the shared
 * hotkey settings view model, and shows it as text. While loaded, the control follows that
 * selection through PropertyChanged. Pressing Record subscribes to the global key-press event
 * until a usable key arrives, and that key is then written into the command. A change of selection
 * or of the active view, or the Stop button, ends recording by unsubscribing again.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ProductionProgrammer.ViewModels;
using System.ComponentModel;

namespace ProductionProgrammer.Views.Parts
{
    /// <summary>
    /// Interaction logic for HotkeyDefiner.xaml
    /// </summary>
    public partial class HotkeyDefiner : UserControl
    {
        private HotkeyCommand _hotkeyCommand;
        /// <summary>
        /// Every assignment refreshes the displayed text, so code that switches commands does not
        /// call UpdateUI separately.
        /// </summary>
        private HotkeyCommand HotkeyCommand
        {
            get
            {
                return _hotkeyCommand;
            }
            set
            {
                _hotkeyCommand = value;
                UpdateUI();
            }
        }

        public HotkeyDefiner()
        {
            InitializeComponent();
            UpdateUI();
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            ViewModel_Main.Instance.ViewModel_HotkeySettings.PropertyChanged -= OnPropertyChanged;
            ViewModel_Main.Instance.PropertyChanged -= OnPropertyChanged;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps a single subscription per source even if Loaded fires
            // again, as it can when the control is re-added to the visual tree.
            ViewModel_Main.Instance.ViewModel_HotkeySettings.PropertyChanged -= OnPropertyChanged;
            ViewModel_Main.Instance.PropertyChanged -= OnPropertyChanged;
            ViewModel_Main.Instance.ViewModel_HotkeySettings.PropertyChanged += OnPropertyChanged;
            ViewModel_Main.Instance.PropertyChanged += OnPropertyChanged;

            HotkeyCommand = ViewModel_Main.Instance.ViewModel_HotkeySettings.SelectedHotkeyCommand;
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // If the selected hotkey command was changed.
            bool hasSelectedHotkeyCommandChanged = e.PropertyName == "SelectedHotkeyCommand";
            if (hasSelectedHotkeyCommandChanged)
            {
                // Recording ends first so that a key pressed afterwards cannot be saved into the
                // previously selected command.
                StopRecording();

                HotkeyCommand = ViewModel_Main.Instance.ViewModel_HotkeySettings.SelectedHotkeyCommand;
            }

            // If the active view has changed.
            bool hasActiveViewChanged = e.PropertyName == "ActiveView";
            if (hasActiveViewChanged)
            {
                // Leaving the view stops listening for keys while this control is not being shown.
                StopRecording();
            }
        }

        private void StopRecording()
        {
            // Unsubscribe from key press event
            KeyboardInput.OnKeyPressEvent -= StopRecordingAndSaveHotkey;

            StopButton.Visibility = Visibility.Hidden;
            RecordButton.Visibility = Visibility.Visible;
        }

        private void UpdateUI()
        {
            // Shows "-none-" without a command and the bare key when no modifier is held;
            // otherwise it shows the key followed by the modifiers, so F5 with Control gives "F5 +
            // Control".
            if (HotkeyCommand == null)
            {
                HotkeyTextBlock.Text = "-none-";
                return;
            }

            // If there is no modifier key at all, then only display the key without any "+"
            else if (HotkeyCommand.Modifiers == ModifierKeys.None)
            {
                HotkeyTextBlock.Text = $"{HotkeyCommand?.Key}";
                return;
            }

            HotkeyTextBlock.Text = $"{HotkeyCommand?.Key} + {HotkeyCommand?.Modifiers}";
        }

        private void RecordButton_Click(object sender, RoutedEventArgs e)
        {
            // Subscribe to key press event
            KeyboardInput.OnKeyPressEvent += StopRecordingAndSaveHotkey;

            // Hiding Record while recording prevents a second click from attaching the same
            // handler twice.
            RecordButton.Visibility = Visibility.Hidden;
            StopButton.Visibility = Visibility.Visible;
        }

        private void StopButton_Click(object sender, RoutedEventArgs e)
        {
            StopRecording();
        }

        private void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            if (HotkeyCommand != null)
            {
                HotkeyCommand.Clear();
            }
        }

        private void StopRecordingAndSaveHotkey(Key key, ModifierKeys modifiers, Key systemKey)
        {
            Console.WriteLine($"Key: {key}, Modifiers: {modifiers}, SystemKey: {systemKey}");

            // A modifier key pressed on its own is ignored and recording keeps going, so the user
            // can hold modifiers before pressing the main key.
            if (KeyboardInput.IsModifierKey(key, systemKey))
            {
                return;
            }
            // Keys that KeyboardInput reports as reserved are skipped in the same way, without
            // ending recording.
            if (KeyboardInput.IsReservedKey(key, modifiers))
            {
                return;
            }

            // Unsubscribing before saving means only one key press is stored per recording.
            StopRecording();

            HotkeyCommand?.SetHotKey(key, modifiers, systemKey);
        }
    }
}
