/*
 * Tests the reader SDK against a simulated field that NortavioField.Use installs from a text
 * description of readers, a tag, configuration parameters, a configuration profile and diagnostic
 * events. The tests cover UDP network setup, listening for readers that dial in, raw transceive,
 * identification, info and diagnostic snapshots, the diagnostic event queue, and configuration
 * kept in two memories, in XML files and behind a reader login. Use returns the path of the field
 * file, and rewriting that file changes the field while a test runs. The collection attribute
 * keeps these tests apart from others that use the same field.
 */
using System;
using System.IO;
using System.Threading;
using NORTAVIO;
using NORTAVIO.ReaderConfig;
using Xunit;

/// <summary>
/// Connect listener that keeps the last peer and counts connects and disconnects in two semaphores
/// starting at 0, so a test can wait with a timeout or read CurrentCount.
/// </summary>
internal class Peers : IConnectListener
{
  internal readonly SemaphoreSlim Connected = new SemaphoreSlim(0), Gone = new SemaphoreSlim(0);
  internal PeerInfo Peer;
  public void onConnect(PeerInfo peerInfo) { Peer = peerInfo; Connected.Release(); }
  public void onDisconnect() => Gone.Release();
}

[Collection("NortavioField")]
public class NortavioConnectedReaderTests
{
  /// <summary>
  /// R1 is a TCP reader with dial-in port 20002, identity, info and diagnostic values; R2 is a USB
  /// reader with a password. Each cfg line gives a key, its size in bits or bytes and its start
  /// value; the hostname has none. Profile 2 sets two keys, and the diag lines give R1 two buffered
  /// events.
  /// </summary>
  private const string Field =
    "reader conn=tcp ip=192.168.10.5 port=10001 id=0x2002 type=LRU500i_BD mac=00:1C:9B:00:00:02 name=R1 dialin=20002 " +
    "rfcFw.majVer=3 rfcFw.configId=0x01020304 osFw.majFwOsVer=4 ioCap.noOfInputs=2 customerLocation=Hall2 diagStatus.flagsA=0x21 fwStatus.statusText=ok " +
    "diagflags=eeprom1,rtc,batteryLow,hfNoise\n" +
    "reader conn=usb id=0x1001 type=CPR30_XX name=R2 password=secret\n" +
    "tag type=Iso15693 uid=E004010812345678\n" +
    "cfg key=OperatingMode.Mode bits=3 value=1\n" +
    "cfg key=HostInterface.Enable_LAN bits=1 value=1\n" +
    "cfg key=OperatingMode.AccessMode.DataSource.FirstDataBlock bytes=2 value=0x100\n" +
    "cfg key=OperatingMode.BufferedReadMode.SeekFunction.Password bytes=6 value=010203040506\n" +
    "cfg key=HostInterface.Hostname bytes=8\n" +
    "cfgprofile id=2 OperatingMode.Mode=4 HostInterface.Enable_LAN=0\n" +
    "diag reader=R1 time=2024-05-01T10:20:30.250 error=eeprom1,rtc alert=batteryLow warning=hfNoise hf=1:0,2:12\n" +
    "diag reader=R1 error=rtc\n";

  /// <summary>
  /// Connects to R1 by its LAN address from the field.
  /// </summary>
  private static ReaderModule R1() => NortavioField.Connect(Connector.createTcpConnector("192.168.10.5"));

  /// <summary>
  /// Builds an Ethernet setup record that picks the reader by device id and type.
  /// </summary>
  private static UdpNetConfig NetConfig(uint deviceId, uint readerType, string ip)
  {
    var cfg = new UdpNetConfig();
    cfg.setDeviceId(deviceId);
    cfg.setReaderType(readerType);
    cfg.setNetworkType(UdpNetConfig.NetworkTypeEthernet);
    cfg.setIpAddress(ip);
    return cfg;
  }

