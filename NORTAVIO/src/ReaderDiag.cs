/*
 * Exposes reader diagnostic data held in one native structure, readerDiagWithReport, through
 * eleven nested accessor classes. ReaderDiag's constructor gives each accessor itself as parent.
 * Each accessor reaches its own sub-structure through ref-returning helpers that end in
 * internalReaderDiag(), so reads and clear() writes act on that shared storage in place, not on
 * copies. Bit-test methods mask a raw flag field and report whether one bit is set. Most accessors
 * render text through toReport(), which calls getPartialReport with a fixed mode number; the
 * native library fills a StringBuilder, and a negative result raises an exception.
 */
using System;
using System.Text;


namespace NORTAVIO
{
	
	/*
	<summary>
	NORTAVIO.ReaderDiag class encapsulates the Native_NORTAVIO_ReaderDiag structure.
	</summary>
	*/
	
	public class  ReaderDiag
	{
		
		/*
		<summary>
		Gets the report string of the parameters which are set by the reader diagnostic method.
		</summary>
		*/
		public string getReport()
		{
			// Returns the report text exactly as stored in readerDiagWithReport; no code in this
			// class writes it, so it holds whatever the native side last placed there.
			return readerDiagWithReport.report;
		}
		
		/*
		<summary>
		Gets the informational string containing the parameters which are set by the specified reader diagnostic sub method.
		</summary>
		*/
		public string getPartialReport(int mode)
		{
			// The 2048-character capacity is passed to the native call as the buffer size, so the
			// library knows how much text the builder can take.
			StringBuilder  report = new StringBuilder (2048);
			// readerDiagWithReport is passed by reference, so the native side reads the current
			// diagnostic data, including fields reset by the nested clear() methods.
			int retVal = NativeMethods.nortavio_readerDiag_getPartialReport(ref readerDiagWithReport, report, (UIntPtr) report.Capacity, mode);
			
			// Only negative results count as failures; zero or any positive value falls through,
			// and the builder's text is returned.
			if (retVal < 0)
				throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_readerDiag_getPartialReport");
			
			return report.ToString();
		}
		
		
		/// <summary>
		/// Returns a reference into readerDiagWithReport rather than a copy; every parent-bound
		/// accessor goes through it, so their writes change this object's data.
		/// </summary>
		internal ref Native_NORTAVIO_ReaderDiag internalReaderDiag()
		{
			return ref readerDiagWithReport.readerDiag;
		}
		
		
		
		/// <summary>
		/// These getters hand out the accessor objects built in the constructor, so repeated calls
		/// return the same instances.
		/// </summary>
		public DiagStatus diagStatus()
		{
			return m_diagStatus;
		}
		public ExtMuxStatus extMuxStatus()
		{
			return m_extMuxStatus;
		}
		public ErrorAndDecoderStatus errorAndDecoderStatus()
		{
			return m_errorAndDecoderStatus;
		}
		public ExtMuxOutStatus extMuxOutStatus()
		{
			return m_extMuxOutStatus;
		}
		public MaxStatus maxStatus()
		{
			return m_maxStatus;
		}
		public PRH200_Status prh200_Status()
		{
			return m_prh200_Status;
		}
		public LR2500B_AntTuningStatus lr2500b_AntTuningStatus()
		{
			return m_lr2500b_AntTuningStatus;
		}
		public LRU500i_HardwareSwitches lru500i_HardwareSwitches()
		{
			return m_lru500i_HardwareSwitches;
		}
		public BatteryStatus batteryStatus()
		{
			return m_batteryStatus;
		}
		public FwStatus fwStatus()
		{
			return m_fwStatus;
		}
		public CfgChange cfgChange()
		{
			return m_cfgChange;
		}
		
		
		private DiagStatus m_diagStatus;
		
		private ExtMuxStatus m_extMuxStatus;
		
		private ErrorAndDecoderStatus m_errorAndDecoderStatus;
		
		private ExtMuxOutStatus m_extMuxOutStatus;
		
		private MaxStatus m_maxStatus;
		
		private PRH200_Status m_prh200_Status;
		
		private LR2500B_AntTuningStatus m_lr2500b_AntTuningStatus;
		
		private LRU500i_HardwareSwitches m_lru500i_HardwareSwitches;
		
		private BatteryStatus m_batteryStatus;
		
