using System;
using System.Collections.Generic;

namespace NORTAVIO
{
    /// <summary>Holds all information about tag events and provides access to
	/// these.</summary> 
	/// <remarks><para>This wrapper class translates high
	/// level descriptions to low level <code>tagEvent_*</code> function calls.</para> 
	/// <para><strong>Function groups:</strong></para>
	/// <para>TagEvent has three groups of functions. One group concerns the reading its buffer
	/// (using readReaderBuffer()). The second group concerns the queue provided by C++ Reader
	/// Module NORTAVIO. The last group concerns an help function to easy use the C++ queue services.</para>
	/// For basic usage of NORTAVIO services see in the following the explanations for these groups.
	/// </remarks>
	public class TagEvent
	{
		private int readerHandle;

		internal TagEvent(int readerHandle)
		{
			this.readerHandle = readerHandle;
		}

        /// <summary>Reads the reader buffer and notify all tags described in it to the user application.
        /// Each notification can be recognized by the corresponding data set. This most important function
        /// is the data interface between RFID reader and application (data processing). Internally this
        /// interface manages all tag events and pushes them continuously to a queue.
        /// User application can access the events by calling requestTagEvent. As data server for the connected
        /// reader this function helps to minimize the amount of consecutive calls to reader and to optimize internal
        /// RFID features for speed.
        /// </summary>
        ///
        /// <remarks>For successful call of this function the module must have been initialized and the connection
        /// to the reader established. The function creates a <code>receiveRfidEvent</code> request with internally
        /// stored parameters. It is recommended to use setTagEventLayouts if you do not want to read the reader
        /// buffer multiple times. Performs a read from reader buffer without trigger a start function call.
        /// <para>Please note: If you only want to read buffer without overwriting reader buffer
        /// please use the extra tagevent_buffer_* functions.</para>
        /// </remarks>
        /// <param name="dataSets">Indicates the count of data sets that are expected back from reader.
        /// This values is <code>&lt;= ReaderBufferLayout::getMaxTagCount()</code>. Set 
        /// <code>receivedTagCount</code> to describe how many tag event items you are to expect.
        /// For example RfidEvent has a standard data set count of 1 (i.e. you can read
        /// 1 tag data). If this value got exceeded while call the function, then oversized
        /// data sets will be ignored. If this value is higher than invalid (empty) data
        /// sets, the communication may take longer for receiving invalid data sets from reader.</param>
        ///
        /// <returns><pre>0</pre> on success. <pre>SR_ERR_NOT_SUPPORTED</pre> if not supported. 
        /// Else error value. Event notify callback remains unused in this case. 
        /// Values: *0=Success, &gt;0=Single Mode only: Detected tag count. 
        /// *SR_ERR_NOT_SUPPORTED=Function not supported. *IF_ERR_BUFFER_ERROR=Command ignored (due to manual mode active). 
        /// *SR_WRN_CMD_SEQUENCE_ERROR=SOD error. Event notify callback remains unused. 
        /// *SR_ERR_BUFFER_OVERFLOW=Retry recommended (expected sets &gt; max count). 
        /// *SR_ERR_RECEIVE_TIMEOUT=Receive arrived too late due to fragmented SOD. 
        /// *SR_ERR_TAGEVENT_ROUGHT_CLEAN=SettingsDB major failure: Critical state. 
        /// *SR_ERR_RECEIVE_COMPLETE=Complete notify call necessary.</returns>
        /// <exception cref="UnexpectedReturnValueFromNativeMethodException">
        ///  Thrown if internal native method returns with error. 
        /// </exception>
        public int readReaderBuffer(UInt64 dataSets)
        {
            return NativeMethods.nortavio_tagEvent_readReaderBuffer(readerHandle, (UIntPtr)dataSets);
        }
		
		/// <summary>Clears reader buffer. This call clears internal stored tag event data.</summary>
		///
		/// <remarks>Internally sends a SOD with <code>&lt;DB&gt;&lt;EB/&gt;&lt;/DB&gt;</code>.
		/// Can be used for clearing. Status of auxiliary signals are not affected. In case of
		/// changing signal state, an extra signal message will be send.</remarks> 
		/// <returns><list type="bullet"><item>
		/// 0: Success.
		/// </item>
		/// <item>
		/// 0 &lt;: No success. The value could help you to debug the problem.
		/// </item>
		/// </list></returns> 
		/// <exception cref="UnexpectedReturnValueFromNativeMethodException">
		/// Thrown if internal native method returns with error. 
		/// </exception>
		public int clearReaderBuffer()
		{
			return NativeMethods.nortavio_tagEvent_clearReaderBuffer(readerHandle);
		}
		
