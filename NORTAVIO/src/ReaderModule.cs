using System;
using System.Text;
using System.Collections.Generic; // HashSet
 

namespace NORTAVIO
{
	///<summary>Base class for reader communication</summary>
	public class ReaderModule : IDisposable
	{
		private int handle;
		private Brm m_brm;
		private TagEvent m_tagEvent;
		private Hm m_hm;
		private Async m_async;
		private Config m_config;
		private Clock m_clock;
		private Rf m_rf;
		private IO m_io;
		private FileIO m_fileIO;
		private Log m_log;
		private Diagnostic m_diagnostic;
		
		private SmartCard m_smartCard;
		private KeyManagement m_keyManagement;
		private UserManagement m_userManagement;
		
		private Native_NORTAVIO_IConnectListener connListener;
		private Native_NORTAVIO_IComDetListener comDetListener;
		private HashSet<IDisposable> pairedModules = new HashSet<IDisposable>();

        /// <summary>
        /// Initializes an instance of the object.
        /// This constructor initializes the internal native object via <code>nortavio_createReaderModule</code>.
        /// </summary>
        /// <param name="requestMode">	<list type="table">
        /// <item>
        /// <term><code>RequestMode.ModeIDD</code></term>
        /// <description>Indexed Data Download</description>
        /// </item>
        /// <item>
        /// <term><code>RequestMode.ModeHRD</code></term>
        /// <description>Hierarchical Request Download</description>
        /// </item>
        /// <item>
        /// <term><code>RequestMode.ModeISO15693</code></term>
        /// <description>ISO 15693 Mode</description>
        /// </item>
        /// <item>
        /// <term><code>RequestMode.ModeISO15693Ext</code></term>
        /// <description>ISO 15693 Extended Mode</description>
        /// </item>
        /// </list></param>
        /// <exception cref="UnexpectedReturnValueFromNativeMethodException">
        /// Thrown if the native reader module could not be created.
        /// </exception>
        public ReaderModule(RequestMode requestMode)
		{
			handle = NativeMethods.nortavio_createReaderModule(requestMode);
			if (handle <= 0)
				throw new UnexpectedReturnValueFromNativeMethodException(handle, "nortavio_createReaderModule");

			m_brm = new Brm(handle);
			m_tagEvent = new TagEvent(handle);
			m_hm = new Hm(handle);
			m_async = new Async(handle);
			m_config = new Config(handle);
			m_clock = new Clock(handle);
			m_rf = new Rf(handle);
			m_io = new IO(handle);
			m_fileIO = new FileIO(handle);
			m_log = new Log(handle);
			m_diagnostic = new Diagnostic(handle);
			m_smartCard = new SmartCard(handle);
			
			m_keyManagement = new KeyManagement(handle);
			m_userManagement = new UserManagement(handle);
		}

		~ReaderModule()
		{
			if (handle != 0) {
				foreach (IDisposable pair in pairedModules)
					pair.Dispose();
				pairedModules.Clear();
				Dispose();
			}
		}


		internal void pairModule(IDisposable other)
		{
			pairedModules.Add(other);
		}

		internal void unpairModule(IDisposable other)
		{
			pairedModules.Remove(other);
		}

		internal int getHandle()
		{
			return handle;
		}


        /// <summary>
        /// Closes the <code>ReaderModule</code> and frees all allocated resources.
        /// </summary>
        public void Dispose()
		{
			if (handle != 0)
            {
                if (pairedModules.Count > 0)
                    throw new InvalidOperationException("Cannot close ReaderModule, you have " + pairedModules.Count 
                        + " unclosed paired modules (e.g. 'ExtensionModule' or 'FwUpdateModule')");
				NativeMethods.nortavio_destroyReaderModule(handle);
				handle = 0;
			}
		}

