/*
 * Wraps a native reader library for Bluetooth LE discovery, Brm queue handling, reader clock
 * access and serial port listing. The static BluetoothLeManager and ComManager methods call native
 * functions directly. Brm and Clock keep the reader handle given at construction and pass it with
 * every call. Results arrive in native structs held in an internal field of each wrapper, which
 * the getters read and the setters and clear methods write. BrmItem splits one native item into a
 * tag wrapper and sector wrappers. Native codes are either returned to the caller or, for queries
 * that must succeed, turned into UnexpectedReturnValueFromNativeMethodException.
 */
using System;
using System.Collections.Generic;

namespace NORTAVIO
{
    public class BluetoothLeManager
    {
        /// <summary>
        /// Static, so the forwarding delegate is shared by every caller and stays referenced until
        /// a later startDiscover with a listener replaces it.
        /// </summary>
        private static Native_NORTAVIO_IBluetoothLeListener bleListener;

        /// <summary>
        /// Same pattern as reader notification: with a listener, a lambda forwards to
        /// onBluetoothLeEvent and the struct is passed by ref with a zero context pointer; without
        /// one, a null pointer is passed. The native code is returned unchecked.
        /// </summary>
        public static int startDiscover(IBluetoothLeListener listener = null)
        {
            if (listener != null)
            {
                bleListener.onBluetoothLeEvent = (nint any) =>
                {
                    listener.onBluetoothLeEvent();
                };

                bleListener.any = System.IntPtr.Zero;

                return NativeMethods.nortavio_BluetoothLeManager_startDiscover(ref bleListener);
            }
            else
            {
                return NativeMethods.nortavio_BluetoothLeManager_startDiscover(System.IntPtr.Zero);
            }
        }

        public static BluetoothLeScanInfo popDiscover()
        {
            // The constructor clears the record before the native call fills it by ref. The call's
            // return value is not passed on, so callers inspect isValid, isNewReader or
            // isReaderGone on the result.
            BluetoothLeScanInfo info = new BluetoothLeScanInfo();
            NativeMethods.nortavio_BluetoothLeManager_popDiscover(ref info.internalBluetoothLeScanInfo);
            return info;
        }

        public static ulong readerCount()
        {
            // The native count arrives as a pointer-sized value and is widened to ulong.
            return ((UIntPtr)NativeMethods.nortavio_BluetoothLeManager_readerCount()).ToUInt64();
        }

        public static int stopDiscover()
        {
            return NativeMethods.nortavio_BluetoothLeManager_stopDiscover();
        }

        public static int lastError()
        {
            return NativeMethods.nortavio_BluetoothLeManager_lastError();
        }

        public static string lastErrorText()
        {
            // The builder's capacity of 1024 is passed as the buffer size. A negative return
            // throws; any other value is ignored and the builder's text is returned.
            System.Text.StringBuilder s = new System.Text.StringBuilder(1024);
            Int32 retVal = NativeMethods.nortavio_BluetoothLeManager_lastErrorText(s, (UIntPtr)s.Capacity);
            if (retVal < 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_BluetoothLeManager_lastErrorText");
            }
            return s.ToString();
        }
    }

    /// <summary>
    /// One discovery result: reader type, device id, MAC address, local name, and a state code
    /// where 1 marks a newly found reader and 2 a reader that has gone.
    /// </summary>
    public class BluetoothLeScanInfo
    {
        internal Native_NORTAVIO_BluetoothLeScanInfo internalBluetoothLeScanInfo;

        public const int NetworkTypeUnknown = 0;

        public const int NetworkTypeEthernet = 1;

        public const int NetworkTypeWifi = 2;

        public BluetoothLeScanInfo()
        {
            internalBluetoothLeScanInfo = new Native_NORTAVIO_BluetoothLeScanInfo();
            clear();
        }

