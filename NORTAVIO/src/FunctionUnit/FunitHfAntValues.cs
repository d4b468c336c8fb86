/*
 * Stores capacity values and a packed tuning-state value that getAntennaValues fills in, and
 * decodes that value with bit masks.
 */
namespace NORTAVIO.FunctionUnit
{
	/*
	 * Container class to store capacity values and the tuning state of the tuner.
	 */
	public class FunitHfAntValues
	{
		public const int StateCxOk	  =   0;
		public const int StateCxWarn  =   1;
		public const int StateCxNeedTune = 2;

		// Struct must be assigned directly. Private member would not work.
		internal Native_NORTAVIO_FunctionUnit_FunitHfAntValues internalFunitHfAntValues;

		public FunitHfAntValues()
		{
			clear();
		}

		public uint c1()          { return internalFunitHfAntValues.m_c1; }
		public uint c2()          { return internalFunitHfAntValues.m_c2; }
		public uint r()           { return internalFunitHfAntValues.m_r; }
		public uint phi()         { return internalFunitHfAntValues.m_phi; }
		public int tuningState() { return internalFunitHfAntValues.m_tuningState; }

		/*
		 * Returns if this  value object is valid.
		 * An value object ist valid if its tuning state is not negative.
		 */
		public bool isValid()
		{
			return (tuningState() >= 0);
		}


		/*
		 * Returns if receiver antenna is switched to tuner-mode or antsw-mode.
		 * This flag can not be retrieved by the tuning results of FunctionUnit,
		 * since it does not belongs to a tuning cycle.
		 *
		 * return True if the receiver antenna is in antsw-mode.
		 */
		public bool isAntSwitch()
		{
			// Bit 7 (0x80) clear means antsw mode. For example, state 0x86 has this bit set, so
			// this returns false.
			return ( (tuningState() & 0x80) == 0 );
		}


		/*
		 * Returns true if the capacity states are ok.
		 */
		public bool areCapacitiesOk()
		{
			// The mask is 0x10 | 0x20 = 0x30, so bits 4 and 5 must both be clear. A cleared object
			// with state -1 has them set and reports false.
			return ( (tuningState() & (StateCxWarn << 4 | StateCxNeedTune << 4)) == 0);
		}

		/*
		 * Returns the tuning state of capacity one (1).
		 *
		 * \return One of:
		 * #FunitHfAntValues::StateCxOk
		 * #FunitHfAntValues::StateCxWarn
		 * #FunitHfAntValues::StateCxNeedTune
		 */
		public int c1TuningState()
		{
			// The mask is 0x03 with no shift. For example, state 0x86 gives 0x86 & 0x03 = 2, which
			// is StateCxNeedTune.
			return ( (tuningState() & (StateCxNeedTune << 0 | StateCxWarn << 0)) ) >> 0;
		}


		/*
		 * Returns the tuning state of capacity two (2).
		 *
		 * \return One of:
		 * #FunitHfAntValues::StateCxOk
		 * #FunitHfAntValues::StateCxWarn
		 * #FunitHfAntValues::StateCxNeedTune
		 */
		public int c2TuningState()
		{
			// The mask is 0x0C, shifted down by 2. For example, state 0x86 gives 0x04 >> 2 = 1,
			// which is StateCxWarn.
			return ( ((tuningState()) & (StateCxNeedTune << 2 | StateCxWarn << 2) ) ) >> 2;
		}

		/*
		 * Clears values
		 */
		public void clear()
		{
			// Maximum values and a tuning state of -1 mark the object as unfilled, so isValid
			// returns false until a native call writes it.
			internalFunitHfAntValues.m_c1 = uint.MaxValue;
			internalFunitHfAntValues.m_c2 = uint.MaxValue;
			internalFunitHfAntValues.m_r = uint.MaxValue;
			internalFunitHfAntValues.m_phi = uint.MaxValue;
			internalFunitHfAntValues.m_tuningState = -1;
		}
	};
}