		/// <summary>Get textual info about the last error</summary>
		/// <returns>Error string of the last occurred error.</returns>
		/// <exception cref="UnexpectedReturnValueFromNativeMethodException">
		///  Thrown if internal native method returns with error. 
		/// </exception>
		public string lastErrorStatusText()
		{
			using (NORTAVIO.Internal.NortavioStringBuffer buffer = new NORTAVIO.Internal.NortavioStringBuffer())
			{
				int res = NativeMethods.nortavio_lastErrorStatusText(handle, buffer.Ptr);
				if (0 != res) {
					throw new UnexpectedReturnValueFromNativeMethodException(res, "nortavio_lastErrorStatusText");
				}
				return buffer.getString();
			}
		}
		
		/// <summary>Checks the reader's requestMode .</summary>
		/// <returns>The requestMode of the reader impl.</returns>
		/// <exception cref="UnexpectedReturnValueFromNativeMethodException">
		/// Thrown if internal native method returns with error. 
		/// </exception>
		public RequestMode requestMode()
		{
			RequestMode mode;
			int res = NativeMethods.nortavio_requestMode(handle, out mode);
			if (0 != res) {
				throw new UnexpectedReturnValueFromNativeMethodException(res, "nortavio_requestMode");
			}
			return mode;
		}

		/// <summary>
		/// Gets an instance of the class <code> Connector</code> containing the 
		/// reader connections parameters (set while calling <code> ReaderModule::connect()</code> function). 
		/// </summary>
		/// <returns> An instance of the class <code> Connector</code>. </returns> 
		/// <exception cref="UnexpectedReturnValueFromNativeMethodException">
		///  Thrown if internal native method returns with error. 
		/// </exception>
		public Connector currentConnector()
		{
			Connector connector = new Connector();
			int res = NativeMethods.nortavio_currentConnector(handle, ref connector.internalConnector);
			if (0 != res) {
				throw new UnexpectedReturnValueFromNativeMethodException(res, "nortavio_currentConnector");
			}
			return connector;
		}

        /// <summary>Start an internal thread for mode <code>NORTAVIO::rmListen</code>. Use this instead of
        /// calling <code>ReaderModule.connect()</code>.
        /// <remarks>This function must be called before all other communication method calls. It initializes
		/// internally a new thread with a callback handler that checks for reader connections. The interface
		/// internally manages the reader connection and liberates the user from this duty.
		/// It calls the function <code>ReaderModule::connect()</code> to connect to all readers listed in the
		/// given <code>Connector</code>. Once a reader connection is established, the interface calls internal
		/// functions (e.g. Reset) to check whether the reader is able to answer. As soon as the test is 
		/// finished, the interface invokes a callback to notify the user program of this new connection.
		/// The callback must be provided by the user program. The functionality of the callback routine(s) is
		/// described below as well as examples are given at the end of this section. There exists optional a 
		/// <code>IConnectListener</code> object reference as parameter that holds information about the
		/// connection and disconnection event.
		/// For more details about the interface please note the descriptions for ReaderModule::stopListenerThread()
		/// </remarks></summary>
		/// <param name="param">A list of connect- and disconnect times.
		/// Notes: ConnTime specifies the time between two attempts to connect. DiscTime specifies the timespan after
		/// which the reader module is disconnected if there is no communication between the reader and the reader module.
		/// It does not imply a cyclic call to the reader or a polling mechanism.</param>
		/// <param name="listener">	<para>An object that implements the interface <code>IConnectListener</code>.
		/// <br/>Implement the member functions <code>onConnect($peerInfo)</code> and 
		/// <code>onDisconnect()</code> for specific actions.</para></param>
		/// <returns>	<list type="table">
        /// <item>
        /// <term><list type="table">
        /// <item><term>Success.</term></item>
        /// <item><term>&lt; 0</term></item>
        /// <item><term>No success. Returned value may help to debug the problem.</term></item>
        /// </list>
		///  </term>
        /// </item>
        /// </list>
		/// </returns>
		/// <exception cref="UnexpectedReturnValueFromNativeMethodException">
		///  Thrown if internal native method returns with error. 
		/// </exception>
		public int startListenerThread(ListenerParam param, IConnectListener listener = null)
		{
			if (listener != null) {
                connListener.onConnect = (ref Native_NORTAVIO_PeerInfo peerInfo, IntPtr any) => {
                    PeerInfo peerInfoCs = new PeerInfo();
                    peerInfoCs.internalPeerInfo = peerInfo;
                    listener.onConnect(peerInfoCs);
                };
                connListener.onDisconnect = (IntPtr any) => { listener.onDisconnect(); };
                connListener.any = IntPtr.Zero;
                return NativeMethods.nortavio_startListenerThread(handle, ref param.internalListenerParam, ref connListener);
            }
            else
                return NativeMethods.nortavio_startListenerThread(handle, ref param.internalListenerParam, IntPtr.Zero);
        }