		/// <summary>Clears buffer and "resynchronise" the module to tag event service on the
		/// reader. Stops a started RfidEvent. We recommend to call this function after switching off the
		/// reader's power or if you have any reader communication malfunction.</summary> 
		/// <returns><list type="bullet"><item>
		/// 0: Success.
		/// </item>
		/// <item>
		/// 0 &lt;: No success. The value could help you to debug the problem.
		/// </item>
		/// </list></returns>
		/// <exception cref="UnexpectedReturnValueFromNativeMethodException">
		/// Thrown if internal native method returns with error. 
		/// </exception> 
		public int initializeReaderBuffer()
		{
			return NativeMethods.nortavio_tagEvent_initializeReaderBuffer(readerHandle);
		}

		/// <summary>Reads the reader buffer.</summary>
		/// 
		/// <param name="bufferInfo">Hold all information about reader buffer and buffer layout.</param>
		/// <returns>Not specified yet.</returns>
		/// <exception cref="UnexpectedReturnValueFromNativeMethodException">
		/// Thrown if internal native method returns with error. 
		/// </exception>
		public int readReaderBufferInfo(BufferInfo bufferInfo)
		{
			return NativeMethods.nortavio_tagEvent_readReaderBufferInfo(readerHandle, ref bufferInfo.internalBufferInfo);
		}


		/// <summary>Starts a new RFID event with the specified scan time.</summary>
		///
		/// <remarks>Circumstance changes of internal reader state during this call will be ignory.
		/// Effected command maintain its status, which was given in the beginning of this call.
		/// If an tag service is still running, then the <code>SR_ERR_TAGEVENT_TAG_SERVICECONFLICT</code>
		/// error code occur.</remarks>
		///
		/// <param name="scanTime">Scan Time in msec of new RFID Event. <code>0</code> scan stops immediately.
		/// <code>&lt;=0xFFFDFFFD</code> scans for this time span.</param>
		///
		/// <returns><list type="bullet"><item>
		/// 0: Success.
		/// </item>
		/// <item>
		/// 0 &lt;: No success. The value could help you to debug the problem.
		/// </item>
		/// </list></returns>
		/// <exception cref="UnexpectedReturnValueFromNativeMethodException">
		/// Thrown if internal native method returns with error. 
		/// </exception>
		public int triggerStartRfidEvent(int scanTime)
		{
			return NativeMethods.nortavio_tagEvent_triggerStartRfidEvent(readerHandle, scanTime);
		}

        /// <summary>Wrapper for nortavio_tagEvent_triggerStartRfidEvent, only that it does not allow setting a
        /// ScanTime. The function triggerStartRfidEvent(Scantime) will be called with
        /// scanTime = 0x00000000, which is an endless scanning mode. Each call of
        /// triggerStopRfidEvent() will stop scanning.</summary>
        ///
        /// <remarks>Each time the TagEvent changes, a TagEvent Notify is activated. These can
        /// be recognized either by the program itself or by the TagEvent-NotifySignal
        /// function that can be set with setTagEventNotifySignal().</remarks>
        /// <returns><list type="bullet"><item>
        /// 0: Success.
        /// </item>
        /// <item>
        /// 0 &lt;: No success. The value could help you to debug the problem.
        /// </item>
        /// </list></returns>
        /// <exception cref="UnexpectedReturnValueFromNativeMethodException">
        /// Thrown if internal native method returns with error. 
        /// </exception>
        public int triggerStartRfidEvent()
        {
            return triggerStartRfidEvent(0);
        }

        /// <summary>Stops a continuously running RFID event.</summary>
        ///
        /// <returns><list type="bullet"><item>
		/// 0: Success.
		/// </item>
		/// <item>
		/// 0 &lt;: No success. The value could help you to debug the problem.
		/// </item>
		/// </list></returns>
        /// <exception cref="UnexpectedReturnValueFromNativeMethodException">
        /// Thrown if internal native method returns with error. 
        /// </exception>
        public int triggerStopRfidEvent()
        {
            return NativeMethods.nortavio_tagEvent_triggerStopRfidEvent(readerHandle);
        }

