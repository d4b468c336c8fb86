/*
 * Holds one USB scan result in native form: state, reader type and device id, in that order.
 */
using System.Runtime.InteropServices;

namespace NORTAVIO {
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = StructLayoutValues.StructPack)]
    internal struct Native_NORTAVIO_UsbScanInfo {
        internal int m_state;
        internal uint m_readerType;
        internal uint m_deviceId;
    }
}
