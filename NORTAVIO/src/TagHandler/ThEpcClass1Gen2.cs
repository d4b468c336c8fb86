using System;
using System.Security;
using System.Text;

namespace NORTAVIO.TagHandler {
/// <summary>
/// EPC_HF & EPC_UHF related transponder commands,
/// corresponding ECP class 1 generation 2 transponders.
/// </summary>
public class ThEpcClass1Gen2: ThBase {
  /// <summary>
  /// Memory bank specifier used by some methods.
  /// </summary>
  public enum Bank {
    Reserved = 0,  ///< Reserved memory area
    Epc = 1,       ///< Electronic product code memory area
    Tid = 2,       ///< Tag ID memory area
    User = 3       ///< User memory area
  }


  /// <summary>
  /// The 8 protection bits as used by lock method.
  /// Except of the Unchaged settings, the values are the same
  /// as defined in the specification of the Gen 2 protocol.
  /// </summary>
  public enum LockParam {
    Unchanged = 0,         ///< Unchanged
    Unlock = 32,           ///< Unlock value as defined by the specification
    UnlockPermanently = 49,///< UnlockPermanently value as defined by the specification
    Lock = 32+2,           ///< Lock value as defined by the specification
    LockPermanently = 49+2 ///< Lock value as defined by the specification
  }


  /// <summary>
  /// This command fetches the protocol control word of a EPC Class1 Gen2 transponder.
  /// </summary>
  public ushort protocolControl() {
    ushort pc = 0;
    int retVal = NativeMethods.nortavio_TagHandler_ThEpcClass1Gen2_protocolControl(internalTagHandlerSafeHandle.Ptr, out pc);
    if (retVal != 0)
      throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_TagHandler_ThEpcClass1Gen2_protocolControl");
    return pc;
  }


  /// <summary>
  /// Reports if transponder uses extended protocol control word.
  /// Only known after successful TID bank read
  /// with NortavioIscReaderModuleEPC_1_19::readCompleteBank(3, NortavioBankBufferList &) or
  /// NortavioIscReaderModuleEPC_1_19::readStandardTid() command.
  /// </summary>
  public bool isExtendedProtocolControlW1() {
    bool result = false;
    int errorCode = NativeMethods.nortavio_TagHandler_ThEpcClass1Gen2_isExtendedProtocolControlW1(
      internalTagHandlerSafeHandle.Ptr, out result);
    if (errorCode != 0) {
      throw new UnexpectedReturnValueFromNativeMethodException(errorCode,
        "nortavio_TagHandler_ThEpcClass1Gen2_isExtendedProtocolControlW1");
    }
    return result;
  }


  /// <summary>
  /// This command fetches the extended protocol control word of a EPC Class1 Gen2 transponder.
  /// Only known after successful TID bank read
  /// with NortavioIscReaderModuleEPC_1_19::readCompleteBank(3, NortavioBankBufferList &) or
  /// NortavioIscReaderModuleEPC_1_19::readStandardTid() command.
  /// </summary>
  public ushort extendedProtocolControlW1() {
    ushort pc = 0;
    int retVal = NativeMethods.nortavio_TagHandler_ThEpcClass1Gen2_extendedProtocolControlW1(internalTagHandlerSafeHandle.Ptr, out pc);
    if (retVal != 0)
      throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_TagHandler_ThEpcClass1Gen2_extendedProtocolControlW1");
    return pc;
  }


  /// <summary>
  /// Reports if the electronic product code (EPC) transponder supports
  /// the memory ID bank (TID).
  /// </summary>
  public bool isEpcAndTid() {
    bool result = false;
    int errorCode = NativeMethods.nortavio_TagHandler_ThEpcClass1Gen2_isEpcAndTid(internalTagHandlerSafeHandle.Ptr, out result);
    if (errorCode != 0) {
      throw new UnexpectedReturnValueFromNativeMethodException(errorCode,
        "nortavio_TagHandler_ThEpcClass1Gen2_isEpcAndTid");
    }
    return result;
  }


