/*
 * Wraps a native configuration id and splits it into four byte fields, and reports -1 for every
 * field when the id is zero.
 */
namespace NORTAVIO
{
    public class ConfigId
    {
        internal Native_NORTAVIO_ConfigId internalConfigId;

        public ConfigId()
        {
            internalConfigId = new Native_NORTAVIO_ConfigId();
        }
        internal ConfigId(ref Native_NORTAVIO_ConfigId nativeConfigId)
        {
            internalConfigId = nativeConfigId;
        }
        public uint id() { return internalConfigId.m_id; }

        private bool isValid()
        {
            return internalConfigId.m_id != 0;
        }

        /// <summary>
        /// Returns the top byte. For id 0x01020304 this gives layout 1, and customId, versionHigh
        /// and versionLow give 2, 3 and 4 by shifting 16, 8 and 0 bits.
        /// </summary>
        public int layoutId()
        {
            if (isValid())
                return (int)(internalConfigId.m_id >> 24) & 0xff;
            else
                return -1;
        }

        public int customId()
        {
            if (isValid())
                return (int)(internalConfigId.m_id >> 16) & 0xff;
            else
                return -1;
        }

        public int versionHigh()
        {
            if (isValid())
                return (int)(internalConfigId.m_id >> 8) & 0xff;
            else
                return -1;
        }

        public int versionLow()
        {
            if (isValid())
                return (int)internalConfigId.m_id & 0xff;
            else
                return -1;
        }
    }
}
