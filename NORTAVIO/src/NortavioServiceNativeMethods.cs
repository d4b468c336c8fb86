/*
 * Declares the P/Invoke entry points of the native service C API that FwUpdateModule and
 * FwUpdateErrorCode call. Every function takes the integer instance handle where one exists and
 * returns an int status. Text comes back through caller-supplied StringBuilder buffers whose
 * capacity is passed as a size_t, and paths travel as ANSI strings.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace NORTAVIO {


    internal static class NortavioServiceNativeMethods {


        /// <summary>
        /// The library name literal matches NortavioService.LibNortavioServiceCApiName, and every import
        /// here uses the default calling convention.
        /// </summary>
        [DllImport("nortavio-service-c-api")]
        internal static extern int fedmservice_FwUpdateErrorCode_toString(int errorCode, StringBuilder buffer, UIntPtr bufferSize);

        [DllImport("nortavio-service-c-api")]
        internal static extern int fedmservice_createFwUpdateModule(int readerModuleHandle);

        [DllImport("nortavio-service-c-api")]
        internal static extern int fedmservice_destroyFwUpdateModule(int handle);

        [DllImport("nortavio-service-c-api")]
        internal static extern int fedmservice_libVersion(StringBuilder buffer, UIntPtr bufferSize);

        [DllImport("nortavio-service-c-api")]
        internal static extern int fedmservice_lastError(int handle);

        [DllImport("nortavio-service-c-api")]
        internal static extern int fedmservice_lastErrorText(int handle, StringBuilder buffer, UIntPtr bufferSize);

        /// <summary>
        /// A bool parameter uses the default P/Invoke marshaling, a four-byte Win32 BOOL.
        /// </summary>
        [DllImport("nortavio-service-c-api")]
        internal static extern int fedmservice_setLogOptions(int handle, bool on);

        [DllImport("nortavio-service-c-api")]
        internal static extern int fedmservice_setLogOptionsWithPath(int handle, bool on, [MarshalAs(UnmanagedType.LPStr)] string path);

        [DllImport("nortavio-service-c-api")]
        internal static extern int fedmservice_lastLogFile(int handle, StringBuilder buffer, UIntPtr bufferSize);

        /// <summary>
        /// Passing the listener struct by reference gives native code a pointer to its marshalled
        /// copy, with the delegate converted to a function pointer.
        /// </summary>
        [DllImport("nortavio-service-c-api")]
        internal static extern int fedmservice_startMessenger(int handle, ref Native_NORTAVIO_IFwUpdateListener listener);

        /// <summary>
        /// This overload takes a raw pointer, which lets a null listener be passed when no callback
        /// is wanted.
        /// </summary>
        [DllImport("nortavio-service-c-api")]
        internal static extern int fedmservice_startMessenger(int handle, IntPtr listener);

        [DllImport("nortavio-service-c-api")]
        internal static extern int fedmservice_stopMessenger(int handle);

        [DllImport("nortavio-service-c-api")]
        internal static extern int fedmservice_clearMessages(int handle);

        /// <summary>
        /// The message struct is marshalled in and out, so what native code writes, including the
        /// fixed-size text, is copied back into the managed struct.
        /// </summary>
        [DllImport("nortavio-service-c-api")]
        internal static extern int fedmservice_popMessage(int handle, ref Native_NORTAVIO_FwUpdateMessage message);

        /// <summary>
        /// Each of the three text buffers is paired with its capacity and with an out length that
        /// native code writes.
        /// </summary>
        [DllImport("nortavio-service-c-api")]
        internal static extern int fedmservice_verifyResult(int handle, StringBuilder errorTextBuffer, UIntPtr errorTextBufferSize, out int errorTextLength, StringBuilder commentTextBuffer, UIntPtr commentTextBufferSize, out int commentTextLength, StringBuilder summaryTextBuffer, UIntPtr summaryTextBufferSize, out int summaryTextLength);

        [DllImport("nortavio-service-c-api")]
        internal static extern int fedmservice_startConnect(int handle, ref Native_NORTAVIO_Connector connector);

        [DllImport("nortavio-service-c-api")]
        internal static extern int fedmservice_startDetectSerial(int handle, ref Native_NORTAVIO_DetectorSerial detectorSerial);

        [DllImport("nortavio-service-c-api")]
        internal static extern int fedmservice_startVerify(int handle, [MarshalAs(UnmanagedType.LPStr)] string xmlFwUpdateFile);

        [DllImport("nortavio-service-c-api")]
        internal static extern int fedmservice_startUpdate(int handle, [MarshalAs(UnmanagedType.LPStr)] string xmlFwUpdateFile);

        [DllImport("nortavio-service-c-api")]
        internal static extern int fedmservice_waitOnThread(int handle);

        /// <summary>
        /// The out bool is also marshalled as a four-byte BOOL.
        /// </summary>
        [DllImport("nortavio-service-c-api")]
        internal static extern int fedmservice_isRunning(int handle, out bool output);


    } // Class NortavioServiceNativeMethods

} // Namespace NORTAVIO