  /// <summary>
  /// This command returns the electronic product code (EPC) as a string of hex characters.
  /// </summary>
  public string epcToHexString() {
    StringBuilder s = new StringBuilder(1024);
    int retVal = NativeMethods.nortavio_TagHandler_ThEpcClass1Gen2_epcToHexString(internalTagHandlerSafeHandle.Ptr, s, new UIntPtr((uint)s.Capacity));
    if (retVal != 0)
      throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_TagHandler_ThEpcClass1Gen2_epcToHexString");
    return s.ToString();
  }


  /// <summary>
  /// Fetches the tag ID code of the EPC transponder as a string of hex characters.
  /// </summary>
  public string tidToHexString() {
    StringBuilder s = new StringBuilder(1024);
    int retVal = NativeMethods.nortavio_TagHandler_ThEpcClass1Gen2_tidToHexString(internalTagHandlerSafeHandle.Ptr, s, new UIntPtr((uint)s.Capacity));
    if (retVal != 0)
      throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_TagHandler_ThEpcClass1Gen2_tidToHexString");
    return s.ToString();
  }


  /// <summary>
  /// This command fetches tag model number of the transponder device.
  /// Tag model number is part of the MDID memory bank.
  /// This value is only known after a successful TID bank read
  /// with NortavioIscReaderModuleEPC_1_19::readCompleteBank(3, NortavioBankBufferList &) or
  /// NortavioIscReaderModuleEPC_1_19::readStandardTid() method.
  /// </summary>
  public int tagModelNumber() {
    return NativeMethods.nortavio_TagHandler_ThEpcClass1Gen2_tagModelNumber(internalTagHandlerSafeHandle.Ptr);
  }


  /// <summary>
  /// This command fetches the tag mask designer identity of all tag models
  /// produced by the same mask designer.
  /// Mask designer identity is part of the MDID memory bank.
  /// This value is only known after a successful TID bank read
  /// with NortavioIscReaderModuleEPC_1_19::readCompleteBank(3, NortavioBankBufferList &) or
  /// NortavioIscReaderModuleEPC_1_19::readStandardTid() method.
  /// </summary>
  public int maskDesignerID() {
    return NativeMethods.nortavio_TagHandler_ThEpcClass1Gen2_maskDesignerID(internalTagHandlerSafeHandle.Ptr);
  }


  /// <summary>
  /// This command fetches the tag mask designer name of all tag models
  /// produced by the same mask designer.
  /// Mask designer identity is part of the MDID memory bank.
  /// This value is only known after a successful TID bank read
  /// with NortavioIscReaderModuleEPC_1_19::readCompleteBank(3, NortavioBankBufferList &) or
  /// NortavioIscReaderModuleEPC_1_19::readStandardTid() method.
  /// </summary>
  public string maskDesignerName() {
    StringBuilder s = new StringBuilder(1024);
    int retVal = NativeMethods.nortavio_TagHandler_ThEpcClass1Gen2_maskDesignerName(internalTagHandlerSafeHandle.Ptr, s, new UIntPtr((uint)s.Capacity));
    if (retVal != 0)
      throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_TagHandler_ThEpcClass1Gen2_maskDesignerName");
    return s.ToString();
  }


  /// <summary>
  /// Reads a complete memory bank.<br/>
  /// Some memory banks will be truncated for transponders that support a smaller
  /// memory address space.<br/>
  /// This is the preferable method to read an complete bank, since many NORTAVIO
  /// instances want to know the complete bank due to protocol control word query.
  /// </summary>
  public int readCompleteBank(Bank bank, DataBuffer data, DataBuffer password) {
    return NativeMethods.nortavio_TagHandler_ThEpcClass1Gen2_readCompleteBank(internalTagHandlerSafeHandle.Ptr, bank, data.handle, password.handle);
  }


  /// <summary>
  /// Reads a complete memory bank.<br/>
  /// Some memory banks will be truncated for transponders that support a smaller
  /// memory address space.<br/>
  /// This is the preferable method to read an complete bank, since many NORTAVIO
  /// instances want to know the complete bank due to protocol control word query.
  /// </summary>
  public int readCompleteBank(Bank bank, DataBuffer data) {
    return readCompleteBank(bank, data, DataBuffer.emptyDataBufferForOptionalParameter());
  }


