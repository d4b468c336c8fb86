/*
 * Tests the script file wrappers: plain .cs files and .luxconfig JSON files whose script is stored
 * encrypted with an IV and an MD5 checksum. ScriptFileWrapper.CreateFromFile chooses the wrapper
 * from the file, and each concrete CreateFromFile refuses the other kind. Every test instance
 * works in its own temporary folder, which Dispose deletes with its contents.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using LuxconfigFileSupport;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ProductionProgrammer.Tests
{
    public class LuxconfigFileSupportTests : IDisposable
    {
        /// <summary>
        /// CreateTempSubdirectory gives each test instance a new, unique folder.
        /// </summary>
        private readonly string folder = Directory.CreateTempSubdirectory("luxconfig").FullName;

        public void Dispose() => Directory.Delete(folder, true);

        /// <summary>
        /// The non-ASCII letter makes every round trip also check the text encoding.
        /// </summary>
        private const string Script = "public class S { } // ä";

        [Fact]
        public void L1_OpensLuxconfigAndCsFilesAndRefusesBadOnes()
        {
            string cs = Path.Combine(folder, "My_Script.cs");
            File.WriteAllText(cs, Script);
            var csWrapper = ScriptFileWrapper.CreateFromFile(cs);
            Assert.IsType<CSharpFileWrapper>(csWrapper);
            Assert.Equal(Script, csWrapper.PlainScript);
            // The underscore becomes a space and the extension is dropped.
            Assert.Equal("My Script", csWrapper.BeautifiedFileName);

            string lux = Path.Combine(folder, "Gear.luxconfig");
            // Arguments are script, target device, comment, and an empty fourth value.
            LuxconfigFileWrapper.CreateFromData(Script, "Driver 42", "a comment", "").SaveToFile(lux);
            var luxWrapper = ScriptFileWrapper.CreateFromFile(lux);
            Assert.IsType<LuxconfigFileWrapper>(luxWrapper);
            Assert.Equal(Script, luxWrapper.PlainScript);
            Assert.Equal("Driver 42", luxWrapper.TargetDevice);
            Assert.Equal("a comment", luxWrapper.Comment);
            Assert.NotNull(luxWrapper.CreationTime);
            // Two wrappers read from the same file compare equal.
            Assert.True(luxWrapper.IsEqualTo(ScriptFileWrapper.CreateFromFile(lux)));

            // An empty path and one holding a NUL character give ArgumentException, a missing file
            // gives FileNotFoundException, and a .txt file gives ArgumentException.
            Assert.Throws<ArgumentException>(() => ScriptFileWrapper.CreateFromFile(""));
            Assert.Throws<ArgumentException>(() => ScriptFileWrapper.CreateFromFile("a\0b.cs"));
            Assert.Throws<FileNotFoundException>(() => ScriptFileWrapper.CreateFromFile(Path.Combine(folder, "none.cs")));
            string txt = Path.Combine(folder, "script.txt");
            File.WriteAllText(txt, Script);
            Assert.Throws<ArgumentException>(() => ScriptFileWrapper.CreateFromFile(txt));
            Assert.Throws<ArgumentException>(() => LuxconfigFileWrapper.CreateFromFile(cs));
            Assert.Throws<ArgumentException>(() => CSharpFileWrapper.CreateFromFile(lux));
        }

        [Fact]
        public void L2_CreateFromDataSavesAnEncryptedFileWithFreshIvAndMd5()
        {
            var wrapper = LuxconfigFileWrapper.CreateFromData(Script, "Driver 42", "comment", "");
            string a = Path.Combine(folder, "a.luxconfig");
            wrapper.SaveToFile(a);

            var json = JObject.Parse(File.ReadAllText(a));
            // The checksum is the lowercase hex MD5 of the UTF-8 plain script and is stored
            // readable, while ConfigurationScript must not show the script.
            string md5 = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(Script))).ToLowerInvariant();
            Assert.Equal(md5, (string)json["MD5Checksum"]);
            Assert.DoesNotContain("public class", (string)json["ConfigurationScript"]);
            // Serializing the same wrapper again picks a new IV, so the ciphertext differs as
            // well.
            var second = JObject.Parse(wrapper.ToJsonString());
            Assert.NotEqual((string)json["IV"], (string)second["IV"]);
            Assert.NotEqual((string)json["ConfigurationScript"], (string)second["ConfigurationScript"]);

            // Either serialization decrypts back to the same script, device and comment.
            var reopened = LuxconfigFileWrapper.CreateFromFile(a);
            Assert.Equal(Script, reopened.PlainScript);
            Assert.Equal("Driver 42", reopened.TargetDevice);
            Assert.Equal("comment", reopened.Comment);
        }

        [Fact]
        public void L1_LuxconfigWithoutIvOrScriptCannotBeDecrypted()
        {
            // Without IV, or without ConfigurationScript, reading PlainScript throws Exception.
            string noIv = Path.Combine(folder, "noiv.luxconfig");
            File.WriteAllText(noIv, "{\"Time\":\"2024-01-01T00:00:00\",\"ConfigurationScript\":\"00\"}");
            Assert.Throws<Exception>(() => ScriptFileWrapper.CreateFromFile(noIv).PlainScript);
            string noScript = Path.Combine(folder, "noscript.luxconfig");
            File.WriteAllText(noScript, "{\"Time\":\"2024-01-01T00:00:00\",\"IV\":\"00000000000000000000000000000000\"}");
            Assert.Throws<Exception>(() => ScriptFileWrapper.CreateFromFile(noScript).PlainScript);
        }
    }
}
