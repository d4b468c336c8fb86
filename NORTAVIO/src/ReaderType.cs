using System;

namespace NORTAVIO
{
	public class ReaderType
	{
		/// <summary>16: ANT-HFMUX-M5</summary>
		public const uint ANT_HFMUX_M5	= 16;

		/// <summary>33: M02-M8(RU21)</summary>
		public const uint M02_M8	= 33;

		/// <summary>43: LR2500-B</summary>
		public const uint LR2500_B = 43;

		/// <summary>44: LR2500-A</summary>
		public const uint LR2500_A = 44;

		/// <summary>45: LR1002</summary>
		public const uint LR1002	= 45;

		/// <summary>47: LR5400FamilyCode</summary>
		public const uint LR5400_Family	= 47;

		/// <summary>303: LR5400</summary>
		public const uint LR5400	= 303;

		/// <summary>50: MU02</summary>
		public const uint MU02	= 50;

		/// <summary>51: MU95</summary>
		public const uint MU95	= 51;

		/// <summary>52: MU92</summary>
		public const uint MU92	= 52;

		/// <summary>54: MRU102</summary>
		public const uint MRU102	= 54;

		/// <summary>60: PRH101</summary>
		public const uint PRH101	= 60;

		/// <summary>61: PRH101-U</summary>
		public const uint PRH101_U	= 61;

		/// <summary>62: PRHD102</summary>
		public const uint PRHD102	= 62;

		/// <summary>63: PRH-102</summary>
		public const uint PRH102	= 63;

		/// <summary>64: PRH-200</summary>
		public const uint PRH200	= 64;

		/// <summary>65: PRH-200-BW</summary>
		public const uint PRH200_BW	= 65;
		
		/// <summary>76: MR101</summary>
		public const uint MR101	= 76;

		/// <summary>77: MR102</summary>
		public const uint MR102	= 77;

		/// <summary>78: MR101-U</summary>
		public const uint MR101_U	= 78;

		/// <summary>79: MR103</summary>
		public const uint MR103	= 79;

		/// <summary>82: CPR40-xx-U</summary>
		public const uint CPR40_XX_U	= 82;

		/// <summary>83: CPR40-xx</summary>
		public const uint CPR40_XX	= 83;

		/// <summary>84: CPR50-xx</summary>
		public const uint CPR50_XX	= 84;

		/// <summary>85: CPR44-xx</summary>
		public const uint CPR44_XX	= 85;

		/// <summary>86: CPR30-xx</summary>
		public const uint CPR30_XX = 86;

		/// <summary>89: CPR46-xx</summary>
		public const uint CPR46_XX = 89;

		/// <summary>91: LRU-1002</summary>
		public const uint LRU1002 = 91;

		/// <summary>94: LRU-3000</summary>
		public const uint LRU3000 = 94;

		/// <summary>95: always since LRU x000 family</summary>
		public const uint LRU500i_Family = 95;

		/// <summary>351: default LRUx00i</summary>
		public const uint LRU500i_BD = 351;

		/// <summary>607: PoE interface LRUx00i</summary>
		public const uint LRU500i_PoE = 607;

		/// <summary>863: MAX-U-500i</summary>
		public const uint MAXU500i = 863;

        /// <summary>96: always since LRU x000 family</summary>
        public const uint LRU4000_Family = 96;

        /// <summary>352: default LRUx000</summary>
        public const uint LRU4000 = 352;

        /// <summary>608: default MRUx00</summary>
        public const uint MRU400 = 608;

		/// <summary>100: MAX50-xx</summary>
		public const uint MAX50_XX	= 100;

		/// <summary>101: MAXU1002</summary>
		public const uint MAXU1002	= 101;

		/// <summary>111: CPR47-xx</summary>
		public const uint CPR47_XX	= 111;

		/// <summary>113: CPR60-xx</summary>
		public const uint CPR60_XX	= 113;

		/// <summary>114: CPR74</summary>
		public const uint CPR74 = 114;

		/// <summary>115: CPR71</summary>
		public const uint CPR71 = 115;

		/// <summary>116: CPR30pro</summary>
		public const uint CPR30pro = 116;

		/// <summary>117: CPR70</summary>
		public const uint CPR70 = 117;

		/// <summary>130: ANTU-500/270-GA1</summary>
		public const uint ANTU_500_270_GA	= 130;

		/// <summary>131: ANTU-500/270-DM1</summary>
		public const uint ANTU_500_270_DM	= 131;

		/// <summary>140: HyWEAR Compact Family</summary>
		public const uint HyWEAR_Compact_Family = 140;

		/// <summary>140: HyWEAR Compact</summary>
		public const uint HyWEAR_Compact = 140;

		/// <summary>396: HyWEAR Compact xT</summary>
		public const uint HyWEAR_Compact_xT = 396;