  /// <summary>
  /// Read one or multiple data blocks starting from firstDataBlock.<br/>
  /// Use the kill and accesspassword to read reserved memory.
  /// </summary>
  /// <param name="bank">Bank to be accessed</param>
  /// <param name="firstDataBlock">First block to be accessed</param>
  /// <param name="noOfDataBlocks">Number of blocks to read</param>
  /// <param name="data">Receives the data bytes within the ascending order of specified data blocks</param>
  /// <param name="password">Contains two parts, the kill password and the access password respectively</param>
  public int readMultipleBlocks(Bank bank, UInt64 firstDataBlock, UInt64 noOfDataBlocks, DataBuffer data,
    DataBuffer password) {
    return NativeMethods.nortavio_TagHandler_ThEpcClass1Gen2_readMultipleBlocks(internalTagHandlerSafeHandle.Ptr, bank, (UIntPtr)firstDataBlock,
      (UIntPtr)noOfDataBlocks, data.handle, password.handle);
  }


  /// <summary>
  /// Read one or multiple data blocks starting from firstDataBlock.
  /// </summary>
  /// <param name="bank">Bank to be accessed</param>
  /// <param name="firstDataBlock">First block to be accessed</param>
  /// <param name="noOfDataBlocks">Number of blocks to read</param>
  /// <param name="data">Receives the data bytes within the ascending order of specified data blocks</param>
  public int readMultipleBlocks(Bank bank, UInt64 firstDataBlock, UInt64 noOfDataBlocks, DataBuffer data) {
    return readMultipleBlocks(bank, firstDataBlock, noOfDataBlocks, data, DataBuffer.emptyDataBufferForOptionalParameter());
  }


  /// <summary>
  /// Writes one or multiple data blocks starting from firstDataBlock.<br/>
  /// Unlike the block based writes, this method allows to write unaligned memory parts, i.e. byte oriented write.<br/>
  /// KillCode and access password may be required.
  /// </summary>
  /// <param name="bank">Bank to be accessed</param>
  /// <param name="firstDataBlock">First block to be accessed</param>
  /// <param name="noOfDataBlocks">Number of blocks to write</param>
  /// <param name="data">Contains the data bytes in the order of ascending memory block addresses</param>
  /// <param name="password">Contains two parts, the kill password and the access password respectively</param>
  public int writeMultipleBlocks(Bank bank, UInt64 firstDataBlock, UInt64 noOfDataBlocks, DataBuffer data,
    DataBuffer password) {
    return NativeMethods.nortavio_TagHandler_ThEpcClass1Gen2_writeMultipleBlocks(internalTagHandlerSafeHandle.Ptr, bank, (UIntPtr)firstDataBlock,
      (UIntPtr)noOfDataBlocks, data.handle, password.handle);
  }


  /// <summary>
  /// Writes one or multiple data blocks starting from firstDataBlock.<br/>
  /// Unlike the block based writes, this method allows to write unaligned memory parts, i.e. byte oriented write.
  /// </summary>
  /// <param name="bank">Bank to be accessed</param>
  /// <param name="firstDataBlock">First block to be accessed</param>
  /// <param name="noOfDataBlocks">Number of blocks to write</param>
  /// <param name="data">Contains the data bytes in the order of ascending memory block addresses</param>
  public int writeMultipleBlocks(Bank bank, UInt64 firstDataBlock, UInt64 noOfDataBlocks, DataBuffer data) {
    return writeMultipleBlocks(bank, firstDataBlock, noOfDataBlocks, data, DataBuffer.emptyDataBufferForOptionalParameter());
  }


