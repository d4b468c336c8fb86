/*
 * A timestamp as seven 32-bit integers in native order, from year down to milliseconds. It is
 * embedded by value in several event structs.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_DateTime
    {
        internal Int32 m_year;
        internal Int32 m_month;
        internal Int32 m_day;
        internal Int32 m_hour;
        internal Int32 m_minute;
        internal Int32 m_second;
        internal Int32 m_milliSecond;
    };
}
