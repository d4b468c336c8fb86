/*
 * Carries a password request to the native library as an operation code followed by an int
 * privilege level.
 */
using System.Runtime.InteropServices;

namespace NORTAVIO {
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = StructLayoutValues.StructPack)]
    internal struct Native_NORTAVIO_SetPasswordParam {
        internal SetPasswordParam.Operation m_operation;
        internal int m_privLevel;
    }
}