		private FwStatus m_fwStatus;
		
		private CfgChange m_cfgChange;
		
		
		/// <summary>
		/// Single storage shared by ReaderDiag and its parent-bound accessors; getPartialReport and
		/// every accessor getter read from it.
		/// </summary>
		internal Native_NORTAVIO_ReaderDiagWithReport readerDiagWithReport;
		
		/// <summary>
		/// Binding each accessor to this instance makes all of them view the same
		/// readerDiagWithReport; the accessor fields are never reassigned afterwards.
		/// </summary>
		public ReaderDiag()
		{
			m_diagStatus = new DiagStatus(this);
			m_extMuxStatus = new ExtMuxStatus(this);
			m_errorAndDecoderStatus = new ErrorAndDecoderStatus(this);
			m_extMuxOutStatus = new ExtMuxOutStatus(this);
			m_maxStatus = new MaxStatus(this);
			m_prh200_Status = new PRH200_Status(this);
			m_lr2500b_AntTuningStatus = new LR2500B_AntTuningStatus(this);
			m_lru500i_HardwareSwitches = new LRU500i_HardwareSwitches(this);
			m_batteryStatus = new BatteryStatus(this);
			m_fwStatus = new FwStatus(this);
			m_cfgChange = new CfgChange(this);
		}
		
		
		/// <summary>
		/// Reads the reader type straight from the nested native structure; unlike the
		/// sub-structures, it has no validity flag of its own.
		/// </summary>
		public uint readerType()
		{
			return internalReaderDiag().m_readerType;
		}

		/// <summary>
		/// Works in two modes: when bound to a ReaderDiag it views the parent's m_diagStatus, and
		/// when built with the internal parameterless constructor it owns a standalone structure.
		/// </summary>
		public class DiagStatus
		{
			/// <summary>
			/// Used only when parent is null; a parent-bound instance leaves this field at its
			/// default and never touches it.
			/// </summary>
			internal Native_NORTAVIO_ReaderDiag_DiagStatus m_internalDiagStatus;
				
			private ReaderDiag parent;
			
			/// <summary>
			/// Only code inside the library can create a standalone DiagStatus; it starts with a
			/// freshly created structure of its own.
			/// </summary>
			internal DiagStatus()
			{
				parent = null;
				m_internalDiagStatus = new Native_NORTAVIO_ReaderDiag_DiagStatus();
			}
			
			/// <summary>
			/// Picks the backing storage on every call, so the flag getters and clear() behave the
			/// same way in both modes.
			/// </summary>
			internal ref Native_NORTAVIO_ReaderDiag_DiagStatus internalDiagStatus()
			{
				if (parent == null) {
					return ref m_internalDiagStatus;
				}
				else {
					return ref parent.internalReaderDiag().m_diagStatus;
				}
			}
			
			internal DiagStatus(ReaderDiag parent)
			{
				this.parent = parent;
			}
			/*
			<summary>
			Gets the validation status of the DiagStatus structure.
			</summary>
			*/
			public bool isValid()
			{
				return internalDiagStatus().m_isValid;
			}
	
			/*
			<summary>
			Gets flags A parameter from the structure.
			</summary>
			*/
			public byte flagsA()
			{
				return internalDiagStatus().m_flagsA;
			}
	
			/*
			<summary>
			Gets flags B parameter from the structure.
			</summary>
			*/
			public byte flagsB()
			{
				return internalDiagStatus().m_flagsB;
			}
	