        /// <summary>Method for detecting readers/antennas on a serial port.
        /// <para><example></example></para></summary>
        /// <param name="detector">Basic connection information about the serial port. This struct will
        /// be used to try the connect to the reader.</param>
        /// <param name="listener">An object that implements the interface <code>IComDetListener</code>.
        /// Implement the member function <code>OnTryDetect($connector)</code> to 
        /// listen on try of different readers/settings.</param>
        /// <returns><list type="bullet">
        /// 	<item>
		///  0: Success.
		/// </item>
		/// 	<item>
        /// 0 &lt; : No success. The value could help you to debug the problem.
        /// </item>
        /// </list></returns>
        /// <exception cref="UnexpectedReturnValueFromNativeMethodException">
        ///  Thrown if internal native method returns with error. 
        /// </exception>
        /// <example>Auto detect of hardware on a serial port
        /// <p/>
        /// <code>
        /// using System;
        /// 
        /// class Listener : IComDetListener
        /// {
        /// 	public void onTryDetect(Connector connector)
        /// 	{
        /// 		Console.WriteLine("Try to detect at port: {0}", connector.subAddress);
        /// 	}
        /// }
        /// 
        /// class DemoDetectDevOnSerialPort
        /// {
        /// 	public static void Main()
        /// 	{
        /// 		ReaderModule reader = new ReaderModule(RequestMode.ModeISO15693);
        /// 		int result;
        /// 		DetectorSerial detector  = new DetectorSerial();
        /// 		detector.port = 1; // COM 1
        /// 		// baud rates for some hardware, e.g. ANTU
        /// 		detector.supportedReadersBitmask = (NORTAVIO.ReaderType.ANTU_500_270_DM - 128)
        /// 																			| (NORTAVIO.ReaderType.MAX50_XX - 128)
        /// 																			| (NORTAVIO.ReaderType.CPR30_XX - 128);
        /// 		Listener listener = new Listener();
        /// 		result = reader.detectSerial(detector, listener);
        /// 
        /// 		if (0 == result) {
        /// 			Connector connector = reader.currentConnector();
        /// 			Console.WriteLine("Successful connected to port {0}, baud {1}", 
        /// 	connector.subAddress, connector.subAddressValue);
        /// 		}
        /// 	}
        /// }
        /// </code>
        /// </example>
        public int detectSerial(DetectorSerial detector, IComDetListener listener)
        {
            if (listener != null)
            {
                comDetListener.onTryDetect = (ref Native_NORTAVIO_Connector connector, IntPtr any) =>
                {
                    listener.onTryDetect(currentConnector());
                };
                comDetListener.any = IntPtr.Zero;

                return NativeMethods.nortavio_detectSerial(handle, ref detector.internalDetectorSerial, ref comDetListener);
            }
            else
                return NativeMethods.nortavio_detectSerial(handle, ref detector.internalDetectorSerial, IntPtr.Zero);
        }
        /// <summary>Set reader type parameters only (for target reader for connection).</summary> 
        /// <remarks>
        /// <para>For connection and DEVICE ADDRESS detection (<code>NORTAVIO::rmListen</code>) the reader type could be
		/// determined using reader type free layer mechanism. So the reader type parameter for the
		/// target reader could be free set. Before using target connection commands the NORTAVIO interface
		/// verify the reader type.
		/// </para>
		/// <para>
		/// Note: This function is a help function for simple initialising this class.
		/// </para>
		/// </remarks>
		/// <param name="readerType">The SpeCoS reader type code: 4471:1369-CCC-9999-999.</param>
		/// <returns><list type="bullet"><item>
		/// 	0: Success.
		/// </item>
		/// <item>
		/// Unequal 0: No success. The returned value may help to debug the problem.
		/// </item></list></returns>
		/// <exception cref="UnexpectedReturnValueFromNativeMethodException">
		/// Thrown if internal native method returns with error. 
		/// </exception>
		public int setReaderType(uint readerType)
		{
			return NativeMethods.nortavio_setReaderType(handle, readerType);
		}
		
