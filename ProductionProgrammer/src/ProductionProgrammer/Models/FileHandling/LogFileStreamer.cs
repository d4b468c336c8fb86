/*
 * Tab-separated log writer. Each LogLine becomes one row holding the timestamp, elapsed time,
 * topic, importance and message, under a header describing the interface device, build and script.
 * A new .log file is started when the script selection or the output folder changes.
 */
using System;
using System.ComponentModel;
using LuxConfigScripts;
using LuxconfigFileSupport;
using ProductionProgrammer.Models.DaliHandling;
using ProductionProgrammer.ViewModels;

namespace ProductionProgrammer.Models.FileHandling
{
    class LogFileStreamer: FileStreamerBase
    {
        protected override string FileSuffix { get; } = ".log";

        internal LogFileStreamer(ViewModel_FileHandler fileHandler) : base (fileHandler, "\t")
        {
            // Folder is read once here from LogFolder; none of the property changes handled below
            // updates it.
            Folder = FileHandler.LogFolder;
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "OutputFolder")
            {
                NeedsToStartNewFile = true;
            }
            if (e.PropertyName == "SelectedScriptFileWrapper")
            {
                NeedsToStartNewFile = true;
            }
        }

        internal void LogLine(string message, LogTopic topic, string importance)
        {
            // generates suitable time format automatically
            AppendValues(topic, importance, message);
        }
        internal void NowIsAGoodTimeToBeginANewFile()
        {
            if (string.IsNullOrEmpty(Folder)) { return; }

            // With the default limit of 100,000, a file with more than 75,000 entries is replaced
            // on the next append instead of at the hard limit.
            if (EntriesInFile > 0.75 * MaxEntriesPerFile)
            {
                NeedsToStartNewFile = true;
            }
        }

        protected override string BuildNiceHeader()
        {
            // Written as one entry: the embedded \n breaks plus WriteLine's own end the block, and
            // the last line names the columns in the order AppendValues writes them. With no
            // device selected, the serial and type fields stay empty.
            string header =
            "" + 
            "#==========================================================================================================" +
            "\n#" +
            "\n#    Log-File for Branelor Production Programmer" +
            "\n#" +
            "\n#    Current DALI Interface " +
            "\n#      SerialNr:             " + DaliHandler.SelectedInterfaceDevice?.SerialNumber +
            "\n#      Type:                 " + DaliHandler.SelectedInterfaceDevice?.Type +
            "\n#" +
            "\n#    Branelor Production Programmer " +
            "\n#      BuildInfo:            " + BuildInfo.CombinedString + 
            "\n#" +
            "\n#    Current Script:         " + NameOfCurrentScriptOrNone +
            "\n#" +
            "\n#==========================================================================================================" +
            "\n" +
            "\nTimestamp\tTimeSinceFileStart\tTopic\tImportance\tmessage" +
            "\n";
            return header;
        }
    }
}