        /// <summary>
        /// Wraps an existing native record as is, without clearing it.
        /// </summary>
        internal BluetoothLeScanInfo(ref Native_NORTAVIO_BluetoothLeScanInfo nativeBluetoothLeScanInfo)
        {
            internalBluetoothLeScanInfo = nativeBluetoothLeScanInfo;
        }

        public UInt32 readerType()
        {
            return internalBluetoothLeScanInfo.m_readerType;
        }

        public UInt32 deviceId()
        {
            return internalBluetoothLeScanInfo.m_deviceId;
        }

        public string macAddress()
        {
            return internalBluetoothLeScanInfo.m_macAddress;
        }

        public string localName()
        {
            return internalBluetoothLeScanInfo.m_localName;
        }

        public Connector connector()
        {
            // The connector is built from the stored MAC address, so a cleared record passes an
            // empty string.
            return Connector.createBluetoothLeConnector(internalBluetoothLeScanInfo.m_macAddress);
        }

        /// <summary>
        /// State 0 is neither new (1) nor gone (2), and the empty MAC makes isValid return false.
        /// </summary>
        public void clear()
        {
            internalBluetoothLeScanInfo.m_state = 0;
            internalBluetoothLeScanInfo.m_readerType = 0;
            internalBluetoothLeScanInfo.m_deviceId = 0;
            internalBluetoothLeScanInfo.m_macAddress = "";
            internalBluetoothLeScanInfo.m_localName = "";
        }

        public bool isValid()
        {
            // Validity rests only on the MAC address being non-empty; reader type, id and name are
            // not checked.
            return string.IsNullOrEmpty(internalBluetoothLeScanInfo.m_macAddress) == false;
        }

        public bool isNewReader()
        {
            return internalBluetoothLeScanInfo.m_state == 1;
        }

        public bool isReaderGone()
        {
            return internalBluetoothLeScanInfo.m_state == 2;
        }

        public string readerTypeToString()
        {
            return NORTAVIO.ReaderType.toString(internalBluetoothLeScanInfo.m_readerType);
        }

        public string deviceIdToHexString()
        {
            // The X8 format gives eight uppercase hex digits, zero-padded: device id 0x1A2B
            // becomes 00001A2B.
            return internalBluetoothLeScanInfo.m_deviceId.ToString("X8");
        }

        public void setDeviceId(UInt32 id)
        {
            internalBluetoothLeScanInfo.m_deviceId = id;
        }

        public void setMacAddress(string macAddr)
        {
            internalBluetoothLeScanInfo.m_macAddress = macAddr;
        }

        public void setReaderType(UInt32 type)
        {
            internalBluetoothLeScanInfo.m_readerType = type;
        }

        public void setLocalName(string localName)
        {
            internalBluetoothLeScanInfo.m_localName = localName;
        }
    }

    /// <summary>
    /// Per-reader wrapper for the Brm buffer and queue. Buffer commands return their native code.
    /// Queue size queries throw on failure, and popItem throws only on negative codes.
    /// </summary>
    public class Brm
    {
        private int readerHandle;

        internal Brm(int readerHandle)
        {
            this.readerHandle = readerHandle;
        }

        public int readReaderBuffer(ulong dataSets)
        {
            // dataSets is converted to the native size type; the return code goes back to the
            // caller unchecked.
            return NativeMethods.nortavio_brm_readReaderBuffer(readerHandle, (UIntPtr)dataSets);
        }

        public int clearReaderBuffer()
        {
            return NativeMethods.nortavio_brm_clearReaderBuffer(readerHandle);
        }

        public int initializeReaderBuffer()
        {
            return NativeMethods.nortavio_brm_initializeReaderBuffer(readerHandle);
        }

        public int readReaderBufferInfo(BufferInfo bufferInfo)
        {
            // Fills the caller's BufferInfo in place through its internal native struct.
            return NativeMethods.nortavio_brm_readReaderBufferInfo(readerHandle, ref bufferInfo.internalBufferInfo);
        }