  /// <summary>
  /// Writes new EPC to tag.<br/>
  /// If new EPC length is not in ascending order, then EPC_LENGTH control bits in
  /// PC word will be adjusted within the next inventory result of the transponder.<br/>
  /// The new EPC is still be written to EPC bank and allowed to be read,
  /// but kept in ascending length order.<br/>
  /// Offset within EPC bank, where EPC (W1->up) begins is always at 0x0024.
  /// </summary>
  /// <param name="newEpc">New EPC</param>
  /// <param name="password">Contains two parts, the kill password and the access password respectively</param>
  public int writeEPC(DataBuffer newEpc, DataBuffer password) {
    return NativeMethods.nortavio_TagHandler_ThEpcClass1Gen2_writeEPC(internalTagHandlerSafeHandle.Ptr, newEpc.handle, password.handle);
  }


  /// <summary>
  /// Writes new EPC to tag.
  /// </summary>
  /// <param name="newEpc">New EPC</param>
  public int writeEPC(DataBuffer newEpc) {
    return writeEPC(newEpc, DataBuffer.emptyDataBufferForOptionalParameter());
  }


  /// <summary>
  /// Chooses an inventoried transponder based device side filtering function.
  /// </summary>
  /// <param name="target">Target specification: 0..S0, 1..S1, 2..S2, 3..S3, 4..SL</param>
  /// <param name="action">Action specification (logical value vs tag EPC state): see specification</param>
  /// <param name="bank">Bank to be matched</param>
  /// <param name="maskBitPointer">Logical bit offset within bank where matching should start</param>
  /// <param name="maskBitLen">Number of bits to be matched</param>
  /// <param name="mask">Mask bytes to be matched</param>
  public int select(byte target, byte action, Bank bank, UInt64 maskBitPointer, UInt64 maskBitLen,
    DataBuffer mask) {
    return NativeMethods.nortavio_TagHandler_ThEpcClass1Gen2_select(internalTagHandlerSafeHandle.Ptr, target, action, bank,
      (UIntPtr)maskBitPointer, (UIntPtr)maskBitLen, mask.handle);
  }


  /// <summary>
  /// Destroys a transponder.
  /// </summary>
  /// <param name="recomAssertedLsb">Enables recom-bit the first state bit 1 (LSB) of the recommissioning bit field (3 bits)</param>
  /// <param name="recomAsserted2sb">Enables recom-bit the second state bit 1 (2SB) of the recommissioning bit field (3 bits)</param>
  /// <param name="recomAsserted3sb">Enables recom-bit the second state bit 1 (3SB) of the recommissioning bit field (3 bits)</param>
  /// <param name="password">Contains two parts, the kill password and the access password respectively</param>
  public int kill(bool recomAssertedLsb, bool recomAsserted2sb, bool recomAsserted3sb, DataBuffer password) {
    return NativeMethods.nortavio_TagHandler_ThEpcClass1Gen2_kill(internalTagHandlerSafeHandle.Ptr, recomAssertedLsb,
      recomAsserted2sb, recomAsserted3sb, password.handle);
  }


  /// <summary>
  /// This command protects one or more memory banks from protocol conform write access
  /// from UHF reader.
  /// </summary>
  /// <param name="lockKill">Memory bank kill code</param>
  /// <param name="lockAccess">Memory bank access code</param>
  /// <param name="lockEpc">EPC memory bank part</param>
  /// <param name="lockTid">Memory bank Tid</param>
  /// <param name="lockUser">Memory bank user part</param>
  /// <param name="password">Contains two parts, the kill password and the access password respectively</param>
  public int Lock(LockParam lockKill, LockParam lockAccess, LockParam lockEpc, LockParam lockTid,
    LockParam lockUser, DataBuffer password) {
    return NativeMethods.nortavio_TagHandler_ThEpcClass1Gen2_lock(internalTagHandlerSafeHandle.Ptr, lockKill, lockAccess,
      lockEpc, lockTid, lockUser, password.handle);
  }


