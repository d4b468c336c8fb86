/*
 * Three native size-type counters, each 4 or 8 bytes wide depending on process bitness.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_BufferInfo
    {
        internal UIntPtr m_maxTags;
        internal UIntPtr m_firstTag;
        internal UIntPtr m_numTags;
    };
}