        public int triggerNotification()
        {
            return NativeMethods.nortavio_brm_triggerNotification(readerHandle);
        }

        public void setSendAcknowlegdeToBrmEvent_0x22(bool yes)
        {
            NativeMethods.nortavio_brm_setSendAcknowlegdeToBrmEvent_0x22(readerHandle, yes);
        }

        public void clearQueue()
        {
            NativeMethods.nortavio_brm_clearQueue(readerHandle);
        }

        public void setQueueMaxItemCount(ulong max)
        {
            NativeMethods.nortavio_brm_setQueueMaxItemCount(readerHandle, (UIntPtr)max);
        }

        public ulong queueMaxItemCount()
        {
            UIntPtr intMax = System.UIntPtr.Zero;
            int retVal = NativeMethods.nortavio_brm_queueMaxItemCount(readerHandle, out intMax);
            if (retVal != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_brm_queueMaxItemCount");
            }
            return intMax.ToUInt64();
        }

        public ulong queueItemCount()
        {
            UIntPtr intCount = System.UIntPtr.Zero;
            int retVal = NativeMethods.nortavio_brm_queueItemCount(readerHandle, out intCount);
            if (retVal != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_brm_queueItemCount");
            }
            return intCount.ToUInt64();
        }

        /// <summary>
        /// A negative code throws, zero returns null, and a positive code wraps the filled struct
        /// in a new BrmItem, so a caller can pop in a loop until null comes back.
        /// </summary>
        public BrmItem popItem()
        {
            Native_NORTAVIO_BrmItem intBrmItem = new Native_NORTAVIO_BrmItem();
            int intRetVal = NativeMethods.nortavio_brm_popItem(readerHandle, ref intBrmItem);
            if (intRetVal < 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(intRetVal, "nortavio_brm_popItem");
            }
            if (intRetVal == 0)
            {
                return null;
            }
            BrmItem item = new BrmItem(ref intBrmItem);
            return item;
        }

        /// <summary>
        /// Passes the item's native tag by ref to create a native tag handler. A nonzero code
        /// throws; otherwise TagHandlerHelper turns the safe handle into a typed handler.
        /// </summary>
        public NORTAVIO.TagHandler.ThBase createTagHandler(BrmItem brmItem)
        {
            TagHandlerSafeHandle handle;
            int retVal = NativeMethods.nortavio_hm_createTagHandler(readerHandle, ref brmItem.internalBrmItem.m_tag, out handle);
            if (retVal != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_hm_createTagHandler");
            }
            else
            {
                return NORTAVIO.Internal.TagHandlerHelper.createTagHandler(handle);
            }
        }
    }

    /// <summary>
    /// One popped queue record: the native struct, plus a tag wrapper and one wrapper per sector.
    /// All are built once in the constructor, and each getter returns the same stored object every
    /// time.
    /// </summary>
    public class BrmItem
    {
        internal Native_NORTAVIO_BrmItem internalBrmItem;

        internal TagItem m_tag;

        DateTime m_dateTime;

        SectorDataBlocks m_dataBlocks;

        SectorAntennas m_antennas;

        SectorInput m_input;

        SectorMac m_mac;

        SectorScannerId m_scannerId;

        SectorDirection m_direction;

        public NORTAVIO.TagItem tag()
        {
            return m_tag;
        }

        public SectorDataBlocks dataBlocks()
        {
            return m_dataBlocks;
        }

        public DateTime dateTime()
        {
            return m_dateTime;
        }

        public SectorAntennas antennas()
        {
            return m_antennas;
        }

        public SectorInput input()
        {
            return m_input;
        }

        public SectorMac mac()
        {
            return m_mac;
        }

        public SectorScannerId scannerId()
        {
            return m_scannerId;
        }

        public SectorDirection direction()
        {
            return m_direction;
        }

        public List<NORTAVIO.RssiItem> rssiValues()
        {
            return m_tag.rssiValues();
        }