		/// <summary>Gets the  value of reader type code object from this internal data storage.</summary>
		/// <returns>The reader type code.</returns>
		/// <exception cref="UnexpectedReturnValueFromNativeMethodException">
		/// Thrown if internal native method returns with error. 
		/// </exception>
		public uint readerType()
		{
			uint readerType = 0;
			int res = NativeMethods.nortavio_readerType(handle, out readerType);
			if (0 != res) {
				throw new UnexpectedReturnValueFromNativeMethodException(res, "nortavio_readerType");
			}
			return readerType;
		}
		
		/// <summary>Gets the coded error value of the last called command.</summary>
		/// <remarks>Use {@link ReaderModule#lastError} after method calls.</remarks> 
		/// <returns>The last error of the reader module instance.</returns>
		public int lastError()
		{
			return NativeMethods.nortavio_lastError(handle);
		}
		
		/// <summary>Gets the reader status code value of the last called command.</summary>
		/// <remarks>Use {@link ReaderModule#lastStatus} after method calls.</remarks>
		/// <returns>The status of the communication with the reader.</returns>
		public int lastStatus()
		{
			return NativeMethods.nortavio_lastStatus(handle);
		}
		
		/// <summary>Gets the reader status code value of the last called command.</summary>
		/// <remarks>Use {@link ReaderModule#lastIsoError} after method calls.</remarks> 
		/// <returns>The status of the ISO-layer3-communication with the tags.</returns>
		public int lastIsoError()
		{
			return NativeMethods.nortavio_lastIsoError(handle);
		}
		
		/// <summary>Connects the module to the reader.</summary> 
		/// <remarks>This function have to be called at the beginning of your session.
		/// Depending on the given connection type within the <code>Connector</code> this function creates
		/// communication specific object e.g. serial or TCP based. 
		/// <para>See demo for details about usage and reader connect options.</para></remarks>
		/// <param name="connector">The pair of basic connection information. Holds all information for connection 
		/// parameters, e.g. assigned communication type, address of reader.</param>
		/// <returns><list type="bullet">
		/// <item>
		/// 	0: Success.</item>
		/// 	<item>0 &lt;: No success. The value could help you to debug the problem.</item></list></returns>
		/// <exception cref="UnexpectedReturnValueFromNativeMethodException">
		/// Thrown if internal native method returns with error. 
		/// </exception>
		public int connect(Connector connector)
		{
			return NativeMethods.nortavio_connect(handle, ref connector.internalConnector);
		}
		
		/// <summary>Reconnect to reader and reads an existing RFID CPR Reader.</summary> <remarks>Applies only for
		/// Function Safe Reader e.g. CPR 44xx and will disconnect from Reader.</remarks> 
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
        public int reconnect()
		{
			return NativeMethods.nortavio_reconnect(handle);
		}
		/// <summary>Disconnect module from reader.</summary> <remarks><para>Internal closes the low level communication
		/// channel, e.g. serial or TCP. Depending on the values within the <code>ConnParam</code>.</para> 
		/// <para>
		/// Note: This is not the same like create and close objects for different tasks like
		/// 	BRM. Those high level object use this connection.</para></remarks> 
		/// <returns><list type="bullet"><item>
		/// 	0: Success.
		/// </item>
		/// <item>
		/// 	0 &lt;: No success. The value could help you to debug the problem.
		/// </item>
		/// </list></returns>
		/// <exception cref="UnexpectedReturnValueFromNativeMethodException">
		///  Thrown if internal native method returns with error. 
		/// </exception>
		public int disconnect()
		{
			return NativeMethods.nortavio_disconnect(handle);
		}
		
