/*
 * Three unsigned 32-bit noise values, minimum, average and maximum, laid out consecutively as in
 * native code.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_NoiseLevel
    {
        internal UInt32 m_minNoiseLevel;
        internal UInt32 m_avgNoiseLevel;
        internal UInt32 m_maxNoiseLevel;
    };
}