        internal BrmItem(ref Native_NORTAVIO_BrmItem nativeBrmItem)
        {
            internalBrmItem = nativeBrmItem;
            // Every wrapper is built from its matching sub-struct of the stored record, so no
            // getter needs a further native call.
            m_tag = new TagItem(ref internalBrmItem.m_tag);

            m_dataBlocks = new SectorDataBlocks(ref internalBrmItem.m_dataBlocks);
            // DateTime here resolves to the library's own type in this namespace, which takes a
            // native struct by ref; it is not System.DateTime.
            m_dateTime = new DateTime(ref internalBrmItem.m_dateTime);
            m_antennas = new SectorAntennas(ref internalBrmItem.m_antennas);
            m_input = new SectorInput(ref internalBrmItem.m_input);
            m_mac = new SectorMac(ref internalBrmItem.m_mac);
            m_scannerId = new SectorScannerId(ref internalBrmItem.m_scannerId);
            m_direction = new SectorDirection(ref internalBrmItem.m_direction);
        }

        internal string getIddAsString()
        {
            // BitConverter gives hyphen-separated uppercase hex over the first m_iddSize bytes.
            // For example, bytes E0 and 04 with size 2 give E0-04.
            return BitConverter.ToString(internalBrmItem.m_tag.m_idd, 0, (int)(UIntPtr)internalBrmItem.m_tag.m_iddSize);
        }

        public class SectorDataBlocks
        {
            internal Native_NORTAVIO_BrmItem_SectorDataBlocks internalSectorDataBlocks;

            internal SectorDataBlocks(ref Native_NORTAVIO_BrmItem_SectorDataBlocks sectorDataBlocks)
            {
                internalSectorDataBlocks = sectorDataBlocks;
            }

            /// <summary>
            /// Returns a new array holding the first m_blocksSize bytes, so the caller can change
            /// it without affecting the item. blockSize and blockCount are reported separately and
            /// play no part in this copy.
            /// </summary>
            public byte[] blocks()
            {
                int size = (int)(UIntPtr)internalSectorDataBlocks.m_blocksSize;
                var values = new byte[size];
                System.Array.Copy(internalSectorDataBlocks.m_blocks, 0, values, 0, size);
                return values;
            }

            public ulong blockSize()
            {
                return (ulong)(UIntPtr)internalSectorDataBlocks.m_blockSize;
            }

            public ulong blockCount()
            {
                return (ulong)(UIntPtr)internalSectorDataBlocks.m_blockCount;
            }

            public void clear()
            {
                NativeMethods.nortavio_BrmItem_SectorDataBlocks_clear(ref internalSectorDataBlocks);
            }

            public bool isValid()
            {
                // Invalid when the buffer is null or its used size is zero.
                return internalSectorDataBlocks.m_blocks != null && (ulong)(UIntPtr)internalSectorDataBlocks.m_blocksSize != 0;
            }
        }

        public class SectorAntennas
        {
            internal Native_NORTAVIO_BrmItem_SectorAntennas internalSectorAntennas;

            internal SectorAntennas(ref Native_NORTAVIO_BrmItem_SectorAntennas sectorAntennas)
            {
                internalSectorAntennas = sectorAntennas;
            }

            public UInt32 antennas()
            {
                return internalSectorAntennas.m_antennas;
            }

            public ulong tagCount()
            {
                return (ulong)(UIntPtr)internalSectorAntennas.m_tagCount;
            }

            public int rssiMax()
            {
                return internalSectorAntennas.m_rssiMax;
            }

            public int rssiAvg()
            {
                return internalSectorAntennas.m_rssiAvg;
            }

            public void clear()
            {
                NativeMethods.nortavio_BrmItem_SectorAntennas_clear(ref internalSectorAntennas);
            }

            public bool isValid()
            {
                // A zero antennas value marks the sector as absent.
                return internalSectorAntennas.m_antennas > 0;
            }

