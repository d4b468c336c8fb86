/*
 * Holds a reader user in native form: name, password, authentication level and permission flags.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO {
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = StructLayoutValues.StructPack)]
    internal struct Native_NORTAVIO_User {
        /// <summary>
        /// These are 17-byte ANSI buffers, so names and passwords keep at most 16 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
        internal String m_username;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
        internal String m_password;
        internal int m_authentLevel;
        internal uint m_permissionFlags;
    }
}