			/*
			<summary>
			Gets the flags A-RfHardware status from the structure.
			</summary>
			*/
			public bool isFlagsA_RfHardware()
			{
				// Each isFlagsA_ method tests one bit of flagsA. For flagsA 0x05 (1 + 4),
				// isFlagsA_RfHardware and isFlagsA_RfPhaseErrorLess are true and the other six are
				// false.
				return (flagsA() & (byte)(1)) != 0;
			}
			/*
			<summary>
			Gets the flags A-RfNoise status from the structure.
			</summary>
			*/
			public bool isFlagsA_RfNoise()
			{
				return (flagsA() & (byte)(2)) != 0;
			}
			/*
			<summary>
			Gets the flags A-RfPhaseErrorLess status from the structure.
			</summary>
			*/
			public bool isFlagsA_RfPhaseErrorLess()
			{
				return (flagsA() & (byte)(4)) != 0;
			}
			/*
			<summary>
			Gets the flags A-RfPhaseErrorMore status from the structure.
			</summary>
			*/
			public bool isFlagsA_RfPhaseErrorMore()
			{
				return (flagsA() & (byte)(8)) != 0;
			}
			/*
			<summary>
			Gets the flags A-RfPowerAmp status from the structure.
			</summary>
			*/
			public bool isFlagsA_RfPowerAmp()
			{
				return (flagsA() & (byte)(16)) != 0;
			}
			/*
			<summary>
			Gets the flags A-TempWarning status from the structure.
			</summary>
			*/
			public bool isFlagsA_TempWarning()
			{
				return (flagsA() & (byte)(32)) != 0;
			}
			/*
			<summary>
			Gets the flags A-SyncTimeout status from the structure.
			</summary>
			*/
			public bool isFlagsA_SyncTimeout()
			{
				return (flagsA() & (byte)(64)) != 0;
			}
			/*
			<summary>
			Gets the flags A-TempAlarm status from the structure.
			</summary>
			*/
			public bool isFlagsA_TempAlarm()
			{
				return (flagsA() & (byte)(128)) != 0;
			}
			/*
			<summary>
			Gets the flags B-UHFRfPhaseErrorAnt 1 status from the structure.
			</summary>
			*/
			public bool isFlagsB_Uhf_RfPhaseErrorAnt1()
			{
				// The UHF and HF getters below test the same low three bits of flagsB. For
				// example, flagsB 0x02 makes both isFlagsB_Uhf_RfPhaseErrorAnt2 and
				// isFlagsB_Hf_DatStatus true, so the caller chooses which set applies.
				return (flagsB() & (byte)(1)) != 0;
			}
			/*
			<summary>
			Gets the flags B-UHFRfPhaseErrorAnt 2 status from the structure.
			</summary>
			*/
			public bool isFlagsB_Uhf_RfPhaseErrorAnt2()
			{
				return (flagsB() & (byte)(2)) != 0;
			}
			/*
			<summary>
			Gets the flags B-UHFRfPhaseErrorAnt 3 status from the structure.
			</summary>
			*/
			public bool isFlagsB_Uhf_RfPhaseErrorAnt3()
			{
				return (flagsB() & (byte)(4)) != 0;
			}
			/*
			<summary>
			Gets the flags B-UHFRfPhaseErrorAnt 4 status from the structure.
			</summary>
			*/
			public bool isFlagsB_Uhf_RfPhaseErrorAnt4()
			{
				return (flagsB() & (byte)(8)) != 0;
			}
			/*
			<summary>
			Gets the flags B-HFMuxStatus status from the structure.
			</summary>
			*/
			public bool isFlagsB_Hf_MuxStatus()
			{
				return (flagsB() & (byte)(1)) != 0;
			}
			/*
			<summary>
			Gets the flags B-HFDatStatus status from the structure.
			</summary>
			*/
			public bool isFlagsB_Hf_DatStatus()
			{
				return (flagsB() & (byte)(2)) != 0;
			}
			/*
			<summary>
			Gets the flags B-HFDCAntError status from the structure.
			</summary>
			*/
			public bool isFlagsB_Hf_DCAntError()
			{
				return (flagsB() & (byte)(4)) != 0;
			}
			
			
			/*
			<summary>
			Gets the parameter of the structure converted into readable string.
			</summary>
			*/
			public string toReport()
			{
				// A standalone instance has no parent to ask for native text, so it returns an
				// empty string without calling the library.
				if (parent != null) {
					return parent.getPartialReport(1);
				}
				
				return "";
				
			}
			
			/*
			<summary>
			Clears all members of the structure.
			</summary>
			*/
			public void clear()
			{
				// Writes through the ref helper, so the reset lands in the parent's shared
				// structure, or in the instance's own structure when there is no parent.
				internalDiagStatus().m_isValid = false;
	
				internalDiagStatus().m_flagsA = (byte) 0;
				internalDiagStatus().m_flagsB = (byte) 0;
			}
		}
		
		public class ExtMuxStatus
		{
			private ReaderDiag parent;
			
			internal ExtMuxStatus(ReaderDiag parent)
			{
				this.parent = parent;
			}
		
