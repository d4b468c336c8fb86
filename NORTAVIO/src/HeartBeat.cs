/*
 * Holds a native heartbeat record and a DateTime wrapper created over that record's m_dateTime
 * field; dateTime() and clear() both act through that wrapper.
 */
namespace NORTAVIO
{
    using NORTAVIO;
    using System;

    public class HeartBeat
    {
        public const int ModeSlow = 0;
        public const int ModeFast = 1;
        internal Native_NORTAVIO_HeartBeat internalHeartBeat;
        private DateTime m_dateTime;

        public HeartBeat()
        {
            this.m_dateTime = new DateTime(ref this.internalHeartBeat.m_dateTime);
        }

        public DateTime dateTime()
        {
            return this.m_dateTime;
        }

        public void clear()
        {
            this.m_dateTime.clear();
        }
    }
}
