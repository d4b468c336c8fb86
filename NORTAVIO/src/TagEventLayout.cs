namespace NORTAVIO {
    /// <summary>
    /// Helper class for defining the <see cref="TagEvent"/> structure in MainEvent.
    /// </summary>
    public class TagEventLayout {
        public const uint AntMask = 0x00000E00;

        #region members
        internal Native_NORTAVIO_TagEventLayout internalTagEventLayout;
        #endregion

        #region methods

        /// <summary>
        /// Tag event layout for MainEvent
        /// </summary>
        public uint layoutConfiguration() {
            return internalTagEventLayout.m_layoutConfiguration;
        }

        /// <summary>
        /// Tag event layout for MainEvent
        /// </summary>
        public void setLayoutConfiguration(uint layoutConfiguration) {
            internalTagEventLayout.m_layoutConfiguration = layoutConfiguration;
        }

        /// <summary>
        /// Resets layout settings to a state where no options are set.
        /// Signals can not be activated by MainEvent.
        /// </summary>
        public void clear() {
            internalTagEventLayout.m_layoutConfiguration = 0;
        }

        /// <summary>
        /// Checks whether any option is set, or none is set.
        /// </summary>
        public bool isEmpty() {
            return internalTagEventLayout.m_layoutConfiguration == 0;
        }

        /// <summary>
        /// Check whether <see cref="TagEvent.date"/> is provided in the main event.
        /// </summary>
        public bool isDate() {
            return isBit(internalTagEventLayout.m_layoutConfiguration, 0);
        }

        /// <summary>
        /// Check whether <see cref="TagEvent.time"/> is provided in the main event.
        /// </summary>
        public bool isTime() {
            return isBit(internalTagEventLayout.m_layoutConfiguration, 1);
        }

        /// <summary>
        /// Check whether <see cref="TagEvent.iddHex"/> is provided in the main event.
        /// Mutually excusive with database fields.
        /// </summary>
        public bool isIdd() {
            return isBit(internalTagEventLayout.m_layoutConfiguration, 2);
        }

        /// <summary>
        /// Check whether <see cref="TagEvent.tidHex"/> is provided in the main event.
        /// Requires the tag event evaluator to be part of a database event evaluator.
        /// Mutually excusive with <see cref="TagEvent.iddHex"/>.
        /// </summary>
        public bool isDbTid() {
            return isBit(internalTagEventLayout.m_layoutConfiguration, 4);
        }

        /// <summary>
        /// Check whether <see cref="TagEvent.epcHex"/> is provided in the main event.
        /// Requires the tag event evaluator to be part of a database event evaluator.
        /// Mutually excusive with <see cref="TagEvent.iddHex"/>.
        /// </summary>
        public bool isDbEpc() {
            return isBit(internalTagEventLayout.m_layoutConfiguration, 5);
        }

        /// <summary>
        /// Check whether <see cref="TagEvent.userHex"/> is provided in the main event.
        /// Requires the tag event evaluator to be part of a database event evaluator.
        /// Mutually excusive with <see cref="TagEvent.iddHex"/>.
        /// </summary>
        public bool isDbUser() {
            return isBit(internalTagEventLayout.m_layoutConfiguration, 6);
        }

        /// <summary>
        /// Check whether <see cref="TagEvent.resHex"/> is provided in the main event.
        /// Requires the tag event evaluator to be part of a database event evaluator.
        /// Mutually excusive with <see cref="TagEvent.iddHex"/>.
        /// </summary>
        public bool isDbRes() {
            return isBit(internalTagEventLayout.m_layoutConfiguration, 7);
        }

        /// <summary>
        /// Check whether any <c>antenna</c> related information is provided in the main event.
        /// </summary>
        public bool isAntenna() {
            return (internalTagEventLayout.m_layoutConfiguration & AntMask) != 0;
        }

        /// <summary>
        /// Check whether the antenna number (<see cref="TagEvent.antennaNo"/>) is provided in the main event.
        /// </summary>
        public bool isAntennaNo() {
            return ((internalTagEventLayout.m_layoutConfiguration & AntMask) >> 9) == 1;
        }

        /// <summary>
        /// Check whether the antenna rssi (<see cref="TagEvent.antennaRssi"/>) is provided in the main event.
        /// </summary>
        public bool isAntennaRssi() {
            return ((internalTagEventLayout.m_layoutConfiguration & AntMask) >> 9) == 2;
        }

        /// <summary>
        /// Check whether the antenna statistic (<see cref="TagEvent.antennaStatisticHex"/>) is provided in the main event.
        /// </summary>
        public bool isAntennaStatistic() {
            return ((internalTagEventLayout.m_layoutConfiguration & AntMask) >> 9) == 3;
        }

        /// <summary>
        /// Check whether <see cref="TagEvent.input"/> is reported by the reader in the MainEvent.
        /// Only if the reader supports I/O, e.g. ISC.LRU1000.
        /// </summary>
        public bool isInput() {
            return isBit(internalTagEventLayout.m_layoutConfiguration, 12);
        }

        /// <summary>
        /// Set <see cref="TagEvent.date"/> to be reported in <c>MainEvent</c>
        /// </summary>
        public void useDate(bool on) {
            internalTagEventLayout.m_layoutConfiguration = setBit(internalTagEventLayout.m_layoutConfiguration, 0, on);
        }

        /// <summary>
        /// Set <see cref="TagEvent.time"/> to be reported in <c>MainEvent</c>
        /// </summary>
        public void useTime(bool on) {
            internalTagEventLayout.m_layoutConfiguration = setBit(internalTagEventLayout.m_layoutConfiguration, 1, on);
        }

        /// <summary>
        /// Set <see cref="TagEvent.iddHex"/> to be reported in <c>MainEvent</c>
        /// Mutually exclusive with database fields ( useDbXyz() )!
        /// </summary>
        public void useIdd(bool on) {
            internalTagEventLayout.m_layoutConfiguration = setBit(internalTagEventLayout.m_layoutConfiguration, 2, on);
        }

        /// <summary>
        /// Set <see cref="TagEvent.tidHex"/> to be reported in <c>MainEvent</c>
        /// Requires database evaluator containing TID, mutually exclusive with useIdd().
        /// </summary>
        public void useDbTid(bool on) {
            internalTagEventLayout.m_layoutConfiguration = setBit(internalTagEventLayout.m_layoutConfiguration, 4, on);
        }

        /// <summary>
        /// Set <see cref="TagEvent.epcHex"/> to be reported in <c>MainEvent</c>
        /// Requires database evaluator containing EPC, mutually exclusive with useIdd().
        /// </summary>
        public void useDbEpc(bool on) {
            internalTagEventLayout.m_layoutConfiguration = setBit(internalTagEventLayout.m_layoutConfiguration, 5, on);
        }

        /// <summary>
        /// Set <see cref="TagEvent.userHex"/> to be reported in <c>MainEvent</c>
        /// Requires database evaluator containing User memory, mutually exclusive with useIdd().
        /// </summary>
        public void useDbUser(bool on) {
            internalTagEventLayout.m_layoutConfiguration = setBit(internalTagEventLayout.m_layoutConfiguration, 6, on);
        }

        /// <summary>
        /// Set <see cref="TagEvent.resHex"/> to be reported in <c>MainEvent</c>
        /// Requires database evaluator containing Passwords (Reserved memory), mutually exclusive with useIdd().
        /// </summary>
        public void useDbRes(bool on) {
            internalTagEventLayout.m_layoutConfiguration = setBit(internalTagEventLayout.m_layoutConfiguration, 7, on);
        }

        /// <summary>
        /// Clears all antenna related flags, so that neither antenna number,
        /// nor antenna rssi, nor antenna statistic is reported in <c>MainEvent</c>
        /// </summary>
        public void dontUseAntenna() {
            internalTagEventLayout.m_layoutConfiguration &= ~AntMask;
        }

        /// <summary>
        /// Overrides antenna related flags, so that only the antenna number
        /// is reported in <c>MainEvent</c>
        /// </summary>
        public void useAntennaNo() {
            internalTagEventLayout.m_layoutConfiguration &= ~AntMask;
            internalTagEventLayout.m_layoutConfiguration |= 0x00000200;
        }

        /// <summary>
        /// Overrides antenna related flags, so that only the antenna rssi
        /// is reported in <c>MainEvent</c>
        /// </summary>
        public void useAntennaRssi() {
            internalTagEventLayout.m_layoutConfiguration &= ~AntMask;
            internalTagEventLayout.m_layoutConfiguration |= 0x00000400;
        }

        /// <summary>
        /// Overrides antenna related flags, so that only the antenna statistic
        /// is reported in <c>MainEvent</c>
        /// </summary>
        public void useAntennaStatistic() {
            internalTagEventLayout.m_layoutConfiguration &= ~AntMask;
            internalTagEventLayout.m_layoutConfiguration |= 0x00000600;
        }

        /// <summary>
        /// Set <see cref="TagEvent.input"/> to be reported in <c>MainEvent</c>
        /// </summary>
        public void useInput(bool on) {
            internalTagEventLayout.m_layoutConfiguration = setBit(internalTagEventLayout.m_layoutConfiguration, 12, on);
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
