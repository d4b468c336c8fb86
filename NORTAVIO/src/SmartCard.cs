using System;

namespace NORTAVIO
{

    /// <summary>Wrapper class around C-struct <code>SmartCard</code></summary>
    public class SmartCard
    {
        private int readerHandle;

        internal SmartCard(int readerHandle)
        {
            this.readerHandle = readerHandle;
        }
        
        /// <summary>Gets the number of slots for the current active reader.</summary>
		/// <param name="slotCount">Number of counted slots for the current active reader.</param>
		/// <returns><list type="bullet"><item>
		/// 0: Success.
		/// </item>
		/// <item>
		/// 0 &lt;: No success. The value could help you to debug the problem.
		/// </item>
		/// </list></returns>
        public int getSlots(out UInt64 slotCount)
        {
            UIntPtr intSlotCount = UIntPtr.Zero;
            int result = NativeMethods.nortavio_smartCard_getSlots(readerHandle, out intSlotCount);
			slotCount = (UInt64) intSlotCount;
			return result;
        }

        /// <summary>Gets the current selected slot and its status information.
		/// </summary>
		/// <param name="slotNumber">The slot number of the SC device.</param> 
		/// <returns>SmartCardItem: Single SC device with identifier and status information.</returns>
        /// <exception cref="UnexpectedReturnValueFromNativeMethodException">
        ///  Thrown if internal native method returns with error. 
        /// </exception>
        public SmartCardItem getSmartCardItem(UInt32 slotNumber)
        {
            SmartCardItem smartCardItem = new SmartCardItem();
            int result = NativeMethods.nortavio_smartCard_getSmartCardItem(readerHandle, slotNumber, out smartCardItem.internalSmartCardItem);
            if (0 != result) {
                throw new UnexpectedReturnValueFromNativeMethodException(result, "nortavio_smartCard_getSmartCardItem");
            }
			return smartCardItem;
        }

        /// <summary>Creates connection to SmartCard depending on its type.</summary>
        /// <param name="smartCardItem">Single SmartCard device information based on SmartCardItems.
		/// This struct holds at least the slot number of the SmartCard device and its slot type.</param>
		/// <returns>SmartCardHandler: This handler is necessary and used as function parameter to
		/// using any of this services of SmartCard class.</returns>
        public SmartCardHandler createSmartCardHandler(SmartCardItem smartCardItem)
        {
            SmartCardHandlerSafeHandle safeHandle;
            if (0 != NativeMethods.nortavio_smartCard_createSmartCardHandler(readerHandle, ref smartCardItem.internalSmartCardItem, out safeHandle))
            {
                return null;
            }
            if (safeHandle.Ptr == IntPtr.Zero)
                return null;
            return new SmartCardHandler(safeHandle);
        }
    }
}
