namespace LuxConfigScripts
{
    /// <summary>
    /// desc:   Gives a script central control over the way it communicates progress.
    /// </summary>
    public interface IProgressTracker
    {
        /// <summary>
        /// desc:   Use 'StepsTotal' if the steps done will never reach a total number you can predetermine.
        /// </summary>
        void SetSteps(uint stepsDone, uint stepsTotal = 0);

        /// <summary>
        /// desc:   Use this method to track progressdevices. Controls a progress bar or similiar.
        /// </summary>
        void IncrementStepsDone();
    }
}
