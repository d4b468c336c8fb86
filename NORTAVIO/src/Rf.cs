namespace NORTAVIO
{
	/// <summary>Holds internal data storage and communication with the reader for all RF related
	/// information/setups e.g. antenna reading.</summary>
	/// <remarks>This wrapper class translates high level descriptions to low level nortavio_rf function calls.</remarks> 
	public class Rf
	{
		private int readerHandle;

		internal Rf(int readerHandle)
		{
			this.readerHandle = readerHandle;
		}
		
		/// <summary>Firmware reset the specified antenna or all antennas.
		/// <para>Background: In the multiplexed system this means that both directions of the antenna port specified
		/// are to be reset. After reset the antenna will be off. In the MIFARE/HFM-302 the directions are to be
		/// given differently and only the return direction is to be switched off. Note: In the MIFARE/HFM-302
		/// this means that the RFON has to be false and the port has to be selected.</para> </summary> 
		/// <returns><list type="bullet"><item>
		/// 0: Success.
		/// </item>
		/// <item>
		/// 0 &lt;: No success. The value could help you to debug the problem.
		/// </item>
		/// </list></returns>
        /// <exception cref="UnexpectedReturnValueFromNativeMethodException">
        ///  Thrown if internal native method returns with error. 
        /// </exception>
        public int reset()
		{
			return NativeMethods.nortavio_rf_reset(readerHandle);
		}

		/// <summary>Switch off all antennas.
		/// <para>Background: In the multiplexed system this means that both directions of the antenna port specified
		/// are to be reset. After reset the antenna will be off. In the MIFARE/HFM-302 the directions are to be
		/// given differently and only the return direction is to be switched off. Note: In the MIFARE/HFM-302
		/// this means that the RFON has to be false and the port has to be selected.</para> 
		/// </summary>
		/// <returns><list type="bullet"><item>
		/// 0: Success.
		/// </item>
		/// <item>
		/// 0 &lt;: No success. The value could help you to debug the problem.
		/// </item>
		/// </list></returns>
        /// <exception cref="UnexpectedReturnValueFromNativeMethodException">
        ///  Thrown if internal native method returns with error. 
        /// </exception>
        public int off()
		{
			return NativeMethods.nortavio_rf_off(readerHandle);
		}

        /// <summary>Switch on specified antenna.
        /// <para>Background: In the multiplexed system this means that both directions of the antenna port specified
        /// are to be switched on. In the MIFARE/HFM-302 the directions are to be given differently and only the return
        /// direction is to be switched on. Note: In the MIFARE/HFM-302 this means that the RFON must be true and the
        /// port must be selected. If the antenna are set in secondary mode (controlled by MANCOM) then switch on the
        /// RF-field can be effected by an pulse of 30 pulses/sec. radio operation modes: You can switch on/off the
        /// antenna several times. If you for example switch off and start a tag search btw., the specified antenna gets
        /// switched on by the reader automaticly. If do not want that such an automatic switch off/on change can take
        /// place, you can set the parameter maintainHostMode to true. Then the antenna keeps their state until you call
        /// the function again. This leads to constant antenna on state.</para></summary>
        /// 
        /// <param name="antennaNumber">RF antenna to be switched on.</param>
        /// <param name="maintainHostMode">true: The antenna(s) keep their state until calling rf_on or rf_off again.
        /// false: An automatic switch on/off or antenna change can take place.</param>
        /// <param name="dcOn">true: The specified antennas will be switched on as long as scanTime time is up.</param>
        /// 
        /// <returns><pre>0</pre>: Success.
        /// <pre>0 &lt;</pre>: No success. The value could help you to debug the problem.</returns>
        /// <exception cref="UnexpectedReturnValueFromNativeMethodException">
        ///  Thrown if internal native method returns with error. 
        /// </exception>
        public int on(int antennaNumber, bool maintainHostMode, bool dcOn)
        {
            return NativeMethods.nortavio_rf_on(readerHandle, antennaNumber, maintainHostMode, dcOn);
        }

        /// <summary> Wrapper for <code>nortavio_rf_on()</code>: Turn the specified antenna to operating mode
        /// <code>RF_OMNORMAL</code> and do not keep the current value of the
        /// antenna after next command.</summary>
        /// 
        /// <param name="antennaNumber">The antenna to be switched on.</param>
        ///
        /// <returns><list type="bullet"><item>
        /// 	0: Success.
        /// </item>
        /// <item>
        /// 0 &lt;: No success. The value could help you to debug the problem.
        /// </item>
        /// </list></returns>
        /// <exception cref="UnexpectedReturnValueFromNativeMethodException">
        ///  Thrown if internal native method returns with error. 
        /// </exception>
        public int on(int antennaNumber, bool maintainHostMode)
        {
            return on(antennaNumber, maintainHostMode, false);
        }

        /// <summary> Switch on specified antenna to operating mode <code>RF_OMNORMAL</code>. The indtended
        /// antenna will be affected by next reader command only, no
        /// extra hold of this antenna state.</summary>
        /// <returns><list type="bullet"><item>
        /// 	0: Success.
        /// </item>
        /// <item>
        /// 0 &lt;: No success. The value could help you to debug the problem.
        /// </item>
        /// </list></returns>
        /// <exception cref="UnexpectedReturnValueFromNativeMethodException">
        ///  Thrown if internal native method returns with error. 
        /// </exception>
        public int on(int antennaNumber)
        {
            return on(antennaNumber, false, false);
        }
		
		/// <summary> Reads noise level of the specified antenna.</summary>
		/// 
		/// <param name="noiseLevel">The structure holding all information about the noise level.</param>
		/// <returns><list type="bullet"><item>
		/// 0: Success.
		/// </item>
		/// <item>
		/// 0 &lt;: No success. The value could help you to debug the problem.
		/// </item>
		/// </list></returns>
		/// <exception cref="UnexpectedReturnValueFromNativeMethodException">
		///  Thrown if internal native method returns with error. 
		/// </exception>
		public int getNoiseLevel(NoiseLevel noiseLevel)
		{
			return NativeMethods.nortavio_rf_getNoiseLevel(readerHandle, ref noiseLevel.internalNoiseLevel);
		}
	}
}
