using System;
using System.Text;

namespace NORTAVIO
{
    /// <summary>
    /// Error code constants for NORTAVIO library functions.
    /// All NORTAVIO functions return an integer error code.
    /// There are two distinct types of error codes:
    /// - positive numbers are considered to be <i> Reader Status </ i> codes.
    /// - negative numbers are considered to be <i> Error </ i> codes.
    /// Communications errors, internal errors, and so on result in negative <i> Error </ i> codes.
    /// All zero and positives errors result from the communications protocol between RF device and host.
    /// Thus, an operation was executed, but an error was discovered. These codes are called <i> Reader Status </ i> codes.
    /// There are three categories of <i> Reader Status </ i> codes.
    /// <ul>
    /// <li> Code.Ok( = 0): Operation was successful
    /// <li> code between 1 and 99: Error indicates a warning (e.g. no tag found on execution of a transponder command)
    /// <li> code greater than 99: Error occured during execution
    /// </ul>
    /// </summary>
    public class ErrorCode
    {
        /// <summary>
        /// Operation was successfull
        /// </summary>
        public const int Ok = 0;

        /// <summary>
        /// first valid ErrorCode.Code value
        /// </summary>
        public const int CodeBase = -100;

        /// <summary>
        /// last valid ErrorCode.Code value
        /// </summary>
        public const int CodeLast = -299;

        /// <summary>
        /// the device type is unknown
        /// </summary>
        public const int UnknownReaderType = -101;

        /// <summary>
        /// payload length error
        /// </summary>
        public const int PayloadLength = -102;

        /// <summary>
        /// payload builder problem
        /// </summary>
        public const int PayloadBuilder = -103;

        /// <summary>
        /// payload parser problem
        /// </summary>
        public const int PayloadParser = -104;

        /// <summary>
        /// invalid address mode
        /// </summary>
        public const int UnsupportedAddressMode = -105;

        /// <summary>
        /// reader is busy: try again
        /// </summary>
        public const int ConnectReaderBusy = -106;

        /// <summary>
        /// wrong config size type
        /// </summary>
        public const int ConfigSizeMismatch = -110;

        /// <summary>
        /// device configuration reading failed
        /// </summary>
        public const int ConfigRead = -111;

        /// <summary>
        /// device configuration writing failed
        /// </summary>
        public const int ConfigWrite = -112;

        /// <summary>
        /// no such device configuration parameter
        /// </summary>
        public const int ConfigParameter = -113;

        /// <summary>
        /// device configuration is not available
        /// </summary>
        public const int ConfigMemNotAvailable = -114;

        /// <summary>
        /// device command wrong parameter
        /// </summary>
        public const int CommandParameter = -120;

        /// <summary>
        /// device command has been send to wrong reader type
        /// </summary>
        public const int CommandParameterWrongReader = -121;

        /// <summary>
        /// command not supported for this device type
        /// </summary>
        public const int FunctionNotSupported = -122;

        /// <summary>
        /// memory allocation error
        /// </summary>
        public const int OutOfMemory = -123;

        /// <summary>
        /// The device has no more rows for reading
        /// </summary>
        public const int NoData = -124;

        /// <summary>
        /// processing of request response failed
        /// </summary>
        public const int ResponseProcessing = -125;

        /// <summary>
        /// transponder command failed
        /// </summary>
        public const int TagCommandFailed = -126;

        /// <summary>
        /// device file reading failed
        /// </summary>
        public const int FileRead = -130;

        /// <summary>
        /// device file writing failed
        /// </summary>
        public const int FileWrite = -131;

        /// <summary>
        /// device file deleting failed
        /// </summary>
        public const int FileDelete = -132;

        /// <summary>
        /// file id is not supported by device type
        /// </summary>
        public const int FileId = -133;

        /// <summary>
        /// Error code base for managed wrapper issues
        /// Deprecated: Managed wrapper does not return specific error codes
        /// Will be removed in 7.0
        /// </summary>
        public const int WrpCodeBase = -180;

        /// <summary>
        /// buffer size is too small
        /// Deprecated: Managed wrapper does not return specific error codes
        /// Will be removed in 7.0
        /// </summary>
        public const int WrpInsufficientBufferLength = -181;

        /// <summary>
        /// invalid handle for this operation
        /// Deprecated: Managed wrapper does not return specific error codes
        /// Will be removed in 7.0
        /// </summary>
        public const int WrpInvalidReaderHandle = -182;

        /// <summary>
        /// construction of internal tag handler failed
        /// Deprecated: Managed wrapper does not return specific error codes
        /// Will be removed in 7.0
        /// </summary>
        public const int WrpCannotCreateTagHandler = -183;

        /// <summary>
        /// data is corrupt
        /// Deprecated: Managed wrapper does not return specific error codes
        /// Will be removed in 7.0
        /// </summary>
        public const int WrpCorruptedData = -184;

        /// <summary>
        /// invalid hex representation
        /// Deprecated: Managed wrapper does not return specific error codes
        /// Will be removed in 7.0
        /// </summary>
        public const int WrpInvalidHexStr = -185;

        /// <summary>
        /// invalid pointer
        /// Deprecated: Managed wrapper does not return specific error codes
        /// Will be removed in 7.0
        /// </summary>
        public const int WrpInvalidPointer = -186;

        /// <summary>
        /// index is out of range
        /// Deprecated: Managed wrapper does not return specific error codes
        /// Will be removed in 7.0
        /// </summary>
        public const int WrpIndexOutOfRange = -187;

        /// <summary>
        /// got NULL reference from Java object
        /// Deprecated: Managed wrapper does not return specific error codes
        /// Will be removed in 7.0
        /// </summary>
        public const int WrpJavaNullParameter = -188;

        /// <summary>
        /// got exception from Java
        /// Deprecated: Managed wrapper does not return specific error codes
        /// Will be removed in 7.0
        /// </summary>
        public const int WrpJavaInternalError = -189;

        /// <summary>
        /// memory allocation for Java object failed
        /// Deprecated: Managed wrapper does not return specific error codes
        /// Will be removed in 7.0
        /// </summary>
        public const int WrpMemoryAllocationError = -190;

        private ErrorCode()
        {
        }

        /// <summary>
        /// Gets a textual representation of a possibly returned error code of any NORTAVIO function.
        /// </summary>
        /// <param name="errorCode"> any possibly returned error code of any NORTAVIO function.</param>
        /// <returns>a textual representation for the error code</returns>
        public static string toString(int errorCode)
        {
            StringBuilder errorText = new StringBuilder(512);
            int ret = NativeMethods.nortavio_ErrorCode_toString(errorCode, errorText, (UIntPtr)errorText.Capacity);
            if (ret < ErrorCode.Ok)
                throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_ErrorCode_toString");
            return errorText.ToString();
        }
    }
}
