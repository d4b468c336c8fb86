/*
 * Encrypts and decrypts text with AES under a fixed hex-encoded key and a per-instance IV, and
 * passes ciphertext, IV and digests around as hex strings. The parameterless constructor draws a
 * fresh random IV for writing, while the string constructor takes a stored IV for reading. So
 * ciphertext from one instance decrypts only with an instance built from that instance's
 * IvAsString. Both directions parse hex through HexStringToByteArray and move text through stream
 * writers and readers layered over a CryptoStream.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace LuxconfigFileSupport
{
    internal class AesEncryptionHelper
    {
        private const string keyAsString = "0000000000000000000000000000000000000000000000000000000000000000";

        private readonly byte[] key;
        private readonly byte[] iv;

        /// <summary>
        /// Uppercase hex with the separators removed: IV bytes 0x0A, 0xFF give "0AFF", and a
        /// 16-byte AES IV gives 32 characters.
        /// </summary>
        public string IvAsString => BitConverter.ToString(this.iv).Replace("-", "");

        private Aes aes = Aes.Create();

        public AesEncryptionHelper()
        {
            // GenerateIV fills the IV with random bytes sized to the AES block, 16 bytes.
            this.aes.GenerateIV();
            this.iv = this.aes.IV;

            this.key = HexStringToByteArray(keyAsString);
        }

        public AesEncryptionHelper(string iv)
        {
            this.iv = HexStringToByteArray(iv);

            this.key = HexStringToByteArray(keyAsString);
        }

        public string Encrypt(string inputText)
        {
            byte[] key = HexStringToByteArray(keyAsString);
            var encryptor = this.aes.CreateEncryptor(key, iv);

            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                {
                    using (var sw = new StreamWriter(cs))
                    {
                        sw.Write(inputText);
                        // Closing the writer also closes the CryptoStream, which writes the final
                        // padded block; reading the memory stream before this would miss it.
                        // MemoryStream.ToArray still works on a closed stream.
                        sw.Close();

                        ms.ToArray();

                        return BitConverter.ToString(ms.ToArray()).Replace("-", "");
                    }
                }
            }
        }

        public string Decrypt(string encryptedText)
        {
            byte[] encrypted = HexStringToByteArray(encryptedText);
            var decryptor = aes.CreateDecryptor(key, iv);

            using (var ms = new MemoryStream(encrypted))
            {
                using (var cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                {
                    using (var sr = new StreamReader(cs))
                    {
                        return sr.ReadToEnd();
                    }
                }
            }
        }

        /// <summary>
        /// Lowercase hex of the MD5 digest of the UTF-8 bytes, always 32 characters.
        /// </summary>
        public string Md5Hash(string input)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] inputBytes = Encoding.UTF8.GetBytes(input);
                byte[] hashBytes = md5.ComputeHash(inputBytes);

                return BitConverter.ToString(hashBytes).Replace("-", "").ToLowerInvariant();
            }
        }

        /// <summary>
        /// Reads characters in pairs: "0AFF" becomes {0x0A, 0xFF}. An odd-length string makes
        /// Substring throw on the last lone character, and non-hex characters make Convert.ToByte
        /// throw FormatException.
        /// </summary>
        private byte[] HexStringToByteArray(string hex)
        {
            int chars = hex.Length;
            byte[] bytes = new byte[chars / 2];
            for (int i = 0; i < chars; i += 2)
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            return bytes;
        }
    }
}
