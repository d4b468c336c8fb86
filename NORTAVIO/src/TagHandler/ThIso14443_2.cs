using System.Security;

namespace NORTAVIO.TagHandler {
/// <summary>
/// Provides general ISO/IEC 14443-2 air interface functions.
/// </summary>
public class ThIso14443_2: ThIso14443 {
}

}