  [Fact]
  public void N2_SetupChangesTheNetworkSettingsTheNextDiscoveryReports()
  {
    NortavioField.Use(Field);
    var events = new NortavioEvents();
    try
    {
      // The events object is signalled when discovery has something new.
      Assert.Equal(0, UdpManager.startDiscover(UdpNetConfig.NetworkTypeEthernet, "", events));
      UdpNetConfig cfg = UdpManager.popDiscover();
      // The first discovered record is edited and sent back through setup.
      cfg.setIpAddress("192.168.20.9");
      cfg.setHostname("dock");
      cfg.setHostnameEnabled(true);
      Assert.Equal(0, UdpManager.setup(cfg));
      UdpNetConfig changed;
      while (!(changed = UdpManager.popDiscover()).isValid()) Assert.True(events.Signal.Wait(2000));
      Assert.True(changed.isReaderChanged());
      Assert.Equal("192.168.20.9", changed.ipAddress());
      Assert.Equal("dock", changed.hostname());
    }
    finally
    {
      // Stopped in finally, so a failed assertion does not leave discovery running.
      UdpManager.stopDiscover();
    }
    // The reader is then reachable at its new address.
    using var reader = NortavioField.Connect(Connector.createTcpConnector("192.168.20.9"));
  }

  [Fact]
  public void SetupWithoutRebootWaitsForAResetAndRefusesOtherReaders()
  {
    NortavioField.Use(Field);
    // Setup with false returns 0, but the new address is used only after softReset, which drops
    // the current connection.
    Assert.Equal(0, UdpManager.setup(NetConfig(0x2002, ReaderType.LRU500i_BD, "10.1.1.1"), false));
    using var reader = R1();
    Assert.Equal(0, reader.softReset());
    Assert.False(reader.isConnected());
    Assert.Equal(0, reader.connect(Connector.createTcpConnector("10.1.1.1")));
    // A known id with the wrong type gives CommandParameterWrongReader; id 0x1001 belongs to the
    // USB reader and gives UnknownReaderType; a bad address text and an empty record give
    // CommandParameter.
    Assert.Equal(ErrorCode.CommandParameterWrongReader, UdpManager.setup(NetConfig(0x2002, ReaderType.CPR30_XX, "")));
    Assert.Equal(ErrorCode.UnknownReaderType, UdpManager.setup(NetConfig(0x1001, ReaderType.CPR30_XX, "")));
    Assert.Equal(ErrorCode.CommandParameter, UdpManager.setup(NetConfig(0x2002, ReaderType.LRU500i_BD, "10.1.1.x")));
    Assert.Equal(ErrorCode.CommandParameter, UdpManager.setup(new UdpNetConfig()));
  }

  [Fact]
  public void N4_AReaderThatDialsInIsReportedUntilItGoes()
  {
    string path = NortavioField.Use(Field);
    var peers = new Peers();
    using var reader = new ReaderModule(RequestMode.UniDirectional);
    try
    {
      // R1 dials in on port 20002, and the peer text is its address and port.
      Assert.Equal(0, reader.startListenerThread(ListenerParam.createTcpListenerParam(20002), peers));
      Assert.True(peers.Connected.Wait(2000));
      Assert.Equal("192.168.10.5:10001", peers.Peer.toString());
      Assert.True(reader.isConnected());
      // The new field holds no R1, so the reader goes: onDisconnect fires and the connection ends.
      File.WriteAllText(path, "serial port=COM1\n");
      Assert.True(peers.Gone.Wait(2000));
      Assert.False(reader.isConnected());
    }
    finally
    {
      // In finally, so the listener stops even after a failed assertion.
      Assert.Equal(0, reader.stopListenerThread());
    }
  }

