using System.Security;

namespace NORTAVIO.TagHandler {
/// <summary>
/// Commands dedicated to Innovision Jewel transponders.
/// </summary>
public class ThIso14443_2_Innovision_Jewel: ThIso14443_2 {
}

}
