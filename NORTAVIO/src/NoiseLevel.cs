/*
 * Holds minimum, average and maximum noise levels in a native struct, with a getter for each and a
 * clear that sets all three to zero.
 */
namespace NORTAVIO
{
    using NORTAVIO;

    public class NoiseLevel
    {
        internal Native_NORTAVIO_NoiseLevel internalNoiseLevel;

        public uint minNoiseLevel()
        {
            return this.internalNoiseLevel.m_minNoiseLevel;
        }

        public uint avgNoiseLevel()
        {
            return this.internalNoiseLevel.m_avgNoiseLevel;
        }

        public uint maxNoiseLevel()
        {
            return this.internalNoiseLevel.m_maxNoiseLevel;
        }

        public void clear()
        {
            this.internalNoiseLevel.m_minNoiseLevel = 0;
            this.internalNoiseLevel.m_avgNoiseLevel = 0;
            this.internalNoiseLevel.m_maxNoiseLevel = 0;
        }
    }
}
