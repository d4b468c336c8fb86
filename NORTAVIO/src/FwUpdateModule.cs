/*
 * Wraps one native firmware update instance, identified by an integer handle that is created from
 * a reader module's handle and passed to every native call. The start methods only launch native
 * work and return a status; waitOnThread blocks until it ends and isRunning polls it. Messages
 * arrive either through the listener registered by startMessenger or by polling popMessage.
 * Status-returning methods hand native codes back unchanged, while the string and flag getters
 * throw on an unexpected result. Dispose destroys the native instance and zeroes the handle, which
 * turns later disposal into a no-op.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using static NORTAVIO.NortavioService;


namespace NORTAVIO {



    /// <summary>
    /// FwUpdateModule wraps all firmware update functionality for one reader module.
    /// </summary>
    public class FwUpdateModule : IDisposable {

        /// <summary>
        /// The reader module this instance was created for; its handle seeds the native instance in
        /// the constructor.
        /// </summary>
        private ReaderModule m_readerModule;
        /// <summary>
        /// Native instance handle: positive after construction, reset to zero by Dispose, and
        /// passed to every native call.
        /// </summary>
        private int m_handle;
        /// <summary>
        /// The struct handed to the native messenger; because the callback delegate lives in this
        /// field, this object keeps it referenced and the garbage collector cannot reclaim it while
        /// this object is alive.
        /// </summary>
        private Native_NORTAVIO_IFwUpdateListener updateListener;



        /// <summary>
        /// Create firmware update module for the specified module connection.
        /// </summary>
        /// <param name="readerModule">Initialized reader module.</param>
        /// <exception cref="UnexpectedReturnValueFromNativeMethodException"></exception>
        public FwUpdateModule(ReaderModule readerModule) {

            m_readerModule = readerModule;

            // The native instance is built from the reader module's handle, so that module must
            // already be initialized.
            m_handle = NortavioServiceNativeMethods.fedmservice_createFwUpdateModule(readerModule.getHandle());

            // Handle must be greater than 0 on success
            if (m_handle <= 0) {
                throw new UnexpectedReturnValueFromNativeMethodException(m_handle, "Unable to create native firmware update module instance");
            }

            readerModule.pairModule(this);
        }


        /// <summary>
        /// Returns the libfedmService version string.
        /// </summary>
        /// <exception cref="UnexpectedReturnValueFromNativeMethodException"></exception>
        public static string libVersion() {
            var stringBuilder = new StringBuilder(128);
            // Unlike the other string getters, success here requires a positive result; zero or a
            // negative value throws.
            int result = NortavioServiceNativeMethods.fedmservice_libVersion(stringBuilder, (UIntPtr)(ulong)stringBuilder.Capacity);
            if (result <= 0) {
                throw new UnexpectedReturnValueFromNativeMethodException(result, nameof(NortavioServiceNativeMethods.fedmservice_libVersion));
            }
            return stringBuilder.ToString();
        }


        /// <summary>
        /// Get last occurred error.
        /// </summary>
        /// <returns>Last error code.</returns>
        public int lastError() {
            // The native code is returned as is, without checks; compare it against the
            // FwUpdateErrorCode constants.
            return NortavioServiceNativeMethods.fedmservice_lastError(m_handle);
        }


        /// <summary>
        /// Get text of last occurred error.
        /// </summary>
        /// <returns>Last error text.</returns>
        /// <exception cref="UnexpectedReturnValueFromNativeMethodException"></exception>
        public string lastErrorText() {

            var stringBuilder = new StringBuilder(1024);
            // Only a result of exactly zero is success; the 1024-character buffer bounds the
            // returned text.
            int result = NortavioServiceNativeMethods.fedmservice_lastErrorText(m_handle, stringBuilder, (UIntPtr)(ulong)stringBuilder.Capacity);
            if (result != 0) {
                throw new UnexpectedReturnValueFromNativeMethodException(result, nameof(NortavioServiceNativeMethods.fedmservice_lastErrorText));
            }
            return stringBuilder.ToString();
        }


        /// <summary>
        /// Enable or disable logging for native module update process.
        /// </summary>
        /// <param name="on">Logging on/off.</param>
        /// <remarks>By default logging is enabled.</remarks>
        public void setLogOptions(bool on) {
            NortavioServiceNativeMethods.fedmservice_setLogOptions(m_handle, on);
        }


        /// <summary>
        /// Turn logging on or off and select logging path.
        /// </summary>
        /// <param name="on">Enable logging.</param>
        /// <param name="path">Pass empty or null to use native default path (may be behind nortavio runtime binaries).</param>
        public void setLogOptions(bool on, string path) {
            // The path is marshalled as an ANSI string, and the native status result is not
            // returned.
            NortavioServiceNativeMethods.fedmservice_setLogOptionsWithPath(m_handle, on, path);
        }


        /// <summary>
        /// Get absolute path of native update module log file.
        /// </summary>
        /// <returns>absolute update module log file</returns>
        /// <exception cref="UnexpectedReturnValueFromNativeMethodException"></exception>
        public string lastLogFile() {
            var stringBuilder = new StringBuilder(1024);
            // Uses the same convention as lastErrorText: a nonzero result throws, otherwise the
            // buffer holds the path.
            int result = NortavioServiceNativeMethods.fedmservice_lastLogFile(m_handle, stringBuilder, (UIntPtr)(ulong)stringBuilder.Capacity);
            if (result != 0) {
                throw new UnexpectedReturnValueFromNativeMethodException(result, nameof(NortavioServiceNativeMethods.fedmservice_lastLogFile));
            }
            return stringBuilder.ToString();
        }


        /// <summary>
        /// Start the update messenger for this module provides messages about the update process.
        /// </summary>
        /// <param name="listener">Listener to get notified about new messages.</param>
        /// <remarks>Old messages will be cleared when the messenger is started.</remarks>
        public int startMessenger(IFwUpdateListener listener = null) {

            // With a listener, a managed callback is registered with the native messenger; without
            // one, a null pointer is passed and messages are read by polling popMessage.
            if (listener != null) {

                // The lambda captures the listener and copies each native struct into a new
                // FwUpdateMessage before forwarding it, so the listener never sees the native
                // struct itself.
                updateListener.onNewFwUpdMessage = (ref Native_NORTAVIO_FwUpdateMessage message, IntPtr any) => {
                    FwUpdateMessage fwMessage = new FwUpdateMessage();
                    fwMessage.internalFwUpdateMessage = message;
                    listener.onNewFwUpdMessage(fwMessage);
                };

                // The lambda ignores the opaque context pointer, so zero is passed.
                updateListener.any = IntPtr.Zero;
                return NortavioServiceNativeMethods.fedmservice_startMessenger(m_handle, ref updateListener);
            }
            else {
                // Clearing the delegate here means an earlier listener is no longer referenced by
                // this object.
                updateListener.onNewFwUpdMessage = null;
                return NortavioServiceNativeMethods.fedmservice_startMessenger(m_handle, IntPtr.Zero);
            }
        }


        /// <summary>
        /// Stop the update messenger.
        /// </summary>
        public void stopMessenger() {
            // The native messenger is stopped before the delegate is released, so the callback
            // stays referenced until the stop call returns.
            NortavioServiceNativeMethods.fedmservice_stopMessenger(m_handle);
            updateListener.onNewFwUpdMessage = null;
        }

        /// <summary>
        /// clear unread messages
        /// </summary>
        public void clearMessages() {
            NortavioServiceNativeMethods.fedmservice_clearMessages(m_handle);
        }


        /// <summary>
        /// pop the oldest message from message queue
        /// </summary>
        /// <returns>pops a message from the queue. If no unread message is available the result's type is "None" and isValid() returns false.</returns>
        /// <exception cref="UnexpectedReturnValueFromNativeMethodException"></exception>
        public FwUpdateMessage popMessage() {
            FwUpdateMessage message = new FwUpdateMessage();
            // The native call fills the message's struct in place; when no message is waiting the
            // type stays None, so check isValid before use.
            int result = NortavioServiceNativeMethods.fedmservice_popMessage(m_handle, ref message.internalFwUpdateMessage);
            if (result != 0) {
                throw new UnexpectedReturnValueFromNativeMethodException(result, nameof(NortavioServiceNativeMethods.fedmservice_popMessage));
            }
            return message;
        }


        /// <summary>
        /// Verify update file and receive result errors.
        /// </summary>
        /// <param name="errorText">Textual representation of the verify error code.</param>
        /// <param name="commentText">Optional comment from the verify result.</param>
        /// <param name="summaryText">Summary text including error and comment text, if available.</param>
        /// <returns>The update error code (FwUpdateErrorCode.Ok = 0 means success).</returns>
        public int verifyResult(out string errorText, out string commentText, out string summaryText) {
            StringBuilder errorTextBuilder = new StringBuilder(512);
            StringBuilder commentTextBuilder = new StringBuilder(512);
            StringBuilder summaryTextBuilder = new StringBuilder(512);
            int errorTextLength = 0;
            int commentTextLength = 0;
            int summaryTextLength = 0;
            // Each text comes back in its own 512-character buffer together with an out length,
            // and a negative length is treated as an error code.
            int result = NortavioServiceNativeMethods.fedmservice_verifyResult(m_handle, errorTextBuilder, (UIntPtr)(ulong)errorTextBuilder.Capacity, out errorTextLength, commentTextBuilder, (UIntPtr)(ulong)commentTextBuilder.Capacity, out commentTextLength, summaryTextBuilder, (UIntPtr)(ulong)summaryTextBuilder.Capacity, out summaryTextLength);
            // All three strings are assigned from the buffers even when an error code is returned.
            errorText = errorTextBuilder.ToString();
            commentText = commentTextBuilder.ToString();
            summaryText = summaryTextBuilder.ToString();
            // When the call itself succeeds, the first negative length, checked in the order
            // error, comment, summary, becomes the result, e.g. lengths 12, -5, -7 return -5; a
            // nonzero call result always wins over the lengths.
            if (result == 0) {
                if (errorTextLength < 0) {
                    return errorTextLength;
                }
                else if (commentTextLength < 0) {
                    return commentTextLength;
                }
                else if (summaryTextLength < 0) {
                    return summaryTextLength;
                }
            }
            return result;
        }


        /// <summary>
        /// Asynchronously connect to a reader module as specified with the given Connector
        /// parameters using the current module instance.
        /// </summary>
        /// <param name="connector">Initialized connector instance.</param>
        /// <returns>The update error code (FwUpdateErrorCode.Ok = 0 means success).</returns>
        public int startConnect(Connector connector) {
            // The connector's marshalled struct is passed by reference, and the call returns the
            // native status of starting the connection.
            return NortavioServiceNativeMethods.fedmservice_startConnect(m_handle, ref connector.internalConnector);
        }


        /// <summary>
        /// Asynchronously detect reader serial and connect using the current module instance.
        /// </summary>
        /// <param name="detector">Initialized detector instance.</param>
        /// <returns>The update error code (FwUpdateErrorCode.Ok = 0 means success).</returns>
        public int startDetectSerial(DetectorSerial detector) {
            // Follows the same pattern as startConnect, using the detector's marshalled struct.
            return NortavioServiceNativeMethods.fedmservice_startDetectSerial(m_handle, ref detector.internalDetectorSerial);
        }


        /// <summary>
        /// Asynchronously start verification of an update file.
        /// </summary>
        /// <param name="xmlFwUpdateFile">Absolute or relative path to an XML firmware update file.</param>
        /// <returns>The update error code (FwUpdateErrorCode.Ok = 0 means success).</returns>
        public int startVerify(string xmlFwUpdateFile) {
            // The path is marshalled as ANSI; waitOnThread or isRunning tell when the verify
            // thread has ended.
            return NortavioServiceNativeMethods.fedmservice_startVerify(m_handle, xmlFwUpdateFile);
        }


        /// <summary>
        /// Asynchronously start the update process with an update file.
        /// </summary>
        /// <param name="xmlFwUpdateFile">Absolute or relative path to an XML firmware update file.</param>
        /// <returns>The update error code (FwUpdateErrorCode.Ok = 0 means success).</returns>
        public int startUpdate(string xmlFwUpdateFile) {
            // Works like startVerify but starts the update thread, whose progress is reported
            // through the messenger.
            return NortavioServiceNativeMethods.fedmservice_startUpdate(m_handle, xmlFwUpdateFile);
        }


        /// <summary>
        /// Wait for an update or verify thread to exit.
        /// </summary>
        /// <returns>greater or equal zero means success, else an error occurred</returns>
        public int waitOnThread() {
            // Any value of zero or above is success here, unlike the calls that accept only zero.
            return NortavioServiceNativeMethods.fedmservice_waitOnThread(m_handle);
        }


        /// <summary>
        /// Query if the native update or verify is currently running.
        /// </summary>
        /// <returns>The running or not as boolean.</returns>
        /// <exception cref="UnexpectedReturnValueFromNativeMethodException"></exception>
        public bool isRunning() {
            bool isRunning;
            // The running flag is written through the out parameter; the return value only reports
            // whether the query itself worked.
            int result = NortavioServiceNativeMethods.fedmservice_isRunning(m_handle, out isRunning);
            if (result != 0) {
                throw new UnexpectedReturnValueFromNativeMethodException(result, nameof(NortavioServiceNativeMethods.fedmservice_isRunning));
            }
            return isRunning;
        }


        /// <summary>
        /// Destructor
        /// </summary>
        ~FwUpdateModule() {
            // The finalizer releases the native instance only if Dispose has not already zeroed
            // the handle.
            if (m_handle != 0) {
                Dispose();
            }
        }


        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose() {
            if (m_handle != 0) {
                // Zeroing the handle after destruction makes repeated Dispose calls and the
                // finalizer do nothing further.
                m_readerModule.unpairModule(this);
                NortavioServiceNativeMethods.fedmservice_destroyFwUpdateModule(m_handle);
                m_handle = 0;
            }
        }

    } // Class FwUpdateModule


} // Namespace NORTAVIO
