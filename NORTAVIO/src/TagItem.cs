using System;
using System.Collections.Generic;
using NORTAVIO.Utility;

namespace NORTAVIO {
    /// <summary>
    /// Supplies data of one tag in the dataset of <see cref="NORTAVIO.BaseEvent.tagItem()"/>.
    /// </summary>
    public class TagItem {
        #region members
        internal Native_NORTAVIO_TagItem internalTagItem;
        #endregion

        #region constructors
        /// <summary>
        /// Creates a TagItem.
        /// Treat this explicitely constructed instance as readonly, since the native handler does not use it.
        /// </summary>
        public TagItem() {
            internalTagItem = new Native_NORTAVIO_TagItem();
            clear();
        }

        /// <summary>
        /// Copy through assigment of the given native struct.
        /// </summary>
        internal TagItem(ref Native_NORTAVIO_TagItem nativeTagItem) {
            internalTagItem = nativeTagItem;
        }
        #endregion

        #region methods

        /// <summary>
        /// Unique transponder identification data.
        /// </summary>
        public byte[] idd() {
            var size = (int)(uint)internalTagItem.m_iddSize;
            var copy = new byte[size];
            Array.Copy(internalTagItem.m_idd, 0, copy, 0, size);
            return copy;
        }
        
        /// <summary>
        /// SELRETEC specific tag type
        /// </summary>
        public int trType() {
            return internalTagItem.m_trType;
        }

        /// <summary>
        /// Application family id for <c>ISO15693</c>. -1 if invalid.
        /// </summary>
        public int iso15693_Afi() {
            return internalTagItem.m_iso15693_Afi;
        }

        /// <summary>
        /// DsfId for <c>ISO15693</c>
        /// </summary>
        public int iso15693_DsfId() {
            return internalTagItem.m_iso15693_DsfId;
        }

        /// <summary>
        /// Tag status for <c>ISO15693</c>
        /// </summary>
        public int iso15693_TagStatus() {
            return internalTagItem.m_iso15693_TagStatus;
        }

        /// <summary>
        /// New application family id for ISO15693. -1 if invalid.
        /// </summary>
        public int iso15693_NewAfi() {
            return internalTagItem.m_iso15693_NewAfi;
        }

        /// <summary>
        /// TR information for <c>ISO14443A TypeA</c>
        /// </summary>
        public int iso14443A_TrInfo() {
            return internalTagItem.m_iso14443A_TrInfo;
        }

        /// <summary>
        /// OPT information for <c>ISO14443A TypeA</c>
        /// </summary>
        public int iso14443A_OptInfo() {
            return internalTagItem.m_iso14443A_OptInfo;
        }

        /// <summary>
        /// Protocol information data for <c>ISO14443B</c>.
        /// </summary>
        public int iso14443B_ProtocolInfo() {
            return internalTagItem.m_iso14443B_ProtocolInfo;
        }

        /// <summary>
        /// Chip Id data for <c>ISO14443B</c>.
        /// </summary>
        public int sr_ChipId() {
            return internalTagItem.m_sr_ChipId;
        }

        /// <summary>
        /// Verlog information for <c>ISP.EH.300</c> using Innovatron protocol.
        /// </summary>
        public int innovatron_Verlog() {
            return internalTagItem.m_innovatron_Verlog;
        }

        /// <summary>
        /// Config information for <c>ISP.EH.300</c> using Innovatron protocol.
        /// </summary>
        public int innovatron_Config() {
            return internalTagItem.m_innovatron_Config;
        }

        /// <summary>
        /// ATR information for <c>ISP.EH.300</c> using Innovatron protocol.
        /// </summary>
        public byte[] innovatron_Atr() {
            var size = (int)(uint)internalTagItem.m_innovatron_AtrSize;
            var copy = new byte[size];
            Array.Copy(internalTagItem.m_innovatron_Atr, 0, copy, 0, size);
            return copy;
        }

        /// <summary>
        /// Product code for <c>ASK C200</c>.
        /// </summary>
        public int askCtx_ProductCode() {
            return internalTagItem.m_askCtx_ProductCode;
        }

