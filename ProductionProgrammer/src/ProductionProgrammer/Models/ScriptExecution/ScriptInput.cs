using System;
using LuxConfigScripts;
using ProductionProgrammer.ViewModels;

namespace ProductionProgrammer.Models.ScriptExecution
{
    /// <summary>
    /// desc:   How the operator controls a running script: stop it, release it when it waits for a
    ///         confirmation, and the options it runs with.
    /// </summary>
    public class ScriptInput : ViewModelBase, IScriptInput
    {
        private bool _scriptShouldStop;
        public bool ScriptShouldStop
        {
            get => _scriptShouldStop;
            set
            {
                _scriptShouldStop = value;
                OnPropertyChanged(nameof(ScriptShouldStop));
            }
        }

        private bool _scriptShouldWaitForConfirmation;
        public bool ScriptShouldWaitForConfirmation
        {
            get => _scriptShouldWaitForConfirmation;
            set
            {
                _scriptShouldWaitForConfirmation = value;
                OnPropertyChanged(nameof(ScriptShouldWaitForConfirmation));
            }
        }

        private bool _removeGearWhenScriptEnds;
        public bool RemoveGearWhenScriptEnds
        {
            get => _removeGearWhenScriptEnds;
            set
            {
                _removeGearWhenScriptEnds = value;
                OnPropertyChanged(nameof(RemoveGearWhenScriptEnds));
            }
        }

        private bool _useIntegratedPowerSupply;
        public bool UseIntegratedPowerSupply
        {
            get => _useIntegratedPowerSupply;
            set
            {
                _useIntegratedPowerSupply = value;
                OnPropertyChanged(nameof(UseIntegratedPowerSupply));
            }
        }

        /// <summary>
        /// desc:   Ends the script's run (ScriptExecutor counts it as aborted) once the operator pressed stop.
        /// </summary>
        public void StopIfTheUserWantsToStop()
        {
            if (ScriptShouldStop)
            {
                throw new OperationCanceledException("The script was stopped by the user.");
            }
        }
    }
}
