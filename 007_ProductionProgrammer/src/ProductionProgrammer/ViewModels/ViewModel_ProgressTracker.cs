using LuxConfigScripts;

namespace ProductionProgrammer.ViewModels
{
    /// <summary>
    /// desc:   The progress a script reports; ProgressTracker_UserControl paints it as a bar.
    /// </summary>
    public class ViewModel_ProgressTracker : ViewModelBase, IProgressTracker
    {
        private uint _stepsDone;
        public uint StepsDone
        {
            get => _stepsDone;
            private set
            {
                _stepsDone = value;
                OnPropertyChanged(nameof(StepsDone));
            }
        }

        private uint _stepsTotal;
        public uint StepsTotal
        {
            get => _stepsTotal;
            private set
            {
                _stepsTotal = value;
                OnPropertyChanged(nameof(StepsTotal));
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
    }
}