  /// <summary>
  /// This command requests write protection of one or more memory areas.
  /// </summary>
  /// <param name="bank">Memory bank to be protected</param>
  /// <param name="blockPointer">Block pointer to the first block to be protected</param>
  /// <param name="blockRange">Number of blocks to be protected</param>
  /// <param name="mask">Bit field where a set bit means a protection request for the corresponding block</param>
  /// <param name="password">Contains two parts, the kill password and the access password.<br/>Used for transponder command authentication</param>
  public int blockPermalock(Bank bank, UInt64 blockPointer, UInt64 blockRange, DataBuffer mask,
    DataBuffer password) {
    return NativeMethods.nortavio_TagHandler_ThEpcClass1Gen2_blockPermalock(internalTagHandlerSafeHandle.Ptr, bank,
      (UIntPtr)blockPointer, (UIntPtr)blockRange, mask.handle, password.handle);
  }


  /// <summary>
  /// This command requests write protection of one or more memory areas.
  /// </summary>
  /// <param name="bank">Memory bank to be protected</param>
  /// <param name="blockPointer">Block pointer to the first block to be protected</param>
  /// <param name="blockRange">Number of blocks to be protected</param>
  /// <param name="mask">Bit field where a set bit means a protection request for the corresponding block</param>
  public int blockPermalock(Bank bank, UInt64 blockPointer, UInt64 blockRange, DataBuffer mask) {
    return blockPermalock(bank, blockPointer, blockRange, mask, DataBuffer.emptyDataBufferForOptionalParameter());
  }


  /// <summary>
  /// Fetches the lock/permanent lock status of a single memory part.
  /// </summary>
  /// <param name="bank">Memory bank to be protected</param>
  /// <param name="blockPointer">Block pointer to the first memory part for which protection status is requested</param>
  /// <param name="blockRange">Number of blocks</param>
  /// <param name="mask">Bit field where a set bit means a protection request for the corresponding block</param>
  /// <param name="password">Contains two parts, the kill password and the access password</param>
  public int readPermalockStatus(Bank bank, UInt64 blockPointer, UInt64 blockRange, DataBuffer mask,
    DataBuffer password) {
    return NativeMethods.nortavio_TagHandler_ThEpcClass1Gen2_readPermalockStatus(internalTagHandlerSafeHandle.Ptr, bank,
      (UIntPtr)blockPointer, (UIntPtr)blockRange, mask.handle, password.handle);
  }


  /// <summary>
  /// Fetches the lock/permanent lock status of a single memory part.
  /// </summary>
  /// <param name="bank">Memory bank to be protected</param>
  /// <param name="blockPointer">Block pointer to the first memory part for which protection status is requested</param>
  /// <param name="blockRange">Number of blocks</param>
  /// <param name="mask">Bit field where a set bit means a protection request for the corresponding block</param>
  public int readPermalockStatus(Bank bank, UInt64 blockPointer, UInt64 blockRange, DataBuffer mask) {
    return readPermalockStatus(bank, blockPointer, blockRange, mask, DataBuffer.emptyDataBufferForOptionalParameter());
  }


  /// <summary>
  /// This command sets up a transponder for untraceable behaviour.
  /// </summary>
  /// <param name="uFlag">Sets untraceable behaviour to specific range of UMI portion within the EPC</param>
  /// <param name="hide">Disables TID section reply (hide)</param>
  /// <param name="range">Untraceable range flags other than use flag in UII portion within the EPC</param>
  /// <param name="password">Contains two parts, the kill password and the access password respectively</param>
  public int untraceable(byte uFlag, ushort hide, byte range, DataBuffer password) {
    return NativeMethods.nortavio_TagHandler_ThEpcClass1Gen2_untraceable(internalTagHandlerSafeHandle.Ptr, uFlag, hide, range,
      password.handle);
  }


  /// <summary>
  /// This command sets up a transponder for untraceable behaviour.<br/>
  /// User-flag and short range flags are always cleared.<br/>
  /// Please refer to ISO/IEC 18000-6 specification for more details.
  /// </summary>
  /// <param name="uFlag">Sets untraceable behaviour to specific range of UMI portion within the EPC</param>
  /// <param name="hide">Disables TID section reply (hide)</param>
  /// <param name="range">Untraceable range flags other than use flag in UII portion within the EPC</param>
  public int untraceable(byte uFlag, ushort hide, byte range) {
    return untraceable(uFlag, hide, range, DataBuffer.emptyDataBufferForOptionalParameter());
  }