        /// <summary>
        /// Fab code for <c>ASK C200</c>.
        /// </summary>
        public int askCtx_FabCode() {
            return internalTagItem.m_askCtx_FabCode;
        }

        /// <summary>
        /// Application code for <c>ASK C200</c>.
        /// </summary>
        public int askCtx_AppCode() {
            return internalTagItem.m_askCtx_AppCode;
        }

        /// <summary>
        /// Embedder code for <c>ASK C200</c>.
        /// </summary>
        public int askCtx_EmbedderCode() {
            return internalTagItem.m_askCtx_EmbedderCode;
        }

        /// <summary>
        /// Defines the <c>IDD type</c> for <c>ISO18000-3 M1</c>.
        /// </summary>
        public int epcC1G2_IddType() {
            return internalTagItem.m_epcC1G2_IddType;
        }

        /// <summary>
        /// Protocol Conctrol parameter for <c>ISO18000-3 M1</c>.
        /// </summary>
        public ushort epcC1G2_Pc() {
            return internalTagItem.m_epcC1G2_Pc;
        }

        /// <summary>
        /// Header parameter following after the protocol control value (PC) for <c>ISO18000-3 M1</c>.
        /// </summary>
        public ushort epcC1G2_XpcW1() {
            return internalTagItem.m_epcC1G2_XpcW1;
        }
        #endregion

        #region more methods
        /// <summary>
        /// Clear the item.
        /// </summary>
        public void clear() {
            NativeMethods.nortavio_TagItem_clear(ref internalTagItem);
        }

        /// <summary>
        /// Checks if the data was written by native methods.
        /// </summary>
        /// <returns>True if valid, false if default.</returns>
        public bool isValid() {
            return NativeMethods.nortavio_TagItem_isValid(in internalTagItem);
        }

        /// <summary>
        /// tag is <see cref="TransponderType.Icode1"/>
        /// </summary>
        public bool isIcode1() {
            return internalTagItem.m_trType == (int)TransponderType.Icode1;
        }

        /// <summary>
        /// tag is <see cref="TransponderType.Iso15693"/>
        /// </summary>
        internal static bool internalIsIso15693(ref Native_NORTAVIO_TagItem nativeTagItem) {
            return nativeTagItem.m_trType == (int)TransponderType.Iso15693;
        }

        /// <summary>
        /// tag is <see cref="TransponderType.Iso15693"/>
        /// </summary>
        public bool isIso15693() {
            return internalIsIso15693(ref internalTagItem);
        }

        /// <summary>
        /// tag is <see cref="TransponderType.Iso14443A"/>
        /// </summary>
        public bool isIso14443A() {
            return internalTagItem.m_trType == (int)TransponderType.Iso14443A;
        }

        /// <summary>
        /// tag is <see cref="TransponderType.Iso14443B"/>
        /// </summary>
        public bool isIso14443B() {
            return internalTagItem.m_trType == (int)TransponderType.Iso14443B;
        }

        /// <summary>
        /// tag is <see cref="TransponderType.Jewel"/>
        /// </summary>
        public bool isJewel() {
            return internalTagItem.m_trType == (int)TransponderType.Jewel;
        }

        /// <summary>
        /// tag is <see cref="TransponderType.Iso18000_3M3"/>
        /// </summary>
        internal static bool internalIsIso18000_3M3(ref Native_NORTAVIO_TagItem nativeTagItem) {
            return nativeTagItem.m_trType == (int)TransponderType.Iso18000_3M3;
        }

        /// <summary>
        /// tag is <see cref="TransponderType.Iso18000_3M3"/>
        /// </summary>
        public bool isIso18000_3M3() {
            return internalIsIso18000_3M3(ref internalTagItem);
        }

        /// <summary>
        /// tag is <see cref="TransponderType.StmSR176"/>
        /// </summary>
        public bool isStmSR176() {
            return internalTagItem.m_trType == (int)TransponderType.StmSR176;
        }

