using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using NORTAVIO;
using NORTAVIO.TagHandler;
using Xunit;

[Collection("NortavioField")]
public class NortavioEventsTests
{
  private const string A = "E004011000000001", B = "E004000000000002";
  private const string Field =
    "reader conn=usb id=0x42 type=MR101 name=R buffer=3 db=0:1 in=0x1 wire=2:3 noise=3:7:12 mac=00:1C:9B:00:00:42\n" +
    "tag type=Iso15693_NXP_IcodeSLIX uid=" + A + " mem=11223344 rssi=1:60,2:40\n" +
    "tag type=Iso15693 uid=" + B + " mem=55667788\n";

  private static ReaderModule Reader(string field = Field)
  {
    NortavioField.Use(field);
    return NortavioField.Connect(Connector.createUsbConnector(0x42));
  }

  private static string Hex(byte[] data) => Convert.ToHexString(data);
  private static DataBuffer Hex(string hex) => DataBuffer.fromHexString(hex);
  private static List<OutputSetting> Output(byte n, byte s, ushort hold) => new List<OutputSetting> { new OutputSetting(n, s, hold) };

  private static string TempDir()
  {
    string dir = Path.Combine(Path.GetTempPath(), "nortavio-" + Guid.NewGuid().ToString("N"));
    Directory.CreateDirectory(dir);
    return dir;
  }

  private class Listener : IReaderListener
  {
    internal readonly SemaphoreSlim Signal = new SemaphoreSlim(0);
    public void onNewRequest() => Signal.Release();
  }

  [Fact]
  public void N19_BufferedReadModeBuffersEachTagThatEntersTheField()
  {
    using var reader = Reader();
    Brm brm = reader.brm();
    var info = new BufferInfo();
    Assert.Equal(0, brm.readReaderBufferInfo(info));
    Assert.Equal((3ul, 0ul, 2ul), (info.maxTags(), info.firstTag(), info.numTags()));
    Assert.Equal(0, brm.readReaderBuffer(1));
    BrmItem item = brm.popItem();
    Assert.Null(brm.popItem());
    Assert.Equal(A, item.tag().iddToHexString());
    Assert.Equal("11223344", Hex(item.dataBlocks().blocks()));
    Assert.Equal((3u, 60, 50), (item.antennas().antennas(), item.antennas().rssiMax(), item.antennas().rssiAvg()));
    Assert.Equal((1u, "00000042"), (item.input().input(), item.scannerId().scannerId()));
    Assert.True(item.mac().isSelretecMacAddress() && item.dateTime().isValid() && !item.direction().isValid());
    Assert.Equal(0, brm.clearReaderBuffer());
    brm.readReaderBufferInfo(info);
    Assert.Equal((1ul, 1ul), (info.firstTag(), info.numTags()));
    Assert.IsType<ThIso15693_NXP_IcodeSLIX>(brm.createTagHandler(item));
  }

  [Fact]
  public void TheReaderBuffersATagAgainOnlyOnceItLeftAndSendsItsBufferOnNotification()
  {
    using var reader = Reader();
    Brm brm = reader.brm();
    var info = new BufferInfo();
    Assert.Equal(0, brm.readReaderBuffer(2));
    Assert.Equal(0, brm.clearReaderBuffer());
    Assert.Equal(ReaderStatus.DataTableNoData, brm.readReaderBuffer(2));
    Assert.Equal(0, reader.rf().off());
    Assert.Equal(0, reader.rf().on(2));
    brm.readReaderBufferInfo(info);
    Assert.Equal(1ul, info.numTags());
    Assert.Equal(0, brm.initializeReaderBuffer());
    Assert.Equal(0, reader.rf().on(0));
    brm.readReaderBufferInfo(info);
    Assert.Equal((0ul, 2ul), (info.firstTag(), info.numTags()));

    brm.clearQueue();
    brm.setQueueMaxItemCount(1);
    Assert.Equal(0, brm.triggerNotification());
    Assert.Equal(1ul, brm.queueItemCount());
    Assert.Equal(B, brm.popItem().tag().iddToHexString());
    brm.readReaderBufferInfo(info);
    Assert.Equal(2ul, info.numTags());
    brm.setSendAcknowlegdeToBrmEvent_0x22(true);
    Assert.Equal(0, brm.triggerNotification());
    Assert.Equal(ReaderStatus.DataTableNoData, brm.triggerNotification());
  }

