/*
 * Manages the operator's script, log and output folders and the currently selected script file for
 * the user interface. On construction, each folder is loaded from the saved settings or defaulted
 * under the user's documents folder, then created on disk. Every folder change goes through a
 * property setter that updates the shared static field in FileHandler, raises a change
 * notification and saves the settings at once. Commands bound by the view either open a folder
 * picker and assign the chosen folder, or pass a file path that becomes the selected script.
 */
using LuxconfigFileSupport;
using Microsoft.WindowsAPICodePack.Dialogs;
using Newtonsoft.Json;
using ProductionProgrammer.Models.FileHandling;
using ProductionProgrammer.Properties;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Input;
using System.Windows.Media;

namespace ProductionProgrammer.ViewModels
{
    /// <summary>
    /// Used as a single shared instance through Instance, since the constructor is private; the
    /// folder values themselves live in static fields of FileHandler.
    /// </summary>
    public class ViewModel_FileHandler: FileHandler, INotifyPropertyChanged
    {
        /// <summary>
        /// Die aktuell ausgewählt Skriptdatei.
        /// </summary>
        protected ScriptFileWrapper _selectedScriptFileWrapper;
        /// <summary>
        /// Gibt die ausgewähtle Skriptdatei zurück
        /// </summary>
        public ScriptFileWrapper SelectedScriptFileWrapper
        {
            get
            {
                return this._selectedScriptFileWrapper;
            }
        }

        /// <summary>
        /// Ermöglicht den Zugriff auf das Vorschaubild der aktuell ausgewählten Datei.
        /// </summary>
        public ImageSource SelectedScriptPicture
        {
            get
            {
                // Yields null when no script is selected, so a bound image simply shows nothing.
                return SelectedScriptFileWrapper?.ScriptPicture;
            }
        }

        /// <summary>
        /// Gibt den Status der Skriptdatei aus.
        /// </summary>
        public bool HasValidSelectedScriptFile
        {
            get
            {
                if (SelectedScriptFileWrapper == null)
                {
                    return false;
                }
                return true;
            }
        }

        public string ScriptFolder
        {
            get
            {
                return _scriptFolder;
            }
            set
            {
                // The value goes into the static field, so every reader of FileHandler sees the
                // new folder; saving right away keeps the choice across restarts.
                FileHandler._scriptFolder = value;
                this.OnPropertyChanged("ScriptFolder");
                Settings.Default.ScriptFolder = value;
                Settings.Default.Save();
            }
        }

        public string LogFolder
        {
            get
            {
                return _logFolder;
            }
            set
            {
                FileHandler._logFolder = value;
                this.OnPropertyChanged("LogFolder");
                Settings.Default.LogFolder = value;
                Settings.Default.Save();

                // An active log streamer is redirected to the new folder; before it exists, only
                // the stored path changes.
                if (FileHandler.IsLogFileStreamerInitialized)
                {
                    FileHandler.LogFileStreamer.Folder = value;
                }
            }
        }
        public string OutputFolder
        {
            get
            {
                return _dataFolder;
            }
            set
            {
                FileHandler._dataFolder = value;
                this.OnPropertyChanged("OutputFolder");
                Settings.Default.OutputFolder = value;
                Settings.Default.Save();
            }
        }

        public ICommand SetScriptFileCommand { get; }
        public ICommand ShowScriptFolderSelectionCommand { get; }
        public ICommand ShowLogFolderSelectionCommand { get; }
        public ICommand ShowOutputFolderSelectionCommand { get; }

        public bool IsSelected(string FullPath)
        {
            if (SelectedScriptFileWrapper == null)
            {
                return false;
            }
            // String equality here is ordinal and case-sensitive, so the same file written with
            // different casing does not count as selected.
            return FullPath == SelectedScriptFileWrapper.FullPath;
        }