  [Fact]
  public void ListenerHearsItsOwnKindAndPortAndStoppingEndsTheConnection()
  {
    NortavioField.Use(Field);
    var peers = new Peers();
    using var reader = new ReaderModule(RequestMode.UniDirectional);
    // An empty parameter is refused. A TLS listener on R1's port starts but R1 does not dial in,
    // and a second start while one runs gives ConnectReaderBusy.
    Assert.Equal(ErrorCode.CommandParameter, reader.startListenerThread(new ListenerParam(), peers));
    Assert.Equal(0, reader.startListenerThread(ListenerParam.createTlsListenerParam(20002), peers));
    Assert.Equal(ErrorCode.ConnectReaderBusy, reader.startListenerThread(ListenerParam.createTcpListenerParam(20002), peers));
    Assert.False(peers.Connected.Wait(200));
    Assert.Equal(0, reader.stopListenerThread());
    Assert.Equal(0, reader.startListenerThread(ListenerParam.createTcpListenerParam(20002, "192.168.10.1"), peers));
    Assert.True(peers.Connected.Wait(2000));
    // Stopping the listener while R1 is connected fires onDisconnect exactly once.
    Assert.Equal(0, reader.stopListenerThread());
    Assert.Equal(1, peers.Gone.CurrentCount);
    Assert.False(reader.isConnected());
  }

  [Fact]
  public void N5_TransceiveAnswersFromTheReaderAndResetsRestartIt()
  {
    NortavioField.Use(Field);
    // R2, the USB reader.
    using var reader = NortavioField.Connect(Connector.createUsbConnector(0x1001));
    using var request = DataBuffer.fromHexString("01");
    using var response = new DataBuffer();
    Assert.Equal(0, reader.transceive(request, response));
    Assert.Equal("01000000100100000056", response.toHexString());
    Assert.Equal(0, reader.transceive("02", out string tags));
    // The answer to command 02 carries the UID of the tag in the field.
    Assert.Equal("0200010308E004010812345678", tags);
    // After terminate transceive returns 0x73; hardReset then drops the connection and reconnect
    // restores it.
    reader.terminate();
    Assert.Equal(0x73, reader.transceive("01", out _));
    Assert.Equal(0, reader.hardReset());
    Assert.False(reader.isConnected());
    Assert.Equal(0, reader.reconnect());
  }

  [Fact]
  public void TransceiveRefusesWhatTheReaderCannotTake()
  {
    NortavioField.Use(Field);
    using var reader = R1();
    // An unknown command gives UnknownCmd with answer "7E80", and "030501" gives 0x11.
    Assert.Equal(ReaderStatus.UnknownCmd, reader.transceive("7E", out string answer));
    Assert.Equal("7E80", answer);
    Assert.Equal(0x11, reader.transceive("030501", out answer));
    // A single hex digit is refused as an invalid hex string, and an empty request as a wrong
    // payload length.
    Assert.Equal(ErrorCode.WrpInvalidHexStr, reader.transceive("0", out _));
    using var empty = new DataBuffer();
    Assert.Equal(ErrorCode.PayloadLength, reader.transceive(empty, empty));
    // Without a connection, commands give UnknownReaderType.
    reader.disconnect();
    Assert.Equal(ErrorCode.UnknownReaderType, reader.transceive("01", out _));
    Assert.Equal(ErrorCode.UnknownReaderType, reader.softReset());
  }

