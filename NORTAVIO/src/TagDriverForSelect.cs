/*
 * Public tag driver choices for select, numbered 0 to 11 with None as the zero default. Blank
 * lines group the MifarePlus and Desfire entries.
 */
namespace NORTAVIO {
    public enum TagDriverForSelect {
        None = 0,
        Iso14443_4 = 1,
        Iso14443_3_MifareClassic = 2,
        NfcCardType2 = 3,

        Iso14443_3_MifarePlusSl1 = 4,
        Iso14443_4_MifarePlusSl1 = 5,
        Iso14443_3_MifarePlusSl2 = 6,
        Iso14443_4_MifarePlusSl2 = 7,
        Iso14443_4_MifarePlusSl3 = 8,

        Iso14443_4_MifareDesfire = 9,

        Iso14443_3_MydProximity = 10,
        Iso14443_3_MydMove = 11,
    }
}
