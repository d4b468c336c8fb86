using System;

namespace NORTAVIO
{
	/// <summary>
	/// This class aggregates all configuration data for the transponder detector.
	/// </summary>
	public class DetectorSerial
	{

		/// <summary>
		/// In normal detection mode the reader changes passively to the present transponder constellation. Changing the environment luring the detection process is recognized by the chip.
		/// </summary>
		public const int ModeSlow = 0;
		/// <summary>
		/// In fast detection mode after the detection process the reader acitvates the antenna output and checks the transponder presence in intervals defined by the detection delay.
		/// </summary>
		public const int ModeFast = 1;

		/// <summary>
		/// The native data structure Detector_Serial.
		/// </summary>
		internal Native_NORTAVIO_DetectorSerial internalDetectorSerial;


		/// <summary>
		/// Constructor.
		/// </summary>
		public DetectorSerial() {
			internalDetectorSerial = new Native_NORTAVIO_DetectorSerial();
			clear();
		}


		/// <summary>
		/// Get the os (e.g. Linux) speciffic name of the comport onto which the detector is connected. 
		/// </summary>
		public String comPort()
		{
			return internalDetectorSerial.m_comPort;
		}

		/// <summary>
		/// Set the os (e.g. Linux) speciffic name of the comport onto which the detector is connected. 
		/// </summary>
		public void setComPort(String comPort)
		{
			internalDetectorSerial.m_comPort = comPort;
		}

		/// <summary>
		/// Get the bus address of the detector. 
		/// </summary>
		public int busAddress()
		{
			return internalDetectorSerial.m_busAddress;
		}

		/// <summary>
		/// Set the bus address of the detector. 
		/// </summary>
		public void setBusAddress(int busAddress)
		{
			internalDetectorSerial.m_busAddress = busAddress;
		}

		/// <summary>
		/// Get the detection mode of the detector. Please refer to the detector manual for additional information. 
		/// </summary>
		public int mode()
		{
			return internalDetectorSerial.m_mode;
		}

		/// <summary>
		/// Set the detection mode of the detector.
		/// </summary>
		public void setMode(int mode)
		{
			internalDetectorSerial.m_mode = mode;
		}

		/// <summary>
		/// Get the detection delay. Please refer to the detector manual for additional information. 
		/// </summary>
		public int delay()
		{
			return internalDetectorSerial.m_delay;
		}

		/// <summary>
		/// Set the detection delay. This delay have to be hold odded between transponder presence checkes. It also defines a timeout after transponder detection what may be a rejoin. 
		/// </summary>
		public void setDelay(int delay)
		{
			internalDetectorSerial.m_delay = delay;
		}

		/// <summary>
		/// Get the policy classifier. 
		/// </summary>
		public ReaderInfoPolicy readerInfoPolicy()
		{
			return internalDetectorSerial.m_readerInfoPolicy;
		}

		/// <summary>
		/// Set the policy. 
		/// </summary>
		public void setReaderInfoPolicy(ReaderInfoPolicy readerInfoPolicy)
		{
			internalDetectorSerial.m_readerInfoPolicy = readerInfoPolicy;
		}

		/// <summary>
		/// Resets all data fields to their default values.
		/// </summary>
		public void clear()
		{
			internalDetectorSerial.m_comPort = "";
			internalDetectorSerial.m_busAddress = 255;
			internalDetectorSerial.m_mode = 0;
			internalDetectorSerial.m_delay = 5;
			internalDetectorSerial.m_readerInfoPolicy = default(ReaderInfoPolicy);
		}

		/// <summary>
		/// Check whether all needed attributes are set or not.
		/// </summary>
		public bool isValid()
		{
			return !string.IsNullOrEmpty(internalDetectorSerial.m_comPort);
		}

		/// <summary>
		/// Returns the detector as valid detector channel string.
		/// </summary>
		public String toString()
		{
			String result = "COM:";
			result += "Device=" + internalDetectorSerial.m_comPort;
			result += ":BusAddress=" + internalDetectorSerial.m_busAddress.ToString();
            result += ":DetectMode=" + internalDetectorSerial.m_mode.ToString();
            result += ":DetectDelay=" + internalDetectorSerial.m_delay.ToString();
	        return result;
		}

		/// <summary>
		/// Returns the detector as valid detector channel string.
		/// </summary>
		public override String ToString() {
			return this.toString();
		}

		/// <summary>
		/// Creates a new detector configuration settings object for the given port and the given mode.
		/// </summary>
		public static DetectorSerial createDetector(string comPort, int mode)
		{
			DetectorSerial detectorSerial = new DetectorSerial();
			detectorSerial.setComPort(comPort);
			detectorSerial.setMode(mode);

			return detectorSerial;
		}
	}
}