            public bool isTagStatistic()
            {
                // True only when the sector is valid and the tag count is above zero; the count is
                // narrowed to int before the comparison.
                return isValid() && (int)(UIntPtr)internalSectorAntennas.m_tagCount > 0;
            }
        }

        public class SectorInput
        {
            internal Native_NORTAVIO_BrmItem_SectorInput internalSectorInput;

            internal SectorInput(ref Native_NORTAVIO_BrmItem_SectorInput sectorInput)
            {
                internalSectorInput = sectorInput;
            }

            public UInt32 input()
            {
                return internalSectorInput.m_input;
            }

            public int state()
            {
                return internalSectorInput.m_state;
            }

            public void clear()
            {
                NativeMethods.nortavio_BrmItem_SectorInput_clear(ref internalSectorInput);
            }

            public bool isValid()
            {
                // A negative state marks the input sector as absent.
                return internalSectorInput.m_state >= 0;
            }
        }

        public class SectorMac
        {
            internal Native_NORTAVIO_BrmItem_SectorMac internalSectorMac;

            internal SectorMac(ref Native_NORTAVIO_BrmItem_SectorMac sectorMac)
            {
                internalSectorMac = sectorMac;
            }

            public byte[] macAddress()
            {
                // Returns the stored array itself, not a copy, so writes by the caller change this
                // sector.
                return internalSectorMac.m_macAddress;
            }

            public void clear()
            {
                // Zeroes the MAC bytes in place, after which isValid returns false.
                Internal.ArrayHelper.Fill<byte>(internalSectorMac.m_macAddress, 0);
            }

            public bool isValid()
            {
                // Only the first six bytes are checked. Any nonzero byte makes the address valid,
                // and an all-zero address is invalid.
                for (int i = 0; i < 6; i++)
                {
                    if (internalSectorMac.m_macAddress[i] != 0)
                    {
                        return true;
                    }
                }
                return false;
            }

            public bool isSelretecMacAddress()
            {
                return Internal.FeHelper.isSelretecMacAddress(internalSectorMac.m_macAddress);
            }

            public string toString()
            {
                return Internal.FeHelper.macAddressToString(internalSectorMac.m_macAddress);
            }
        }

        public class SectorScannerId
        {
            internal Native_NORTAVIO_BrmItem_SectorScannerId internalSectorScannerId;

            public const int TypeScannerId = 0;

            public const int TypeDeviceId = 1;

            internal SectorScannerId(ref Native_NORTAVIO_BrmItem_SectorScannerId sectorScannerId)
            {
                internalSectorScannerId = sectorScannerId;
            }

            public int type()
            {
                // Compare with TypeScannerId (0) or TypeDeviceId (1); -1 means cleared.
                return internalSectorScannerId.m_type;
            }

            public string scannerId()
            {
                return internalSectorScannerId.m_scannerId;
            }

            public void clear()
            {
                // Type -1 is what isValid treats as absent; it is set before the native clear runs
                // on the rest of the struct.
                internalSectorScannerId.m_type = -1;
                NativeMethods.nortavio_BrmItem_SectorScannerId_clear(ref internalSectorScannerId);
            }

            public bool isValid()
            {
                return internalSectorScannerId.m_type >= 0;
            }
        }

        public class SectorDirection
        {
            internal Native_NORTAVIO_BrmItem_SectorDirection internalSectorDirection;

            public const int DetectionDisabled = 0;

            public const int Direction1 = 1;

            public const int Direction2 = 2;

            internal SectorDirection(ref Native_NORTAVIO_BrmItem_SectorDirection sectorDirection)
            {
                internalSectorDirection = sectorDirection;
            }

            public int direction()
            {
                return internalSectorDirection.m_direction;
            }

            public void clear()
            {
                // -1 means no direction recorded, which isValid rejects. Values 0 to 2 match
                // DetectionDisabled, Direction1 and Direction2.
                internalSectorDirection.m_direction = -1;
            }

            public bool isValid()
            {
                return internalSectorDirection.m_direction >= 0;
            }

