using System.Security;

namespace NORTAVIO.TagHandler {
/// <summary>
/// Provides commands dedicated to STMicroelectronics transponder SRI512 and SRIX4K.
/// </summary>
public class ThIso14443_2_STM_SRIxx: ThIso14443_2 {
}

}