  [Fact]
  public void N20_TagEventsOfAnRfidEventWaitInTheReaderBufferUntilRead()
  {
    using var reader = Reader();
    TagEvent events = reader.tagEvent();
    var layout = new TagEventLayout();
    layout.useDate(true);
    layout.useDbUser(true);
    layout.useAntennaRssi();
    layout.useInput(true);
    Assert.Equal(0, events.changeReaderTagEventLayout(layout, 0));
    Assert.Equal(0, events.triggerStartRfidEvent());
    var info = new BufferInfo();
    Assert.Equal(0, events.readReaderBufferInfo(info));
    Assert.Equal(2ul, info.numTags());
    Assert.Equal(0, events.readReaderBuffer(5));
    TagEventItem item = events.popItem();
    Assert.Empty(item.tag().idd());
    Assert.Equal(("11223344", 0ul), (Hex(item.dbUser().blocks()), item.dbUser().blockAddress()));
    Assert.Equal(new[] { 60, 40 }, item.rssiValues().ConvertAll(r => r.rssi()));
    Assert.Equal((1u, true), (item.input().input(), item.input().isValid()));
    Assert.True(item.dateTime().isValidDate() && !item.dateTime().isValidTime() && !item.direction().isValid());

    Assert.Equal(0, events.triggerStopRfidEvent());
    NortavioField.Use(Field + "tag type=Iso15693 uid=E004000000000003\n");
    events.readReaderBufferInfo(info);
    Assert.Equal((2ul, 0ul), (info.firstTag(), info.numTags()));
  }

  [Fact]
  public void TagEventLayoutsAndEventsRefuseWhatDoesNotFit()
  {
    using var reader = Reader();
    TagEvent events = reader.tagEvent();
    var layout = new TagEventLayout();
    layout.useIdd(true);
    layout.useDbEpc(true);
    Assert.Equal(ErrorCode.CommandParameter, events.changeReaderTagEventLayout(layout, 0));
    layout.useDbEpc(false);
    Assert.Equal(ErrorCode.CommandParameter, events.changeReaderTagEventLayout(layout, 2));
    Assert.Equal(0, events.triggerStartRfidEvent(50));
    Assert.Equal(ReaderStatus.Busy, events.triggerStartRfidEvent());
    events.setQueueMaxItemCount(1);
    Assert.Equal(0, events.readReaderBuffer(2));
    Assert.Equal(B, events.popItem().tag().iddToHexString());
    Thread.Sleep(80);
    Assert.Equal(0, events.triggerStartRfidEvent());
    Assert.Equal(0, events.initializeReaderBuffer());
    Assert.Equal(0, events.triggerStartRfidEvent());
  }