            public bool isDetectionDisabled()
            {
                return internalSectorDirection.m_direction == 0;
            }

            public bool isDirection1()
            {
                return internalSectorDirection.m_direction == 1;
            }

            public bool isDirection2()
            {
                return internalSectorDirection.m_direction == 2;
            }
        }
    }

    /// <summary>
    /// Three flag bytes. Each is/use pair reads or writes a single bit of one byte, the raw setters
    /// replace a whole byte, and trData packs all three into one number.
    /// </summary>
    public class BrmLayout
    {
        internal Native_NORTAVIO_BrmLayout internalBrmLayout;

        private static bool isBit(byte b, int bit)
        {
            // The mask is 1 shifted left by bit: bit 5 gives 0x20, so for b = 0x61 the result is
            // true. Bits 0 to 7 address the byte.
            byte mask = 0x01;
            mask <<= bit;
            return (b & mask) != 0;
        }

        private static void setBit(ref byte b, int bit, bool on)
        {
            byte mask = 0x01;
            mask <<= bit;
            // Setting ORs in the mask, and clearing ANDs with its complement: clearing bit 0 of
            // 0x03 gives 0x02.
            if (on)
            {
                b = (byte)(b | mask);
            }
            else
            {
                b = (byte)(b & ~mask);
            }
        }

        public void clear()
        {
            // Zeroes all three bytes, which turns every flag off.
            internalBrmLayout.m_trData1 = internalBrmLayout.m_trData2 = internalBrmLayout.m_trData3 = 0x00;
        }

        public bool isIdd()
        {
            return isBit(internalBrmLayout.m_trData1, 0);
        }

        public bool isDb()
        {
            return isBit(internalBrmLayout.m_trData1, 1);
        }

        public bool isEas()
        {
            return isBit(internalBrmLayout.m_trData1, 2);
        }

        public bool isDbMsbFirst()
        {
            return isBit(internalBrmLayout.m_trData1, 3);
        }

        public bool isAntenna()
        {
            return isBit(internalBrmLayout.m_trData1, 4);
        }

        public bool isTime()
        {
            return isBit(internalBrmLayout.m_trData1, 5);
        }

        public bool isDate()
        {
            return isBit(internalBrmLayout.m_trData1, 6);
        }

        public bool isTrData2()
        {
            return isBit(internalBrmLayout.m_trData1, 7);
        }

        public void useIdd(bool on)
        {
            setBit(ref internalBrmLayout.m_trData1, 0, on);
        }

        public void useDb(bool on)
        {
            setBit(ref internalBrmLayout.m_trData1, 1, on);
        }

        public void useEas(bool on)
        {
            setBit(ref internalBrmLayout.m_trData1, 2, on);
        }

        public void useDbMsbFirst(bool on)
        {
            setBit(ref internalBrmLayout.m_trData1, 3, on);
        }

        public void useAntenna(bool on)
        {
            setBit(ref internalBrmLayout.m_trData1, 4, on);
        }

        public void useTime(bool on)
        {
            setBit(ref internalBrmLayout.m_trData1, 5, on);
        }

        public void useDate(bool on)
        {
            setBit(ref internalBrmLayout.m_trData1, 6, on);
        }

        public void useTrData2(bool on)
        {
            setBit(ref internalBrmLayout.m_trData1, 7, on);
        }

        public bool isInput()
        {
            return isBit(internalBrmLayout.m_trData2, 0);
        }

        public bool isMac()
        {
            return isBit(internalBrmLayout.m_trData2, 1);
        }

        public bool isAfiDsfid()
        {
            return isBit(internalBrmLayout.m_trData2, 2);
        }

        public bool isScannerId()
        {
            return isBit(internalBrmLayout.m_trData2, 2);
        }

        public bool isTagStat()
        {
            return isBit(internalBrmLayout.m_trData2, 3);
        }

