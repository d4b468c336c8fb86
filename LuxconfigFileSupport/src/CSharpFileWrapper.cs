/*
 * Wraps a plain .cs script read from disk so it can be used wherever a ScriptFileWrapper is
 * expected. The factory checks the path, the file's existence and the .cs extension in that order,
 * then keeps the path and raw text. It reports empty strings or null for the metadata that only
 * .luxconfig files carry.
 */
using System;
using System.IO;

namespace LuxconfigFileSupport
{
    public class CSharpFileWrapper : ScriptFileWrapper
    { 
        /// <summary>
        /// Hides the base factory, so calls through ScriptFileWrapper.CreateFromFile still dispatch
        /// by extension. The extension check is case-sensitive, so "Script.CS" is rejected.
        /// </summary>
        public static new CSharpFileWrapper CreateFromFile(string path)
        {
            if (string.IsNullOrEmpty(path) || path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                throw new ArgumentException("The path is invalid.", nameof(path));
            }

            if (!File.Exists(path))
            {
                throw new FileNotFoundException($"No file was found for the path '{path}'");
            }

            if (Path.GetExtension(path) != ".cs")
            {
                throw new ArgumentException($"Invalid file type. Expected a .cs file.");
            }

            var fileContent = File.ReadAllText(path);

            return new CSharpFileWrapper
            {
                FullPath = path,
                PlainScript = fileContent,
            };
        }

        public override string FullPath { get; protected set; }
        public override string PlainScript { get; protected set; }
        /// <summary>
        /// These setters discard whatever is assigned, so the metadata stays empty.
        /// </summary>
        public override string TargetDevice { get => ""; protected set { } }
        public override string Comment { get => ""; protected set { } }
        public override DateTime? CreationTime { get => null; protected set { } }
        public override string DevicePicture_base64 { get => ""; protected set { } }
    }
}
