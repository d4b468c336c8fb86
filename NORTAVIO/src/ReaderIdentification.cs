using System;

namespace NORTAVIO
{
	public class  ReaderIdentification
	{
		internal Native_NORTAVIO_ReaderIdentification internalReaderIdentification;

		private ConfigId m_configId;
		private DateTime m_dateTime;
		
		internal ReaderIdentification(ref Native_NORTAVIO_ReaderIdentification nativeReaderIdentification)
		{
			internalReaderIdentification = nativeReaderIdentification;
			
			m_configId = new ConfigId(ref internalReaderIdentification.m_configId);
			
			m_dateTime = new DateTime(ref internalReaderIdentification.m_dateTime);
		}
		
		/*
		*
		* Gets a dateTime parameter.
		*
		*/
		public DateTime dateTime()
		{
			return m_dateTime;
		}
		
		/*
		<summary>
		Gets the device id from the structure.
		</summary>
		*/
		public uint deviceId()
		{
			return internalReaderIdentification.m_deviceId;
		}

		/*
		<summary>
		Gets the major firmware version from the structure.
		</summary>
		*/
		public byte majVer()
		{
			return internalReaderIdentification.m_majVer;
		}

		/*
		<summary>
		Gets the minor firmware version from the structure.
		</summary>
		*/
		public byte minVer()
		{
			return internalReaderIdentification.m_minVer;
		}

		/*
		<summary>
		Gets the device specific firmware version from the structure.
		</summary>
		*/
		public byte devVer()
		{
			return internalReaderIdentification.m_devVer;
		}

		/*
		<summary>
		Gets the hardware type from the structure.
		</summary>
		*/
		public byte hwType()
		{
			return internalReaderIdentification.m_hwType;
		}

		/*
		<summary>
		Gets the software type from the structure.
		</summary>
		*/
		public byte swType()
		{
			return internalReaderIdentification.m_swType;
		}

		/*
		<summary>
		Gets the transponder type from the structure.
		</summary>
		*/
		public ushort trType()
		{
			return internalReaderIdentification.m_trType;
		}

		/*
		<summary>
		Gets the reader’s receive buffer data size from the structure.
		</summary>
		*/
		public ulong rxBufferSize()
		{
			return (ulong)internalReaderIdentification.m_rxBufferSize;
		}

		/*
		<summary>
		Gets the reader’s transmit buffer data size from the structure.
		</summary>
		*/
		public ulong txBufferSize()
		{
			return (ulong)internalReaderIdentification.m_txBufferSize;
		}

		/*
		<summary>
		Gets the UHF transponder type from the structure.
		</summary>
		*/
		public ushort uhfTrType()
		{
			return internalReaderIdentification.m_uhfTrType;
		}

		/*
		<summary>
		Gets the PCB revision from the structure.
		</summary>
		*/
		public byte readerRevision()
		{
			return internalReaderIdentification.m_readerRevision;
		}

		/*
		<summary>
		Gets the reader assembly number from the structure.
		</summary>
		*/
		public byte readerAssembly()
		{
			return internalReaderIdentification.m_readerAssembly;
		}

		/*
		<summary>
		Gets the frame support from the structure.
		</summary>
		*/
		public  byte frameSupport()
		{
			return internalReaderIdentification.m_frameSupport;
		}

		
		/*
		<summary>
		Gets the readerConfigID parameter from the structure.
		</summary>
		*/
		public ConfigId configId()
		{
			return m_configId;
		}

		/*
		<summary>
		Gets the customerReaderId parameter from the structure.
		</summary>
		*/
		public string customerReaderId()
		{
			return internalReaderIdentification.m_customerReaderId;
		}
		
		/*
		<summary>
		Gets the customerLocation parameter from the structure.
		</summary>
		*/
		public string customerLocation()
		{
			return internalReaderIdentification.m_customerLocation;
		}

		
		/*
		<summary>
		Gets the customerField1 parameter from the structure.
		</summary>
		*/
		public string customerField1()
		{
			return internalReaderIdentification.m_customerField1;
		}

		/*
		<summary>
		Gets the customerField2 parameter from the structure.
		</summary>
		*/
		public string customerField2()
		{
			return internalReaderIdentification.m_customerField2;
		}

		/*
		<summary>
		Directly builds the reader type from the readerAssembly and the swType.
		</summary>
		*/
		public uint readerType()
		{
			return ReaderInfo.buildReaderType(internalReaderIdentification.m_readerAssembly, internalReaderIdentification.m_swType);
		}
		
		/*
		<summary>
		Converts the reader type to a readable string.
		</summary>
		*/
		public string readerTypeToString()
		{
			return ReaderType.toString(readerType());
		}

		/*
		<summary>
		Converts the deviceId parameter to a hexadecimal string.
		</summary>
		*/
		public string deviceIdToHexString() {
			uint devId = internalReaderIdentification.m_deviceId;
			return (devId.ToString("X8"));
		}

		/*
		<summary>
		Gets the validation status of the reader identification.
		</summary>
		*/
		public bool isValid()
		{
			return (readerType() > 0) && (internalReaderIdentification.m_deviceId != 0);
		}
		
		/*
		<summary>
		Gets the unknown frame support from the structure.
		</summary>
		*/		
		public bool isFrameSupportUnknown()
		{
			return (internalReaderIdentification.m_frameSupport == 0);
		}
		
		/*
		<summary>
		Gets the advanced frame support from the structure.
		</summary>
		*/
		public bool isAdvancedFrameSupported()
		{
			return (internalReaderIdentification.m_frameSupport & 2) != 0;
		}
		
		/*
		<summary>
		Gets the enhanced frame support from the structure.
		</summary>
		*/
		public bool isEnhancedFrameSupported()
		{
			return (internalReaderIdentification.m_frameSupport & 4) != 0;
		}
		
		/*
		<summary>
		Returns the complete version as a string.
		</summary>
		*/
		public string versionToString()
		{
			return NORTAVIO.Internal.FeLibVersion.buildString(2,
			                                              internalReaderIdentification.m_majVer,
			                                              internalReaderIdentification.m_minVer,
			                                              internalReaderIdentification.m_devVer);
		}	
	}
}
