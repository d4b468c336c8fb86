using System;
using System.Text;
using NORTAVIO.Utility;

namespace NORTAVIO {
    /// <summary>
    /// Enables discovery of readers over usb for the internal NORTAVIOIt usb listener.
    /// </summary>
    public class UsbManager {
        #region methods

        private static Native_NORTAVIO_IUsbListener usbListener;

        /// <summary>
        /// Starts a discovery for USB readers connected to the system.
        /// The only supported mode for the internal NORTAVIOIt usb listener.
        /// </summary>
        /// <param name="listener">Usb reader event listener. Optionally.</param>
        /// <returns><see cref="NORTAVIO.RETURN_OK"/> if successfull, otherwise some <see href="ReturnValues.html">error code</see>.</returns>
        public static int startDiscover(IUsbListener listener = null) {

            if (listener != null) {
                usbListener.onUsbEvent = (any) => { listener.onUsbEvent(); };
                usbListener.any = IntPtr.Zero;
             
                return NativeMethods.nortavio_UsbManager_startDiscover(ref usbListener);
            }
            else
                return NativeMethods.nortavio_UsbManager_startDiscover(IntPtr.Zero);
        }

        /// <summary>
        /// Count of readers discovered so far.
        /// </summary>
        public static ulong readerCount() {
            return (ulong)NativeMethods.nortavio_UsbManager_readerCount();
        }

        /// <summary>
        /// Fetch recently discovered readers.
        /// </summary>
        /// <returns></returns>
        public static UsbScanInfo popDiscover() {
            var result = new UsbScanInfo();
            NativeMethods.nortavio_UsbManager_popDiscover(out result.internalUsbScanInfo);
            return result;
        }


        /// <summary>
        /// Stops the current discover for connected USB readers.
        /// </summary>
        /// <returns><see cref="NORTAVIO.RETURN_OK"/> if successfull, otherwise some <see href="ReturnValues.html">error code</see>.</returns>
        public static int stopDiscover() {
            return NativeMethods.nortavio_UsbManager_stopDiscover();
        }

        /// <summary>
        /// Last type of error from UsbManager. Useful for receiving a string description with <see cref="lastErrorText()"/>.
        /// </summary>
        public static int lastError() {
            return NativeMethods.nortavio_UsbManager_lastError();
        }

        public static string lastErrorText() {
            var builder = new System.Text.StringBuilder(1024);
            var result = NativeMethods.nortavio_UsbManager_lastErrorText(builder, (UIntPtr)builder.Capacity);
            if (result < 0) {
                throw new UnexpectedReturnValueFromNativeMethodException(result, "nortavio_UsbManager_lastErrorText");
            }
            return builder.ToString();
        }
        #endregion
    }
}
