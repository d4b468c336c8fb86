using System;
using System.Text;

namespace NORTAVIO
{
    /// <summary>
    /// File id values of the supported files on RF-LSR and RF-LTR devices type.
    /// </summary>
    public class FileId
    {
        public const int Invalid = 0;

        public const int ConfigMetaData = 1;

        public const int ConfigMetaDataError = 2;

        public const int ConfigData = 3;

        public const int ConfigDataError = 4;

        public const int ConfigActionOnEpc = 5;

        public const int DiagnosticLogging = 6;

        public const int ProfileList = 255;

        public const int WlanClientCert = 257;

        public const int WlanPrivKey = 258;

        public const int WlanPubKey = 259;

        public const int WlanCaCert = 260;

        public const int TlsSrvPrivKey = 512;

        public const int TlsSrvCertChain = 513;

        public const int TlsCliCaCertChain = 514;

        public const int TlsCertInfo = 515;

        public const int TlsCliPrivKey = 516;

        public const int TlsCliCertChain = 517;

        public const int TlsPsk = 528;

        public const int TlsPsk2 = 529;

        private FileId()
        {
        }

        /// <summary>
        /// Gets a textual representation of the specific file of a reader device. 
        /// The textual representation consists of a file name (without path) and its file extension: xxx.yyy
        /// </summary>
        /// <param name="fileId">file id</param>
        /// <returns>a textual representation of the specific file</returns>
        public static string toString(UInt32 fileId)
        {
            StringBuilder errorText = new StringBuilder(256);
            int ret = NativeMethods.nortavio_FileId_toString(fileId, errorText, (UIntPtr)errorText.Capacity);
            if (ret < ErrorCode.Ok)
                throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_FileId_toString");
            return errorText.ToString();
        }

        /// <summary>
        /// Returns a default local filename for a specific file of any reader type.
        /// </summary>
        /// <param name="fileId">file id</param>
        /// <param name="readerType">reader type </param>
        /// <param name="deviceId">device id</param>
        /// <returns>default local filename</returns>
        public static string defaultLocalFilename(UInt32 fileId, string readerType, int deviceId)
        {
            StringBuilder errorText = new StringBuilder(256);
            int ret = NativeMethods.nortavio_FileId_defaultLocalFilename(fileId, readerType, (UInt32)deviceId, errorText, (UIntPtr)errorText.Capacity);
            if (ret < ErrorCode.Ok)
                throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_FileId_defaultLocalFilename");
            return errorText.ToString();
        }
    }
}
