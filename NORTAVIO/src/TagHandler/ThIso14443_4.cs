/*
 * Exposes ISO 14443-4 protocol operations on top of ThIso14443_3, plus a larger card command set
 * reached through helper objects. Everything works by forwarding the shared
 * internalTagHandlerSafeHandle pointer to NativeMethods. ThIso14443_4 manages CID and NAD
 * settings, exchanges APDUs through DataBuffer handles and copies transponder parameters into an
 * Iso14443_4_TransponderInfo object. ThIso14443_4_NXP_MifareDesfire creates three crypto helpers
 * on first request and caches them. FlexSoftCrypto keeps a reference to that parent and sends
 * every command through the parent's handle, so it acts on the same native tag handler.
 * Getter-style methods throw on a nonzero native return, while command methods return the native
 * status for the caller to check.
 */
using System;


namespace NORTAVIO.TagHandler
{
    public class ThIso14443_4 : ThIso14443_3
    {
        /// <summary>
        /// Holds a native struct that getTransponderInfo writes into by reference. Each accessor
        /// returns one byte field of it, so the values carry card data only once getTransponderInfo
        /// has written them into this same instance.
        /// </summary>
        public class Iso14443_4_TransponderInfo
        {
            /// <summary>
            /// Internal so the enclosing class can pass it by ref to the native call. The accessors
            /// read it and never write to it.
            /// </summary>
            internal Native_NORTAVIO_TagHandler_ThIso14443_4_Iso14443_4_TransponderInfo internalIso14443_4_TransponderInfo;
            /// <summary>
            /// Like the accessors below, returns the stored byte unchanged, with no conversion from
            /// the encoded form into a size or a time.
            /// </summary>
            public byte fsci()
            {
                return internalIso14443_4_TransponderInfo.m_fsci;
            }
            public byte fwi()
            {
                return internalIso14443_4_TransponderInfo.m_fwi;
            }
            public byte dsi()
            {
                return internalIso14443_4_TransponderInfo.m_dsi;
            }
            public byte dri()
            {
                return internalIso14443_4_TransponderInfo.m_dri;
            }
            public byte nadSupport()
            {
                return internalIso14443_4_TransponderInfo.m_nadSupport;
            }
            public byte cidSupport()
            {
                return internalIso14443_4_TransponderInfo.m_cidSupport;
            }

        }

        /// <summary>
        /// No status reaches the caller here, unlike enableCid. cid() reads the value back and
        /// throws if that read fails. setNad behaves the same way.
        /// </summary>
        public void setCid(byte cid)
        {
            NativeMethods.nortavio_TagHandler_ThIso14443_4_setCid(internalTagHandlerSafeHandle.Ptr, cid);
        }

        /// <summary>
        /// Returns the native status without checking it; isCidEnabled reports the resulting flag.
        /// </summary>
        public int enableCid(bool enable)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_enableCid(internalTagHandlerSafeHandle.Ptr, enable);
        }

        /// <summary>
        /// Throws UnexpectedReturnValueFromNativeMethodException, naming the native function, on
        /// any nonzero return. The returned byte therefore always comes from a call that reported
        /// 0.
        /// </summary>
        public byte cid()
        {
            byte value_out = 0;
            int returnValue = NativeMethods.nortavio_TagHandler_ThIso14443_4_cid(internalTagHandlerSafeHandle.Ptr, out value_out);
            if (returnValue != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(returnValue, "nortavio_TagHandler_ThIso14443_4_cid");
            }
            return value_out;
        }

        /// <summary>
        /// Starts at false and returns the native flag only on a zero return. nad and isNadEnabled
        /// below mirror cid and isCidEnabled.
        /// </summary>
        public bool isCidEnabled()
        {
            bool value_out = false;
            int returnValue = NativeMethods.nortavio_TagHandler_ThIso14443_4_isCidEnabled(internalTagHandlerSafeHandle.Ptr, out value_out);
            if (returnValue != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(returnValue, "nortavio_TagHandler_ThIso14443_4_isCidEnabled");
            }
            return value_out;
        }

