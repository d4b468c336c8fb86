using System;
using System.Security;
using System.Text;

namespace NORTAVIO.TagHandler {
/// <summary>
/// Provides general ISO/IEC 14443 air interface functions.
/// </summary>
public class ThIso14443: ThBase {

  /// <summary>
  /// Fetches the manufacturer name of the selected transponder if this information is available.
  /// </summary>
  public virtual string manufacturerName() {
    StringBuilder s = new StringBuilder(1024);
    int retVal = NativeMethods.nortavio_TagHandler_ThIso14443_manufacturerName(internalTagHandlerSafeHandle.Ptr, s, new UIntPtr((uint)s.Capacity));
    if (retVal != 0)
      throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_TagHandler_ThIso14443_manufacturerName");
    return s.ToString();
  }

}

}