  [Fact]
  public void N6_IdentificationInfoAndDiagnosticComeFromTheReaderDescription()
  {
    NortavioField.Use(Field);
    using var reader = R1();
    // The identification stays invalid until readReaderIdentification fills it.
    Assert.False(reader.identification().isValid());
    Assert.Equal(0, reader.readReaderIdentification());
    ReaderIdentification id = reader.identification();
    Assert.Equal(ReaderType.LRU500i_BD, id.readerType());
    Assert.Equal("00002002", id.deviceIdToHexString());
    Assert.Equal(3, id.majVer());
    ConfigId config = id.configId();
    // The configId 0x01020304 splits byte by byte into 1, 2, 3 and 4.
    Assert.Equal((1, 2, 3, 4), (config.layoutId(), config.customId(), config.versionHigh(), config.versionLow()));
    Assert.Equal("Hall2", id.customerLocation());
    Assert.True(id.dateTime().isValid());

    Assert.Equal(0, reader.readReaderInfo());
    ReaderInfo info = reader.info();
    Assert.Equal(ReaderType.LRU500i_BD, info.readerType());
    Assert.Equal(0x2002u, info.deviceId());
    Assert.Equal(2, info.ioCap().noOfInputs());
    Assert.Equal((byte)4, info.osFw().majFwOsVer());
    // The LAN address and MAC come from the field line; the WLAN address was never given and stays
    // invalid.
    Assert.Equal("192.168.10.5", info.lanInfo().ipAddressV4().toString());
    Assert.Equal("00:1C:9B:00:00:02", info.lanInfo().mac().toString());
    Assert.False(info.wlanInfo().isIpAddressValid());
    Assert.Equal(2ul, info.rdCfgInfo().noOfCfgPages());
    // A component's report lists all its values; usbFw, which the field leaves out, reports an
    // empty string, and getReport contains the component reports.
    Assert.Equal("ioCap:\n  noOfInputs: 2\n  noOfOutputs: 0\n  noOfRelays: 0\n", info.ioCap().toReport());
    Assert.Equal("", info.usbFw().toReport());
    Assert.Contains(info.ioCap().toReport(), info.getReport());

    Assert.Equal(0, reader.diagnostic().readReaderDiagnostic());
    ReaderDiag diag = reader.diagnostic().data();
    // flagsA 0x21 is 33 in decimal and sets both the RfHardware and TempWarning flags.
    Assert.True(diag.diagStatus().isFlagsA_RfHardware() && diag.diagStatus().isFlagsA_TempWarning());
    Assert.Equal("ok", diag.fwStatus().statusText());
    Assert.Contains("flagsA: 33", diag.diagStatus().toReport());
    Assert.False(diag.batteryStatus().isValid());
  }

  [Fact]
  public void SnapshotsNeedAConnectionAndAKnownReportMode()
  {
    NortavioField.Use(Field);
    // No using: the test disposes the reader itself to check what happens afterwards.
    var reader = R1();
    reader.disconnect();
    Assert.Equal(ErrorCode.UnknownReaderType, reader.readReaderInfo());
    Assert.Equal(ErrorCode.UnknownReaderType, reader.diagnostic().readReaderDiagnostic());
    // After disconnect, reads give UnknownReaderType and the info stays invalid, and partial
    // reports with 12 or 2 throw.
    Assert.False(reader.info().rfcFw().isValid());
    Assert.Contains("nortavio_readerInfo_getPartialReport", Assert.ThrowsAny<Exception>(() => reader.info().getPartialReport(12)).Message);
    Assert.ThrowsAny<Exception>(() => reader.diagnostic().data().getPartialReport(2));
    reader.Dispose();
    // After Dispose, the exception message names the native function that was called.
    Assert.Contains("\"nortavio_identification\"", Assert.ThrowsAny<Exception>(() => reader.identification()).Message);
  }

  [Fact]
  public void N7_DiagnosticEventsComeFromTheReaderBufferThroughTheQueue()
  {
    NortavioField.Use(Field);
    using var reader = R1();
    Diagnostic diagnostic = reader.diagnostic();
    // Argument 1 queues one event, the first diag line; a second pop returns null.
    Assert.Equal(0, diagnostic.readDiagnosticBuffer(1));
    Assert.Equal(1ul, diagnostic.queueItemCount());
    DiagEventItem item = diagnostic.popItem();
    Assert.Null(diagnostic.popItem());
    Assert.Equal("2024-05-01T10:20:30.250", item.dateTime().toString());
    // Flags named in the line are on; adc answers not supported and hfSync answers off.
    Assert.True(item.error().eeprom1().isOn() && item.error().rtc().isOn() && item.alert().batteryLow().isOn());
    Assert.True(item.error().adc().isNotSupportedByReader() && item.warning().hfSync().isOff());
    Assert.Equal("Error: eeprom1=on rtc=on", item.error().toReport());
    Assert.True(item.error().isValid() && item.warning().isValid());
    // hf=1:0,2:12 gives Antenna 1 Ok and Antenna 2 ImpError.
    Assert.Equal("Antenna 2: ImpError", item.hfState()[1].toReport());
    Assert.Equal("2024-05-01T10:20:30.250\nError: eeprom1=on rtc=on\nAlert: batteryLow=on\nWarning: hfNoise=on\n" +
                 "Antenna 1: Ok\nAntenna 2: ImpError\n", item.toReport());
  }

