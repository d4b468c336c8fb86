using System;
using System.Collections.Generic;
using System.Linq;

namespace NORTAVIO.TagHandler
{
  public class ThIso14443_4_NXP_MifareDesfire_SoftCrypto
  {
    private ThIso14443_4_NXP_MifareDesfire m_desfireTh;

    internal ThIso14443_4_NXP_MifareDesfire_SoftCrypto(ThIso14443_4_NXP_MifareDesfire parent)
    {
      m_desfireTh = parent;
    }

    #region Methods

    /// <summary>
    /// Authenticates to a PICC using on of the two native Desfire authentication command
    /// (authenticate and authenticateISO/authenticateEV1) using soft crypto implementation.
    /// The command is chosen automatically based on the selected key type.
    /// </summary>
    /// <param name="applicationId">ID of the selected AID or 0 for PICC authentication.</param>
    /// <param name="readerKeyIndex">PCD key index.</param>
    /// <param name="desFireKeyNo">PICC key index.</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int authenticate(uint applicationId,
                             byte readerKeyIndex,
                             byte desFireKeyNo)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_authenticate(m_desfireTh.internalTagHandlerSafeHandle.Ptr, applicationId, readerKeyIndex, desFireKeyNo);
    }

    /// <summary>
    /// Changes the settings of the authenticated PICC or selected AID using soft crypto
    /// implementation.
    /// To change the PICC master key settings, PICC shall be selected and authenticated with PICC master key.
    /// </summary>
    /// <param name="applicationId">ID of the selected AID or 0 for PICC authentication.</param>
    /// <param name="readerKeyIndex">PCD key index.</param>
    /// <param name="newKeySettings">New access rights of the selected AID.</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int changeKeySettings(uint applicationId,
                                  byte readerKeyIndex,
                                  byte newKeySettings)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_changeKeySettings(m_desfireTh.internalTagHandlerSafeHandle.Ptr, applicationId, readerKeyIndex, newKeySettings);
    }

    /// <summary>
    /// Gets the settings of the authenticated PICC or selected AID.
    /// </summary>
    /// <param name="responseData">Current key settings and number of master key</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int getKeySettings(DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getKeySettings(m_desfireTh.internalTagHandlerSafeHandle.Ptr, responseData.handle);
    }

    /// <summary>
    /// Changes a key using soft crypto. The authentication is done automatically, no preceding
    /// authentication is required.
    /// <para/>
    /// To change the PICC master key (first key of the selected AID or PICC), PICC shall be selected.
    /// </summary>
    /// <param name="applicationId">ID of the selected AID or 0 for PICC authentication.</param>
    /// <param name="readerKeyIndex">PCD key index.</param>
    /// <param name="desFireKeyNo">PICC key index for authentication.</param>
    /// <param name="keyNoToBeChanged">PICC key index of the key which shall be changed.</param>
    /// <param name="aesNewKeyVersion">New key version for applications with AES keys enabled.</param>
    /// <param name="oldKey">The current key which shall be changed or null for newly created key.</param>
    /// <param name="newKey">The new key which shall be set.</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int changeKey(uint applicationId,
                          byte readerKeyIndex,
                          byte desFireKeyNo,
                          byte keyNoToBeChanged,
                          byte aesNewKeyVersion,
                          DataBuffer oldKey,
                          DataBuffer newKey)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_changeKey(m_desfireTh.internalTagHandlerSafeHandle.Ptr, applicationId, readerKeyIndex, desFireKeyNo, keyNoToBeChanged, aesNewKeyVersion, oldKey?.handle ?? new DataBufferSafeHandle(), newKey.handle);
    }

    /// <summary>
    /// Gets the version number of the selected PICC or AID
    /// </summary>
    /// <param name="desFireKeyNo">PICC key index.</param>
    /// <param name="responseData">Version number</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int getKeyVersion(byte desFireKeyNo,
                              DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getKeyVersion(m_desfireTh.internalTagHandlerSafeHandle.Ptr, desFireKeyNo, responseData.handle);
    }

    /// <summary>
    /// Creates an application using soft crypto implementation.
    /// The Application identifier must not be 0.
    /// </summary>
    /// <param name="applicationId">ID of the new AID</param>
    /// <param name="keySetting1">Key setting 1 (access rights) of new AID</param>
    /// <param name="keySetting2">Key setting 2 (properties) of new AID</param>
    /// <param name="dfName">The name of the application. empty = native desfire command will be used</param>
    /// <param name="isoFileId">Optional ISO file identifier which shall correspond to the DF name</param>
    /// <param name="responseData">
    /// <para>content is empty</para>
    /// </param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int createApplication(uint applicationId,
                                  byte keySetting1,
                                  byte keySetting2,
                                  ushort isoFileId,
                                  string dfName,
                                  DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_createApplication(m_desfireTh.internalTagHandlerSafeHandle.Ptr, applicationId, keySetting1, keySetting2, isoFileId, dfName, responseData.handle);
    }

    /// <summary>
    /// Deletes an application using the soft crypto implementation.
    /// Warning: this operation cannot be undone.
    /// </summary>
    /// <param name="applicationId">ID of the AID which shall be deleted</param>
    /// <param name="responseData">
    /// <para>content is empty</para>
    /// </param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int deleteApplication(uint applicationId,
                                  DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_deleteApplication(m_desfireTh.internalTagHandlerSafeHandle.Ptr, applicationId, responseData.handle);
    }

    /// <summary>
    /// Gets a list of all existing application identifiers.
    /// </summary>
    /// <param name="responseData">List of AIDs</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int getApplicationIds(DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getApplicationIds(m_desfireTh.internalTagHandlerSafeHandle.Ptr, responseData.handle);
    }

    /// <summary>
    /// Gets the available free memory on the PICC using soft crypto implementation.
    /// <para/>
    /// Free memory operation requires authentication of the PICC master key.
    /// </summary>
    /// <param name="responseData">Number of bytes available on the PICC</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int freeMemory(DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_freeMemory(m_desfireTh.internalTagHandlerSafeHandle.Ptr, responseData.handle);
    }

    /// <summary>
    /// Gets all DF names (ISO names of AIDs) of a PICC
    /// </summary>
    /// <param name="responseData">List of DF names of AIDs</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int getDfNames(DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getDfNames(m_desfireTh.internalTagHandlerSafeHandle.Ptr, responseData.handle);
    }

    /// <summary>
    /// Selects the PICC or an AID using soft crypto implementation.
    /// </summary>
    /// <param name="applicationId">ID of the AID which shall be selected or 0 for PICC application</param>
    /// <param name="responseData">
    /// The content of the params is empty
    /// </param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int selectApplication(uint applicationId,
                                  DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_selectApplication(m_desfireTh.internalTagHandlerSafeHandle.Ptr, applicationId, responseData.handle);
    }

    /// <summary>
    /// Formats the PICC using the soft crypto implementation.
    /// <para/>
    /// This operation erases all applications and files on the PICC and resets the PICC Master Key to its default (factory) settings.
    /// Encryption method is zero byte K0.
    /// <para/>
    /// Formatting the PICC requires that authentication of the PICC Master Key has been performed.
    /// </summary>
    /// <param name="responseData">
    /// The content of the params is empty
    /// </param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int formatPicc(DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_formatPicc(m_desfireTh.internalTagHandlerSafeHandle.Ptr, responseData.handle);
    }

    /// <summary>
    /// Gets the version information of the PICC using soft crypto implementation.
    /// </summary>
    /// <param name="responseData">The version information of the PICC</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int getVersion(DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getVersion(m_desfireTh.internalTagHandlerSafeHandle.Ptr, responseData.handle);
    }

    /// <summary>
    /// Reads out the card UID. The UID value (7 bytes UID, UID0 = 0x04) is returned without leading length byte
    /// </summary>
    /// <param name="responseData">The card UID</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int getCardUid(DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getCardUid(m_desfireTh.internalTagHandlerSafeHandle.Ptr, responseData.handle);
    }

    /// <summary>
    /// Sets a DESFire or PICC configuration based on the first configuration byte
    /// </summary>
    /// <param name="requestData">
    /// The configuration data to be set.
    /// </param>
    /// <param name="responseData">
    /// The content of the params is empty
    /// </param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int setConfiguration(DataBuffer requestData,
                                 DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_setConfiguration(m_desfireTh.internalTagHandlerSafeHandle.Ptr, requestData.handle, responseData.handle);
    }

    /// <summary>
    /// Changes the file settings of an existing file
    /// </summary>
    /// <param name="applicationId">ID of the AID</param>
    /// <param name="readerKeyIndex">PCD key index.</param>
    /// <param name="desFireKeyNo">Key number of the reader key that is used for authentication</param>
    /// <param name="fileNo">File number of the file whose settings shall be changed</param>
    /// <param name="newFileCommSettings">New communications settings of the file</param>
    /// <param name="newFileReadWriteAccessRights">New read/write access rights of the file</param>
    /// <param name="newFileChangeAccessRights">New change access rights of the file</param>
    /// <param name="newFileReadAccessRights">New read access rights of the file</param>
    /// <param name="newFileWriteAccessRights">New write access rights of the file</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int changeFileSettings(uint applicationId,
                                   byte readerKeyIndex,
                                   byte desFireKeyNo,
                                   byte fileNo,
                                   byte newFileCommSettings,
                                   byte newFileReadWriteAccessRights,
                                   byte newFileChangeAccessRights,
                                   byte newFileReadAccessRights,
                                   byte newFileWriteAccessRights)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_changeFileSettings(m_desfireTh.internalTagHandlerSafeHandle.Ptr, applicationId, readerKeyIndex, desFireKeyNo, fileNo, newFileCommSettings, newFileReadWriteAccessRights, newFileChangeAccessRights, newFileReadAccessRights, newFileWriteAccessRights);
    }

    /// <summary>
    /// Gets a list of file identifiers of all available files in an authenticated AID
    /// </summary>
    /// <param name="responseData">List of all available file identifiers in the selected AID</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int getFileIds(DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getFileIds(m_desfireTh.internalTagHandlerSafeHandle.Ptr, responseData.handle);
    }

    /// <summary>
    /// Gets the file settings of a specific file of an authenticated AID
    /// </summary>
    /// <param name="fileNo">File number in which will be read out the file settings</param>
    /// <param name="responseData">
    /// <para>File settings of the file</para>
    /// </param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int getFileSettings(byte fileNo,
                                DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getFileSettings(m_desfireTh.internalTagHandlerSafeHandle.Ptr, fileNo, responseData.handle);
    }

    /// <summary>
    /// Creates a standard data file
    /// </summary>
    /// <param name="fileNo">File number of the new file</param>
    /// <param name="withIsoFileId">If true, the iso file ID will be taken, else the iso file ID will be defined automatically</param>
    /// <param name="isoFileId">ISO file ID of the file</param>
    /// <param name="fileCommSettings">Communications settings of the file</param>
    /// <param name="fileReadWriteAccessRights">Read/write access rights of the file</param>
    /// <param name="fileChangeAccessRights">Change access rights of the file</param>
    /// <param name="fileReadAccessRights">Read access rights of the file</param>
    /// <param name="fileWriteAccessRights">Write access rights of the file</param>
    /// <param name="fileSize">File size of the standard data file</param>
    /// <param name="responseData">
    /// <para>content is empty</para>
    /// </param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int createStdDataFile(byte fileNo,
                                  bool withIsoFileId,
                                  ushort isoFileId,
                                  byte fileCommSettings,
                                  byte fileReadWriteAccessRights,
                                  byte fileChangeAccessRights,
                                  byte fileReadAccessRights,
                                  byte fileWriteAccessRights,
                                  ulong fileSize,
                                  DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_createStdDataFile(m_desfireTh.internalTagHandlerSafeHandle.Ptr, fileNo, withIsoFileId, isoFileId, fileCommSettings, fileReadWriteAccessRights, fileChangeAccessRights, fileReadAccessRights, fileWriteAccessRights, (UIntPtr)fileSize, responseData.handle);
    }

    /// <summary>
    /// Creates a backup data file
    /// </summary>
    /// <param name="fileNo">File number of the new file</param>
    /// <param name="withISOFileID">If true, the ISO file ID will be set to FileNo, otherwise no ISO file ID is used</param>
    /// <param name="isoFileID">ISO file id of file (only used if withISOFileID is true)</param>
    /// <param name="fileCommSettings">New communications settings of the file</param>
    /// <param name="fileReadWriteAccessRights">New read/write access rights of the file</param>
    /// <param name="fileChangeAccessRights">New change access rights of the file</param>
    /// <param name="fileReadAccessRights">New read access rights of the file</param>
    /// <param name="fileWriteAccessRights">New write access rights of the file</param>
    /// <param name="fileSize">File size of the backup data file</param>
    /// <param name="responseData">
    /// <para>content is empty</para>
    /// </param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int createBackupDataFile(byte fileNo,
                                     bool withISOFileID,
                                     ushort isoFileID,
                                     byte fileCommSettings,
                                     byte fileReadWriteAccessRights,
                                     byte fileChangeAccessRights,
                                     byte fileReadAccessRights,
                                     byte fileWriteAccessRights,
                                     ulong fileSize,
                                     DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_createBackupDataFile(m_desfireTh.internalTagHandlerSafeHandle.Ptr, fileNo, withISOFileID, isoFileID, fileCommSettings, fileReadWriteAccessRights, fileChangeAccessRights, fileReadAccessRights, fileWriteAccessRights, (UIntPtr)fileSize, responseData.handle);
    }

    /// <summary>
    /// Creates a value file
    /// </summary>
    /// <param name="fileNo">File number of the new file</param>
    /// <param name="fileCommSettings">New communications settings of the file</param>
    /// <param name="fileReadWriteAccessRights">New read/write access rights of the file</param>
    /// <param name="fileChangeAccessRights">New change access rights of the file</param>
    /// <param name="fileReadAccessRights">New read access rights of the file</param>
    /// <param name="fileWriteAccessRights">New write access rights of the file</param>
    /// <param name="lowerLimit">Lowe limit of the value file</param>
    /// <param name="upperLimit">Upper limit of the value file</param>
    /// <param name="value">Initial value of the value file</param>
    /// <param name="limitedCreditEnabled">limited credit enable flag</param>
    /// <param name="responseData">
    /// <para>content is empty</para>
    /// </param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int createValueFile(byte fileNo,
                                byte fileCommSettings,
                                byte fileReadWriteAccessRights,
                                byte fileChangeAccessRights,
                                byte fileReadAccessRights,
                                byte fileWriteAccessRights,
                                int lowerLimit,
                                int upperLimit,
                                int value,
                                byte limitedCreditEnabled,
                                DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_createValueFile(m_desfireTh.internalTagHandlerSafeHandle.Ptr, fileNo, fileCommSettings, fileReadWriteAccessRights, fileChangeAccessRights, fileReadAccessRights, fileWriteAccessRights, lowerLimit, upperLimit, value, limitedCreditEnabled, responseData.handle);
    }

    /// <summary>
    /// Creates a Linear record file
    /// </summary>
    /// <param name="fileNo">File number of the new file</param>
    /// <param name="withIsoFileId">If true, the iso file ID will be taken, else the iso file ID will be defined automatically</param>
    /// <param name="isoFileId">ISO file ID of the file</param>
    /// <param name="fileCommSettings">Communications settings of the file</param>
    /// <param name="fileReadWriteAccessRights">Read/write access rights of the file</param>
    /// <param name="fileChangeAccessRights">Change access rights of the file</param>
    /// <param name="fileReadAccessRights">Read access rights of the file</param>
    /// <param name="fileWriteAccessRights">Write access rights of the file</param>
    /// <param name="recordSize">Size of the records in the record file</param>
    /// <param name="maxNoOfRecords">Number of maximum records</param>
    /// <param name="responseData">
    /// <para>content is empty</para>
    /// </param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int createLinearRecordFile(byte fileNo,
                                       bool withIsoFileId,
                                       ushort isoFileId,
                                       byte fileCommSettings,
                                       byte fileReadWriteAccessRights,
                                       byte fileChangeAccessRights,
                                       byte fileReadAccessRights,
                                       byte fileWriteAccessRights,
                                       ulong recordSize,
                                       ulong maxNoOfRecords,
                                       DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_createLinearRecordFile(m_desfireTh.internalTagHandlerSafeHandle.Ptr, fileNo, withIsoFileId, isoFileId, fileCommSettings, fileReadWriteAccessRights, fileChangeAccessRights, fileReadAccessRights, fileWriteAccessRights, (UIntPtr)recordSize, (UIntPtr)maxNoOfRecords, responseData.handle);
    }

    /// <summary>
    /// Creates a Cyclic record file
    /// </summary>
    /// <param name="fileNo">File number of the new file</param>
    /// <param name="withIsoFileId">If true, the iso file ID will be taken, else the iso file ID will be defined automatically</param>
    /// <param name="isoFileId">ISO file ID of the file</param>
    /// <param name="fileCommSettings">Communications settings of the file</param>
    /// <param name="fileReadWriteAccessRights">Read/write access rights of the file</param>
    /// <param name="fileChangeAccessRights">Change access rights of the file</param>
    /// <param name="fileReadAccessRights">Read access rights of the file</param>
    /// <param name="fileWriteAccessRights">Write access rights of the file</param>
    /// <param name="recordSize">Size of the records in the record file</param>
    /// <param name="maxNoOfRecords">Number of maximum records</param>
    /// <param name="responseData">
    /// <para>content is empty</para>
    /// </param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int createCyclicRecordFile(byte fileNo,
                                       bool withIsoFileId,
                                       ushort isoFileId,
                                       byte fileCommSettings,
                                       byte fileReadWriteAccessRights,
                                       byte fileChangeAccessRights,
                                       byte fileReadAccessRights,
                                       byte fileWriteAccessRights,
                                       ulong recordSize,
                                       ulong maxNoOfRecords,
                                       DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_createCyclicRecordFile(m_desfireTh.internalTagHandlerSafeHandle.Ptr, fileNo, withIsoFileId, isoFileId, fileCommSettings, fileReadWriteAccessRights, fileChangeAccessRights, fileReadAccessRights, fileWriteAccessRights, (UIntPtr)recordSize, (UIntPtr)maxNoOfRecords, responseData.handle);
    }

    /// <summary>
    /// Deletes a file.
    /// Warning: this operation cannot be undone.
    /// </summary>
    /// <param name="fileNo">File Number of the file which shall be deleted</param>
    /// <param name="responseData">
    /// <para>content is empty</para>
    /// </param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int deleteFile(byte fileNo,
                           DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_deleteFile(m_desfireTh.internalTagHandlerSafeHandle.Ptr, fileNo, responseData.handle);
    }

    /// <summary>
    /// Gets a list of ISO file identifiers of all available files in an authenticated AID
    /// </summary>
    /// <param name="responseData">List of all available ISO file identifiers in the selected AID</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int getIsoFileIds(DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getIsoFileIds(m_desfireTh.internalTagHandlerSafeHandle.Ptr, responseData.handle);
    }

    /// <summary>
    /// Reads data from a standard or backup data file.
    /// </summary>
    /// <param name="applicationId">ID of the AID</param>
    /// <param name="readerKeyIndex">PCD key index.</param>
    /// <param name="desFireKeyNo">Key number of the reader key that is used for authentication</param>
    /// <param name="fileNo">File number of the file which will be read out</param>
    /// <param name="fileCommSettings">Communications settings of the file</param>
    /// <param name="fileOffset">Offset in file (Range: [0;0x00FFFFFF])</param>
    /// <param name="fileLen">Length of data from <paramref name="fileOffset"/> which shall be read, 0 = all data</param>
    /// <param name="fileData">Read out data from file with file number <paramref name="fileNo"/></param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int readStandardData(uint applicationId,
                                 byte readerKeyIndex,
                                 byte desFireKeyNo,
                                 byte fileNo,
                                 byte fileCommSettings,
                                 ulong fileOffset,
                                 ulong fileLen,
                                 DataBuffer fileData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_readStandardData(m_desfireTh.internalTagHandlerSafeHandle.Ptr, applicationId, readerKeyIndex, desFireKeyNo, fileNo, fileCommSettings, (UIntPtr)fileOffset, (UIntPtr)fileLen, fileData.handle);
    }

    /// <summary>
    /// Writes data to a standard or backup data file.
    /// </summary>
    /// <param name="applicationId">ID of the AID</param>
    /// <param name="readerKeyIndex">PCD key index.</param>
    /// <param name="desFireKeyNo">Key number of the reader key that is used for authentication</param>
    /// <param name="fileNo">File number of the file to which the data object shall be written</param>
    /// <param name="fileCommSettings">Communications settings of the file</param>
    /// <param name="fileOffset">Offset in file for the written data (Range: [0;0x00FFFFFF])</param>
    /// <param name="fileData">Data object which shall be written</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int writeStandardData(uint applicationId,
                                  byte readerKeyIndex,
                                  byte desFireKeyNo,
                                  byte fileNo,
                                  byte fileCommSettings,
                                  ulong fileOffset,
                                  DataBuffer fileData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_writeStandardData(m_desfireTh.internalTagHandlerSafeHandle.Ptr, applicationId, readerKeyIndex, desFireKeyNo, fileNo, fileCommSettings, (UIntPtr)fileOffset, fileData.handle);
    }

    /// <summary>
    /// Gets the current value of a value file
    /// </summary>
    /// <param name="applicationId">ID of the AID</param>
    /// <param name="readerKeyIndex">PCD key index.</param>
    /// <param name="desFireKeyNo">Key number of the reader key that is used for authentication</param>
    /// <param name="fileNo">File number of the value file</param>
    /// <param name="fileCommSettings">Communications settings of the file</param>
    /// <param name="value">Current value of the value file</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int getValue(uint applicationId,
                         byte readerKeyIndex,
                         byte desFireKeyNo,
                         byte fileNo,
                         byte fileCommSettings,
                         out uint value)
    {
      uint _Value = 0;
      int _RetVal;

      _RetVal = NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getValue(m_desfireTh.internalTagHandlerSafeHandle.Ptr, applicationId, readerKeyIndex, desFireKeyNo, fileNo, fileCommSettings, out _Value);

      value = _Value;

      return _RetVal;
    }

    /// <summary>
    /// Credits a value file by the given amount
    /// </summary>
    /// <param name="applicationId">ID of the AID</param>
    /// <param name="readerKeyIndex">PCD key index.</param>
    /// <param name="desFireKeyNo">Key number of the reader key that is used for authentication</param>
    /// <param name="fileNo">File number of the value file</param>
    /// <param name="fileCommSettings">Communications settings of the file</param>
    /// <param name="creditValue">Value which shall be credited</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int credit(uint applicationId,
                       byte readerKeyIndex,
                       byte desFireKeyNo,
                       byte fileNo,
                       byte fileCommSettings,
                       uint creditValue)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_credit(m_desfireTh.internalTagHandlerSafeHandle.Ptr, applicationId, readerKeyIndex, desFireKeyNo, fileNo, fileCommSettings, creditValue);
    }

    /// <summary>
    /// Debits the value file by the given amount
    /// </summary>
    /// <param name="applicationId">ID of the AID</param>
    /// <param name="readerKeyIndex">PCD key index.</param>
    /// <param name="desFireKeyNo">Key number of the reader key that is used for authentication</param>
    /// <param name="fileNo">File number of the value file</param>
    /// <param name="fileCommSettings">Communications settings of the file</param>
    /// <param name="debitValue">Value which shall be debited</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int debit(uint applicationId,
                      byte readerKeyIndex,
                      byte desFireKeyNo,
                      byte fileNo,
                      byte fileCommSettings,
                      uint debitValue)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_debit(m_desfireTh.internalTagHandlerSafeHandle.Ptr, applicationId, readerKeyIndex, desFireKeyNo, fileNo, fileCommSettings, debitValue);
    }

    /// <summary>
    /// Performs a limited credit function on a value bundle
    /// </summary>
    /// <param name="applicationId">ID of the AID</param>
    /// <param name="readerKeyIndex">PCD key index.</param>
    /// <param name="desFireKeyNo">Key number of the reader key that is used for authentication</param>
    /// <param name="fileNo">File number of the value file</param>
    /// <param name="fileCommSettings">Communications settings of the file</param>
    /// <param name="creditValue">Value which shall be limited credited</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int limitedCredit(uint applicationId,
                              byte readerKeyIndex,
                              byte desFireKeyNo,
                              byte fileNo,
                              byte fileCommSettings,
                              uint creditValue)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_limitedCredit(m_desfireTh.internalTagHandlerSafeHandle.Ptr, applicationId, readerKeyIndex, desFireKeyNo, fileNo, fileCommSettings, creditValue);
    }

    /// <summary>
    /// Writes a data record into a record file and adds this record to the end of the record file
    /// </summary>
    /// <param name="applicationId">ID of the AID</param>
    /// <param name="readerKeyIndex">PCD key index.</param>
    /// <param name="desFireKeyNo">Key number of the reader key that is used for authentication</param>
    /// <param name="fileNo">File number of the record file</param>
    /// <param name="fileCommSettings">Communications settings of the file</param>
    /// <param name="fileOffset">Offset in record for the written record (Range: [0;0x00FFFFFF])</param>
    /// <param name="recordData">The data of the record which shall be written</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int writeRecord(uint applicationId,
                            byte readerKeyIndex,
                            byte desFireKeyNo,
                            byte fileNo,
                            byte fileCommSettings,
                            ulong fileOffset,
                            DataBuffer recordData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_writeRecord(m_desfireTh.internalTagHandlerSafeHandle.Ptr, applicationId, readerKeyIndex, desFireKeyNo, fileNo, fileCommSettings, (UIntPtr)fileOffset, recordData.handle);
    }

    /// <summary>
    /// Reads out one or several records from a specific record file.
    /// </summary>
    /// <param name="applicationId">ID of the AID</param>
    /// <param name="readerKeyIndex">PCD key index.</param>
    /// <param name="desFireKeyNo">Key number of the reader key that is used for authentication</param>
    /// <param name="fileNo">File number of the record file</param>
    /// <param name="fileCommSettings">Communications settings of the file</param>
    /// <param name="recordOffset">Offset of the records that shall be read (Range: [0;0xFFFFFF])</param>
    /// <param name="noOfRecords">Number of records that will be read</param>
    /// <param name="recordSize">Size of the records that shall be read</param>
    /// <param name="recordData">All data of the requested records</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int readRecords(uint applicationId,
                            byte readerKeyIndex,
                            byte desFireKeyNo,
                            byte fileNo,
                            byte fileCommSettings,
                            ulong recordOffset,
                            ulong noOfRecords,
                            ulong recordSize,
                            DataBuffer recordData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_readRecords(m_desfireTh.internalTagHandlerSafeHandle.Ptr, applicationId, readerKeyIndex, desFireKeyNo, fileNo, fileCommSettings, (UIntPtr)recordOffset, (UIntPtr)noOfRecords, (UIntPtr)recordSize, recordData.handle);
    }

    /// <summary>
    /// Clears a record file
    /// </summary>
    /// <param name="applicationId">ID of the AID</param>
    /// <param name="readerKeyIndex">PCD key index.</param>
    /// <param name="desFireKeyNo">Key number of the reader key that is used for authentication</param>
    /// <param name="fileNo">File number of the record file</param>
    /// <param name="fileCommSettings">Communications settings of the file</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int clearRecordFile(uint applicationId,
                                byte readerKeyIndex,
                                byte desFireKeyNo,
                                byte fileNo,
                                byte fileCommSettings)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_clearRecordFile(m_desfireTh.internalTagHandlerSafeHandle.Ptr, applicationId, readerKeyIndex, desFireKeyNo, fileNo, fileCommSettings);
    }

    /// <summary>
    /// Commits the pending transaction
    /// </summary>
    /// <param name="responseData">
    /// The content of the params is empty
    /// </param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int commitTransaction(DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_commitTransaction(m_desfireTh.internalTagHandlerSafeHandle.Ptr, responseData.handle);
    }

    /// <summary>
    /// Aborts the pending transaction
    /// </summary>
    /// <param name="responseData">
    /// The content of the params is empty
    /// </param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int abortTransaction(DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_abortTransaction(m_desfireTh.internalTagHandlerSafeHandle.Ptr, responseData.handle);
    }
    #endregion
  }
}