        public bool isAntExt()
        {
            return isBit(internalBrmLayout.m_trData2, 4);
        }

        public bool isDirection()
        {
            return isBit(internalBrmLayout.m_trData2, 5);
        }

        public bool isTrData3()
        {
            return isBit(internalBrmLayout.m_trData2, 7);
        }

        public void useInput(bool on)
        {
            setBit(ref internalBrmLayout.m_trData2, 0, on);
        }

        public void useMac(bool on)
        {
            setBit(ref internalBrmLayout.m_trData2, 1, on);
        }

        public void useAfiDsfid(bool on)
        {
            setBit(ref internalBrmLayout.m_trData2, 2, on);
        }

        public void useScannerId(bool on)
        {
            setBit(ref internalBrmLayout.m_trData2, 2, on);
        }

        public void useTagStat(bool on)
        {
            setBit(ref internalBrmLayout.m_trData2, 3, on);
        }

        public void useAntExt(bool on)
        {
            setBit(ref internalBrmLayout.m_trData2, 4, on);
        }

        public void useDirection(bool on)
        {
            setBit(ref internalBrmLayout.m_trData2, 5, on);
        }

        public void useTrData3(bool on)
        {
            setBit(ref internalBrmLayout.m_trData2, 7, on);
        }

        public bool isComPrefix()
        {
            return isBit(internalBrmLayout.m_trData3, 0);
        }

        public bool isAntStore()
        {
            return isBit(internalBrmLayout.m_trData3, 1);
        }

        public bool isDistance()
        {
            return isBit(internalBrmLayout.m_trData3, 2);
        }

        public bool isRdComplete()
        {
            return isBit(internalBrmLayout.m_trData3, 3);
        }

        public bool isChangeAfi()
        {
            return isBit(internalBrmLayout.m_trData3, 4);
        }

        public bool isSeek()
        {
            return isBit(internalBrmLayout.m_trData3, 5);
        }

        public bool isActOnEpc()
        {
            return isBit(internalBrmLayout.m_trData3, 6);
        }

        public bool isChangeEas()
        {
            return isBit(internalBrmLayout.m_trData3, 6);
        }

        public void useComPrefix(bool on)
        {
            setBit(ref internalBrmLayout.m_trData3, 0, on);
        }

        public void useAntStore(bool on)
        {
            setBit(ref internalBrmLayout.m_trData3, 1, on);
        }

        public void useDistance(bool on)
        {
            setBit(ref internalBrmLayout.m_trData3, 2, on);
        }

        public void useRdComplete(bool on)
        {
            setBit(ref internalBrmLayout.m_trData3, 3, on);
        }

        public void useChangeAfi(bool on)
        {
            setBit(ref internalBrmLayout.m_trData3, 4, on);
        }

        public void useSeek(bool on)
        {
            setBit(ref internalBrmLayout.m_trData3, 5, on);
        }

        public void useActOnEpc(bool on)
        {
            setBit(ref internalBrmLayout.m_trData3, 6, on);
        }

        public void useChangeEas(bool on)
        {
            setBit(ref internalBrmLayout.m_trData3, 6, on);
        }

        public byte trData1()
        {
            return internalBrmLayout.m_trData1;
        }

        public void setTrData1(byte trData1)
        {
            internalBrmLayout.m_trData1 = trData1;
        }

        public byte trData2()
        {
            return internalBrmLayout.m_trData2;
        }

        public void setTrData2(byte trData2)
        {
            internalBrmLayout.m_trData2 = trData2;
        }

        public byte trData3()
        {
            return internalBrmLayout.m_trData3;
        }

        public void setTrData3(byte trData3)
        {
            internalBrmLayout.m_trData3 = trData3;
        }

        public UInt32 trData()
        {
            // Packs the bytes with trData1 highest and trData3 lowest: 0x81, 0x02 and 0x04 give
            // 0x00810204. The top byte is always zero.
            return (((0U | (UInt32)this.internalBrmLayout.m_trData1) << 8 | (UInt32)this.internalBrmLayout.m_trData2) << 8 | (UInt32)this.internalBrmLayout.m_trData3);
        }
    }

