/*
 * Tests the function-unit, peripheral-device and firmware-update modules against a simulated field
 * that NortavioField.Use builds from text lines. Each test installs a field, connects a
 * ReaderModule through Reader or a module's own connect, then wraps it in an ExtensionModule or
 * FwUpdateModule and checks return codes, error codes and read-back values. The field is static
 * state shared by every test in this class, so Use must come before Connect. Some tests call Use
 * again mid-test to change what the connected reader sees, such as counter values or which devices
 * exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using NORTAVIO;
using NORTAVIO.FunctionUnit;
using NORTAVIO.Utility;
using Xunit;

/// <summary>
/// Tests in one xUnit collection run one after another, which keeps them from overwriting each
/// other's static field.
/// </summary>
[Collection("NortavioField")]
public class NortavioFunitTests
{
  /// <summary>
  /// Two readers, 0x51 (HF, two RF channels) and 0x52 (UHF); an at value of 1 is reader output 1
  /// and 1.3 is channel 3 of the unit there. The attributes are the values the tests read back: fw,
  /// hw and dip as firmware version, cfg as the first config bytes, tuner as the tuner address,
  /// tune and r as capacities and resistance, fwd and refl as UHF power.
  /// </summary>
  private const string Units =
    "reader conn=usb id=0x51 type=CPR30_XX rfchannels=2 name=HF\n" +
    "reader conn=usb id=0x52 type=LRU500i_BD name=UHF\n" +
    "funit reader=HF at=1 type=HfMuxSingle_1to8 fw=2.7 hw=3 dip=5 cfg=A1A2\n" +
    "funit reader=HF at=1.3 type=HfAntDynamic tuner=4 tune=100:140 r=47\n" +
    "funit reader=HF at=2 type=HfMuxDual_1to4\n" +
    "funit reader=UHF at=1 type=UhfMuxSingle_1to8 fwd=1000\n" +
    "funit reader=UHF at=1.2 type=UhfAntStatic refl=40\n";

  /// <summary>
  /// Reader 0x53 with a people counter at RS485 bus address 3 and an LED on RS232; counts holds the
  /// four detector counters in the order detector1 counter1, detector1 counter2, detector2
  /// counter1, detector2 counter2.
  /// </summary>
  private const string Devices =
    "reader conn=usb id=0x53 type=CPR30_XX\n" +
    "pdevice at=rs485:3 type=PeopleCounter counts=5,1,0,2 fw=1.2.3 hw=7 rf=1\n" +
    "pdevice at=rs232 type=Led temp=31\n";

  /// <summary>
  /// Connect uses whatever field is current, so the field is installed first; id picks the reader
  /// line to connect to.
  /// </summary>
  private static ReaderModule Reader(uint id, string field = Units)
  {
    NortavioField.Use(field);
    return NortavioField.Connect(Connector.createUsbConnector(id));
  }

  [Fact]
  public void N35_FunctionUnitsAreDeclaredSelectedAndReadBack()
  {
    using var reader = Reader(0x51);
    using var ext = new ExtensionModule(reader);
    Funit funit = ext.funit();
    Assert.Equal(2, funit.readerRfChannelCount());
    FunitHfMuxSingle mux = funit.createHfMuxSingle_1to8(1);
    FunitHfAntDynamic tuner = funit.createHfAntDynamic(3, mux);
    FunitHfAntStatic loop = funit.createHfAntStatic(6, mux);
    // firstParent takes a reader output number and gives the unit created on it.
    Assert.Equal(mux, funit.firstParent(1));
    Assert.Equal(new FunitElement[] { mux }, funit.allFirstParents());
    Assert.Equal(new FunitElement[] { tuner, loop }, funit.allAntennas());
    // Repeated calls give equal elements, so the two lists merged into a set still hold only two.
    Assert.Equal(2, new HashSet<FunitElement>(funit.allAntennas().Concat(funit.allAntennas())).Count);
    Assert.Equal(new FunitElement[] { mux, tuner }, tuner.elementPath());
    Assert.Equal(((FunitElement)mux, 3ul), (tuner.parentElement(), tuner.parentChannel()));
    FunitAddress address = tuner.address();
    // The address resolves the tuner to reader output 1 and channel 3 of the next unit down.
    Assert.Equal((1ul, 3ul, "F100000300"), (address.readerOutput(), address.nextFunitOutput(), address.description()));
    Assert.Equal("HfAntDynamic", tuner.typeToString());
    FunitFirmwareVersion fw = mux.firmwareVersion();
    Assert.Equal((FunitFirmwareVersion.SwTypeHfMux, 2, 7, 3, 5),
      (fw.swType(), fw.fwMajorRevision(), fw.fwMinorRevision(), fw.hwRevision(), fw.dipSwitches()));
    Assert.Equal(8ul, mux.outChannelCount());
    // Detect returns 0 because the field has an HfMuxSingle_1to8 at output 1.
    Assert.Equal(0, mux.detect());
    // Selecting an antenna switches its parent mux to the antenna's channel, here 6.
    Assert.Equal(0, loop.selectAntenna());
    Assert.Equal(6ul, mux.currentOutChannel());
    // Until the tuner is addressed at 4, matching tuner=4 in the field, tuning commands fail with
    // InvalidUnitAddress.
    tuner.useTunerAddress(4);
    Assert.Equal(0, tuner.startTuning());
    var values = new FunitHfAntValues();
    Assert.Equal(0, tuner.getAntennaValues(values));
    Assert.True(values.isValid() && values.areCapacitiesOk());
    // 100 and 140 come from tune=100:140 and 47 from r=47.
    Assert.Equal((100u, 140u, 47u), (values.c1(), values.c2(), values.r()));
    Assert.Contains("1.3 HfAntDynamic", funit.summary());
    Assert.Equal(0, ext.lastError());
    Assert.Equal(LibInfo.libVersion(), ExtensionModule.libVersion());
    funit.removeAllUnits();
    Assert.Empty(funit.allFirstParents());
    Assert.Null(funit.firstParent(1));
    // After removeAllUnits an element still held is detached, and using it throws with the native
    // function name in the message.
    Assert.Contains("FunitElement_elementPath", Assert.ThrowsAny<Exception>(() => tuner.elementPath()).Message);
  }

  [Fact]
  public void UnitsGoOnlyOnAFreeChannelOfAParentThatTakesThem()
  {
    using var reader = Reader(0x51);
    using var ext = new ExtensionModule(reader);
    Funit funit = ext.funit();
    // Reader 0x51 has only two RF channels, so output 3 is rejected.
    Assert.Null(funit.createHfMuxSingle_1to8(3));
    Assert.Equal(FunitErrorCode.InvalidParentUnitChannel, ext.lastError());
    // A UHF unit cannot hang off an HF reader; lastFunctionUnitStatus reports the same code that
    // lastError does.
    Assert.Null(funit.createUhfMuxSingle_1to8(1));
    Assert.Equal(FunitErrorCode.InvalidParentUnitType, ext.lastFunctionUnitStatus());
    FunitHfMuxSingle mux = funit.createHfMuxSingle_1to5(1);
    // Output 1 already holds the 1-to-5 mux.
    Assert.Null(funit.createHfAntStatic(1));
    Assert.Equal(FunitErrorCode.ParentUnitChannelOccupied, ext.lastError());
    // The 1-to-5 mux has no channel 6.
    Assert.Null(funit.createHfAntStatic(6, mux));
    Assert.Equal(FunitErrorCode.InvalidParentUnitChannel, ext.lastError());
    FunitHfAntStatic ant = funit.createHfAntStatic(5, mux);
    // An antenna cannot be a parent.
    Assert.Null(funit.createHfAntStatic(1, ant));
    // The status text starts with the code's name followed by its number in brackets.
    Assert.StartsWith("InvalidParentUnitType (-310)", ext.lastErrorStatusText());
    Assert.Equal("InvalidParentUnitType", FunitErrorCode.toString(FunitErrorCode.InvalidParentUnitType));
    Assert.Equal(ant, mux.child(5));
    Assert.Null(mux.child(4));
    FunitHfPwrSplitter splitter = funit.createHfPwrSplitter(2);
    // The splitter rejects channel 3 but accepts channel 2.
    Assert.Null(funit.createHfAntStatic(3, splitter));
    Assert.Equal(funit.createHfAntStatic(2, splitter), splitter.child(2));
  }

  [Fact]
  public void AUnitAnswersOnlyWhereTheFieldHasItAndDcPowerReachesIt()
  {
    using var reader = Reader(0x51);
    using var ext = new ExtensionModule(reader);
    Funit funit = ext.funit();
    FunitHfMuxSingle single = funit.createHfMuxSingle_1to8(2);
    // The field has a dual mux at output 2, so a single mux declared there detects as the wrong
    // type and has no firmware version to read.
    Assert.Equal(FunitErrorCode.UnexpectedUnitType, single.detect());
    Assert.Contains("FunitHfMuxSingle_firmwareVersion", Assert.ThrowsAny<Exception>(() => single.firmwareVersion()).Message);
    funit.removeAllUnits();
    FunitHfMuxDual dual = funit.createHfMuxDual_1to4(2);
    FunitHfMuxSingle inner = funit.createHfMuxSingle_1to8(1, dual);
    // No unit in the field sits under the dual mux, so the inner one does not answer.
    Assert.Equal(FunitErrorCode.InvalidUnitAddress, inner.detect());
    Assert.Equal(0, funit.createHfAntStatic(6, dual).selectAntenna());
    // Selecting channel 6 leaves output 1 of the dual mux at 0 and sets output 2 to 6.
    Assert.Equal((0ul, 6ul), (dual.currentOutChannel1(), dual.currentOutChannel2()));
    // With DC power off on RF channel 2 the mux on that channel stops answering.
    Assert.Equal(0, funit.setReaderRfChannelDcPowerSupply(2, false));
    Assert.Equal(FunitErrorCode.InvalidUnitAddress, dual.detect());
    // Channel 3 is out of range for two RF channels.
    Assert.Equal(FunitErrorCode.CommandParameter, funit.setReaderRfChannelDcPowerSupply(3, true));
    funit.setReaderRfChannelDcPowerSupply(2, true);
    Assert.Equal(0, dual.resetCpu());
    // A CPU reset clears the selected channel back to 0.
    Assert.Equal(0ul, dual.currentOutChannel2());
    reader.disconnect();
    // Once the reader is disconnected, the reader-level error is returned, not a function-unit
    // one.
    Assert.Equal(ErrorCode.UnknownReaderType, dual.detect());
  }

  [Fact]
  public void ATunerTakesCommandsAtItsAddressAndTunesFromItsCapacities()
  {
    using var reader = Reader(0x51);
    using var ext = new ExtensionModule(reader);
    FunitHfAntDynamic tuner = ext.funit().createHfAntDynamic(3, ext.funit().createHfMuxSingle_1to8(1));
    var values = new FunitHfAntValues();
    // tunerAddress already reports 4, yet commands fail until useTunerAddress is called.
    Assert.Equal(FunitErrorCode.InvalidUnitAddress, tuner.startTuning());
    Assert.Equal(4ul, tuner.tunerAddress());
    tuner.useTunerAddress(4);
    Assert.Equal(0, tuner.getAntennaValues(values));
    // No tuning has run yet, so the values are not valid.
    Assert.False(values.isValid());
    tuner.setCapacities(60, 150);
    Assert.Equal(0, tuner.retune());
    tuner.getAntennaValues(values);
    // With C1 at 60 and C2 at 150, C1 needs tuning, C2 is in warning and the capacities are not
    // ok.
    Assert.Equal((60u, FunitHfAntValues.StateCxNeedTune, FunitHfAntValues.StateCxWarn, false),
      (values.c1(), values.c1TuningState(), values.c2TuningState(), values.areCapacitiesOk()));
    tuner.setCapacities(90, 150);
    Assert.Equal(0, tuner.setMode(0));
    tuner.retune();
    tuner.getAntennaValues(values);
    // After C1 is raised to 90, mode 0 is set and the tuner is retuned, the capacities are ok and
    // the antenna switch is reported.
    Assert.True(values.areCapacitiesOk() && values.isAntSwitch());
    Assert.Equal(0, tuner.changeTunerAddress(9));
    // The tuner now answers only at 9, so a command sent to 4 fails.
    Assert.Equal(FunitErrorCode.InvalidUnitAddress, tuner.storeSettings());
    tuner.useTunerAddress(9);
    Assert.Equal(0, tuner.resetCpu());
    // After the reset at address 9, tunerAddress reports 4 again.
    Assert.Equal(4ul, tuner.tunerAddress());
  }

  [Fact]
  public void AMuxConfigPageReadsAsWrittenInSixteenBytes()
  {
    using var reader = Reader(0x51);
    using var ext = new ExtensionModule(reader);
    FunitHfMuxSingle mux = ext.funit().createHfMuxSingle_1to8(1);
    using var page = new DataBuffer();
    Assert.Equal(0, mux.readConfig(0, page));
    // A page is 16 bytes: the cfg bytes A1A2 followed by zeros, 32 hex digits in all.
    Assert.Equal("A1A2" + new string('0', 28), page.toHexString());
    page.setData(Enumerable.Range(1, 16).Select(i => (byte)i).ToArray());
    Assert.Equal(0, mux.writeConfig(7, page));
    using var back = new DataBuffer();
    mux.readConfig(7, back);
    Assert.Equal(page.data(), back.data());
    // A one-byte payload is rejected because a page must be written whole.
    Assert.Equal(FunitErrorCode.PayloadLength, mux.writeConfig(1, DataBuffer.fromHexString("01")));
    // Pages 0 to 7 are accepted, and page 8 is out of range.
    Assert.Equal(FunitErrorCode.CommandParameter, mux.readConfig(8, back));
  }

  [Fact]
  public void AUhfMuxMeasuresThePowerItsSelectedAntennaReflects()
  {
    // Reader 0x52 carries the UHF units of the field.
    using var reader = Reader(0x52);
    using var ext = new ExtensionModule(reader);
    Funit funit = ext.funit();
    FunitUhfMuxSingle mux = funit.createUhfMuxSingle_1to8(1);
    FunitUhfAntStatic ant = funit.createUhfAntStatic(2, mux), open = funit.createUhfAntStatic(4, mux);
    var power = new FunitUhfPower();
    Assert.Equal(0, ant.selectAntenna());
    Assert.Equal(0, mux.getPower(power));
    // 1000 and 40 come from fwd=1000 on the mux and refl=40 on the antenna at channel 2.
    Assert.Equal((1000u, 40u, 0), (power.powerForward(), power.powerReflected(), power.errorFlags()));
    open.selectAntenna();
    mux.getPower(power);
    // The field has no antenna at channel 4, so all 1000 of the forward power is reflected and
    // error flag 1 is set.
    Assert.Equal((1000u, 1), (power.powerReflected(), power.errorFlags()));
    Assert.Equal(0, mux.setDcPowerSupply(2, false));
    // Cutting DC power on mux channel 2 makes its antenna unreachable until the mux CPU is reset.
    Assert.Equal(FunitErrorCode.InvalidUnitAddress, ant.selectAntenna());
    Assert.Equal(0, mux.resetCpu());
    Assert.Equal(0, ant.selectAntenna());
    // HF units are rejected under a UHF reader.
    Assert.Null(funit.createHfAntStatic(1));
    Assert.Equal(FunitErrorCode.InvalidParentUnitType, ext.lastError());
  }

  [Fact]
  public void ModulesPairWithTheirReaderModuleAndFailByNameOnceGone()
  {
    NortavioField.Use(Units);
    var reader = new ReaderModule(RequestMode.UniDirectional);
    var ext = new ExtensionModule(reader);
    var update = new FwUpdateModule(reader);
    ext.Dispose();
    // After the extension module is disposed, its function-unit calls throw with the native entry
    // name in the message.
    Assert.Contains("nortavio_FunctionUnit_Funit_allAntennas", Assert.ThrowsAny<Exception>(() => ext.funit().allAntennas()).Message);
    // The reader cannot be disposed while the firmware-update module is still paired with it.
    Assert.Throws<InvalidOperationException>(() => reader.Dispose());
    update.Dispose();
    reader.Dispose();
    // A disposed reader cannot take a new extension module.
    Assert.Contains("extension module", Assert.ThrowsAny<Exception>(() => new ExtensionModule(reader)).Message);
  }

  [Fact]
  public void N36_PeripheralDevicesCountPeopleAndShowLeds()
  {
    using var reader = Reader(0x53, Devices);
    using var ext = new ExtensionModule(reader);
    Pdevice pdevice = ext.pdevice();
    // createAllDevices creates one device object for each pdevice line in the field.
    Assert.Equal(0, pdevice.createAllDevices());
    // Devices come back in field order, and nextDevice gives null after the last one.
    var counter = Assert.IsType<PdeviceHfPeopleCounter>(pdevice.firstDevice());
    var led = Assert.IsType<PdeviceLed>(pdevice.nextDevice());
    Assert.Null(pdevice.nextDevice());
    Assert.Equal(counter, pdevice.deviceByAddress(PdeviceAddress.createRs485Address(3)));
    Assert.Null(pdevice.deviceByAddress(PdeviceAddress.createRs485Address(4)));
    Assert.Equal("RS4xx bus address 3", counter.address().toString());
    var info = new PdeviceInfo();
    Assert.Equal(0, counter.readInfo(info));
    Assert.Equal((PdeviceInfo.SwTypeHfPeopleCounter, 1, 2, 3, 7),
      (info.swType(), info.swMajorRevision(), info.swMinorRevision(), info.swDevelRevision(), info.hwType()));
    var diag = new PdeviceHfPcDiag();
    Assert.Equal(0, counter.readDiagnostic(diag));
    Assert.True(diag.isValid() && diag.rfDetect() == 1);
    var values = new PdevicePeopleCounterValues();
    Assert.Equal(0, counter.getCounterValues(values));
    Assert.Equal((5u, 1u, 0u, 2u), (values.detector1Counter1(), values.detector1Counter2(), values.detector2Counter1(), values.detector2Counter2()));
    // The queue is empty until a counter in the field changes.
    Assert.Null(pdevice.popPeopleCounterItem());
    // Raising detector1 counter1 from 5 to 12 in the field queues one event for the counter at bus
    // address 3.
    NortavioField.Use(Devices.Replace("counts=5,", "counts=12,"));
    Assert.Equal(1ul, pdevice.peopleCounterQueueCount());
    PeopleCounterEventItem item = pdevice.popPeopleCounterItem();
    Assert.Equal((3, 12u), (item.address().busAddress(), item.detector1Counter1()));
    Assert.Equal(0, led.setOutput(new PdeviceLedOutput(PdeviceLedOutput.Mode2Hz, PdeviceLedOutput.ColorGreen)));
    var ledDiag = new PdeviceLedDiag();
    Assert.Equal(0, led.readDiagnostic(ledDiag));
    // The LED reports the mode it was set to, and the temperature comes from temp=31.
    Assert.Equal((PdeviceLedOutput.Mode2Hz, 31), (ledDiag.ledState(), ledDiag.temperature()));
    Assert.Contains("RS232: Led", pdevice.summary());
    pdevice.removeAllDevices();
    Assert.Null(pdevice.firstDevice());
  }

  [Fact]
  public void CountersCountOnFromWhatIsSetAndTheQueueKeepsTheNewest()
  {
    using var reader = Reader(0x53, Devices);
    using var ext = new ExtensionModule(reader);
    Pdevice pdevice = ext.pdevice();
    pdevice.createAllDevices();
    var counter = (PdeviceHfPeopleCounter)pdevice.deviceByAddress(PdeviceAddress.createRs485Address(3));
    var values = new PdevicePeopleCounterValues();
    // Values not set here stay 0, so this call also zeroes the other three counters on the device.
    values.setDetector1Counter1(100);
    Assert.Equal(0, counter.setCounterValues(values));
    // With a maximum of one entry, the queue keeps only the newest event when a second one
    // arrives.
    pdevice.setPeopleCounterQueueMaxCount(1);
    NortavioField.Use(Devices.Replace("counts=5,", "counts=10,"));
    Assert.Equal(1ul, pdevice.peopleCounterQueueCount());
    NortavioField.Use(Devices.Replace("counts=5,", "counts=100,"));
    Assert.Equal(1ul, pdevice.peopleCounterQueueCount());
    // The device counts on from the value it was set to by how far the field moved: set to 100
    // while the field read 5, then the field went to 100, so 100 + 95 = 195; the earlier event at
    // 105 was dropped from the queue.
    Assert.Equal(195u, pdevice.popPeopleCounterItem().detector1Counter1());
    counter.getCounterValues(values);
    // Detector1 counter2 was set to 0 and the field never changed it.
    Assert.Equal((195u, 0u), (values.detector1Counter1(), values.detector1Counter2()));
    var led = (PdeviceLed)pdevice.deviceByAddress(PdeviceAddress.createRs232Address());
    // Mode 3 is rejected as a command parameter.
    Assert.Equal(FunitErrorCode.CommandParameter, led.setOutput(new PdeviceLedOutput(3, PdeviceLedOutput.ColorRed)));
    Assert.Equal(0, led.setOutput(new PdeviceLedOutput(PdeviceLedOutput.ModeOn, PdeviceLedOutput.ColorRed, 300)));
    var diag = new PdeviceLedDiag();
    led.readDiagnostic(diag);
    Assert.Equal(PdeviceLedOutput.ModeOn, diag.ledState());
    Thread.Sleep(400);
    led.readDiagnostic(diag);
    // The 400 ms sleep outlasts the 300 passed with ModeOn, and the LED then reads ModeOff.
    Assert.Equal(PdeviceLedOutput.ModeOff, diag.ledState());
    NortavioField.Use("reader conn=usb id=0x53 type=CPR30_XX\n");
    // With the device removed from the field, the LED no longer answers.
    Assert.Equal(FunitErrorCode.InvalidUnitAddress, led.resetCpu());
  }

  /// <summary>
  /// A listener that collects each message under a lock. Go starts open; resetting it makes every
  /// callback wait until it is set, so a test can hold callbacks back while it checks that a run is
  /// still in progress.
  /// </summary>
  private sealed class Messages : IFwUpdateListener
  {
    internal readonly List<FwUpdateMessage> Got = new List<FwUpdateMessage>();
    internal readonly ManualResetEventSlim Go = new ManualResetEventSlim(true);
    public void onNewFwUpdMessage(FwUpdateMessage message)
    {
      lock (Got) Got.Add(message);
      Go.Wait();
    }
  }

  /// <summary>
  /// Writes a firmware file with a unique temp name: the header line, a comment line, then the
  /// given lines, and returns its path.
  /// </summary>
  private static string Firmware(string lines, string first = "NORTAVIO-FIRMWARE 1")
  {
    string path = Path.Combine(Path.GetTempPath(), "nortavio-fw-" + Guid.NewGuid().ToString("N") + ".txt");
    File.WriteAllText(path, first + "\n# test\n" + lines + "\n");
    return path;
  }

  [Fact]
  public void N37_FirmwareUpdateRunsOnAWorkerAndReportsThroughTheMessenger()
  {
    using var reader = Reader(0x54, "reader conn=usb id=0x54 type=CPR30_XX fw=1.4.0\n");
    using var update = new FwUpdateModule(reader);
    // The image payload is 40 bytes, 39 zero bytes followed by 03.
    string file = Firmware("reader=CPR30_XX\nversion=2.0.1\nrequires=1.2.0\ncomment=field test\nimage=RF,3,"
      + string.Concat(Enumerable.Repeat("00", 39)) + "03");
    var messages = new Messages();
    // The messenger is started before the work, so the listener gets every message the verify and
    // the update send.
    Assert.Equal(0, update.startMessenger(messages));
    Assert.Equal(0, update.startVerify(file));
    // start methods only launch the worker, and waitOnThread returns the outcome of the run.
    Assert.Equal(0, update.waitOnThread());
    Assert.Equal(0, update.verifyResult(out string error, out string comment, out string summary));
    Assert.Equal(("Ok", "field test"), (error, comment));
    // The summary names the move from the reader's fw=1.4.0 to the file's version=2.0.1.
    Assert.Contains("1.4.0 to 2.0.1", summary);
    Assert.Equal(0, update.startUpdate(file));
    Assert.Equal(0, update.waitOnThread());
    Assert.False(update.isRunning());
    ReaderIdentification id = reader.identification();
    // After the update, the reader reports the firmware version from the file.
    Assert.Equal("2.0.1", $"{id.majVer()}.{id.minVer()}.{id.devVer()}");
    Assert.Equal(2, reader.info().rfcFw().majVer());
    Assert.Contains(messages.Got, m => m.type() == FwUpdateMessage.TypeController && m.controllerToString() == "Controller RF (1 of 1)");
    Assert.Contains(messages.Got, m => m.type() == FwUpdateMessage.TypeProgress && m.progressToString() == "Packet 3 of 3 done");
    // Messages are also queued in the module, and the first one in the queue is the verify-started
    // status.
    FwUpdateMessage first = update.popMessage();
    Assert.Equal((FwUpdateMessage.TypeStatus, FwUpdateMessage.StatusVerifyStarted), (first.type(), first.status()));
    update.clearMessages();
    // An empty queue gives a message that is not valid, not null.
    Assert.False(update.popMessage().isValid());
    string dir = Directory.CreateTempSubdirectory().FullName;
    update.setLogOptions(true, dir);
    update.startVerify(file);
    update.waitOnThread();
    update.verifyResult(out _, out _, out summary);
    // The reader now runs 2.0.1, so a second verify reports a move from 2.0.1 to 2.0.1.
    Assert.Contains("2.0.1 to 2.0.1", summary);
    // With logging on, each run writes its log into the chosen directory.
    Assert.Equal(dir, Path.GetDirectoryName(update.lastLogFile()));
    Assert.Contains("Verify finished", File.ReadAllText(update.lastLogFile()));
    update.stopMessenger();
    Assert.NotEmpty(FwUpdateModule.libVersion());
  }

  [Fact]
  public void AnUpdateFailsWithTheErrorOfItsFileOrReader()
  {
    // Besides the USB reader, the field has a serial reader on COM2 at 9600 baud for the detection
    // run further down.
    NortavioField.Use("reader conn=usb id=0x54 type=CPR30_XX fw=1.4.0\nreader conn=com port=COM2 baud=9600\n");
    using var reader = new ReaderModule(RequestMode.UniDirectional);
    using var update = new FwUpdateModule(reader);
    // No verify has run yet.
    Assert.Equal(FwUpdateErrorCode.NoVerifyResultAvailable, update.verifyResult(out _, out _, out _));
    string good = Firmware("reader=CPR30_XX\nversion=2.0.0\nimage=RF,3,0102");
    update.startVerify(good);
    // The reader is not connected yet, so the verify fails on the worker.
    Assert.Equal(FwUpdateErrorCode.NoReaderModule, update.waitOnThread());
    // The connect also runs on the worker and must be waited on before the reader shows as
    // connected.
    Assert.Equal(0, update.startConnect(Connector.createUsbConnector(0x54)));
    Assert.Equal(0, update.waitOnThread());
    Assert.True(reader.isConnected());
    // Each file fails one check: a path that does not exist, a wrong header, an image field of
    // FFFF, no image line, a file for another reader type, and requires=1.5 against the reader's
    // 1.4.0.
    var cases = new (string, int)[] {
      (good + ".missing", FwUpdateErrorCode.EmptyUpdateFile),
      (Firmware("reader=CPR30_XX", "FIRMWARE"), FwUpdateErrorCode.PayloadParser),
      (Firmware("reader=CPR30_XX\nversion=2.0.0\nimage=RF,FFFF,0102"), FwUpdateErrorCode.CorruptImageData),
      (Firmware("reader=CPR30_XX\nversion=2.0.0"), FwUpdateErrorCode.MissingControllerImage),
      (Firmware("reader=LRU500i_BD\nversion=2.0.0\nimage=RF,3,0102"), FwUpdateErrorCode.WrongReaderType),
      (Firmware("reader=CPR30_XX\nversion=2.0.0\nrequires=1.5\nimage=RF,3,0102"), FwUpdateErrorCode.FirmwareRequirement) };
    foreach (var (file, code) in cases)
    {
      // The start succeeds because the file is checked on the worker, and the error shows up in
      // waitOnThread, lastError and verifyResult alike.
      Assert.Equal(0, update.startUpdate(file));
      Assert.Equal(code, update.waitOnThread());
      Assert.Equal(code, update.lastError());
      Assert.Equal(code, update.verifyResult(out string error, out _, out _));
      Assert.Equal(FwUpdateErrorCode.toString(code), error);
    }
    var messages = new Messages();
    // With the gate closed, callbacks block, so the detection run still counts as running when it
    // is checked.
    messages.Go.Reset();
    update.startMessenger(messages);
    Assert.Equal(0, update.startDetectSerial(DetectorSerial.createDetector("COM2", DetectorSerial.ModeFast)));
    Assert.True(update.isRunning());
    // Only one worker run is allowed at a time.
    Assert.Equal(FwUpdateErrorCode.ThreadAlreadyRunning, update.startVerify(good));
    messages.Go.Set();
    Assert.Equal(0, update.waitOnThread());
    // The detection found the COM2 reader at 9600 baud as set in the field.
    Assert.Equal(9600, reader.currentConnector().comBaudrate());
  }
}