        /// <summary>
        /// Commands are created before the folders are set, and all of this runs once when the
        /// static Instance field is initialised.
        /// </summary>
        private ViewModel_FileHandler()
        {
            this.SetScriptFileCommand = new RelayStringCommand(SetScriptFile);
            this.ShowScriptFolderSelectionCommand = new RelayCommand(ShowScriptFolderSelection);
            this.ShowLogFolderSelectionCommand = new RelayCommand(ShowLogFolderSelection);
            this.ShowOutputFolderSelectionCommand = new RelayCommand(ShowOutputFolderSelection);
            InitializeFolders();
        }

        private void InitializeFolders()
        {
            // Personal resolves to the user's documents folder; the defaults below are subfolders
            // of a fixed folder beneath it.
            string myDocumentFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\BranelorProductionProgrammer";

            // An empty setting means no folder was ever chosen, so the default is used; because
            // assignment goes through the setter, that default is saved as well.
            if (Settings.Default.ScriptFolder != "")
            {
                ScriptFolder = Settings.Default.ScriptFolder;
            }
            else
            {
                ScriptFolder = myDocumentFolder + @"\Scripts\";
            }

            if (Settings.Default.LogFolder != "")
            {
                LogFolder = Settings.Default.LogFolder;
            }
            else
            {
                LogFolder = myDocumentFolder + @"\Log\";
            }

            if (Settings.Default.OutputFolder != "")
            {
                OutputFolder = Settings.Default.OutputFolder;
            }
            else
            {
                OutputFolder = myDocumentFolder + @"\Output\";
            }
            // CreateDirectory does nothing for folders that already exist and creates any missing
            // parent folders, so both saved and default paths are usable afterwards.
            Directory.CreateDirectory(ScriptFolder);
            Directory.CreateDirectory(LogFolder);
            Directory.CreateDirectory(OutputFolder);
        }

        private void SetScriptFile(object parameter)
        {
            // Any parameter that is not a string also becomes null here and ends in the exception.
            string path = parameter as string;
            if (path != null)
            {
                SetSelectedScript(path);
            }
            else
            {
                throw new InvalidOperationException("SetScriptFile was called without an actual path!");
            }
        }

        private void SetSelectedScript(string path)
        {
            // A file that fails the check clears the selection rather than keeping the previous
            // one.
            if (FileHandler.SeemsToBeValidScriptFile(path))
            {                
                _selectedScriptFileWrapper = ScriptFileWrapper.CreateFromFile(path);
            }
            else
            {
                _selectedScriptFileWrapper = null;
            }
            // Both notifications are needed because the picture is read through the wrapper and
            // has no setter of its own.
            OnPropertyChanged(nameof(SelectedScriptFileWrapper));
            OnPropertyChanged(nameof(SelectedScriptPicture));
        }

        private void ShowScriptFolderSelection()
        {
            string result = OpenFolder(ScriptFolder);
            if (result == "")
            {
                return;
            }
            ScriptFolder = result;
        }

        private void ShowLogFolderSelection()
        {
            string result = OpenFolder(LogFolder);
            if (result == "")
            {
                return;
            }
            LogFolder = result;
        }
        private void ShowOutputFolderSelection()
        {
            string result = OpenFolder(OutputFolder);
            if (result == "")
            {
                return;
            }
            OutputFolder = result;
        }

        private string OpenFolder(string startPath)
        {
            var folderBrowserDialog = new CommonOpenFileDialog();

            // For "C:\Data\Out" this gives the parent "C:\Data" and the name "Out"; for a default
            // path ending in a backslash, the folder itself becomes the parent and the name is
            // empty.
            var pathToParentFolder = Path.GetDirectoryName(startPath);
            var nameOfDeepestFolder = Path.GetFileName(startPath);
            folderBrowserDialog.InitialDirectory = pathToParentFolder;
            folderBrowserDialog.DefaultFileName = nameOfDeepestFolder;
            folderBrowserDialog.IsFolderPicker = true;
            if (folderBrowserDialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                return folderBrowserDialog.FileName;
            }
            // Cancelling returns the starting folder, so the caller assigns the unchanged value
            // again.
            return startPath;

        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Created when the class is first used, which also creates the folders on disk.
        /// </summary>
        public static ViewModel_FileHandler Instance = new ViewModel_FileHandler();
    }
}
