/*
 * Reads and writes .luxconfig files, which are JSON documents holding device metadata, a base64
 * picture, an AES-encrypted script in hex, its IV, an MD5 checksum of the plain script and a
 * timestamp. Loading keeps the ciphertext and IV and decrypts only on the first PlainScript read.
 * CreateFromData instead starts from plain text. Saving goes through ToJsonString, which encrypts
 * with a newly generated IV on every call, so two saves of the same script give different
 * ciphertext but the same checksum.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Security.Cryptography;


namespace LuxconfigFileSupport
{
    public class LuxconfigFileWrapper : ScriptFileWrapper
    {
        /// <summary>
        /// Mirrors the JSON keys that ToJsonString writes; a key missing from the file deserializes
        /// to null.
        /// </summary>
        private class MyWellDefinedDataClass
        {
            public string TargetDevice { get; set; }
            public string Comment { get; set; }

            public string IV { get; set; }
            public string ConfigurationScript { get; set; }
            public string Time { get; set; }
            public string MD5Checksum { get; set; }
            public string DevicePicture_base64 { get; set; }
        }

        /// <summary>
        /// Cache for the decrypted or supplied script; null means it has not been decrypted yet.
        /// </summary>
        private string _plainScript;
        /// <summary>
        /// Together with IV, set only when loading from a file; both stay null for instances built
        /// by CreateFromData.
        /// </summary>
        private string _encryptedScript;
        private string IV;
        private string MD5Checksum;

        public static new LuxconfigFileWrapper CreateFromFile(string path)
        {
            if (string.IsNullOrEmpty(path) || path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                throw new ArgumentException("The path is invalid.", nameof(path));
            }

            if (!File.Exists(path))
            {
                throw new FileNotFoundException($"No file was found for the path '{path}'");
            }

            if (Path.GetExtension(path) != ".luxconfig")
            {
                throw new ArgumentException($"Invalid file type. Expected a .luxconfig file.");
            }

            var fileContent = File.ReadAllText(path);
            // Malformed JSON throws from Newtonsoft, while content that deserializes to nothing
            // yields null and is caught below.
            var dataSet = JsonConvert.DeserializeObject<MyWellDefinedDataClass>(fileContent);

            if (dataSet == null)
            {
                throw new Exception("File was of wrong type or currupted in some way.");
            }

            // DateTime.Parse throws if Time is missing or unparseable; the round-trip "o" form
            // written by ToJsonString parses back.
            return new LuxconfigFileWrapper
            {
                TargetDevice = dataSet.TargetDevice,
                Comment = dataSet.Comment,
                DevicePicture_base64 = dataSet.DevicePicture_base64,

                IV = dataSet.IV,
                _encryptedScript = dataSet.ConfigurationScript,
                CreationTime = DateTime.Parse(dataSet.Time),
                MD5Checksum = dataSet.MD5Checksum,

                FullPath = path,
            };
        }

        /// <summary>
        /// No IV or ciphertext is set, so the script must be non-null here. Otherwise the first
        /// PlainScript read tries to decrypt and throws for the missing IV. FullPath is "", so the
        /// file-name helpers return "" until the file is reloaded, and CreationTime stays null.
        /// </summary>
        public static LuxconfigFileWrapper CreateFromData(string cSharpScript, string targetDevice, string comment, string gearPicture_base64)
        {
            return new LuxconfigFileWrapper()
            {
                PlainScript = cSharpScript,
                TargetDevice = targetDevice,
                Comment = comment,
                DevicePicture_base64 = gearPicture_base64,

                FullPath = "",
            };


        }

        /// <summary>
        /// Decrypts lazily, once, on first read. This lets a file be listed by its metadata without
        /// running AES.
        /// </summary>
        public override string PlainScript
        {
            get
            {
                if (this._plainScript == null)
                {
                    _plainScript = this.DecryptScript(this._encryptedScript);
                }
                return _plainScript;
            }
            protected set
            {
                this._plainScript = value;
            }
        }

        public override string TargetDevice { get; protected set; }
        public override string Comment { get; protected set; }
        public override string DevicePicture_base64 { get; protected set; }
        public override DateTime? CreationTime { get; protected set; }

        public override string FullPath { get; protected set; }

        /// <summary>
        /// Private, so instances come only from the two factories, which each fill the state their
        /// PlainScript path needs.
        /// </summary>
        private LuxconfigFileWrapper()
        { }


        /// <summary>
        /// Reads PlainScript, so a loaded file is decrypted first and then re-encrypted under a
        /// fresh IV. The anonymous object's property names match MyWellDefinedDataClass, which
        /// keeps saved files readable by CreateFromFile. Time is the current local time in
        /// round-trip form with its offset.
        /// </summary>
        public string ToJsonString()
        {
            var encryptionHelper = new AesEncryptionHelper();

            var iv = encryptionHelper.IvAsString;
            var script = encryptionHelper.Encrypt(this.PlainScript);
            var md5Checksum = encryptionHelper.Md5Hash(this.PlainScript);

            var dataObject = new
            {
                Time = DateTime.Now.ToString("o"),
                this.TargetDevice,
                this.Comment,

                IV = iv,
                MD5Checksum = md5Checksum,
                ConfigurationScript = script,
                DevicePicture_base64 = this.DevicePicture_base64,
            };

            return JsonConvert.SerializeObject(dataObject, Formatting.Indented);
        }

        /// <summary>
        /// Overwrites any existing file and leaves FullPath unchanged.
        /// </summary>
        public void SaveToFile(string targetFilePath)
        {
            File.WriteAllText(targetFilePath, this.ToJsonString());
        }

        /// <summary>
        /// Both checks trip for wrappers made by CreateFromData whose plain script was null.
        /// </summary>
        private string DecryptScript(string encryptedScript)
        {
            if (this.IV == null)
            {
                throw new Exception("Tried to decrypt Script without IV.");
            }

            if (encryptedScript == null)
            {
                throw new Exception("Tried to decrypt script that does not exist.");
            }

            var aesEncryption = new AesEncryptionHelper(this.IV);
            return aesEncryption.Decrypt(encryptedScript);
        }
    }
}
