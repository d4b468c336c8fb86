using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace ProductionProgrammer.Tests
{
    /// <summary>DaliBusServerVerification in its example examples/BusServerCheck, built for net48 and run under Mono and Xvfb.</summary>
    public class DaliBusServerVerificationTests
    {
        [Fact]
        public void V1_ServerIsStartedThenStartedAgainAfterItWasEnded()
        {
            // tests/bin/CONFIGURATION/net10.0-windows/ beside examples/BusServerCheck/bin/CONFIGURATION/net48/
            string configuration = new DirectoryInfo(AppContext.BaseDirectory).Parent.Name;
            string example = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../examples/BusServerCheck/bin", configuration, "net48/BusServerCheck.exe"));
            using Process run = Process.Start(new ProcessStartInfo("xvfb-run", $"-a mono \"{example}\"") { RedirectStandardOutput = true });
            // A server left running holds the output open: the test fails rather than waits.
            Task<string> read = run.StandardOutput.ReadToEndAsync();
            Assert.True(read.Wait(TimeSpan.FromMinutes(1)));
            string output = read.Result;
            int Id(string label) => int.Parse(output.Split('\n').Single(line => line.StartsWith(label)).Substring(label.Length));

            Assert.Contains("Aborted:          False", output);
            Assert.NotEqual(Id("Server:"), Id("Server after end:"));
            Assert.Contains("Servers left:     0", output);
        }
    }
}