			internal ref Native_NORTAVIO_ReaderDiag_ExtMuxStatus internalExtMuxStatus()
			{
				return ref parent.internalReaderDiag().m_extMuxStatus;
			}
			
			public bool isValid()
			{
				return internalExtMuxStatus().m_isValid;
			}
	
			public byte[] data()
			{
				// The size field is converted to int via uint, and that many bytes are copied into
				// a new array. A zero size gives an empty array; a size beyond the length of
				// m_data makes Array.Copy throw.
				int dataSize = (int)(uint)internalExtMuxStatus().m_dataSize;
				byte[] dummy = new byte[dataSize];
				Array.Copy(internalExtMuxStatus().m_data, 0, dummy, 0, dataSize);
				// The caller gets a fresh array, so changing it does not alter the native data.
				return dummy;
					
			}
	
			public string toReport()
			{
				return parent.getPartialReport(3);
			}
		}

		public class ErrorAndDecoderStatus
		{
			private ReaderDiag parent;
			
			
			internal ErrorAndDecoderStatus(ReaderDiag parent)
			{
				this.parent = parent;
			}
		
			
			internal ref Native_NORTAVIO_ReaderDiag_ErrorAndDecoderStatus internalErrorAndDecoderStatus()
			{
				return ref parent.internalReaderDiag().m_errorAndDecoderStatus;
			}
			
			
			public bool isValid()
			{
				return internalErrorAndDecoderStatus().m_isValid;
			}
			
			public byte intErrorA()
			{
				return internalErrorAndDecoderStatus().m_intErrorA;
			}
			
			public byte intErrorB()
			{
				return internalErrorAndDecoderStatus().m_intErrorB;
			}

	
			/// <summary>
			/// Bit 1 of intErrorA belongs to isIntErrorA_IoExpander further down. Bit 8 is tested
			/// only by the HyWEARcompact WiFiBluetooth getter, and bit 128 has no getter.
			/// </summary>
			public bool isIntErrorA_DcOut()
			{
				return (intErrorA() & (byte)(2)) != 0;
			}
			public bool isIntErrorA_UsbImax()
			{
				return (intErrorA() & (byte)(4)) != 0;
			}
			public bool isIntErrorA_Led()
			{
				return (intErrorA() & (byte)(16)) != 0;
			}
			public bool isIntErrorA_Tag()
			{
				return (intErrorA() & (byte)(32)) != 0;
			}
			public bool isIntErrorA_List()
			{
				return (intErrorA() & (byte)(64)) != 0;
			}
			public bool isIntErrorB_EepromDevice1()
			{
				return (intErrorB() & (byte)(1)) != 0;
			}
			public bool isIntErrorB_EepromDevice2()
			{
				return (intErrorB() & (byte)(2)) != 0;
			}
			public bool isIntErrorB_HwFilter()
			{
				return (intErrorB() & (byte)(4)) != 0;
			}
			public bool isIntErrorB_RfDecoder()
			{
				return (intErrorB() & (byte)(8)) != 0;
			}
			public bool isIntErrorB_ParaMismatch()
			{
				return (intErrorB() & (byte)(16)) != 0;
			}
			public bool isIntErrorB_PeopleCounter()
			{
				return (intErrorB() & (byte)(32)) != 0;
			}
			public bool isIntErrorB_RealTimeClock()
			{
				return (intErrorB() & (byte)(64)) != 0;
			}
			public bool isIntErrorB_Adc()
			{
				return (intErrorB() & (byte)(128)) != 0;
			}
	
			/// <summary>
			/// These HyWEARcompact getters reuse bits that the general getters above also test. For
			/// example, intErrorA 0x12 (2 + 16) makes isIntErrorA_DcOut, isIntErrorA_Led,
			/// TriggerLockStatus and AccelerationSensor all true.
			/// </summary>
			public bool isIntErrorA_HyWEARcompact_TriggerLockStatus()
			{
				return (intErrorA() & (byte)(2)) != 0;
			}
			public bool isIntErrorA_HyWEARcompact_Barcode()
			{
				return (intErrorA() & (byte)(4)) != 0;
			}
			public bool isIntErrorA_HyWEARcompact_WiFiBluetooth()
			{
				return (intErrorA() & (byte)(8)) != 0;
			}
			public bool isIntErrorA_HyWEARcompact_AccelerationSensor()
			{
				return (intErrorA() & (byte)(16)) != 0;
			}
			public bool isIntErrorA_HyWEARcompact_Battery()
			{
				return (intErrorA() & (byte)(32)) != 0;
			}
			/// <summary>
			/// intErrorB bit 1 is shared with isIntErrorB_EepromDevice1. The HyWEARcompact
			/// RfDecoder getter tests bit 4, the same bit as isIntErrorB_HwFilter, while the
			/// general RfDecoder getter tests bit 8.
			/// </summary>
			public bool isIntErrorB_HyWEARcompact_Eeprom()
			{
				return (intErrorB() & (byte)(1)) != 0;
			}
			public bool isIntErrorB_HyWEARcompact_RfDecoder()
			{
				return (intErrorB() & (byte)(4)) != 0;
			}
			
