/*
 * Holds a function unit address as a native struct that the library fills in, plus a cursor for
 * walking its channel path outward from the reader output. readerOutput resets the cursor to the
 * first channel and nextFunitOutput advances it, so a walk must start with readerOutput. Both
 * return UnknownChannel once the cursor passes the stored channel count.
 */
using System;
using NORTAVIO.Internal;

namespace NORTAVIO.FunctionUnit
{
	/*
	 * <c>FunctionUnitAddress</c> uniquely addresses a Function Unit element within
	 * a specific configuration.
	 */ 
	public class FunitAddress
	{
		/// <summary>
		/// All bits set, which equals ulong.MaxValue; it is used as the "no channel" result.
		/// </summary>
		public const ulong UnknownChannel   = ~(ulong)0;

		// Struct must be assigned directly. Private member would not work.
		// m_channels is currently only accessed by the C++ lib.
		internal Native_NORTAVIO_FunctionUnit_FunitAddress internalFunitAddress;

		public FunitAddress()
		{
			// Starting with the cursor at UnknownChannel and a zero channel count leaves the
			// address invalid until the native side fills it.
			internalFunitAddress.m_idx              = (UIntPtr)(UnknownChannel);
			internalFunitAddress.m_channelsSize     = UIntPtr.Zero; // == 0 (invalid)
			internalFunitAddress.m_description      = "";
		}

		/**
		 * Clears the Funit address.
		 */
		public void clear()
		{
			// Only the channel count and description are reset. A zero count is enough for isValid
			// to report false and for both channel getters to return UnknownChannel.
			internalFunitAddress.m_channelsSize     = UIntPtr.Zero;
			internalFunitAddress.m_description      = "";
		}


		public bool isValid()
		{
			return ( (ulong)internalFunitAddress.m_channelsSize != 0 );
		}

		/*
		 * Returns the reader channel to which the funit element is substantively connected.
		 */
		public ulong readerOutput()
		{
			// Example: channels {2, 5} with count 2 give readerOutput 2, then nextFunitOutput 5,
			// then UnknownChannel.
			internalFunitAddress.m_idx = UIntPtr.Zero;
			int idx = (int)(uint)internalFunitAddress.m_idx;

			if (idx >= (int)(uint)internalFunitAddress.m_channelsSize)
			{
				return UnknownChannel;
			}
			return (ulong)internalFunitAddress.m_channels[idx];
		}

		/*
		 * Increases the output index and returns the following substantive channel for the
		 * next funit element in the queue.
		 */
		public ulong nextFunitOutput()
		{
			internalFunitAddress.m_idx = (UIntPtr)((ulong)internalFunitAddress.m_idx + 1);
			int idx = (int)(uint)internalFunitAddress.m_idx;

			if ( idx >= (int)(uint)internalFunitAddress.m_channelsSize)
			{
				return UnknownChannel;
			}
			return (ulong)internalFunitAddress.m_channels[idx];
		}

		/*
		 * Returns a string summarizing the function unit address.
		 */
		public string toString()
		{
			using (var buffer = new NortavioStringBuffer())
			{
				int ret = NativeMethods.nortavio_FunctionUnit_FunitAddress_toString(ref internalFunitAddress, buffer.Ptr);

				if (ret != 0)
				{
					throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_FunctionUnit_FunitAddress_toString");
				}
				return buffer.getString();
			}
		}

		/*
		 * The description contains the path in an encoded manor:
		 * It constitutes of three or more hex numbers each 2 bytes with lower bytes first, preceded by an 8-bit
		 * field type:
		 *    F100: First word of the scan path, e.g. F10000 is the ID of the first reader output, F20000 the ID
		 *    of the second output. After this first word, one 2-byte word is added to the scan path when using 
		 *    a Mux module, with the lower 8 bits equalling the selected antenna channel on the Mux (reader channel F2).
		 *    
		 *    FE00: A path ID containing valid channel IDs.
		 *
		*/
		public string description()
		{
			return internalFunitAddress.m_description;
		}
	};
}
