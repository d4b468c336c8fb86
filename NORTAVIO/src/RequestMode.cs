/*
 * Public request modes. Numbering starts at 1, so a zero default matches no member.
 */
namespace NORTAVIO {
    public enum RequestMode {
        UniDirectional = 1,
        BiDirectional = 2,
    }
}
