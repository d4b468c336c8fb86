/*
 * Writes semicolon-separated .csv lines into the handler's output folder, and marks the current
 * file for replacement when the output folder or the selected script changes, so the next append
 * opens a fresh file.
 */
using System.ComponentModel;
using ProductionProgrammer.ViewModels;

namespace ProductionProgrammer.Models.FileHandling
{
    class DataFileStreamer: FileStreamerBase
    {
        protected override string FileSuffix { get; } = ".csv";

        internal DataFileStreamer(ViewModel_FileHandler fileHandler) : base(fileHandler, ";")
        {
            Folder = FileHandler.OutputFolder;
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "OutputFolder")
            {
                Folder = FileHandler.OutputFolder;
                // Set after Folder, because the Folder setter raises this flag only when the path
                // differs and exists.
                NeedsToStartNewFile = true;
            }
            if (e.PropertyName == "SelectedScriptFileWrapper")
            {
                NeedsToStartNewFile = true;
            }
        }
    }
}