  [Fact]
  public void N32_BarcodeEventsReadTheCodesBeforeTheScanner()
  {
    using var reader = Reader(Field + "barcode code=4006381333931\nbarcode code=ABC-123\nbarcode code=X9 reader=Other\n" +
      "cfg key=Barcode.ScanTime bytes=2 value=10\ncfg key=Barcode.Type1D.Codabar.Enable bits=1 value=0\n");
    Config config = reader.config();
    Assert.Equal(0, config.changeConfigPara(NORTAVIO.ReaderConfig.Barcode.Type1D.Codabar.Enable, true));
    Assert.Equal(0, config.getConfigPara(NORTAVIO.ReaderConfig.Barcode.Type1D.Codabar.Enable, out bool codabar));
    Assert.True(codabar);
    Assert.Equal(0, config.getConfigPara(NORTAVIO.ReaderConfig.Barcode.ScanTime, out uint scanTime));
    Assert.Equal(10u, scanTime);
    TagEvent events = reader.tagEvent();
    Assert.Equal(0, events.triggerStartBarcodeEvent(0));
    Assert.Equal(0, events.readReaderBuffer(5));
    TagItem code = events.popItem().tag();
    Assert.True(code.isBarcode());
    Assert.Equal("4006381333931", Encoding.ASCII.GetString(code.idd()));
    Assert.Null(events.popItem());
    Assert.Equal(0, events.triggerStartBarcodeEvent(1000));
    Assert.Equal(0, events.readReaderBuffer(5));
    Assert.Equal(2ul, events.queueItemCount());
    Assert.Equal(ErrorCode.CommandParameter, events.triggerStartBarcodeEvent(-1));
  }

  [Fact]
  public void N21_NotificationCallsTheListenerFromAThreadForEachEvent()
  {
    using var reader = Reader(Field + "diag time=2024-05-01T10:20:30.250 error=rtc\n");
    var listener = new Listener();
    Async async = reader.async();
    Assert.Equal(0, async.startNotification(listener));
    Assert.True(listener.Signal.Wait(2000));
    Assert.Equal(EventType.IdentificationEvent, async.popEvent());
    Assert.True(listener.Signal.Wait(2000));
    Assert.Equal(EventType.DiagEvent, async.popEvent());
    Assert.True(reader.diagnostic().popItem().error().rtc().isOn());
    Assert.Equal(0, reader.tagEvent().triggerStartRfidEvent());
    for (int i = 0; i < 2; i++)
    {
      Assert.True(listener.Signal.Wait(2000));
      Assert.Equal(EventType.TagEvent, async.popEvent());
    }
    Assert.Equal(2ul, reader.tagEvent().queueItemCount());
    Assert.Equal(0, reader.brm().triggerNotification());
    Assert.True(listener.Signal.Wait(2000));
    Assert.Equal(EventType.BrmEvent, async.popEvent(out int state, out byte command));
    Assert.Equal((0, (byte)0x22), (state, command));
    Assert.Equal(0, reader.io().setOutput(0, Output(2, 1, 0xFFFF)));
    Assert.True(listener.Signal.Wait(2000));
    Assert.Equal(EventType.InputEvent, async.popEvent());

    Assert.Equal(0, async.stopNotification());
    Assert.Equal(EventType.Invalid, async.popEvent());
    Assert.Equal(0, reader.io().setOutput(0, Output(2, 0, 0xFFFF)));
    Assert.Equal(0ul, async.eventCount());
  }

  [Fact]
  public void N22_OutputsDriveTheWiredInputsAndInputChangesAreQueued()
  {
    using var reader = Reader();
    IO io = reader.io();
    Assert.Equal(0, reader.clock().setSystemClock(new NORTAVIO.DateTime(2031, 2, 3, 4, 5, 6, 0)));
    Assert.Equal(0, io.getInput(out uint input));
    Assert.Equal(1u, input);
    Assert.Equal(0, io.setOutput(0, Output(2, 1, 1)));
    io.getInput(out input);
    Assert.Equal(5u, input);
    InputEventItem item = io.popInItem();
    Assert.Equal((1u, 5u, 2031), (item.previousInput(), item.currentInput(), item.dateTime().year()));
    Thread.Sleep(150);
    io.getInput(out input);
    Assert.Equal(1u, input);
    NortavioField.Use(Field.Replace("in=0x1", "in=0x0a"));
    Assert.Equal(2ul, io.inQueueItemCount());
    Assert.Equal((5u, 10u), (io.popInItem().previousInput(), io.popInItem().currentInput()));
    Assert.Equal(0, io.findReader(true));
    Assert.Equal(ErrorCode.CommandParameter, io.setOutput(0, Output(5, 1, 0)));
  }

