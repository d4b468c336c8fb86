using System;
using System.Runtime.InteropServices;

namespace NORTAVIO.TagHandler
{
    /// <summary>
    /// An Interop struct corresponding to the unmanaged NORTAVIO_TagHandler_ThIso15693_NXP_SystemInfo struct.
    /// </summary>
    internal struct Native_NORTAVIO_TagHandler_ThIso15693_NXP_SystemInfo
    {
        internal nuint m_protectionPointerAddress;
        internal byte m_protectionPointerConditions;
        internal byte m_lockBits;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        internal nuint[] m_featureFlags;
        internal nuint m_featureFlagsSize;
    }
}
