namespace NORTAVIO
{
	/// <summary>Wrapper around C type <code>SmartCardItem</code>.</summary>
	/// <remarks> 
	/// <para>Holds the identifier of a SmartCard with its slot number and slot type. If an empty slot needs to be
	/// polled then its slot type value is empty = 0. As soon a SmartCard inserted the slot type changes to empty =
	/// 1.If a SmartCard device has persistent data (nad, activation) then it is listed as well.</para></remarks> 
	public class SmartCardItem
	{
        internal Native_NORTAVIO_SmartCardItem internalSmartCardItem;

        /// <summary>Slot type code.</summary>
        public enum SmartCardSlotType { Empty, Inserted };

        /// <summary>Creates an instance with its default values.</summary>
        public SmartCardItem() 
            : this(0, SmartCardSlotType.Empty)
        {
        }

        /// <summary>Creates an instance by assigning specified values.</summary>
        /// <param name="slotNumber">Slot number.</param>
        /// <param name="type">Slot typ.</param>
        public SmartCardItem(int slotNumber, SmartCardSlotType type)
        {
            internalSmartCardItem.m_slotNumber = slotNumber;
            internalSmartCardItem.m_slotType = type;
            internalSmartCardItem.m_nad = -1;
        }

        /// <returns>Gets the slot number.</returns>
        public int slotNumber()
		{
			return internalSmartCardItem.m_slotNumber;
		}

        /// <returns>Gets the slot type.</returns>
		public SmartCardSlotType slotType()
        {
            return internalSmartCardItem.m_slotType;
        }

        /// <summary>Gets the configured persistent node address (NAD) code for SmartCard.</summary>
        /// <returns>The value of the configured node address. The value <code>-1</code> shows an error
        /// or a none configured settings of the SmartCard.</returns>
        public int nad()
        {
            return internalSmartCardItem.m_nad;
        }

        /// <summary>Removes any configured persistent NAD service for this SmartCard.</summary>
        public void setNoNad()
        {
            internalSmartCardItem.m_nad = -1;
        }

        /// <summary>Sets reader's NAD data service of this SmartCard with persistent store.</summary>
        public void setNad(int nad)
        {
            internalSmartCardItem.m_nad = nad;
        }

        /// <summary>Checks if this SmartCard has persistent feature service turned on.</summary>
        ///
        /// <returns>Shows the one of two states:
        /// <list type="bullet">
        ///     <item><code>true</code>: if current SmartCard has node address (NAD) feature.</item>
        ///     <item><code>false</code>: current SmartCard has no NAD or not listed yet.</item>
        /// </list>
        /// </returns>
        public bool isNadEnabled()
        {
            return (internalSmartCardItem.m_nad >= 0);
        }

        /// <summary>Shows the minimal validation checks of the SmartCard.</summary>
        /// <returns>
        /// <list type="bullet">
        ///     <item><code>true</code>: SmartCard is valid and meets the minimal criteria.</item>
        ///     <item><code>false</code>: not valid.</item>
        /// </list>
        /// </returns>
        public bool isValid()
        {
            return (slotNumber() > 0 && slotType() != SmartCardSlotType.Empty);
        }
	}
}