        /// <summary>
        /// tag is <see cref="TransponderType.StmSRIxx"/>
        /// </summary>
        public bool isStmSRIx() {
            return internalTagItem.m_trType == (int)TransponderType.StmSRIxx;
        }

        /// <summary>
        /// tag is <see cref="TransponderType.Felica"/>
        /// </summary>
        public bool isFelica() {
            return internalTagItem.m_trType == (int)TransponderType.Felica;
        }

        /// <summary>
        /// tag is <see cref="TransponderType.Innovatron"/>
        /// </summary>
        public bool isInnovatron() {
            return internalTagItem.m_trType == (int)TransponderType.Innovatron;
        }

        /// <summary>
        /// tag is <see cref="TransponderType.AskCTx"/>
        /// </summary>
        public bool isAskCtx() {
            return internalTagItem.m_trType == (int)TransponderType.AskCTx;
        }

        /// <summary>
        /// tag is <see cref="TransponderType.Em4222"/>
        /// </summary>
        public bool isEM4222() {
            return internalTagItem.m_trType == (int)TransponderType.Em4222;
        }

        /// <summary>
        /// tag is <see cref="TransponderType.EpcClass1Gen2"/>
        /// </summary>
        internal static bool internalIsEpcClass1Gen2(ref Native_NORTAVIO_TagItem nativeTagItem) {
            return nativeTagItem.m_trType == (int)TransponderType.EpcClass1Gen2;
        }

        /// <summary>
        /// tag is <see cref="TransponderType.EpcClass1Gen2"/>
        /// </summary>
        public bool isEpcClass1Gen2() {
            return internalIsEpcClass1Gen2(ref internalTagItem);
        }

        /// <summary>
        /// tag is <see cref="TransponderType.Barcode"/>
        /// </summary>
        public bool isBarcode() {
            return internalTagItem.m_trType == (int)TransponderType.Barcode;
        }

        /// <summary>
        /// The <see cref="idd()"/> data in upper hexadecimal representation, e.g. "ABCD"
        /// </summary>
        public string iddToHexString() {
            return HexConvert.toHexString(idd(), null);
        }

        /// <summary>
        /// Per-antenna rssi values. Valid if reader provides such information, empty otherwise.
        /// </summary>
        /// <returns></returns>
        internal static List<RssiItem> internalRssiValues(ref Native_NORTAVIO_TagItem nativeTagItem) {
            var count = (int)nativeTagItem.m_rssiValuesSize.ToUInt64();
            var converted = new List<RssiItem>(count);
            for (int i = 0; i < count; i++) {
                var item = new RssiItem();
                item.internalRssiItem = nativeTagItem.m_rssiValues[i];
                converted.Add(item);
            }
            return converted;
        }

        /// <summary>
        /// Per-antenna rssi values. Valid if reader provides such information, empty otherwise.
        /// </summary>
        public System.Collections.Generic.List<RssiItem> rssiValues() {
            return internalRssiValues(ref internalTagItem);
        }

        /// <summary>
        /// Manufacturer name from the IEC 7816 manufacturer code, empty if the code is invalid.
        /// </summary>
        internal static string internalManufacturerName(ref Native_NORTAVIO_TagItem nativeTagItem) {
            if (nativeTagItem.mfrCode < 0) {
                return "";
            }
            return Iec7816_MfrCode.toString(nativeTagItem.mfrCode);
        }

        /// <summary>
        /// IEC 7816 Manufacturer IC code. From EPC memory data for <c>ISO 18000-3, M1</c>.
        /// Use <see cref="Iec7816_MfrCode.toString"/> for manufactor identification.
        /// Read <see cref="manufacturerName"/> for the reader-provided name.
        /// </summary>
        public int iec7816_MfrCode() {
            return internalTagItem.mfrCode;
        }

        /// <summary>
        /// IEC 7816 Manufacturer IC code. From EPC memory data for <c>ISO 18000-3, M1</c>.
        /// Use <see cref="Iec7816_MfrCode.toString"/> for manufactor identification.
        /// Read <see cref="manufacturerName"/> for the reader-provided name.
        /// </summary>
        public string manufacturerName() {
            return internalManufacturerName(ref internalTagItem);
        }

