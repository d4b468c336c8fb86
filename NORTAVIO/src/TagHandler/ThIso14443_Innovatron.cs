using System.Linq;

namespace NORTAVIO.TagHandler
{
  public class ThIso14443_Innovatron : ThIso14443
  {
    /// <summary>
    /// Returns all Innovatron parameters(MBLI, ProReg, AFI, 7816Application, PhysicalSupport, ApgenApplication, Description) in the last received response data
    /// </summary>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int getCardInfo()
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_Innovatron_getCardInfo(internalTagHandlerSafeHandle.Ptr);
    }

    /// <summary>
    /// Returns the VERLOG (pre-issuance data) response of the card in the last received response data
    /// </summary>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int getVerlog()
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_Innovatron_getVerlog(internalTagHandlerSafeHandle.Ptr);
    }

    /// <summary>
    /// Returns all Innovatron parameters of the transponders application in the last received response data
    /// </summary>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int getConfig()
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_Innovatron_getConfig(internalTagHandlerSafeHandle.Ptr);
    }

    /// <summary>
    /// Returns the last returned ATR (Answer To Reset) of the card (Iso7816 single transactions)
    /// </summary>
    /// <param name="atr">ATR of an ISO 7816-4 compliant transponder</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int getAtr(DataBuffer atr)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_Innovatron_getAtr(internalTagHandlerSafeHandle.Ptr, atr.handle);
    }

    /// <summary>
    /// An application data unit is transferred between the reader and the transponder and vice versa
    /// </summary>
    /// <param name="requestData">Data to send to the Iso7816 card</param>
    /// <param name="responseData">Data received from the lso7816 card</param>
    /// <returns>0: No error; &lt;0: API error code (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int apdu(DataBuffer requestData,
                     DataBuffer responseData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_Innovatron_apdu(internalTagHandlerSafeHandle.Ptr, requestData.handle, responseData.handle);
    }

    /// <summary>
    /// Sends a PcdDiscard command (command without response)
    /// </summary>
    /// <returns>0: No error (<see cref="NortavioIscReaderInfo.GetErrorText"/>);
    /// &gt;0: Application error code</returns>
    public int discard()
    {
      return NativeMethods.nortavio_TagHandler_ThIso14443_Innovatron_discard(internalTagHandlerSafeHandle.Ptr);
    }
  }
}