		/// <summary>Gets connection status to the reader.</summary> <remarks>This method is required to find out if
		/// the reader is still connected and available to communicate.
		/// <para>Note: This method may return faulty results (false) if the reader disconnects or is disconnected without a call to <code>disconnect()</code> before. </para>
		/// </remarks> 
		/// <returns>Returns <code>true</code> if connection is OK. Otherwise <code>false</code>.</returns> 
		/// <exception cref="UnexpectedReturnValueFromNativeMethodException">
		/// Thrown if internal native method returns with error. 
		/// </exception>
        public bool isConnected()
		{
			bool isConneceted = false;
			int res = NativeMethods.nortavio_isConnected(handle, out isConneceted);
			if (0 != res) {
				throw new UnexpectedReturnValueFromNativeMethodException(res, "nortavio_isConnected");
			}
			return isConneceted;
		}
		
		/// <summary>Stop an internal thread for listening to specified readers on each connection
		/// interface.</summary> 
		/// <returns><list type="bullet"><item>
		/// 0: Success.
		/// </item>
		/// <item>
		/// 0 &lt;: No success. The value could help you to debug the problem.
		/// </item>
		/// </list></returns>
		public int stopListenerThread()
		{
			return NativeMethods.nortavio_stopListenerThread(handle);
		}
		
		/// <summary>Sets the approximated value for the internal asynchronous and synchronous receive timeout.</summary>
		/// <param name="msec">Time in milliseconds until a NORTAVIO interface receive timout occurs.</param>
		/// <returns>
		/// <list type="bullet">
		/// 	<item><term>0: Success.</term></item> 
		/// 	<item><term>0 &lt;: No success. The returned value may help to debug the problem.</term></item>
		/// </list></returns>
		public int setReceiveTimeout(int msec)
		{
			return NativeMethods.nortavio_setReceiveTimeout(handle, msec);
		}
		
		/// <summary>Gets the approximated value about the last set time for the internal asynchronous/synchronous 
		/// receive timeout.
		/// <para>Initial value for receiveTimeout is 2000ms.</para> </summary> 
		/// <returns>Time in milliseconds until a reader receive timeout occurs.</returns>
		public int receiveTimeout()
		{
			return NativeMethods.nortavio_receiveTimeout(handle);
		}
		
		/// <summary>Reads the identification of the RFID reader.</summary> 
		/// <remarks>Internally the function read the SpeCoS and all legacy identifications.
		/// The reader type will be explicitly set. Reading reader identification increases the
		/// values for reader identification diagnostic counter: Module.FEAT_DEVIDQSM_READCNT
		/// </remarks>
		/// <returns><list type="bullet"><item>
		/// 0: Success.
		/// </item>
		/// <item>
		/// 0 &lt;: No success. The returned value may help to debug the problem.
		/// </item></list></returns>
		public int readReaderIdentification()
		{
			return NativeMethods.nortavio_readReaderIdentification(handle);
		}

		/// <summary>Fetches the reader information from reader or help db.</summary> 
		/// <remarks>
		/// <para>Automatic readout of reader information.</para>
		/// </remarks>
		/// <returns><list type="bullet"><item>
		/// 0: Success.
		/// </item>
		/// <item>
		/// 0 &lt;: No success. The returned value may help to debug the problem.
		/// </item></list></returns>
		public int readReaderInfo()
		{
			return NativeMethods.nortavio_readReaderInfo(handle);
		}

