/*
 * Declares an interop struct whose sequential layout holds a single date-time field.
 */
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    /// <summary>
    /// Sequential layout keeps field order fixed for marshaling to unmanaged memory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_HeartBeat
    {
        internal Native_NORTAVIO_DateTime m_dateTime;
    };
}
