using System;
using Microsoft.Win32.SafeHandles;

namespace NORTAVIO
{
    /// <summary>Wrapper around C type <code>SmartCardHandler</code>.</summary>
    public class SmartCardHandler : IDisposable
    {
        internal SmartCardHandlerSafeHandle internalSmartCardSafeHandle;

        internal SmartCardHandler(SmartCardHandlerSafeHandle nativeHandle)
        {
            internalSmartCardSafeHandle = nativeHandle;
        }

        /// <summary>Activates the connected reader with it's defaults.
        ///Sends reset command with the following SAM packet: FF 55 03 33 00 69. If the binary data
        /// stream ends with 0x69 then the SAM becomes the master. The reader "listens" after the
        /// the first answer sends reset command. Otherwise the reader returns with an error e.g.
        /// -15251.
        /// </summary>
        /// <param name="requestData">Give SAM packet: FF 55 03 33 00 69 (loop count = 1)</param>
        /// <param name="responseData">Get the response of the tag, if loop count in the request is set to 2.
        /// The second response is the result of the given SAM command request.</param>
		/// <returns><list type="bullet"><item>
		/// 0: Success.
		/// </item>
		/// <item>
		/// 0 &lt;: No success. The value could help you to debug the problem.
		/// </item>
		/// </list></returns>
        /// <exception cref="UnexpectedReturnValueFromNativeMethodException">
        ///  Thrown if internal native method returns with error. 
        /// </exception>
        public int activate(DataBuffer requestData, DataBuffer responseData)
        {
            return NativeMethods.nortavio_SmartCardHandler_activate(internalSmartCardSafeHandle.Ptr, requestData.handle, responseData.handle);
        }

        /// <summary>Deactivates the current activated SmartCard/SAM (destroys only session state).</summary>
		/// <returns><list type="bullet"><item>
		/// 0: Success.
		/// </item>
		/// <item>
		/// 0 &lt;: No success. The value could help you to debug the problem.
		/// </item>
		/// </list></returns>
        /// <exception cref="UnexpectedReturnValueFromNativeMethodException">
        ///  Thrown if internal native method returns with error. 
        /// </exception>
        public int deactivate()
        {
            return NativeMethods.nortavio_SmartCardHandler_deactivate(internalSmartCardSafeHandle.Ptr);
        }

        /// <value>Performs extra APDU command.</value>
        /// <remarks>Need an successful activated SAM to perform this operation. Check out the
		/// function <code>SmartCard.activate(...)</code> for more details.</remarks>
		/// <param name="apduRequestData">APDU request command.</param>
		/// <param name="apduResponseData">APDU response.</param>
		/// <returns><list type="bullet"><item>
		/// 0: Success.
		/// </item>
		/// <item>
		/// 0 &lt;: No success. The value could help you to debug the problem.
		/// </item>
		/// </list></returns>
        /// <exception cref="UnexpectedReturnValueFromNativeMethodException">
        ///  Thrown if internal native method returns with error. 
        /// </exception>
        public int apdu(DataBuffer apduRequestData, DataBuffer apduResponseData)
        {
            return NativeMethods.nortavio_SmartCardHandler_apdu(internalSmartCardSafeHandle.Ptr, apduRequestData.handle, apduResponseData.handle);
        }

        /// <summary>Frees all resources that are allocated only on the MAP level of the <code>SmartCardHandler</code>.</summary>
        public void Dispose()
        {
            internalSmartCardSafeHandle.Dispose();
        }
    }

    // Make sure that original Native C-Struct will be destroyed if not anymore in use.
    internal class SmartCardHandlerSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        public SmartCardHandlerSafeHandle()
            : base(true)
        {
        }

        public IntPtr Ptr => handle;

        protected override bool ReleaseHandle()
        {
            NativeMethods.nortavio_smartCard_destroySmartCardHandler(handle); // release
            handle = IntPtr.Zero;
            return true;
        }
    }
}
