/*
 * Exposes card operations as thin forwarding methods over native functions. Each public method
 * reads the native handle pointer from the parent tag handler given at construction and passes it,
 * with its own arguments, to the matching NativeMethods entry. The only changes to arguments are
 * that 64-bit sizes and offsets are cast to UIntPtr and that DataBuffer objects are reduced to
 * their handles. No state is kept besides the parent reference, so every call acts on whatever
 * native object the parent's handle refers to at that moment. Results come back as the native int
 * return code, and through caller-supplied DataBuffer objects or, for getValue, an out parameter.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;

namespace NORTAVIO.TagHandler
{
    /// <summary>
    /// Holds no native resource of its own, so it does not need disposing separately; its lifetime
    /// is tied to the parent whose handle it borrows on every call.
    /// </summary>
    public class ThIso14443_4_NXP_MifareDesfire_SamCrypto
    {
        /// <summary>
        /// Parent tag handler; its internalTagHandlerSafeHandle.Ptr is read fresh inside each
        /// method rather than cached, so all calls share the parent's native object and see any
        /// change to that handle.
        /// </summary>
        ThIso14443_4_NXP_MifareDesfire m_desfireTh;

        /// <summary>
        /// Internal, so only code in this assembly can construct it; the parent is stored as given,
        /// and a null parent only fails later, with a NullReferenceException on the first method
        /// call.
        /// </summary>
        internal ThIso14443_4_NXP_MifareDesfire_SamCrypto(ThIso14443_4_NXP_MifareDesfire parent)
        {
            m_desfireTh = parent;
        }

        /// <summary>
        /// Passes the value straight to the native side without range checks; this class keeps no
        /// copy, so timeout() is the only way to read it back.
        /// </summary>
        public void setTimeout(int timeoutMilliseconds)
        {
            NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_setTimeout(m_desfireTh.internalTagHandlerSafeHandle.Ptr, timeoutMilliseconds);
        }

        /// <summary>
        /// Reads the timeout from the native object on each call rather than from a managed field,
        /// so it reflects whatever the native layer currently holds.
        /// </summary>
        public int timeout()
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_timeout(m_desfireTh.internalTagHandlerSafeHandle.Ptr);
        }

        /// <summary>
        /// Returns the native status code unchanged; this wrapper throws nothing on failure, so the
        /// caller must check the int. divInput must not be null, because its handle is read before
        /// the native call.
        /// </summary>
        public int authenticate(byte samSlotNo, byte desFireAuthMode, byte desFireKeyNo, byte samAuthMode, byte samKeyNo, byte samKeyVersion, DataBuffer divInput)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_authenticate(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, desFireAuthMode, desFireKeyNo, samAuthMode, samKeyNo, samKeyVersion, divInput.handle);
        }

        /// <summary>
        /// Takes only a slot number and one settings byte; the byte is forwarded as is, with no
        /// validation of its bits here.
        /// </summary>
        public int changeKeySettings(byte samSlotNo, byte newKeySettings)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_changeKeySettings(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, newKeySettings);
        }

        /// <summary>
        /// responseData is filled on the native side through its handle, so the same DataBuffer
        /// instance the caller passed holds the result after the call returns.
        /// </summary>
        public int getKeySettings(byte samSlotNo, DataBuffer responseData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getKeySettings(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, responseData.handle);
        }

        /// <summary>
        /// Seven bytes and a buffer are forwarded in the declared order; since all but the last are
        /// plain bytes, swapping two arguments at a call site compiles silently, so keep the order
        /// matched to the native signature.
        /// </summary>
        public int changeKey(byte samSlotNo, byte samKeyCompilationMethod, byte samCfg, byte samKeyNoCurrentKey, byte samKeyVersionCurrentKey, byte samKeyNoNewKey, byte samKeyVersionNewKey, DataBuffer samDiversificationInput)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_changeKey(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, samKeyCompilationMethod, samCfg, samKeyNoCurrentKey, samKeyVersionCurrentKey, samKeyNoNewKey, samKeyVersionNewKey, samDiversificationInput.handle);
        }

        /// <summary>
        /// The key version arrives in pucResponseData via its handle, not through the return value,
        /// which carries only the status code.
        /// </summary>
        public int getKeyVersion(byte samSlotNo, byte desFireKeyNo, DataBuffer pucResponseData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getKeyVersion(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, desFireKeyNo, pucResponseData.handle);
        }

        /// <summary>
        /// dfName is handed to the native function as a managed string; its conversion to native
        /// form is decided by the NativeMethods declaration, not here.
        /// </summary>
        public int createApplication(byte samSlotNo, byte piccLevelFlags, UInt32 applicationId, byte keySetting1, byte keySetting2, UInt16 isoFileId, string dfName)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_createApplication(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, piccLevelFlags, applicationId, keySetting1, keySetting2, isoFileId, dfName);
        }

        public int deleteApplication(byte samSlotNo, byte piccLevelFlags, UInt32 applicationId)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_deleteApplication(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, piccLevelFlags, applicationId);
        }

        /// <summary>
        /// Like the other getters taking a DataBuffer, this writes its result into the caller's
        /// buffer; a null buffer throws NullReferenceException before any native work starts.
        /// </summary>
        public int getApplicationIds(byte samSlotNo, byte piccLevelFlags, DataBuffer responseData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getApplicationIds(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, piccLevelFlags, responseData.handle);
        }

        public int freeMemory(byte samSlotNo, byte piccLevelFlags, DataBuffer responseData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_freeMemory(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, piccLevelFlags, responseData.handle);
        }

        public int getDfNames(byte samSlotNo, byte piccLevelFlags, DataBuffer responseData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getDfNames(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, piccLevelFlags, responseData.handle);
        }

        public int selectApplication(byte samSlotNo, byte piccLevelFlags, UInt32 applicationId)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_selectApplication(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, piccLevelFlags, applicationId);
        }

        /// <summary>
        /// Forwards only slot and flags; nothing here asks for confirmation or checks prior state
        /// before the native call.
        /// </summary>
        public int formatPicc(byte samSlotNo, byte piccLevelFlags)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_formatPicc(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, piccLevelFlags);
        }

        public int getVersion(byte samSlotNo, byte piccLevelFlags, DataBuffer responseData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getVersion(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, piccLevelFlags, responseData.handle);
        }

        public int getCardUid(byte samSlotNo, byte piccLevelFlags, DataBuffer responseData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getCardUid(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, piccLevelFlags, responseData.handle);
        }

        /// <summary>
        /// requestData is an input here, unlike the response buffers of the getters, yet it is
        /// passed the same way by handle.
        /// </summary>
        public int setConfiguration(byte samSlotNo, byte piccLevelFlags, DataBuffer requestData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_setConfiguration(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, piccLevelFlags, requestData.handle);
        }

        /// <summary>
        /// The four access-right bytes and the communication settings byte are forwarded separately
        /// and in the declared order; no packing of nibbles happens in this wrapper.
        /// </summary>
        public int changeFileSettings(byte samSlotNo, byte applicationLevelFlags, byte fileNo, byte newFileCommSettings, byte newFileReadWriteAccessRights, byte newFileChangeAccessRights, byte newFileReadAccessRights, byte newFileWriteAccessRights)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_changeFileSettings(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, applicationLevelFlags, fileNo, newFileCommSettings, newFileReadWriteAccessRights, newFileChangeAccessRights, newFileReadAccessRights, newFileWriteAccessRights);
        }

        public int getFileIds(byte samSlotNo, byte applicationLevelFlags, DataBuffer responseData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getFileIds(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, applicationLevelFlags, responseData.handle);
        }

        public int getFileSettings(byte samSlotNo, byte applicationLevelFlags, byte fileNo, DataBuffer responseData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getFileSettings(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, applicationLevelFlags, fileNo, responseData.handle);
        }

        /// <summary>
        /// fileSize is accepted as UInt64 but narrowed to the platform's native unsigned size, so
        /// on a 32-bit process sizes above 32 bits cannot be represented.
        /// </summary>
        public int createStdDataFile(byte samSlotNo, byte applicationLevelFlags, byte fileNo, UInt16 isoFileId, byte fileCommSettings, byte fileReadWriteAccessRights, byte fileChangeAccessRights, byte fileReadAccessRights, byte fileWriteAccessRights, System.UInt64 fileSize)
        {
            // The explicit (UIntPtr) cast is the only transformation applied; every other argument
            // reaches the native call exactly as received.
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_createStdDataFile(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, applicationLevelFlags, fileNo, isoFileId, fileCommSettings, fileReadWriteAccessRights, fileChangeAccessRights, fileReadAccessRights, fileWriteAccessRights, (UIntPtr)fileSize);
        }

        public int createBackupDataFile(byte samSlotNo, byte applicationLevelFlags, byte fileNo, UInt16 isoFileId, byte fileCommSettings, byte fileReadWriteAccessRights, byte fileChangeAccessRights, byte fileReadAccessRights, byte fileWriteAccessRights, System.UInt64 fileSize)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_createBackupDataFile(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, applicationLevelFlags, fileNo, isoFileId, fileCommSettings, fileReadWriteAccessRights, fileChangeAccessRights, fileReadAccessRights, fileWriteAccessRights, (UIntPtr)fileSize);
        }

        /// <summary>
        /// Limits and initial value are signed 32-bit and forwarded without checking lowerLimit
        /// &lt;= value &lt;= upperLimit; any such rule is left to the native side.
        /// </summary>
        public int createValueFile(byte samSlotNo, byte applicationLevelFlags, byte fileNo, byte fileCommSettings, byte fileReadWriteAccessRights, byte fileChangeAccessRights, byte fileReadAccessRights, byte fileWriteAccessRights, Int32 lowerLimit, Int32 upperLimit, Int32 value, byte limitedCreditEnabled)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_createValueFile(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, applicationLevelFlags, fileNo, fileCommSettings, fileReadWriteAccessRights, fileChangeAccessRights, fileReadAccessRights, fileWriteAccessRights, lowerLimit, upperLimit, value, limitedCreditEnabled);
        }

        /// <summary>
        /// Both recordSize and maxNoOfRecords go through the same UIntPtr narrowing as fileSize in
        /// createStdDataFile; their product is never computed here, so no overflow check happens in
        /// managed code.
        /// </summary>
        public int createLinearRecordFile(byte samSlotNo, byte applicationLevelFlags, byte fileNo, UInt16 isoFileId, byte fileCommSettings, byte fileReadWriteAccessRights, byte fileChangeAccessRights, byte fileReadAccessRights, byte fileWriteAccessRights, System.UInt64 recordSize, System.UInt64 maxNoOfRecords)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_createLinearRecordFile(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, applicationLevelFlags, fileNo, isoFileId, fileCommSettings, fileReadWriteAccessRights, fileChangeAccessRights, fileReadAccessRights, fileWriteAccessRights, (UIntPtr)recordSize, (UIntPtr)maxNoOfRecords);
        }

        /// <summary>
        /// Same argument list and casts as createLinearRecordFile; only the native entry point
        /// differs.
        /// </summary>
        public int createCyclicRecordFile(byte samSlotNo, byte applicationLevelFlags, byte fileNo, UInt16 isoFileId, byte fileCommSettings, byte fileReadWriteAccessRights, byte fileChangeAccessRights, byte fileReadAccessRights, byte fileWriteAccessRights, System.UInt64 recordSize, System.UInt64 maxNoOfRecords)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_createCyclicRecordFile(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, applicationLevelFlags, fileNo, isoFileId, fileCommSettings, fileReadWriteAccessRights, fileChangeAccessRights, fileReadAccessRights, fileWriteAccessRights, (UIntPtr)recordSize, (UIntPtr)maxNoOfRecords);
        }

        public int deleteFile(byte samSlotNo, byte applicationLevelFlags, byte fileNo)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_deleteFile(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, applicationLevelFlags, fileNo);
        }

        public int getIsoFileIds(byte samSlotNo, byte applicationLevelFlags, DataBuffer responseData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getIsoFileIds(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, applicationLevelFlags, responseData.handle);
        }

        /// <summary>
        /// fileOffset and fileLen are narrowed to UIntPtr; the bytes read land in fileData through
        /// its handle.
        /// </summary>
        public int readStandardData(byte samSlotNo, byte dataManipulationFlags, byte fileNo, byte fileCommSettings, ulong fileOffset, ulong fileLen, DataBuffer fileData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_readStandardData(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, dataManipulationFlags, fileNo, fileCommSettings, (UIntPtr)fileOffset, (UIntPtr)fileLen, fileData.handle);
        }

        /// <summary>
        /// Unlike readStandardData there is no length argument; the amount written is whatever
        /// fileData holds, as read by the native side from the handle.
        /// </summary>
        public int writeStandardData(byte samSlotNo, byte dataManipulationFlags, byte fileNo, byte fileCommSettings, ulong fileOffset, DataBuffer fileData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_writeStandardData(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, dataManipulationFlags, fileNo, fileCommSettings, (UIntPtr)fileOffset, fileData.handle);
        }

        /// <summary>
        /// Reports the value through an out parameter instead of a DataBuffer, the only method here
        /// to do so.
        /// </summary>
        public int getValue(byte samSlotNo, byte dataManipulationFlags, byte fileNo, byte fileCommSettings, out UInt32 value)
        {
            // A managed local receives the native out value first and is then copied to the
            // caller's parameter.
            System.UInt32 outValue = 0;
            // The status code is kept in retVal so that value can be assigned before returning.
            int retVal = NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getValue(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, dataManipulationFlags, fileNo, fileCommSettings, out outValue);
            // value is assigned whatever the native call left in outValue, regardless of retVal,
            // so callers must check the return code before trusting it.
            value = (UInt32)(outValue);
	        return retVal;
        }

        /// <summary>
        /// creditValue is unsigned, so negative amounts cannot be expressed through this method.
        /// </summary>
        public int credit(byte samSlotNo, byte dataManipulationFlags, byte fileNo, byte fileCommSettings, System.UInt32 creditValue)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_credit(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, dataManipulationFlags, fileNo, fileCommSettings, creditValue);
        }

        /// <summary>
        /// debitValue is forwarded unchanged as an unsigned amount; bounds against the file's
        /// limits are not checked in this wrapper.
        /// </summary>
        public int debit(byte samSlotNo, byte dataManipulationFlags, byte fileNo, byte fileCommSettings, System.UInt32 debitValue)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_debit(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, dataManipulationFlags, fileNo, fileCommSettings, debitValue);
        }

        public int limitedCredit(byte samSlotNo, byte dataManipulationFlags, byte fileNo, byte fileCommSettings, System.UInt32 creditValue)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_limitedCredit(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, dataManipulationFlags, fileNo, fileCommSettings, creditValue);
        }

        /// <summary>
        /// fileOffset is narrowed to UIntPtr like the other offsets; recordData supplies the bytes
        /// to write through its handle.
        /// </summary>
        public int writeRecord(byte samSlotNo, byte dataManipulationFlags, byte fileNo, byte fileCommSettings, UInt64 fileOffset, DataBuffer recordData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_writeRecord(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, dataManipulationFlags, fileNo, fileCommSettings, (UIntPtr)fileOffset, recordData.handle);
        }

        /// <summary>
        /// recordOffset, noOfRecords and recordSize are each narrowed to UIntPtr independently; the
        /// expected output size is not checked against recordData here.
        /// </summary>
        public int readRecords(byte samSlotNo, byte dataManipulationFlags, byte fileNo, byte fileCommSettings, UInt64 recordOffset, UInt64 noOfRecords, UInt64 recordSize, DataBuffer recordData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_readRecords(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, dataManipulationFlags, fileNo, fileCommSettings, (UIntPtr)recordOffset, (UIntPtr)noOfRecords, (UIntPtr)recordSize, recordData.handle);
        }

        public int clearRecordFile(byte samSlotNo, byte dataManipulationFlags, byte fileNo, byte fileCommSettings)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_clearRecordFile(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, dataManipulationFlags, fileNo, fileCommSettings);
        }

        /// <summary>
        /// The flag byte is forwarded as is; nothing in this class tracks whether writes are
        /// pending, so commit and abort rely entirely on native state.
        /// </summary>
        public int commitTransaction(byte samSlotNo, byte ucDataManipulationFlags)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_commitTransaction(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, ucDataManipulationFlags);
        }

        /// <summary>
        /// Mirrors commitTransaction with the same two arguments; only the native entry point
        /// differs.
        /// </summary>
        public int abortTransaction(byte samSlotNo, byte ucDataManipulationFlags)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_abortTransaction(m_desfireTh.internalTagHandlerSafeHandle.Ptr, samSlotNo, ucDataManipulationFlags);
        }
    }
}