        /// <summary>Starts a new barcode reader event with the specified scan time.</summary>
		///
		/// <remarks>Circumstance changes of internal reader state during this call will be ignory.
		/// Effected command maintain its status, which was given in the beginning of this call.</remarks>
		///
		/// <param name="scanTime">Scan Time in msec of new barcode event. A scanTime value
		/// <code>0</code> Scans immediately (single shot) until data are read.
		/// <code>&lt;=0xFFFDFFFD</code> scans for this time span. If an barcode event was still running, it is
		/// stopped and the new will be started as soon the receive event was called.
		/// Please look at the receive description for more information.</param>
		///
		/// <returns><list type="bullet"><item>
		/// 0: Success.
		/// </item>
		/// <item>
		/// 0 &lt;: No success. The value could help you to debug the problem.
		/// </item>
		/// </list></returns>
		/// <exception cref="UnexpectedReturnValueFromNativeMethodException">
		/// Thrown if internal native method returns with error. 
		/// </exception>
		public int triggerStartBarcodeEvent(int scanTime)
		{
			return NativeMethods.nortavio_tagEvent_triggerStartBarcodeEvent(readerHandle, scanTime);
        }
		
		/// <summary>
		/// Changes reader tag event layout for new operation mode e.g. change
		/// RFID events to Barcode or hybrid, number of tags, data sections etc.
		/// {@link NORTAVIO::TagEventLayout} gives an overview about changeable settings.
		/// </summary>
		/// <param name="tagEventLayout">The new layout of tag items.</param>
        /// <param name="scanEngine">(...)</param>
        /// <returns><list type="bullet">
		///	<item>0: No success. The value could help you to debug the
		/// 	problem.</item></list></returns>
		/// <exception cref="UnexpectedReturnValueFromNativeMethodException">
		///  Thrown if internal native method returns with error. 
		/// </exception>
		public int changeReaderTagEventLayout(TagEventLayout tagEventLayout, int scanEngine)
		{
			return NativeMethods.nortavio_tagEvent_changeReaderTagEventLayout(readerHandle, ref tagEventLayout.internalTagEventLayout, scanEngine);
		}

		/// <summary>Clears the reader event queue.</summary>
		/// 
		/// <remarks>If event notification is used, please note that it is necessary
		/// to read all tag event items from the queue, before the next event message
		/// can arrive. After reading all event items, a messages of type
		/// <code>NORTAVIO::evtMsgTagReceiveComplete</code> is sent. The notification
		/// mechanism is activated by calling
		/// <code>TagEvent::setTagEventNotifySignal</code>.
		/// </remarks>
		public void clearQueue()
		{
			NativeMethods.nortavio_tagEvent_clearQueue(readerHandle);
		}
		
		/// <summary>Sets a limit to the maximum item count in the reader event queue.</summary>
		/// 
		/// <remarks>If the maximum item count is exceeded, further tag items are stored by
		/// overwriting the oldest item in the queue. Thus the recent items are
		/// always stored in the queue while the queue size is always limited to
		/// the maximum item count. In case of event notification it is
		/// recommended to process each new item as quickly as possible, since
		/// the radio is switched off until the local buffer is empty again. Please
		/// note: Color and Buzzer signals are on during RFID and Barcode event
		/// anyway, but not during find transponders.
		/// </remarks>
		/// 
		/// <param name="max">The item count limit.</param>
		public void setQueueMaxItemCount(UInt64 max)
		{
			NativeMethods.nortavio_tagEvent_setQueueMaxItemCount(readerHandle, (UIntPtr) max);
		}

		/// <summary>Gets the current limit to the maximum item count in the reader event queue.</summary>
		/// 
		/// <returns>The maximum item count.</returns>
		/// <exception cref="UnexpectedReturnValueFromNativeMethodException">
		/// Thrown if internal native method returns with error. 
		/// </exception>
		public UInt64 queueMaxItemCount()
		{
			UIntPtr maxItemCount = UIntPtr.Zero;
			
			int res = NativeMethods.nortavio_tagEvent_queueMaxItemCount(readerHandle, out maxItemCount);
			if (0 != res) {
				throw new UnexpectedReturnValueFromNativeMethodException(res, "nortavio_tagEvent_queueMaxItemCount");
			}
			return maxItemCount.ToUInt64();
		}

