using System.Security;

namespace NORTAVIO.TagHandler {
/// <summary>
/// Provides general ISO/IEC 14443-3 air interface functions.
/// </summary>
public class ThIso14443_3: ThIso14443_2 {

  /// <summary>
  /// Fetches the protocol header bytes information of the selected ISO 14443-3 transponder.
  /// </summary>
  public int getProtocolInfo(out byte maxFrameSize, out byte protocolType) {
    return NativeMethods.nortavio_TagHandler_ThIso14443_3_getProtocolInfo(
      internalTagHandlerSafeHandle.Ptr, out maxFrameSize, out protocolType);
  }


  /// <summary>
  /// Performs the HALT command.
  /// </summary>
  public int halt() {
    return NativeMethods.nortavio_TagHandler_ThIso14443_3_halt(
      internalTagHandlerSafeHandle.Ptr);
  }

}

}
