/*
 * Mirrors an unmanaged system-information struct so that native code can fill it and the marshaler
 * can copy it field by field. Each fixed array is stored inline and followed by its own size
 * field.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO.TagHandler
{
    /// <summary>
    /// An Interop struct corresponding to the unmanaged NORTAVIO_TagHandler_ThIso15693_SystemInfo struct.
    /// </summary>
    internal struct Native_NORTAVIO_TagHandler_ThIso15693_SystemInfo
    {
        internal byte m_infoFlags;
        internal byte m_dsfId;
        /// <summary>
        /// Laid out inline as exactly 64 bytes, so the offsets of every later field depend on this
        /// count.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        internal byte[] m_idd;
        /// <summary>
        /// nuint follows the pointer width, so this struct's layout differs between 32-bit and
        /// 64-bit processes.
        /// </summary>
        internal nuint m_iddSize;
        internal byte m_afi;
        internal nuint m_blockSize;
        internal nuint m_blockCount;
        internal byte m_icReference;
        /// <summary>
        /// Inlined as exactly 32 bytes, like the crypto-suite array below.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal byte[] m_commandList;
        internal nuint m_commandListSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal byte[] m_cryptoSuiteIds;
        internal nuint m_cryptoSuiteIdsSize;
    }
}