    /**
    * Container for the query results of readReaderBufferInfo
    */
    public class BufferInfo
    {
        /// <summary>
        /// Filled in place by Brm.readReaderBufferInfo; the getters widen its pointer-sized counts
        /// to ulong.
        /// </summary>
        internal Native_NORTAVIO_BufferInfo internalBufferInfo;

        /**
        * Returns the buffer space in number of tags.
        */
        public ulong maxTags()
        {
            return (ulong)internalBufferInfo.m_maxTags;
        }

        /**
        * Returns the index number of the first tag in the reader's buffer.
        */
        public ulong firstTag()
        {
            return (ulong)internalBufferInfo.m_firstTag;
        }

        /**
        * Returns the current number of buffered tags.
        */
        public ulong numTags()
        {
            return (ulong)internalBufferInfo.m_numTags;
        }

        public void clear()
        {
            // Zeroes all three counts so old values do not linger before a new query.
            internalBufferInfo.m_maxTags = UIntPtr.Zero;
            internalBufferInfo.m_firstTag = UIntPtr.Zero;
            internalBufferInfo.m_numTags = UIntPtr.Zero;
        }
    }

    /// <summary>
    /// Holds the reader handle and forwards clock calls, returning native codes unchecked.
    /// </summary>
    public class Clock
    {
        private Int32 readerHandle;

        internal Clock(Int32 readerHandle)
        {
            this.readerHandle = readerHandle;
        }

        /**
        * Sets the reader's system clock.
        */
        public Int32 setSystemClock(DateTime dateTime)
        {
            return NativeMethods.nortavio_clock_setSystemClock(readerHandle, ref dateTime.internalDateTime);
        }

        public Int32 getSystemClock(DateTime dateTime)
        {
            // Writes the reader's clock into the supplied DateTime object in place, so the caller
            // must pass an existing instance and read it after the call.
            return NativeMethods.nortavio_clock_getSystemClock(readerHandle, ref dateTime.internalDateTime);
        }

        public Int32 setSystemTimezone(System.String timezone)
        {
            // The time zone text is passed to the native call unchanged.
            return NativeMethods.nortavio_clock_setSystemTimezone(readerHandle, timezone);
        }
    }

    public class ComManager
    {
        /**
        * Fills the collection with the serial (COM) ports in the given range.
        */
        public static Int32 comPortList(String portPrefix, Int32 fromPortNo, Int32 toPortNo, ICollection<string> comPortList)
        {
            // A native string list receives the port names. The caller's collection is refilled
            // from that list whatever code the native call returned, then the list is disposed and
            // the code is returned.
            Internal.NortavioStringList stringList = new Internal.NortavioStringList();
            Int32 retVal = NativeMethods.nortavio_ComManager_comPortList(portPrefix, fromPortNo, toPortNo, stringList.handle);

            // Cleared first, so the collection ends up holding only this call's results.
            comPortList.Clear();
            UInt64 count = stringList.size();
            for (ulong i = 0; i < count; i++)
            {
                string s = stringList.getString(i);
                comPortList.Add(s);
            }
            stringList.Dispose();
            return retVal;
        }

        /**
        * Returns the error code of the last failed operation.
        */
        public static Int32 lastError()
        {
            return NativeMethods.nortavio_ComManager_lastError();
        }

        public static string lastErrorText()
        {
            // Same buffer handling as the Bluetooth LE lastErrorText: capacity 1024, negative
            // codes throw, and the builder's text is returned.
            System.Text.StringBuilder s = new System.Text.StringBuilder(1024);
            Int32 retVal = NativeMethods.nortavio_ComManager_lastErrorText(s, (UIntPtr)s.Capacity);
            if (retVal < 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_ComManager_lastErrorText");
            }
            return s.ToString();
        }
    }
}