  [Fact]
  public void N23_RfResetWakesQuietTagsAndTheNoiseComesFromTheField()
  {
    using var reader = Reader();
    Assert.Equal(0, reader.hm().inventory());
    var slix = Assert.IsType<ThIso15693_NXP_IcodeSLIX>(reader.hm().createTagHandler(0));
    Assert.Equal(0, slix.stayQuiet());
    Assert.Equal(0, reader.hm().inventory());
    Assert.Equal(1ul, reader.hm().itemCount());
    Assert.Equal(0, reader.rf().reset());
    Assert.Equal(0, reader.hm().inventory());
    Assert.Equal(2ul, reader.hm().itemCount());
    var noise = new NoiseLevel();
    Assert.Equal(0, reader.rf().getNoiseLevel(noise));
    Assert.Equal((3u, 7u, 12u), (noise.minNoiseLevel(), noise.avgNoiseLevel(), noise.maxNoiseLevel()));
    Assert.Equal(ErrorCode.CommandParameter, reader.rf().on(9));
  }

  [Fact]
  public void N24_TheReaderClockKeepsItsTimeAcrossTimeZones()
  {
    using var reader = Reader();
    Clock clock = reader.clock();
    Assert.Equal(0, clock.setSystemTimezone("UTC0"));
    Assert.Equal(0, clock.setSystemClock(new NORTAVIO.DateTime(2030, 12, 31, 23, 30, 0, 0)));
    Assert.Equal(0, clock.setSystemTimezone("CET-1"));
    var now = new NORTAVIO.DateTime();
    Assert.Equal(0, clock.getSystemClock(now));
    Assert.Equal((2031, 1, 1, 0, 30), (now.year(), now.month(), now.day(), now.hour(), now.minute()));
    Assert.Equal(ErrorCode.CommandParameter, clock.setSystemClock(new NORTAVIO.DateTime(2031, 2, 30, 0, 0, 0, 0)));
    Assert.Equal(ErrorCode.CommandParameter, clock.setSystemTimezone("CET-1CEST,M3.5.0,M10.5.0/3"));
    reader.disconnect();
    Assert.Equal(ErrorCode.UnknownReaderType, clock.getSystemClock(now));
  }

  [Fact]
  public void N25_AppLoggingHandsEachMessageToItsTargets()
  {
    using var reader = Reader();
    Log log = reader.log();
    string file = Path.GetTempFileName();
    log.appendLogMessage("before");
    var param = AppLoggingParam.createQueueLogger();
    param.useFileLogging(file);
    Assert.Equal(0, log.startLogging(param));
    log.appendLogMessage("first");
    log.appendLogMessage("second");
    Assert.Equal("first", log.popItem());
    Assert.Equal(1ul, log.queueItemCount());
    Assert.Equal(0, log.stopLogging());
    log.appendLogMessage("after");
    Assert.Equal(new[] { "first", "second" }, File.ReadAllLines(file));
    Assert.Equal(ErrorCode.CommandParameter, log.startLogging(new AppLoggingParam()));
    Assert.Equal(ErrorCode.FileWrite, log.startLogging(AppLoggingParam.createFileLogger("/nonexistent/x.log")));

    using var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
    udp.Client.ReceiveTimeout = 2000;
    Assert.Equal(0, log.startLogging(AppLoggingParam.createUdpLogger("127.0.0.1", ((IPEndPoint)udp.Client.LocalEndPoint).Port)));
    log.appendLogMessage("over udp");
    IPEndPoint from = null;
    Assert.Equal("over udp", Encoding.ASCII.GetString(udp.Receive(ref from)));
  }

