/*
 * Base for script files shown in a WPF interface. A static factory picks the concrete wrapper from
 * the file extension, and abstract properties expose the path, script text and metadata. Name
 * helpers and a picture property are built on top of those properties. ScriptPicture decodes the
 * base64 device picture on first access and caches it per instance, otherwise falling back to an
 * embedded PNG that is loaded once and shared.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Media.Imaging;

namespace LuxconfigFileSupport
{
    public abstract class ScriptFileWrapper
    {
        /// <summary>
        /// Dispatch is by exact, case-sensitive extension. Any other extension throws
        /// ArgumentException, whose message mentions only .luxconfig even though .cs is also
        /// accepted.
        /// </summary>
        public static ScriptFileWrapper CreateFromFile(string path)
        {
            if(string.IsNullOrEmpty(path) || path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                throw new ArgumentException("The path is invalid.", nameof(path));
            }

            if (!File.Exists(path))
            {
                throw new FileNotFoundException($"No file was found for the path '{path}'");
            }

            if (Path.GetExtension(path) == ".luxconfig")
            {
                return LuxconfigFileWrapper.CreateFromFile(path);
            } 
            else if (Path.GetExtension(path) == ".cs")
            {
                return CSharpFileWrapper.CreateFromFile(path);
            }
            else
            {
                throw new ArgumentException($"Invalid file type. Expected a .luxconfig file.");
            }
        }

        /// <summary>
        /// For "scripts/My_Cool_Script.luxconfig" this gives "My_Cool_Script", and
        /// BeautifiedFileName gives "My Cool Script". An empty FullPath gives "" for both.
        /// </summary>
        public string FileNameBare => Path.GetFileNameWithoutExtension(FullPath);
        public string BeautifiedFileName => Path.GetFileNameWithoutExtension(FullPath).Replace("_", " ");

        public abstract string FullPath { get; protected set; }
        public abstract string PlainScript { get; protected set; }
        public abstract string TargetDevice { get; protected set; }
        public abstract string Comment { get; protected set; }
        public abstract DateTime? CreationTime { get; protected set; }
        public abstract string DevicePicture_base64 { get; protected set; }

        /// <summary>
        /// Metadata is ignored; only path and script text count. Reading PlainScript triggers
        /// decryption on loaded .luxconfig wrappers, and a null argument throws
        /// NullReferenceException.
        /// </summary>
        public bool IsEqualTo(ScriptFileWrapper otherWrapper)
        {
            if (this.FullPath != otherWrapper.FullPath)
            {
                return false;
            }

            if (this.PlainScript != otherWrapper.PlainScript)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Per-instance cache; once set, later changes to DevicePicture_base64 do not refresh the
        /// picture.
        /// </summary>
        protected System.Windows.Media.ImageSource _selectedScriptPicture = null;
        public System.Windows.Media.ImageSource ScriptPicture
        {
            get
            {
                if (this._selectedScriptPicture == null)
                {
                    string base64 = this.DevicePicture_base64;
                    if (base64 == null || base64 == "")
                    {
                        this._selectedScriptPicture = BranelorBitmap;
                    }
                    else
                    {
                        // convert base64 into image
                        this._selectedScriptPicture = Base64ToImageSource(base64);
                    }
                }

                return this._selectedScriptPicture;
            }
        }

        private static BitmapImage _branelorBitmap = null;
        /// <summary>
        /// Static and lazy, so the embedded image is read from the assembly at most once and shared
        /// by every wrapper without a picture. The resource name is the default namespace followed
        /// by the file name, and a mismatch throws FileNotFoundException on first use.
        /// </summary>
        private static BitmapImage BranelorBitmap
        {
            get
            {
                if (_branelorBitmap == null)
                {
                    var assembly = Assembly.GetAssembly(typeof(ScriptFileWrapper));
                    string resourceName = "LuxconfigFileSupport.Branelor-Document_wide.png";


                    using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                    {
                        if (stream == null)
                        {
                            throw new FileNotFoundException($"Embedded resource not found: {resourceName}");
                        }

                        BitmapImage bitmapImage = new BitmapImage();

                        bitmapImage.BeginInit();
                        bitmapImage.StreamSource = stream;
                        // OnLoad reads the whole stream during EndInit, so the bitmap stays usable
                        // after the using block disposes the stream.
                        bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                        bitmapImage.EndInit();
                        _branelorBitmap = bitmapImage;
                    }

                }
                return _branelorBitmap;
            }
        }


        /// <summary>
        /// Invalid base64 makes Convert.FromBase64String throw FormatException, and undecodable
        /// image bytes make EndInit throw. Either way the exception surfaces from the ScriptPicture
        /// getter.
        /// </summary>
        private System.Windows.Media.ImageSource Base64ToImageSource(string base64String)
        {
            byte[] imageBytes = Convert.FromBase64String(base64String);
            using (MemoryStream ms = new MemoryStream(imageBytes))
            {
                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = ms;
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.EndInit();
                // Freezing makes the bitmap immutable, so it can be shared across threads and
                // bound without change tracking.
                bitmapImage.Freeze();
                return bitmapImage;
            }
        }

    }
}