		/// <summary>Execute hardware reset of the reader, if all ports are initialized.</summary> 
		/// <returns><list type="bullet"><item>
		/// 0: Success.
		/// </item>
		/// <item>
		/// 0 &lt;: No success. The value could help you to debug the problem.
		/// </item></list></returns>
		public int hardReset()
		{
			return NativeMethods.nortavio_hardReset(handle);
		}
		
		/// <summary>Sends reset command to RFID reader.</summary>
		public int softReset()
		{
			return NativeMethods.nortavio_softReset(handle);
		}
		
		/// <summary>Sends a custom executable command to RFID reader and receives the reader answer in response</summary> 
		/// <returns><list type="bullet"><item>
		/// 0: Success.
		/// </item>
		/// <item>
		/// 0 &lt; : No success. The value could help you to debug the problem.
		/// </item>
		/// </list></returns> 
		/// <param name="reqPayl">Data to be sent.</param>
		/// <param name="rspPayl">Read back from reader. If 0 it is an executable command. The
		/// response buffer must be of type <code>DataBuffer</code> which has 
		/// to be created before, whether it is large enough.</param>
        public int transceive(DataBuffer reqPayl, DataBuffer rspPayl)
        {
            return NativeMethods.nortavio_transceive(handle, reqPayl.handle,
rspPayl.handle);
        }

        /// <summary>Wrapper around <code>transceive(DataBuffer,
        /// DataBuffer)</code>.</summary>
        /// 
        /// <param name="reqPayl">Data to be sent.</param>
        /// <param name="rspPayl">Data to be received.</param>
        ///
        /// <returns>See <code>transceive(DataBuffer, DataBuffer)</code>.</returns>
        ///
        /// <exception cref="UnexpectedReturnValueFromNativeMethodException">
        /// Thrown if internal native method returns with error. 
        /// It is up to the API-user to maintain consistency between
        /// sent and received data.
        /// </exception>
        public int transceive(string reqPayl, out string rspPayl)
        {
            StringBuilder receivedReply = new StringBuilder(1024);
            int retVal = NativeMethods.nortavio_transceiveString(handle, reqPayl,
                receivedReply, (UIntPtr)receivedReply.Capacity);
            rspPayl = receivedReply.ToString();
            return retVal;
        }
        /// <summary>Sets up reader for terminate, so that loop breaks in
        /// transceive() with error SR_ERR_OPERATION_ABORT (0x73).</summary>
        ///
        public void terminate()
        {
            NativeMethods.nortavio_terminate(handle);
        }

        /// <summary>Set reader information (optionally use reader info from
		/// internal database)</summary>
		public ReaderInfo info()
		{
			ReaderInfo info = new ReaderInfo();
			NativeMethods.nortavio_infoWithReport(handle, ref info.readerInfoWithReport);
			return info;
		}
		
		/// <summary>Gets the reader identification.</summary> 
		/// <returns>ReaderIdentification: The identification of the connected reader.</returns>
		/// <exception cref="UnexpectedReturnValueFromNativeMethodException">
		/// Thrown if internal native method returns with error. 
		/// </exception>
		public ReaderIdentification identification()
		{
			Native_NORTAVIO_ReaderIdentification id = default(Native_NORTAVIO_ReaderIdentification);
			int res = NativeMethods.nortavio_identification(handle, ref id);
			if (0 != res) {
				throw new UnexpectedReturnValueFromNativeMethodException(res, "nortavio_identification");
			}
			return new ReaderIdentification(ref id);
		}
		
		/// <summary>Gets a binding for <code>brm_*</code> native methods.</summary> 
		/// <remarks>Since <code>nortavio_createBrm</code> does not internally construct a new
		/// <code>Brm</code> instance in the NORTAVIO core library, it is necessary to export
		/// the internal native pointer in order to access all functions from <code>brm_*</code>.
		/// Thus this method acts as an transferrer-function, so the .NET/Mono native method bindings
		/// from BrmModule.cs can call the function pointer from  nortavio_brm.h.</remarks> 
		/// <returns>An object for using all services of class Brm with actual reader. Methods are
		/// defined in NFEDM.dll plugin.</returns>
        public Brm brm()
        {
            return m_brm;
        }

