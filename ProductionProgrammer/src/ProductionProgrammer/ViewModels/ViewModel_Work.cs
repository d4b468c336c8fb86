/*
 * Drives script runs from the Work view through one shared ScriptInput and ScriptOutput that every
 * run reuses. Each run command goes through StartScript, which hands the selected script to
 * AsyncScriptHandler together with OnScriptCompleted as its callback. That callback counts the
 * pass and, while automatic mode is on, starts the next pass the same way. StopScript only sets
 * flags: the running script reads ScriptShouldStop, and OnScriptCompleted reads
 * IsRunningAutomatically. After each state change, CommandManager is asked to requery, so every
 * button's CanExecute is evaluated again.
 */
using System.Windows;
using System.Windows.Input;
using ProductionProgrammer.Models.FileHandling;
using ProductionProgrammer.Models.ScriptExecution;

namespace ProductionProgrammer.ViewModels
{
    /// <summary>
    /// desc:   Runs the selected script once or automatically (pass after pass, until stopped) and
    ///         counts the passes, the good and the failed ones apart.
    /// </summary>
    public class ViewModel_Work : ViewModelBase
    {
        /// <summary>
        /// The constructor is private, so hotkeys and views all act on these same counters and the
        /// same script state.
        /// </summary>
        public static ViewModel_Work Instance { get; } = new ViewModel_Work();

        public ScriptInput ScriptInput { get; } = new ScriptInput();
        public ViewModel_ScriptOutput ScriptOutput { get; } = new ViewModel_ScriptOutput();

        public ICommand RunScriptOnceCommand { get; }
        public ICommand RunScriptForeverCommand { get; }
        public ICommand ConfirmCommand { get; }
        public ICommand StopScriptCommand { get; }
        public ICommand ResetPassesCommand { get; }

        private uint _passesGood;
        public uint PassesGood
        {
            get => _passesGood;
            private set
            {
                _passesGood = value;
                OnPropertyChanged(nameof(PassesGood));
            }
        }

        private uint _passesFailed;
        public uint PassesFailed
        {
            get => _passesFailed;
            private set
            {
                _passesFailed = value;
                OnPropertyChanged(nameof(PassesFailed));
            }
        }

        private bool _isRunningAutomatically;
        public bool IsRunningAutomatically
        {
            get => _isRunningAutomatically;
            private set
            {
                _isRunningAutomatically = value;
                OnPropertyChanged(nameof(IsRunningAutomatically));
            }
        }

        private ViewModel_Work()
        {
            RunScriptOnceCommand = new RelayCommand(RunScriptOnce, CanRunScript);
            RunScriptForeverCommand = new RelayCommand(RunScriptForever, CanRunScript);
            ConfirmCommand = new RelayCommand(Confirm, () => ScriptInput.ScriptShouldWaitForConfirmation);
            // Stop stays enabled while automatic mode is on, not only while AsyncScriptHandler
            // reports a script as busy.
            StopScriptCommand = new RelayCommand(StopScript, () => AsyncScriptHandler.IsBusy || IsRunningAutomatically);
            ResetPassesCommand = new RelayCommand(ResetPasses);

            // The script asks for confirmation on its worker thread: the Confirm button is asked again on the UI thread.
            ScriptInput.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(ScriptInput.ScriptShouldWaitForConfirmation))
                    Application.Current?.Dispatcher.BeginInvoke(CommandManager.InvalidateRequerySuggested);
            };
        }

        /// <summary>
        /// desc:   Asks what the Work button asks, so that a hotkey cannot start what AsyncScriptHandler refuses.
        /// </summary>
        private bool CanRunScript()
        {
            // The ScriptExecutor built here serves only to ask CanScriptBeExecuted. Because &&
            // stops early, no executor is built while a script is busy or while no valid script is
            // selected.
            return !AsyncScriptHandler.IsBusy && ViewModel_FileHandler.Instance.HasValidSelectedScriptFile
                && new ScriptExecutor(ViewModel_FileHandler.Instance.SelectedScriptFileWrapper.PlainScript, ScriptOutput).CanScriptBeExecuted(out _);
        }

        private void RunScriptOnce()
        {
            IsRunningAutomatically = false;
            StartScript();
        }

        private void RunScriptForever()
        {
            IsRunningAutomatically = true;
            StartScript();
        }

        private void StartScript()
        {
            AsyncScriptHandler.StartExecutingScript(ViewModel_FileHandler.Instance.SelectedScriptFileWrapper.PlainScript, ScriptInput, ScriptOutput, OnScriptCompleted);
            // Asks the views to evaluate every command's CanExecute again now that a run has
            // started.
            CommandManager.InvalidateRequerySuggested();
        }

        private void OnScriptCompleted()
        {
            // An aborted pass is added to neither counter. Only a pass that ran to its end counts,
            // as good or as failed.
            if (!ScriptOutput.DidAbortExecutionOfLastScript)
            {
                if (ScriptOutput.DidFailExecutionOfLastScript)
                    PassesFailed++;
                else
                    PassesGood++;
            }
            FileHandler.NowIsAGoodTimeToBeginANewLogFile();

            // The next automatic pass starts only if stop was not requested and CanRunScript still
            // holds. If either check fails, automatic mode ends here, and IsActiveViewAndBusy and
            // the Stop button see no run.
            if (IsRunningAutomatically && !ScriptInput.ScriptShouldStop && CanRunScript())
                StartScript();
            else
                IsRunningAutomatically = false;
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// desc:   Releases a script that waits for the operator's confirmation.
        /// </summary>
        private void Confirm()
        {
            // Setting this false raises PropertyChanged, and the constructor's handler turns that
            // into a requery that disables Confirm again.
            ScriptInput.ScriptShouldWaitForConfirmation = false;
        }

        public void StopScript()
        {
            // Clearing automatic mode keeps OnScriptCompleted from starting another pass. The
            // running script ends only when it next calls StopIfTheUserWantsToStop, which throws
            // once ScriptShouldStop is true.
            IsRunningAutomatically = false;
            ScriptInput.ScriptShouldStop = true;
        }

        private void ResetPasses()
        {
            PassesGood = 0;
            PassesFailed = 0;
        }

        public bool IsActiveViewAndBusy()
        {
            // When ViewModel_Main.Instance is null, the ?. gives null, which is not equal to
            // SubView.Work, so the method returns false.
            return ViewModel_Main.Instance?.ActiveView == SubView.Work && (AsyncScriptHandler.IsBusy || IsRunningAutomatically);
        }
    }
}
