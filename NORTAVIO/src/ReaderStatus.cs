using System;
using System.Text;

namespace NORTAVIO
{
    /// <summary>
    /// Reader status codes from 0..255
    /// Usually part of the return value from the library functions
    /// Negative values indicate execution of device function not possible or some other serious error
    /// 0..99 should not result in a exception being thrown
    /// code 100 and above will result in a exception
    /// </summary>
    public class ReaderStatus
    {
        /// <summary>
        /// Command succeeded
        /// </summary>
        public const int Ok = 0;

        /// <summary>
        /// No RF-transponder in range of the antenna
        /// </summary>
        public const int NoTag = 1;

        /// <summary>
        /// Error while prepare the data for transmission to tag
        /// </summary>
        public const int TagDataFalse = 2;

        /// <summary>
        /// Error while writing a block - Normally the frequent range has been left
        /// </summary>
        public const int TagWriteError = 3;

        /// <summary>
        /// Addressing mode not supported by tag
        /// </summary>
        public const int TagAddrError = 4;

        /// <summary>
        /// Wrong transponder type
        /// </summary>
        public const int TagWrongTag = 5;

        /// <summary>
        /// The attempt to read was unsuccessful => command was repeated by reader
        /// </summary>
        public const int TagReadError = 6;

        /// <summary>
        /// No RF-transponder selected
        /// </summary>
        public const int TagNoSelect = 7;

        /// <summary>
        /// Authentication failed
        /// </summary>
        public const int TagAuthentError = 8;

        /// <summary>
        /// The selected block does not exist in RF-transponder => irrelevant
        /// </summary>
        public const int TagRangeError = 9;

        /// <summary>
        /// RF-transponder type has changed
        /// </summary>
        public const int TagChange = 10;

        /// <summary>
        /// Multi tag command failed because of anticollision
        /// </summary>
        public const int TagCollision = 11;

        /// <summary>
        /// Command reported weak collisions after the regular anticollision (weak: arrived twice)
        /// </summary>
        public const int TagWeakCollision = 12;

        /// <summary>
        /// General device error
        /// </summary>
        public const int GeneralError = 14;

        public const int Busy = 15;

        /// <summary>
        /// Error while writing EEPROM or EPP configuration
        /// </summary>
        public const int EepromError = 16;

        /// <summary>
        /// Configuration parameter does not exist
        /// </summary>
        public const int EepromRangeError = 17;

        /// <summary>
        /// login requested for selected command and EEPROM protected to logged in users only
        /// </summary>
        public const int EepromLoginRequest = 19;

        /// <summary>
        /// password for login is wrong
        /// </summary>
        public const int EepromLoginError = 20;

        /// <summary>
        /// a memory region tries to read a protected writer configuration EEPROM space
        /// </summary>
        public const int EepromReadProtection = 21;

        /// <summary>
        /// a memory region tries to write a protected writer configuration EEPROM space
        /// </summary>
        public const int EepromWriteProtection = 22;

        /// <summary>
        /// A new configuration has been changed in non volatile memory of the reader, which requires a restart
        /// </summary>
        public const int FirmwareActivationRequired = 23;

        /// <summary>
        /// wrong firmware in device
        /// </summary>
        public const int FirmwareWrong = 24;

        /// <summary>
        /// crypto hardware using by reader echoed a processing error
        /// </summary>
        public const int CryptoProcessingErr = 25;

        /// <summary>
        /// reserved for future use
        /// </summary>
        public const int ExtDeviceErr = 32;

        /// <summary>
        /// Device has no SAM hardware or SAM not available
        /// </summary>
        public const int SamNo = 49;

        /// <summary>
        /// SAM has not been activated
        /// </summary>
        public const int SamNotActive = 50;

        /// <summary>
        /// A tried to activate a SAM which was already activated
        /// </summary>
        public const int SamIsActive = 51;

        /// <summary>
        /// Wrong SAM slot
        /// </summary>
        public const int SamProtNoSupport = 52;

