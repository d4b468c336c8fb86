/*
 * Compiles script text at run time with Roslyn, against the assemblies already loaded, and keeps
 * the result per exact text in a static cache shared by all instances. CanScriptBeExecuted and
 * TryToRunScript both go through Compile, so a script is compiled at most once. TryToRunScript
 * first sets the output's status flags, then creates the script class. It hands an NFC script a
 * new NfcReaderWriter; any other script gets the selected DALI interface device, opened and
 * powered as the input asks. Whatever happens, the finally block marks the run finished and closes
 * the device or reader.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using De.Rallenia.Dali.DaliBusAccessLibrary;
using LuxConfigScripts;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using ProductionProgrammer.Models.DaliHandling;
using ProductionProgrammer.Models.NfcHandling;

namespace ProductionProgrammer.Models.ScriptExecution
{
    /// <summary>
    /// desc:   Compiles a C# script at run time and runs its class that implements ILuxConfig_Dali,
    ///         ILuxConfig_Nfc or the legacy ILuxConfig, on the selected DALI interface device or
    ///         the NFC reader.
    /// </summary>
    public class ScriptExecutor
    {
        /// <summary>
        /// desc:   Compiled scripts by their text: the Work button asks CanScriptBeExecuted often.
        /// </summary>
        private static readonly Dictionary<string, (Type scriptClass, string problem)> CompiledScripts = new();

        private readonly string _plainScript;
        private readonly IScriptOutput _output;

        public ScriptExecutor(string plainScript, IScriptOutput output)
        {
            _plainScript = plainScript;
            _output = output;
        }

        /// <summary>
        /// A selected DALI interface device is required for every script, NFC scripts included,
        /// since this check runs before the script's type is known.
        /// </summary>
        public bool CanScriptBeExecuted(out string? reason)
        {
            Type scriptClass = Compile(out reason);
            if (scriptClass == null)
            {
                return false;
            }
            if (DaliHandler.SelectedInterfaceDevice == null)
            {
                reason = "You have to select a DALI Interface Device before you can start working.";
                return false;
            }
            reason = null;
            return true;
        }

        public bool TryToRunScript(IScriptInput scriptInput)
        {
            // The flags start out as failed and not yet really started. An early return or an
            // exception therefore leaves DidFailExecutionOfLastScript true.
            _output.DidFailExecutionOfLastScript = true;
            _output.DidAbortExecutionOfLastScript = false;
            _output.AbortIsFineRightNow_ScriptNotReallyStartedYet = true;
            _output.AbortIsFineRightNow_ScriptBasicallyFinished = false;

            if (!CanScriptBeExecuted(out string? reason))
            {
                _output.LogShout("The script can not be executed: " + reason, LogTopic.ScriptExecution);
                return false;
            }

            bool success = false;
            DaliInterfaceDevice device = null;
            NfcReaderWriter nfcReaderWriter = null;
            try
            {
                // Compile finds the cached class here without compiling again. A class without a
                // public parameterless constructor throws, and the general catch below reports it.
                object script = Activator.CreateInstance(Compile(out _));
                _output.LogSay("Running the script " + script.GetType().Name + "...", LogTopic.ScriptExecution);
                if (script is ILuxConfig_Nfc nfcScript)
                {
                    nfcReaderWriter = new NfcReaderWriter();
                    _output.AbortIsFineRightNow_ScriptNotReallyStartedYet = false;
                    // && makes RunScript run only when Init returned true.
                    success = nfcScript.Init(_output, scriptInput, nfcReaderWriter) && nfcScript.RunScript();
                }
                else
                {
                    // The NFC check comes first, so a class that implements both ILuxConfig_Nfc
                    // and ILuxConfig_Dali runs as an NFC script.
                    device = DaliHandler.SelectedInterfaceDevice;
                    device.Open();
                    // Each run is a new gear on the line: the DTRs tracked for the last one do not hold for it.
                    SimpleDtrTracker.Reset();
                    if (scriptInput.UseIntegratedPowerSupply)
                        device.IntegratedPower.PowerSupplyOn();
                    else
                        device.IntegratedPower.PowerSupplyOff();
                    _output.AbortIsFineRightNow_ScriptNotReallyStartedYet = false;

                    if (script is ILuxConfig_Dali daliScript)
                        success = daliScript.Init(_output, scriptInput, device) && daliScript.RunScript();
                    else
                        success = ((ILuxConfig)script).RunScript(_output, scriptInput, device);
                }
            }
            catch (OperationCanceledException)
            {
                // success stays false here, so a stopped script also counts as failed.
                _output.DidAbortExecutionOfLastScript = true;
                _output.LogSay("The script was stopped.", LogTopic.ScriptExecution);
            }
            catch (Exception e)
            {
                // Shows one level of inner exception, for example the constructor's exception that
                // Activator wraps in a TargetInvocationException.
                _output.LogShout("The script threw an exception: " + (e.InnerException ?? e).Message, LogTopic.ScriptExecution);
            }
            finally
            {
                _output.AbortIsFineRightNow_ScriptBasicallyFinished = true;
                // device is assigned before Open, so Close also runs when Open itself threw.
                device?.Close();
                nfcReaderWriter?.Dispose();
            }

            _output.DidFailExecutionOfLastScript = !success;
            _output.LogSay(success ? "The script finished successfully." : "The script did not succeed.", LogTopic.ScriptExecution);
            return success;
        }

        /// <summary>
        /// desc:   The script's class, or null with the reason why there is none.
        /// </summary>
        private Type Compile(out string? problem)
        {
            // The dictionary is static and shared by all executors, so lookup and insert happen
            // under one lock.
            lock (CompiledScripts)
            {
                // Failed compilations are cached as well, so a broken script is not compiled again
                // until its text changes. Entries are never removed, and each compiled assembly
                // stays loaded.
                if (!CompiledScripts.TryGetValue(_plainScript, out var compiled))
                {
                    compiled = CompileAnew(_plainScript);
                    CompiledScripts[_plainScript] = compiled;
                }
                problem = compiled.problem;
                return compiled.scriptClass;
            }
        }

        private static (Type, string) CompileAnew(string plainScript)
        {
            // Dynamic assemblies and those without a file location, such as earlier in-memory
            // scripts, are left out because CreateFromFile needs a file. Distinct drops the
            // appended assemblies when they are already loaded.
            var references = AppDomain.CurrentDomain.GetAssemblies()
                .Append(typeof(ILuxConfig_Dali).Assembly)
                .Append(typeof(DaliInterfaceDevice).Assembly)
                .Where(a => !a.IsDynamic && a.Location != "")
                .Select(a => a.Location)
                .Distinct()
                .Select(location => MetadataReference.CreateFromFile(location));

            // A GUID in the name gives each compilation a distinct assembly name.
            var compilation = CSharpCompilation.Create(
                "LuxConfigScript_" + Guid.NewGuid().ToString("N"),
                new[] { CSharpSyntaxTree.ParseText(plainScript) },
                references,
                new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary));

            using MemoryStream assemblyStream = new MemoryStream();
            var result = compilation.Emit(assemblyStream);
            if (!result.Success)
            {
                // Only errors are reported; warnings do not stop a script.
                var errors = result.Diagnostics.Where(d => d.Severity == DiagnosticSeverity.Error).Select(d => d.ToString());
                return (null, "The script does not compile:\n" + string.Join("\n", errors));
            }

            // Interfaces count as abstract, so only concrete classes match. If several match, the
            // first in GetTypes order is used.
            Type scriptClass = Assembly.Load(assemblyStream.ToArray()).GetTypes().FirstOrDefault(t => !t.IsAbstract &&
                (typeof(ILuxConfig_Dali).IsAssignableFrom(t) || typeof(ILuxConfig_Nfc).IsAssignableFrom(t) || typeof(ILuxConfig).IsAssignableFrom(t)));
            if (scriptClass == null)
            {
                return (null, "The script has no class that implements ILuxConfig_Dali, ILuxConfig_Nfc or ILuxConfig.");
            }
            return (scriptClass, null);
        }
    }
}
