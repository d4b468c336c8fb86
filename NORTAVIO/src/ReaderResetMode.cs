/*
 * Public reader reset modes, with explicit codes 0x00 to 0x02.
 */
namespace NORTAVIO {
    public enum ReaderResetMode {
        LightFactoryReset      = 0x00,
        FullConfigReset        = 0x01,
        LightConfigReset       = 0x02,
    }
}
