/*
 * Static entry point for file access. It lazily creates one log streamer and one data streamer
 * bound to the file-handler view model, forwards log calls to the log streamer, checks candidate
 * script files, and writes whole strings to disk. Read and write failures are printed to the
 * console and returned as an empty string or false instead of being thrown.
 */
using System;
using System.IO;
using System.Linq;
using LuxConfigScripts;
using ProductionProgrammer.ViewModels;

namespace ProductionProgrammer.Models.FileHandling
{
    public class FileHandler
    {
        internal static LogFileStreamer LogFileStreamer
        {
            get
            {
                // Created on first access, which subscribes it to the view model's property
                // changes; IsLogFileStreamerInitialized checks for it without creating it.
                if (_logFileStreamer == null)
                {
                    _logFileStreamer = new(ViewModel_FileHandler.Instance);
                }
                return _logFileStreamer;
            }
        }

        private static LogFileStreamer? _logFileStreamer;


        internal static bool IsLogFileStreamerInitialized => _logFileStreamer != null;


        internal static DataFileStreamer DataFileStreamer
        {
            get
            {
                if (_dataFileStreamer == null)
                {
                    _dataFileStreamer = new DataFileStreamer(ViewModel_FileHandler.Instance);
                }
                return _dataFileStreamer;
            }
        }

        private static DataFileStreamer? _dataFileStreamer;


        /// <summary>
        /// Protected, so the class is used through its static members or derived types only.
        /// </summary>
        protected FileHandler() { }

        protected static bool SeemsToBeValidScriptFile(string filePath)
        {
            if (!File.Exists(filePath)) return false;

            // The extension must match exactly, so ".cs" and ".luxconfig" pass but ".CS" does not.
            if (!ScriptFileTypes.Contains(Path.GetExtension(filePath))) return false;

            string text = GetStringFromFile(filePath);
            // An empty string also stands for a missing or unreadable file, since
            // GetStringFromFile returns "" in both cases.
            if(text == "") return false;

            return true;
        }

        private static string GetStringFromFile(string fullPath)
        {
            if (!File.Exists(fullPath))
            {
                Console.WriteLine("Failed to load " + fullPath + ". The file does not exist!\n");
                return "";
            }

            // else	
            try
            {
                using StreamReader sr = new StreamReader(fullPath);
                return sr.ReadToEnd();
            }
            catch (IOException e)
            {
                Console.WriteLine("The file could not be read.");
                Console.WriteLine(e.Message);
                return "";
            }
        }

        public static void StreamToLog(string message, LogTopic topic, string importance)
        {
            LogFileStreamer.LogLine(message, topic, importance);
        }
        public static void NowIsAGoodTimeToBeginANewLogFile()
        {
            LogFileStreamer.NowIsAGoodTimeToBeginANewFile();
        }

        public static bool SaveOutputFile(string fileName, string content)
        {
            // If _dataFolder is null, CreateDirectory throws, which is caught below and yields
            // false.
            return SaveStringToFile(fileName, _dataFolder!, content);
        }

        public static bool SaveStringToFile(string fileName, string folder, string content)
        {
            try
            {
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                // Overwrites any existing file with the same name.
                File.WriteAllText(Path.Combine(folder, fileName), content);

                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("An error occurred: " + e.Message);
                return false;
            }
        }

        private static readonly string[] ScriptFileTypes = new string[]
        {
           ".cs",
           ".luxconfig",
        };

        protected static string? _scriptFolder  = null;
        protected static string? _logFolder     = null;
        protected static string? _dataFolder    = null;
    }
}
