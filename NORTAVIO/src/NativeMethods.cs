/*
 * Declares P/Invoke bindings into the native nortavio-c-api library, one static extern per
 * exported function. They are grouped by native prefix: async events, discovery managers, buffered
 * read mode, configuration, diagnostics, file transfer, tag handling, I/O, keys, logging, reader
 * lifecycle, RF, smart cards, tag events, TLS, trace logging and reader-type queries. Most
 * per-reader calls take an Int32 handle of the same type that nortavio_createReaderModule returns,
 * and most return an Int32 while delivering data through out, ref or StringBuilder arguments.
 * Native objects such as buffers, tag handlers, smart-card handlers and string lists arrive as
 * SafeHandle subclasses but are destroyed through raw IntPtr arguments.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using NORTAVIO.Internal;

namespace NORTAVIO
{
  /// <summary>
  /// Contains the declarations of the native entry points of the NORTAVIO c-API library for the 'NORTAVIO' namespace.
  /// </summary>
  internal static class NativeMethods
  {
    /// <summary>
    /// The ref overload passes the address of a managed listener struct for the duration of the
    /// call. The IntPtr overload below binds the same export, so a caller can pass a raw pointer,
    /// such as IntPtr.Zero, in place of a struct. No CallingConvention is set on any import here,
    /// so each uses the platform default.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_async_startNotification")]
    internal static extern Int32 nortavio_async_startNotification(Int32 handle, ref Native_NORTAVIO_IReaderListener readerListener);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_async_startNotification")]
    internal static extern Int32 nortavio_async_startNotification(Int32 handle, IntPtr readerListener);
    /// <summary>
    /// Takes only the reader handle. Like most Int32-returning imports in this class, its return
    /// value is handed back unchanged, and its meaning is set by the native library.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_async_stopNotification")]
    internal static extern Int32 nortavio_async_stopNotification(Int32 handle);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_async_clearEvent")]
    internal static extern void nortavio_async_clearEvent(Int32 handle);
    /// <summary>
    /// The same setter/getter pair recurs for every queue family in this class (async, brm,
    /// diagnostic, hm, io, log, tagEvent). The setter returns nothing and takes the limit as
    /// UIntPtr. The getter returns an Int32 and delivers the value only through its out UIntPtr, so
    /// callers must read the out argument, not the return.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_async_setMaxEventCount")]
    internal static extern void nortavio_async_setMaxEventCount(Int32 handle, UIntPtr max);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_async_maxEventCount")]
    internal static extern Int32 nortavio_async_maxEventCount(Int32 handle, out UIntPtr output);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_async_eventCount")]
    internal static extern Int32 nortavio_async_eventCount(Int32 handle, out UIntPtr output);
    /// <summary>
    /// All three outputs are ref, so whatever values they hold are also sent in before the native
    /// side writes to them. EventType is an enum and crosses as its underlying integer, and command
    /// crosses as a single unsigned byte.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_async_popEvent")]
    internal static extern Int32 nortavio_async_popEvent(Int32 handle, ref NORTAVIO.EventType eventTypeOutput, ref Int32 state, ref byte command);

    /// <summary>
    /// The BluetoothLeManager exports take no reader handle, so they are not tied to any module
    /// created by nortavio_createReaderModule. Their errors are read back through this manager's
    /// own lastError and lastErrorText rather than per handle.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_BluetoothLeManager_stopDiscover")]
    internal static extern Int32 nortavio_BluetoothLeManager_stopDiscover();
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_BluetoothLeManager_lastError")]
    internal static extern Int32 nortavio_BluetoothLeManager_lastError();
    /// <summary>
    /// The StringBuilder crosses as a writable character buffer, and lastErrorTextLength tells the
    /// native side how much room it has. The builder's capacity should therefore be at least that
    /// length, for example new StringBuilder(256) together with (UIntPtr)256. With no CharSet set,
    /// DllImport marshals these characters as ANSI.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_BluetoothLeManager_lastErrorText")]
    internal static extern Int32 nortavio_BluetoothLeManager_lastErrorText(StringBuilder output, UIntPtr lastErrorTextLength);
    /// <summary>
    /// UIntPtr is pointer-sized: 4 bytes in a 32-bit process and 8 in a 64-bit one. Counts returned
    /// this way are converted with ToUInt32 or ToUInt64 before managed code uses them as numbers.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_BluetoothLeManager_readerCount")]
    internal static extern UIntPtr nortavio_BluetoothLeManager_readerCount();
    /// <summary>
    /// Returns nothing and fills the struct passed by ref, so no status code comes back from this
    /// call. Because the argument is ref rather than out, the struct's current contents are also
    /// sent in.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_BluetoothLeManager_popDiscover")]
    internal static extern void nortavio_BluetoothLeManager_popDiscover(ref Native_NORTAVIO_BluetoothLeScanInfo targetBluetoothLeScanInfo);
    /// <summary>
    /// Same pattern as nortavio_async_startNotification: the ref overload passes a listener struct,
    /// and the IntPtr overload after it binds the same export for a raw pointer argument.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_BluetoothLeManager_startDiscover")]
    internal static extern Int32 nortavio_BluetoothLeManager_startDiscover(ref Native_NORTAVIO_IBluetoothLeListener listener);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_BluetoothLeManager_startDiscover")]
    internal static extern Int32 nortavio_BluetoothLeManager_startDiscover(IntPtr listener);

    /// <summary>
    /// The struct is passed by ref, and the native side writes the next item into it. The Int32
    /// return is the only indication of how the pop went.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_brm_popItem")]
    internal static extern Int32 nortavio_brm_popItem(Int32 handle, ref Native_NORTAVIO_BrmItem brmItemOutput);
    /// <summary>
    /// dataSets is size-typed (UIntPtr), like every count argument in this class. In a 64-bit
    /// process a value such as 10 crosses as an 8-byte unsigned integer.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_brm_readReaderBuffer")]
    internal static extern Int32 nortavio_brm_readReaderBuffer(Int32 handle, UIntPtr dataSets);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_brm_clearReaderBuffer")]
    internal static extern Int32 nortavio_brm_clearReaderBuffer(Int32 handle);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_brm_initializeReaderBuffer")]
    internal static extern Int32 nortavio_brm_initializeReaderBuffer(Int32 handle);
    /// <summary>
    /// Fills a Native_NORTAVIO_BufferInfo passed by ref. nortavio_tagEvent_readReaderBufferInfo
    /// uses the same struct type, so both buffer families report in one shape.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_brm_readReaderBufferInfo")]
    internal static extern Int32 nortavio_brm_readReaderBufferInfo(Int32 handle, ref Native_NORTAVIO_BufferInfo bufferInfo);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_brm_triggerNotification")]
    internal static extern Int32 nortavio_brm_triggerNotification(Int32 handle);
    /// <summary>
    /// bool parameters without MarshalAs cross in the marshaller's default four-byte form. The
    /// isValid and isXxxReader returns further down differ: they are marked UnmanagedType.I1 and
    /// read back as a single byte.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_brm_setSendAcknowlegdeToBrmEvent_0x22")]
    internal static extern void nortavio_brm_setSendAcknowlegdeToBrmEvent_0x22(Int32 handle, bool yes);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_brm_clearQueue")]
    internal static extern void nortavio_brm_clearQueue(Int32 handle);
    /// <summary>
    /// The brm queue follows the shared pattern: clearQueue and setQueueMaxItemCount return void,
    /// while queueMaxItemCount and queueItemCount return an Int32 and write the number through out
    /// UIntPtr.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_brm_setQueueMaxItemCount")]
    internal static extern void nortavio_brm_setQueueMaxItemCount(Int32 handle, UIntPtr max);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_brm_queueMaxItemCount")]
    internal static extern Int32 nortavio_brm_queueMaxItemCount(Int32 handle, out UIntPtr output);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_brm_queueItemCount")]
    internal static extern Int32 nortavio_brm_queueItemCount(Int32 handle, out UIntPtr output);

    /// <summary>
    /// Each clear export takes its struct by ref so the native side resets it in place. BrmItem and
    /// each of its sector sub-structs (data blocks, antennas, input, MAC, scanner id, direction)
    /// have their own clear function.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_BrmItem_clear")]
    internal static extern void nortavio_BrmItem_clear(ref Native_NORTAVIO_BrmItem brmItem);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_BrmItem_SectorDataBlocks_clear")]
    internal static extern void nortavio_BrmItem_SectorDataBlocks_clear(ref Native_NORTAVIO_BrmItem_SectorDataBlocks sectorDataBlocks);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_BrmItem_SectorAntennas_clear")]
    internal static extern void nortavio_BrmItem_SectorAntennas_clear(ref Native_NORTAVIO_BrmItem_SectorAntennas sectorAntennas);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_BrmItem_SectorInput_clear")]
    internal static extern void nortavio_BrmItem_SectorInput_clear(ref Native_NORTAVIO_BrmItem_SectorInput sectorInput);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_BrmItem_SectorMac_clear")]
    internal static extern void nortavio_BrmItem_SectorMac_clear(ref Native_NORTAVIO_BrmItem_SectorMac sectorMac);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_BrmItem_SectorScannerId_clear")]
    internal static extern void nortavio_BrmItem_SectorScannerId_clear(ref Native_NORTAVIO_BrmItem_SectorScannerId sectorScannerId);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_BrmItem_SectorDirection_clear")]
    internal static extern void nortavio_BrmItem_SectorDirection_clear(ref Native_NORTAVIO_BrmItem_SectorDirection sectorDirection);

    /// <summary>
    /// The same Native_NORTAVIO_DateTime type is passed by ref for both clock calls, so data can
    /// cross in either direction within one call signature.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_clock_setSystemClock")]
    internal static extern Int32 nortavio_clock_setSystemClock(Int32 handle, ref Native_NORTAVIO_DateTime dateTime);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_clock_getSystemClock")]
    internal static extern Int32 nortavio_clock_getSystemClock(Int32 handle, ref Native_NORTAVIO_DateTime dateTime);
    /// <summary>
    /// UnmanagedType.LPStr turns the managed string into a null-terminated ANSI copy that lives
    /// only for the call. Characters outside the current ANSI code page do not survive that
    /// conversion.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_clock_setSystemTimezone")]
    internal static extern Int32 nortavio_clock_setSystemTimezone(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] String timezone);

    /// <summary>
    /// The ComManager exports take no reader handle. As with the Bluetooth, TLS, UDP and USB
    /// managers, errors are fetched through this manager's own lastError and lastErrorText pair.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_ComManager_lastError")]
    internal static extern Int32 nortavio_ComManager_lastError();
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_ComManager_lastErrorText")]
    internal static extern Int32 nortavio_ComManager_lastErrorText(StringBuilder output, UIntPtr lastErrorTextLength);
    /// <summary>
    /// fromPortNo and toPortNo bound the range of numbered ports checked under portPrefix. The
    /// results go into the native string list wrapped by StringListSafeHandle rather than a managed
    /// collection.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_ComManager_comPortList")]
    internal static extern Int32 nortavio_ComManager_comPortList([MarshalAs(UnmanagedType.LPStr)] String portPrefix, Int32 fromPortNo, Int32 toPortNo, StringListSafeHandle nortavioStringList);

    /// <summary>
    /// The config getters write through out parameters and return an Int32. Each get, set and
    /// change call names its parameter with an ANSI string and passes a persistent flag alongside.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_getBooleanConfigPara")]
    internal static extern Int32 nortavio_config_getBooleanConfigPara(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] String param, out bool data, bool persistent);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_getUint8ConfigPara")]
    internal static extern Int32 nortavio_config_getUint8ConfigPara(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] String param, out byte data, bool persistent);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_getUint32ConfigPara")]
    internal static extern Int32 nortavio_config_getUint32ConfigPara(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] String param, out UInt32 data, bool persistent);
    /// <summary>
    /// The string getter does not use an out string. It writes into the caller's StringBuilder,
    /// with dataLength giving that buffer's size, the same convention as the lastErrorText exports.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_getStringConfigPara")]
    internal static extern Int32 nortavio_config_getStringConfigPara(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] String param, StringBuilder data, UIntPtr dataLength, bool persistent);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_setBooleanConfigPara")]
    internal static extern Int32 nortavio_config_setBooleanConfigPara(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] String param, bool data, bool persistent);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_setUint8ConfigPara")]
    internal static extern Int32 nortavio_config_setUint8ConfigPara(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] String param, byte data, bool persistent);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_setUint32ConfigPara")]
    internal static extern Int32 nortavio_config_setUint32ConfigPara(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] String param, UInt32 data, bool persistent);
    /// <summary>
    /// The hex-string variants take the value as a second LPStr string, while the Uint8 and Uint32
    /// variants take plain byte and UInt32 values.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_setHexStringConfigPara")]
    internal static extern Int32 nortavio_config_setHexStringConfigPara(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] String param, [MarshalAs(UnmanagedType.LPStr)] String data, bool persistent);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_changeBooleanConfigPara")]
    internal static extern Int32 nortavio_config_changeBooleanConfigPara(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] String param, bool data, bool persistent);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_changeUint8ConfigPara")]
    internal static extern Int32 nortavio_config_changeUint8ConfigPara(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] String param, byte data, bool persistent);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_changeUint32ConfigPara")]
    internal static extern Int32 nortavio_config_changeUint32ConfigPara(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] String param, UInt32 data, bool persistent);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_changeHexStringConfigPara")]
    internal static extern Int32 nortavio_config_changeHexStringConfigPara(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] String param, [MarshalAs(UnmanagedType.LPStr)] String data, bool persistent);
    /// <summary>
    /// The whole-configuration and single-page variants share the persistent flag. Page numbers are
    /// passed as UIntPtr rather than Int32.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_readCompleteConfiguration")]
    internal static extern Int32 nortavio_config_readCompleteConfiguration(Int32 handle, bool persistent);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_readConfigurationPage")]
    internal static extern Int32 nortavio_config_readConfigurationPage(Int32 handle, UIntPtr page, bool persistent);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_writeCompleteConfiguration")]
    internal static extern Int32 nortavio_config_writeCompleteConfiguration(Int32 handle, bool persistent);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_writeConfigurationPage")]
    internal static extern Int32 nortavio_config_writeConfigurationPage(Int32 handle, UIntPtr page, bool persistent);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_applyConfiguration")]
    internal static extern Int32 nortavio_config_applyConfiguration(Int32 handle, bool persistent);
    /// <summary>
    /// resetMode crosses as the underlying integer of NORTAVIO.ReaderResetMode. The sibling export
    /// nortavio_config_resetCompleteConfiguration takes a bool persistent instead of a mode.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_resetCompleteConfigurationWithMode")]
    internal static extern Int32 nortavio_config_resetCompleteConfigurationWithMode(Int32 handle, NORTAVIO.ReaderResetMode resetMode);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_resetCompleteConfiguration")]
    internal static extern Int32 nortavio_config_resetCompleteConfiguration(Int32 handle, bool persistent);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_resetConfigurationPage")]
    internal static extern Int32 nortavio_config_resetConfigurationPage(Int32 handle, UIntPtr page, bool persistent);
    /// <summary>
    /// The password is converted to an ANSI copy just for the call, like every LPStr argument in
    /// this class.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_readerLogin")]
    internal static extern Int32 nortavio_config_readerLogin(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] String password);
    /// <summary>
    /// Serialize and deserialize both take Native_NORTAVIO_CustomXmlData by ref, so that struct can
    /// carry data in either direction alongside the file name.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_serializeToFile")]
    internal static extern Int32 nortavio_config_serializeToFile(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] String fileName, ref Native_NORTAVIO_CustomXmlData customXmlData);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_deserializeFromFile")]
    internal static extern Int32 nortavio_config_deserializeFromFile(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] String fileName, ref Native_NORTAVIO_CustomXmlData customXmlData);
    /// <summary>
    /// The XML-to-reader transfer takes only a file name. The reverse transfer below also takes a
    /// Native_NORTAVIO_CustomXmlData by ref.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_transferXmlFileToReaderCfg")]
    internal static extern Int32 nortavio_config_transferXmlFileToReaderCfg(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] String fileName);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_transferReaderCfgToXmlFile")]
    internal static extern Int32 nortavio_config_transferReaderCfgToXmlFile(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] String fileName, ref Native_NORTAVIO_CustomXmlData customXmlData);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_setConfigurationProfile")]
    internal static extern Int32 nortavio_config_setConfigurationProfile(Int32 handle, Int32 profileId);
    /// <summary>
    /// Answers through two channels: the out bool and the Native_NORTAVIO_ConfigParamInfo passed by
    /// ref, while the Int32 return is kept separate from both.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_hasConfigPara")]
    internal static extern Int32 nortavio_config_hasConfigPara(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] String param, ref Native_NORTAVIO_ConfigParamInfo paramInfo, out bool output);
    /// <summary>
    /// Byte-array configuration values travel through a native buffer wrapped by
    /// DataBufferSafeHandle rather than a managed array. That buffer comes from
    /// nortavio_createBuffer and is filled or read through the nortavio_Buffer_* imports.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_getByteArrayConfigPara")]
    internal static extern Int32 nortavio_config_getByteArrayConfigPara(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] String param, DataBufferSafeHandle DataBufferHandle, bool persistent);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_setByteArrayConfigPara")]
    internal static extern Int32 nortavio_config_setByteArrayConfigPara(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] String param, DataBufferSafeHandle DataBufferHandle, bool persistent);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_config_changeByteArrayConfigPara")]
    internal static extern Int32 nortavio_config_changeByteArrayConfigPara(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] String param, DataBufferSafeHandle DataBufferHandle, bool persistent);

    /// <summary>
    /// Each toString export turns a numeric code into text in the caller's StringBuilder, with the
    /// buffer size as the last argument. TransponderType, FileId and ReaderType take UInt32 codes,
    /// while MaskDesignerId, MfrCode, ErrorCode and ReaderStatus take Int32.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TransponderType_toString")]
    internal static extern Int32 nortavio_TransponderType_toString(UInt32 readerType, StringBuilder output, UIntPtr toStringLength);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_EpcC1G2_MaskDesignerId_toString")]
    internal static extern Int32 nortavio_EpcC1G2_MaskDesignerId_toString(Int32 mdId, StringBuilder output, UIntPtr returnStringBufferLength);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_Iec7816_MfrCode_toString")]
    internal static extern Int32 nortavio_Iec7816_MfrCode_toString(Int32 mfrCode, StringBuilder output, UIntPtr returnStringBufferLength);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_ErrorCode_toString")]
    internal static extern Int32 nortavio_ErrorCode_toString(Int32 errorCode, StringBuilder output, UIntPtr returnStringBufferLength);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_ReaderStatus_toString")]
    internal static extern Int32 nortavio_ReaderStatus_toString(Int32 readerStatus, StringBuilder output, UIntPtr returnStringBufferLength);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_FileId_toString")]
    internal static extern Int32 nortavio_FileId_toString(UInt32 fileId, StringBuilder output, UIntPtr toStringLength);
    /// <summary>
    /// Combines a file id, an ANSI reader-type string and a device id into a file name written into
    /// the StringBuilder. toStringLength tells the native side the size of that buffer.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_FileId_defaultLocalFilename")]
    internal static extern Int32 nortavio_FileId_defaultLocalFilename(UInt32 fileId, [MarshalAs(UnmanagedType.LPStr)] String readerType, UInt32 deviceId, StringBuilder output, UIntPtr toStringLength);

    /// <summary>
    /// Declaring a SafeHandle subclass as the return type makes the marshaller wrap the native
    /// pointer as soon as the call returns. The pointer is therefore owned by a releasable object
    /// before any managed code runs.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_createBuffer")]
    internal static extern DataBufferSafeHandle nortavio_createBuffer();
    /// <summary>
    /// Takes a raw IntPtr rather than DataBufferSafeHandle, so it can be called with a handle's
    /// underlying pointer. That pointer must not be used again after this call.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_destroyBuffer")]
    internal static extern void nortavio_destroyBuffer(IntPtr buffer);
    /// <summary>
    /// Besides the size-typed return, it hands out a raw pointer to unmanaged bytes. Managed code
    /// reads them by copying, for example with Marshal.Copy, rather than treating the pointer as an
    /// array.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_Buffer_getData")]
    internal static extern UIntPtr nortavio_Buffer_getData(DataBufferSafeHandle buffer, out IntPtr dataPtr);
    /// <summary>
    /// reserve takes a size-typed length, and capacity and size return size-typed values. All three
    /// are UIntPtr, so they are converted with ToUInt64 before use in managed arithmetic.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_Buffer_reserve")]
    internal static extern void nortavio_Buffer_reserve(DataBufferSafeHandle buffer, UIntPtr length);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_Buffer_capacity")]
    internal static extern UIntPtr nortavio_Buffer_capacity(DataBufferSafeHandle buffer);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_Buffer_size")]
    internal static extern UIntPtr nortavio_Buffer_size(DataBufferSafeHandle buffer);
    /// <summary>
    /// The byte[] crosses as a pointer to its first element, and dataLength states how many bytes
    /// to take. For a 16-byte array the caller passes (UIntPtr)16, since the native side receives
    /// no array length of its own.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_Buffer_fill")]
    internal static extern void nortavio_Buffer_fill(DataBufferSafeHandle buffer, byte[] data, UIntPtr dataLength);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_Buffer_clear")]
    internal static extern void nortavio_Buffer_clear(DataBufferSafeHandle buffer);

    /// <summary>
    /// The toReport exports write into a native string-buffer object given by IntPtr rather than
    /// into a StringBuilder. That object has to exist on the native side before the call.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_toReport")]
    internal static extern Int32 nortavio_DiagEventItem_toReport(ref Native_NORTAVIO_DiagEventItem diagEventItem, IntPtr nortavioStringBuffer);

    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorError_toReport")]
    internal static extern Int32 nortavio_DiagEventItem_SectorError_toReport(ref Native_NORTAVIO_DiagEventItem_SectorError sectorError, IntPtr nortavioStringBuffer);
    /// <summary>
    /// UnmanagedType.I1 reads the native result as a single byte, so any nonzero byte becomes true.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorError_isValid")]
    [return: MarshalAs(UnmanagedType.I1)]
    internal static extern bool nortavio_DiagEventItem_SectorError_isValid(ref Native_NORTAVIO_DiagEventItem_SectorError sectorError);
    /// <summary>
    /// Each SectorError flag accessor fills a Native_NORTAVIO_FlagState passed by ref and returns
    /// nothing. One export exists per flag, from eeprom1 through hardware, all sharing this
    /// signature.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorError_eeprom1")]
    internal static extern void nortavio_DiagEventItem_SectorError_eeprom1(ref Native_NORTAVIO_DiagEventItem_SectorError sectorError, ref Native_NORTAVIO_FlagState output);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorError_eeprom2")]
    internal static extern void nortavio_DiagEventItem_SectorError_eeprom2(ref Native_NORTAVIO_DiagEventItem_SectorError sectorError, ref Native_NORTAVIO_FlagState output);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorError_filter")]
    internal static extern void nortavio_DiagEventItem_SectorError_filter(ref Native_NORTAVIO_DiagEventItem_SectorError sectorError, ref Native_NORTAVIO_FlagState output);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorError_rfDecoder")]
    internal static extern void nortavio_DiagEventItem_SectorError_rfDecoder(ref Native_NORTAVIO_DiagEventItem_SectorError sectorError, ref Native_NORTAVIO_FlagState output);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorError_adc")]
    internal static extern void nortavio_DiagEventItem_SectorError_adc(ref Native_NORTAVIO_DiagEventItem_SectorError sectorError, ref Native_NORTAVIO_FlagState output);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorError_dac")]
    internal static extern void nortavio_DiagEventItem_SectorError_dac(ref Native_NORTAVIO_DiagEventItem_SectorError sectorError, ref Native_NORTAVIO_FlagState output);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorError_rtc")]
    internal static extern void nortavio_DiagEventItem_SectorError_rtc(ref Native_NORTAVIO_DiagEventItem_SectorError sectorError, ref Native_NORTAVIO_FlagState output);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorError_ledC")]
    internal static extern void nortavio_DiagEventItem_SectorError_ledC(ref Native_NORTAVIO_DiagEventItem_SectorError sectorError, ref Native_NORTAVIO_FlagState output);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorError_pcC")]
    internal static extern void nortavio_DiagEventItem_SectorError_pcC(ref Native_NORTAVIO_DiagEventItem_SectorError sectorError, ref Native_NORTAVIO_FlagState output);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorError_ioExp")]
    internal static extern void nortavio_DiagEventItem_SectorError_ioExp(ref Native_NORTAVIO_DiagEventItem_SectorError sectorError, ref Native_NORTAVIO_FlagState output);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorError_dcOut")]
    internal static extern void nortavio_DiagEventItem_SectorError_dcOut(ref Native_NORTAVIO_DiagEventItem_SectorError sectorError, ref Native_NORTAVIO_FlagState output);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorError_usbIMax")]
    internal static extern void nortavio_DiagEventItem_SectorError_usbIMax(ref Native_NORTAVIO_DiagEventItem_SectorError sectorError, ref Native_NORTAVIO_FlagState output);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorError_init")]
    internal static extern void nortavio_DiagEventItem_SectorError_init(ref Native_NORTAVIO_DiagEventItem_SectorError sectorError, ref Native_NORTAVIO_FlagState output);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorError_hardware")]
    internal static extern void nortavio_DiagEventItem_SectorError_hardware(ref Native_NORTAVIO_DiagEventItem_SectorError sectorError, ref Native_NORTAVIO_FlagState output);

    /// <summary>
    /// SectorAlert follows the SectorError pattern: a toReport into a native string buffer, a
    /// one-byte isValid, and void accessors that each fill a Native_NORTAVIO_FlagState.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorAlert_toReport")]
    internal static extern Int32 nortavio_DiagEventItem_SectorAlert_toReport(ref Native_NORTAVIO_DiagEventItem_SectorAlert sectorAlert, IntPtr nortavioStringBuffer);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorAlert_isValid")]
    [return: MarshalAs(UnmanagedType.I1)]
    internal static extern bool nortavio_DiagEventItem_SectorAlert_isValid(ref Native_NORTAVIO_DiagEventItem_SectorAlert sectorAlert);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorAlert_temperature")]
    internal static extern void nortavio_DiagEventItem_SectorAlert_temperature(ref Native_NORTAVIO_DiagEventItem_SectorAlert sectorAlert, ref Native_NORTAVIO_FlagState flagState);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorAlert_batteryEmpty")]
    internal static extern void nortavio_DiagEventItem_SectorAlert_batteryEmpty(ref Native_NORTAVIO_DiagEventItem_SectorAlert sectorAlert, ref Native_NORTAVIO_FlagState flagState);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorAlert_batteryVeryLow")]
    internal static extern void nortavio_DiagEventItem_SectorAlert_batteryVeryLow(ref Native_NORTAVIO_DiagEventItem_SectorAlert sectorAlert, ref Native_NORTAVIO_FlagState flagState);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorAlert_batteryLow")]
    internal static extern void nortavio_DiagEventItem_SectorAlert_batteryLow(ref Native_NORTAVIO_DiagEventItem_SectorAlert sectorAlert, ref Native_NORTAVIO_FlagState flagState);

    /// <summary>
    /// SectorWarning repeats the same triple of toReport, isValid and per-flag accessors, with
    /// eight flags from hfHardware to hfDat.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorWarning_toReport")]
    internal static extern Int32 nortavio_DiagEventItem_SectorWarning_toReport(ref Native_NORTAVIO_DiagEventItem_SectorWarning sectorWarning, IntPtr nortavioStringBuffer);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorWarning_isValid")]
    [return: MarshalAs(UnmanagedType.I1)]
    internal static extern bool nortavio_DiagEventItem_SectorWarning_isValid(ref Native_NORTAVIO_DiagEventItem_SectorWarning sectorWarning);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorWarning_hfHardware")]
    internal static extern void nortavio_DiagEventItem_SectorWarning_hfHardware(ref Native_NORTAVIO_DiagEventItem_SectorWarning sectorWarning, ref Native_NORTAVIO_FlagState flagState);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorWarning_hfNoise")]
    internal static extern void nortavio_DiagEventItem_SectorWarning_hfNoise(ref Native_NORTAVIO_DiagEventItem_SectorWarning sectorWarning, ref Native_NORTAVIO_FlagState flagState);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorWarning_hfImpedance")]
    internal static extern void nortavio_DiagEventItem_SectorWarning_hfImpedance(ref Native_NORTAVIO_DiagEventItem_SectorWarning sectorWarning, ref Native_NORTAVIO_FlagState flagState);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorWarning_hfPower")]
    internal static extern void nortavio_DiagEventItem_SectorWarning_hfPower(ref Native_NORTAVIO_DiagEventItem_SectorWarning sectorWarning, ref Native_NORTAVIO_FlagState flagState);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorWarning_temperature")]
    internal static extern void nortavio_DiagEventItem_SectorWarning_temperature(ref Native_NORTAVIO_DiagEventItem_SectorWarning sectorWarning, ref Native_NORTAVIO_FlagState flagState);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorWarning_hfSync")]
    internal static extern void nortavio_DiagEventItem_SectorWarning_hfSync(ref Native_NORTAVIO_DiagEventItem_SectorWarning sectorWarning, ref Native_NORTAVIO_FlagState flagState);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorWarning_hfMux")]
    internal static extern void nortavio_DiagEventItem_SectorWarning_hfMux(ref Native_NORTAVIO_DiagEventItem_SectorWarning sectorWarning, ref Native_NORTAVIO_FlagState flagState);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_SectorWarning_hfDat")]
    internal static extern void nortavio_DiagEventItem_SectorWarning_hfDat(ref Native_NORTAVIO_DiagEventItem_SectorWarning sectorWarning, ref Native_NORTAVIO_FlagState flagState);

    /// <summary>
    /// AntennaState has only a toReport export here, with no isValid or flag accessors.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_DiagEventItem_AntennaState_toReport")]
    internal static extern Int32 nortavio_DiagEventItem_AntennaState_toReport(ref Native_NORTAVIO_DiagEventItem_AntennaState antennaState, IntPtr nortavioStringBuffer);

    /// <summary>
    /// The diagnostic exports take the reader handle. The reader-level
    /// nortavio_readReaderDiagnostic further down has the same signature but a different native
    /// entry point.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_diagnostic_readReaderDiagnostic")]
    internal static extern Int32 nortavio_diagnostic_readReaderDiagnostic(Int32 handle);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_diagnostic_readDiagnosticBuffer")]
    internal static extern Int32 nortavio_diagnostic_readDiagnosticBuffer(Int32 handle, UIntPtr dataSets);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_diagnostic_clearDiagnosticBuffer")]
    internal static extern Int32 nortavio_diagnostic_clearDiagnosticBuffer(Int32 handle);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_diagnostic_clearQueue")]
    internal static extern void nortavio_diagnostic_clearQueue(Int32 handle);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_diagnostic_setQueueMaxItemCount")]
    internal static extern void nortavio_diagnostic_setQueueMaxItemCount(Int32 handle, UIntPtr max);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_diagnostic_queueMaxItemCount")]
    internal static extern Int32 nortavio_diagnostic_queueMaxItemCount(Int32 handle, out UIntPtr output);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_diagnostic_queueItemCount")]
    internal static extern Int32 nortavio_diagnostic_queueItemCount(Int32 handle, out UIntPtr output);
    /// <summary>
    /// Returns nothing and fills the Native_NORTAVIO_ReaderDiagWithReport passed by ref.
    /// nortavio_readerDiag_getPartialReport then takes that same struct by ref, together with a
    /// StringBuilder, its length and an Int32 mode.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_diagnostic_dataWithReport")]
    internal static extern void nortavio_diagnostic_dataWithReport(Int32 handle, ref Native_NORTAVIO_ReaderDiagWithReport readerDiagWithReportStruct);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_readerDiag_getPartialReport")]
    internal static extern Int32 nortavio_readerDiag_getPartialReport(ref Native_NORTAVIO_ReaderDiagWithReport readerDiagWithReportStruct, StringBuilder outputBuffer, UIntPtr outputBufferLen, Int32 mode);
    /// <summary>
    /// Pops into a Native_NORTAVIO_DiagEventItem passed by ref. That item type is what
    /// nortavio_DiagEventItem_toReport accepts.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_diagnostic_popItem")]
    internal static extern Int32 nortavio_diagnostic_popItem(Int32 handle, ref Native_NORTAVIO_DiagEventItem diagEventItemOutput);

    /// <summary>
    /// File ids are UInt32 throughout fileIO. Byte-array transfers use a DataBufferSafeHandle in
    /// both directions rather than a managed array.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_fileIO_readFileToByteArray")]
    internal static extern Int32 nortavio_fileIO_readFileToByteArray(Int32 handle, UInt32 fileId, DataBufferSafeHandle fileData);
    /// <summary>
    /// dirName goes in as ANSI text, while fileName is a StringBuilder the native side writes into.
    /// fileNameLength gives the size of that builder's buffer.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_fileIO_readFileToLocalFile")]
    internal static extern Int32 nortavio_fileIO_readFileToLocalFile(Int32 handle, UInt32 fileId, [MarshalAs(UnmanagedType.LPStr)] String dirName, StringBuilder fileName, UIntPtr fileNameLength);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_fileIO_writeFileFromByteArray")]
    internal static extern Int32 nortavio_fileIO_writeFileFromByteArray(Int32 handle, UInt32 fileId, DataBufferSafeHandle fileData);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_fileIO_writeFileFromLocalFile")]
    internal static extern Int32 nortavio_fileIO_writeFileFromLocalFile(Int32 handle, UInt32 fileId, [MarshalAs(UnmanagedType.LPStr)] String fileName);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_fileIO_deleteFile")]
    internal static extern Int32 nortavio_fileIO_deleteFile(Int32 handle, UInt32 fileId);

    /// <summary>
    /// usageMode crosses as the underlying integer of NORTAVIO.Hm.UsageMode.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_hm_setUsageMode")]
    internal static extern Int32 nortavio_hm_setUsageMode(Int32 handle, NORTAVIO.Hm.UsageMode usageMode);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_hm_popItem")]
    internal static extern Int32 nortavio_hm_popItem(Int32 handle, ref Native_NORTAVIO_TagItem tagItemOutput);
    /// <summary>
    /// Takes a bool flag and a Native_NORTAVIO_InventoryParam by ref. The resulting items are then
    /// counted with nortavio_hm_itemCount and fetched by index with nortavio_hm_tagItem.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_hm_inventory")]
    internal static extern Int32 nortavio_hm_inventory(Int32 handle, bool all, ref Native_NORTAVIO_InventoryParam param);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_hm_itemCount")]
    internal static extern Int32 nortavio_hm_itemCount(Int32 handle, out UIntPtr output);
    /// <summary>
    /// itemIndex is size-typed. The UInt32 written to output has the same type as the
    /// tagHandlerType argument of nortavio_hm_createNonAddressedTagHandler.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_hm_getTagHandlerType")]
    internal static extern Int32 nortavio_hm_getTagHandlerType(Int32 handle, UIntPtr itemIndex, out UInt32 output);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_hm_clearQueue")]
    internal static extern void nortavio_hm_clearQueue(Int32 handle);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_hm_setQueueMaxItemCount")]
    internal static extern void nortavio_hm_setQueueMaxItemCount(Int32 handle, UIntPtr max);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_hm_queueMaxItemCount")]
    internal static extern Int32 nortavio_hm_queueMaxItemCount(Int32 handle, out UIntPtr output);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_hm_queueItemCount")]
    internal static extern Int32 nortavio_hm_queueItemCount(Int32 handle, out UIntPtr output);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_hm_tagItem")]
    internal static extern Int32 nortavio_hm_tagItem(Int32 handle, UIntPtr itemIndex, ref Native_NORTAVIO_TagItem tagItemOutput);
    /// <summary>
    /// An out SafeHandle lets the marshaller wrap the returned native pointer directly in a
    /// TagHandlerSafeHandle. Its counterpart nortavio_destroyTagHandler takes the raw IntPtr
    /// instead.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_hm_createTagHandler")]
    internal static extern Int32 nortavio_hm_createTagHandler(Int32 handle, ref Native_NORTAVIO_TagItem tagItem, out TagHandlerSafeHandle tagHandlerOutput);
    /// <summary>
    /// Like createTagHandler, but it also passes a NORTAVIO.TagDriverForSelect enum, crossing as
    /// its integer value, and returns the handler through an out TagHandlerSafeHandle.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_hm_select")]
    internal static extern Int32 nortavio_hm_select(Int32 handle, ref Native_NORTAVIO_TagItem tagItem, NORTAVIO.TagDriverForSelect tagDriver, out TagHandlerSafeHandle tagHandlerOutput);
    /// <summary>
    /// Creates a handler from a type code alone, with no Native_NORTAVIO_TagItem argument.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_hm_createNonAddressedTagHandler")]
    internal static extern Int32 nortavio_hm_createNonAddressedTagHandler(Int32 handle, UInt32 tagHandlerType, out TagHandlerSafeHandle tagHandlerOutput);

    /// <summary>
    /// Takes the raw IntPtr rather than TagHandlerSafeHandle. The pointer must not be used after
    /// this call.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_destroyTagHandler")]
    internal static extern void nortavio_destroyTagHandler(IntPtr tagHandler);

    [DllImport("nortavio-c-api", EntryPoint = "nortavio_io_findReader")]
    internal static extern Int32 nortavio_io_findReader(Int32 handle, bool on);
    /// <summary>
    /// The input state comes back only through the out UInt32, and the Int32 return is kept
    /// separate from it.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_io_getInput")]
    internal static extern Int32 nortavio_io_getInput(Int32 handle, out UInt32 input);
    /// <summary>
    /// The io family follows the queue pattern under "InQueue" names. nortavio_io_popInItem fills a
    /// Native_NORTAVIO_InputEventItem passed by ref.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_io_clearInQueue")]
    internal static extern void nortavio_io_clearInQueue(Int32 handle);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_io_setInQueueMaxItemCount")]
    internal static extern void nortavio_io_setInQueueMaxItemCount(Int32 handle, UIntPtr max);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_io_inQueueMaxItemCount")]
    internal static extern Int32 nortavio_io_inQueueMaxItemCount(Int32 handle, out UIntPtr output);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_io_inQueueItemCount")]
    internal static extern Int32 nortavio_io_inQueueItemCount(Int32 handle, out UIntPtr output);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_io_popInItem")]
    internal static extern Int32 nortavio_io_popInItem(Int32 handle, ref Native_NORTAVIO_InputEventItem inputEventItemOutput);
    /// <summary>
    /// outputSettings is a raw pointer of the same type that nortavio_createOutputSettingList
    /// returns. A list is built with create and add, passed here, and then released with
    /// nortavio_destroyOutputSettingList.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_io_setOutput")]
    internal static extern Int32 nortavio_io_setOutput(Int32 handle, byte mode, IntPtr outputSettings);

    /// <summary>
    /// Returns a plain IntPtr rather than a SafeHandle, so releasing it through
    /// nortavio_destroyOutputSettingList is left entirely to the caller.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_createOutputSettingList")]
    internal static extern IntPtr nortavio_createOutputSettingList();
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_destroyOutputSettingList")]
    internal static extern void nortavio_destroyOutputSettingList(IntPtr ptr);
    /// <summary>
    /// Adds one Native_NORTAVIO_OutputSetting, passed by ref, to the list and returns a size-typed
    /// value.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_OutputSettingList_add")]
    internal static extern UIntPtr nortavio_OutputSettingList_add(IntPtr ptr, ref Native_NORTAVIO_OutputSetting outputSetting);

    /// <summary>
    /// The key writers take their key structs by ref. The Mifare variant addresses the key with a
    /// byte addr, while the ISO 14443 and UCODE DNA variants take a byte index and a persistent
    /// flag.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_keyMng_writeTagAuthentKeyMifare")]
    internal static extern Int32 nortavio_keyMng_writeTagAuthentKeyMifare(Int32 handle, ref Native_NORTAVIO_KeyMifareClassic mifareClassicKey, byte addr);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_keyMng_writeTagAuthentKeyIso14443")]
    internal static extern Int32 nortavio_keyMng_writeTagAuthentKeyIso14443(Int32 handle, ref Native_NORTAVIO_KeyMifareDesfire mifareDesfireKey, byte index, bool persistent);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_keyMng_writeTagAuthentKeyUcodeDna")]
    internal static extern Int32 nortavio_keyMng_writeTagAuthentKeyUcodeDna(Int32 handle, ref Native_NORTAVIO_KeyAes key, byte index, bool persistent);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_keyMng_writeTagAuthentKeyEpc")]
    internal static extern Int32 nortavio_keyMng_writeTagAuthentKeyEpc(Int32 handle, ref Native_NORTAVIO_KeyEpc epcKey, bool persistent);
    /// <summary>
    /// Takes three separate ANSI strings and a persistent flag, all passed in one call.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_keyMng_writeWpa2NetworkKey")]
    internal static extern Int32 nortavio_keyMng_writeWpa2NetworkKey(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] String wpa2Key, [MarshalAs(UnmanagedType.LPStr)] String username, [MarshalAs(UnmanagedType.LPStr)] String password, bool persistent);

    [DllImport("nortavio-c-api", EntryPoint = "nortavio_log_stopLogging")]
    internal static extern Int32 nortavio_log_stopLogging(Int32 handle);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_log_appendLogMessage")]
    internal static extern void nortavio_log_appendLogMessage(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] String message);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_log_clearQueue")]
    internal static extern void nortavio_log_clearQueue(Int32 handle);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_log_setQueueMaxItemCount")]
    internal static extern void nortavio_log_setQueueMaxItemCount(Int32 handle, UIntPtr max);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_log_queueMaxItemCount")]
    internal static extern Int32 nortavio_log_queueMaxItemCount(Int32 handle, out UIntPtr output);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_log_queueItemCount")]
    internal static extern Int32 nortavio_log_queueItemCount(Int32 handle, out UIntPtr output);
    /// <summary>
    /// Starts logging with a Native_NORTAVIO_AppLoggingParam passed by ref.
    /// nortavio_log_stopLogging takes only the handle.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_log_startLogging")]
    internal static extern Int32 nortavio_log_startLogging(Int32 handle, ref Native_NORTAVIO_AppLoggingParam param);
    /// <summary>
    /// Pops a message as a raw native pointer through out IntPtr. That pointer is what
    /// nortavio_log_popItemGetText reads and nortavio_log_popItemFree releases.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_log_popItem")]
    internal static extern Int32 nortavio_log_popItem(Int32 handle, out IntPtr logMessage);
    /// <summary>
    /// Hands back the text as another raw pointer, which managed code must convert into a string
    /// itself.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_log_popItemGetText")]
    internal static extern Int32 nortavio_log_popItemGetText(IntPtr logMessage, out IntPtr messageOutput);
    /// <summary>
    /// Releases a message obtained from nortavio_log_popItem. Any text pointer taken from that
    /// message is read before this call.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_log_popItemFree")]
    internal static extern void nortavio_log_popItemFree(IntPtr logMessage);

    /// <summary>
    /// requestMode crosses as the underlying integer of NORTAVIO.RequestMode. The Int32 result has
    /// the same type as the handle that nortavio_destroyReaderModule and the per-reader imports
    /// take.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_createReaderModule")]
    internal static extern Int32 nortavio_createReaderModule(NORTAVIO.RequestMode requestMode);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_destroyReaderModule")]
    internal static extern Int32 nortavio_destroyReaderModule(Int32 handle);
    /// <summary>
    /// The request mode comes back through an out enum, while the Int32 return is kept separate.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_requestMode")]
    internal static extern Int32 nortavio_requestMode(Int32 handle, out RequestMode output);
    /// <summary>
    /// Writes into a native string-buffer object given by IntPtr, the same convention as the
    /// toReport exports.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_lastErrorStatusText")]
    internal static extern Int32 nortavio_lastErrorStatusText(Int32 handle, IntPtr nortavioStringBuffer);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_setReaderType")]
    internal static extern Int32 nortavio_setReaderType(Int32 handle, UInt32 readerType);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_readerType")]
    internal static extern Int32 nortavio_readerType(Int32 handle, out UInt32 output);
    /// <summary>
    /// lastError, lastStatus and lastIsoError return their value directly as Int32 rather than
    /// through an out argument.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_lastError")]
    internal static extern Int32 nortavio_lastError(Int32 handle);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_lastStatus")]
    internal static extern Int32 nortavio_lastStatus(Int32 handle);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_lastIsoError")]
    internal static extern Int32 nortavio_lastIsoError(Int32 handle);
    /// <summary>
    /// Takes a Native_NORTAVIO_Connector by ref. nortavio_currentConnector fills the same struct
    /// type, so a connector can be read back in the shape it was given.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_connect")]
    internal static extern Int32 nortavio_connect(Int32 handle, ref Native_NORTAVIO_Connector connector);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_reconnect")]
    internal static extern Int32 nortavio_reconnect(Int32 handle);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_disconnect")]
    internal static extern Int32 nortavio_disconnect(Int32 handle);
    /// <summary>
    /// The answer comes back in an out bool, read in the marshaller's default four-byte form, while
    /// the Int32 return is kept separate.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_isConnected")]
    internal static extern Int32 nortavio_isConnected(Int32 handle, out bool output);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_stopListenerThread")]
    internal static extern Int32 nortavio_stopListenerThread(Int32 handle);
    /// <summary>
    /// The timeout is an Int32 named msec. nortavio_receiveTimeout returns its value directly
    /// rather than through an out argument.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_setReceiveTimeout")]
    internal static extern Int32 nortavio_setReceiveTimeout(Int32 handle, Int32 msec);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_receiveTimeout")]
    internal static extern Int32 nortavio_receiveTimeout(Int32 handle);
    /// <summary>
    /// readReaderIdentification and readReaderInfo take only the handle and return an Int32.
    /// Structured data comes through nortavio_identification and nortavio_infoWithReport, which
    /// fill structs passed by ref.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_readReaderIdentification")]
    internal static extern Int32 nortavio_readReaderIdentification(Int32 handle);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_readReaderInfo")]
    internal static extern Int32 nortavio_readReaderInfo(Int32 handle);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_hardReset")]
    internal static extern Int32 nortavio_hardReset(Int32 handle);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_softReset")]
    internal static extern Int32 nortavio_softReset(Int32 handle);
    /// <summary>
    /// Request and response both travel in native buffers. The same buffer-handle pattern is used
    /// by the smart-card activate and apdu calls.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_transceive")]
    internal static extern Int32 nortavio_transceive(Int32 handle, DataBufferSafeHandle reqPayl, DataBufferSafeHandle rspPayl);
    /// <summary>
    /// The string variant sends reqPayl as ANSI text and receives into a StringBuilder sized by
    /// rspPaylLength.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_transceiveString")]
    internal static extern Int32 nortavio_transceiveString(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] String reqPayl, StringBuilder rspPayl, UIntPtr rspPaylLength);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_terminate")]
    internal static extern void nortavio_terminate(Int32 handle);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_readReaderDiagnostic")]
    internal static extern Int32 nortavio_readReaderDiagnostic(Int32 handle);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_infoWithReport")]
    internal static extern void nortavio_infoWithReport(Int32 handle, ref Native_NORTAVIO_ReaderInfoWithReport readerInfoWithReportStruct);
    /// <summary>
    /// Takes the Native_NORTAVIO_ReaderInfoWithReport filled by nortavio_infoWithReport, a
    /// StringBuilder with its length, and an Int32 mode.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_readerInfo_getPartialReport")]
    internal static extern Int32 nortavio_readerInfo_getPartialReport(ref Native_NORTAVIO_ReaderInfoWithReport readerInfoWithReportStruct, StringBuilder outputBuffer, UIntPtr outputBufferLen, Int32 mode);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_identification")]
    internal static extern Int32 nortavio_identification(Int32 handle, ref Native_NORTAVIO_ReaderIdentification readerIdentificationStruct);
    /// <summary>
    /// Both overloads pass Native_NORTAVIO_ListenerParam by ref. The connect listener is either a
    /// struct by ref or a raw IntPtr, bound to the same export.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_startListenerThread")]
    internal static extern Int32 nortavio_startListenerThread(Int32 handle, ref Native_NORTAVIO_ListenerParam listenerParam, ref Native_NORTAVIO_IConnectListener connectListener);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_startListenerThread")]
    internal static extern Int32 nortavio_startListenerThread(Int32 handle, ref Native_NORTAVIO_ListenerParam listenerParam, IntPtr connectListener);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_currentConnector")]
    internal static extern Int32 nortavio_currentConnector(Int32 handle, ref Native_NORTAVIO_Connector connector);
    /// <summary>
    /// Same two-overload pattern for the serial detector listener. The
    /// Native_NORTAVIO_DetectorSerial struct is passed by ref in both overloads.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_detectSerial")]
    internal static extern Int32 nortavio_detectSerial(Int32 handle, ref Native_NORTAVIO_DetectorSerial detector, ref Native_NORTAVIO_IComDetListener listener);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_detectSerial")]
    internal static extern Int32 nortavio_detectSerial(Int32 handle, ref Native_NORTAVIO_DetectorSerial detector, IntPtr listener);

    [DllImport("nortavio-c-api", EntryPoint = "nortavio_ReaderType_toString")]
    internal static extern Int32 nortavio_ReaderType_toString(UInt32 readerType, StringBuilder output, UIntPtr toStringLength);
    /// <summary>
    /// Returns the numeric reader type for an ANSI name. That value is the UInt32 the toString and
    /// isXxxReader imports take.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_ReaderType_fromString")]
    internal static extern UInt32 nortavio_ReaderType_fromString([MarshalAs(UnmanagedType.LPStr)] String readerType);
    /// <summary>
    /// Each reader-type predicate returns a one-byte native bool marked UnmanagedType.I1, from a
    /// UInt32 reader type.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_ReaderType_isHfReader")]
    [return: MarshalAs(UnmanagedType.I1)]
    internal static extern bool nortavio_ReaderType_isHfReader(UInt32 readerType);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_ReaderType_isUhfReader")]
    [return: MarshalAs(UnmanagedType.I1)]
    internal static extern bool nortavio_ReaderType_isUhfReader(UInt32 readerType);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_ReaderType_isISO14443Reader")]
    [return: MarshalAs(UnmanagedType.I1)]
    internal static extern bool nortavio_ReaderType_isISO14443Reader(UInt32 readerType);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_ReaderType_isISO15693Reader")]
    [return: MarshalAs(UnmanagedType.I1)]
    internal static extern bool nortavio_ReaderType_isISO15693Reader(UInt32 readerType);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_ReaderType_isISO180003m3Reader")]
    [return: MarshalAs(UnmanagedType.I1)]
    internal static extern bool nortavio_ReaderType_isISO180003m3Reader(UInt32 readerType);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_ReaderType_isEPCC1G2Reader")]    
    [return: MarshalAs(UnmanagedType.I1)]
    internal static extern bool nortavio_ReaderType_isEPCC1G2Reader(UInt32 readerType);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_ReaderType_isCprReader")]
    [return: MarshalAs(UnmanagedType.I1)]
    internal static extern bool nortavio_ReaderType_isCprReader(UInt32 readerType);

    [DllImport("nortavio-c-api", EntryPoint = "nortavio_rf_reset")]
    internal static extern Int32 nortavio_rf_reset(Int32 handle);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_rf_off")]
    internal static extern Int32 nortavio_rf_off(Int32 handle);
    /// <summary>
    /// Takes an Int32 antenna number and two bool flags, each crossing in the default four-byte
    /// form.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_rf_on")]
    internal static extern Int32 nortavio_rf_on(Int32 handle, Int32 antennaNumber, bool maintainHostMode, bool dcOn);
    /// <summary>
    /// Fills a Native_NORTAVIO_NoiseLevel passed by ref.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_rf_getNoiseLevel")]
    internal static extern Int32 nortavio_rf_getNoiseLevel(Int32 handle, ref NORTAVIO.Native_NORTAVIO_NoiseLevel noiseLevel);

    /// <summary>
    /// The slot count comes back size-typed. nortavio_smartCard_getSmartCardItem takes a slot
    /// number as UInt32 and fills its struct through out, so nothing is sent in with it.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_smartCard_getSlots")]
    internal static extern Int32 nortavio_smartCard_getSlots(Int32 handle, out UIntPtr slotCount);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_smartCard_getSmartCardItem")]
    internal static extern Int32 nortavio_smartCard_getSmartCardItem(Int32 handle, UInt32 slotNumber, out NORTAVIO.Native_NORTAVIO_SmartCardItem smartCardItemOutput);
    /// <summary>
    /// Wraps the new handler as a SmartCardHandlerSafeHandle through an out parameter. The
    /// Native_NORTAVIO_SmartCardItem is passed by ref.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_smartCard_createSmartCardHandler")]
    internal static extern Int32 nortavio_smartCard_createSmartCardHandler(Int32 handle, ref NORTAVIO.Native_NORTAVIO_SmartCardItem smartCardItem, out SmartCardHandlerSafeHandle smartCardHandlerOutput);
    
    /// <summary>
    /// The SmartCardHandler calls take a raw IntPtr, not SmartCardHandlerSafeHandle. Callers pass
    /// the safe handle's underlying pointer and must keep that safe handle from being released
    /// until the call returns.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_SmartCardHandler_activate")]
    internal static extern Int32 nortavio_SmartCardHandler_activate(IntPtr handle, DataBufferSafeHandle reqPayl, DataBufferSafeHandle rspPayl);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_SmartCardHandler_deactivate")]
    internal static extern Int32 nortavio_SmartCardHandler_deactivate(IntPtr handle);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_SmartCardHandler_apdu")]
    internal static extern Int32 nortavio_SmartCardHandler_apdu(IntPtr handle, DataBufferSafeHandle reqPayl, DataBufferSafeHandle rspPayl);

    /// <summary>
    /// Destroys the handler through its raw pointer. The pointer is not used again afterwards.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_smartCard_destroySmartCardHandler")]
    internal static extern void nortavio_smartCard_destroySmartCardHandler(IntPtr smartCardHandler);

    /// <summary>
    /// The tagEvent buffer calls mirror the brm ones: read with a size-typed dataSets, clear,
    /// initialize, and read info into a Native_NORTAVIO_BufferInfo by ref.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_tagEvent_readReaderBuffer")]
    internal static extern Int32 nortavio_tagEvent_readReaderBuffer(Int32 handle, UIntPtr dataSets);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_tagEvent_clearReaderBuffer")]
    internal static extern Int32 nortavio_tagEvent_clearReaderBuffer(Int32 handle);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_tagEvent_initializeReaderBuffer")]
    internal static extern Int32 nortavio_tagEvent_initializeReaderBuffer(Int32 handle);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_tagEvent_readReaderBufferInfo")]
    internal static extern Int32 nortavio_tagEvent_readReaderBufferInfo(Int32 handle, ref NORTAVIO.Native_NORTAVIO_BufferInfo bufferInfo);
    /// <summary>
    /// scanTime is an Int32. The RFID stop trigger takes only the handle.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_tagEvent_triggerStartRfidEvent")]
    internal static extern Int32 nortavio_tagEvent_triggerStartRfidEvent(Int32 handle, Int32 scanTime);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_tagEvent_triggerStopRfidEvent")]
    internal static extern Int32 nortavio_tagEvent_triggerStopRfidEvent(Int32 handle);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_tagEvent_triggerStartBarcodeEvent")]
    internal static extern Int32 nortavio_tagEvent_triggerStartBarcodeEvent(Int32 handle, Int32 scanTime);
    /// <summary>
    /// Passes the layout struct by ref together with an Int32 scanEngine.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_tagEvent_changeReaderTagEventLayout")]
    internal static extern Int32 nortavio_tagEvent_changeReaderTagEventLayout(Int32 handle, ref NORTAVIO.Native_NORTAVIO_TagEventLayout tagEventLayout, Int32 scanEngine);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_tagEvent_clearQueue")]
    internal static extern void nortavio_tagEvent_clearQueue(Int32 handle);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_tagEvent_setQueueMaxItemCount")]
    internal static extern void nortavio_tagEvent_setQueueMaxItemCount(Int32 handle, UIntPtr max);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_tagEvent_queueMaxItemCount")]
    internal static extern Int32 nortavio_tagEvent_queueMaxItemCount(Int32 handle, out UIntPtr output);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_tagEvent_queueItemCount")]
    internal static extern Int32 nortavio_tagEvent_queueItemCount(Int32 handle, out UIntPtr output);
    /// <summary>
    /// Pops into a Native_NORTAVIO_TagEventItem passed by ref, following the queue pattern of the
    /// other families.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_tagEvent_popItem")]
    internal static extern Int32 nortavio_tagEvent_popItem(Int32 handle, ref NORTAVIO.Native_NORTAVIO_TagEventItem tagEventItemOutput);

    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TagItem_clear")]
    internal static extern void nortavio_TagItem_clear(ref NORTAVIO.Native_NORTAVIO_TagItem tagItem);
    /// <summary>
    /// The in modifier passes the item by reference while keeping it read-only on the managed side.
    /// The one-byte result is marked UnmanagedType.I1.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TagItem_isValid")]
    [return: MarshalAs(UnmanagedType.I1)]
    internal static extern bool nortavio_TagItem_isValid(in NORTAVIO.Native_NORTAVIO_TagItem tagItem);

    /// <summary>
    /// The TlsManager exports take no reader handle. Their errors are read through
    /// nortavio_TlsManager_lastError and nortavio_TlsManager_lastErrorText.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TlsManager_setTlsVersions")]
    internal static extern Int32 nortavio_TlsManager_setTlsVersions([MarshalAs(UnmanagedType.LPStr)] String minVersion, [MarshalAs(UnmanagedType.LPStr)] String maxVersion);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TlsManager_setTls12CipherList")]
    internal static extern Int32 nortavio_TlsManager_setTls12CipherList([MarshalAs(UnmanagedType.LPStr)] String cipherList);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TlsManager_setTls13CipherSuites")]
    internal static extern Int32 nortavio_TlsManager_setTls13CipherSuites([MarshalAs(UnmanagedType.LPStr)] String cipherSuites);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TlsManager_lastError")]
    internal static extern Int32 nortavio_TlsManager_lastError();
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TlsManager_lastErrorText")]
    internal static extern Int32 nortavio_TlsManager_lastErrorText(StringBuilder output, UIntPtr lastErrorTextLength);
    /// <summary>
    /// File names cross as ANSI text. A path with characters outside the current code page does not
    /// reach the native side intact.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TlsManager_setServerPrivateKeyFile")]
    internal static extern Int32 nortavio_TlsManager_setServerPrivateKeyFile([MarshalAs(UnmanagedType.LPStr)] String filename);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TlsManager_setServerCertificateChainFile")]
    internal static extern Int32 nortavio_TlsManager_setServerCertificateChainFile([MarshalAs(UnmanagedType.LPStr)] String filename);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TlsManager_setServerVerifyCaCertificateChainFile")]
    internal static extern Int32 nortavio_TlsManager_setServerVerifyCaCertificateChainFile([MarshalAs(UnmanagedType.LPStr)] String filename);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TlsManager_setClientVerifyCaCertificateChainFile")]
    internal static extern Int32 nortavio_TlsManager_setClientVerifyCaCertificateChainFile([MarshalAs(UnmanagedType.LPStr)] String filename);
    /// <summary>
    /// The check results are written into the caller's StringBuilder, sized by resultLength.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TlsManager_checkServerPrivateKey")]
    internal static extern Int32 nortavio_TlsManager_checkServerPrivateKey(StringBuilder result, UIntPtr resultLength);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TlsManager_checkCertificateFile")]
    internal static extern Int32 nortavio_TlsManager_checkCertificateFile([MarshalAs(UnmanagedType.LPStr)] String filename, StringBuilder result, UIntPtr resultLength);
    /// <summary>
    /// addPsk, addServerPsk and addClientPsk share one signature, each taking a
    /// Native_NORTAVIO_TlsPsk by ref.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TlsManager_addPsk")]
    internal static extern Int32 nortavio_TlsManager_addPsk(ref Native_NORTAVIO_TlsPsk psk);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TlsManager_addServerPsk")]
    internal static extern Int32 nortavio_TlsManager_addServerPsk(ref Native_NORTAVIO_TlsPsk psk);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TlsManager_addClientPsk")]
    internal static extern Int32 nortavio_TlsManager_addClientPsk(ref Native_NORTAVIO_TlsPsk psk);
    /// <summary>
    /// Returns nothing. No status comes back from clearing the lookup tables.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TlsManager_clearPskLookupTables")]
    internal static extern void nortavio_TlsManager_clearPskLookupTables();
    /// <summary>
    /// Load and save each come in server and client variants and take only an ANSI file name.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TlsManager_loadServerPskSetFile")]
    internal static extern Int32 nortavio_TlsManager_loadServerPskSetFile([MarshalAs(UnmanagedType.LPStr)] String filename);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TlsManager_loadClientPskSetFile")]
    internal static extern Int32 nortavio_TlsManager_loadClientPskSetFile([MarshalAs(UnmanagedType.LPStr)] String filename);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TlsManager_saveServerPskSetFile")]
    internal static extern Int32 nortavio_TlsManager_saveServerPskSetFile([MarshalAs(UnmanagedType.LPStr)] String filename);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TlsManager_saveClientPskSetFile")]
    internal static extern Int32 nortavio_TlsManager_saveClientPskSetFile([MarshalAs(UnmanagedType.LPStr)] String filename);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TlsManager_setPskCryptoPassword")]
    internal static extern Int32 nortavio_TlsManager_setPskCryptoPassword([MarshalAs(UnmanagedType.LPStr)] String password);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TlsManager_loadTlsConfiguration")]
    internal static extern Int32 nortavio_TlsManager_loadTlsConfiguration([MarshalAs(UnmanagedType.LPStr)] String filename);

    /// <summary>
    /// Converts a Native_NORTAVIO_TlsPsk into a reader string inside a native string-buffer object
    /// given by IntPtr.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TlsPsk_toReaderPskString")]
    internal static extern Int32 nortavio_TlsPsk_toReaderPskString(ref Native_NORTAVIO_TlsPsk internalTlsPsk, IntPtr nortavioStringBuffer);

    /// <summary>
    /// Trace logging can be set either by an ANSI parameter string or by a
    /// Native_NORTAVIO_TraceLogParameter struct passed by ref. Neither setter returns a status.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TraceLogManager_setParameterString")]
    internal static extern void nortavio_TraceLogManager_setParameterString([MarshalAs(UnmanagedType.LPStr)] String parameter);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TraceLogManager_setParameter")]
    internal static extern void nortavio_TraceLogManager_setParameter(ref Native_NORTAVIO_TraceLogParameter parameter);

    /// <summary>
    /// This clear returns an Int32, unlike the BrmItem and TagItem clear exports, which return
    /// void.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_TraceLogParameter_clear")]
    internal static extern Int32 nortavio_TraceLogParameter_clear(ref NORTAVIO.Native_NORTAVIO_TraceLogParameter traceLogParam);

    [DllImport("nortavio-c-api", EntryPoint = "nortavio_UdpManager_stopDiscover")]
    internal static extern Int32 nortavio_UdpManager_stopDiscover();
    /// <summary>
    /// Passes the network configuration by ref together with a bool reboot flag.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_UdpManager_setup")]
    internal static extern Int32 nortavio_UdpManager_setup(ref Native_NORTAVIO_UdpNetConfig netConfig, bool reboot);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_UdpManager_lastError")]
    internal static extern Int32 nortavio_UdpManager_lastError();
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_UdpManager_lastErrorText")]
    internal static extern Int32 nortavio_UdpManager_lastErrorText(StringBuilder output, UIntPtr lastErrorTextLength);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_UdpManager_readerCount")]
    internal static extern UIntPtr nortavio_UdpManager_readerCount();
    /// <summary>
    /// Fills a Native_NORTAVIO_UdpNetConfig passed by ref and returns nothing. The number available
    /// is read through nortavio_UdpManager_readerCount.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_UdpManager_popDiscover")]
    internal static extern void nortavio_UdpManager_popDiscover(ref Native_NORTAVIO_UdpNetConfig targetUdpNetConfig);
    /// <summary>
    /// networkType is an Int32, and interfaceAddress crosses as ANSI text. The listener comes
    /// either as a struct by ref or as a raw IntPtr.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_UdpManager_startDiscover")]
    internal static extern Int32 nortavio_UdpManager_startDiscover(Int32 networkType, [MarshalAs(UnmanagedType.LPStr)] String interfaceAddress, ref Native_NORTAVIO_IUdpListener udpListener);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_UdpManager_startDiscover")]
    internal static extern Int32 nortavio_UdpManager_startDiscover(Int32 networkType, [MarshalAs(UnmanagedType.LPStr)] String interfaceAddress, IntPtr udpListener);

    /// <summary>
    /// The UsbManager exports take no reader handle, and errors come through this manager's own
    /// lastError and lastErrorText.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_UsbManager_stopDiscover")]
    internal static extern Int32 nortavio_UsbManager_stopDiscover();
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_UsbManager_lastError")]
    internal static extern Int32 nortavio_UsbManager_lastError();
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_UsbManager_lastErrorText")]
    internal static extern Int32 nortavio_UsbManager_lastErrorText(StringBuilder output, UIntPtr lastErrorTextLength);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_UsbManager_startDiscover")]
    internal static extern Int32 nortavio_UsbManager_startDiscover(ref Native_NORTAVIO_IUsbListener listener);
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_UsbManager_startDiscover")]
    internal static extern Int32 nortavio_UsbManager_startDiscover(IntPtr listener);
    /// <summary>
    /// Unlike the Bluetooth and UDP popDiscover exports, this one uses out, so the struct's prior
    /// contents are not sent to the native side.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_UsbManager_popDiscover")]
    internal static extern void nortavio_UsbManager_popDiscover(out Native_NORTAVIO_UsbScanInfo targetScanInfo);
    /// <summary>
    /// Returns the count size-typed, the same as the other managers' readerCount exports.
    /// </summary>
    [DllImport("nortavio-c-api", EntryPoint = "nortavio_UsbManager_readerCount")]
    internal static extern UIntPtr nortavio_UsbManager_readerCount();
  }
}
