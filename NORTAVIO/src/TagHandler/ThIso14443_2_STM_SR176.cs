using System.Security;

namespace NORTAVIO.TagHandler {
/// <summary>
/// Commands dedicated to the STMicroelectronics transponder SR176.
/// </summary>
public class ThIso14443_2_STM_SR176: ThIso14443_2 {
}

}
