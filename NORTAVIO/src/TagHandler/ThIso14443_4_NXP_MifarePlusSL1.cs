/*
 * Declares no members, so every call goes through the inherited Mifare Plus base class.
 */
namespace NORTAVIO.TagHandler
{
  public class ThIso14443_4_NXP_MifarePlusSL1 : ThIso14443_4_NXP_MifarePlus
  { }
}
