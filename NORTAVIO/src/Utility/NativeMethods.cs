/*
 * Declares P/Invoke entry points into the native "nortavio-c-api" library for library information:
 * a dependency check, numeric version parts and version text. Text results are written into a
 * caller-supplied StringBuilder, and its length is passed alongside.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace NORTAVIO.Utility
{
    /// <summary>
    /// For internal use only. Methods mapped to the unmanaged NORTAVIO library
    /// "nortavio-c-api".
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// The result is marshalled as a one-byte boolean (I1) instead of the default four-byte
        /// Win32 BOOL.
        /// </summary>
        [DllImport("nortavio-c-api", EntryPoint = "nortavio_Utility_LibInfo_evaluateLibDependencies")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool nortavio_Utility_LibInfo_evaluateLibDependencies();

        /// <summary>
        /// With the default ANSI char set, the StringBuilder is handed over as a native char buffer
        /// sized by its capacity, so that capacity should cover the length passed.
        /// </summary>
        [DllImport("nortavio-c-api", EntryPoint = "nortavio_Utility_LibInfo_libVersion")]
        internal static extern int nortavio_Utility_LibInfo_libVersion(
            StringBuilder output,
            nuint libVersionLength);

        /// <summary>
        /// Returns the value directly as an int; no buffer is involved.
        /// </summary>
        [DllImport("nortavio-c-api", EntryPoint = "nortavio_Utility_LibInfo_libVersionMajor")]
        internal static extern int nortavio_Utility_LibInfo_libVersionMajor();

        [DllImport("nortavio-c-api", EntryPoint = "nortavio_Utility_LibInfo_libVersionMinor")]
        internal static extern int nortavio_Utility_LibInfo_libVersionMinor();

        [DllImport("nortavio-c-api", EntryPoint = "nortavio_Utility_LibInfo_libVersionDevel")]
        internal static extern int nortavio_Utility_LibInfo_libVersionDevel();

        /// <summary>
        /// Uses the same buffer and length pattern as the version text call.
        /// </summary>
        [DllImport("nortavio-c-api", EntryPoint = "nortavio_Utility_LibInfo_libVersionRevision")]
        internal static extern int nortavio_Utility_LibInfo_libVersionRevision(
            StringBuilder output,
            nuint libVersionRevisionLength);

        /// <summary>
        /// Uses the same buffer pattern: the text is copied back into the StringBuilder after the
        /// call returns.
        /// </summary>
        [DllImport("nortavio-c-api", EntryPoint = "nortavio_Utility_LibInfo_getDependentLibVersions")]
        internal static extern int nortavio_Utility_LibInfo_getDependentLibVersions(
            StringBuilder output,
            nuint getDependentLibVersionsLength);
    }
}
