/*
 * Declares the P/Invoke entry points that the tag-handler wrappers use to call into the native
 * nortavio-c-api library. Each extern takes the native tag handler as a raw IntPtr first, then
 * scalar arguments, and moves byte data in and out through DataBufferSafeHandle objects. Text
 * comes back in a caller-sized StringBuilder, and scalar results come back through out parameters,
 * ref structs or the returned int itself. The class holds no state, so any required call order is
 * enforced only by the native side and by the wrappers that call these declarations.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace NORTAVIO.TagHandler
{
	/// <summary>
	/// Native method declarations for C API P/Invoke.
	/// </summary>
	internal static class NativeMethods
	{
		// ========== ThBase ==========

		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHander_ThBase_idd(IntPtr tagHander, DataBufferSafeHandle data);

		/// <summary>
		/// The export is bound by the method name as written, so this spelling and the one just
		/// above must match the native symbols character for character. On .NET the bare library
		/// name is probed with platform prefixes and suffixes, such as a .dll on Windows and a
		/// lib-prefixed .so or .dylib elsewhere. [In, Out] makes the marshaler copy element changes
		/// back into the managed array even when it has to go through a temporary copy. The ref
		/// length lets native code read the caller's value and write a new one back.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHander_ThBase_rssiValues(
			IntPtr tagHander,
			[In, Out] Native_NORTAVIO_RssiItem[] rssiItems,
			ref nuint rssiItemsLength);

		// ========== ThBase (base class methods) ==========

		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThBase_tagHandlerType(IntPtr tagHandler, out uint output);

		/// <summary>
		/// The returned int is the only output, so it has to carry the transponder type itself;
		/// unlike the out-parameter getters around it, there is no separate status channel.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThBase_transponderType(IntPtr tagHandler);

		/// <summary>
		/// With the default character set, the StringBuilder is marshaled as a narrow char buffer
		/// (ANSI, which is UTF-8 on non-Windows .NET) sized from its Capacity, and the text is
		/// copied back up to the first null. The length argument must not exceed that capacity,
		/// because the native side sees only the pointer and this count.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThBase_transponderName(
			IntPtr tagHandler,
			StringBuilder output,
			nuint transponderNameLength);

		/// <summary>
		/// The same buffer contract as transponderName applies: the caller sizes the StringBuilder
		/// and passes a matching length, and the result is read from the builder after the call.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThBase_iddToHexString(
			IntPtr tagHandler,
			StringBuilder output,
			nuint iddToHexStringLength);

		/// <summary>
		/// Without MarshalAs, a P/Invoke bool defaults to a 4-byte Win32-style BOOL, so the native
		/// side writes four bytes and any nonzero value reads as true.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThBase_isNonAddressed(IntPtr tagHandler, out bool output);

		/// <summary>
		/// This is queried through its own export; nothing in these declarations forces the result
		/// to be the opposite of isNonAddressed.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThBase_isAddressed(IntPtr tagHandler, out bool output);

		/// <summary>
		/// This uses the same 4-byte BOOL marshaling as the other is* getters, and the status stays
		/// in the return value.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThBase_isSelected(IntPtr tagHandler, out bool output);

		/// <summary>
		/// Like transponderType, this call has no out parameter, so the returned int is the last
		/// ISO error value itself.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThBase_lastIsoError(IntPtr tagHandler);

		/// <summary>
		/// nuint is pointer-sized: 4 bytes in a 32-bit process and 8 in a 64-bit one. The native
		/// output therefore has to be a pointer-width unsigned type for the write to land
		/// correctly.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThBase_errorDBAddress(IntPtr tagHandler, out nuint output);

		/// <summary>
		/// blockSize is an out value written by the native side, so callers learn the block size
		/// from this call rather than supplying it; the block range goes in as two pointer-width
		/// counts.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThBase_readMultipleBlocks(
			IntPtr tagHandler,
			nuint firstDataBlock,
			nuint noOfDataBlocks,
			out nuint blockSize,
			DataBufferSafeHandle data);

		/// <summary>
		/// Here blockSize is an input, the mirror of the read. The caller must state the size that
		/// matches the layout of the bytes in the data handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThBase_writeMultipleBlocks(
			IntPtr tagHandler,
			nuint firstDataBlock,
			nuint noOfDataBlocks,
			nuint blockSize,
			DataBufferSafeHandle data);

		// ========== ThEpcClass1Gen2 ==========

		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThEpcClass1Gen2_protocolControl(IntPtr tagHandler, out ushort output);

		/// <summary>
		/// The flag is fetched separately from extendedProtocolControlW1, and nothing in these
		/// declarations couples the two calls.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThEpcClass1Gen2_isExtendedProtocolControlW1(IntPtr tagHandler, out bool output);

		/// <summary>
		/// The result arrives as a 16-bit ushort, so the native output must be exactly two bytes
		/// wide.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThEpcClass1Gen2_extendedProtocolControlW1(IntPtr tagHandler, out ushort output);

		/// <summary>
		/// This is another 4-byte BOOL getter; the returned int is kept apart from the flag.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThEpcClass1Gen2_isEpcAndTid(IntPtr tagHandler, out bool output);

		/// <summary>
		/// The caller-sized StringBuilder buffer is used again; the epcToHexStringLength argument
		/// tells the native side how much room it may fill.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThEpcClass1Gen2_epcToHexString(
			IntPtr tagHandler,
			StringBuilder output,
			nuint epcToHexStringLength);

		/// <summary>
		/// This follows the same buffer contract as epcToHexString, which keeps the length argument
		/// tied to the builder's capacity.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThEpcClass1Gen2_tidToHexString(
			IntPtr tagHandler,
			StringBuilder output,
			nuint tidToHexStringLength);

		/// <summary>
		/// With no out parameter, the returned int carries the model number directly.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThEpcClass1Gen2_tagModelNumber(IntPtr tagHandler);

		/// <summary>
		/// As with tagModelNumber, the int result is the identifier and not a separate status.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThEpcClass1Gen2_maskDesignerID(IntPtr tagHandler);

		/// <summary>
		/// The name is written into the caller's StringBuilder under the same narrow-char and
		/// capacity rules as the other text getters.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThEpcClass1Gen2_maskDesignerName(
			IntPtr tagHandler,
			StringBuilder output,
			nuint maskDesignerNameLength);

		/// <summary>
		/// Bank is an enum, which crosses as its underlying integer type, so that type must match
		/// the width the native function expects. A password handle is passed on this call, as on
		/// the other Gen2 bank operations.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThEpcClass1Gen2_readCompleteBank(
			IntPtr tagHandler,
			ThEpcClass1Gen2.Bank bank,
			DataBufferSafeHandle data,
			DataBufferSafeHandle password);

		/// <summary>
		/// Unlike the ThBase read, this variant returns no blockSize and adds a bank selector plus
		/// a password handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThEpcClass1Gen2_readMultipleBlocks(
			IntPtr tagHandler,
			ThEpcClass1Gen2.Bank bank,
			nuint firstDataBlock,
			nuint noOfDataBlocks,
			DataBufferSafeHandle data,
			DataBufferSafeHandle password);

		/// <summary>
		/// No block size parameter exists here, unlike the ThBase write, so this signature cannot
		/// pass one. Data and password both travel as handles.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThEpcClass1Gen2_writeMultipleBlocks(
			IntPtr tagHandler,
			ThEpcClass1Gen2.Bank bank,
			nuint firstDataBlock,
			nuint noOfDataBlocks,
			DataBufferSafeHandle data,
			DataBufferSafeHandle password);

		/// <summary>
		/// The new EPC and the password are separate handles, so each can be built and disposed on
		/// its own.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThEpcClass1Gen2_writeEPC(
			IntPtr tagHandler,
			DataBufferSafeHandle newEpc,
			DataBufferSafeHandle password);

		/// <summary>
		/// target and action go as raw bytes, so this layer does not restrict their range. The mask
		/// pointer and length travel as nuint next to the mask handle, and the bank again crosses
		/// at the enum's underlying width.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThEpcClass1Gen2_select(
			IntPtr tagHandler,
			byte target,
			byte action,
			ThEpcClass1Gen2.Bank bank,
			nuint maskBitPointer,
			nuint maskBitLen,
			DataBufferSafeHandle mask);

		/// <summary>
		/// Each of the three bool arguments has no MarshalAs, so each is marshaled as a 4-byte BOOL
		/// by default.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThEpcClass1Gen2_kill(
			IntPtr tagHandler,
			bool recomAssertedLsb,
			bool recomAsserted2sb,
			bool recomAsserted3sb,
			DataBufferSafeHandle password);

		/// <summary>
		/// The explicit EntryPoint names the same export as the method, so renaming the C# method
		/// would not change which native symbol binds. The five LockParam arguments each cross at
		/// the enum's underlying integer width.
		/// </summary>
		[DllImport("nortavio-c-api", EntryPoint = "nortavio_TagHandler_ThEpcClass1Gen2_lock")]
		internal static extern int nortavio_TagHandler_ThEpcClass1Gen2_lock(
			IntPtr tagHandler,
			ThEpcClass1Gen2.LockParam lockKill,
			ThEpcClass1Gen2.LockParam lockAccess,
			ThEpcClass1Gen2.LockParam lockEpc,
			ThEpcClass1Gen2.LockParam lockTid,
			ThEpcClass1Gen2.LockParam lockUser,
			DataBufferSafeHandle password);

		/// <summary>
		/// The block range is given as a pointer and a count, both pointer-width, together with
		/// mask and password handles.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThEpcClass1Gen2_blockPermalock(
			IntPtr tagHandler,
			ThEpcClass1Gen2.Bank bank,
			nuint blockPointer,
			nuint blockRange,
			DataBufferSafeHandle mask,
			DataBufferSafeHandle password);

		/// <summary>
		/// The argument list matches blockPermalock type for type, so calling the wrong one still
		/// compiles; only the export name tells them apart.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThEpcClass1Gen2_readPermalockStatus(
			IntPtr tagHandler,
			ThEpcClass1Gen2.Bank bank,
			nuint blockPointer,
			nuint blockRange,
			DataBufferSafeHandle mask,
			DataBufferSafeHandle password);

		/// <summary>
		/// The three scalars have three different widths (byte, ushort, byte), so argument order
		/// and types must line up exactly with the native prototype.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThEpcClass1Gen2_untraceable(
			IntPtr tagHandler,
			byte uFlag,
			ushort hide,
			byte range,
			DataBufferSafeHandle password);

		/// <summary>
		/// message and response are separate handles, so the reply comes back through the response
		/// object rather than overwriting the message.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThEpcClass1Gen2_authenticate(
			IntPtr tagHandler,
			byte authMode,
			byte csi,
			byte cryptoTime,
			DataBufferSafeHandle message,
			DataBufferSafeHandle response,
			DataBufferSafeHandle password);

		/// <summary>
		/// This takes the same three leading bytes as authenticate but has no response or password
		/// handle, so anything the native side produces cannot come back through this signature.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThEpcClass1Gen2_challenge(
			IntPtr tagHandler,
			byte authMode,
			byte csi,
			byte cryptoTime,
			DataBufferSafeHandle message);

		/// <summary>
		/// The start address and the bit count are both nuint; the bytes read land in the data
		/// handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThEpcClass1Gen2_readBuffer(
			IntPtr tagHandler,
			nuint startAddr,
			nuint numOfBits,
			DataBufferSafeHandle data,
			DataBufferSafeHandle password);

		// ========== ThIso14443 ==========

		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_manufacturerName(
			IntPtr tagHandler,
			StringBuilder output,
			nuint manufacturerNameLength);

		// ========== ThIso14443_3 ==========

		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_3_getProtocolInfo(IntPtr tagHandler, out byte maxFrameSize, out byte protocolType);

		/// <summary>
		/// halt takes only the handle, so its whole outcome is the returned int.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_3_halt(IntPtr tagHandler);

		/// <summary>
		/// The product code comes back through a one-byte out value, separate from the int result.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_3_ASK_CTx_productCode(IntPtr tagHandler, out byte output);

		/// <summary>
		/// This has the same one-byte out shape as productCode.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_3_ASK_CTx_fabCode(IntPtr tagHandler, out byte output);

		/// <summary>
		/// Another single-byte getter; the int return and the byte output are independent.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_3_ASK_CTx_appCode(IntPtr tagHandler, out byte output);

		/// <summary>
		/// This is the last of the four single-byte ASK CTx getters, all declared with the same
		/// shape.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_3_ASK_CTx_embedderCode(IntPtr tagHandler, out byte output);

		/// <summary>
		/// isEntireCardAuthentication has no MarshalAs, so it crosses as a 4-byte BOOL. The three
		/// addresses are pointer-width.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_3_Infineon_Myd_authentication(
			IntPtr tagHandler,
			nuint keyTagAddress,
			nuint authentCounterAddress,
			bool isEntireCardAuthentication,
			nuint keyAddressSam);

		/// <summary>
		/// The address is a single nuint, and the bytes read are delivered through the data handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_read4Blocks(
			IntPtr tagHandler,
			nuint address,
			DataBufferSafeHandle data);

		/// <summary>
		/// The write takes the same address-plus-handle shape as read4Blocks, with the bytes
		/// flowing out of the handle instead.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_write1Block(
			IntPtr tagHandler,
			nuint address,
			DataBufferSafeHandle data);

		/// <summary>
		/// The signature is identical to write1Block, so only the export name selects between them.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_compatibilityWriteCmd(
			IntPtr tagHandler,
			nuint address,
			DataBufferSafeHandle data);

		/// <summary>
		/// This is read4Blocks' shape under a different export.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_read2Blocks(
			IntPtr tagHandler,
			nuint address,
			DataBufferSafeHandle data);

		/// <summary>
		/// This mirrors read2Blocks, with the handle supplying the bytes to write.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_write2Blocks(
			IntPtr tagHandler,
			nuint address,
			DataBufferSafeHandle data);

		/// <summary>
		/// The password goes only as a handle; no separate length argument is given.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_setPassword(
			IntPtr tagHandler,
			DataBufferSafeHandle password);

		/// <summary>
		/// This has the same single-handle signature as setPassword, so swapping the two compiles
		/// without complaint.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_access(
			IntPtr tagHandler,
			DataBufferSafeHandle password);

		/// <summary>
		/// The counter comes back pointer-width, 4 or 8 bytes depending on process bitness.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_decrement(IntPtr tagHandler, out nuint counterValue);

		/// <summary>
		/// command is a raw byte. value is a fixed 32-bit uint, while the two addresses scale with
		/// pointer width.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_3_NXP_MifareClassic_valueCommand(
			IntPtr tagHandler,
			byte command,
			nuint sourceAddress,
			uint value,
			nuint destinationAddress);

		/// <summary>
		/// The explicit EntryPoint repeats the method name. This variant names a key by nuint
		/// keyAddress instead of passing key bytes.
		/// </summary>
		[DllImport("nortavio-c-api", EntryPoint = "nortavio_TagHandler_ThIso14443_3_NXP_MifareClassic_authenticate")]
		internal static extern int nortavio_TagHandler_ThIso14443_3_NXP_MifareClassic_authenticate(
			IntPtr tagHandler,
			nuint firstDataBlock,
			byte keyType,
			nuint keyAddress);

		/// <summary>
		/// A byte[] is blittable, so the marshaler pins it and passes the address of element 0.
		/// keyLength must carry the count because the pointer holds no length, and a null array
		/// goes across as a null pointer.
		/// </summary>
		[DllImport("nortavio-c-api", EntryPoint = "nortavio_TagHandler_ThIso14443_3_NXP_MifareClassic_authenticateWithKey")]
		internal static extern int nortavio_TagHandler_ThIso14443_3_NXP_MifareClassic_authenticateWithKey(
			IntPtr tagHandler,
			nuint firstDataBlock,
			byte keyType,
			[MarshalAs(UnmanagedType.LPArray)] byte[] key,
			nuint keyLength);

		/// <summary>
		/// The returned int is the error source itself, since there is no out parameter.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_3_NXP_MifarePlus_lastErrorSource(IntPtr tagHandler);

		/// <summary>
		/// The only input besides the handle is a one-byte reader key index.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_3_NXP_MifarePlusSL1_aesAuthenticate(
			IntPtr tagHandler,
			byte readerKeyIndex);

		/// <summary>
		/// dbAddr is pointer-width while the key type, key number and reader index are single
		/// bytes.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_3_NXP_MifarePlusSL2_aesAndCrypto1Authenticate(
			IntPtr tagHandler,
			nuint dbAddr,
			byte keyType,
			byte keyNo,
			byte readerKeyIndex);

		/// <summary>
		/// The first block and the count are nuint; the response bytes are collected in the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_3_NXP_MifarePlusSL2_multiBlockRead(
			IntPtr tagHandler,
			nuint firstBlock,
			nuint blockCount,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// This mirrors multiBlockRead, but the handle supplies the request bytes.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_3_NXP_MifarePlusSL2_multiBlockWrite(
			IntPtr tagHandler,
			nuint firstBlock,
			nuint blockCount,
			DataBufferSafeHandle requestData);

		/// <summary>
		/// Only a reader key index is passed; the result is the returned int.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_3_NXP_MifareUltralight_authenticate(
			IntPtr tagHandler,
			byte readerKeyIndex);

		/// <summary>
		/// The version data is returned through the handle rather than an out struct.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_3_NXP_MifareUltralight_getVersion(
			IntPtr tagHandler,
			DataBufferSafeHandle responseData);

		// ========== ThIso14443_4 ==========

		[DllImport("nortavio-c-api")]
		internal static extern void nortavio_TagHandler_ThIso14443_4_setCid(IntPtr tagHandler, byte cid);

		/// <summary>
		/// Unlike setCid, this returns an int, so enabling can report a result. The bool crosses as
		/// a 4-byte BOOL.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_enableCid(IntPtr tagHandler, bool enable);

		/// <summary>
		/// The current CID comes back as one byte through the out parameter.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_cid(IntPtr tagHandler, out byte output);

		/// <summary>
		/// This is the BOOL getter paired with enableCid.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_isCidEnabled(IntPtr tagHandler, out bool output);

		/// <summary>
		/// This setter returns void like setCid, so nothing about its outcome comes back through
		/// the call.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern void nortavio_TagHandler_ThIso14443_4_setNad(IntPtr tagHandler, byte nad);

		/// <summary>
		/// Like enableCid, this returns an int and marshals its bool as 4 bytes.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_enableNad(IntPtr tagHandler, bool enable);

		/// <summary>
		/// The NAD comes back as a single out byte.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_nad(IntPtr tagHandler, out byte output);

		/// <summary>
		/// This is the 4-byte BOOL query for the NAD flag.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_isNadEnabled(IntPtr tagHandler, out bool output);

		/// <summary>
		/// Request and response are distinct handles, so the response buffer is filled without
		/// touching the request.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_apdu(
			IntPtr tagHandler,
			DataBufferSafeHandle requestData,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// Only the handle is passed, and the outcome is the returned int.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_ping(IntPtr tagHandler);

		/// <summary>
		/// This has the same handle-only shape as ping.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_deselect(IntPtr tagHandler);

		/// <summary>
		/// The struct is passed by reference, so the native side reads the caller's initial
		/// contents and writes its fields back. Its managed layout must match the native definition
		/// field for field.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_getTransponderInfo(
			IntPtr tagHandler,
			ref Native_NORTAVIO_TagHandler_ThIso14443_4_Iso14443_4_TransponderInfo transponderInfo);

		/// <summary>
		/// The DESFire error source is returned as the int itself.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_lastErrorSource(IntPtr tagHandler);

		/// <summary>
		/// The error code comes back the same way, as the int result with no out parameter.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_lastErrorCode(IntPtr tagHandler);

		/// <summary>
		/// The FlexSoftCrypto calls pass no application id here; authentication takes only the
		/// reader key index and the DESFire key number.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_authenticate(
			IntPtr tagHandler,
			byte readerKeyIndex,
			byte desFireKeyNo);

		/// <summary>
		/// The new settings go as a single byte.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_changeKeySettings(
			IntPtr tagHandler,
			byte newKeySettings);

		/// <summary>
		/// The settings come back through a response handle rather than an out byte.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getKeySettings(
			IntPtr tagHandler,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// The old and new keys travel as separate handles, together with the key number and the
		/// new AES key version as bytes.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_changeKey(
			IntPtr tagHandler,
			byte keyNoToBeChanged,
			byte aesNewKeyVersion,
			DataBufferSafeHandle oldKey,
			DataBufferSafeHandle newKey);

		/// <summary>
		/// The version comes back in a handle, selected by the DESFire key number.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getKeyVersion(
			IntPtr tagHandler,
			byte desFireKeyNo,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// applicationId is a 32-bit uint. dfName is LPStr, so the marshaler passes a temporary
		/// null-terminated narrow copy that is freed after the call; the native side must not keep
		/// the pointer, and a null string goes across as a null pointer.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_createApplication(
			IntPtr tagHandler,
			byte piccLevelFlags,
			uint applicationId,
			byte keySetting1,
			byte keySetting2,
			ushort isoFileId,
			[MarshalAs(UnmanagedType.LPStr)] string dfName);

		/// <summary>
		/// The application is named by its 32-bit id next to the PICC-level flag byte.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_deleteApplication(
			IntPtr tagHandler,
			byte piccLevelFlags,
			uint applicationId);

		/// <summary>
		/// The ids come back in the response handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getApplicationIds(
			IntPtr tagHandler,
			byte piccLevelFlags,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// This uses the same flags-and-response shape as getApplicationIds.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_freeMemory(
			IntPtr tagHandler,
			byte piccLevelFlags,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// The DF names come back through the response handle, just as the application ids do.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getDfNames(
			IntPtr tagHandler,
			byte piccLevelFlags,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// This has the same argument shape as deleteApplication, so only the export name tells
		/// them apart.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_selectApplication(
			IntPtr tagHandler,
			byte piccLevelFlags,
			uint applicationId);

		/// <summary>
		/// Only the flag byte is passed; the result is the int return.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_formatPicc(
			IntPtr tagHandler,
			byte piccLevelFlags);

		/// <summary>
		/// The version bytes are returned in the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getVersion(
			IntPtr tagHandler,
			byte piccLevelFlags,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// The UID is returned in the handle, with the same shape as getVersion.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getCardUid(
			IntPtr tagHandler,
			byte piccLevelFlags,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// Here the handle is input: the configuration bytes come from requestData.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_setConfiguration(
			IntPtr tagHandler,
			byte piccLevelFlags,
			DataBufferSafeHandle requestData);

		/// <summary>
		/// The five new access-rights values go as separate bytes, after the file number and the
		/// communication settings.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_changeFileSettings(
			IntPtr tagHandler,
			byte applicationLevelFlags,
			byte fileNo,
			byte newFileCommSettings,
			byte newFileReadWriteAccessRights,
			byte newFileChangeAccessRights,
			byte newFileReadAccessRights,
			byte newFileWriteAccessRights);

		/// <summary>
		/// The file ids come back in the response handle, taken at the application level.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getFileIds(
			IntPtr tagHandler,
			byte applicationLevelFlags,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// The settings for one file number are returned in the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getFileSettings(
			IntPtr tagHandler,
			byte applicationLevelFlags,
			byte fileNo,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// isoFileId is 16 bits and fileSize is pointer-width; the rights come as four separate
		/// bytes.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_createStdDataFile(
			IntPtr tagHandler,
			byte applicationLevelFlags,
			byte fileNo,
			ushort isoFileId,
			byte fileCommSettings,
			byte fileReadWriteAccessRights,
			byte fileChangeAccessRights,
			byte fileReadAccessRights,
			byte fileWriteAccessRights,
			nuint fileSize);

		/// <summary>
		/// The argument list matches createStdDataFile exactly, so only the export chooses the file
		/// kind.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_createBackupDataFile(
			IntPtr tagHandler,
			byte applicationLevelFlags,
			byte fileNo,
			ushort isoFileId,
			byte fileCommSettings,
			byte fileReadWriteAccessRights,
			byte fileChangeAccessRights,
			byte fileReadAccessRights,
			byte fileWriteAccessRights,
			nuint fileSize);

		/// <summary>
		/// This is the only file creation here without an isoFileId. The limits and the value are
		/// signed 32-bit ints, and limitedCreditEnabled is a byte rather than a bool.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_createValueFile(
			IntPtr tagHandler,
			byte applicationLevelFlags,
			byte fileNo,
			byte fileCommSettings,
			byte fileReadWriteAccessRights,
			byte fileChangeAccessRights,
			byte fileReadAccessRights,
			byte fileWriteAccessRights,
			int lowerLimit,
			int upperLimit,
			int value,
			byte limitedCreditEnabled);

		/// <summary>
		/// The record size and the maximum record count are both nuint.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_createLinearRecordFile(
			IntPtr tagHandler,
			byte applicationLevelFlags,
			byte fileNo,
			ushort isoFileId,
			byte fileCommSettings,
			byte fileReadWriteAccessRights,
			byte fileChangeAccessRights,
			byte fileReadAccessRights,
			byte fileWriteAccessRights,
			nuint recordSize,
			nuint maxNoOfRecords);

		/// <summary>
		/// This has the same parameters as createLinearRecordFile, so the export name alone selects
		/// cyclic over linear.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_createCyclicRecordFile(
			IntPtr tagHandler,
			byte applicationLevelFlags,
			byte fileNo,
			ushort isoFileId,
			byte fileCommSettings,
			byte fileReadWriteAccessRights,
			byte fileChangeAccessRights,
			byte fileReadAccessRights,
			byte fileWriteAccessRights,
			nuint recordSize,
			nuint maxNoOfRecords);

		/// <summary>
		/// A file is deleted by its number under the application-level flags.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_deleteFile(
			IntPtr tagHandler,
			byte applicationLevelFlags,
			byte fileNo);

		/// <summary>
		/// The ISO file ids are returned in the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getIsoFileIds(
			IntPtr tagHandler,
			byte applicationLevelFlags,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// The offset and the length are pointer-width, and the bytes read land in fileData.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_readStandardData(
			IntPtr tagHandler,
			byte dataManipulationFlags,
			byte fileNo,
			byte fileCommSettings,
			nuint fileOffset,
			nuint fileLen,
			DataBufferSafeHandle fileData);

		/// <summary>
		/// There is no length argument, so the amount to write can come only from what the fileData
		/// handle carries.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_writeStandardData(
			IntPtr tagHandler,
			byte dataManipulationFlags,
			byte fileNo,
			byte fileCommSettings,
			nuint fileOffset,
			DataBufferSafeHandle fileData);

		/// <summary>
		/// The value is read back as a 32-bit uint through the out parameter.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getValue(
			IntPtr tagHandler,
			byte dataManipulationFlags,
			byte fileNo,
			byte fileCommSettings,
			out uint value);

		/// <summary>
		/// The credit amount is a 32-bit uint.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_credit(
			IntPtr tagHandler,
			byte dataManipulationFlags,
			byte fileNo,
			byte fileCommSettings,
			uint creditValue);

		/// <summary>
		/// This has the same shape as credit, with the amount taken as a debit.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_debit(
			IntPtr tagHandler,
			byte dataManipulationFlags,
			byte fileNo,
			byte fileCommSettings,
			uint debitValue);

		/// <summary>
		/// This has the same shape as credit again, under the limitedCredit export.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_limitedCredit(
			IntPtr tagHandler,
			byte dataManipulationFlags,
			byte fileNo,
			byte fileCommSettings,
			uint creditValue);

		/// <summary>
		/// As with writeStandardData, the record bytes and their length come from the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_writeRecord(
			IntPtr tagHandler,
			byte dataManipulationFlags,
			byte fileNo,
			byte fileCommSettings,
			nuint fileOffset,
			DataBufferSafeHandle recordData);

		/// <summary>
		/// The record offset, count and size are all nuint; the records read land in recordData.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_readRecords(
			IntPtr tagHandler,
			byte dataManipulationFlags,
			byte fileNo,
			byte fileCommSettings,
			nuint recordOffset,
			nuint noOfRecords,
			nuint recordSize,
			DataBufferSafeHandle recordData);

		/// <summary>
		/// Only flags, the file number and the communication settings are passed.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_clearRecordFile(
			IntPtr tagHandler,
			byte dataManipulationFlags,
			byte fileNo,
			byte fileCommSettings);

		/// <summary>
		/// This takes just the data-manipulation flag byte.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_commitTransaction(
			IntPtr tagHandler,
			byte dataManipulationFlags);

		/// <summary>
		/// This has the same one-byte shape as commitTransaction.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_abortTransaction(
			IntPtr tagHandler,
			byte dataManipulationFlags);

		/// <summary>
		/// This returns void, so a bad timeout cannot be reported through the call; the value is a
		/// signed int of milliseconds.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern void nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_setTimeout(
			IntPtr tagHandler,
			int timeoutMilliseconds);

		/// <summary>
		/// The returned int is the timeout itself, the read counterpart of setTimeout.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_timeout(IntPtr tagHandler);

		/// <summary>
		/// From here on, every SamCrypto call puts samSlotNo right after the handle. Authentication
		/// adds SAM auth mode, key number and version bytes, plus a diversification input handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_authenticate(
			IntPtr tagHandler,
			byte samSlotNo,
			byte desFireAuthMode,
			byte desFireKeyNo,
			byte samAuthMode,
			byte samKeyNo,
			byte samKeyVersion,
			DataBufferSafeHandle divInput);

		/// <summary>
		/// This is the FlexSoftCrypto shape with the slot byte put in front.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_changeKeySettings(
			IntPtr tagHandler,
			byte samSlotNo,
			byte newKeySettings);

		/// <summary>
		/// The settings come back in the handle, for the given slot.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getKeySettings(
			IntPtr tagHandler,
			byte samSlotNo,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// The SAM key numbers and versions for the current and new key go as bytes, and
		/// diversification input goes as a handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_changeKey(
			IntPtr tagHandler,
			byte samSlotNo,
			byte samKeyCompilationMethod,
			byte samCfg,
			byte samKeyNoCurrentKey,
			byte samKeyVersionCurrentKey,
			byte samKeyNoNewKey,
			byte samKeyVersionNewKey,
			DataBufferSafeHandle samDiversificationInput);

		/// <summary>
		/// The slot is followed by the DESFire key number; the version lands in the response
		/// handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getKeyVersion(
			IntPtr tagHandler,
			byte samSlotNo,
			byte desFireKeyNo,
			DataBufferSafeHandle pucResponseData);

		/// <summary>
		/// dfName follows the same LPStr rule as the FlexSoftCrypto variant: a temporary narrow
		/// copy that is freed after the call.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_createApplication(
			IntPtr tagHandler,
			byte samSlotNo,
			byte piccLevelFlags,
			uint applicationId,
			byte keySetting1,
			byte keySetting2,
			ushort isoFileId,
			[MarshalAs(UnmanagedType.LPStr)] string dfName);

		/// <summary>
		/// The application is selected by slot, flags and a 32-bit id.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_deleteApplication(
			IntPtr tagHandler,
			byte samSlotNo,
			byte piccLevelFlags,
			uint applicationId);

		/// <summary>
		/// The ids are returned in the handle for this slot.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getApplicationIds(
			IntPtr tagHandler,
			byte samSlotNo,
			byte piccLevelFlags,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// This has the same slot-flags-response shape as getApplicationIds.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_freeMemory(
			IntPtr tagHandler,
			byte samSlotNo,
			byte piccLevelFlags,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// The names come back in the response handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getDfNames(
			IntPtr tagHandler,
			byte samSlotNo,
			byte piccLevelFlags,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// This has the same argument list as deleteApplication under a different export.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_selectApplication(
			IntPtr tagHandler,
			byte samSlotNo,
			byte piccLevelFlags,
			uint applicationId);

		/// <summary>
		/// Only the slot and the flags are passed.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_formatPicc(
			IntPtr tagHandler,
			byte samSlotNo,
			byte piccLevelFlags);

		/// <summary>
		/// The version bytes are returned in the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getVersion(
			IntPtr tagHandler,
			byte samSlotNo,
			byte piccLevelFlags,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// The UID comes back in the handle, with the same shape as getVersion.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getCardUid(
			IntPtr tagHandler,
			byte samSlotNo,
			byte piccLevelFlags,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// The configuration bytes are the input, taken from requestData.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_setConfiguration(
			IntPtr tagHandler,
			byte samSlotNo,
			byte piccLevelFlags,
			DataBufferSafeHandle requestData);

		/// <summary>
		/// The five access-rights bytes follow the slot, the flags and the file number.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_changeFileSettings(
			IntPtr tagHandler,
			byte samSlotNo,
			byte applicationLevelFlags,
			byte fileNo,
			byte newFileCommSettings,
			byte newFileReadWriteAccessRights,
			byte newFileChangeAccessRights,
			byte newFileReadAccessRights,
			byte newFileWriteAccessRights);

		/// <summary>
		/// The file ids are returned through the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getFileIds(
			IntPtr tagHandler,
			byte samSlotNo,
			byte applicationLevelFlags,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// The settings for the given file number come back in the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getFileSettings(
			IntPtr tagHandler,
			byte samSlotNo,
			byte applicationLevelFlags,
			byte fileNo,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// This is the FlexSoftCrypto parameter order with samSlotNo inserted first.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_createStdDataFile(
			IntPtr tagHandler,
			byte samSlotNo,
			byte applicationLevelFlags,
			byte fileNo,
			ushort isoFileId,
			byte fileCommSettings,
			byte fileReadWriteAccessRights,
			byte fileChangeAccessRights,
			byte fileReadAccessRights,
			byte fileWriteAccessRights,
			nuint fileSize);

		/// <summary>
		/// The argument list matches createStdDataFile, so only the export picks a backup file.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_createBackupDataFile(
			IntPtr tagHandler,
			byte samSlotNo,
			byte applicationLevelFlags,
			byte fileNo,
			ushort isoFileId,
			byte fileCommSettings,
			byte fileReadWriteAccessRights,
			byte fileChangeAccessRights,
			byte fileReadAccessRights,
			byte fileWriteAccessRights,
			nuint fileSize);

		/// <summary>
		/// The limits and the value are signed 32-bit, and limitedCreditEnabled is a byte; there is
		/// no isoFileId.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_createValueFile(
			IntPtr tagHandler,
			byte samSlotNo,
			byte applicationLevelFlags,
			byte fileNo,
			byte fileCommSettings,
			byte fileReadWriteAccessRights,
			byte fileChangeAccessRights,
			byte fileReadAccessRights,
			byte fileWriteAccessRights,
			int lowerLimit,
			int upperLimit,
			int value,
			byte limitedCreditEnabled);

		/// <summary>
		/// The record size and the maximum count are pointer-width.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_createLinearRecordFile(
			IntPtr tagHandler,
			byte samSlotNo,
			byte applicationLevelFlags,
			byte fileNo,
			ushort isoFileId,
			byte fileCommSettings,
			byte fileReadWriteAccessRights,
			byte fileChangeAccessRights,
			byte fileReadAccessRights,
			byte fileWriteAccessRights,
			nuint recordSize,
			nuint maxNoOfRecords);

		/// <summary>
		/// This has the same parameters as createLinearRecordFile.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_createCyclicRecordFile(
			IntPtr tagHandler,
			byte samSlotNo,
			byte applicationLevelFlags,
			byte fileNo,
			ushort isoFileId,
			byte fileCommSettings,
			byte fileReadWriteAccessRights,
			byte fileChangeAccessRights,
			byte fileReadAccessRights,
			byte fileWriteAccessRights,
			nuint recordSize,
			nuint maxNoOfRecords);

		/// <summary>
		/// The file is named by slot, flags and file number.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_deleteFile(
			IntPtr tagHandler,
			byte samSlotNo,
			byte applicationLevelFlags,
			byte fileNo);

		/// <summary>
		/// The ISO file ids are returned in the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getIsoFileIds(
			IntPtr tagHandler,
			byte samSlotNo,
			byte applicationLevelFlags,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// The offset and the length are nuint; the data lands in fileData.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_readStandardData(
			IntPtr tagHandler,
			byte samSlotNo,
			byte dataManipulationFlags,
			byte fileNo,
			byte fileCommSettings,
			nuint fileOffset,
			nuint fileLen,
			DataBufferSafeHandle fileData);

		/// <summary>
		/// There is no length argument, so the write length comes from the fileData handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_writeStandardData(
			IntPtr tagHandler,
			byte samSlotNo,
			byte dataManipulationFlags,
			byte fileNo,
			byte fileCommSettings,
			nuint fileOffset,
			DataBufferSafeHandle fileData);

		/// <summary>
		/// The value returns as a 32-bit uint through out.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getValue(
			IntPtr tagHandler,
			byte samSlotNo,
			byte dataManipulationFlags,
			byte fileNo,
			byte fileCommSettings,
			out uint value);

		/// <summary>
		/// The credit amount is a 32-bit uint.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_credit(
			IntPtr tagHandler,
			byte samSlotNo,
			byte dataManipulationFlags,
			byte fileNo,
			byte fileCommSettings,
			uint creditValue);

		/// <summary>
		/// This has the same shape as credit.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_debit(
			IntPtr tagHandler,
			byte samSlotNo,
			byte dataManipulationFlags,
			byte fileNo,
			byte fileCommSettings,
			uint debitValue);

		/// <summary>
		/// This has the same shape as credit under the limitedCredit export.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_limitedCredit(
			IntPtr tagHandler,
			byte samSlotNo,
			byte dataManipulationFlags,
			byte fileNo,
			byte fileCommSettings,
			uint creditValue);

		/// <summary>
		/// The record bytes and their length come from the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_writeRecord(
			IntPtr tagHandler,
			byte samSlotNo,
			byte dataManipulationFlags,
			byte fileNo,
			byte fileCommSettings,
			nuint fileOffset,
			DataBufferSafeHandle recordData);

		/// <summary>
		/// The offset, count and size are all nuint.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_readRecords(
			IntPtr tagHandler,
			byte samSlotNo,
			byte dataManipulationFlags,
			byte fileNo,
			byte fileCommSettings,
			nuint recordOffset,
			nuint noOfRecords,
			nuint recordSize,
			DataBufferSafeHandle recordData);

		/// <summary>
		/// No buffer is involved, only flags, the file number and the communication settings.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_clearRecordFile(
			IntPtr tagHandler,
			byte samSlotNo,
			byte dataManipulationFlags,
			byte fileNo,
			byte fileCommSettings);

		/// <summary>
		/// The flag parameter keeps a prefix in its name, but it fills the same position as
		/// dataManipulationFlags elsewhere.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_commitTransaction(
			IntPtr tagHandler,
			byte samSlotNo,
			byte ucDataManipulationFlags);

		/// <summary>
		/// This has the same two-byte shape as commitTransaction.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_abortTransaction(
			IntPtr tagHandler,
			byte samSlotNo,
			byte ucDataManipulationFlags);

		/// <summary>
		/// The SoftCrypto calls carry the application id and the key selection on the call itself,
		/// rather than relying on a separate selectApplication.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_authenticate(
			IntPtr tagHandler,
			uint applicationId,
			byte readerKeyIndex,
			byte desFireKeyNo);

		/// <summary>
		/// This takes the application id and the reader key index but no DESFire key number, unlike
		/// authenticate.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_changeKeySettings(
			IntPtr tagHandler,
			uint applicationId,
			byte readerKeyIndex,
			byte newKeySettings);

		/// <summary>
		/// This passes no application or key arguments at all, only the response handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getKeySettings(
			IntPtr tagHandler,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// This combines the application and key selection with the key to change, its new version,
		/// and the old and new key handles.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_changeKey(
			IntPtr tagHandler,
			uint applicationId,
			byte readerKeyIndex,
			byte desFireKeyNo,
			byte keyNoToBeChanged,
			byte aesNewKeyVersion,
			DataBufferSafeHandle oldKey,
			DataBufferSafeHandle newKey);

		/// <summary>
		/// This has the same shape as the FlexSoftCrypto getKeyVersion: a key number and a response
		/// handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getKeyVersion(
			IntPtr tagHandler,
			byte desFireKeyNo,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// SoftCrypto management calls add a responseData handle even where the FlexSoftCrypto
		/// equivalent has none. dfName is again a temporary LPStr copy.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_createApplication(
			IntPtr tagHandler,
			uint applicationId,
			byte keySetting1,
			byte keySetting2,
			ushort isoFileId,
			[MarshalAs(UnmanagedType.LPStr)] string dfName,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// The id goes in and reply bytes come back in the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_deleteApplication(
			IntPtr tagHandler,
			uint applicationId,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// This passes no flags byte, unlike the FlexSoftCrypto and SamCrypto variants.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getApplicationIds(
			IntPtr tagHandler,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// Only the handle and the response buffer are passed.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_freeMemory(
			IntPtr tagHandler,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// This has the same handle-only shape as freeMemory.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getDfNames(
			IntPtr tagHandler,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// The application id is passed together with a response handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_selectApplication(
			IntPtr tagHandler,
			uint applicationId,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// The format call still collects reply bytes through responseData.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_formatPicc(
			IntPtr tagHandler,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// The version bytes come back in the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getVersion(
			IntPtr tagHandler,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// The UID is returned in the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getCardUid(
			IntPtr tagHandler,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// Separate request and response handles keep the configuration input apart from any reply.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_setConfiguration(
			IntPtr tagHandler,
			DataBufferSafeHandle requestData,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// The full application and key selection comes before the file number and the five rights
		/// bytes.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_changeFileSettings(
			IntPtr tagHandler,
			uint applicationId,
			byte readerKeyIndex,
			byte desFireKeyNo,
			byte fileNo,
			byte newFileCommSettings,
			byte newFileReadWriteAccessRights,
			byte newFileChangeAccessRights,
			byte newFileReadAccessRights,
			byte newFileWriteAccessRights);

		/// <summary>
		/// This takes no application-level flags, only the response handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getFileIds(
			IntPtr tagHandler,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// A single file number picks the file, and the settings come back in the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getFileSettings(
			IntPtr tagHandler,
			byte fileNo,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// MarshalAs(UnmanagedType.Bool) states the default explicitly, so withIsoFileId still
		/// crosses as a 4-byte BOOL beside the separate isoFileId.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_createStdDataFile(
			IntPtr tagHandler,
			byte fileNo,
			[MarshalAs(UnmanagedType.Bool)] bool withIsoFileId,
			ushort isoFileId,
			byte fileCommSettings,
			byte fileReadWriteAccessRights,
			byte fileChangeAccessRights,
			byte fileReadAccessRights,
			byte fileWriteAccessRights,
			nuint fileSize,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// The parameter names differ in casing from their siblings. P/Invoke binds by position, so
		/// only the order and the types matter.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_createBackupDataFile(
			IntPtr tagHandler,
			byte fileNo,
			[MarshalAs(UnmanagedType.Bool)] bool withISOFileID,
			ushort isoFileID,
			byte fileCommSettings,
			byte fileReadWriteAccessRights,
			byte fileChangeAccessRights,
			byte fileReadAccessRights,
			byte fileWriteAccessRights,
			nuint fileSize,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// There is no withIsoFileId flag or isoFileId, and a response handle is added after
		/// limitedCreditEnabled.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_createValueFile(
			IntPtr tagHandler,
			byte fileNo,
			byte fileCommSettings,
			byte fileReadWriteAccessRights,
			byte fileChangeAccessRights,
			byte fileReadAccessRights,
			byte fileWriteAccessRights,
			int lowerLimit,
			int upperLimit,
			int value,
			byte limitedCreditEnabled,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// The record size and the maximum count are nuint, followed by the response handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_createLinearRecordFile(
			IntPtr tagHandler,
			byte fileNo,
			[MarshalAs(UnmanagedType.Bool)] bool withIsoFileId,
			ushort isoFileId,
			byte fileCommSettings,
			byte fileReadWriteAccessRights,
			byte fileChangeAccessRights,
			byte fileReadAccessRights,
			byte fileWriteAccessRights,
			nuint recordSize,
			nuint maxNoOfRecords,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// This has the same parameters as createLinearRecordFile.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_createCyclicRecordFile(
			IntPtr tagHandler,
			byte fileNo,
			[MarshalAs(UnmanagedType.Bool)] bool withIsoFileId,
			ushort isoFileId,
			byte fileCommSettings,
			byte fileReadWriteAccessRights,
			byte fileChangeAccessRights,
			byte fileReadAccessRights,
			byte fileWriteAccessRights,
			nuint recordSize,
			nuint maxNoOfRecords,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// A file number plus a response handle is all the call takes.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_deleteFile(
			IntPtr tagHandler,
			byte fileNo,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// The ISO file ids come back through the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getIsoFileIds(
			IntPtr tagHandler,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// The application, key and file selection all travel with the read; the data lands in
		/// fileData.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_readStandardData(
			IntPtr tagHandler,
			uint applicationId,
			byte readerKeyIndex,
			byte desFireKeyNo,
			byte fileNo,
			byte fileCommSettings,
			nuint fileOffset,
			nuint fileLen,
			DataBufferSafeHandle fileData);

		/// <summary>
		/// There is no length parameter, so the write size comes from fileData.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_writeStandardData(
			IntPtr tagHandler,
			uint applicationId,
			byte readerKeyIndex,
			byte desFireKeyNo,
			byte fileNo,
			byte fileCommSettings,
			nuint fileOffset,
			DataBufferSafeHandle fileData);

		/// <summary>
		/// The value returns as a 32-bit uint, after the full selection arguments.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getValue(
			IntPtr tagHandler,
			uint applicationId,
			byte readerKeyIndex,
			byte desFireKeyNo,
			byte fileNo,
			byte fileCommSettings,
			out uint value);

		/// <summary>
		/// The credit amount is a 32-bit uint.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_credit(
			IntPtr tagHandler,
			uint applicationId,
			byte readerKeyIndex,
			byte desFireKeyNo,
			byte fileNo,
			byte fileCommSettings,
			uint creditValue);

		/// <summary>
		/// This has the same shape as credit.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_debit(
			IntPtr tagHandler,
			uint applicationId,
			byte readerKeyIndex,
			byte desFireKeyNo,
			byte fileNo,
			byte fileCommSettings,
			uint debitValue);

		/// <summary>
		/// This has the same shape as credit, under the limitedCredit export.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_limitedCredit(
			IntPtr tagHandler,
			uint applicationId,
			byte readerKeyIndex,
			byte desFireKeyNo,
			byte fileNo,
			byte fileCommSettings,
			uint creditValue);

		/// <summary>
		/// The record bytes and their length come from recordData.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_writeRecord(
			IntPtr tagHandler,
			uint applicationId,
			byte readerKeyIndex,
			byte desFireKeyNo,
			byte fileNo,
			byte fileCommSettings,
			nuint fileOffset,
			DataBufferSafeHandle recordData);

		/// <summary>
		/// The offset, count and size are nuint; the records land in the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_readRecords(
			IntPtr tagHandler,
			uint applicationId,
			byte readerKeyIndex,
			byte desFireKeyNo,
			byte fileNo,
			byte fileCommSettings,
			nuint recordOffset,
			nuint noOfRecords,
			nuint recordSize,
			DataBufferSafeHandle recordData);

		/// <summary>
		/// The selection arguments are followed only by the file number and the communication
		/// settings.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_clearRecordFile(
			IntPtr tagHandler,
			uint applicationId,
			byte readerKeyIndex,
			byte desFireKeyNo,
			byte fileNo,
			byte fileCommSettings);

		/// <summary>
		/// Unlike the FlexSoftCrypto version, this takes no flags byte but returns reply bytes in
		/// the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_commitTransaction(
			IntPtr tagHandler,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// This has the same shape as commitTransaction.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_abortTransaction(
			IntPtr tagHandler,
			DataBufferSafeHandle responseData);

		// ========== ThIso14443_4_NXP_MifarePlus ==========

		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlus_lastErrorSource(IntPtr tagHandler);

		/// <summary>
		/// pcdCap2 is passed as a handle, together with a pointer-width AES key block number and a
		/// reader key index.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlus_firstAuthent(
			IntPtr tagHandler,
			nuint aesKeyBlockNumber,
			DataBufferSafeHandle pcdCap2,
			byte readerKeyIndex);

		/// <summary>
		/// This is firstAuthent without the pcdCap2 handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlus_followingAuthent(
			IntPtr tagHandler,
			nuint aesKeyBlockNumber,
			byte readerKeyIndex);

		/// <summary>
		/// Only the handle is passed, and the result is the int.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_resetAuthentication(IntPtr tagHandler);

		/// <summary>
		/// Eight SL3 read exports follow with this exact signature. Only the export name chooses
		/// the encrypted/plain and MACed/unMACed mode, so the compiler cannot catch a wrong pick.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_readEncrypted(
			IntPtr tagHandler,
			nuint firstBlock,
			nuint blockCount,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// This has the same first-block, count and response shape as readEncrypted.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_readEncryptedMaced(
			IntPtr tagHandler,
			nuint firstBlock,
			nuint blockCount,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// This shares the read signature; the export name selects plain mode.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_readPlain(
			IntPtr tagHandler,
			nuint firstBlock,
			nuint blockCount,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// This shares the read signature; the export name selects plain with MAC.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_readPlainMaced(
			IntPtr tagHandler,
			nuint firstBlock,
			nuint blockCount,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// This shares the read signature; the export name selects encrypted without MAC.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_readEncryptedUnmaced(
			IntPtr tagHandler,
			nuint firstBlock,
			nuint blockCount,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// This has the same read signature as readEncryptedUnmaced under its own export.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_readEncryptedUnmacedRespondMaced(
			IntPtr tagHandler,
			nuint firstBlock,
			nuint blockCount,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// This shares the read signature; the export name selects plain without MAC.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_readPlainUnmaced(
			IntPtr tagHandler,
			nuint firstBlock,
			nuint blockCount,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// This has the same read signature as readPlainUnmaced under its own export.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_readPlainUnmacedRespondMaced(
			IntPtr tagHandler,
			nuint firstBlock,
			nuint blockCount,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// Four SL3 write exports share this signature. The request bytes for the block range come
		/// from the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_writeEncrypted(
			IntPtr tagHandler,
			nuint firstBlock,
			nuint blockCount,
			DataBufferSafeHandle requestData);

		/// <summary>
		/// This has the same write signature; the export name selects encrypted with MAC.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_writeEncryptedMaced(
			IntPtr tagHandler,
			nuint firstBlock,
			nuint blockCount,
			DataBufferSafeHandle requestData);

		/// <summary>
		/// This shares the write signature; the export name selects plain mode.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_writePlain(
			IntPtr tagHandler,
			nuint firstBlock,
			nuint blockCount,
			DataBufferSafeHandle requestData);

		/// <summary>
		/// This shares the write signature; the export name selects plain with MAC.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_writePlainMaced(
			IntPtr tagHandler,
			nuint firstBlock,
			nuint blockCount,
			DataBufferSafeHandle requestData);

		/// <summary>
		/// The operand is a fixed 32-bit uint while the block number is pointer-width.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_incrementEncrypted(
			IntPtr tagHandler,
			nuint sourceBlock,
			uint data);

		/// <summary>
		/// This has the same shape as incrementEncrypted.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_incrementEncryptedMaced(
			IntPtr tagHandler,
			nuint sourceBlock,
			uint data);

		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_decrementEncrypted(
			IntPtr tagHandler,
			nuint sourceBlock,
			uint data);

		/// <summary>
		/// This has the same shape as decrementEncrypted.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_decrementEncryptedMaced(
			IntPtr tagHandler,
			nuint sourceBlock,
			uint data);

		/// <summary>
		/// Only a destination block is passed, as a single nuint.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_transfer(IntPtr tagHandler, nuint destinationBlock);

		/// <summary>
		/// This has the same shape as transfer.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_transferMaced(IntPtr tagHandler, nuint destinationBlock);

		/// <summary>
		/// Source and destination blocks are both given, along with the 32-bit operand, in one
		/// call.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_incrementTransferEncrypted(
			IntPtr tagHandler,
			nuint sourceBlock,
			nuint destinationBlock,
			uint data);

		/// <summary>
		/// This has the same shape as incrementTransferEncrypted.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_incrementTransferEncryptedMaced(
			IntPtr tagHandler,
			nuint sourceBlock,
			nuint destinationBlock,
			uint data);

		/// <summary>
		/// This mirrors the increment-transfer signature.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_decrementTransferEncrypted(
			IntPtr tagHandler,
			nuint sourceBlock,
			nuint destinationBlock,
			uint data);

		/// <summary>
		/// This has the same shape as decrementTransferEncrypted.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_decrementTransferEncryptedMaced(
			IntPtr tagHandler,
			nuint sourceBlock,
			nuint destinationBlock,
			uint data);

		/// <summary>
		/// Only a source block is passed.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_restore(IntPtr tagHandler, nuint sourceBlock);

		/// <summary>
		/// This has the same shape as restore.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_restoreMaced(IntPtr tagHandler, nuint sourceBlock);

		// ========== ThIso14443_Innovatron ==========

		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_Innovatron_getCardInfo(IntPtr tagHandler);

		/// <summary>
		/// Only the handle is passed, with the int result as the whole output.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_Innovatron_getVerlog(IntPtr tagHandler);

		/// <summary>
		/// This has the same handle-only shape as getVerlog.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_Innovatron_getConfig(IntPtr tagHandler);

		/// <summary>
		/// The ATR bytes are returned through the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_Innovatron_getAtr(
			IntPtr tagHandler,
			DataBufferSafeHandle atr);

		/// <summary>
		/// Request and response are separate handles, like the ISO 14443-4 apdu.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_Innovatron_apdu(
			IntPtr tagHandler,
			DataBufferSafeHandle requestData,
			DataBufferSafeHandle responseData);

		/// <summary>
		/// Only the handle is passed.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso14443_Innovatron_discard(IntPtr tagHandler);

		// ========== ThIso15693 ==========

		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_manufacturerName(
			IntPtr tagHandler,
			StringBuilder output,
			nuint manufacturerNameLength);

		/// <summary>
		/// This returns void, so it cannot report failure. The timeout is a pointer-width count of
		/// microseconds.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern void nortavio_TagHandler_ThIso15693_setTransparentResponseTimeout(IntPtr tagHandler, nuint usec);

		/// <summary>
		/// This has the handle-only shape, and the outcome is the int.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_stayQuiet(IntPtr tagHandler);

		/// <summary>
		/// The first block and the count are both nuint; no buffer is involved.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_lockMultipleBlocks(
			IntPtr tagHandler,
			nuint firstDataBlock,
			nuint noOfDataBlocks);

		/// <summary>
		/// Two output handles keep the security status apart from the data, and blockSize is
		/// written back by the native side.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_readMultipleBlocksWithSecurityStatus(
			IntPtr tagHandler,
			nuint firstDataBlock,
			nuint noOfDataBlocks,
			out nuint blockSize,
			DataBufferSafeHandle securityStatus,
			DataBufferSafeHandle data);

		/// <summary>
		/// Only the handle is passed.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_resetToReady(IntPtr tagHandler);

		/// <summary>
		/// The AFI goes as a single byte.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_writeAFI(IntPtr tagHandler, byte afi);

		/// <summary>
		/// This takes no arguments beyond the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_lockAFI(IntPtr tagHandler);

		/// <summary>
		/// The DSFID goes as one byte.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_writeDsfId(IntPtr tagHandler, byte dsfId);

		/// <summary>
		/// This has the same handle-only shape as lockAFI.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_lockDsfId(IntPtr tagHandler);

		/// <summary>
		/// The struct is passed by reference and filled by native code, and its layout must match
		/// the native one. isExtended crosses as a 4-byte BOOL.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_getSystemInformation(
			IntPtr tagHandler,
			ref Native_NORTAVIO_TagHandler_ThIso15693_SystemInfo systemInfo,
			[MarshalAs(UnmanagedType.Bool)] bool isExtended);

		/// <summary>
		/// The status bytes for the block range come back in the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_getMultipleBlockSecurityStatus(
			IntPtr tagHandler,
			nuint firstDataBlock,
			nuint noOfDataBlocks,
			DataBufferSafeHandle securityStatus);

		/// <summary>
		/// rspLen is passed in as nuint next to separate message and response handles.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_authenticate(
			IntPtr tagHandler,
			byte authMode,
			byte csi,
			byte cryptoTime,
			nuint rspLen,
			DataBufferSafeHandle msg,
			DataBufferSafeHandle rsp);

		/// <summary>
		/// This takes rspLen but has no response handle, so only the message handle and the int
		/// return are available to the caller.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_challenge(
			IntPtr tagHandler,
			byte authMode,
			byte csi,
			byte cryptoTime,
			nuint rspLen,
			DataBufferSafeHandle msg);

		/// <summary>
		/// The buffer contents are returned through the single handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_readBuffer(IntPtr tagHandler, DataBufferSafeHandle data);

		/// <summary>
		/// Three timing values and the rspBitLen count are pointer-width. mode is a raw byte, and
		/// request and response are separate handles.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_transparentCommand(
			IntPtr tagHandler,
			byte mode,
			nuint rspBitLen,
			nuint cmdRspDelay,
			nuint eofPulseDelay,
			nuint multiGrids,
			DataBufferSafeHandle reqData,
			DataBufferSafeHandle rspData);

		// ========== ThIso15693_EM_EM4034 ==========

		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_EM_EM4034_toggleEas(IntPtr tagHandler, DataBufferSafeHandle password);

		/// <summary>
		/// This has the same signature as toggleEas, so only the export distinguishes the two.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_EM_EM4034_login(IntPtr tagHandler, DataBufferSafeHandle password);

		// ========== ThIso15693_Fujitsu_MB89R1xx ==========

		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_Fujitsu_MB89R1xx_eas(IntPtr tagHandler);

		/// <summary>
		/// setEasBit crosses as a 4-byte BOOL.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_Fujitsu_MB89R1xx_writeEas(
			IntPtr tagHandler,
			[MarshalAs(UnmanagedType.Bool)] bool setEasBit);

		/// <summary>
		/// Only the handle is passed.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_Fujitsu_MB89R1xx_refresh(IntPtr tagHandler);

		/// <summary>
		/// Unlike several other kill calls, this takes no password or kill code.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_Fujitsu_MB89R1xx_kill(IntPtr tagHandler);

		// ========== ThIso15693_Infineon ==========

		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_Infineon_read(
			IntPtr tagHandler,
			nuint firstDataBlock,
			nuint noOfDataBlocks,
			out nuint blockSize,
			DataBufferSafeHandle securityStatus,
			DataBufferSafeHandle data);

		/// <summary>
		/// Here blockSize is an input, unlike the out value in Infineon_read.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_Infineon_write(
			IntPtr tagHandler,
			nuint firstDataBlock,
			nuint noOfDataBlocks,
			nuint blockSize,
			DataBufferSafeHandle data);

		/// <summary>
		/// There is no data handle; only the block range is given.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_Infineon_writeByte(
			IntPtr tagHandler,
			nuint firstDataBlock,
			nuint noOfDataBlocks);

		/// <summary>
		/// enabled crosses as a 4-byte BOOL.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_Infineon_Myd_setAdvancedQuietBit(
			IntPtr tagHandler,
			[MarshalAs(UnmanagedType.Bool)] bool enabled);

		// ========== ThIso15693_NXP_IcodeDNA ==========

		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_passwordProtectEas(IntPtr tagHandler);

		/// <summary>
		/// This has the same handle-only shape as passwordProtectEas.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_passwordProtectAfi(IntPtr tagHandler);

		/// <summary>
		/// The EAS id travels as a handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_writeEasId(IntPtr tagHandler, DataBufferSafeHandle easId);

		/// <summary>
		/// The random number returns pointer-width through out.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_getRandomNumber(IntPtr tagHandler, out nuint randomNo);

		/// <summary>
		/// This uses the NXP SystemInfo struct by reference, the same struct type used by the SLIX2
		/// variant.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_getSystemInformation(
			IntPtr tagHandler,
			ref Native_NORTAVIO_TagHandler_ThIso15693_NXP_SystemInfo systemInfo);

		/// <summary>
		/// The page and the extended protection status go as raw bytes.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_protectPage(
			IntPtr tagHandler,
			byte ppa,
			byte extProtectionStatus);

		/// <summary>
		/// The page is named by a pointer-width number.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_lockPageProtectionCondition(
			IntPtr tagHandler,
			nuint pageNumber);

		/// <summary>
		/// The signature bytes come back in the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_readSignature(IntPtr tagHandler, DataBufferSafeHandle signature);

		/// <summary>
		/// The block address and the block count are nuint; the data lands in the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_readConfig(
			IntPtr tagHandler,
			nuint blockAddr,
			nuint numOfBlocks,
			DataBufferSafeHandle data);

		/// <summary>
		/// This takes no count, so the amount written comes from the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_writeConfig(
			IntPtr tagHandler,
			nuint blockAddr,
			DataBufferSafeHandle data);

		/// <summary>
		/// Only the handle is passed.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_pickRandomId(IntPtr tagHandler);

		// ========== ThIso15693_NXP_IcodeSLI ==========

		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_setEas(IntPtr tagHandler);

		/// <summary>
		/// This has the same handle-only shape as setEas.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_resetEas(IntPtr tagHandler);

		/// <summary>
		/// Only the handle is passed.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_lockEas(IntPtr tagHandler);

		/// <summary>
		/// The alarm result is only the int return, since there is no out parameter.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_easAlarm(IntPtr tagHandler);

		// ========== ThIso15693_NXP_IcodeSLIX ==========

		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX_passwordProtectEas(IntPtr tagHandler);

		/// <summary>
		/// This has the same handle-only shape as passwordProtectEas.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX_passwordProtectAfi(IntPtr tagHandler);

		/// <summary>
		/// The random number comes back pointer-width through out.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX_getRandomNumber(IntPtr tagHandler, out nuint randomNo);

		/// <summary>
		/// PasswordIdentifier crosses as its underlying integer type, and the password goes as a
		/// handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX_setPassword(
			IntPtr tagHandler,
			ThIso15693_NXP.PasswordIdentifier passwordIdentifier,
			DataBufferSafeHandle password);

		/// <summary>
		/// This has the same signature as setPassword, so only the export name differs.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX_writePassword(
			IntPtr tagHandler,
			ThIso15693_NXP.PasswordIdentifier passwordIdentifier,
			DataBufferSafeHandle password);

		/// <summary>
		/// This takes the identifier but no password handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX_lockPassword(
			IntPtr tagHandler,
			ThIso15693_NXP.PasswordIdentifier passwordIdentifier);

		/// <summary>
		/// The EPC bytes are returned through the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX2_readEpc(IntPtr tagHandler, DataBufferSafeHandle epc);

		/// <summary>
		/// This has the same struct-by-reference contract as the IcodeDNA variant.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX2_getSystemInformation(
			IntPtr tagHandler,
			ref Native_NORTAVIO_TagHandler_ThIso15693_NXP_SystemInfo systemInfo);

		/// <summary>
		/// The same raw-byte page arguments are used as in IcodeDNA protectPage.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX2_protectPage(
			IntPtr tagHandler,
			byte ppa,
			byte extProtectionStatus);

		/// <summary>
		/// The page number is pointer-width.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX2_lockPageProtectionCondition(
			IntPtr tagHandler,
			nuint pageNumber);

		/// <summary>
		/// enable crosses as a 4-byte BOOL.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX2_passwordProtection(
			IntPtr tagHandler,
			[MarshalAs(UnmanagedType.Bool)] bool enable);

		/// <summary>
		/// The signature bytes come back through the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX2_readSignature(IntPtr tagHandler, DataBufferSafeHandle signature);

		// ========== ThIso15693_NXP_IcodeSLIX_L ==========

		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX_L_passwordProtectAfi(IntPtr tagHandler);

		// ========== ThIso15693_NXP_IcodeSLIX_S ==========

		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX_S_passwordProtectAfi(IntPtr tagHandler);

		// ========== ThIso15693_NXP_IcodeSLI_L ==========

		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_L_passwordProtectEas(IntPtr tagHandler);

		/// <summary>
		/// The EAS id travels as a handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_L_writeEasId(IntPtr tagHandler, DataBufferSafeHandle easId);

		/// <summary>
		/// The random number returns pointer-width through out.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_L_getRandomNumber(IntPtr tagHandler, out nuint randomNo);

		/// <summary>
		/// The identifier crosses at the enum's underlying width, and the password goes as a
		/// handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_L_setPassword(
			IntPtr tagHandler,
			ThIso15693_NXP.PasswordIdentifier passwordIdentifier,
			DataBufferSafeHandle password);

		/// <summary>
		/// This has the same signature as setPassword.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_L_writePassword(
			IntPtr tagHandler,
			ThIso15693_NXP.PasswordIdentifier passwordIdentifier,
			DataBufferSafeHandle password);

		/// <summary>
		/// Only the identifier is passed, with no password handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_L_lockPassword(
			IntPtr tagHandler,
			ThIso15693_NXP.PasswordIdentifier passwordIdentifier);

		/// <summary>
		/// Only the handle is passed.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_L_destroy(IntPtr tagHandler);

		/// <summary>
		/// This has the handle-only shape as well.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_L_enablePrivacy(IntPtr tagHandler);

		// ========== ThIso15693_NXP_IcodeSLI_S ==========

		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_S_readEpc(IntPtr tagHandler, DataBufferSafeHandle epc);

		/// <summary>
		/// Unlike the DNA and SLIX2 protectPage, this takes a pointer-width page number and a
		/// ProtectionStatus enum instead of two bytes.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_S_protectPage(
			IntPtr tagHandler,
			nuint pageNumber,
			ThIso15693_NXP.ProtectionStatus protectionStatus);

		/// <summary>
		/// The page is named by nuint.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_S_lockPageProtectionCondition(
			IntPtr tagHandler,
			nuint pageNumber);

		/// <summary>
		/// The status bytes for the range come back in the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_S_getMultipleBlockProtectionStatus(
			IntPtr tagHandler,
			nuint firstDataBlock,
			nuint noOfDataBlocks,
			DataBufferSafeHandle securityStatus);

		/// <summary>
		/// Only the handle is passed.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_S_destroySLI_S(IntPtr tagHandler);

		/// <summary>
		/// enable crosses as a 4-byte BOOL.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_S_passwordProtection(
			IntPtr tagHandler,
			[MarshalAs(UnmanagedType.Bool)] bool enable);

		// ========== ThIso15693_STM ==========

		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_LRI2K_kill(IntPtr tagHandler, DataBufferSafeHandle killCode);

		/// <summary>
		/// This has the same signature as LRI2K_kill, so only the export picks the kill-code write.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_LRI2K_writeKill(IntPtr tagHandler, DataBufferSafeHandle killCode);

		/// <summary>
		/// Only the handle is passed, unlike the LRIS2K lockKill, which also takes a protectStatus
		/// byte.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_LRI2K_lockKill(IntPtr tagHandler);

		/// <summary>
		/// The kill code travels as a handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_LRIS2K_kill(IntPtr tagHandler, DataBufferSafeHandle killCode);

		/// <summary>
		/// This has the same signature as LRIS2K_kill.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_LRIS2K_writeKill(IntPtr tagHandler, DataBufferSafeHandle killCode);

		/// <summary>
		/// PasswordNumber crosses as its enum's underlying integer type.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_LRIS2K_writePassword(
			IntPtr tagHandler,
			ThIso15693_STM.PasswordNumber passwordNumber,
			DataBufferSafeHandle password);

		/// <summary>
		/// protectStatus is a raw byte, so this layer does not restrict its value.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_LRIS2K_lockKill(IntPtr tagHandler, byte protectStatus);

		/// <summary>
		/// The password number and a raw protectStatus byte are passed.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_LRIS2K_lockPassword(
			IntPtr tagHandler,
			ThIso15693_STM.PasswordNumber passwordNumber,
			byte protectStatus);

		/// <summary>
		/// The block number is pointer-width and the protect status is a byte.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_LRIS2K_lockMemoryArea(
			IntPtr tagHandler,
			nuint blockNumber,
			byte protectStatus);

		/// <summary>
		/// This has the same signature as writePassword, so only the export distinguishes
		/// presenting from writing.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_LRIS2K_presentPassword(
			IntPtr tagHandler,
			ThIso15693_STM.PasswordNumber passwordNumber,
			DataBufferSafeHandle password);

		/// <summary>
		/// The password number and the password handle are passed.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_M24LR64R_writeSectorPassword(
			IntPtr tagHandler,
			ThIso15693_STM.PasswordNumber passwordNumber,
			DataBufferSafeHandle password);

		/// <summary>
		/// The sector number is nuint and the security status is a raw byte.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_M24LR64R_lockSectorPassword(
			IntPtr tagHandler,
			nuint sectorNumber,
			byte sectorSecurityStatus);

		/// <summary>
		/// This has the same signature as writeSectorPassword.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_M24LR64R_presentSectorPassword(
			IntPtr tagHandler,
			ThIso15693_STM.PasswordNumber passwordNumber,
			DataBufferSafeHandle password);

		/// <summary>
		/// The configuration byte comes back through out.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_M24LRxxER_readCfg(IntPtr tagHandler, out byte data);

		/// <summary>
		/// A single configuration byte goes in.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_M24LRxxER_writeEHCfg(IntPtr tagHandler, byte data);

		/// <summary>
		/// enabled crosses as a 4-byte BOOL.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_M24LRxxER_setRstEHEn(
			IntPtr tagHandler,
			[MarshalAs(UnmanagedType.Bool)] bool enabled);

		/// <summary>
		/// The status comes back as one out byte.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_M24LRxxER_checkEHEn(IntPtr tagHandler, out byte data);

		/// <summary>
		/// enableRfWipMode crosses as a 4-byte BOOL.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_M24LRxxER_writeDOCfg(
			IntPtr tagHandler,
			[MarshalAs(UnmanagedType.Bool)] bool enableRfWipMode);

		/// <summary>
		/// This returns void, so nothing about the delay setting is reported back; the delay is
		/// pointer-width.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern void nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_setCommandResponseDelay(
			IntPtr tagHandler,
			nuint cmdRspDelay);

		/// <summary>
		/// The register is chosen by a byte pointer, and its value returns through out.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_readCfg(
			IntPtr tagHandler,
			byte pointer,
			out byte data);

		/// <summary>
		/// The byte pointer and the register value are both single bytes.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_writeCfg(
			IntPtr tagHandler,
			byte pointer,
			byte regVal);

		/// <summary>
		/// gpoVal goes as one raw byte.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_manageGpo(IntPtr tagHandler, byte gpoVal);

		/// <summary>
		/// This takes no length argument, so the message size comes from the handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_writeMBMsg(IntPtr tagHandler, DataBufferSafeHandle msg);

		/// <summary>
		/// The length returns pointer-width through out.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_readMBMsgLength(IntPtr tagHandler, out nuint msgLen);

		/// <summary>
		/// The mailbox address is a byte and the byte count is nuint; the message lands in the
		/// handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_readMBMsg(
			IntPtr tagHandler,
			byte mailBoxAddress,
			nuint numberOfBytes,
			DataBufferSafeHandle msg);

		/// <summary>
		/// PointerAddress is an enum, so it crosses at its underlying width, and the register value
		/// comes back through out.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_readDynCfg(
			IntPtr tagHandler,
			ThIso15693_STM_ST25DVxxK.PointerAddress ptrAddr,
			out byte regVal);

		/// <summary>
		/// This is the write mirror of readDynCfg, with the value passed in.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_writeDynCfg(
			IntPtr tagHandler,
			ThIso15693_STM_ST25DVxxK.PointerAddress ptrAddr,
			byte regVal);

		/// <summary>
		/// The password number and the password handle are passed.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_writePassword(
			IntPtr tagHandler,
			ThIso15693_STM.PasswordNumber passwordNumber,
			DataBufferSafeHandle password);

		/// <summary>
		/// This has the same signature as writePassword.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_presentPassword(
			IntPtr tagHandler,
			ThIso15693_STM.PasswordNumber passwordNumber,
			DataBufferSafeHandle password);

		// ========== ThIso15693_TI ==========

		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_TI_TagItHfiPlus_write2Blocks(
			IntPtr tagHandler,
			nuint dbAddr,
			nuint dbSize,
			DataBufferSafeHandle evenDb,
			DataBufferSafeHandle oddDb);

		/// <summary>
		/// Only the pointer-width block address is passed.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_TI_TagItHfiPlus_lock2Blocks(IntPtr tagHandler, nuint dbAddr);

		/// <summary>
		/// The password travels as a handle.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_TI_TagItHfiPro_kill(IntPtr tagHandler, DataBufferSafeHandle password);

		/// <summary>
		/// The password handle comes first, then the block address, then the block data handle, so
		/// the two handles sit on either side of dbAddr.
		/// </summary>
		[DllImport("nortavio-c-api")]
		internal static extern int nortavio_TagHandler_ThIso15693_TI_TagItHfiPro_writeSingleBlockPwd(
			IntPtr tagHandler,
			DataBufferSafeHandle password,
			nuint dbAddr,
			DataBufferSafeHandle db);
	}
}