		/// <summary>652: HyWEAR Compact sR</summary>
		public const uint HyWEAR_Compact_sR = 652;

		/// <summary>141: ECCO Plus</summary>
		public const uint ECCO_Plus = 141;

		/// <summary>142: ECCO Plus Family</summary>
		public const uint ECCO_Smart_Family = 142;

		/// <summary>398: ECCO Plus 1D HF BLE</summary>
		public const uint ECCO_Smart_HF_BLE = 398;

		/// <summary>654: ECCO Plus 2D HF BLE</summary>
		public const uint ECCO_Smart_2D_HF_BLE = 654;

		/// <summary>Converts a reader type to its corresponding reader identifier name.</summary>
		/// 
		/// <param name="readerType">The reader type as numeral code.</param>
		/// <returns>The reader identifier name.</returns>
		public static string toString(uint readerType)
		{
			System.Text.StringBuilder receivedReply = new System.Text.StringBuilder(1024);
			int retVal = NativeMethods.nortavio_ReaderType_toString(readerType, receivedReply, (UIntPtr)receivedReply.Capacity);
			if (retVal < 0)
				throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_ReaderType_toString");
			return receivedReply.ToString();
		}
		
		/// <summary>Convert a string to the corresponding reader type.</summary>
		public static uint fromString(string readerType)
		{
			return NativeMethods.nortavio_ReaderType_fromString(readerType);
		}

		/// <summary>Mask the given reader type to check if it is a HF reader class.</summary>
		/// <param name="readerType">Numerical equation for the given reader type.</param>
		/// <returns>The given <pre>readerType</pre> if it is an HF reader. Otherwise <pre>false</pre>.</returns>
		public static bool isHfReader(uint readerType)
		{
			return NativeMethods.nortavio_ReaderType_isHfReader(readerType);
		}

		/// <summary>Mask the given reader type to check if it is a UHF reader class.</summary>
		/// <param name="readerType">Numerical equation for the given reader type.</param>
		/// <returns>The given <pre>readerType</pre> if it is an UHF reader. Otherwise <pre>false</pre>.</returns>
		public static bool isUhfReader(uint readerType)
		{
			return NativeMethods.nortavio_ReaderType_isUhfReader(readerType);
		}

		/// <summary>Mask the given reader type to check if it is supporting ISO/IEC 14443 transponders.</summary>
		/// <param name="readerType">Numerical equation for the given reader type.</param>
		/// <returns>The given <pre>readerType</pre> if it is supporting ISO/IEC 14443 transponders. Otherwise <pre>false</pre>.</returns>
		public static bool isISO14443Reader(uint readerType)
		{
			return NativeMethods.nortavio_ReaderType_isISO14443Reader(readerType);
		}

		/// <summary>Mask the given reader type to check if it is supporting ISO/IEC 15693 transponders.</summary>
		/// <param name="readerType">Numerical equation for the given reader type.</param>
		/// <returns>The given <pre>readerType</pre> if it is supporting ISO/IEC 15693 transponders. Otherwise <pre>false</pre>.</returns>
		public static bool isISO15693Reader(uint readerType)
		{
			return NativeMethods.nortavio_ReaderType_isISO15693Reader(readerType);
		}

		/// <summary>Mask the given reader type to check if it is supporting ISO-18000 part3 mode 3 transponders.</summary>
		/// <param name="readerType">Numerical equation for the given reader type.</param>
		/// <returns>The given <pre>readerType</pre> if it is supporting ISO-18000 part3 mode 3 transponders. Otherwise <pre>false</pre>.</returns>
		public static bool isISO180003m3Reader(uint readerType)
		{
			return NativeMethods.nortavio_ReaderType_isISO180003m3Reader(readerType);
		}

		/// <summary>Mask the given reader type to check if it is an EPC C1G2 Reader family
        /// (ANTU-500/270, MAX-xx(U) MRU-xx, LRU-x family, E-710).</summary>
		/// <param name="readerType">Numerical equation for the given reader type.</param>
		/// <returns>The given <pre>readerType</pre> if it is an EPC C1G2 Reader. Otherwise <pre>false</pre>.</returns>
		public static bool isEPCC1G2Reader(uint readerType)
		{
			return NativeMethods.nortavio_ReaderType_isEPCC1G2Reader(readerType);
		}

		/// <summary>Mask the given reader type to check if it is a CPR Reader.</summary>
		/// <param name="readerType">Numerical equation for the given reader type.</param>
		/// <returns> the given <pre >readerType</pre> if it is a CPR Reader. Otherwise <pre >false</pre>.</returns>
		public static bool isCprReader(uint readerType)
		{
			return NativeMethods.nortavio_ReaderType_isCprReader(readerType);
		}
	}
}