  [Fact]
  public void N26_TraceLogParametersAreTracedToTheirFile()
  {
    string file = Path.GetTempFileName();
    var param = new TraceLogParameter();
    param.setLogToFile(file);
    param.setLogNortavio(false, true);
    TraceLogManager.setParameter(param);
    TraceLogManager.setParameter("logNortavioTrace=on logPath=" + file);
    string[] lines = File.ReadAllLines(file);
    Assert.Contains("logNortavio=1 logNortavioTrace=0 logNortavioError=1", lines[0]);
    Assert.Contains("logNortavio=1 logNortavioTrace=1 logNortavioError=1", lines[1]);
    TraceLogManager.setParameter(new TraceLogParameter());
  }

  [Fact]
  public void N27_TlsSettingsCheckTheirFilesAndPskSetsNeedTheirPassword()
  {
    string dir = TempDir(), key = Path.Combine(dir, "key.pem"), cert = Path.Combine(dir, "cert.pem");
    string psk = Path.Combine(dir, "psk.txt"), ini = Path.Combine(dir, "tls.ini");
    File.WriteAllText(key, "-----BEGIN PRIVATE KEY-----\nMC4=\n-----END PRIVATE KEY-----\n");
    File.WriteAllText(cert, string.Concat(Enumerable.Repeat("-----BEGIN CERTIFICATE-----\nMA==\n-----END CERTIFICATE-----\n", 2)));
    Assert.Equal(0, TlsManager.setTlsVersions("TLSv1.2", "TLSv1.3"));
    Assert.Equal(ErrorCode.CommandParameter, TlsManager.setTlsVersions("TLSv1.3", "TLSv1.2"));
    Assert.Equal(ErrorCode.CommandParameter, TlsManager.lastError());
    Assert.Equal(0, TlsManager.setTls12CipherList("ECDHE-RSA-AES128-GCM-SHA256:PSK-AES128-CBC-SHA"));
    Assert.Equal(0, TlsManager.setTls13CipherSuites("TLS_AES_256_GCM_SHA384:TLS_AES_128_GCM_SHA256"));
    Assert.Equal(ErrorCode.CommandParameter, TlsManager.setTls13CipherSuites("TLS_RSA_WITH_RC4_128_SHA"));
    Assert.Equal(ErrorCode.FileRead, TlsManager.setServerPrivateKeyFile(Path.Combine(dir, "missing.pem")));
    Assert.Contains("missing.pem", TlsManager.lastErrorText());
    Assert.Equal(ErrorCode.CommandParameter, TlsManager.setServerPrivateKeyFile(cert));
    Assert.Equal(0, TlsManager.setServerPrivateKeyFile(key));
    Assert.Equal(0, TlsManager.setServerCertificateChainFile(cert));
    Assert.Equal(0, TlsManager.checkServerPrivateKey(out string result));
    Assert.Contains("2 certificate(s)", result);
    Assert.Equal(0, TlsManager.checkCertificateFile(cert, out result));
    File.Delete(key);
    Assert.Equal(ErrorCode.FileRead, TlsManager.checkServerPrivateKey(out result));

    var one = new TlsPsk();
    one.setKey("reader-1", Enumerable.Range(1, 16).Select(i => (byte)i).ToArray());
    Assert.Equal("reader-1:0102030405060708090A0B0C0D0E0F10", one.toReaderPskString());
    Assert.Equal(ErrorCode.CommandParameter, TlsManager.addPsk(new TlsPsk()));
    Assert.Equal(0, TlsManager.addPsk(one));
    Assert.Equal(0, TlsManager.setPskCryptoPassword("secret"));
    Assert.Equal(0, TlsManager.saveServerPskSetFile(psk));
    Assert.DoesNotContain("0102030405", File.ReadAllText(psk));
    TlsManager.clearPskLookupTables();
    Assert.Equal(0, TlsManager.setPskCryptoPassword("other"));
    Assert.Equal(ErrorCode.FileRead, TlsManager.loadServerPskSetFile(psk));
    File.WriteAllText(ini, "[tls]\npsk_password = secret\nserver_psk_file = " + psk + "\nmin_version=TLSv1.3\n");
    Assert.Equal(0, TlsManager.loadTlsConfiguration(ini));
    Assert.Equal(0, TlsManager.setPskCryptoPassword(""));
    Assert.Equal(0, TlsManager.saveServerPskSetFile(psk));
    Assert.Contains("0102030405060708090A0B0C0D0E0F10\treader-1", File.ReadAllText(psk));
    File.WriteAllText(ini, "max_version = TLSv1.2\n");
    Assert.Equal(ErrorCode.CommandParameter, TlsManager.loadTlsConfiguration(ini));
  }

