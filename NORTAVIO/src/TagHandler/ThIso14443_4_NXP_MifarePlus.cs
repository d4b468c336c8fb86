using System;

namespace NORTAVIO.TagHandler
{
  public class ThIso14443_4_NXP_MifarePlus : ThIso14443_4  
  {
    /// <summary>
    /// Returns the source of the last error for the Mifare Plus reader functions
    /// </summary>
    /// <returns>Source of the last error</returns>
    public int lastErrorSource()
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlus_lastErrorSource(internalTagHandlerSafeHandle.Ptr);
    }

    /// <summary>
    /// Performs the first part in the authentication procedure according to NXP MF Plus specification.
    /// </summary>
    /// <param name="aesKeyBlockNumber">AES key/block nr used to create the authentication code</param>
    /// <param name="pcdCap2">PCD capabilities (2 bytes, maximum 64 bytes data length supported)</param>
    /// <param name="readerKeyIndex">Reader key index</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int firstAuthent(ulong aesKeyBlockNumber, DataBuffer pcdCap2, byte readerKeyIndex)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlus_firstAuthent(internalTagHandlerSafeHandle.Ptr, (UIntPtr)aesKeyBlockNumber, pcdCap2.handle, readerKeyIndex);
    }

    /// <summary>
    /// Performs the following part in the authentication procedure according to NXP MF Plus specification.
    /// </summary>
    /// <param name="aesKeyBlockNumber">AES key/block nr used to create the authentication code</param>
    /// <param name="readerKeyIndex">Reader key index</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int followingAuthent(ulong aesKeyBlockNumber, byte readerKeyIndex)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_4_NXP_MifarePlus_followingAuthent(internalTagHandlerSafeHandle.Ptr, (UIntPtr)aesKeyBlockNumber, readerKeyIndex);
    }
  }

}
