using System;
using System.Collections.Generic;
using LuxConfigScripts;
using ProductionProgrammer.Models.FileHandling;

namespace ProductionProgrammer.ViewModels
{
    /// <summary>
    /// desc:   Where a script's output goes: the log on screen and in the log file (each filtered per
    ///         topic by its log levels), the message to the operator (Tell), the data file and output
    ///         files in the output folder, and the progress.
    /// </summary>
    public class ViewModel_ScriptOutput : ViewModelBase, IScriptOutput
    {
        /// <summary>
        /// desc:   Raised from the script's thread for every log line that is to be shown on screen.
        /// </summary>
        public event Action<string> NewLogEntryForUI;

        public Dictionary<LogTopic, LogDetail> LogLevelsOnScreen { get; } = new()
        {
            { LogTopic.DaliInterfaces, LogDetail.Standard },
            { LogTopic.DaliGear, LogDetail.Standard },
            { LogTopic.ScriptExecution, LogDetail.Standard },
        };

        public Dictionary<LogTopic, LogDetail> LogLevelsInFile { get; } = new()
        {
            { LogTopic.DaliInterfaces, LogDetail.EveryLittleDetail },
            { LogTopic.DaliGear, LogDetail.EveryLittleDetail },
            { LogTopic.ScriptExecution, LogDetail.EveryLittleDetail },
        };

        public void LogWhisper(string message, LogTopic topic) => Log(message, topic, LogDetail.EveryLittleDetail, "Whisper");
        public void LogSay(string message, LogTopic topic) => Log(message, topic, LogDetail.Standard, "Say");
        public void LogShout(string message, LogTopic topic) => Log(message, topic, LogDetail.ImportantStuffOnly, "Shout");

        private void Log(string message, LogTopic topic, LogDetail detail, string importance)
        {
            if (detail <= LogLevelsOnScreen[topic])
            {
                NewLogEntryForUI?.Invoke(message + "\n");
            }
            if (detail <= LogLevelsInFile[topic])
            {
                FileHandler.StreamToLog(message, topic, importance);
            }
        }

        private string _tellText = "";
        /// <summary>
        /// desc:   The message to the operator, shown big on the Work view.
        /// </summary>
        public string TellText
        {
            get => _tellText;
            private set
            {
                _tellText = value;
                OnPropertyChanged(nameof(TellText));
            }
        }

        public void Tell(string message) => TellText = message;
        public void AmmendTell(string message) => TellText += message;
        public void ClearTell() => TellText = "";

        public bool SaveOutputFile(string fileName, string data) => FileHandler.SaveOutputFile(fileName, data);

        public bool DidFailExecutionOfLastScript { get; set; }
        public bool DidAbortExecutionOfLastScript { get; set; }
        public bool AbortIsFineRightNow_ScriptNotReallyStartedYet { get; set; }
        public bool AbortIsFineRightNow_ScriptBasicallyFinished { get; set; }

        public ViewModel_ProgressTracker Progress { get; } = new ViewModel_ProgressTracker();
        IProgressTracker IScriptOutput.Progress => Progress;

        public void DataFile_NewFile() => FileHandler.DataFileStreamer.StartNewFile();
        public void DataFile_CloseFile() => FileHandler.DataFileStreamer.CloseFile();
        public void DataFile_AddData(params object[] args) => FileHandler.DataFileStreamer.AppendValues(args);
        public void DataFile_AddFreeText(string text) => FileHandler.DataFileStreamer.AppendText(text);
    }
}
