namespace NORTAVIO {
    /// <summary>
    /// Helper class wrapping signals for the <see cref="TagEvent"/> structure in MainEvent.
    /// </summary>
    public class TagEventSignals {
        public const uint AntMask = 0x00000E00;

        #region members
        internal Native_NORTAVIO_TagEventSignals internalTagEventSignals;
        #endregion

        #region constructor
        internal TagEventSignals(ref Native_NORTAVIO_TagEventSignals eventSignals) {
            internalTagEventSignals = eventSignals;
        }
        #endregion

        #region methods

        /// <summary>
        /// Signal flags to be used inside MainEvent.
        /// </summary>
        public uint signalFlags() {
            return internalTagEventSignals.m_signalFlags;
        }

        /// <summary>
        /// Signal flags to be used inside MainEvent.
        /// </summary>
        public void setSignalFlags(uint signalFlags) {
            internalTagEventSignals.m_signalFlags = signalFlags;
        }

        /// <summary>
        /// Resets all signal settings to state where no signal is reported.
        /// </summary>
        public void clear() {
            internalTagEventSignals.m_signalFlags = 0;
        }

        /// <summary>
        /// Check if no signals are set.
        /// </summary>
        public bool isEmpty() {
            return internalTagEventSignals.m_signalFlags == 0;
        }

        /// <summary>
        /// Access EAS alarm signal reported inside MainEvent.
        /// </summary>
        public bool isEasAlarm() {
            return isBit(internalTagEventSignals.m_signalFlags, 0);
        }

        /// <summary>
        /// Set if EAS alarm signal is reported inside MainEvent.
        /// </summary>
        public void setEasAlarm(bool on) {
            internalTagEventSignals.m_signalFlags = setBit(internalTagEventSignals.m_signalFlags, 0, on);
        }
        #endregion

        #region helpers
        private static bool isBit(uint layout, int bit) {
            uint b = 1;
            b <<= bit;
            return (layout & b) != 0;
        }

        private static uint setBit(uint layout, int bit, bool on) {
            uint b = 1;
            b <<= bit;

            if (on) {
                return layout |= b;
            } else {
                return layout &= ~b;
            }
        }
        #endregion

    }
}
