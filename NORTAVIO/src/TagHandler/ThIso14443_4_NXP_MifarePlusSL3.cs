using System;
using System.Linq;

namespace NORTAVIO.TagHandler
{
  public class ThIso14443_4_NXP_MifarePlusSL3 : ThIso14443_4_NXP_MifarePlus
  {
    /// <summary>
    /// Resets the authentication status to non-authenticated for the current sector
    /// </summary>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int resetAuthentication()
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_resetAuthentication(internalTagHandlerSafeHandle.Ptr);
    }

    /// <summary>
    /// Read command for fast encrypted reading of several blocks. This function allows to execute the Read command where the data is read out encrypted.
    /// </summary>
    /// <param name="firstBlock">Number of the first block in the read sequence (0..2047).</param>
    /// <param name="blockCount">Number of the blocks to be read.</param>
    /// <param name="responseData">Data received by the PICC (16 Bytes per block)</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int readEncrypted(ulong firstBlock, ulong blockCount, DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_readEncrypted(internalTagHandlerSafeHandle.Ptr, (UIntPtr)firstBlock, (UIntPtr)blockCount, responseData.handle);
    }

    /// <summary>
    /// Read command for fast encrypted reading of several blocks. This function allows to execute the Read command where the data is read out encrypted and the received message is MACed.
    /// </summary>
    /// <param name="firstBlock">Number of the first block in the read sequence (0..2047).</param>
    /// <param name="blockCount">Number of the blocks to be read.</param>
    /// <param name="responseData">Data received by the PICC (16 Bytes per block)</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int readEncryptedMaced(ulong firstBlock, ulong blockCount, DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_readEncryptedMaced(internalTagHandlerSafeHandle.Ptr, (UIntPtr)firstBlock, (UIntPtr)blockCount, responseData.handle);
    }

    /// <summary>
    /// Read command for fast plain reading of several blocks. This function allows to execute the Read command where the data is read out plain.
    /// </summary>
    /// <param name="firstBlock">Number of the first block in the read sequence (0..2047).</param>
    /// <param name="blockCount">Number of the blocks to be read.</param>
    /// <param name="responseData">Data received by the PICC (16 Bytes per block)</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int readPlain(ulong firstBlock, ulong blockCount, DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_readPlain(internalTagHandlerSafeHandle.Ptr, (UIntPtr)firstBlock, (UIntPtr)blockCount, responseData.handle);
    }

    /// <summary>
    /// Read command for fast plain reading of several blocks. This function allows to execute the Read command where the data is read out plain and the received message is MACed.
    /// </summary>
    /// <param name="firstBlock">Number of the first block in the read sequence (0..2047).</param>
    /// <param name="blockCount">Number of the blocks to be read.</param>
    /// <param name="responseData">Data received by the PICC (16 Bytes per block)</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int readPlainMaced(ulong firstBlock, ulong blockCount, DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_readPlainMaced(internalTagHandlerSafeHandle.Ptr, (UIntPtr)firstBlock, (UIntPtr)blockCount, responseData.handle);
    }

    /// <summary>
    /// Read command for fast encrypted reading of several blocks. This function allows to execute the Read command where the data is read out encrypted.
    /// </summary>
    /// <param name="firstBlock">Number of the first block in the read sequence (0..2047).</param>
    /// <param name="blockCount">Number of the blocks to be read.</param>
    /// <param name="responseData">Data received by the PICC (16 Bytes per block)</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int readEncryptedUnmaced(ulong firstBlock, ulong blockCount, DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_readEncryptedUnmaced(internalTagHandlerSafeHandle.Ptr, (UIntPtr)firstBlock, (UIntPtr)blockCount, responseData.handle);
    }

    /// <summary>
    /// Read command for fast encrypted reading of several blocks. This function allows to execute the Read command where the data is read out encrypted and the received message is MACed.
    /// </summary>
    /// <param name="firstBlock">Number of the first block in the read sequence (0..2047).</param>
    /// <param name="blockCount">Number of the blocks to be read.</param>
    /// <param name="responseData">Data received by the PICC (16 Bytes per block)</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int readEncryptedUnmacedRespondMaced(ulong firstBlock, ulong blockCount, DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_readEncryptedUnmacedRespondMaced(internalTagHandlerSafeHandle.Ptr, (UIntPtr)firstBlock, (UIntPtr)blockCount, responseData.handle);
    }

    /// <summary>
    /// Read command for fast plain reading of several blocks. This function allows to execute the Read command where the data is read out plain.
    /// </summary>
    /// <param name="firstBlock">Number of the first block in the read sequence (0..2047).</param>
    /// <param name="blockCount">Number of the blocks to be read.</param>
    /// <param name="responseData">Data received by the PICC (16 Bytes per block)</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int readPlainUnmaced(ulong firstBlock, ulong blockCount, DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_readPlainUnmaced(internalTagHandlerSafeHandle.Ptr, (UIntPtr)firstBlock, (UIntPtr)blockCount, responseData.handle);
    }

    /// <summary>
    /// Read command for fast plain reading of several blocks. This function allows to execute the Read command where the data is read out plain and the received message is MACed.
    /// </summary>
    /// <param name="firstBlock">Number of the first block in the read sequence (0..2047).</param>
    /// <param name="blockCount">Number of the blocks to be read.</param>
    /// <param name="responseData">Data received by the PICC (16 Bytes per block)</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int readPlainUnmacedRespondMaced(ulong firstBlock, ulong blockCount, DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_readPlainUnmacedRespondMaced(internalTagHandlerSafeHandle.Ptr, (UIntPtr)firstBlock, (UIntPtr)blockCount, responseData.handle);
    }

    /// <summary>
    /// Write command for fast encrypted writing of several blocks. This function allows to execute the Write command where the data is written encrypted.
    /// </summary>
    /// <param name="firstBlock">Number of the first block in the write sequence (0..2047).</param>
    /// <param name="blockCount">Number of the blocks to be written.</param>
    /// <param name="requestData">Data which shall be written blockwise sequentially.</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int writeEncrypted(ulong firstBlock, ulong blockCount, DataBuffer requestData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_writeEncrypted(internalTagHandlerSafeHandle.Ptr, (UIntPtr)firstBlock, (UIntPtr)blockCount, requestData.handle);
    }

    /// <summary>
    /// Write command for fast encrypted writing of several blocks. This function allows to execute the Write command where the data is written encrypted and the received message is MACed.
    /// </summary>
    /// <param name="firstBlock">Number of the first block in the write sequence (0..2047).</param>
    /// <param name="blockCount">Number of the blocks to be written.</param>
    /// <param name="requestData">Data which shall be written blockwise sequentially.</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int writeEncryptedMaced(ulong firstBlock, ulong blockCount, DataBuffer requestData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_writeEncryptedMaced(internalTagHandlerSafeHandle.Ptr, (UIntPtr)firstBlock, (UIntPtr)blockCount, requestData.handle);
    }

    /// <summary>
    /// Write command for fast plain writing of several blocks. This function allows to execute the Write command where the data is written plain.
    /// </summary>
    /// <param name="firstBlock">Number of the first block in the write sequence (0..2047).</param>
    /// <param name="blockCount">Number of the blocks to be written.</param>
    /// <param name="requestData">Data which shall be written blockwise sequentially.</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int writePlain(ulong firstBlock, ulong blockCount, DataBuffer requestData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_writePlain(internalTagHandlerSafeHandle.Ptr, (UIntPtr)firstBlock, (UIntPtr)blockCount, requestData.handle);
    }

    /// <summary>
    /// Write command for fast plain writing of several blocks. This function allows to execute the Write command where the data is written plain and the received message is MACed.
    /// </summary>
    /// <param name="firstBlock">Number of the first block in the write sequence (0..2047).</param>
    /// <param name="blockCount">Number of the blocks to be written.</param>
    /// <param name="requestData">Data which shall be written blockwise sequentially.</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int writePlainMaced(ulong firstBlock, ulong blockCount, DataBuffer requestData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_writePlainMaced(internalTagHandlerSafeHandle.Ptr, (UIntPtr)firstBlock, (UIntPtr)blockCount, requestData.handle);
    }

    /// <summary>
    /// Increment command to increment an existing value block (Plus sector and data block). This function allows to execute the Write command where the data is written encrypted.
    /// </summary>
    /// <param name="sourceBlock">Number of the source block in the increment operation (0..2047).</param>
    /// <param name="data">Data value which shall added to the current value.</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int incrementEncrypted(ulong sourceBlock, uint data)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_incrementEncrypted(internalTagHandlerSafeHandle.Ptr, (UIntPtr)sourceBlock, data);
    }

    /// <summary>
    /// Increment command to increment an existing value block (Plus sector and data block). This function allows to execute the Write command where the data is written encrypted and the received message is MACed.
    /// </summary>
    /// <param name="sourceBlock">Number of the source block in the increment operation (0..2047).</param>
    /// <param name="data">Data value which shall added to the current value.</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int incrementEncryptedMaced(ulong sourceBlock, uint data)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_incrementEncryptedMaced(internalTagHandlerSafeHandle.Ptr, (UIntPtr)sourceBlock, data);
    }

    /// <summary>
    /// Decrement command to decrement an existing value block (Plus sector and data block). This function allows to execute the Write command where the data is written encrypted.
    /// </summary>
    /// <param name="sourceBlock">Number of the source block in the decrement operation (0..2047).</param>
    /// <param name="data">Data value which shall subtracted from the current value.</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int decrementEncrypted(ulong sourceBlock, uint data)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_decrementEncrypted(internalTagHandlerSafeHandle.Ptr, (UIntPtr)sourceBlock, data);
    }

    /// <summary>
    /// Decrement command to decrement an existing value block (Plus sector and data block). This function allows to execute the Write command where the data is written encrypted and the received message is MACed.
    /// </summary>
    /// <param name="sourceBlock">Number of the source block in the decrement operation (0..2047).</param>
    /// <param name="data">Data value which shall subtracted from the current value.</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int decrementEncryptedMaced(ulong sourceBlock, uint data)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_decrementEncryptedMaced(internalTagHandlerSafeHandle.Ptr, (UIntPtr)sourceBlock, data);
    }

    /// <summary>
    /// Transfers the temporary register content to the specified destination block (Plus sector and data block).
    /// </summary>
    /// <param name="destinationBlock">Number of the destination block in the write sequence (0..2047).</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int transfer(ulong destinationBlock)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_transfer(internalTagHandlerSafeHandle.Ptr, (UIntPtr)destinationBlock);
    }

    /// <summary>
    /// Transfers the temporary register content to the specified destination block (Plus sector and data block) and the received message is MACed.
    /// </summary>
    /// <param name="destinationBlock">Number of the destination block in the write sequence (0..2047).</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int transferMaced(ulong destinationBlock)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_transferMaced(internalTagHandlerSafeHandle.Ptr, (UIntPtr)destinationBlock);
    }

    /// <summary>
    /// Increment command to increment an existing value block (Plus sector and data block). This function allows to execute the Write command where the data is written encrypted.
    /// </summary>
    /// <param name="sourceBlock">Number of the source block in the increment operation (0..2047).</param>
    /// <param name="destinationBlock">Number of the destination block in the write sequence (0..2047).</param>
    /// <param name="data">Data value which shall added to the current value of the source block.</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int incrementTransferEncrypted(ulong sourceBlock, ulong destinationBlock, uint data)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_incrementTransferEncrypted(internalTagHandlerSafeHandle.Ptr, (UIntPtr)sourceBlock, (UIntPtr)destinationBlock, data);
    }

    /// <summary>
    /// Increment command to increment an existing value block (Plus sector and data block). This function allows to execute the Write command where the data is written encrypted and the received message is MACed.
    /// </summary>
    /// <param name="sourceBlock">Number of the source block in the increment operation (0..2047).</param>
    /// <param name="destinationBlock">Number of the destination block in the write sequence (0..2047).</param>
    /// <param name="data">Data value which shall added to the current value of the source block.</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int incrementTransferEncryptedMaced(ulong sourceBlock, ulong destinationBlock, uint data)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_incrementTransferEncryptedMaced(internalTagHandlerSafeHandle.Ptr, (UIntPtr)sourceBlock, (UIntPtr)destinationBlock, data);
    }

    /// <summary>
    /// Decrement command to decrement an existing value block (Plus sector and data block). This function allows to execute the Write command where the data is written encrypted.
    /// </summary>
    /// <param name="sourceBlock">Number of the source block in the decrement operation (0..2047).</param>
    /// <param name="destinationBlock">Number of the destination block in the write sequence (0..2047).</param>
    /// <param name="data">Data value which shall subtracted from the current value.</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int decrementTransferEncrypted(ulong sourceBlock, ulong destinationBlock, uint data)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_decrementTransferEncrypted(internalTagHandlerSafeHandle.Ptr, (UIntPtr)sourceBlock, (UIntPtr)destinationBlock, data);
    }

    /// <summary>
    /// Decrement command to decrement an existing value block (Plus sector and data block). This function allows to execute the Write command where the data is written encrypted and the received message is MACed.
    /// </summary>
    /// <param name="sourceBlock">Number of the source block in the decrement operation (0..2047).</param>
    /// <param name="destinationBlock">Number of the destination block in the write sequence (0..2047).</param>
    /// <param name="data">Data value which shall subtracted from the current value.</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int decrementTransferEncryptedMaced(ulong sourceBlock, ulong destinationBlock, uint data)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_decrementTransferEncryptedMaced(internalTagHandlerSafeHandle.Ptr, (UIntPtr)sourceBlock, (UIntPtr)destinationBlock, data);
    }

    /// <summary>
    /// Restore command to restore the value from the specified source block to the temporary register. This function allows to execute the Write command where the data is written encrypted.
    /// </summary>
    /// <param name="sourceBlock">Number of the source block in the restore operation (0..2047).</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int restore(ulong sourceBlock)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_restore(internalTagHandlerSafeHandle.Ptr, (UIntPtr)sourceBlock);
    }

    /// <summary>
    /// Restore command to restore the value from the specified source block to the temporary register. This function allows to execute the Write command where the data is written encrypted and the received message is MACed.
    /// </summary>
    /// <param name="sourceBlock">Number of the source block in the restore operation (0..2047).</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int restoreMaced(ulong sourceBlock)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_restoreMaced(internalTagHandlerSafeHandle.Ptr, (UIntPtr)sourceBlock);
    }
  }

}