			public string toReport()
			{
				return parent.getPartialReport(4);
			}
			
			public bool isIntErrorA_IoExpander()
			{
				return (intErrorA() & (byte)(1)) != 0;
			}
			
			/*
			<summary>
			Clears all members of the structure.
			</summary>
			*/
			public void clear()
			{
				// Resets the validity flag and both error bytes in the parent's structure, so
				// every intError getter reads false afterwards.
				internalErrorAndDecoderStatus().m_isValid = false;
	
				internalErrorAndDecoderStatus().m_intErrorA = (byte) 0;
				internalErrorAndDecoderStatus().m_intErrorB = (byte) 0;
			}
		}
		
		/// <summary>
		/// Like ExtMuxStatus, it offers no clear(), so its data can only be read, copied out and
		/// reported.
		/// </summary>
		public class ExtMuxOutStatus
		{
			private ReaderDiag parent;
			
			internal ExtMuxOutStatus(ReaderDiag parent)
			{
				this.parent = parent;
			}
		
		
			internal ref Native_NORTAVIO_ReaderDiag_ExtMuxOutStatus internalExtMuxOutStatus()
			{
				return ref parent.internalReaderDiag().m_extMuxOutStatus;
			}
			
			
			public bool isValid()
			{
				return internalExtMuxOutStatus().m_isValid;
			}
	
			public byte[] data()
			{
				// Same copy rule as ExtMuxStatus.data(): m_dataSize bytes go into a new array, and
				// that size must not exceed the length of m_data.
				int dataSize = (int)(uint)internalExtMuxOutStatus().m_dataSize;
				byte[] dummy = new byte[dataSize];
				Array.Copy(internalExtMuxOutStatus().m_data, 0, dummy, 0, dataSize);
				return dummy;
			}
	
			public string toReport()
			{
				return parent.getPartialReport(5);
			}
		}
		
		public class MaxStatus
		{
			private ReaderDiag parent;
			
			internal MaxStatus(ReaderDiag parent)
			{
				this.parent = parent;
			}
			
			internal ref Native_NORTAVIO_ReaderDiag_MaxStatus internalMaxStatus()
			{
				return ref parent.internalReaderDiag().m_maxStatus;
			}
			public bool isValid()
			{
				return internalMaxStatus().m_isValid;
			}
	
			/// <summary>
			/// The error field is 16 bits wide. An error of 0x0101 (1 + 256) makes isError_Rtc and
			/// isError_TableOverflow true; bit 32 has no getter.
			/// </summary>
			public ushort error()
			{
				return internalMaxStatus().m_error;
			}
			
			/// <summary>
			/// The native value is pointer-sized, as the UIntPtr values stored by clear() show;
			/// widening it to ulong gives callers the same type in 32-bit and 64-bit processes.
			/// </summary>
			public ulong eventTableCapacity()
			{
				return (ulong)internalMaxStatus().m_eventTableCapacity;
			}
			
			public ulong eventCount()
			{
				return (ulong)internalMaxStatus().m_eventCount;
			}
			
			public bool isError_Rtc()
			{
				return (error() & (ushort)(1)) != 0;
			}
			public bool isError_Metadata()
			{
				return (error() & (ushort)(2)) != 0;
			}
			public bool isError_TimezoneTable()
			{
				return (error() & (ushort)(4)) != 0;
			}
			public bool isError_HolidayTable()
			{
				return (error() & (ushort)(8)) != 0;
			}
			public bool isError_AccessTable()
			{
				return (error() & (ushort)(16)) != 0;
			}
			public bool isError_ReaderConfig()
			{
				return (error() & (ushort)(64)) != 0;
			}
			public bool isError_TableUpdate()
			{
				return (error() & (ushort)(128)) != 0;
			}
			public bool isError_TableOverflow()
			{
				return (error() & (ushort)(256)) != 0;
			}
			
