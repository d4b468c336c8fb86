/*
 * Runs the NORTAVIO reader library against a field of readers described in a text file, which
 * NortavioField writes and names through NORTAVIO_FIELD. The tests cover USB, UDP and BLE
 * discovery, serial port listing and detection, connecting over each connector kind, error texts,
 * code-to-text helpers, library info and data buffers. NortavioEvents gathers the library's
 * callbacks so that tests can wait for asynchronous discovery events and inspect detection
 * attempts. Some tests rewrite the field file partway through to make a reader leave the field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using NORTAVIO;
using NORTAVIO.Utility;
using Xunit;

/// <summary>Writes the field file of the NORTAVIO stand-in and names it in NORTAVIO_FIELD (set natively: the
/// stand-in reads the C environment, which Environment.SetEnvironmentVariable leaves alone on Linux).</summary>
internal static class NortavioField
{
  /// <summary>
  /// setenv is called through P/Invoke so the variable reaches the process's C environment;
  /// overwrite 1 replaces the path set by an earlier test.
  /// </summary>
  [DllImport("libc")]
  private static extern int setenv(string name, string value, int overwrite);

  internal static string Use(string text)
  {
    // A new GUID for each call gives every test its own file, so rewriting one file during a test
    // cannot change another test's field.
    string path = Path.Combine(Path.GetTempPath(), "nortavio-field-" + Guid.NewGuid().ToString("N") + ".txt");
    File.WriteAllText(path, text);
    // The file is fully written before the variable names it.
    setenv("NORTAVIO_FIELD", path, 1);
    return path;
  }

  /// <summary>
  /// Opens a UniDirectional module on the connector and fails the calling test unless connect
  /// returns 0. Callers therefore get only a connected reader, which they must dispose.
  /// </summary>
  internal static ReaderModule Connect(Connector connector)
  {
    var reader = new ReaderModule(RequestMode.UniDirectional);
    Assert.Equal(0, reader.connect(connector));
    return reader;
  }
}

/// <summary>
/// Each discovery event releases Signal once, so one Wait matches one event. Serial detection adds
/// every connector it tries to Tries, and the last entry is the one the module stays connected
/// through.
/// </summary>
internal class NortavioEvents : IUsbListener, IUdpListener, IBluetoothLeListener, IComDetListener
{
  internal readonly SemaphoreSlim Signal = new SemaphoreSlim(0);
  internal readonly List<Connector> Tries = new List<Connector>();
  public void onUsbEvent() => Signal.Release();
  public void onUdpEvent() => Signal.Release();
  public void onBluetoothLeEvent() => Signal.Release();
  public void onTryDetect(Connector connector) => Tries.Add(connector);
}

/// <summary>
/// xUnit runs the classes of one collection one at a time, so this class and NortavioTagTests
/// cannot overwrite the single process-wide NORTAVIO_FIELD variable at the same moment.
/// </summary>
[Collection("NortavioField")]
public class NortavioReaderTests
{
  /// <summary>
  /// Each line starting with reader is a reader on a different connector kind; the serial line is a
  /// bare port with no reader behind it.
  /// </summary>
  private const string Readers =
    "reader conn=usb id=0x1001 type=CPR30_XX\n" +
    "reader conn=tcp ip=192.168.10.5 port=10001 id=0x2002 type=LRU500i_BD net=wifi hostname=gate mac=02:00:5E:00:00:02\n" +
    "reader conn=ble mac=02:00:5E:00:00:03 id=0x3003 type=ECCO_Smart_HF_BLE name=Pocket\n" +
    "reader conn=com port=COM3 baud=115200 type=MAX50_XX\n" +
    "reader conn=tls ip=10.0.0.7 port=4443 type=LRU4000\n" +
    "reader conn=spp mac=02:00:5E:00:00:06 type=CPR47_XX\n" +
    "serial port=COM1\n";

  [Fact]
  public void N1_DiscoversReadersOfTheFieldOverUsbUdpBluetoothAndSerial()
  {
    NortavioField.Use(Readers);
    var events = new NortavioEvents();
    try
    {
      // USB discovery reports asynchronously, so the count is checked only after the semaphore
      // sees an event, waiting up to two seconds.
      Assert.Equal(0, UsbManager.startDiscover(events));
      Assert.True(events.Signal.Wait(2000));
      Assert.Equal(1ul, UsbManager.readerCount());
      UsbScanInfo usb = UsbManager.popDiscover();
      Assert.True(usb.isNewReader());
      Assert.Equal(0x1001u, usb.deviceId());
      Assert.Equal("CPR30_XX", usb.readerTypeToString());

      // The UDP and BLE results are popped without waiting; UdpManager.readerCount is 0 once the
      // only UDP result has been popped.
      Assert.Equal(0, UdpManager.startDiscover(UdpNetConfig.NetworkTypeWifi, "192.168.10.1", events));
      UdpNetConfig udp = UdpManager.popDiscover();
      Assert.True(udp.isValid() && udp.isNewReader());
      Assert.Equal("192.168.10.5", udp.ipAddress());
      Assert.Equal("gate", udp.hostname());
      Assert.Equal(0ul, UdpManager.readerCount());

      Assert.Equal(0, BluetoothLeManager.startDiscover(events));
      BluetoothLeScanInfo ble = BluetoothLeManager.popDiscover();
      Assert.Equal("02:00:5E:00:00:03", ble.macAddress());
      Assert.Equal("Pocket", ble.localName());
    }
    finally
    {
      // Discovery is stopped in finally so that a failed assertion does not leave scanners running
      // into the next test of the collection.
      UsbManager.stopDiscover();
      UdpManager.stopDiscover();
      BluetoothLeManager.stopDiscover();
    }

    var ports = new List<string>();
    // Scanning COM1 to COM9 finds both the serial reader's port and the bare serial port, in
    // ascending order.
    Assert.Equal(0, ComManager.comPortList("COM", 1, 9, ports));
    Assert.Equal(new[] { "COM1", "COM3" }, ports);

    using var reader = new ReaderModule(RequestMode.UniDirectional);
    // Fast detection tries several settings on COM3. The last connector tried has the field's
    // 115200 baud, and the module stays connected through it.
    Assert.Equal(0, reader.detectSerial(DetectorSerial.createDetector("COM3", DetectorSerial.ModeFast), events));
    Assert.True(events.Tries.Count > 1);
    Assert.Equal(115200, events.Tries[^1].comBaudrate());
    Assert.Equal(115200, reader.currentConnector().comBaudrate());
    Assert.True(reader.isConnected());
  }

  [Fact]
  public void DiscoveryReportsAReaderThatLeavesTheField()
  {
    string path = NortavioField.Use(Readers);
    var events = new NortavioEvents();
    try
    {
      UsbManager.startDiscover(events);
      Assert.True(events.Signal.Wait(2000));
      Assert.True(UsbManager.popDiscover().isNewReader());
      // Rewriting the file without the USB reader raises a second event, a gone report with the
      // same device id; after that the queue is empty and popDiscover returns an invalid entry.
      File.WriteAllText(path, "serial port=COM1\n");
      Assert.True(events.Signal.Wait(2000));
      UsbScanInfo gone = UsbManager.popDiscover();
      Assert.True(gone.isReaderGone());
      Assert.Equal(0x1001u, gone.deviceId());
      Assert.False(UsbManager.popDiscover().isValid());
    }
    finally
    {
      UsbManager.stopDiscover();
    }
  }

  [Fact]
  public void DetectSerialOnAPortWithoutReaderTriesEachSettingAndFails()
  {
    NortavioField.Use(Readers);
    var events = new NortavioEvents();
    using var reader = new ReaderModule(RequestMode.UniDirectional);
    // COM1 has no reader, so slow detection uses up its settings, reports each of the 24 tries,
    // then fails with UnknownReaderType and stays disconnected.
    Assert.Equal(ErrorCode.UnknownReaderType, reader.detectSerial(DetectorSerial.createDetector("COM1", DetectorSerial.ModeSlow), events));
    Assert.Equal(24, events.Tries.Count);
    Assert.False(reader.isConnected());
  }

  [Fact]
  public void N3_ConnectsThroughEveryConnectorKind()
  {
    NortavioField.Use(Readers);
    // Connectors and expected reader types are paired by index. The BLE address is given in lower
    // case while the field lists it in upper case, and the connection still succeeds.
    var connectors = new[] {
      Connector.createComConnector("COM3", "8E1", 115200), Connector.createUsbConnector(0x1001),
      Connector.createTcpConnector("192.168.10.5"), Connector.createTlsConnector("10.0.0.7", 4443),
      Connector.createBluetoothLeConnector("02:00:5e:00:00:03"), Connector.createBluetoothSppConnector("02:00:5E:00:00:06") };
    var types = new[] { ReaderType.MAX50_XX, ReaderType.CPR30_XX, ReaderType.LRU500i_BD, ReaderType.LRU4000,
      ReaderType.ECCO_Smart_HF_BLE, ReaderType.CPR47_XX };
    for (int i = 0; i < connectors.Length; i++)
    {
      using var reader = NortavioField.Connect(connectors[i]);
      Assert.True(reader.isConnected());
      Assert.Equal(types[i], reader.readerType());
      // Connectors are compared through ToString, so the module's connector must describe the same
      // endpoint as the one passed in.
      Assert.Equal(connectors[i].ToString(), reader.currentConnector().ToString());
      Assert.Equal(0, reader.disconnect());
      Assert.False(reader.isConnected());
      // reconnect takes no argument and reuses the connector from the last connect.
      Assert.Equal(0, reader.reconnect());
      Assert.True(reader.isConnected());
      Assert.Equal(0, reader.setReceiveTimeout(1500));
      Assert.Equal(1500, reader.receiveTimeout());
      Assert.Equal(0, reader.lastError());
      Assert.Equal(RequestMode.UniDirectional, reader.requestMode());
    }
  }

  [Fact]
  public void ConnectToAnAbsentReaderFailsWithItsCodeAndText()
  {
    NortavioField.Use(Readers);
    using var reader = new ReaderModule(RequestMode.BiDirectional);
    // No reader in the field has USB id 0x9999. The status text joins the name, the numeric code
    // and a detail that prints the id as eight hex digits, so 0x9999 becomes 00009999.
    Assert.Equal(ErrorCode.UnknownReaderType, reader.connect(Connector.createUsbConnector(0x9999)));
    Assert.Equal(ErrorCode.UnknownReaderType, reader.lastError());
    Assert.Equal("UnknownReaderType (-101): no reader answers as USB device 00009999", reader.lastErrorStatusText());
    Assert.False(reader.isConnected());
    Assert.Equal(ErrorCode.UnknownReaderType, reader.connect(Connector.createComConnector("COM3")));
    // Both connects failed, so reconnect is expected to refuse with CommandParameter rather than
    // retry.
    Assert.Equal(ErrorCode.CommandParameter, reader.reconnect());
  }

  [Fact]
  public void AReaderServesOneModuleAndDisconnectsWhenItLeavesTheField()
  {
    string path = NortavioField.Use(Readers);
    using var first = NortavioField.Connect(Connector.createUsbConnector(0x1001));
    using var second = new ReaderModule(RequestMode.UniDirectional);
    // The only USB reader is held by first, so a second module asking for any USB device gets
    // ConnectReaderBusy.
    Assert.Equal(ErrorCode.ConnectReaderBusy, second.connect(Connector.createUsbConnector()));
    // Removing every reader from the field drops first's connection without any call on first.
    File.WriteAllText(path, "serial port=COM1\n");
    Assert.False(first.isConnected());
  }

  [Fact]
  public void N8_CodesToText()
  {
    Assert.Equal("UnknownReaderType", ErrorCode.toString(ErrorCode.UnknownReaderType));
    Assert.Equal("TagAuthentError", ReaderStatus.toString(ReaderStatus.TagAuthentError));
    // A status code with no name falls back to a text that embeds the number, as 13 does here.
    Assert.Equal("Unknown reader status 13", ReaderStatus.toString(13));
    Assert.Equal("LRU500i_BD", ReaderType.toString(ReaderType.LRU500i_BD));
    Assert.Equal(ReaderType.CPR30_XX, ReaderType.fromString("CPR30_XX"));
    Assert.True(ReaderType.isUhfReader(ReaderType.LRU500i_BD) && ReaderType.isEPCC1G2Reader(ReaderType.MAXU1002));
    Assert.True(ReaderType.isHfReader(ReaderType.CPR30_XX) && ReaderType.isCprReader(ReaderType.CPR30_XX));
    Assert.False(ReaderType.isISO14443Reader(ReaderType.LR2500_B));
    Assert.Equal("Iso15693", TransponderType.toString(TransponderType.Iso15693));
    Assert.Equal("Nxp", EpcC1G2_MaskDesignerId.toString(EpcC1G2_MaskDesignerId.Nxp));
    Assert.Equal("Infineon", Iec7816_MfrCode.toString(Iec7816_MfrCode.Infineon));
    Assert.Equal("ConfigData.xml", FileId.toString(FileId.ConfigData));
    // The local name joins the reader type, the id as eight hex digits (0xABCD becomes 0000ABCD)
    // and the file's suffix with underscores.
    Assert.Equal("LRU4000_0000ABCD_TlsPsk.txt", FileId.defaultLocalFilename(FileId.TlsPsk, "LRU4000", 0xABCD));
    // The unknown file id 7 throws, and the message quotes error code -133.
    Assert.Contains("\"-133\"", Assert.ThrowsAny<Exception>(() => FileId.toString(7)).Message);
  }

  [Fact]
  public void N33_LibraryInfo()
  {
    Assert.True(LibInfo.evaluateLibDependencies());
    // libVersion joins the three version parts with dots.
    Assert.Equal($"{LibInfo.libVersionMajor()}.{LibInfo.libVersionMinor()}.{LibInfo.libVersionDevel()}", LibInfo.libVersion());
    Assert.StartsWith("glibc ", LibInfo.getDependentLibVersions());
  }

  [Fact]
  public void N34_DataBuffersStringBuffersAndStringLists()
  {
    // fromHexString reads two hex digits per byte, so "0A0B0C" becomes 10, 11, 12.
    using var buffer = DataBuffer.fromHexString("0A0B0C");
    Assert.Equal(new byte[] { 10, 11, 12 }, buffer.data());
    // setData replaces the content, so size follows the new five-byte array instead of growing.
    buffer.setData(new byte[] { 1, 2, 3, 4, 5 });
    Assert.Equal(5ul, buffer.size());
    Assert.Equal("0102030405", buffer.toHexString());
    buffer.clear();
    Assert.Empty(buffer.data());

    using var text = new NORTAVIO.Internal.NortavioStringBuffer();
    Assert.Equal("", text.getString());
    using var reader = new ReaderModule(RequestMode.UniDirectional);
    // setReaderType works without a connection and leaves lastError at 0, whose text is "Ok (0)".
    reader.setReaderType(ReaderType.MR101);
    Assert.Equal(ReaderType.MR101, reader.readerType());
    Assert.Equal("Ok (0)", reader.lastErrorStatusText());

    // The field file is swapped after modules exist, and the next port scan picks up the new file.
    NortavioField.Use("serial port=/dev/ttyS0\nserial port=/dev/ttyS2\n");
    var ports = new List<string> { "stale" };
    // comPortList empties the list before filling it, so "stale" is gone. Within range 0 to 3 it
    // returns only the ports the field names.
    ComManager.comPortList("/dev/ttyS", 0, 3, ports);
    Assert.Equal(new[] { "/dev/ttyS0", "/dev/ttyS2" }, ports);
  }
}