		/// <summary>Gets the count of the remaining items in the reader event queue.
		/// <para>
		/// If "Event Notification" is not deactivated, the message "Tag receive complete" is
		/// sent after reading the recent item. This message can be recognized by the return value
		/// of the function <code>tagEvent_popItem()</code> that is SR_wrnTAGEVENTQUEUE_EMPTY.
		/// "Event Notification" is activated by calling the function nortavio_tagEvent_triggerStartRfidEvent()
		/// or by changing the value <code>il_NotifyMask</code> within the RFID message.
		/// </para>
		/// </summary>
		///
		/// <returns>The item count.</returns>
		/// <exception cref="UnexpectedReturnValueFromNativeMethodException">
		/// Thrown if internal native method returns with error. 
		/// </exception>
		public UInt64 queueItemCount()
		{
			UIntPtr itemCount = UIntPtr.Zero;
			
			int res = NativeMethods.nortavio_tagEvent_queueItemCount(readerHandle, out itemCount);
			if (0 != res) {
				throw new UnexpectedReturnValueFromNativeMethodException(res, "nortavio_tagEvent_queueItemCount");
			}
			return itemCount.ToUInt64();
		}
		
		/// <summary>Pops the first item of the reader tag event queue.</summary>
		/// 
		/// <remarks><para>If no item could be read, then return value <code> NORTAVIO::SR_wrnTAGEVENTQUEUE_EMPTY </code>
		/// is given back if no error occurs. In this case item is set to <code>NORTAVIO::EInvalid</code>.
		/// It should be noticed to take care for the lifetime of the returned object. The object is invalidated
		/// when calling tag event methods that manipulate the data in the event queue!<br/>
		/// Note: If notification is used please note that it is necessary to read all items in
		/// the queue before the next event message can arrive. After reading all items, an
		/// own message </para>
		/// <p><code>NORTAVIO::evtMsgTagReceiveComplete</code>
		/// </p>
		/// <para>will be send. The notification is activated by calling <code>
		/// NORTAVIO::TagEvent::setTagEventNotifySignal()</code>.</para></remarks> 
		/// 
		/// <returns>
		/// <list type="bullet">
		/// 	<item>The last active tag event item. 
		/// 	</item>
		/// 	<item>
		/// 	<code>NORTAVIO::EInvalid</code> if queue empty or notification not activated.</item></list></returns>
		/// <exception cref="UnexpectedReturnValueFromNativeMethodException">
		///  Thrown if internal native method returns with error. 
		/// </exception>
		public TagEventItem popItem()
		{
			Native_NORTAVIO_TagEventItem nativeTagEventItem = default(Native_NORTAVIO_TagEventItem);
			int res = NativeMethods.nortavio_tagEvent_popItem(readerHandle, ref nativeTagEventItem);
			if (res < 0) {
				throw new UnexpectedReturnValueFromNativeMethodException(res, "nortavio_tagEvent_popItem");
			}
			if (res != 0)
				return null;
			return new TagEventItem(ref nativeTagEventItem);
		}

		public NORTAVIO.TagHandler.ThBase createTagHandler(TagEventItem tagEventItem)
		{
			TagHandlerSafeHandle safeHandle;
			int res = NativeMethods.nortavio_hm_createTagHandler(readerHandle, ref tagEventItem.internalTagEventItem.m_tag, out safeHandle);
			if (res != 0)
				throw new UnexpectedReturnValueFromNativeMethodException(res, "nortavio_hm_createTagHandler");
			return Internal.TagHandlerHelper.createTagHandler(safeHandle);
		}
	}
	
	public class TagEventItem
	{
		internal Native_NORTAVIO_TagEventItem internalTagEventItem;
		private TagItem m_tag;
		private DateTime m_dateTime;
		private SectorDataBlocks m_dbUser;
		private SectorDataBlocks m_dbEpc;
		private SectorDataBlocks m_dbTid;
		private SectorInput m_input;
		private SectorDirection m_direction;
		private TagEventSignals m_evtSignals;

