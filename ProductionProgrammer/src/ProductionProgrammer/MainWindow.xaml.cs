using System.Windows;
using System.Windows.Threading;
using ProductionProgrammer.Models.ScriptExecution;
using ProductionProgrammer.ViewModels;

namespace ProductionProgrammer
{
    /// <summary>
    /// The main window: the menu, its sub-menu and the active sub-view of ViewModel_Main. Its key
    /// presses go to the hotkeys.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            DataContext = new ViewModel_Main();
            KeyDown += KeyboardInput.KeyDown;

            // The switch flips itself after its command; the state it then shows is set again from
            // ScriptInput, which also changes when another DALI interface device is selected.
            ScriptInput scriptInput = ViewModel_Work.Instance.ScriptInput;
            PowerSupplyToggle.OnClickCommand = new RelayCommand(() => scriptInput.UseIntegratedPowerSupply = !scriptInput.UseIntegratedPowerSupply);
            PowerSupplyToggle.IsSwitchedRight = scriptInput.UseIntegratedPowerSupply;
            scriptInput.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(ScriptInput.UseIntegratedPowerSupply))
                    Dispatcher.BeginInvoke(() => PowerSupplyToggle.IsSwitchedRight = scriptInput.UseIntegratedPowerSupply);
            };
        }
    }
}