  [Fact]
  public void N28_UsersLogInAndAdminsManageThem()
  {
    using var reader = Reader(Field + "user name=admin pw=root level=15\nuser name=op pw=op1\n");
    UserManagement users = reader.userMng();
    var list = new List<User>();
    Assert.Equal(ReaderStatus.UserLoginRequired, users.getUsers(list));
    Assert.Equal(ReaderStatus.UserLoginError, users.readerLogin("admin", "wrong"));
    Assert.Equal(ReaderStatus.UserLogoutError, users.readerLogout());
    Assert.Equal(0, users.readerLogin("admin", "root"));
    Assert.Equal(0, users.addUser(User.createUser("tech", "t3ch", User.PermDevice)));
    Assert.Equal(ErrorCode.CommandParameter, users.addUser(User.createUser("tech", "x", User.PermAll)));
    Assert.Equal(0, users.removeUser("op"));
    Assert.Equal(0, users.getUsers(list));
    Assert.Equal(new[] { "admin", "tech" }, list.ConvertAll(u => u.username()));
    Assert.Equal(("", User.PermDevice), (list[1].password(), list[1].permissionFlags()));
    Assert.Equal(ReaderStatus.UserLoginError, users.readerLogin("tech", "t3ch"));
    Assert.Equal(0, users.readerLogin("tech", "t3ch", true));
    Assert.Equal(0, users.changeUser("tech", "new"));
    Assert.Equal(ReaderStatus.UserLoginRequired, users.changeUser("tech", "new", User.PermAll));
    Assert.Equal(ReaderStatus.UserLoginRequired, users.removeUser("admin"));
    Assert.Equal(0, users.readerLogout());
    Assert.Equal(0, users.readerLogin("tech", "new"));
  }

  [Fact]
  public void N29_KeysWrittenToTheReaderMustFitAndNeedTheDevicePermission()
  {
    using var reader = Reader(Field + "user name=admin pw=root level=15\nuser name=guest pw=g perm=0x1\n");
    KeyManagement keys = reader.keyMng();
    var mifare = new KeyMifareClassic();
    Assert.Equal(ReaderStatus.UserLoginRequired, keys.writeTagAuthentKeyMifare(mifare, 0));
    Assert.Equal(0, reader.userMng().readerLogin("guest", "g"));
    Assert.Equal(ReaderStatus.UserLoginRequired, keys.writeTagAuthentKeyMifare(mifare, 0));
    Assert.Equal(0, reader.userMng().readerLogin("admin", "root", true));
    Assert.Equal(0, keys.writeTagAuthentKeyMifare(mifare, 0));
    var desfire = new KeyMifareDesfire();
    desfire.setAuthMode(KeyMifareDesfire.AuthenticationMode.AES);
    desfire.setKey(new byte[16]);
    Assert.Equal(0, keys.writeTagAuthentKeyIso14443(desfire, 1, true));
    desfire.setKey(new byte[8]);
    Assert.Equal(ErrorCode.CommandParameter, keys.writeTagAuthentKeyIso14443(desfire, 1, true));
    var aes = new KeyAes();
    aes.setType(KeyAes.AesKeyType.Aes256Key);
    aes.setKey(new byte[32]);
    Assert.Equal(0, keys.writeTagAuthentKeyUcodeDna(aes, 0, false));
    Assert.Equal(0, keys.writeTagAuthentKeyEpc(new KeyEpc(), true));
    Assert.Equal(0, keys.writeWpa2NetworkKey("correct horse", "", "", true));
    Assert.Equal(ErrorCode.CommandParameter, keys.writeWpa2NetworkKey("short", "", "", true));
    Assert.Equal(ErrorCode.CommandParameter, keys.writeWpa2NetworkKey("correct horse", "eve", "", true));
  }

