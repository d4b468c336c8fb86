using System;
using System.Text;

namespace NORTAVIO
{
    /// <summary>
    /// NORTAVIO transponder type constants    
    /// </summary>
    public class TransponderType
    {
        public const int Icode1 = 0;

        /// <summary>
        /// Supported by transponder: ICode-SLI (US-version)
        /// </summary>
        public const int Iso15693 = 3;

        public const int Iso14443A = 4;

        public const int Iso14443B = 5;

        public const int Jewel = 8;

        public const int Iso18000_3M3 = 9;

        public const int StmSR176 = 10;

        /// <summary>
        /// Supported by transponder: SRX512
        /// </summary>
        public const int StmSRIxx = 11;

        public const int Felica = 13;

        public const int Innovatron = 16;

        public const int AskCTx = 17;

        public const int Em4222 = 131;

        public const int EpcClass1Gen2 = 132;

        public const int Barcode = 194;

        private TransponderType()
        {
        }

        /// <summary>
        /// Gets a textual representation of the transponder type for any transponder type id.
        /// </summary>
        /// <param name="transponderType">any transponder type id.</param>
        /// <returns>a textual representation for the transponder type</returns>
        public static string toString(int transponderType)
        {
            StringBuilder errorText = new StringBuilder(256);
            int ret = NativeMethods.nortavio_TransponderType_toString((UInt32)transponderType, errorText, (UIntPtr)errorText.Capacity);
            if (ret < ErrorCode.Ok)
                throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_TransponderType_toString");
            return errorText.ToString();
        }
    }

    /// <summary>
    /// Mask designer id constants of EPC Class1 Gen2 transponders
    /// </summary>
    public class EpcC1G2_MaskDesignerId
    {
        public const int Impinj = 1;
        public const int Ti = 2;
        public const int Alien = 3;
        public const int Intelleflex = 4;
        public const int Microchip = 5;
        public const int Nxp = 6;
        public const int Stm = 7;
        public const int Ep_micro = 8;
        public const int Motorola = 9;
        public const int Em = 11;
        public const int Renesas = 12;
        public const int Mstar = 13;
        public const int Tyco = 14;
        public const int Quanray = 15;
        public const int Fujitsu = 16;
        public const int Tego = 23;

        private EpcC1G2_MaskDesignerId()
        {
        }

        /// <summary>
        /// Gets a textual representation for any mask designer id.
        /// </summary>
        /// <param name="mdId">any mask designer id.</param>
        /// <returns>a textual representation for the mask designer id</returns>
        public static string toString(int mdId)
        {
            StringBuilder errorText = new StringBuilder(256);
            int ret = NativeMethods.nortavio_EpcC1G2_MaskDesignerId_toString(mdId, errorText, (UIntPtr)errorText.Capacity);
            if (ret < ErrorCode.Ok)
                throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_EpcC1G2_MaskDesignerId_toString");
            return errorText.ToString();
        }
    }
}
