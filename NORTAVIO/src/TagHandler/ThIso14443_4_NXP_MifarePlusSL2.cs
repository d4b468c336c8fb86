/*
 * Adds no members of its own and uses the Mifare Plus base class calls unchanged.
 */
namespace NORTAVIO.TagHandler
{
  public class ThIso14443_4_NXP_MifarePlusSL2 : ThIso14443_4_NXP_MifarePlus
  { }
}