        public void setNad(byte nad)
        {
            NativeMethods.nortavio_TagHandler_ThIso14443_4_setNad(internalTagHandlerSafeHandle.Ptr, nad);
        }

        /// <summary>
        /// Like enableCid, returns the native status without a throw, so a refused change shows
        /// only in the returned int.
        /// </summary>
        public int enableNad(bool enable)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_enableNad(internalTagHandlerSafeHandle.Ptr, enable);
        }

        /// <summary>
        /// Throws on a nonzero return, so a value of 0 here is a real NAD reported by a successful
        /// call, not a failure marker.
        /// </summary>
        public byte nad()
        {
            byte value_out = 0;
            int returnValue = NativeMethods.nortavio_TagHandler_ThIso14443_4_nad(internalTagHandlerSafeHandle.Ptr, out value_out);
            if (returnValue != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(returnValue, "nortavio_TagHandler_ThIso14443_4_nad");
            }
            return value_out;
        }

        public bool isNadEnabled()
        {
            bool value_out = false;
            int returnValue = NativeMethods.nortavio_TagHandler_ThIso14443_4_isNadEnabled(internalTagHandlerSafeHandle.Ptr, out value_out);
            if (returnValue != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(returnValue, "nortavio_TagHandler_ThIso14443_4_isNadEnabled");
            }
            return value_out;
        }

        /// <summary>
        /// Passes the requestData and responseData handles to one native call, and returns its int
        /// result unchecked. A null argument for either buffer throws NullReferenceException on
        /// .handle before the exchange starts.
        /// </summary>
        public int apdu(DataBuffer requestData, DataBuffer responseData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_apdu(internalTagHandlerSafeHandle.Ptr, requestData.handle, responseData.handle);
        }

        /// <summary>
        /// ping and deselect below both return the native status unchanged and touch no managed
        /// state.
        /// </summary>
        public int ping()
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_ping(internalTagHandlerSafeHandle.Ptr);
        }

        public int deselect()
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_deselect(internalTagHandlerSafeHandle.Ptr);
        }

        /// <summary>
        /// transponderInfo must be a non-null instance created by the caller. Its internal field is
        /// passed by ref, so the native call writes into that object, and the status is returned
        /// without a throw.
        /// </summary>
        public int getTransponderInfo(Iso14443_4_TransponderInfo transponderInfo)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_getTransponderInfo(internalTagHandlerSafeHandle.Ptr, ref transponderInfo.internalIso14443_4_TransponderInfo);
        }
    }

    /// <summary>
    /// Adds error queries and three lazily built crypto helper accessors on top of ThIso14443_4.
    /// </summary>
    public class ThIso14443_4_NXP_MifareDesfire : ThIso14443_4
    {
        /// <summary>
        /// lastErrorSource and lastErrorCode return raw ints from native code with no exception
        /// path, unlike the byte getters of the base class.
        /// </summary>
        public int lastErrorSource()
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_lastErrorSource(internalTagHandlerSafeHandle.Ptr);
        }

        public int lastErrorCode()
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_lastErrorCode(internalTagHandlerSafeHandle.Ptr);
        }
        /// <summary>
        /// All three helper fields start null. Each is filled on its first accessor call and then
        /// reused, so repeated calls return the same object.
        /// </summary>
        private ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto m_flexSoftCrypto;
        private ThIso14443_4_NXP_MifareDesfire_SamCrypto m_samCrypto;
        private ThIso14443_4_NXP_MifareDesfire_SoftCrypto m_softCrypto;

        /// <summary>
        /// Passes this as the parent, so the helper issues its commands on this handler's native
        /// handle. samCrypto and softCrypto follow the same lazy pattern.
        /// </summary>
        public ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto flexSoftCrypto()
        {
            if (m_flexSoftCrypto == null)
            {
                m_flexSoftCrypto = new ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto(this);
            }
            return m_flexSoftCrypto;
        }

        public ThIso14443_4_NXP_MifareDesfire_SamCrypto samCrypto()
        {
            if (m_samCrypto == null)
            {
                m_samCrypto = new ThIso14443_4_NXP_MifareDesfire_SamCrypto(this);
            }
            return m_samCrypto;
        }

        public ThIso14443_4_NXP_MifareDesfire_SoftCrypto softCrypto()
        {
            if (m_softCrypto == null)
            {
                m_softCrypto = new ThIso14443_4_NXP_MifareDesfire_SoftCrypto(this);
            }
            return m_softCrypto;
        }
    }

    /// <summary>
    /// Every method forwards to a native FlexSoftCrypto function using m_desfireTh's handle and
    /// returns that status unchanged, with no check. Every DataBuffer parameter except oldKey in
    /// changeKey must be non-null, because .handle is read directly.
    /// </summary>
    public class ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto
    {
        /// <summary>
        /// Internal, so helpers are built only by the parent's accessors within this assembly. The
        /// parent reference stored here is not reassigned anywhere in this class.
        /// </summary>
        internal ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto(ThIso14443_4_NXP_MifareDesfire parent)
        {
            m_desfireTh = parent;
        }

        /// <summary>
        /// readerKeyIndex and desFireKeyNo go through as single bytes. This object keeps no
        /// authentication state of its own; its only field is the parent reference.
        /// </summary>
        public int authenticate(byte readerKeyIndex, byte desFireKeyNo)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_authenticate(m_desfireTh.internalTagHandlerSafeHandle.Ptr, readerKeyIndex, desFireKeyNo);
        }

        public int changeKeySettings(byte newKeySettings)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_changeKeySettings(m_desfireTh.internalTagHandlerSafeHandle.Ptr, newKeySettings);
        }

        public int getKeySettings(DataBuffer responseData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getKeySettings(m_desfireTh.internalTagHandlerSafeHandle.Ptr, responseData.handle);
        }

        /// <summary>
        /// oldKey may be null: the null-conditional falls back to a freshly constructed
        /// DataBufferSafeHandle, so the native call still receives a handle. A null newKey throws
        /// NullReferenceException.
        /// </summary>
        public int changeKey(byte keyNoToBeChanged, byte aesNewKeyVersion, DataBuffer oldKey, DataBuffer newKey)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_changeKey(m_desfireTh.internalTagHandlerSafeHandle.Ptr, keyNoToBeChanged, aesNewKeyVersion, oldKey?.handle ?? new DataBufferSafeHandle(), newKey.handle);
        }

        public int getKeyVersion(byte desFireKeyNo, DataBuffer responseData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getKeyVersion(m_desfireTh.internalTagHandlerSafeHandle.Ptr, desFireKeyNo, responseData.handle);
        }

        /// <summary>
        /// dfName is passed as a managed string and marshalled according to the NativeMethods
        /// declaration. applicationId is a uint and isoFileId a ushort; both are passed without
        /// range checks.
        /// </summary>
        public int createApplication(byte piccLevelFlags, uint applicationId,
                                                   byte keySetting1, byte keySetting2, ushort isoFileId, string dfName)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_createApplication(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr, 
                piccLevelFlags, 
                applicationId,
                keySetting1,
                keySetting2,
                isoFileId,
                dfName
                );
        }

        /// <summary>
        /// Takes the same piccLevelFlags and uint applicationId pair as createApplication, and
        /// passes nothing else.
        /// </summary>
        public int deleteApplication(byte piccLevelFlags, uint applicationId)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_deleteApplication(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                piccLevelFlags,
                applicationId
                );
        }

        /// <summary>
        /// This query and the later PICC-level ones (freeMemory, getDfNames, getVersion,
        /// getCardUid) share one shape: a flags byte plus a response buffer that the native call
        /// fills.
        /// </summary>
        public int getApplicationIds(byte piccLevelFlags, DataBuffer responseData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getApplicationIds(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                piccLevelFlags,
                responseData.handle
                );
        }

        public int freeMemory(byte piccLevelFlags, DataBuffer responseData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_freeMemory(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                piccLevelFlags,
                responseData.handle
                );
        }

        public int getDfNames(byte piccLevelFlags, DataBuffer responseData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getDfNames(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                piccLevelFlags,
                responseData.handle
                );
        }

        /// <summary>
        /// Uses the same flags and applicationId pair as createApplication. The choice of selected
        /// application is not recorded in this object, so it lives only on the native side.
        /// </summary>
        public int selectApplication(byte piccLevelFlags, uint applicationId)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_selectApplication(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                piccLevelFlags,
                applicationId
                );
        }

        /// <summary>
        /// Takes only the flags byte and forwards it as is, returning the native status.
        /// </summary>
        public int formatPicc(byte piccLevelFlags)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_formatPicc(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                piccLevelFlags
                );
        }

        public int getVersion(byte piccLevelFlags, DataBuffer responseData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getVersion(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                piccLevelFlags,
                responseData.handle
                );
        }

        public int getCardUid(byte piccLevelFlags, DataBuffer responseData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getCardUid(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                piccLevelFlags,
                responseData.handle
                );
        }

        /// <summary>
        /// requestData is passed as the input buffer here, in contrast to the response buffers of
        /// the query methods above.
        /// </summary>
        public int setConfiguration(byte piccLevelFlags, DataBuffer requestData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_setConfiguration(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                piccLevelFlags,
                requestData.handle
                );
        }

        /// <summary>
        /// The four access-rights bytes are forwarded separately in the order read-write, change,
        /// read, write, matching the parameter list. Swapping two arguments here would silently
        /// move a right into the wrong slot.
        /// </summary>
        public int changeFileSettings(byte applicationLevelFlags,
                                                   byte fileNo, byte newFileCommSettings, byte newFileReadWriteAccessRights,
                                                   byte newFileChangeAccessRights, byte newFileReadAccessRights, byte newFileWriteAccessRights)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_changeFileSettings(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                applicationLevelFlags,
                fileNo,
                newFileCommSettings,
                newFileReadWriteAccessRights,
                newFileChangeAccessRights,
                newFileReadAccessRights,
                newFileWriteAccessRights
                );
        }

        /// <summary>
        /// Takes applicationLevelFlags instead of piccLevelFlags, but otherwise has the same
        /// flags-plus-response-buffer shape as the PICC queries.
        /// </summary>
        public int getFileIds(byte applicationLevelFlags, DataBuffer responseData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getFileIds(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                applicationLevelFlags,
                responseData.handle
                );
        }

        public int getFileSettings(byte applicationLevelFlags, byte fileNo, DataBuffer responseData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getFileSettings(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                applicationLevelFlags,
                fileNo,
                responseData.handle
                );
        }

        /// <summary>
        /// fileSize is widened to UIntPtr. createBackupDataFile below takes an identical parameter
        /// list and differs only in the native entry point it calls.
        /// </summary>
        public int createStdDataFile(   byte applicationLevelFlags,
                                                   byte fileNo, ushort isoFileId, byte fileCommSettings, byte fileReadWriteAccessRights,
                                                   byte fileChangeAccessRights, byte fileReadAccessRights, byte fileWriteAccessRights, ulong fileSize)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_createStdDataFile(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                applicationLevelFlags,
                fileNo,
                isoFileId,
                fileCommSettings,
                fileReadWriteAccessRights,
                fileChangeAccessRights,
                fileReadAccessRights,
                fileWriteAccessRights,
                (UIntPtr)fileSize
                );
        }

        public int createBackupDataFile(byte applicationLevelFlags,
                                                   byte fileNo, ushort isoFileId, byte fileCommSettings, byte fileReadWriteAccessRights,
                                                   byte fileChangeAccessRights, byte fileReadAccessRights, byte fileWriteAccessRights, ulong fileSize)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_createBackupDataFile(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                applicationLevelFlags,
                fileNo,
                isoFileId,
                fileCommSettings,
                fileReadWriteAccessRights,
                fileChangeAccessRights,
                fileReadAccessRights,
                fileWriteAccessRights,
                (UIntPtr)fileSize
                );
        }

        /// <summary>
        /// Unlike the other create methods, this one has no isoFileId. lowerLimit, upperLimit and
        /// value are signed ints, and limitedCreditEnabled is a byte rather than a bool; all are
        /// passed unchanged.
        /// </summary>
        public int createValueFile(byte applicationLevelFlags,
                                                byte fileNo, byte fileCommSettings, byte fileReadWriteAccessRights,
                                                byte fileChangeAccessRights, byte fileReadAccessRights, byte fileWriteAccessRights, 
                                                int lowerLimit, int upperLimit, int value, byte limitedCreditEnabled)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_createValueFile(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                applicationLevelFlags,
                fileNo,
                fileCommSettings,
                fileReadWriteAccessRights,
                fileChangeAccessRights,
                fileReadAccessRights,
                fileWriteAccessRights,
                lowerLimit,
                upperLimit,
                value,
                limitedCreditEnabled
                );
        }

        /// <summary>
        /// recordSize and maxNoOfRecords are both converted to UIntPtr. createCyclicRecordFile
        /// mirrors this signature and differs only in the native function it calls.
        /// </summary>
        public int createLinearRecordFile(byte applicationLevelFlags,
                                                       byte fileNo, ushort isoFileId, byte fileCommSettings, byte fileReadWriteAccessRights,
                                                       byte fileChangeAccessRights, byte fileReadAccessRights, byte fileWriteAccessRights, 
                                                       ulong recordSize, ulong maxNoOfRecords)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_createLinearRecordFile(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                applicationLevelFlags,
                fileNo,
                isoFileId,
                fileCommSettings,
                fileReadWriteAccessRights,
                fileChangeAccessRights,
                fileReadAccessRights,
                fileWriteAccessRights,
                (UIntPtr)recordSize,
                (UIntPtr)maxNoOfRecords
                );
        }

        public int createCyclicRecordFile(byte applicationLevelFlags,
                                                       byte fileNo, ushort isoFileId, byte fileCommSettings, byte fileReadWriteAccessRights,
                                                       byte fileChangeAccessRights, byte fileReadAccessRights, byte fileWriteAccessRights, 
                                                       ulong recordSize, ulong maxNoOfRecords)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_createCyclicRecordFile(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                applicationLevelFlags,
                fileNo,
                isoFileId,
                fileCommSettings,
                fileReadWriteAccessRights,
                fileChangeAccessRights,
                fileReadAccessRights,
                fileWriteAccessRights,
                (UIntPtr)recordSize,
                (UIntPtr)maxNoOfRecords
                );
        }


        /// <summary>
        /// Identifies the file by fileNo alone within the application flags, with no size or rights
        /// arguments.
        /// </summary>
        public int deleteFile(byte applicationLevelFlags, byte fileNo)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_deleteFile(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                applicationLevelFlags,
                fileNo
                );
        }

        public int getIsoFileIds(byte applicationLevelFlags, DataBuffer responseData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getIsoFileIds(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                applicationLevelFlags,
                responseData.handle
                );
        }

        /// <summary>
        /// fileOffset and fileLen choose the byte range and become UIntPtr. fileCommSettings is
        /// supplied by the caller on every call rather than taken from any stored file settings in
        /// this object.
        /// </summary>
        public int readStandardData(byte dataManipulationFlags,
                                                 byte fileNo, byte fileCommSettings, ulong fileOffset, ulong fileLen, DataBuffer fileData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_readStandardData(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                dataManipulationFlags,
                fileNo,
                fileCommSettings,
                (UIntPtr)fileOffset,
                (UIntPtr)fileLen,
                fileData.handle
                );
        }

        /// <summary>
        /// No separate length is passed, so fileData's handle is the only way the native call
        /// learns how much to write.
        /// </summary>
        public int writeStandardData(byte dataManipulationFlags,
                                                  byte fileNo, byte fileCommSettings, ulong fileOffset, DataBuffer fileData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_writeStandardData(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                dataManipulationFlags,
                fileNo,
                fileCommSettings,
                (UIntPtr)fileOffset,
                fileData.handle
                );
        }

        /// <summary>
        /// value_Unmanaged starts at 0 and is copied into value even when returnValue is nonzero,
        /// so check the status before using value.
        /// </summary>
        public int getValue(byte dataManipulationFlags,
                                         byte fileNo, byte fileCommSettings, out uint value)
        {
            uint value_Unmanaged = 0;
            int returnValue = NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getValue(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                dataManipulationFlags,
                fileNo,
                fileCommSettings,
                out value_Unmanaged
                );
            value = value_Unmanaged;
            return returnValue;
        }

        /// <summary>
        /// credit, debit and limitedCredit each take an unsigned amount and return only a status.
        /// None of them reads back the new balance; getValue does that.
        /// </summary>
        public int credit(byte dataManipulationFlags,
                                       byte fileNo, byte fileCommSettings, uint creditValue)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_credit(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                dataManipulationFlags,
                fileNo,
                fileCommSettings,
                creditValue
                );
        }

        public int debit(byte dataManipulationFlags,
                                      byte fileNo, byte fileCommSettings, uint debitValue)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_debit(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                dataManipulationFlags,
                fileNo,
                fileCommSettings,
                debitValue
                );
        }

        public int limitedCredit(byte dataManipulationFlags,
                                              byte fileNo, byte fileCommSettings, uint creditValue)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_limitedCredit(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                dataManipulationFlags,
                fileNo,
                fileCommSettings,
                creditValue
                );
        }

        /// <summary>
        /// As with writeStandardData, the length comes only through recordData's handle; fileOffset
        /// becomes UIntPtr.
        /// </summary>
        public int writeRecord(byte dataManipulationFlags,
                                            byte fileNo, byte fileCommSettings, ulong fileOffset, DataBuffer recordData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_writeRecord(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                dataManipulationFlags,
                fileNo,
                fileCommSettings,
                (UIntPtr)fileOffset,
                recordData.handle
                );
        }

        /// <summary>
        /// recordOffset, noOfRecords and recordSize are each converted to UIntPtr and sent in that
        /// order. For example, 0, 3 and 16 arrive natively as three pointer-sized values 0, 3 and
        /// 16, and recordData receives the result.
        /// </summary>
        public int readRecords(byte dataManipulationFlags,
                                            byte fileNo, byte fileCommSettings, ulong recordOffset, ulong noOfRecords, ulong recordSize,
                                            DataBuffer recordData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_readRecords(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                dataManipulationFlags,
                fileNo,
                fileCommSettings,
                (UIntPtr)recordOffset,
                (UIntPtr)noOfRecords,
                (UIntPtr)recordSize,
                recordData.handle
                );
        }

        public int clearRecordFile(byte dataManipulationFlags,
                                                byte fileNo, byte fileCommSettings)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_clearRecordFile(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                dataManipulationFlags,
                fileNo,
                fileCommSettings
                );
        }

        /// <summary>
        /// commitTransaction and abortTransaction take only the flags byte. This object keeps no
        /// transaction state, so any pending changes are tracked outside it.
        /// </summary>
        public int commitTransaction(byte dataManipulationFlags)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_commitTransaction(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                dataManipulationFlags
                );
        }

        public int abortTransaction(byte dataManipulationFlags)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_abortTransaction(
                m_desfireTh.internalTagHandlerSafeHandle.Ptr,
                dataManipulationFlags
                );
        }
        /// <summary>
        /// Set by the constructor and dereferenced by every method to reach the native handle; it
        /// is the only state this helper holds.
        /// </summary>
        private ThIso14443_4_NXP_MifareDesfire m_desfireTh;
    }
}