        /// <summary>
        /// Error from SAM
        /// </summary>
        public const int SamComError = 53;

        /// <summary>
        /// Device got no answer from SAM
        /// </summary>
        public const int SamTimeout = 54;

        /// <summary>
        /// File not opened
        /// </summary>
        public const int DataFileNotOpen = 64;

        /// <summary>
        /// File already opened
        /// </summary>
        public const int DataFileIsOpen = 65;

        /// <summary>
        /// Error while reading file
        /// </summary>
        public const int DataFileIOError = 66;

        /// <summary>
        /// File too big to be copied in the desired space
        /// </summary>
        public const int DataFileLengthError = 67;

        /// <summary>
        /// Internal Error during the authentication
        /// </summary>
        public const int DataFileCertError = 68;

        /// <summary>
        /// Login required to execute function
        /// </summary>
        public const int UserLoginRequired = 77;

        public const int UserLoginError = 78;

        public const int UserLogoutError = 79;

        /// <summary>
        /// Normal for internal use, external only after a reboot
        /// </summary>
        public const int UnknownCmd = 128;

        /// <summary>
        /// Protocol length error
        /// </summary>
        public const int ProtLengthErr = 129;

        /// <summary>
        /// The device does not support the selected command
        /// </summary>
        public const int CmdNotAvailable = 130;

        /// <summary>
        /// HF-Error:
        /// BRM (B-Record-Mode): not activated
        /// LPM (Low Power Mode): not activated
        /// Other: No remote or long distance reception checking
        /// </summary>
        public const int RfCommErr = 131;

        /// <summary>
        /// HF-Warning:
        /// BRM (B-Record-Mode): must restart
        /// LPM (Low Power Mode): must restart
        /// </summary>
        public const int RfWarning = 132;

        /// <summary>
        /// Synchronization error in processor
        /// </summary>
        public const int SynchError = 133;

        public const int UnsupportedCmdOption = 134;

        /// <summary>
        /// Illegal access to the data table
        /// </summary>
        public const int DataTableOverrun = 144;

        /// <summary>
        /// Data table empty
        /// </summary>
        public const int DataTableNoData = 146;

        /// <summary>
        /// Data table saving failed
        /// </summary>
        public const int DataTableOverflow = 147;

        /// <summary>
        /// More transponders exist
        /// </summary>
        public const int MoreData = 148;

        /// <summary>
        /// Error with ISO14443 transponders
        /// </summary>
        public const int IsoError = 149;

        /// <summary>
        /// ISO14443 layer error
        /// </summary>
        public const int IsoError14443 = 150;

        /// <summary>
        /// Error in internal crypto module
        /// </summary>
        public const int CryptoProcessErr = 151;

        /// <summary>
        /// A warning from reader hardware, e.g. slow warning: warning because of limited LED current with continous on state.
        /// This error is only sent temporary. The device will switch back in normal mode.
        /// </summary>
        public const int HwWarning = 241;

        /// <summary>
        /// No execution of device after initialization (possibly wrong parameters) or the device want to inform a problem after a command execution (device is still ok).
        /// </summary>
        public const int InitWarning = 242;

        /// <summary>
        /// An internal process has been cancelled
        /// </summary>
        public const int InternalProcessCancelled = 248;

        private ReaderStatus()
        {
        }

        /// <summary>
        /// Gets a textual representation of the returned reader status of a NORTAVIO function.
        /// </summary>
        /// <param name="errorCode">returned reader status of a NORTAVIO function.</param>
        /// <returns>a textual representation for the reader status</returns>
        public static string toString(int errorCode)
        {
            StringBuilder errorText = new StringBuilder(256);
            int ret = NativeMethods.nortavio_ReaderStatus_toString(errorCode, errorText, (UIntPtr)errorText.Capacity);
            if (ret < ErrorCode.Ok)
                throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_ReaderStatus_toString");
            return errorText.ToString();
        }
    }
}
