namespace NORTAVIO
{
    /// <summary>Struct holds the data, that can be collected while receiving data from tags 
    /// during an RfidEvent (type of <code>readReaderBuffer()</code>).</summary>
    public class RssiItem
    {
        internal Native_NORTAVIO_RssiItem internalRssiItem;

        /// <summary>The reader antenna number.</summary>
        /// <returns>The reader antenna number.</returns> 
        public int antennaNumber()
        {
            return internalRssiItem.m_antennaNumber;
        }

        /// <summary>The receiving signal strength with range (in dbm-100) from -80..-20. Value unknown:  <pre>-1</pre>.</summary>
        /// <remarks>Optional. Not available for CPR-40.</remarks>
        /// <returns>RSSI value.</returns>
        public int rssi()
        {
            return internalRssiItem.m_rssi;
        }

        /// <summary>Shows wheter this RSSI item represents a valid (cpr40 only) RSSI item.</summary>
        /// <returns>0x30(Rssi invalid)/0x31(Rssi valid) of infobyte.</returns>
        public int state()
        {
            return internalRssiItem.m_state;
        }

        /// <summary>Get value for rssi phase angle.</summary>
        ///
        /// <returns>The raw value (at reader interface) rssi phase angle.
        /// Normative interval: 0 ... 4095. Interval length: 4096</returns>
        public int rawPhaseAngle()
        {
            return internalRssiItem.m_rawPhaseAngle;
        }

        /// <summary>Reserved for internal use.</summary>
        public int reserved()
        {
            return internalRssiItem.m_reserved;
        }

        /// <summary>Returns true if this RSSI-Item's values are valid (with respect to the quality mask).</summary>
        /// <returns>True if antenna number and RSSI-value contained in this RSSI-Item
        /// is valid. False otherwise.</returns>
        /// 
        public bool isValid()
        {
            return (antennaNumber() >= 1 && rssi() >= 0);
        }

        /// <summary>Get the rssi phase angle. </summary>
        /// 
        /// <returns>The phase angle in degree.
        /// Normative interval: 0 ... 360. Interval length: 360.</returns>
        public float phaseAngle()
        {
            return ((float)rawPhaseAngle() * 360.0f / 4096.0f);
        }
    }
}