  /// <summary>
  /// This command executes authentication according to ISO/IEC Draft 18000-63 rev. 61.
  /// </summary>
  /// <param name="authMode">Authentication mode</param>
  /// <param name="csi">Cryptographic suite identifier</param>
  /// <param name="cryptoTime">Cryptographic time parameter</param>
  /// <param name="message">Message of which the semantic is dependent on authentication mode</param>
  /// <param name="response">Response of which the semantic is dependent on the requested authMode</param>
  /// <param name="password">Contains two parts, the kill password and the access password respectively</param>
  public int authenticate(byte authMode, byte csi, byte cryptoTime, DataBuffer message, DataBuffer response, DataBuffer password) {
    return NativeMethods.nortavio_TagHandler_ThEpcClass1Gen2_authenticate(internalTagHandlerSafeHandle.Ptr, authMode, csi, cryptoTime,
      message.handle, response.handle, password.handle);
  }


  /// <summary>
  /// This command executes authentication according to ISO/IEC Draft 18000-63 rev. 61.
  /// </summary>
  /// <param name="authMode">Authentication mode</param>
  /// <param name="csi">Cryptographic suite identifier</param>
  /// <param name="cryptoTime">Cryptographic time parameter</param>
  /// <param name="message">Message of which the semantic is dependent on authentication mode</param>
  /// <param name="response">Response of which the semantic is dependent on the requested authMode</param>
  public int authenticate(byte authMode, byte csi, byte cryptoTime, DataBuffer message, DataBuffer response) {
    return authenticate(authMode, csi, cryptoTime, message, response, DataBuffer.emptyDataBufferForOptionalParameter());
  }


  /// <summary>
  /// This command executes challenge command according to ISO/IEC Draft 18000-63.
  /// </summary>
  /// <param name="authMode">Authentication mode</param>
  /// <param name="csi">Cryptographic suite identifier</param>
  /// <param name="cryptoTime">Cryptographic time parameter</param>
  /// <param name="message">Message of which the semantic is dependent on authentication mode</param>
  public int challenge(byte authMode, byte csi, byte cryptoTime, DataBuffer message) {
    return NativeMethods.nortavio_TagHandler_ThEpcClass1Gen2_challenge(internalTagHandlerSafeHandle.Ptr, authMode, csi, cryptoTime,
      message.handle);
  }


  /// <summary>
  /// This command reads successive bits from any address within the memory of an ECP HF
  /// transponder (ISO/IEC 18000-61 or 18000-63).<br/>
  /// A bit address is counted from zero, always beginning at bank EPC. The number of TPT commands is optimized
  /// by the HF-Module.
  /// </summary>
  /// <param name="startAddr">First bit address to read from</param>
  /// <param name="numOfBits">Number of bits to be read</param>
  /// <param name="data">Receives the read data bytes</param>
  /// <param name="password">Contains two parts, the kill password and the access password respectively</param>
  public int readBuffer(UInt64 startAddr, UInt64 numOfBits, DataBuffer data, DataBuffer password) {
    return NativeMethods.nortavio_TagHandler_ThEpcClass1Gen2_readBuffer(internalTagHandlerSafeHandle.Ptr, (UIntPtr)startAddr, (UIntPtr)numOfBits,
      data.handle, password.handle);
  }


  /// <summary>
  /// This command reads successive bits from any address within the memory of an ECP HF
  /// transponder (ISO/IEC 18000-61 or 18000-63).<br/>
  /// A bit address is counted from zero, always beginning at bank EPC. The number of TPT commands is optimized
  /// by the HF-Module.
  /// </summary>
  /// <param name="startAddr">First bit address to read from</param>
  /// <param name="numOfBits">Number of bits to be read</param>
  /// <param name="data">Receives the read data bytes</param>
  public int readBuffer(UInt64 startAddr, UInt64 numOfBits, DataBuffer data) {
    return readBuffer(startAddr, numOfBits, data, DataBuffer.emptyDataBufferForOptionalParameter());
  }

}

}
