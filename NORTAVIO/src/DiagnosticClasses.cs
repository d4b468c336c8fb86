using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
	/// <summary>
	/// This class represents an item of the reader's diagnostic event queue. 
	/// </summary>
	public class DiagEventItem
	{
		/// <summary>
		/// Details of the Error Sector
		/// </summary>
		public class SectorError
		{
			internal Native_NORTAVIO_DiagEventItem_SectorError internalSectorError;

			internal SectorError(ref Native_NORTAVIO_DiagEventItem_SectorError sectorDataBlocks) {
				internalSectorError = sectorDataBlocks;
			}

			/// <summary>
			/// Returns the data block with the detailed error flags.
			/// 
			/// Actually the following 7-Byte data is supported:
			/// 0: EEProm-Fehler Block 1
			/// 1: EEProm-Fehler Block 2
			/// 2: Filter- Konfiguration falsch
			/// 3: HF-Decoder Fehler
			/// 4: ADC Fehler
			/// 5: DAC Fehler
			/// 6: RTC Fehler
			/// </summary>
			public byte[] errors() {
				int _sectorErrorsSize = (int)internalSectorError.m_errorsSize;
				byte[] errors = new byte[_sectorErrorsSize];
				Array.Copy(internalSectorError.m_errors, 0, errors, 0, _sectorErrorsSize);
				return errors;
			}

			/// <summary>
			/// Returns a data block showing whether the reader supports the reporting of a specific error in the errors-flag.
			/// </summary>
			public byte[] supports() {
				int _sectorSupportsSize = (int)internalSectorError.m_supportsSize;
				byte[] supports = new byte[_sectorSupportsSize];
				Array.Copy(internalSectorError.m_supports, 0, supports, 0, _sectorSupportsSize);
				return supports;
			}

			/// <summary>
			/// Returns the hardware flag for eeprom 1 or null if not supported.
			/// </summary>
			public FlagState eeprom1() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorError_eeprom1(ref internalSectorError, ref state.internalFlagState);
				return state;
			}

			/// <summary>
			/// Returns the hardware flag for eeprom 2 or null if not supported.
			/// </summary>
			public FlagState eeprom2() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorError_eeprom2(ref internalSectorError, ref state.internalFlagState);
				return state;
			}

			/// <summary>
			/// Returns the hardware flag for the filter or null if not supported.
			/// </summary>
			public FlagState filter() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorError_filter(ref internalSectorError, ref state.internalFlagState);
				return state;
			}

			/// <summary>
			/// Returns the hardware flag for the rf decoder or null if not supported.
			/// </summary>
			public FlagState rfDecoder() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorError_rfDecoder(ref internalSectorError, ref state.internalFlagState);
				return state;
			}

			/// <summary>
			/// Returns the hardware flag for adc or null if not supported.
			/// </summary>
			public FlagState adc() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorError_adc(ref internalSectorError, ref state.internalFlagState);
				return state;
			}

			/// <summary>
			/// Returns the hardware flag for dac or null if not supported.
			/// </summary>
			public FlagState dac() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorError_dac(ref internalSectorError, ref state.internalFlagState);
				return state;
			}

			/// <summary>
			/// Returns the hardware flag for the rtc or null if not supported.
			/// </summary>
			public FlagState rtc() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorError_rtc(ref internalSectorError, ref state.internalFlagState);
				return state;
			}

			/// <summary>
			/// Returns the hardware flag for ledC or null if not supported.
			/// </summary>
			public FlagState ledC() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorError_ledC(ref internalSectorError, ref state.internalFlagState);
				return state;
			}

			/// <summary>
			/// Returns the hardware flag for pcC or null if not supported.
			/// </summary>
			public FlagState pcC() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorError_pcC(ref internalSectorError, ref state.internalFlagState);
				return state;
			}

			/// <summary>
			/// Returns the hardware flag for io expander or null if not supported.
			/// </summary>
			public FlagState ioExp() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorError_ioExp(ref internalSectorError, ref state.internalFlagState);
				return state;
			}

			/// <summary>
			/// Returns the hardware flag for dc out or null if not supported.
			/// </summary>
			public FlagState dcOut() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorError_dcOut(ref internalSectorError, ref state.internalFlagState);
				return state;
			}

			/// <summary>
			/// Returns the hardware flag for the usb current or null if not supported.
			/// </summary>
			public FlagState usbIMax() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorError_usbIMax(ref internalSectorError, ref state.internalFlagState);
				return state;
			}

			/// <summary>
			/// Returns the hardware flag inidcating whether the init process was successful or null if not supported.
			/// </summary>
			public FlagState init() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorError_init(ref internalSectorError, ref state.internalFlagState);
				return state;
			}

			/// <summary>
			/// Returns the hardware flag in whether some cpu aquisition is ready or not or null if not supported.
			/// </summary>
			public FlagState hardware() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorError_hardware(ref internalSectorError, ref state.internalFlagState);
				return state;
			}

			/// <summary>
			/// Human readable description of the flags list the detected alerts
			/// </summary>
			public string toReport() {
				using(NORTAVIO.Internal.NortavioStringBuffer reportBuffer = new NORTAVIO.Internal.NortavioStringBuffer()) {
					Int32 retVal = NativeMethods.nortavio_DiagEventItem_SectorError_toReport(ref internalSectorError, reportBuffer.Ptr);
					if(retVal != 0) {
						throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_DiagEventItem_SectorError_toReport");
					}

					return reportBuffer.getString();
				}
			}

			/// <summary>
			/// Returns true if all data are valid. A sector error is detected so checking this flag is probably obselete inside NORTAVIO demo applications
			/// </summary>
			public bool isValid() {
				return NativeMethods.nortavio_DiagEventItem_SectorError_isValid(ref internalSectorError);
			}

			/// <summary>
			/// Returns true if any flag is on.
			/// </summary>
			public bool isAnyError() {
				byte[] errors = this.errors();
				byte b = 0;
				for(int i = 0; i < errors.Length; i++) {
					b |= errors[i];
				}
				return b != 0;
			}

		}

		/// <summary>
		/// Details of the Alert Sector
		/// </summary>
		public class SectorAlert
		{
			internal Native_NORTAVIO_DiagEventItem_SectorAlert internalSectorAlert;

			internal SectorAlert(ref Native_NORTAVIO_DiagEventItem_SectorAlert sectorAntennas) {
				internalSectorAlert = sectorAntennas;
			}

			public byte[] alerts() {
				int _sectorAlertsSize = (int)internalSectorAlert.m_alertsSize;
				byte[] alerts = new byte[_sectorAlertsSize];
				Array.Copy(internalSectorAlert.m_alerts, 0, alerts, 0, _sectorAlertsSize);
				return alerts;
			}

			/// <summary>
			/// Returns a data block showing whether the reader supports the reporting of a specific alert in the alerts-flag.
			/// </summary>
			public byte[] supports() {
				int _sectorSupportsSize = (int)internalSectorAlert.m_supportsSize;
				byte[] supports = new byte[_sectorSupportsSize];
				Array.Copy(internalSectorAlert.m_supports, 0, supports, 0, _sectorSupportsSize);
				return supports;
			}

			/// <summary>
			/// Converts an sector alert of an reader diagnostic information for human readable reports.
			/// </summary>
			public string toReport() {
				using(NORTAVIO.Internal.NortavioStringBuffer reportBuffer = new NORTAVIO.Internal.NortavioStringBuffer()) {
					Int32 retVal = NativeMethods.nortavio_DiagEventItem_SectorAlert_toReport(ref internalSectorAlert, reportBuffer.Ptr);
					if(retVal != 0) {
						throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_DiagEventItem_SectorAlert_toReport");
					}

					return reportBuffer.getString();
				}
			}

			/// <summary>
			/// Returns true if all data are valid. Probably it is a good idea to call this before any of the following get/is functions.
			/// </summary>
			public bool isValid() {
				return NativeMethods.nortavio_DiagEventItem_SectorAlert_isValid(ref internalSectorAlert);
			}

			/// <summary>
			/// Returns true if any flag is on.
			/// </summary>
			public bool isAnyAlert() {
				byte[] alerts = this.alerts();
				byte b = 0;
				for(int i = 0; i < alerts.Length; i++) {
					b |= alerts[i];
				}
				return b != 0;
			}

			/// <summary>
			/// Returns an indicator whether the reader or readerblock has a temperature alert.
			/// </summary>
			public FlagState temperature() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorAlert_temperature(ref internalSectorAlert, ref state.internalFlagState);
				return state;
			}

			/// <summary>
			/// Returns an indicator whether there is a battery empty alert.
			/// </summary>
			public FlagState batteryEmpty() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorAlert_batteryEmpty(ref internalSectorAlert, ref state.internalFlagState);
				return state;
			}

			/// <summary>
			/// Returns an indicator whether there is a battery very low alert.
			/// </summary>
			public FlagState batteryVeryLow() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorAlert_batteryVeryLow(ref internalSectorAlert, ref state.internalFlagState);
				return state;
			}

			/// <summary>
			/// Returns an indicator whether there is a battery low alert.
			/// </summary>
			public FlagState batteryLow() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorAlert_batteryLow(ref internalSectorAlert, ref state.internalFlagState);
				return state;
			}
		}

		/// <summary>
		/// Details of the Warning Sector
		/// </summary>
		public class SectorWarning
		{
			internal Native_NORTAVIO_DiagEventItem_SectorWarning internalSectorWarning;

			internal SectorWarning(ref Native_NORTAVIO_DiagEventItem_SectorWarning sectorInput) {
				internalSectorWarning = sectorInput;
			}

			/// <summary>
			/// Returns the data block with the detailed warning flags.
			/// 
			/// Actually the following 16-Byte data is supported:
			/// 0: hfHardware Vor HF-Power Bauteile kaputt
			/// 1: hfNoise evt. Lärmende Teilnehmer
			/// 2: hfImpedance : Antenne fehlt/nicht angeschlossen?
			/// 3: hfPower  (2) evt. Schwache Antenne mit verzogener oder gedehnter Windung, evt Powerflanken fehlerhaft
			/// 4: hfTemperature: Temperaturfühler defekt, bzw Leiterplatte überheisst und konvektives Abkühlen nicht möglich (äussere Masse eingehalten?
			/// 5: hfSync : RF-Messwerterfassung defekt
			/// 6: hfMux: Multiplexerfehler:Einzelne Antennen aktivieren, evt. HF-Power Bauteile kaputt
			/// 7: hfMdat: MDAT-Messen aktuell nicht möglich, da kein Trägersignal…- System erst neu hochfahren und weiter messen
			/// 8: hfFatal : Evt. 13,56 Quarz defekt?
			/// 9: hfConfk: Parameterdaten fehlerhaft
			/// 10: hfTm: Evt. Timer defekt
			/// 11: hfFput: Interner Softwarefehler
			/// 12: hfDatNoTag: hier:evt. Antennenfehler?
			/// 13: hfDatNoAnt: Probleme mit der Basisantenne
			/// 14: hfDatNoDef: Probleme mit der Last(leere )
			/// 15: hfDatAnt1: Probleme mit der Basisantenne auf Ant1
			/// 16: hfDatDef1: Probleme mit der Leerlast,resp. der Gehäuse- bzw. HF-Teildurchmesser auf Ant 1
			/// </summary>
			public byte[] warnings() {
				int _sectorErrorsSize = (int)internalSectorWarning.m_warningsSize;
				byte[] warnings = new byte[_sectorErrorsSize];
				Array.Copy(internalSectorWarning.m_warnings, 0, warnings, 0, _sectorErrorsSize);
				return warnings;
			}

			/// <summary>
			/// Returns a data block showing whether the reader supports the reporting of a specific warning in the warnings-flag.
			/// </summary>
			public byte[] supports() {
				int _sectorSupportsSize = (int)internalSectorWarning.m_supportsSize;
				byte[] supports = new byte[_sectorSupportsSize];
				Array.Copy(internalSectorWarning.m_supports, 0, supports, 0, _sectorSupportsSize);
				return supports;
			}

			/// <summary>
			/// Converts the sectorWarning into a human readable structure.
			/// </summary>
			public string toReport() {
				using(NORTAVIO.Internal.NortavioStringBuffer reportBuffer = new NORTAVIO.Internal.NortavioStringBuffer()) {
					Int32 retVal = NativeMethods.nortavio_DiagEventItem_SectorWarning_toReport(ref internalSectorWarning, reportBuffer.Ptr);
					if(retVal != 0) {
						throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_DiagEventItem_SectorWarning_toReport");
					}

					return reportBuffer.getString();
				}
			}

			/// <summary>
			/// Returns true if all data are valid. 
			/// </summary>
			public bool isValid() {
				return NativeMethods.nortavio_DiagEventItem_SectorWarning_isValid(ref internalSectorWarning);
			}

			/// <summary>
			/// Returns true if any flag is on.
			/// </summary>
			public bool isAnyWarning() {
				byte[] warnings = this.warnings();
				byte b = 0;
				for(int i = 0; i < warnings.Length; i++) {
					b |= warnings[i];
				}
				return b != 0;
			}

			/// <summary>
			/// Returns an indicator whether there is a hf hardware warning.
			/// </summary>
			public FlagState hfHardware() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorWarning_hfHardware(ref internalSectorWarning, ref state.internalFlagState);
				return state;
			}

			/// <summary>
			/// Returns an indicator whether there is an hf noise warning.
			/// </summary>
			public FlagState hfNoise() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorWarning_hfNoise(ref internalSectorWarning, ref state.internalFlagState);
				return state;
			}

			/// <summary>
			/// Returns an indicator whether there is an hf impedance warning
			/// </summary>
			public FlagState hfImpedance() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorWarning_hfImpedance(ref internalSectorWarning, ref state.internalFlagState);
				return state;
			}

			/// <summary>
			/// Returns an indicator whether there is an hf power warning.
			/// </summary>
			public FlagState hfPower() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorWarning_hfPower(ref internalSectorWarning, ref state.internalFlagState);
				return state;
			}

			/// <summary>
			/// Returns an indicator whether there is a temperature warning.
			/// </summary>
			public FlagState temperature() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorWarning_temperature(ref internalSectorWarning, ref state.internalFlagState);
				return state;
			}

			/// <summary>
			/// Returns an indicator whether there is an hf synchronisation warning.
			/// </summary>
			public FlagState hfSync() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorWarning_hfSync(ref internalSectorWarning, ref state.internalFlagState);
				return state;
			}

			/// <summary>
			/// Returns an indicator whether there is an hf multiplexer warning.
			/// </summary>
			public FlagState hfMux() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorWarning_hfMux(ref internalSectorWarning, ref state.internalFlagState);
				return state;
			}

			/// <summary>
			/// Returns an indicator whether there is an hf dat warning.
			/// </summary>
			public FlagState hfDat() {
				FlagState state = new FlagState();
				NativeMethods.nortavio_DiagEventItem_SectorWarning_hfDat(ref internalSectorWarning, ref state.internalFlagState);
				return state;
			}
		}


		/// <summary>
		/// Represents a signal state of an HF antenna.
		/// </summary>
		public class AntennaState {
			internal Native_NORTAVIO_DiagEventItem_AntennaState internalAntennaState;

			/// <summary>
			/// Analogue measurement is ok.
			/// </summary>
			public const int StateOk = 0;

			/// <summary>
			/// General signal error (impedance OR phase OR power).
			/// </summary>
			public const int StateGeneralError = 1;

			/// <summary>
			/// Impedance values lower than standard condition.
			/// </summary>
			public const int StateImpLow = 10;

			/// <summary>
			/// Impedance values higher than standard condition.
			/// </summary>
			public const int StateImpHigh = 11;

			/// <summary>
			/// Impedance out of range.
			/// </summary>
			public const int StateImpError = 12;

			/// <summary>
			/// Phase out of range.
			/// </summary>
			public const int StatePhaseError = 13;

			/// <summary>
			/// Power out of range.
			/// </summary>
			public const int StatePowerError = 14;

			internal AntennaState(ref Native_NORTAVIO_DiagEventItem_AntennaState antennaState) {
				internalAntennaState = antennaState;
			}

			/// <summary>
			/// Returns the physical antenna address.
			/// </summary>
			public UInt32 address() {
				return internalAntennaState.m_address;
			}

			/// <summary>
			/// Returns the antenna state.
			/// </summary>
			public Int32 state() {
				return internalAntennaState.m_state;
			}

			/// <summary>
			/// Generates a state message for the antenna.
			/// </summary>
			public string toReport() {
				using(NORTAVIO.Internal.NortavioStringBuffer reportBuffer = new NORTAVIO.Internal.NortavioStringBuffer()) {
					Int32 retVal = NativeMethods.nortavio_DiagEventItem_AntennaState_toReport(ref internalAntennaState, reportBuffer.Ptr);
					if(retVal != 0) {
						throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_DiagEventItem_AntennaState_toReport");
					}

					return reportBuffer.getString();
				}
			}

			/// <summary>
			/// Returns true if the address is set (non-zero).
			/// </summary>
			public Boolean isValid() {
				return this.internalAntennaState.m_address != 0;
			}
		}

		internal Native_NORTAVIO_DiagEventItem internalDiagEventItem;

		/// <summary>
		/// Returns the date+time item of the last readings.
		/// </summary>
		public DateTime dateTime()
		{
			return m_dateTime;
		}
		private DateTime m_dateTime;

		/// <summary>
		/// Returns the sector error information. This sector is supposed to be polled more frequently than sector alert or sector warning.
		/// </summary>
		public SectorError error()
		{
			return m_error;
		}
		private SectorError m_error;

		/// <summary>
		/// Returns the sector alert information. This sector is supposed to be polled less frequently than sector error.
		/// </summary>
		public SectorAlert alert()
		{
			return m_alert;
		}
		private SectorAlert m_alert;

		/// <summary>
		/// Returns the sector warning information. This sector is supposed to be polled less frequently than sector alert.
		/// </summary>
		public SectorWarning warning()
		{
			return m_warning;
		}
		private SectorWarning m_warning;

		/// <summary>
		/// Returns a list of antenna signal states.
		/// </summary>
		public System.Collections.Generic.List<AntennaState> hfState()
		{
			return internalHfState(ref this.internalDiagEventItem);
		}

		/// <summary>
		/// Converts the whole diagnostic event item into a human readable report.
		/// </summary>
		public string toReport() {
			using(NORTAVIO.Internal.NortavioStringBuffer reportBuffer = new NORTAVIO.Internal.NortavioStringBuffer()) {
				Int32 retVal = NativeMethods.nortavio_DiagEventItem_toReport(ref internalDiagEventItem, reportBuffer.Ptr);
				if(retVal != 0) {
					throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_DiagEventItem_toReport");
				}

				return reportBuffer.getString();
			}
		}

		internal static System.Collections.Generic.List<AntennaState> internalHfState(ref Native_NORTAVIO_DiagEventItem nativeDiagEventItem) {
			int hfStateSize = (int)nativeDiagEventItem.m_hfStateSize;
			System.Collections.Generic.List<AntennaState> hfState = new System.Collections.Generic.List<AntennaState>(hfStateSize);
			for(int hfStateIndex = 0; hfStateIndex < hfStateSize; ++hfStateIndex) {
				AntennaState antennaState = new AntennaState(ref nativeDiagEventItem.m_hfState[hfStateIndex]);
				hfState.Add(antennaState);
			}

			return hfState;
		}

		internal DiagEventItem(ref Native_NORTAVIO_DiagEventItem nativeDiagEventItem) {
			this.internalDiagEventItem = nativeDiagEventItem;
			m_dateTime = new DateTime(ref this.internalDiagEventItem.m_dateTime);
			m_error = new SectorError(ref this.internalDiagEventItem.m_error);
			m_alert = new SectorAlert(ref this.internalDiagEventItem.m_alert);
			m_warning = new SectorWarning(ref this.internalDiagEventItem.m_warning);
		}
	}

	/// <summary>
	/// Represents a physical on/off state (e.g. a temperature alert on a reader or readerblock) and whether or not the data are supported by the reader.
	/// 
	/// </summary>
	public class FlagState {
		internal Native_NORTAVIO_FlagState internalFlagState;

		internal FlagState() {
			this.internalFlagState = new Native_NORTAVIO_FlagState();
		}
		/// <summary>
		/// Returns true if the information holded by this object was supported by the device.
		/// </summary>
		public bool isSupportedByReader() {
			return this.internalFlagState.m_isSupportedByReader;
		}

		/// <summary>
		/// Returns the state of the physical variable. If isSupportedByReader is false the value is meaningless.
		/// </summary>
		public bool isOn() {
			return this.internalFlagState.m_isOn;
		}

		/// <summary>
		/// Returns true if the information holded by this object was not supported by the device.
		/// </summary>
		public bool isNotSupportedByReader() {
			return !this.internalFlagState.m_isSupportedByReader;
		}

		/// <summary>
		/// Returns true if the information holded by this object was supported to signal a state which is off.
		/// </summary>
		public bool isOff() {
			return !this.internalFlagState.m_isSupportedByReader || !this.internalFlagState.m_isOn;
		}
	}

	public class Diagnostic {
		private Int32 readerHandle;

		internal Diagnostic(Int32 readerHandle) {
			this.readerHandle = readerHandle;
		}

		public ReaderDiag data() {
			ReaderDiag readerDiag = new ReaderDiag();
			NativeMethods.nortavio_diagnostic_dataWithReport(readerHandle, ref readerDiag.readerDiagWithReport);
			return readerDiag;
		}

		/// <summary>
		/// Removes the most ancient item from the queue and returns it.
		/// 
		/// Only messages which are pushed by pushDiagEventItem are queued at the moment.
		/// A queue item is a binary including binary data blocks as defined in ISO-7816 Part 4.
		/// </summary>
		/// <returns>The most ancient item in the diagnostic queue. Null if the queue was empty.</returns>
		public DiagEventItem popItem() {
			Native_NORTAVIO_DiagEventItem item = new Native_NORTAVIO_DiagEventItem();
			Int32 retVal = NativeMethods.nortavio_diagnostic_popItem(readerHandle, ref item);
			switch(retVal) {
				case 1:
					return new DiagEventItem(ref item);
				case 0:
					return null;
				default:
					throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_diagnostic_popItem");
			}
		}

		/// <summary>
		/// The reader's diagnostic data are buffered and updated by continous polling with readReaderDiagnostic.
		/// 
		/// Reads the current diagnostic data for the speciffied reader from it's onboard diagnostic buffer. For asynchronous connections the call is blocked until an event is received.
		/// </summary>
		/// <returns>Returns ENOTSUP if the polling is not doable. In this case the diagnostic packages are pushed asynchronously.</returns>
		public Int32 readReaderDiagnostic() {
			return NativeMethods.nortavio_diagnostic_readReaderDiagnostic(readerHandle);
		}

		/// <summary>
		/// The reader's diagnostic data are buffered and updated by continous polling with readReaderDiagnostic.
		/// 
		/// Old Excep data may not be reported by the Reader.
		/// </summary>
		/// <param name="dataSets">The number of expected latest data sets. This number should be a multiple of the datasets buffered in the reader. The value 0 doesn't matter but is not guaranteed to be proceeded by all readers.</param>
		/// <returns>Returns ENOTSUP if the polling is not doable. In this case the diagnostic packages are pushed asynchronously.</returns>
		public Int32 readDiagnosticBuffer(UInt64 dataSets) {
			return NativeMethods.nortavio_diagnostic_readDiagnosticBuffer(readerHandle, (UIntPtr)dataSets);
		}

		/// <summary>
		/// Clears the reader's onboard diagnostic buffer (only supported by polling connections).
		/// </summary>
		/// <returns>Returns ENOTSUP if the polling is not doable. In this case a reader can only push diagnostic events destinated outside PC's RAM useage.</returns>
		public Int32 clearDiagnosticBuffer() {
			return NativeMethods.nortavio_diagnostic_clearDiagnosticBuffer(readerHandle);
		}

		public void clearQueue() {
			NativeMethods.nortavio_diagnostic_clearQueue(readerHandle);
		}

		/// <summary>
		/// Sets the maximal number of items within the queue.
		///
		/// WARNING: When the actual number of items would exceed the new upper limit as much old items are dropped as necessary!
		/// </summary>
		public void setQueueMaxItemCount(UInt64 max) {
			NativeMethods.nortavio_diagnostic_setQueueMaxItemCount(readerHandle, (UIntPtr)max);
		}

		/// <summary>
		/// Returns the maximal number of items within the queue.
		/// </summary>
		public UInt64 queueMaxItemCount() {
			UIntPtr max = UIntPtr.Zero;
			Int32 retVal = NativeMethods.nortavio_diagnostic_queueMaxItemCount(readerHandle, out max);
			if(retVal != 0) {
				throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_diagnostic_queueMaxItemCount");
			}
			return max.ToUInt64();
		}

		/// <summary>
		/// Returns the current number of items within the queue.
		/// </summary>
		public UInt64 queueItemCount() {
			UIntPtr itemCount = UIntPtr.Zero;
			Int32 retVal = NativeMethods.nortavio_diagnostic_queueItemCount(readerHandle, out itemCount);
			if(retVal != 0) {
				throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_diagnostic_queueItemCount");
			}
			return itemCount.ToUInt64();
		}
	}
}