  [Fact]
  public void DiagnosticBufferAndQueueKeepTheirBounds()
  {
    NortavioField.Use(Field);
    var reader = R1();
    Diagnostic diagnostic = reader.diagnostic();
    // With a maximum of 1, reading the whole buffer with argument 0 keeps only one event.
    diagnostic.setQueueMaxItemCount(1);
    Assert.Equal(0, diagnostic.readDiagnosticBuffer(0));
    Assert.Equal(1ul, diagnostic.queueItemCount());
    diagnostic.setQueueMaxItemCount(5);
    Assert.Equal(0, diagnostic.readDiagnosticBuffer(0));
    // Raised to 5, the one kept event plus the buffer's two gives 3.
    Assert.Equal(3ul, diagnostic.queueItemCount());
    diagnostic.clearQueue();
    // Once the reader's buffer is cleared, reading gives DataTableNoData and the queue stays
    // empty.
    Assert.Equal(0, diagnostic.clearDiagnosticBuffer());
    Assert.Equal(ReaderStatus.DataTableNoData, diagnostic.readDiagnosticBuffer(0));
    Assert.Null(diagnostic.popItem());
    reader.Dispose();
    Assert.Contains("\"nortavio_diagnostic_popItem\"", Assert.ThrowsAny<Exception>(() => diagnostic.popItem()).Message);
  }

  [Fact]
  public void N9_ConfigurationKeepsBothMemoriesApartAndTravelsThroughAnXmlFile()
  {
    NortavioField.Use(Field);
    using var reader = R1();
    Config cfg = reader.config();
    // GUID name avoids clashes; the file is deleted at the end.
    string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
    Assert.Equal(0, cfg.getConfigPara(OperatingMode.Mode, out byte mode));
    Assert.Equal(1, mode);
    Assert.Equal(0, cfg.changeConfigPara(OperatingMode.Mode, (byte)5));
    // The false argument addresses the second memory, which gets 2 while the default memory gets
    // 5.
    Assert.Equal(0, cfg.changeConfigPara(OperatingMode.Mode, (byte)2, false));
    Assert.Equal(0, cfg.changeConfigPara(HostInterface.Enable_LAN, false));
    Assert.Equal(0, cfg.setConfigPara(OperatingMode.AccessMode.DataSource.FirstDataBlock, 0x1234u));
    Assert.Equal(0, cfg.setConfigPara(OperatingMode.BufferedReadMode.SeekFunction.Password, "A1B2C3D4E5F6"));
    using var name = new DataBuffer(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 });
    Assert.Equal(0, cfg.setConfigPara(HostInterface.Hostname, name));
    Assert.Equal(0, cfg.writeCompleteConfiguration());
    // The comment holds <, & and quotes to check XML escaping on the round trip.
    Assert.Equal(0, cfg.serializeToFile(file, new CustomXmlData("Line", "1.0", "a<b & \"c\"")));

