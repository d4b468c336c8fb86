/*
 * Imports the string buffer and string list functions from the nortavio-c-api library. Creation
 * returns safe handle types, which the query and clear calls take, while the destroy calls take a
 * raw IntPtr.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO.Internal {
    internal static class NativeMethods {
        /* String buffer handling */
        [DllImport("nortavio-c-api")]
        internal static extern StringBufferSafeHandle nortavio_createStringBuffer();

        [DllImport("nortavio-c-api")]
        internal static extern void nortavio_destroyStringBuffer(IntPtr strListHandle);

        /// <summary>
        /// Returns a raw pointer to native text. No string marshalling happens here, so the caller
        /// must convert it.
        /// </summary>
        [DllImport("nortavio-c-api")]
        internal static extern IntPtr nortavio_StringBuffer_getString(StringBufferSafeHandle strListHandle);

        [DllImport("nortavio-c-api")]
        internal static extern UIntPtr /* nuint */ nortavio_StringBuffer_size(StringBufferSafeHandle strListHandle);

        [DllImport("nortavio-c-api")]
        internal static extern void nortavio_StringBuffer_clear(StringBufferSafeHandle strListHandle);

        /* StringList handling */
        [DllImport("nortavio-c-api")]
        internal static extern StringListSafeHandle nortavio_createStringList();

        [DllImport("nortavio-c-api")]
        internal static extern void nortavio_destroyStringList(IntPtr strListHandle);

        /// <summary>
        /// Takes a pointer-sized index, returns an int, and hands back the string as a raw pointer
        /// in the out parameter.
        /// </summary>
        [DllImport("nortavio-c-api")]
        internal static extern int nortavio_StringList_get(StringListSafeHandle strListHandle, UIntPtr /* nuint */ index,
            out IntPtr outputStrPtr);

        [DllImport("nortavio-c-api")]
        internal static extern UIntPtr /* nuint */ nortavio_StringList_size(StringListSafeHandle strListHandle);

        [DllImport("nortavio-c-api")]
        internal static extern void nortavio_StringList_clear(StringListSafeHandle strListHandle);
    }
}
