namespace LuxConfigScripts
{
    /// <summary>
    /// enables scripts to be controlled
    /// </summary>
    public interface IScriptInput
    {
        /// <summary>
        /// desc:   Potentially loop a script as long as you want.
        /// </summary>
        bool ScriptShouldStop { get; set; }

        /// <summary>
        /// desc:   Script-commands like 'ExpectUserInput' and 'OutputWithUserConfirmation' typically check whether
        ///         the script should wait for user input.
        /// </summary>
        bool ScriptShouldWaitForConfirmation { get; set; }

        /// <summary>
        /// desc:   Potentially remove the ballast afterwards or unregister the lamp.
        /// </summary>
        bool RemoveGearWhenScriptEnds { get; set; }

        /// <summary>
        /// desc:   Setting this to false leaves the lamp connected to some random PSU.
        /// </summary>
        bool UseIntegratedPowerSupply { get; set; }

        /// <summary>
        /// desc:   Commands call this to make themselves interruptible.
        /// </summary>
        void StopIfTheUserWantsToStop();
    }
}
