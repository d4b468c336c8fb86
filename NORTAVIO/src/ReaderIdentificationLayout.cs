namespace NORTAVIO
{
	public class  ReaderIdentificationLayout
	{
		internal Native_NORTAVIO_ReaderIdentificationLayout internalReaderIdentificationLayout;
		
		public ReaderIdentificationLayout()
		{
			clear();
		}
		
		/*
		<summary>
		Clears all members of the structure.
		</summary>
		*/
		public void clear()
		{
			internalReaderIdentificationLayout.m_layoutConfiguration = 0;
		}
		
		/*
		<summary>
		Gets the parameter status from the structure.
		</summary>
		*/
		public bool isEmpty()
		{
			return 0 == internalReaderIdentificationLayout.m_layoutConfiguration;
		}
		
		/*
		<summary>
		Gets the date parameter status from the structure.  (Bit: 0)
		</summary>
		*/
		public bool isDate()
		{
			return isBit(internalReaderIdentificationLayout.m_layoutConfiguration, 0);
		}
		
		/*
		<summary>
		Gets the time parameter status from the structure.  (Bit: 1)
		</summary>
		*/
		public bool isTime()
		{
			return isBit(internalReaderIdentificationLayout.m_layoutConfiguration, 1);
		}
		
		/*
		<summary>
		Gets the macAddress parameter status from the structure. (Bit: 26)
		</summary>
		*/
		public bool isMacAddress()
		{
			return isBit(internalReaderIdentificationLayout.m_layoutConfiguration, 26);
		}
		
		/*
		<summary>
		Gets the customerReaderId parameter status from the structure. (Bit: 27)
		</summary>
		*/
		public bool isCustomerReaderId()
		{
			return isBit(internalReaderIdentificationLayout.m_layoutConfiguration, 27);
		}
		
		/*
		<summary>
		Gets the customerLocation parameter status from the structure. (Bit: 28)
		</summary>
		*/
		public bool isCustomerLocation()
		{
			return isBit(internalReaderIdentificationLayout.m_layoutConfiguration, 28);
		}
		
		/*
		<summary>
		Gets the customerField1 parameter status from the structure. (Bit: 29)
		</summary>
		*/
		public bool isCustomerField1()
		{
			return isBit(internalReaderIdentificationLayout.m_layoutConfiguration, 29);
		}
		
		/*
		<summary>
		Gets the customerField2 parameter status from the structure. (Bit: 30)
		</summary>
		*/
		public bool isCustomerField2()
		{
			return isBit(internalReaderIdentificationLayout.m_layoutConfiguration, 30);
		}
		
		/*
		<summary>
		Sets the date parameter in the structure. (Bit: 0)
		</summary>
		*/
		public void useDate(bool on)
		{
			setBit(ref internalReaderIdentificationLayout.m_layoutConfiguration, 0, on);
		}
		
		/*
		<summary>
		Sets the time parameter in the structure. (Bit: 1)
		</summary>
		*/
		public void useTime(bool on)
		{
			setBit(ref internalReaderIdentificationLayout.m_layoutConfiguration, 1, on);
		}
		
		/*
		<summary>
		Sets the macAddress parameter in the structure. (Bit: 26)
		</summary>
		*/
		public void useMacAddress(bool on)
		{
			setBit(ref internalReaderIdentificationLayout.m_layoutConfiguration, 26, on);
		}
		
		/*
		<summary>
		Sets the customerReaderId parameter in the structure.  (Bit: 27)
		</summary>
		*/
		public void useCustomerReaderId(bool on)
		{
			setBit(ref internalReaderIdentificationLayout.m_layoutConfiguration, 27, on);
		}
		
		/*
		<summary>
		Sets the customerLocation parameter in the structure.  (Bit: 28)
		</summary>
		*/
		public void useCustomerLocation(bool on)
		{
			setBit(ref internalReaderIdentificationLayout.m_layoutConfiguration, 28, on);
		}
		
		/*
		<summary>
		Sets the customerField1 parameter in the structure. (Bit: 29)
		</summary>
		*/
		public void useCustomerField1(bool on)
		{
			setBit(ref internalReaderIdentificationLayout.m_layoutConfiguration, 29, on);
		}
		
		/*
		<summary>
		Sets the customerField2 parameter in the structure. (Bit: 30)
		</summary>
		*/
		public void useCustomerField2(bool on)
		{
			setBit(ref internalReaderIdentificationLayout.m_layoutConfiguration, 30, on);
		}
		
		
		/*
		<summary>
		Gets the layoutConfiguration parameter from the structure. (Bit: 31-0)
		</summary> 
		*/
		public uint layoutConfiguration()
		{
			return internalReaderIdentificationLayout.m_layoutConfiguration;
		}
		
		public void setLayoutConfiguration(uint layout)
		{
			uint deprecatedBit = 0x1;
			deprecatedBit <<= 25;
			
			internalReaderIdentificationLayout.m_layoutConfiguration = layout & ~deprecatedBit;
		}
		
		/*
		<summary>
		Gets the bit status from the structure.
		</summary>
		*/
		private static bool isBit(uint layout, int bit)
		{
			var mask = new uint();
			mask = 0x1;
			mask <<= bit;
			
			return ((layout & mask) != 0);
		}
		
		/*
		<summary>
		Sets the bit status in the structure.
		</summary>
		*/
		private static void setBit(ref uint layout, int bit, bool on)
		{
			var mask = new uint();
			mask = 0x1;
			mask <<= bit;
			
			if (on) {
				layout |= mask;
			}
			else {
				layout &= ~mask;
			}
		}
	}
}
