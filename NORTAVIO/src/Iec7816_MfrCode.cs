/*
 * Maps integer manufacturer codes for IC modules to readable names. The public constants give
 * named code values that callers can compare against. The static toString passes any code to the
 * native library and returns the text it writes. The class keeps no state and has a private
 * constructor, so its members are only used statically.
 */
using System;
using System.Text;

namespace NORTAVIO
{
	/// <summary>
	/// Iec7816_MfrCode with integration codes for the manufacturers of IC modules.
	/// </summary>
	public class Iec7816_MfrCode {
		/// <summary>
		/// Each constant is a one-byte code. The values rise but are not contiguous: there is no
		/// constant for 0x17, 0x2B or 0x36, for example. So don't assume that every value in the
		/// range has a name here.
		/// </summary>
		public const int Motorola = 0x01;
		public const int Stm = 0x02;
		public const int Hitachi = 0x03;
		public const int Nxp = 0x04;
		public const int Infineon = 0x05;
		public const int Cylink = 0x06;
		public const int Ti = 0x07;
		public const int Fujitsu = 0x08;
		public const int Matushita = 0x09;
		public const int Nec = 0x0A;
		public const int Oki = 0x0B;
		public const int Toshiba = 0x0C;
		public const int Mitsubishi = 0x0D;
		public const int Samsung = 0x0E;
		public const int Hyundai = 0x0F;
		public const int Lg = 0x10;
		public const int Emosyn_em = 0x11;
		public const int Inside = 0x12;
		public const int Orga = 0x13;
		public const int Sharp = 0x14;
		public const int Microchip = 0x15;
		public const int Em = 0x16;
		public const int Zmd = 0x18;
		public const int Xicor = 0x19;
		public const int Sony = 0x1A;
		public const int Malaysia = 0x1B;
		public const int Emosyn = 0x1C;
		public const int Shanghai_fudan = 0x1D;
		public const int Magellan = 0x1E;
		public const int Melexis = 0x1F;
		public const int Renesas_tec = 0x20;
		public const int Tagsys = 0x21;
		public const int Transcore = 0x22;
		public const int Shanghai_belling = 0x23;
		public const int Masktech = 0x24;
		public const int Innovision = 0x25;
		public const int Hitachi_ulsi = 0x26;
		public const int Cypak = 0x27;
		public const int Ricoh = 0x28;
		public const int Ask = 0x29;
		public const int Unicore = 0x2A;
		public const int Impinj = 0x2C;
		public const int Rightplug = 0x2D;
		public const int Broadcom = 0x2E;
		public const int Mstar = 0x2F;
		public const int Eedar = 0x30;
		public const int Rfidsec = 0x31;
		public const int Schweizer = 0x32;
		public const int Amic = 0x33;
		public const int Mirkron_jsc = 0x34;
		public const int Fraunhofer_ipms = 0x35;
		public const int Kovio = 0x37;
		public const int Hmt = 0x38;
		public const int Silicon_craft = 0x39;
		public const int Adv_film_dev = 0x3A;
		public const int Nitecrest = 0x3B;
		public const int Verayo = 0x3C;
		public const int Hid = 0x3D;
		public const int Prod_eng = 0x3E;
		public const int Austria_micro = 0x3F;
		public const int Gemalto = 0x40;
		public const int Renesas_electr = 0x41;
		public const int Three_alogigcs = 0x42;
		public const int Top_troniq = 0x43;
		public const int Gentag = 0x44;
		public const int Invengo = 0x45;
		public const int Guangzhou_sysur = 0x46;
		public const int Ceitec = 0x47;
		public const int Shanghai_quanray = 0x48;
		public const int Media_tek = 0x49;
		public const int Angstrem_pjsc = 0x4A;
		public const int Celisic = 0x4B;
		public const int Legic = 0x4C;
		public const int Balluff = 0x4D;
		public const int Oberthur = 0x4E;
		public const int Silterra = 0x4F;
		public const int Delta = 0x50;
		public const int Giesecke_devrien = 0x51;
		public const int Shenzhen = 0x52;
		public const int Shanghai_feiju = 0x53;
		public const int Intel = 0x54;
		public const int Microsensys = 0x55;
		public const int Sonix = 0x56;
		public const int Qualcomm = 0x57;
		public const int Realtek = 0x58;
		public const int Freevision = 0x59;
		public const int Giantec = 0x5A;
		public const int Jsc_angstrem = 0x5B;
		public const int Starchip = 0x5C;
		public const int Spirtech = 0x5D;
		public const int Gantner = 0x5E;
		public const int Nordic = 0x5F;
		public const int Verisiti = 0x60;
		public const int Wearlinks = 0x61;
		public const int Userstar = 0x62;
		public const int Pragmatic = 0x63;
		public const int Lsi_tec = 0x64;
		public const int Tendyron = 0x65;
		public const int Muto_smart = 0x66;
		public const int On = 0x67;
		public const int Tuebitak_bilge = 0x68;
		public const int Huada = 0x69;
		public const int Seveney = 0x6A;
		public const int Issm = 0x6B;
		public const int Wisesec = 0x6C;
		/// <summary>
		/// Holtek, at 0x7E, is the largest value. Codes 0x6D through 0x7D have no constant in this
		/// class.
		/// </summary>
		public const int Holtek = 0x7E;

		/// <summary>
		/// Constructor is hidden as Iec7816_MfrCode is a pure static class.
		/// </summary>
		private Iec7816_MfrCode() { }

		/// <summary>
		/// Returns the string of the code.
		/// </summary>
		public static String toString(int mfrCode)
		{
			// The builder's 256-character capacity is the buffer the native call may fill. It is
			// passed as the third argument so the native side is given that limit.
			StringBuilder buffer = new StringBuilder(256);
			// mfrCode is passed without a range check. Any int reaches the native function,
			// including values that have no constant above.
			int retVal = NativeMethods.nortavio_Iec7816_MfrCode_toString(mfrCode, buffer, (UIntPtr)buffer.Capacity);

			// Only a negative result counts as failure. Zero or positive results fall through to
			// the return, whatever their exact value.
			if(retVal < 0)
				throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_Iec7816_MfrCode_toString");

			// Returns whatever characters the native call left in the builder. The builder starts
			// empty, so if nothing was written the result is an empty string.
			return buffer.ToString();
		}
	}
}