		public TagEventItem()
		{
			internalTagEventItem = default(Native_NORTAVIO_TagEventItem);
			m_tag = new TagItem(ref internalTagEventItem.m_tag);
			m_dateTime = new DateTime(ref internalTagEventItem.m_dateTime);
			m_dbUser = new SectorDataBlocks(ref internalTagEventItem.m_dbUser);
			m_dbEpc = new SectorDataBlocks(ref internalTagEventItem.m_dbEpc);
			m_dbTid = new SectorDataBlocks(ref internalTagEventItem.m_dbTid);
			m_input = new SectorInput(ref internalTagEventItem.m_input);
			m_direction = new SectorDirection(ref internalTagEventItem.m_direction);
			m_evtSignals = new TagEventSignals(ref internalTagEventItem.m_evtSignals);
		}
		
		
		internal TagEventItem(ref Native_NORTAVIO_TagEventItem tagEventItemStruct)
		{
			internalTagEventItem = tagEventItemStruct;
			m_tag = new TagItem(ref tagEventItemStruct.m_tag);
			m_dateTime = new DateTime(ref tagEventItemStruct.m_dateTime);
			m_dbUser = new SectorDataBlocks(ref tagEventItemStruct.m_dbUser);
			m_dbEpc = new SectorDataBlocks(ref tagEventItemStruct.m_dbEpc);
			m_dbTid = new SectorDataBlocks(ref tagEventItemStruct.m_dbTid);
			m_input = new SectorInput(ref tagEventItemStruct.m_input);
			m_direction = new SectorDirection(ref tagEventItemStruct.m_direction);
			m_evtSignals = new TagEventSignals(ref tagEventItemStruct.m_evtSignals);
		}
		
		public TagItem tag()
		{
			return m_tag;
		}
		
		public DateTime dateTime()
		{
			return m_dateTime;
		}

		public SectorDataBlocks dbUser()
		{
			return m_dbUser;
		}

		public SectorDataBlocks dbEpc()
		{
			return m_dbEpc;
		}
		
		public SectorDataBlocks dbTid()
		{
			return m_dbTid;
		}

		public SectorInput input()
		{
			return m_input;
		}
		
		public SectorDirection direction()
		{
			return m_direction;
		}
		
		public TagEventSignals evtSignals()
		{
			return m_evtSignals;
		}

		///<summary>Gets a pointer to an array of data that can be collected while receiving data from tags 
		/// during an RfidEvent (type of <code>readReaderBuffer()</code>).</summary>
		///
		/// <returns>A list of RSSI-value elements.</returns>
		public List<RssiItem> rssiValues()
		{
			return this.m_tag.rssiValues();
		}

		public class SectorDataBlocks
		{
			internal Native_NORTAVIO_TagEventItem_SectorDataBlocks internalSectorDataBlocks;
			
			internal SectorDataBlocks(ref Native_NORTAVIO_TagEventItem_SectorDataBlocks sectorDataBlocks)
			{
				internalSectorDataBlocks = sectorDataBlocks;
			}

			public byte[] blocks()
			{
			    int count = (int)((uint) internalSectorDataBlocks.m_blocksSize);
			    byte[] res = new byte[count];
			    Array.Copy(internalSectorDataBlocks.m_blocks, 0, res, 0, count);
			    return res;
			}
			
			public UInt64 blockAddress()
			{
				return (UInt64) internalSectorDataBlocks.m_blockAddress;
			}
			
			public UInt64 blockSize()
			{
				return (UInt64) internalSectorDataBlocks.m_blockSize;
			}

			public UInt64 blockCount()
			{
				return (UInt64) internalSectorDataBlocks.m_blockCount;
			}
			
			public bool isValid()
			{
				return (internalSectorDataBlocks.m_blocks != null) && ((UInt64) internalSectorDataBlocks.m_blocksSize != 0);
			}
		}

		public class SectorInput
		{
			internal Native_NORTAVIO_TagEventItem_SectorInput internalSectorInput;
			
			internal SectorInput(ref Native_NORTAVIO_TagEventItem_SectorInput sectorInput)
			{
				this.internalSectorInput = sectorInput;
			}

			public uint input()
			{
				return internalSectorInput.m_input;
			}
			
			public int state()
			{
				return internalSectorInput.m_state;
			}
			
			public bool isValid()
			{
				return (internalSectorInput.m_state >= 0);
			}
		}



		public class SectorDirection
		{
			internal Native_NORTAVIO_TagEventItem_SectorDirection internalSectorDirection;

			internal SectorDirection(ref Native_NORTAVIO_TagEventItem_SectorDirection sectorDirection)
			{
				this.internalSectorDirection = sectorDirection;
			}

			public int direction()
			{
				return internalSectorDirection.m_direction;
			}
			
			public bool isValid()
			{
				return (internalSectorDirection.m_direction >= 0);
			}
		}

	}
}
