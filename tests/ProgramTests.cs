using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LuxConfigScripts;
using ProductionProgrammer.Models.DaliHandling;
using ProductionProgrammer.Models.ScriptExecution;
using ProductionProgrammer.ViewModels;
using Xunit;

namespace ProductionProgrammer.Tests
{
    /// <summary>
    /// The program's model code, as the Work view runs it. It shares the DALI stand-in's bus file
    /// and the program's singletons, hence the collection.
    /// </summary>
    [Collection("DaliBus")]
    public class ProgramTests : IDisposable
    {
        private readonly string folder = Directory.CreateTempSubdirectory("program").FullName;
        private readonly ViewModel_ScriptOutput output = new ViewModel_ScriptOutput();
        private readonly List<string> screen = new List<string>();

        static ProgramTests()
        {
            // The program keeps its folders under the user's documents and its settings per user.
            string home = Directory.CreateTempSubdirectory("home").FullName;
            Directory.CreateDirectory(Path.Combine(home, ".local", "share"));
            Environment.SetEnvironmentVariable("HOME", home);
        }

        public ProgramTests()
        {
            ViewModel_FileHandler.Instance.LogFolder = folder;
            ViewModel_FileHandler.Instance.OutputFolder = folder;
            output.NewLogEntryForUI += screen.Add;
        }

        public void Dispose()
        {
            DaliHandler.SelectedInterfaceDevice = null;
        }

        [Fact]
        public void P5_LogIsFilteredPerTopicOnScreenAndWrittenToTheLogFile()
        {
            output.LogWhisper("a whisper", LogTopic.DaliGear);
            output.LogShout("a shout", LogTopic.DaliGear);
            output.LogLevelsOnScreen[LogTopic.ScriptExecution] = LogDetail.EveryLittleDetail;
            output.LogWhisper("a detail", LogTopic.ScriptExecution);
            output.LogLevelsInFile[LogTopic.DaliGear] = LogDetail.ImportantStuffOnly;
            output.LogSay("not in the file", LogTopic.DaliGear);

            Assert.Equal(new[] { "a shout\n", "a detail\n", "not in the file\n" }, screen);
            string log = File.ReadAllText(Directory.GetFiles(folder, "*.log").Single());
            Assert.Contains("DaliGear\tWhisper\ta whisper", log);
            Assert.Contains("DaliGear\tShout\ta shout", log);
            Assert.DoesNotContain("not in the file", log);
        }

        [Fact]
        public void P5_DataFileAndOutputFileAreWrittenToTheOutputFolder()
        {
            output.DataFile_NewFile();
            output.DataFile_AddData(42, 1.5, "gear");
            output.DataFile_AddFreeText("free text");
            output.DataFile_CloseFile();
            Assert.True(output.SaveOutputFile("result.txt", "the result"));

            string[] data = File.ReadAllLines(Directory.GetFiles(folder, "*.csv").Single());
            Assert.EndsWith(";42;1.5;gear;", data[1]);
            Assert.Equal("free text", data[2]);
            Assert.Equal("the result", File.ReadAllText(Path.Combine(folder, "result.txt")));
        }

        [Fact]
        public void P6_ScriptsThatCanNotRunSayWhy()
        {
            Assert.False(new ScriptExecutor("public class A { void B() { undefined(); } }", output).CanScriptBeExecuted(out string reason));
            Assert.Contains("does not compile", reason);
            Assert.False(new ScriptExecutor("public class A { }", output).CanScriptBeExecuted(out reason));
            Assert.Contains("ILuxConfig_Dali", reason);
            Assert.False(new ScriptExecutor(DaliScript("return true;"), output).CanScriptBeExecuted(out reason));
            Assert.Contains("DALI Interface Device", reason);

            Assert.False(new ScriptExecutor("public class A { }", output).TryToRunScript(new ScriptInput()));
            Assert.True(output.DidFailExecutionOfLastScript);
        }

        internal static string DaliScript(string runScript) => @"
using LuxConfigScripts;
using De.Rallenia.Dali.DaliBusAccessLibrary;
public class TestScript : ILuxConfig_Dali
{
    IScriptOutput output; IScriptInput input; DaliInterfaceDevice device;
    public bool Init(IScriptOutput o, IScriptInput i, DaliInterfaceDevice d) { output = o; input = i; device = d; return true; }
    public bool RunScript() { " + runScript + @" }
}";
    }
}
