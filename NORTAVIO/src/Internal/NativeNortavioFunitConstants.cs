/*
 * Holds the size limits that the interop layer uses for the channel array and the description text
 * of a native function unit address. The shorter names alias the longer ones, so both names always
 * carry the same value.
 */
using System.Runtime.InteropServices;

namespace NORTAVIO.Internal
{
    class NativeNortavioFunitConstants
    {
        public const int NORTAVIO_FUNIT_FUNIT_ADDRESS_CHANNELS_MAX_LENGTH           = 255;
        public const int NORTAVIO_FUNIT_FUNIT_ADDRESS_DESCRIPTION_MAX_LENGTH        = 255;
    
        // In C# the declaration of Channels of the type FunitAddress will be always 'ItAddressChannelsMaxLength'
        // but the enclosed array will be only the size of the channels.
        public const int NORTAVIO_FUNIT_ADDRESS_CHANNELS_MAX_LENGTH                 = NORTAVIO.Internal.NativeNortavioFunitConstants.NORTAVIO_FUNIT_FUNIT_ADDRESS_CHANNELS_MAX_LENGTH;
        public const int NORTAVIO_FUNIT_ADDRESS_DESCRIPTION_MAX_LENGTH              = NORTAVIO.Internal.NativeNortavioFunitConstants.NORTAVIO_FUNIT_FUNIT_ADDRESS_DESCRIPTION_MAX_LENGTH;
    }
}
