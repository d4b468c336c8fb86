/*
 * Drives the production programmer's model code the way its views do. The tests cover compiling
 * and running DALI, legacy and NFC scripts, logging to screen and file, data and output files, the
 * NFC reader-writer, and the driver check. Each test gets its own temporary folder, which becomes
 * both the log and the output folder of the ViewModel_FileHandler singleton. A
 * ViewModel_ScriptOutput collects every line meant for the screen. A DALI interface comes from a
 * bus file named in DALI_BUS_FILE, and the test selects it through DaliHandler. Dispose clears
 * that selection so the next test starts with none.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using De.Rallenia.Dali.DaliBusAccessLibrary;
using LuxconfigFileSupport;
using LuxConfigScripts;
using ProductionProgrammer.Models.DaliHandling;
using ProductionProgrammer.Models.NfcHandling;
using ProductionProgrammer.Models.ScriptExecution;
using ProductionProgrammer.ViewModels;
using Xunit;

// The stand-ins take their bus and field files from the process's environment, and the program keeps
// singletons: the test classes run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProductionProgrammer.Tests
{
    /// <summary>
    /// The program's model code, as the Work view runs it. It shares the DALI stand-in's bus file
    /// and the program's singletons, hence the collection.
    /// </summary>
    [Collection("DaliBus")]
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// One fresh folder per test instance, so the single-file checks on *.log and *.csv see
        /// only this test's files.
        /// </summary>
        private readonly string folder = Directory.CreateTempSubdirectory("program").FullName;
        private readonly ViewModel_ScriptOutput output = new ViewModel_ScriptOutput();
        private readonly List<string> screen = new List<string>();

        static ProgramTests()
        {
            // The program keeps its folders under the user's documents and its settings per user.
            string home = Directory.CreateTempSubdirectory("home").FullName;
            // Setting HOME in the static constructor happens before any instance touches the
            // program's singletons. Creating .local/share makes per-user data paths under the new
            // HOME resolve to an existing folder.
            Directory.CreateDirectory(Path.Combine(home, ".local", "share"));
            Environment.SetEnvironmentVariable("HOME", home);
        }

        public ProgramTests()
        {
            ViewModel_FileHandler.Instance.LogFolder = folder;
            ViewModel_FileHandler.Instance.OutputFolder = folder;
            // Every line the output sends to the UI is appended here; the tests then check it for
            // messages.
            output.NewLogEntryForUI += screen.Add;
        }

        public void Dispose()
        {
            // Tests such as P6_AThrowingScriptFailsAndAStoppedOneIsAborted expect to start without
            // a selected interface.
            DaliHandler.SelectedInterfaceDevice = null;
        }

        /// <summary>
        /// Sets the variable in the C library's environment. Environment.SetEnvironmentVariable on
        /// Unix changes only .NET's own copy, which getenv does not see.
        /// </summary>
        [DllImport("libc")]
        private static extern int setenv(string name, string value, int overwrite);

        /// <summary>
        /// One DALI-2 USB interface with one gear whose memory bank 1 takes writes, selected as the
        /// operator would.
        /// </summary>
        private DaliInterfaceDevice SelectInterfaceWithOneGear(int address = 0)
        {
            string busFile = Path.Combine(folder, "bus.txt");
            // The bus holds one interface and one gear at the given address, with memory bank 1
            // data for the writes.
            File.WriteAllText(busFile, "server 4.3\ninterface 1024 20 1 on\ngear " + address + "\nbank 1 0a 00 00 00 00 00\n");
            setenv("DALI_BUS_FILE", busFile, 1);
            DaliBusAccess.SearchInterfaceDevices();
            // Single fails the test unless the search found exactly one interface. The chosen
            // device is also returned for later checks.
            return DaliHandler.SelectedInterfaceDevice = DaliBusAccess.DaliInterfaceDevices.Single();
        }

        /// <summary>
        /// Runs the script as the Work view does, and waits until it has completed.
        /// </summary>
        private void RunAsTheWorkViewDoes(string script, ScriptInput input = null)
        {
            using ManualResetEventSlim completed = new ManualResetEventSlim();
            // completed.Set is the completion callback, so the wait below ends when the script
            // finishes. A run taking longer than 60 seconds fails the test.
            AsyncScriptHandler.StartExecutingScript(script, input ?? new ScriptInput(), output, completed.Set);
            Assert.True(completed.Wait(TimeSpan.FromSeconds(60)));
        }

        /// <summary>
        /// The script succeeds only if writing 0x42 to bank 1, cell 3 returns 0x42.
        /// </summary>
        private const string WriteCellScript = @"output.LogSay(""writing cell 3"", LogTopic.DaliGear);
            device.EnableWriteMemory();
            device.WriteCell(1, 2, 0x55);
            return device.WriteCell(1, 3, 0x42) == 0x42;";

        [Fact]
        public void P6_DaliScriptRunsOnTheSelectedInterfaceAndWritesTheCellOfEachNewGear()
        {
            SelectInterfaceWithOneGear();
            RunAsTheWorkViewDoes(DaliScript(WriteCellScript));
            Assert.False(output.DidFailExecutionOfLastScript);

            // A second bus with the gear at address 1 checks that the script runs on the newly
            // selected interface and gear.
            DaliInterfaceDevice device = SelectInterfaceWithOneGear(1);
            RunAsTheWorkViewDoes(DaliScript(WriteCellScript));
            Assert.False(output.DidFailExecutionOfLastScript);
            Assert.Contains("writing cell 3\n", screen);
            // The interface is closed once the script ends, so the test opens it itself before
            // reading the cell back.
            Assert.False(device.IsOpen);
            device.Open();
            Assert.Equal(0x42, DaliBusAccess.ReadMemoryBank(device, 1, 1, 3));
        }

        [Fact]
        public void P6_LuxconfigAndLegacyScriptsRunLikeTheirCs()
        {
            DaliInterfaceDevice device = SelectInterfaceWithOneGear();
            string lux = Path.Combine(folder, "write.luxconfig");
            // Stores the same script in a luxconfig file. Reading it back and taking PlainScript
            // must give a script that runs just like the bare source.
            LuxconfigFileWrapper.CreateFromData(DaliScript(WriteCellScript), "gear", "", "").SaveToFile(lux);
            RunAsTheWorkViewDoes(ScriptFileWrapper.CreateFromFile(lux).PlainScript);
            Assert.False(output.DidFailExecutionOfLastScript);

            // A legacy ILuxConfig class receives the device in RunScript directly instead of
            // through Init.
            RunAsTheWorkViewDoes(@"using LuxConfigScripts; using De.Rallenia.Dali.DaliBusAccessLibrary;
                public class Legacy : ILuxConfig {
                    public bool RunScript(IScriptOutput output, IScriptInput input, DaliInterfaceDevice device) { return device.Off() == 0; } }");
            Assert.False(output.DidFailExecutionOfLastScript);
            Assert.Contains("Running the script Legacy...\n", screen);
        }

        [Fact]
        public void P6_AThrowingScriptFailsAndAStoppedOneIsAborted()
        {
            // No interface is selected at this point, so the run fails with the null-interface
            // message.
            RunAsTheWorkViewDoes(DaliScript("return true;"));
            Assert.True(output.DidFailExecutionOfLastScript);
            Assert.Contains(screen, line => line.Contains("DALI Interface Device is null"));

            SelectInterfaceWithOneGear();
            RunAsTheWorkViewDoes(DaliScript("throw new System.InvalidOperationException(\"gear broken\");"));
            Assert.True(output.DidFailExecutionOfLastScript);
            // An exception counts as a failure but not as an abort.
            Assert.False(output.DidAbortExecutionOfLastScript);
            Assert.Contains(screen, line => line.Contains("gear broken"));

            ScriptInput input = new ScriptInput();
            // Setting ScriptShouldStop and then asking StopIfTheUserWantsToStop makes the run end
            // as both failed and aborted.
            RunAsTheWorkViewDoes(DaliScript("input.ScriptShouldStop = true; input.StopIfTheUserWantsToStop(); return true;"), input);
            Assert.True(output.DidFailExecutionOfLastScript);
            Assert.True(output.DidAbortExecutionOfLastScript);
            Assert.True(output.AbortIsFineRightNow_ScriptBasicallyFinished);
        }

        [Fact]
        public void P5_LogIsFilteredPerTopicOnScreenAndWrittenToTheLogFile()
        {
            output.LogWhisper("a whisper", LogTopic.DaliGear);
            output.LogShout("a shout", LogTopic.DaliGear);
            // With default levels the screen leaves out the DaliGear whisper but shows the shout.
            // Raising ScriptExecution to every detail lets its whisper through.
            output.LogLevelsOnScreen[LogTopic.ScriptExecution] = LogDetail.EveryLittleDetail;
            output.LogWhisper("a detail", LogTopic.ScriptExecution);
            // The file level is lowered only after the whisper was written, so the whisper is in
            // the file while the later Say is not.
            output.LogLevelsInFile[LogTopic.DaliGear] = LogDetail.ImportantStuffOnly;
            output.LogSay("not in the file", LogTopic.DaliGear);

            Assert.Equal(new[] { "a shout\n", "a detail\n", "not in the file\n" }, screen);
            string log = File.ReadAllText(Directory.GetFiles(folder, "*.log").Single());
            // Log file lines hold the topic, the level and the text, separated by tabs.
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

            // Data added after CloseFile still lands in a CSV file in the output folder.
            output.DataFile_AddData(7);
            Assert.Contains(Directory.GetFiles(folder, "*.csv").SelectMany(File.ReadAllLines), line => line.EndsWith(";7;"));

            string newFolder = Directory.CreateTempSubdirectory("output").FullName;
            ViewModel_FileHandler.Instance.OutputFolder = newFolder;
            output.DataFile_AddData(8);
            Assert.EndsWith(";8;", File.ReadAllLines(Directory.GetFiles(newFolder, "*.csv").Single())[1]);
        }

        [Fact]
        public void P6_ScriptsThatCanNotRunSayWhy()
        {
            // Each check reports its own reason: source that does not compile, a class without
            // ILuxConfig_Dali, and no selected DALI interface.
            Assert.False(new ScriptExecutor("public class A { void B() { undefined(); } }", output).CanScriptBeExecuted(out string reason));
            Assert.Contains("does not compile", reason);
            Assert.False(new ScriptExecutor("public class A { }", output).CanScriptBeExecuted(out reason));
            Assert.Contains("ILuxConfig_Dali", reason);
            Assert.False(new ScriptExecutor(DaliScript("return true;"), output).CanScriptBeExecuted(out reason));
            Assert.Contains("DALI Interface Device", reason);

            // TryToRunScript refuses the script and marks the last execution as failed.
            Assert.False(new ScriptExecutor("public class A { }", output).TryToRunScript(new ScriptInput()));
            Assert.True(output.DidFailExecutionOfLastScript);
        }

        private const string NfcField = "reader conn=usb id=0x1001 type=CPR30_XX\n" +
            "tag type=Iso15693_NXP_IcodeSLIX uid=E004011012345678 blocks=28 rssi=1:62 pw.write=11223344\n";

        private const string NfcScript = @"using LuxConfigScripts;
                public class NfcScript : ILuxConfig_Nfc {
                    IScriptOutput output; INfcReaderWriter nfc;
                    public bool Init(IScriptOutput o, IScriptInput i, INfcReaderWriter n) { output = o; nfc = n; return true; }
                    public bool RunScript() {
                        nfc.WaitUntilExactlyOneTagIsAvailable();
                        if (!nfc.WriteBytes(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, 2, 2)) return false;
                        output.LogSay(System.BitConverter.ToString(nfc.Read(2, 2)) + "" on "" + nfc.GetInfo(), LogTopic.ScriptExecution);
                        return true; } }";

        [Fact]
        public void P7_NfcScriptWritesAndReadsTheOneTagThroughTheProgramsReaderWriter()
        {
            NortavioField.Use(NfcField);
            // A DALI interface is selected even for the NFC script. The next test shows that the
            // executor refuses to run without one.
            SelectInterfaceWithOneGear();
            RunAsTheWorkViewDoes(NfcScript);
            Assert.False(output.DidFailExecutionOfLastScript);
            Assert.Contains("01-02-03-04-05-06-07-08 on Iso15693_NXP_IcodeSLIX E004011012345678\n", screen);
        }

        [Fact]
        public void P5_WithoutAnInterfaceTheScriptSaysWhyAndNoPassIsCounted()
        {
            string file = Path.Combine(folder, "Nfc.cs");
            File.WriteAllText(file, NfcScript);
            // Loads the script file as the operator would, so the Work view's commands have a
            // script to run.
            ViewModel_FileHandler.Instance.SetScriptFileCommand.Execute(file);
            Assert.False(new ScriptExecutor(NfcScript, output).CanScriptBeExecuted(out string reason));
            Assert.Contains("DALI Interface Device", reason);

            // As a hotkey runs its command.
            ViewModel_Work work = ViewModel_Work.Instance;
            // The command is run only when CanExecute allows it, as a hotkey does. In either case
            // no run may start and no pass may be counted.
            if (work.RunScriptOnceCommand.CanExecute(null))
                work.RunScriptOnceCommand.Execute(null);
            Assert.False(AsyncScriptHandler.IsBusy);
            Assert.Equal(0u, work.PassesGood + work.PassesFailed);
        }

        [Fact]
        public void P7_ReaderWriterSaysWhyItCanNotAndTheAbortFunctionEndsTheWait()
        {
            // Two tags in the field break the one-tag rule the reader-writer waits for.
            NortavioField.Use(NfcField + "tag type=Iso15693 uid=E007000000000002\n");
            using NfcReaderWriter nfc = new NfcReaderWriter();
            int asked = 0;
            // The abort function is asked on each wait and returns true on its third call. Read
            // then gives up, returns null and describes the two tags.
            Assert.Null(nfc.Read(0, 1, () => ++asked == 3));
            Assert.Equal(3, asked);
            Assert.Contains("2 tags", nfc.LatestProblemDescription);

            NortavioField.Use(NfcField);
            Assert.False(nfc.PresentPassword(new byte[] { 9, 9, 9, 9 }));
            Assert.Contains("password could not be presented", nfc.LatestProblemDescription);
            Assert.True(nfc.PresentPassword(new byte[] { 0x11, 0x22, 0x33, 0x44 }));
            Assert.True(nfc.SetPassword(new byte[] { 5, 6, 7, 8 }));
            // Blocks run from 0 to 27, so block 28 cannot be read.
            Assert.Null(nfc.Read(28, 1));
            Assert.Contains("could not be read", nfc.LatestProblemDescription);
            Assert.Contains("28 blocks of 4 bytes", nfc.GetExtendedInfo());
            // Built from the tag's rssi=1:62 entry.
            Assert.Equal("antenna 1: RSSI 62", nfc.GetSignalStrength());
        }

        [Fact]
        public void P10_DriverCheckWithoutTheDriverFiles()
        {
            // The driver file is not installed here, so the check fails and its diagnosis names
            // the file.
            DriverCheck check = new DriverCheck("feigcprusb.sys", new Version(3, 26, 0, 0));
            Assert.False(check.IsOkay);
            Assert.Contains("'feigcprusb.sys' is not installed", check.Diagnosis);
            Assert.False(new ViewModel_NfcControl().HasCurrentDriver);
        }

        /// <summary>
        /// Wraps a RunScript body in an ILuxConfig_Dali class whose Init stores the output, the
        /// input and the device. The body must therefore return a bool or throw.
        /// </summary>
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
