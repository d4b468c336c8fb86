/*
 * Three fixed-size Ansi text buffers of 64, 32 and 256 bytes, marshalled inline. Each value keeps
 * at most one character less than its buffer size.
 */
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_CustomXmlData
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string m_programName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        internal string m_programVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        internal string m_comment;
    };
}