    // A full reset brings the factory value 1 back before the XML reload.
    Assert.Equal(0, cfg.resetCompleteConfiguration(ReaderResetMode.FullConfigReset));
    Assert.Equal(0, cfg.getConfigPara(OperatingMode.Mode, out mode));
    Assert.Equal(1, mode);
    var custom = new CustomXmlData();
    Assert.Equal(0, cfg.deserializeFromFile(file, custom));
    Assert.Equal("a<b & \"c\"", custom.comment());
    Assert.Equal(0, cfg.writeCompleteConfiguration());
    Assert.Equal(0, cfg.readCompleteConfiguration());
    Assert.Equal(0, cfg.getConfigPara(OperatingMode.Mode, out mode));
    Assert.Equal(0, cfg.getConfigPara(OperatingMode.Mode, out byte volatileMode, false));
    Assert.Equal(0, cfg.getConfigPara(HostInterface.Enable_LAN, out bool lan));
    Assert.Equal(0, cfg.getConfigPara(OperatingMode.AccessMode.DataSource.FirstDataBlock, out uint block));
    Assert.Equal(0, cfg.getConfigPara(OperatingMode.BufferedReadMode.SeekFunction.Password, out string password));
    using var back = new DataBuffer();
    Assert.Equal(0, cfg.getConfigPara(HostInterface.Hostname, back));
    // After the reload the default memory has 5 and every set value back, while the second memory
    // keeps 1, not 2.
    Assert.Equal(((byte)5, (byte)1, false, 0x1234u, "A1B2C3D4E5F6"), (mode, volatileMode, lan, block, password));
    Assert.Equal(name.data(), back.data());
    File.Delete(file);
  }

  [Fact]
  public void ConfigurationSetStaysOnTheHostUntilWrittenAndResetsRestoreFactoryValues()
  {
    NortavioField.Use(Field);
    using var reader = R1();
    Config cfg = reader.config();
    // setConfigPara changes only the host copy; readConfigurationPage reloads the page from the
    // reader, and mode reads 1 again.
    Assert.Equal(0, cfg.setConfigPara(OperatingMode.Mode, (byte)6));
    Assert.Equal(0, cfg.readConfigurationPage(0));
    Assert.Equal(0, cfg.getConfigPara(OperatingMode.Mode, out byte mode));
    Assert.Equal(1, mode);
    Assert.Equal(0, cfg.changeConfigPara(OperatingMode.Mode, (byte)6));
    // applyConfiguration puts the changed value into the second memory.
    Assert.Equal(0, cfg.applyConfiguration());
    Assert.Equal(0, cfg.getConfigPara(OperatingMode.Mode, out mode, false));
    Assert.Equal(6, mode);
    // The 3 is not applied, and after softReset the second memory still holds 6.
    Assert.Equal(0, cfg.changeConfigPara(OperatingMode.Mode, (byte)3, false));
    Assert.Equal(0, reader.softReset());
    Assert.Equal(0, cfg.getConfigPara(OperatingMode.Mode, out mode, false));
    Assert.Equal(6, mode);
    Assert.Equal(0, cfg.changeConfigPara(HostInterface.Enable_LAN, false));
    // The light reset gives Mode back its 1, while Enable_LAN keeps the false written before it.
    Assert.Equal(0, cfg.resetCompleteConfiguration(ReaderResetMode.LightConfigReset));
    Assert.Equal(0, cfg.getConfigPara(OperatingMode.Mode, out mode));
    Assert.Equal(0, cfg.getConfigPara(HostInterface.Enable_LAN, out bool lan));
    Assert.Equal(((byte)1, false), (mode, lan));
    Assert.Equal(0, cfg.changeConfigPara(OperatingMode.Mode, (byte)6));
    // Resetting page 0 alone also brings Mode back to 1.
    Assert.Equal(0, cfg.resetConfigurationPage(0));
    Assert.Equal(0, cfg.getConfigPara(OperatingMode.Mode, out mode));
    Assert.Equal(1, mode);
    // Page 2 does not exist, since the reader reports two pages, and reset mode 7 is not defined.
    Assert.Equal(ErrorCode.CommandParameter, cfg.readConfigurationPage(2));
    Assert.Equal(ErrorCode.CommandParameter, cfg.resetCompleteConfiguration((ReaderResetMode)7));
  }

  [Fact]
  public void ConfigurationAccessKeepsToTheParameterShape()
  {
    NortavioField.Use(Field);
    using var reader = R1();
    Config cfg = reader.config();
    // A key absent from the field gives ConfigParameter, and reading the 3-bit Mode as a bool
    // gives ConfigSizeMismatch.
    Assert.Equal(ErrorCode.ConfigParameter, cfg.getConfigPara(OperatingMode.EMV, out bool _));
    Assert.Equal(ErrorCode.ConfigSizeMismatch, cfg.getConfigPara(OperatingMode.Mode, out bool _));
    // Two hex bytes do not fit the 8-byte Hostname.
    Assert.Equal(ErrorCode.ConfigSizeMismatch, cfg.setConfigPara(HostInterface.Hostname, "0102"));
    // 8 needs more than Mode's 3 bits, and 0x10000 more than FirstDataBlock's 2 bytes.
    Assert.Equal(ErrorCode.CommandParameter, cfg.setConfigPara(OperatingMode.Mode, (byte)8));
    Assert.Equal(ErrorCode.CommandParameter, cfg.setConfigPara(OperatingMode.AccessMode.DataSource.FirstDataBlock, 0x10000u));
    // The G makes the hex text invalid.
    Assert.Equal(ErrorCode.WrpInvalidHexStr, cfg.setConfigPara(OperatingMode.BufferedReadMode.SeekFunction.Password, "A1B2C3D4E5FG"));
    var info = new ConfigParamInfo();
    Assert.True(cfg.hasConfigPara(HostInterface.Enable_LAN, info));
    // Enable_LAN is a single bit at bit 3 of page 0, so its byte length is 0.
    Assert.Equal((0ul, 0ul, 0ul, 3ul, 1ul), (info.page(), info.startByte(), info.byteLength(), info.startBit(), info.bitLength()));
    Assert.True(cfg.hasConfigPara(HostInterface.Hostname, info));
    Assert.Equal((1ul, 0ul, 8ul), (info.page(), info.startByte(), info.byteLength()));
    // A failed lookup leaves the info invalid.
    Assert.False(cfg.hasConfigPara(OperatingMode.EMV, info));
    Assert.False(info.isValid());
    // Profile 2 sets Mode to 4; profile 3 is not in the field.
    Assert.Equal(0, cfg.setConfigurationProfile(2));
    Assert.Equal(0, cfg.getConfigPara(OperatingMode.Mode, out uint mode));
    Assert.Equal(4u, mode);
    Assert.Equal(ErrorCode.CommandParameter, cfg.setConfigurationProfile(3));
  }

  [Fact]
  public void ConfigurationOfAProtectedReaderNeedsItsLoginAndTransfersToAndFromXml()
  {
    NortavioField.Use(Field);
    using var reader = NortavioField.Connect(Connector.createUsbConnector(0x1001));
    Config cfg = reader.config();
    string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
    // R2 has a password, so config access first asks for a login, and a wrong password gives
    // EepromLoginError.
    Assert.Equal(ReaderStatus.EepromLoginRequest, cfg.getConfigPara(OperatingMode.Mode, out byte mode));
    Assert.Equal(ReaderStatus.EepromLoginError, cfg.readerLogin("guess"));
    Assert.Equal(0, cfg.readerLogin("secret"));
    Assert.Equal(0, cfg.changeConfigPara(OperatingMode.Mode, (byte)7));
    Assert.Equal(0, cfg.transferReaderCfgToXmlFile(file));
    // After the factory reset the login is needed again before the XML can be loaded.
    Assert.Equal(0, cfg.resetCompleteConfiguration(ReaderResetMode.LightFactoryReset));
    Assert.Equal(ReaderStatus.EepromLoginRequest, cfg.transferXmlFileToReaderCfg(file));
    Assert.Equal(0, cfg.readerLogin("secret"));
    Assert.Equal(0, cfg.transferXmlFileToReaderCfg(file));
    Assert.Equal(0, cfg.getConfigPara(OperatingMode.Mode, out mode));
    Assert.Equal(7, mode);
    // A missing file gives FileRead.
    Assert.Equal(ErrorCode.FileRead, cfg.transferXmlFileToReaderCfg(file + ".gone"));
    File.Delete(file);
  }
}