			public string toReport()
			{
				return parent.getPartialReport(6);
			}
	
			/*
			<summary>
			Clears all members of the structure.
			</summary>
			*/
			public void clear()
			{
				internalMaxStatus().m_isValid = false;
	
				internalMaxStatus().m_error = (ushort) 0;
	
				// Pointer-sized fields take an explicit UIntPtr zero rather than a plain integer
				// literal.
				internalMaxStatus().m_eventTableCapacity = (UIntPtr) 0;
				internalMaxStatus().m_eventCount = (UIntPtr) 0;
			}
		}
		
		public class PRH200_Status
		{
			private ReaderDiag parent;
			
			internal PRH200_Status(ReaderDiag parent)
			{
				this.parent = parent;
			}
		
			internal ref Native_NORTAVIO_ReaderDiag_PRH200_Status internalPRH200_Status()
			{
				return ref parent.internalReaderDiag().m_prh200_Status;
			}
	
			public bool isValid()
			{
				return internalPRH200_Status().m_isValid;
			}

			/// <summary>
			/// LED states are passed through as raw bytes, with no decoding in this class.
			/// </summary>
			public byte ledStateHf()
			{
				return internalPRH200_Status().m_ledStateHf;
			}
			public byte ledStateCust()
			{
				return internalPRH200_Status().m_ledStateCust;
			}
			public byte ledStateWlan()
			{
				return internalPRH200_Status().m_ledStateWlan;
			}
			public byte ledStateBat()
			{
				return internalPRH200_Status().m_ledStateBat;
			}
			public byte ledStateMode()
			{
				return internalPRH200_Status().m_ledStateMode;
			}
			
			public string toReport()
			{
				return parent.getPartialReport(7);
			}
			
			/*
			<summary>
			Clears all members of the structure.
			</summary>
			*/
			public void clear()
			{
				internalPRH200_Status().m_isValid = false;

				internalPRH200_Status().m_ledStateHf = (byte) 0;
				internalPRH200_Status().m_ledStateCust = (byte) 0;
				internalPRH200_Status().m_ledStateWlan = (byte) 0;
				internalPRH200_Status().m_ledStateBat = (byte) 0;
				internalPRH200_Status().m_ledStateMode = (byte) 0;
			}
		}
		
		
		/// <summary>
		/// Unlike the other accessors, it has no toReport(), so its readings can only be fetched
		/// field by field.
		/// </summary>
		public class LR2500B_AntTuningStatus
		{
			private ReaderDiag parent;
			
			internal LR2500B_AntTuningStatus(ReaderDiag parent)
			{
				this.parent = parent;
			}
			
			
			internal ref Native_NORTAVIO_ReaderDiag_LR2500B_AntTuningStatus internalLR2500B_AntTuningStatus()
			{
				return ref parent.internalReaderDiag().m_lr2500b_AntTuningStatus;
			}
			
			public bool isValid()
			{
				return internalLR2500B_AntTuningStatus().m_isValid;
			}
			
			public ushort voltage()
			{
				return internalLR2500B_AntTuningStatus().m_voltage;
			}
			public ushort current()
			{
				return internalLR2500B_AntTuningStatus().m_current;
			}
			public ushort phase_mV()
			{
				return internalLR2500B_AntTuningStatus().m_phase_mV;
			}
			/// <summary>
			/// The phase in degrees is signed, unlike the three unsigned readings above, so it may
			/// be negative.
			/// </summary>
			public short phase_deg()
			{
				return internalLR2500B_AntTuningStatus().m_phase_deg;
			}
			
			/*
			<summary>
			Clears all members of the structure.
			</summary>
			*/
			public void clear()
			{
				// Resets all four readings and the validity flag in the parent's shared structure.
				internalLR2500B_AntTuningStatus().m_isValid = false;
	
				internalLR2500B_AntTuningStatus().m_voltage = (ushort) 0;
				internalLR2500B_AntTuningStatus().m_current = (ushort) 0;
				internalLR2500B_AntTuningStatus().m_phase_mV = (ushort) 0;
				internalLR2500B_AntTuningStatus().m_phase_deg = (short) 0;
			}
		}
		