        /// <summary>Gets a binding for <code>tagevent_*</code> native methods.</summary> 
        public TagEvent tagEvent()
        {
            return m_tagEvent;
        }

        /// <summary>Gets a binding for <code>hm_*</code> native methods.</summary> 
        public Hm hm()
        {
            return m_hm;
        }

        /// <summary>Gets a binding for <code>async_*</code> native methods.</summary> 
        public Async async()
        {
            return m_async;
        }

        /// <summary>Gets a binding for <code>Config_*</code> native methods.</summary> 
        public Config config()
        {
            return m_config;
        }

        /// <summary>Gets a binding for <code>Clock_*</code> native methods.</summary> 
        /// <remarks>Since <code>nortavio_createClock</code> does not internally construct a new
        /// <code>Clock</code> instance in the NORTAVIO core library, it is necessary to export
        /// the internal native pointer in order to access all functions from <code>clock_*</code>.
        /// Thus this method acts as an transferrer-function, so the .NET/Mono native method bindings
        /// from BrmModule.cs can call the function pointer from  nortavio_clock.h.</remarks> 
        public Clock clock()
        {
            return m_clock;
        }

        /// <summary>Gets a binding for <code>Rf_*</code> native methods.</summary> 
        public Rf rf()
        {
            return m_rf;
        }

        /// <summary>Gets a binding for <code>io_*</code> native methods.</summary> 
        public IO io()
        {
            return m_io;
        }

        /// <summary>Gets a binding for <code>FileIO_*</code> native methods.</summary> 
        public FileIO fileIO()
        {
            return m_fileIO;
        }

        /// <summary>Gets a binding for <code>Log_*</code> native methods.</summary> 
        /// <remarks>Since <code>nortavio_createLog</code> does not internally construct a new
        /// <code>Log</code> instance in the NORTAVIO core library, it is necessary to export
        /// the internal native pointer in order to access all functions from <code>log_*</code>.
        /// Thus this method acts as an transferrer-function, so the .NET/Mono native method bindings
        /// from BrmModule.cs can call the correct function pointer from nortavio_log.h.</remarks> 
        public Log log()
        {
            return m_log;
        }

        /// <summary>Gets a binding for <code>diagnostic_*</code> native methods.</summary> 
        /// <remarks>Since <code>nortavio_createDiagnostic</code> does not internally construct a new
        /// <code>Diagnostic</code> instance in the NORTAVIO core library, it is necessary to export
        /// the internal native pointer in order to access all functions from <code>diagnostic_*</code>.
        /// Thus this method acts as an transferrer-function, so the .NET/Mono native method bindings
        /// from BrmModule.cs can call the correct function pointer from nortavio_diagnostic.h.</remarks>
        public Diagnostic diagnostic()
        {
            return m_diagnostic;
        }

        /// <summary>Gets a binding for <code>KeyManagement_*</code> native methods.</summary> 
        public KeyManagement keyMng()
        {
            return m_keyManagement;
        }
        /// <summary>Gets a binding for <code>SmartCard_*</code> native methods.</summary> 
        /// <remarks>Since <code>nortavio_createSmartCard</code> does not internally construct a new
        /// <code>SmartCard</code> instance in the NORTAVIO core library, it is necessary to export
        /// the internal native pointer in order to access all functions from <code>SmartCard_*</code>.
        /// Thus this method acts as an transferrer-function, so the .NET/Mono native method bindings
        /// from SmartCard.cs can call the correct function pointer from nortavio_smartcard.h.</remarks> 
        public SmartCard smartCard()
        {
            return m_smartCard;
        }

        /// <summary>Gets a binding for <code>UserManagement_*</code> native methods.</summary> 
        public UserManagement userMng()
        {
            return m_userManagement;
        }
    }

}
