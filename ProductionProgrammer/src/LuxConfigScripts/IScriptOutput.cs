using System.Collections.Generic;

namespace LuxConfigScripts
{
    /// <summary>
    /// desc:   Every script may log information and request a file-save when it finishes.
    /// </summary>
    public interface IScriptOutput
    {
        /// <summary>
        /// desc:   The log levels currently displayed in the script's output box.
        /// </summary>
        Dictionary<LogTopic, LogDetail> LogLevelsOnScreen { get; }
        /// <summary>
        /// desc:   The log levels currently displayed in the script's log file.
        /// </summary>
        Dictionary<LogTopic, LogDetail> LogLevelsInFile { get; }

        void LogWhisper(string message, LogTopic topic);
        void LogSay(string message, LogTopic topic);
        void LogShout(string message, LogTopic topic);
        void Tell(string message);
        void AmmendTell(string message);
        void ClearTell();
        bool SaveOutputFile(string fileName, string data);

        /// <summary>
        /// false after successfull conclusion
        /// </summary>
        bool DidFailExecutionOfLastScript { get; set; }

        /// <summary>
        /// False when the script's execution thread has finished. Or at least after the orderly conclusion of the central event handler.
        /// 
        /// Used to stop consecutive executions of the same script-instance (as of now, scripts need to be re-instantiated).
        /// </summary>
        bool DidAbortExecutionOfLastScript { get; set; }

        bool AbortIsFineRightNow_ScriptNotReallyStartedYet { get; set; }
        bool AbortIsFineRightNow_ScriptBasicallyFinished { get; set; }

        IProgressTracker Progress { get; }

        void DataFile_NewFile();
        void DataFile_CloseFile();
        void DataFile_AddData(params object[] args);
        void DataFile_AddFreeText(string text);
    }
}