  [Fact]
  public void N30_SamSlotsAnswerTheirAtrAndApdusOnTheirMemory()
  {
    using var reader = Reader(Field + "sam slot=2 atr=3B8F8001 mem=A0B1C2 size=16\n");
    SmartCard cards = reader.smartCard();
    Assert.Equal(0, cards.getSlots(out ulong slots));
    Assert.Equal(2ul, slots);
    Assert.Equal(SmartCardItem.SmartCardSlotType.Empty, cards.getSmartCardItem(1).slotType());
    Assert.Null(cards.createSmartCardHandler(cards.getSmartCardItem(1)));
    Assert.ThrowsAny<Exception>(() => cards.getSmartCardItem(3));
    SmartCardItem item = cards.getSmartCardItem(2);
    Assert.True(item.isValid());
    using SmartCardHandler sam = cards.createSmartCardHandler(item);
    using var rsp = new DataBuffer();
    Assert.Equal(ReaderStatus.SamNotActive, sam.apdu(Hex("00B0000002"), rsp));
    Assert.Equal(0, sam.activate(new DataBuffer(), rsp));
    Assert.Equal("3B8F8001", rsp.toHexString());
    Assert.Equal(0, sam.apdu(Hex("00D600010255AA"), rsp));
    Assert.Equal("9000", rsp.toHexString());
    Assert.Equal(0, sam.apdu(Hex("00B0000003"), rsp));
    Assert.Equal("A055AA9000", rsp.toHexString());
    sam.apdu(Hex("00B0000F02"), rsp);
    Assert.Equal("6B00", rsp.toHexString());
    sam.apdu(Hex("0084000008"), rsp);
    Assert.Equal("6D00", rsp.toHexString());
    Assert.Equal(0, sam.deactivate());
    Assert.Equal(ReaderStatus.SamNotActive, sam.deactivate());
  }

  [Fact]
  public void N31_FilesOnTheReaderAreReadWrittenAndDeletedByTheirRules()
  {
    using var reader = Reader(Field + "file id=6 text=boot-ok\n");
    FileIO files = reader.fileIO();
    using var data = new DataBuffer();
    Assert.Equal(0, files.readFile(FileId.DiagnosticLogging, data));
    Assert.Equal("boot-ok", Encoding.ASCII.GetString(data.data()));
    Assert.Equal(ErrorCode.FileWrite, files.writeFile(FileId.DiagnosticLogging, data));
    Assert.Equal(0, files.writeFile(FileId.TlsSrvCertChain, Hex("3082")));
    string dir = TempDir();
    Assert.Equal(0, files.readFile(FileId.TlsSrvCertChain, dir, out string local));
    Assert.Equal(new byte[] { 0x30, 0x82 }, File.ReadAllBytes(local));
    Assert.Equal(0, files.writeFile(FileId.TlsSrvPrivKey, local));
    Assert.Equal(ErrorCode.FileRead, files.readFile(FileId.TlsSrvPrivKey, data));
    Assert.Equal(ErrorCode.FileRead, files.writeFile(FileId.ConfigData, Path.Combine(dir, "missing")));
    Assert.Equal(0, files.deleteFile(FileId.TlsSrvCertChain));
    Assert.Equal(ErrorCode.FileRead, files.readFile(FileId.TlsSrvCertChain, data));
    Assert.Equal(ErrorCode.FileDelete, files.deleteFile(FileId.TlsSrvCertChain));
    Assert.Equal(ErrorCode.FileId, files.readFile(77, data));
  }
}
