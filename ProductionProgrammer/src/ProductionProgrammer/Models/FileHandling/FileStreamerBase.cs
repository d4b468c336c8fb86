/*
 * Appends timestamped, separator-joined lines to a file that it opens and rolls over on its own.
 * Before writing, each AppendText checks whether a new file is needed: the flag is set, no writer
 * is open, or the entry limit is exceeded. If so, StartNewFile opens the file and writes the
 * derived class's header through AppendText. Derived classes supply the suffix, separator, header
 * and the property changes that force a new file. An empty Folder silently disables all writing.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using De.Rallenia.Dali.DaliBusAccessLibrary;
using LuxconfigFileSupport;
using ProductionProgrammer.ViewModels;

namespace ProductionProgrammer.Models.FileHandling
{
    abstract class FileStreamerBase
    {
        // FileHandler and StreamWriter:
        protected ViewModel_FileHandler FileHandler;
        protected StreamWriter? StreamWriter;

        // File handling for LogFile
        private string  _folder                 = "";
        /// <summary>
        /// Counts the lines written to the current file, header included; StartNewFile resets it to
        /// 0.
        /// </summary>
        protected int   EntriesInFile           = 0;
        private DateTime TimeAtStartOfFile;

        // Name:
        protected abstract string FileSuffix { get; }
        protected string NameOfCurrentScriptOrNone
        {
            get
            {
                // This allows us to be sure the Name is safe
                ScriptFileWrapper? currentFileWrapper = ViewModel_FileHandler.Instance?.SelectedScriptFileWrapper;
                if (currentFileWrapper == null)
                {
                    return "NoScript";
                }
                else
                {
                    return currentFileWrapper.BeautifiedFileName;
                }
            }
        }

        // Folder + File + Automatic Restart:
        public string Folder
        {
            get => _folder;
            set
            {
                // An unchanged value is ignored, so it does not force a new file.
                if (_folder == value) return;

                if (!Directory.Exists(value))
                {
                    // A missing directory clears the folder rather than keeping the old one, so
                    // AppendText drops all text until a valid folder is set.
                    _folder = "";
                    Console.WriteLine("Could not use '" + value + "' as LogFolder.");
                    return;
                }
                // else
                _folder = value;
                NeedsToStartNewFile = true;
            }
        }
        protected bool NeedsToStartNewFile = true;
        protected virtual int MaxEntriesPerFile { get; } = 100_000;

        // Constructor
        internal FileStreamerBase(ViewModel_FileHandler fileHandler, string separator)
        {
            FileHandler = fileHandler;
            Separator = separator;
            FileHandler.PropertyChanged += OnPropertyChanged;
        }

        public void StartNewFile()
        {
            if (StreamWriter != null)
            {
                try
                {
                    StreamWriter!.Close();
                }
                catch { }
            }

            string fullFilePath = BuildFullFilePath();

            // The file name has minute resolution and append is true, so a restart within the same
            // minute for the same script continues the existing file.
            StreamWriter = new StreamWriter(fullFilePath, append: true);
            EntriesInFile = 0;
            NeedsToStartNewFile = false;
            TimeAtStartOfFile = DateTime.Now;

            // Runs through AppendText while NeedsToStartNewFile is already false and a writer is
            // open, so it does not recurse; even an empty header writes a blank line and counts as
            // entry 1.
            AppendText(BuildNiceHeader());
        }
        protected virtual string BuildNiceHeader()
        {
            return "";
        }
        public void CloseFile()
        {
            if (StreamWriter != null)
            {
                try
                {
                    StreamWriter.Close();
                }
                catch { }
                StreamWriter = null;
            }
        }
        /// <summary>
        /// Finalizer closes a still-open writer as a last resort; CloseFile is the deterministic
        /// way and also clears the writer.
        /// </summary>
        ~FileStreamerBase()
        {
            if (StreamWriter != null)
            {
                try
                {
                    StreamWriter!.Close();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                }
            }
        }
        protected abstract void OnPropertyChanged(object sender, PropertyChangedEventArgs e);

        // Additional methods
        protected virtual string BuildFullFilePath()
        {
            string fileName = TimestampInFileName() + "_" + NameOfCurrentScriptOrNone + FileSuffix;
            return Path.Combine(Folder, fileName);
        }
        public void AppendValues(params object[] args)
        {
            string line = "";

            // Add Timestamp
            line += TimestampInFile_Absolute() + Separator;
            line += TimestampInFile_Relative() + Separator;

            // add the passed objects
            foreach (object a in args)
            {
                // The invariant culture writes numbers such as 1.5 with a dot; every value, the
                // last one included, is followed by the separator.
                line += Convert.ToString(a, CultureInfo.InvariantCulture) + Separator;
            }

            // write the line
            AppendText(line);
        }
        public void AppendText(string text)
        {
            if (string.IsNullOrEmpty(Folder)) { return; }

            if (NeedsToStartNewFile == true)
            {
                StartNewFile();
            }
            else
            {
                if (StreamWriter == null)
                {
                    StartNewFile();
                }
                else if (EntriesInFile > MaxEntriesPerFile)
                {
                    StartNewFile();
                }
            }

            // actually append the new line
            StreamWriter!.WriteLine(text);
            // Flushing each line keeps the file complete on disk even if the process ends without
            // CloseFile.
            StreamWriter.Flush();
            EntriesInFile++;
        }
        protected string TimestampInFile_Absolute()
        {
            return DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
        }
        protected string TimestampInFile_Relative()
        {
            var duration = DateTime.Now - TimeAtStartOfFile;
            // Format is days.hours:minutes:seconds; for example, 1 day, 2 hours, 3 minutes and 4
            // seconds gives "01.02:03:04".
            return duration.ToString(@"dd\.hh\:mm\:ss");
        }
        protected string TimestampInFileName()
        {
            return DateTime.Now.ToString("yyyy-MM-dd_HH-mm");
        }

        protected virtual string Separator { get; }
    }
}
