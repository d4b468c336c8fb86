/*
 * Policy levels: BL at -1, then Off, Min and All at 0 to 2.
 */
using NORTAVIO.Internal;

namespace NORTAVIO {
    public enum ReaderInfoPolicy {
        BL = -1,
        Off = 0,
        Min = 1,
        All = 2
    }
}
