/*
 * Lists the public radio region codes. Each member's value is the code itself, so casting between
 * UhfRegion and its integer keeps the raw number unchanged.
 */
using System.Net.Sockets;

namespace NORTAVIO {
    public enum UhfRegion {
        Invalid = 0x00,
        EuEurope = 0x06,
        EuAsiaOceania = 0x16,
        EuRussia = 0x26,
        EuAfrica = 0x36,
        EuIndia = 0x46,
        EuMorocco = 0x56,
        EuManual = 0xFE,
        FccUsa = 0x04,
        FccChina = 0x014,
        FccAustraliaNewZealand = 0x024,
        FccBrazil = 0x034,
        FccIsreal = 0x044,
        FccJapan = 0x054,
        FccMalaysia = 0x064,
        FccKorea = 0x074,
        FccManual = 0xFF
    }
}
