/*
 * Runs one script at a time on a shared BackgroundWorker. StartExecutingScript stores the script
 * and its input and output in static fields. The worker then builds a ScriptExecutor from them off
 * the calling thread. The completion handler reports any thrown error to the output before
 * invoking the caller's callback.
 */
using System;
using System.ComponentModel;
using LuxConfigScripts;
using ProductionProgrammer.Models.DaliHandling;

namespace ProductionProgrammer.Models.ScriptExecution
{
    public static class AsyncScriptHandler
    {
        private static readonly BackgroundWorker Worker = new();
        private static string ScriptAsPlainText;
        private static IScriptInput ScriptInput;
        private static IScriptOutput ScriptOutput;

        public static bool IsBusy => Worker.IsBusy;

        private static Action OnScriptCompleted { get; set; }

        #region Starting: Skript

        public static void StartExecutingScript(string scriptAsPlainText, IScriptInput scriptInput, IScriptOutput scriptOutput, Action onScriptCompleted)
        {
            if(IsBusy) { return; } // Don't start a new script if the old one hasn't finished yet.

            ScriptAsPlainText = scriptAsPlainText;
            ScriptInput = scriptInput;
            ScriptOutput = scriptOutput;
            OnScriptCompleted = onScriptCompleted;

            // Cleared before each run, so a stop request left over from a previous script does not
            // stop the new one.
            ScriptInput.ScriptShouldStop = false;

            // Removing before adding keeps exactly one subscription per handler, even if a
            // previous run ended without unsubscribing.
            Worker.DoWork -= OnWorkerRun_Skript;
            Worker.DoWork += OnWorkerRun_Skript;

            Worker.RunWorkerCompleted -= OnWorkerCompleted_Script;
            Worker.RunWorkerCompleted += OnWorkerCompleted_Script;

            Worker.RunWorkerAsync();
        }

        private static void OnWorkerRun_Skript(object? sender, DoWorkEventArgs e)
        {
            if (DaliHandler.SelectedInterfaceDevice == null)
            {
                // Exceptions thrown here or inside the executor are caught by BackgroundWorker and
                // arrive as e.Error in OnWorkerCompleted_Script.
                throw new Exception("DALI Interface Device is null!");
            }
            ScriptExecutor scriptExecutor = new(ScriptAsPlainText!, ScriptOutput);
            scriptExecutor.TryToRunScript(ScriptInput);

            Worker.DoWork -= OnWorkerRun_Skript;
        }

        private static void OnWorkerCompleted_Script(object? sender, RunWorkerCompletedEventArgs e)
        {
            Worker.RunWorkerCompleted -= OnWorkerCompleted_Script;
            if (e.Error != null)
            {
                ScriptOutput.DidFailExecutionOfLastScript = true;
                ScriptOutput.LogShout("The script could not be run: " + e.Error.Message, LogTopic.ScriptExecution);
            }
            // Called after a failure as well, so the caller is told whenever a run ends.
            OnScriptCompleted!.Invoke();
        }
        #endregion
    }
}