        /// <summary>
        /// Checks if <see cref="iso15693_Afi"/> is valid, which it is if set to nonnegative value.
        /// </summary>
        /// <returns></returns>
        public bool iso15693_IsValidAfi() {
            return internalTagItem.m_iso15693_Afi >= 0;
        }

        /// <summary>
        /// Checks if <see cref="epcC1G2_XpcW1"/> is valid.
        /// Valid if marked extended pc.
        /// </summary>
        public bool epcC1G2_IsExtendedPC_W1() {
            return (internalTagItem.m_epcC1G2_Pc & 0x0200) != 0;
        }

        /// <summary>
        /// Tag Model Number within <see cref="epcC1G2_XpcW1"/>.
        /// </summary>
        public int epcC1G2_TagModelNumber() {
            return internalTagItem.epcC1G2_TagModelNumber;
        }

        /// <summary>
        /// Mask Designer Id within <see cref="epcC1G2_XpcW1"/>.
        /// </summary>
        public int epcC1G2_MaskDesignerID() {
            return internalTagItem.epcC1G2_MaskDesignerID;
        }

        /// <summary>
        /// Mask Designer Name within <see cref="epcC1G2_XpcW1"/>.
        /// </summary>
        public string epcC1G2_MaskDesignerName() {
            return internalTagItem.epcC1G2_MaskDesignerName;
        }

        /// <summary>
        /// Flag indicating whether a tag contains an EPC and a TID (full minimum memory layout).
        /// </summary>
        public bool epcC1G2_IsEpcAndTid() {
            return internalTagItem.m_epcC1G2_IddType == 2;
        }

        /// <summary>
        /// Returns EPC value as Hex-String
        /// </summary>
        /// <returns>EPC value as Hex-String</returns>
        public string epcC1G2_EpcToHexString() {
            return HexConvert.toHexString(epcC1G2_EpcFromIdd(), null);
        }

        /// <summary>
        /// Returns TID value as Hex-String
        /// </summary>
        /// <returns>TID value as Hex-String</returns>
        public string epcC1G2_TidToHexString() {
            return HexConvert.toHexString(epcC1G2_TidFromIdd(), null);
        }

        /// <summary>
        /// EPC value of the IDD
        /// </summary>
        public byte[] epcC1G2_EpcFromIdd() {
            if (internalTagItem.m_idd == null)
                return new byte[] { };
            if (epcC1G2_IsEpcAndTid()) {
                var iddSize = (int)(uint)internalTagItem.m_iddSize;

                UIntPtr decodedTidIndex = internalTagItem.tidIndex;
                var tidIndex = (int)(uint)decodedTidIndex;
                var size = tidIndex <= iddSize ? tidIndex : iddSize;
                var copy = new byte[size];
                Array.Copy(internalTagItem.m_idd, 0, copy, 0, size);
                return copy;
            } else {
                return idd();
            }
        }

        /// <summary>
        /// TID value of the IDD
        /// </summary>
        public byte[] epcC1G2_TidFromIdd() {
            if (epcC1G2_IsEpcAndTid()) {
                if (internalTagItem.m_idd != null) {
                    var iddSize = (int)(uint)internalTagItem.m_iddSize;
                    var decodedTidIndex = (int)(uint)internalTagItem.tidIndex;
                    var size = decodedTidIndex <= iddSize ? iddSize - decodedTidIndex : 0;
                    var copy = new byte[size];
                    Array.Copy(internalTagItem.m_idd, decodedTidIndex, copy, 0, size);
                    return copy;
                } else
                    return new byte[] { };
            } else
                return new byte[] { };
        }

        /// <summary>
        /// Protocol information data for <c>ISO14443B</c>.
        /// </summary>
        public int iso14443B_ProtInfo() {
            return internalTagItem.m_iso14443B_ProtocolInfo;
        }
        #endregion
    }
}
