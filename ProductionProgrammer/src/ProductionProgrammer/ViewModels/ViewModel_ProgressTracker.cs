using System.Threading;
using LuxConfigScripts;

namespace ProductionProgrammer.ViewModels
{
    /// <summary>
    /// desc:   The progress a script reports; ProgressTracker_UserControl paints it as a bar.
    /// </summary>
    public class ViewModel_ProgressTracker : ViewModelBase, IProgressTracker
    {
        /// <summary>
        /// desc:   The thread that made the tracker, the UI thread, paints the bar; a script reports from its worker thread.
        /// </summary>
        private readonly SynchronizationContext _uiContext = SynchronizationContext.Current;

        private uint _stepsDone;
        public uint StepsDone
        {
            get => _stepsDone;
            private set
            {
                _stepsDone = value;
                OnStepsChanged(nameof(StepsDone));
            }
        }

        private uint _stepsTotal;
        public uint StepsTotal
        {
            get => _stepsTotal;
            private set
            {
                _stepsTotal = value;
                OnStepsChanged(nameof(StepsTotal));
            }
        }

        public void SetSteps(uint stepsDone, uint stepsTotal = 0)
        {
            StepsTotal = stepsTotal;
            StepsDone = stepsDone;
        }

        public void IncrementStepsDone()
        {
            StepsDone++;
        }

        private void OnStepsChanged(string propertyName)
        {
            if (_uiContext == null)
                OnPropertyChanged(propertyName);
            else
                _uiContext.Post(_ => OnPropertyChanged(propertyName), null);
        }
    }
}