		public class LRU500i_HardwareSwitches
		{
			private ReaderDiag parent;
						
			internal LRU500i_HardwareSwitches(ReaderDiag parent)
			{
				this.parent = parent;
			}
			
			internal ref Native_NORTAVIO_ReaderDiag_LRU500i_HardwareSwitches internalLRU500i_HardwareSwitches()
			{
				return ref parent.internalReaderDiag().m_lru500i_HardwareSwitches;
			}
			
			public bool isValid()
			{
				return internalLRU500i_HardwareSwitches().m_isValid;
			}
			
			/// <summary>
			/// The DIP and settings bytes are returned raw; no bits are interpreted in this class.
			/// </summary>
			public byte dip()
			{
				return internalLRU500i_HardwareSwitches().m_dip;
			}
			public byte settings()
			{
				return internalLRU500i_HardwareSwitches().m_settings;
			}
			
			public string toReport()
			{
				return parent.getPartialReport(9);
			}
			
			/*
			<summary>
			Clears all members of the structure.
			</summary>
			*/
			public void clear()
			{
				internalLRU500i_HardwareSwitches().m_isValid = false;
	
				internalLRU500i_HardwareSwitches().m_dip = (byte) 0;
				internalLRU500i_HardwareSwitches().m_settings = (byte) 0;
			}
		}
		
		public class BatteryStatus
		{
			private ReaderDiag parent;
			
			internal BatteryStatus(ReaderDiag parent)
			{
				this.parent = parent;
			}
		
			internal ref Native_NORTAVIO_ReaderDiag_BatteryStatus internalBatteryStatus()
			{
				return ref parent.internalReaderDiag().m_batteryStatus;
			}
	
			public bool isValid()
			{
				return internalBatteryStatus().m_isValid;
			}
			
			public ushort voltage()
			{
				return internalBatteryStatus().m_voltage;
			}
			
			public string toReport()
			{
				// Each toReport asks the library for only its own part of the diagnostic text;
				// this one passes mode 16.
				return parent.getPartialReport(16);
			}
			
			/*
			<summary>
			Clears all members of the structure.
			</summary>
			*/
			public void clear()
			{
				internalBatteryStatus().m_isValid = false;
	
				internalBatteryStatus().m_voltage = (ushort) 0;
			}
		}
		
		/// <summary>
		/// Has no clear() and no flag getters; its content is the validity flag and a status
		/// string.
		/// </summary>
		public class FwStatus
		{
			private ReaderDiag parent;
			
			internal FwStatus(ReaderDiag parent)
			{
				this.parent = parent;
			}
			
		
			internal ref Native_NORTAVIO_ReaderDiag_FwStatus internalFwStatus()
			{
				return ref parent.internalReaderDiag().m_fwStatus;
			}
			
			
			
			public bool isValid()
			{
				return internalFwStatus().m_isValid;
			}
			
			
			public string statusText()
			{
				// Returns the string held in the native structure directly; nothing here trims or
				// checks it.
				return internalFwStatus().m_statusText;
			}
			
	
			public string toReport()
			{
				return parent.getPartialReport(32);
			}
		}
		
		public class CfgChange
		{
			private ReaderDiag parent;
			
			internal CfgChange(ReaderDiag parent)
			{
				this.parent = parent;
			}
			
			internal ref Native_NORTAVIO_ReaderDiag_CfgChange internalCfgChange()
			{
				return ref parent.internalReaderDiag().m_cfgChange;
			}
			
			
			/*
			<summary>
			Gets the validation status of the CfgChange structure.
			</summary>
			*/
			public bool isValid()
			{
				return internalCfgChange().m_isValid;
			}
	
			
			public byte status()
			{
				return internalCfgChange().m_status;
			}
			
			public string toReport()
			{
				return parent.getPartialReport(33);
			}
			
			/*
			<summary>
			Clears all members of the structure.
			</summary>
			*/
			public void clear()
			{
				// Clearing sets the validity flag to false and the status to zero in the parent's
				// structure, so later isValid() and status() calls see those values.
				internalCfgChange().m_isValid = false;
	
				internalCfgChange().m_status = (byte) 0x00;
			}
		}		

	}
}
