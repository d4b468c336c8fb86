using System;
using System.Text;
using NORTAVIO.Utility;

namespace NORTAVIO
{
    /// <summary>
    /// Enables the discovery of connected UDP readers (IP based readers). Only one discoverer can run at a time.
    /// </summary>
    public class UdpManager {
        #region methods

        private static Native_NORTAVIO_IUdpListener udpListener;

        /// <summary>
        /// Starts a discovery for UDP readers connected to the system.
        /// </summary>
        /// <param name="networkType">Type of network, e.g. wifi, ethernet. See UdpNetConfig.NetworkTypeXyz constants</param>
        /// <param name="interfaceAddress">Local IP address used for discovery. Set to "any" for automatic</param>
        /// <param name="listener">Dynamic udp reader event listener. Optionally.</param>
        /// <returns><see cref="NORTAVIO.RETURN_OK"/> if successfull, otherwise some <see href="ReturnValues.html">error code</see>.</returns>
        public static int startDiscover(int networkType, string interfaceAddress, IUdpListener listener) {

            if (listener != null) {
                udpListener.onUdpEvent = (any) => { listener.onUdpEvent(); };
                udpListener.any = IntPtr.Zero;

                return NativeMethods.nortavio_UdpManager_startDiscover(networkType, interfaceAddress, ref udpListener);
            } else
                return NativeMethods.nortavio_UdpManager_startDiscover(networkType, interfaceAddress, IntPtr.Zero);
        }

        /// <summary>
        /// Fetch recently discovered readers.
        /// </summary>
        public static UdpNetConfig popDiscover() {
            var result = new UdpNetConfig();
            NativeMethods.nortavio_UdpManager_popDiscover(ref result.internalUdpNetConfig);
            return result;
        }

        /// <summary>
        /// Count of readers discovered so far.
        /// </summary>
        public static ulong readerCount() {
            return (ulong)NativeMethods.nortavio_UdpManager_readerCount();
        }

        /// <summary>
        /// Stops the current discover for connected UDP readers.
        /// </summary>
        /// <returns><see cref="NORTAVIO.RETURN_OK"/> if successfull, otherwise some <see href="ReturnValues.html">error code</see>.</returns>
        public static int stopDiscover() {
            return NativeMethods.nortavio_UdpManager_stopDiscover();
        }

        /// <summary>
        /// Setup a UDP reader. Netconfig must be valid.
        /// </summary>
        /// <param name="netConfig">Contains hardware address and network configuration.</param>
        /// <param name="reboot">If true, neader restarts to enable configuration immediately.</param>
        /// <returns><see cref="NORTAVIO.RETURN_OK"/> if successfull, otherwise some <see href="ReturnValues.html">error code</see>.</returns>
        public static int setup(UdpNetConfig netConfig, bool reboot) {
            return NativeMethods.nortavio_UdpManager_setup(ref netConfig.internalUdpNetConfig, reboot);
        }

        /// <summary>
        /// Setup a UDP reader with reboot set to true. Netconfig must be valid.
        /// </summary>
        /// <param name="netConfig">Contains hardware address and network configuration.</param>
        /// <returns><see cref="NORTAVIO.RETURN_OK"/> if successfull, otherwise some <see href="ReturnValues.html">error code</see>.</returns>
        public static int setup(UdpNetConfig netConfig) {
            return UdpManager.setup(netConfig, true);
        }

        /// <summary>
        /// Last type of error from UdpManager. Useful for receiving a string description with <see cref="lastErrorText()"/>.
        /// </summary>
        public static int lastError() {
            return NativeMethods.nortavio_UdpManager_lastError();
        }

        /// <summary>
        /// Returns last error as string. If the string is empty, the reason might be in the lower level of the udp library.
        /// If the <see cref="lastError()"/> does not match <see cref="NORTAVIO.RETURN_OK"/> then the cause might be
        /// a misconfigured local network interface (disabled, misconfigured, etc.).
        /// </summary>
        public static string lastErrorText() {
            var builder = new StringBuilder(1024);
            var result = NativeMethods.nortavio_UdpManager_lastErrorText(builder, (UIntPtr)builder.Capacity);
            if (result < 0) {
                throw new UnexpectedReturnValueFromNativeMethodException(result, "nortavio_UdpManager_lastErrorText");
            }
            return builder.ToString();
        }
        #endregion
    }
}
