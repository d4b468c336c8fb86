/*
 * Turns a native tag handler handle into the managed wrapper class that matches the type code the
 * native side reports. Ownership of the handle passes to the returned wrapper, while every error
 * path disposes the handle before throwing, so no native object is left without an owner. There is
 * no fallback to a parent class: a code missing from the switch throws, even when a broader family
 * wrapper exists, so each new native type needs its own case here.
 */
using System;
using NORTAVIO.TagHandler;

namespace NORTAVIO.Internal
{
	internal class TagHandlerHelper
	{
		/// <summary>
		/// Returns null for a zero pointer, a ThBase subclass for a known type code, and throws for
		/// a failed type query or an unknown code.
		/// </summary>
		internal static ThBase createTagHandler(TagHandlerSafeHandle nativeThHandle)
		{
			// A zero pointer returns null without disposing the handle or calling native code, so
			// callers must check for null.
			if (nativeThHandle.Ptr == IntPtr.Zero) {
				return null;
			}

			uint tagHandlerTypeNative;
			// The type is read through the raw pointer, and the out value is only meaningful when
			// the returned error number is 0.
			int errorNumber = NORTAVIO.TagHandler.NativeMethods.nortavio_TagHandler_ThBase_tagHandlerType(nativeThHandle.Ptr, out tagHandlerTypeNative);
			if (errorNumber != 0) {
				nativeThHandle.Dispose();
				// The exception carries the native error number and the failing function name, and
				// the handle has already been released.
				throw new UnexpectedReturnValueFromNativeMethodException(errorNumber, "nortavio_TagHandler_ThBase_tagHandlerType");
			}
			// Each case builds the most specific wrapper for its exact code; for example,
			// 0xE0040110 produces ThIso15693_NXP_IcodeSLIX and not ThIso15693_NXP.
			switch (tagHandlerTypeNative) {
			case 0x00000001: // NORTAVIO_TAG_HANDLER_TYPE_TH_BASE
				{
					// The base code gets a plain ThBase, which exposes only the members common to
					// all handlers.
					ThBase tagHandler = new ThBase();
					// From here on the wrapper holds the handle, and the helper no longer disposes
					// it.
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			// ThIso18000_3M3 derives from this class but is matched only by its own code, 0x64.
			case 0x0000000A: // NORTAVIO_TAG_HANDLER_TYPE_TH_EPC_CLASS_1_GEN_2
				{
					ThEpcClass1Gen2 tagHandler = new ThEpcClass1Gen2();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			// The ISO14443 codes are grouped in ranges: 0x14 and 0x15 for the family, 0x1E to 0x21
			// for layer 2, 0x28 to 0x2F for layer 3, and 0x32 to 0x36 for layer 4.
			case 0x00000014: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO14443
				{
					ThIso14443 tagHandler = new ThIso14443();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0x0000001E: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO14443_2
				{
					ThIso14443_2 tagHandler = new ThIso14443_2();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0x0000001F: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO14443_2_INNOVISION_JEWEL
				{
					ThIso14443_2_Innovision_Jewel tagHandler = new ThIso14443_2_Innovision_Jewel();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0x00000020: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO14443_2_STM_SR176
				{
					ThIso14443_2_STM_SR176 tagHandler = new ThIso14443_2_STM_SR176();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0x00000021: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO14443_2_STM_SRIxx
				{
					ThIso14443_2_STM_SRIxx tagHandler = new ThIso14443_2_STM_SRIxx();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0x00000028: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO14443_3
				{
					ThIso14443_3 tagHandler = new ThIso14443_3();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			// The labels are not in numeric order, which has no effect, because C# rejects
			// duplicate case labels, so a new code cannot shadow an existing one.
			case 0x0000002F: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO14443_3_ASK_CTX
				{
					ThIso14443_3_ASK_CTx tagHandler = new ThIso14443_3_ASK_CTx();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0x00000029: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO14443_3_INFINEON_MYD
				{
					ThIso14443_3_Infineon_Myd tagHandler = new ThIso14443_3_Infineon_Myd();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0x0000002A: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO14443_3_INFINEON_MYD_MOVE
				{
					ThIso14443_3_Infineon_MydMove tagHandler = new ThIso14443_3_Infineon_MydMove();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0x0000002B: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO14443_3_NXP_MIFARE_CLASSIC
				{
					ThIso14443_3_NXP_MifareClassic tagHandler = new ThIso14443_3_NXP_MifareClassic();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			// The layer-3 and layer-4 MifarePlus SL1 and SL2 classes are distinct types with
			// distinct codes, and each code maps to exactly one of them.
			case 0x0000002D: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO14443_3_NXP_MIFARE_PLUS_SL1
				{
					ThIso14443_3_NXP_MifarePlusSL1 tagHandler = new ThIso14443_3_NXP_MifarePlusSL1();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0x0000002E: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO14443_3_NXP_MIFARE_PLUS_SL2
				{
					ThIso14443_3_NXP_MifarePlusSL2 tagHandler = new ThIso14443_3_NXP_MifarePlusSL2();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0x0000002C: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO14443_3_NXP_MIFARE_ULTRALIGHT
				{
					ThIso14443_3_NXP_MifareUltralight tagHandler = new ThIso14443_3_NXP_MifareUltralight();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0x00000032: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO14443_4
				{
					ThIso14443_4 tagHandler = new ThIso14443_4();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0x00000033: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO14443_4_NXP_MIFARE_DESFIRE
				{
					ThIso14443_4_NXP_MifareDesfire tagHandler = new ThIso14443_4_NXP_MifareDesfire();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0x00000034: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO14443_4_NXP_MIFARE_PLUS_SL1
				{
					ThIso14443_4_NXP_MifarePlusSL1 tagHandler = new ThIso14443_4_NXP_MifarePlusSL1();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0x00000035: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO14443_4_NXP_MIFARE_PLUS_SL2
				{
					ThIso14443_4_NXP_MifarePlusSL2 tagHandler = new ThIso14443_4_NXP_MifarePlusSL2();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0x00000036: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO14443_4_NXP_MIFARE_PLUS_SL3
				{
					ThIso14443_4_NXP_MifarePlusSL3 tagHandler = new ThIso14443_4_NXP_MifarePlusSL3();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			// Code 0x15 sits next to the family base 0x14 numerically, although it is listed last
			// in the ISO14443 group.
			case 0x00000015: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO14443_INNOVATRON
				{
					ThIso14443_Innovatron tagHandler = new ThIso14443_Innovatron();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			// Every ISO15693 code here has 0xE0 as its top byte, and this base class uses
			// 0xE0000000.
			case 0xE0000000: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693
				{
					ThIso15693 tagHandler = new ThIso15693();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			// Among the listed ISO15693 codes, a low word of zero selects a family wrapper such as
			// this one, and a nonzero low word selects a specific chip under the same upper word.
			case 0xE0160000: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693_EM
				{
					ThIso15693_EM tagHandler = new ThIso15693_EM();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			// This code shares the 0xE016 upper word with the family case above and differs only
			// in its low word.
			case 0xE0160004: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693_EM_EM4034
				{
					ThIso15693_EM_EM4034 tagHandler = new ThIso15693_EM_EM4034();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0xE0080000: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693_FUJITSU
				{
					ThIso15693_Fujitsu tagHandler = new ThIso15693_Fujitsu();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0xE0080001: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693_FUJITSU_MB89R1xx
				{
					ThIso15693_Fujitsu_MB89R1xx tagHandler = new ThIso15693_Fujitsu_MB89R1xx();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0xE0050000: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693_INFINEON
				{
					ThIso15693_Infineon tagHandler = new ThIso15693_Infineon();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			// This chip code uses 0xFFFF as its low word, unlike the small low words of the other
			// chip cases.
			case 0xE005FFFF: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693_INFINEON_MYD
				{
					ThIso15693_Infineon_Myd tagHandler = new ThIso15693_Infineon_Myd();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			// The 0xE004 upper word is shared by this family case and the seven chip cases that
			// follow.
			case 0xE0040000: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693_NXP
				{
					ThIso15693_NXP tagHandler = new ThIso15693_NXP();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0xE0040118: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693_NXP_ICODE_DNA
				{
					ThIso15693_NXP_IcodeDNA tagHandler = new ThIso15693_NXP_IcodeDNA();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0xE0040100: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693_NXP_ICODE_SLI
				{
					ThIso15693_NXP_IcodeSLI tagHandler = new ThIso15693_NXP_IcodeSLI();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0xE0040300: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693_NXP_ICODE_SLI_L
				{
					ThIso15693_NXP_IcodeSLI_L tagHandler = new ThIso15693_NXP_IcodeSLI_L();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0xE0040200: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693_NXP_ICODE_SLI_S
				{
					ThIso15693_NXP_IcodeSLI_S tagHandler = new ThIso15693_NXP_IcodeSLI_S();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0xE0040110: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693_NXP_ICODE_SLIX
				{
					ThIso15693_NXP_IcodeSLIX tagHandler = new ThIso15693_NXP_IcodeSLIX();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0xE0040108: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693_NXP_ICODE_SLIX2
				{
					ThIso15693_NXP_IcodeSLIX2 tagHandler = new ThIso15693_NXP_IcodeSLIX2();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0xE0040310: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693_NXP_ICODE_SLIX_L
				{
					ThIso15693_NXP_IcodeSLIX_L tagHandler = new ThIso15693_NXP_IcodeSLIX_L();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0xE0040210: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693_NXP_ICODE_SLIX_S
				{
					ThIso15693_NXP_IcodeSLIX_S tagHandler = new ThIso15693_NXP_IcodeSLIX_S();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			// The 0xE002 upper word is shared by this family case and the six chip cases that
			// follow.
			case 0xE0020000: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693_STM
				{
					ThIso15693_STM tagHandler = new ThIso15693_STM();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0xE0022000: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693_STM_LRI2K
				{
					ThIso15693_STM_LRI2K tagHandler = new ThIso15693_STM_LRI2K();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0xE0020280: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693_STM_LRIS2K
				{
					ThIso15693_STM_LRIS2K tagHandler = new ThIso15693_STM_LRIS2K();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0xE0020440: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693_STM_LRIS64K
				{
					ThIso15693_STM_LRIS64K tagHandler = new ThIso15693_STM_LRIS64K();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0xE00202C0: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693_STM_M24LR64R
				{
					ThIso15693_STM_M24LR64R tagHandler = new ThIso15693_STM_M24LR64R();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0xE00205C0: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693_STM_M24LRXXER
				{
					ThIso15693_STM_M24LRxxER tagHandler = new ThIso15693_STM_M24LRxxER();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			// This case returns the ST25DVxxK wrapper, whose native-bound mailbox and
			// configuration methods are defined in this document.
			case 0xE0022400: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693_STM_ST25DVXXK
				{
					ThIso15693_STM_ST25DVxxK tagHandler = new ThIso15693_STM_ST25DVxxK();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			// The 0xE007 upper word is shared by this family case and the two TagIt chip cases.
			case 0xE0070000: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693_TI
				{
					ThIso15693_TI tagHandler = new ThIso15693_TI();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0xE0078000: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693_TI_TAGIT_HFI_PLUS
				{
					ThIso15693_TI_TagItHfiPlus tagHandler = new ThIso15693_TI_TagItHfiPlus();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			case 0xE007E000: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO15693_TI_TAGIT_HFI_PRO
				{
					ThIso15693_TI_TagItHfiPro tagHandler = new ThIso15693_TI_TagItHfiPro();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			// This case is the only ISO18000 code, and its wrapper is an EPC Class 1 Gen 2
			// subclass.
			case 0x00000064: // NORTAVIO_TAG_HANDLER_TYPE_TH_ISO18000_3M3
				{
					ThIso18000_3M3 tagHandler = new ThIso18000_3M3();
					tagHandler.setNativeHandle(nativeThHandle);
					return tagHandler;
				}
			// No wrapper took ownership of the handle, so it is released before the throw.
			default:
				nativeThHandle.Dispose();
				// The message shows the code in decimal, so an unlisted 0x0B appears as '11'.
				throw new Exception("Unknown tag handler type '" + tagHandlerTypeNative.ToString() + "'");
			}
		}
	}
}
