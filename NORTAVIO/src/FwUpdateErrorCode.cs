/*
 * Defines the firmware update module's error codes as integer constants grouped by area within the
 * range from CodeBase down to CodeLast, and turns any code into readable text by asking the native
 * library. The class cannot be instantiated. Callers compare results from FwUpdateModule methods
 * against these constants and pass them to toString for display.
 */
using System;
using System.Text;
using static NORTAVIO.NortavioService;


namespace NORTAVIO {
    /// <summary>
    /// FwUpdateErrorCode contains possible error codes for FwUpdateModule.
    /// </summary>
    public class FwUpdateErrorCode {

        public const int Ok = 0;
        /// <summary>
        /// Codes run downward: CodeBase is the least negative value (-400) and CodeLast the most
        /// negative (-499), so a code c is in range when CodeLast &lt;= c &lt;= CodeBase;
        /// NoReaderModule shares -400 with CodeBase.
        /// </summary>
        public const int CodeBase = -400;
        public const int CodeLast = -499;

        // General errors -400 to -419
        public const int NoReaderModule = -400;
        public const int ThreadAlreadyRunning = -401;
        public const int CreateThread = -402;
        public const int NeverShouldHappenError = -403;
        public const int NullPointer = -404;
        public const int PayloadLength = -405;
        public const int PayloadBuilder = -406;
        public const int PayloadParser = -407;
        public const int CommandParameter = -408;
        public const int EmptyUpdateFile = -410;
        public const int WrongReaderType = -411;
        public const int FirmwareRequirement = -412;
        public const int UnexpectedReaderInfo = -413;
        public const int MultipleBanksUnsupported = -414;
        public const int UnsupportedControllerType = -415;
        public const int UnsupportedReaderType = -416;
        public const int NoVerifyResultAvailable = -417;
        public const int GenericControllerTypes = -418;
        public const int UpdateToolVersionMismatch = -419;

        // Firmware update errors -430 to -439
        public const int MissingControllerImage = -430;
        public const int UnexpectedReaderType = -431;
        public const int DecodeControllerImage = -432;
        public const int ReconnectTimeout = -433;
        public const int Upload = -434;
        public const int CorruptImageData = -435;
        public const int UnexpectedReaderRevision = -436;

        // Update errors -440 to -449
        public const int UpdateEepromError = -440;
        public const int UpdateFwActivationRequired = -441;
        public const int GetInputTimeout = -442;

        // Peripheral device update errors -450 to -459
        public const int NoPeriphDeviceInfo = -450;
        public const int BootLoaderAlreadyRunning = -451;


        /// <summary>
        /// The private constructor leaves the class with static members only, so no instance can be
        /// created.
        /// </summary>
        private FwUpdateErrorCode() {
        }


        /// <summary>
        /// Convert error code to a string.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <returns>The error code converted to a string.</returns>
        /// <exception cref="UnexpectedReturnValueFromNativeMethodException"></exception>
        public static string toString(int errorCode) {
            // A 512-character buffer receives the text and the native call is told its capacity so
            // it stays within it; only a negative result counts as failure, while zero or a
            // positive value is accepted.
            var stringBuilder = new StringBuilder(512);
            int result = NortavioServiceNativeMethods.fedmservice_FwUpdateErrorCode_toString(errorCode, stringBuilder, (UIntPtr)(ulong)stringBuilder.Capacity);
            if (result < 0) {
                throw new UnexpectedReturnValueFromNativeMethodException(result, nameof(NortavioServiceNativeMethods.fedmservice_FwUpdateErrorCode_toString));
            }
            return stringBuilder.ToString();
        }


    } // FwUpdateErrorCode

} // Namespace NORTAVIO
