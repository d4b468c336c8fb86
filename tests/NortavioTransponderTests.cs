/*
 * Exercises the NORTAVIO tag handlers against a field that each test loads from a text
 * description. Each test calls Reader to load the field and connect over USB. Index then runs an
 * inventory and finds a tag by its hex IDD, and Handler creates the handler for that tag and
 * checks its type. The assertions check status codes, hex dumps and worked values as reads,
 * writes, authentications, transactions and locks change each tag's state. A halt, deselect,
 * discard or kill removes a tag from later inventories within the same field.
 */
using System;
using NORTAVIO;
using NORTAVIO.TagHandler;
using Xunit;

/// <summary>
/// NortavioField.Use sets a field that the whole process shares, so these tests share one
/// collection and are not run alongside each other.
/// </summary>
[Collection("NortavioField")]
public class NortavioTransponderTests
{
  /// <summary>
  /// Each UID must match a uid= entry in Field or Uhf exactly, in uppercase hex, because Index
  /// compares it with iddToHexString.
  /// </summary>
  private const string Classic = "04A1B2C3D4E5F6", Ultralight = "04C0FFEE000001", Move = "05000000000003", Iso4 = "08000005",
    Plus = "04000000000006", Desfire = "04000000000007", Calypso = "0A000008", Epc = "3000112233445566778899AA";
  /// <summary>
  /// Reader key slots line up with tag keys: key.1 equals the Classic keya, key.2 the Ultralight
  /// key, and key.3 the Plus aes.4002 key. That is why authenticate calls that name slot 1, 2 or 3
  /// succeed.
  /// </summary>
  private const string Field =
    "reader conn=usb id=7 type=MR101 key.1=A0A1A2A3A4A5 key.2=000102030405060708090A0B0C0D0E0F" +
    " key.3=F0F1F2F3F4F5F6F7F8F9FAFBFCFDFEFF key.4=0001020304050607 samkey.3=0F0E0D0C0B0A09080706050403020100\n" +
    "tag type=Iso14443_3_NXP_MifareClassic uid=" + Classic + " blocksize=16 blocks=64 keya=A0A1A2A3A4A5\n" +
    "tag type=Iso14443_3_NXP_MifareUltralight uid=" + Ultralight + " blocks=16 auth0=8 key=000102030405060708090A0B0C0D0E0F\n" +
    "tag type=Iso14443_3_ASK_CTx uid=AC000002 product=0x42\n" +
    "tag type=Iso14443_3_Infineon_MydMove uid=" + Move + " blocks=38 counter=2 pw.login=11223344\n" +
    "tag type=Iso14443_3_Infineon_Myd uid=05000000000004 blocksize=8 blocks=16 mem=00000000000000000000000000000000000102030405060701\n" +
    "tag type=Iso14443_4 uid=" + Iso4 + " blocks=8 aid=A000000001 fsci=6\n" +
    "tag type=Iso14443_4_NXP_MifarePlusSL3 uid=" + Plus + " blocksize=16 blocks=128 aes.4002=F0F1F2F3F4F5F6F7F8F9FAFBFCFDFEFF\n" +
    "tag type=Iso14443_4_NXP_MifareDesfire uid=" + Desfire + "\n" +
    "tag type=Iso14443_Innovatron uid=" + Calypso + " verlog=0x12 config=0x34\n" +
    "tag type=Iso18000_3M3 uid=300011223344 tid=E2006001\n";
  /// <summary>
  /// A second field, holding a single Gen2 tag with access and kill passwords, a TID and eight user
  /// words.
  /// </summary>
  private const string Uhf = "reader conn=usb id=7 type=LRU1002\n" +
    "tag type=EpcClass1Gen2 uid=" + Epc + " tid=E2801100AABBCCDD pw.access=11223344 pw.kill=55667788 userwords=8 csi=00\n";

  /// <summary>
  /// Every test calls this first; the field passed to Use replaces whatever an earlier test loaded
  /// before the connection is made.
  /// </summary>
  private static ReaderModule Reader(string field = Field)
  {
    NortavioField.Use(field);
    return NortavioField.Connect(Connector.createUsbConnector(7));
  }

  /// <summary>
  /// Runs a fresh inventory, which must succeed, and returns the position of the tag whose IDD
  /// matches uid. It returns -1 when no tag matches, for example after a halt or deselect.
  /// </summary>
  private static int Index(ReaderModule reader, string uid)
  {
    // The true argument asks for a new inventory, so tags removed since the last call drop out of
    // the item list.
    Assert.Equal(0, reader.hm().inventory(true));
    for (ulong i = 0; i < reader.hm().itemCount(); i++)
      if (reader.hm().tagItem(i).iddToHexString() == uid) return (int)i;
    return -1;
  }

  /// <summary>
  /// Expects the tag to be present. Assert.IsType fails the test when the created handler is not
  /// exactly T.
  /// </summary>
  private static T Handler<T>(ReaderModule reader, string uid) where T : ThBase =>
    Assert.IsType<T>(reader.hm().createTagHandler((uint)Index(reader, uid)));

  private static DataBuffer Hex(string hex) => DataBuffer.fromHexString(hex);

  /// <summary>A Mifare value block: the value, its inverse, the value, and the address byte four times.</summary>
  private static string Value(int v, int adr)
  {
    // BitConverter gives the bytes in the machine's order, little-endian on the usual .NET
    // platforms. For example, 100 becomes 64000000.
    static string Le(int x) => Convert.ToHexString(BitConverter.GetBytes(x));
    // Value(100, 5) gives 64000000 9BFFFFFF 64000000 05FA05FA, which is 16 bytes and fills one
    // Classic block.
    return Le(v) + Le(~v) + Le(v) + $"{adr:X2}{255 - adr:X2}{adr:X2}{255 - adr:X2}";
  }

  /// <summary>Application 123456 with three keys and its five files: 1 standard (16 bytes, key 1 writes), 2 value
  /// (0..1000, 10, limited credit), 3 linear records (4 bytes, 3), 4 backup (8 bytes), 5 cyclic records (2 bytes, 2).</summary>
  private static ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto App(ReaderModule reader, out ThIso14443_4_NXP_MifareDesfire desfire)
  {
    desfire = Handler<ThIso14443_4_NXP_MifareDesfire>(reader, Desfire);
    var flex = desfire.flexSoftCrypto();
    // The first authentication is at card level, with key 0, before an application exists.
    Assert.Equal(0, flex.authenticate(0, 0));
    Assert.Equal(0, flex.createApplication(0, 0x123456, 0x0F, 0x03, 0, "app"));
    Assert.Equal(0, flex.selectApplication(0, 0x123456));
    // Authenticates again after selecting the new application, so that the file-creation calls
    // that follow run with the application's key 0.
    Assert.Equal(0, flex.authenticate(0, 0));
    Assert.Equal(0, flex.createStdDataFile(0, 1, 0, 0, 1, 0, 0xE, 1, 16));
    // The value file starts at 10 with limits 0 to 1000. Later tests rely on this start value: 10
    // + 5 = 15 after a credit, and a debit of 11 is refused.
    Assert.Equal(0, flex.createValueFile(0, 2, 0, 0xE, 0, 0xE, 0xE, 0, 1000, 10, 1));
    Assert.Equal(0, flex.createLinearRecordFile(0, 3, 0, 0, 0xE, 0, 0xE, 0xE, 4, 3));
    Assert.Equal(0, flex.createBackupDataFile(0, 4, 0, 0, 0xE, 0, 0xE, 0xE, 8));
    Assert.Equal(0, flex.createCyclicRecordFile(0, 5, 0, 0, 0xE, 0, 0xE, 0xE, 2, 2));
    return flex;
  }

  [Fact]
  public void N13_Iso14443_3MifareClassicUltralightMydAndAskCtx()
  {
    using var reader = Reader();
    using var data = new DataBuffer();
    var classic = Handler<ThIso14443_3_NXP_MifareClassic>(reader, Classic);
    Assert.Equal("Nxp", classic.manufacturerName());
    Assert.Equal(0, classic.getProtocolInfo(out byte frameSize, out byte protocol));
    Assert.Equal((8, 0), ((int)frameSize, (int)protocol));
    // Reading block 4 fails until a key has opened the sector.
    Assert.Equal(ReaderStatus.TagAuthentError, classic.readMultipleBlocks(4, 1, out _, data));
    Assert.Equal(0, classic.authenticate(4, 0, 1));
    // Writes the value block for 100 into block 5.
    Assert.Equal(0, classic.writeMultipleBlocks(5, 1, 16, Hex(Value(100, 5))));
    // Command 0xC1 on block 5 with 20, moving the result to block 6, leaves 120 in block 6. The
    // address byte stays 5 because the block layout is copied from block 5.
    Assert.Equal(0, classic.valueCommand(0xC1, 5, 20, 6));
    Assert.Equal(0, classic.readMultipleBlocks(6, 1, out _, data));
    Assert.Equal(Value(120, 5), data.toHexString());
    Assert.Equal(0, classic.halt());
    // After halt the tag no longer answers, so authentication reports NoTag and the next inventory
    // no longer lists it.
    Assert.Equal(ReaderStatus.NoTag, classic.authenticate(4, 0, 1));
    Assert.Equal(-1, Index(reader, Classic));

    var ultralight = Handler<ThIso14443_3_NXP_MifareUltralight>(reader, Ultralight);
    Assert.Equal(0, ultralight.getVersion(data));
    Assert.Equal("0004030101000B03", data.toHexString());
    // Slot 2 holds the same key as the Ultralight's key= entry.
    Assert.Equal(0, ultralight.authenticate(2));
    Assert.Equal(0x42, Handler<ThIso14443_3_ASK_CTx>(reader, "AC000002").productCode());

    var myd = Handler<ThIso14443_3_Infineon_Myd>(reader, "05000000000004");
    Assert.Equal(0, myd.authentication(2, 3, true, 4));
    Assert.Equal(0, myd.readMultipleBlocks(3, 1, out _, data));
    Assert.Equal("0200000000000000", data.toHexString());
    var move = Handler<ThIso14443_3_Infineon_MydMove>(reader, Move);
    // The password matches pw.login in the field. The tests below this one show that writes and
    // reads fail without it.
    Assert.Equal(0, move.access(Hex("11223344")));
    Assert.Equal(0, move.write2Blocks(4, Hex("0102030405060708")));
    Assert.Equal(0, move.read4Blocks(4, data));
    // read4Blocks returns 16 bytes: the 8 just written at block 4, followed by the still-empty
    // blocks 6 and 7.
    Assert.Equal("01020304050607080000000000000000", data.toHexString());
    Assert.Equal(0, move.decrement(out ulong counter));
    // The field starts the counter at 2, so one decrement leaves 1.
    Assert.Equal(1ul, counter);
  }

  [Fact]
  public void N14_Iso14443_4CidNadApdusPingAndDeselect()
  {
    using var reader = Reader();
    using var rsp = new DataBuffer();
    var tag = Handler<ThIso14443_4>(reader, Iso4);
    tag.setCid(3);
    tag.setNad(5);
    Assert.Equal(0, tag.enableCid(true));
    // CID is enabled but NAD is not; cid() and nad() still return the values set above.
    Assert.True(tag.isCidEnabled() && !tag.isNadEnabled());
    Assert.Equal((3, 5), ((int)tag.cid(), (int)tag.nad()));
    var info = new ThIso14443_4.Iso14443_4_TransponderInfo();
    Assert.Equal(0, tag.getTransponderInfo(info));
    // fsci 6 comes from the field's fsci=6 entry.
    Assert.Equal((6, 1), ((int)info.fsci(), (int)info.cidSupport()));

    // SELECT by the AID A000000001, which matches the tag's aid= entry; 9000 is the ISO 7816
    // success word.
    Assert.Equal(0, tag.apdu(Hex("00A4040005A000000001"), rsp));
    Assert.Equal("9000", rsp.toHexString());
    // UPDATE BINARY writes AABBCC at offset 2. The following READ BINARY of 5 bytes from offset 0
    // therefore returns 0000AABBCC plus 9000.
    Assert.Equal(0, tag.apdu(Hex("00D6000203AABBCC"), rsp));
    Assert.Equal(0, tag.apdu(Hex("00B0000005"), rsp));
    Assert.Equal("0000AABBCC9000", rsp.toHexString());
    // Offset 0x0100 gets 6B00, the ISO 7816 word for wrong P1-P2. The GET DATA instruction below
    // gets 6D00, instruction not supported.
    Assert.Equal(0, tag.apdu(Hex("00B0010001"), rsp));
    Assert.Equal("6B00", rsp.toHexString());
    Assert.Equal(0, tag.apdu(Hex("00CA000000"), rsp));
    Assert.Equal("6D00", rsp.toHexString());

    Assert.Equal(0, tag.ping());
    Assert.Equal(0, tag.deselect());
    // Once deselected, the tag no longer answers a ping or an inventory.
    Assert.Equal(ReaderStatus.NoTag, tag.ping());
    Assert.Equal(-1, Index(reader, Iso4));
  }

  [Fact]
  public void N15_MifarePlusSl3ReadsWritesAndTransfersValuesInTheOpenSector()
  {
    using var reader = Reader();
    using var data = new DataBuffer();
    var plus = Handler<ThIso14443_4_NXP_MifarePlusSL3>(reader, Plus);
    Assert.Equal(ReaderStatus.TagAuthentError, plus.readPlain(4, 1, data));
    // Key 0x4002 with reader slot 3. The empty buffer is the data passed to firstAuthent.
    Assert.Equal(0, plus.firstAuthent(0x4002, new DataBuffer(), 3));
    // Writes two blocks: a value block of 50 into block 4 and 16 plain bytes into block 5.
    Assert.Equal(0, plus.writeEncryptedMaced(4, 2, Hex(Value(50, 4) + "00112233445566778899AABBCCDDEEFF")));
    Assert.Equal(0, plus.readPlainMaced(5, 1, data));
    Assert.Equal("00112233445566778899AABBCCDDEEFF", data.toHexString());
    // The arithmetic chain is: 50 + 25 = 75 stored in block 6; 75 - 5 = 70 held pending;
    // transfer(4) puts 70 into block 4. restore(6) reloads 75, and transferMaced(5) writes it into
    // block 5, replacing the plain bytes.
    Assert.Equal(0, plus.incrementTransferEncrypted(4, 6, 25));
    Assert.Equal(0, plus.decrementEncrypted(6, 5));
    Assert.Equal(0, plus.transfer(4));
    Assert.Equal(0, plus.restore(6));
    Assert.Equal(0, plus.transferMaced(5));
    Assert.Equal(0, plus.readEncrypted(4, 2, data));
    // Block 5 carries address byte 4 because its value came through block 6 from block 4.
    Assert.Equal(Value(70, 4) + Value(75, 4), data.toHexString());
    Assert.Equal(0, plus.lastErrorSource());
    // Block 8 lies outside the sector that was opened. The failure there switches lastErrorSource
    // from 0 to 1.
    Assert.Equal(ReaderStatus.TagAuthentError, plus.readEncryptedUnmaced(8, 1, data));
    Assert.Equal(1, plus.lastErrorSource());
    // followingAuthent succeeds only after a firstAuthent; WrongKeysAndPasswordsAreRefused shows
    // it failing without one.
    Assert.Equal(0, plus.followingAuthent(0x4002, 3));
    Assert.Equal(0, plus.resetAuthentication());
    // After resetAuthentication the sector is closed again, so plain reads fail as they did at the
    // start.
    Assert.Equal(ReaderStatus.TagAuthentError, plus.readPlain(4, 1, data));

    // Selects the same card with the SL2 driver. The read below sees the 75 written through SL3,
    // so both views share the card's memory.
    var sl2 = Assert.IsType<ThIso14443_3_NXP_MifarePlusSL2>(reader.hm().select((uint)Index(reader, Plus), TagDriverForSelect.Iso14443_3_MifarePlusSl2));
    Assert.Equal(0, sl2.aesAndCrypto1Authenticate(4, 0, 9, 3));
    Assert.Equal(0, sl2.multiBlockRead(5, 1, data));
    Assert.Equal(Value(75, 4), data.toHexString());
  }

  [Fact]
  public void N16_DesfireSoftFlexAndSamCryptoShareOneCard()
  {
    using var reader = Reader();
    using var rsp = new DataBuffer();
    // The flex, soft and SAM interfaces all act on the one card and application that App set up,
    // so data written through one is read back through another.
    var flex = App(reader, out var desfire);
    var soft = desfire.softCrypto();
    var sam = desfire.samCrypto();
    Assert.Equal(0, flex.getFileIds(0, rsp));
    // File IDs 1 to 5, as created in App.
    Assert.Equal("0102030405", rsp.toHexString());
    Assert.Equal(0, soft.getDfNames(rsp));
    // The AID 0x123456 appears low byte first as 563412, and the name "app" appears as the bytes
    // 617070.
    Assert.Equal("5634120000617070", rsp.toHexString());
    Assert.Equal(0, sam.changeKey(0, 0, 0x01, 0, 0, 3, 7, new DataBuffer()));
    // The version 7 passed to changeKey is what getKeyVersion then returns for key 1.
    Assert.Equal(0, sam.getKeyVersion(0, 1, rsp));
    Assert.Equal("07", rsp.toHexString());
    Assert.Equal(0, sam.authenticate(0, 0, 1, 0, 3, 7, new DataBuffer()));
    // Authenticated with key 1, which App gives write access to file 1. This writes 5 bytes at
    // offset 2, which the soft read of 5 bytes from offset 2 returns.
    Assert.Equal(0, sam.writeStandardData(0, 0, 1, 0, 2, Hex("0102030405")));
    Assert.Equal(0, soft.readStandardData(0x123456, 0, 0, 1, 0, 2, 5, rsp));
    Assert.Equal("0102030405", rsp.toHexString());

    // The credit, record write and backup write stay pending until commitTransaction.
    Assert.Equal(0, flex.credit(0, 2, 0, 5));
    Assert.Equal(0, sam.writeRecord(0, 0, 3, 0, 0, Hex("AABBCCDD")));
    Assert.Equal(0, soft.writeStandardData(0x123456, 0, 0, 4, 0, 6, Hex("EEFF")));
    Assert.Equal(0, soft.commitTransaction(rsp));
    Assert.Equal(0, sam.getValue(0, 0, 2, 0, out uint value));
    // 10 from App plus the committed credit of 5.
    Assert.Equal(15u, value);
    Assert.Equal(0, soft.readRecords(0x123456, 0, 0, 3, 0, 0, 0, 4, rsp));
    Assert.Equal("AABBCCDD", rsp.toHexString());
    Assert.Equal(0, flex.readStandardData(0, 4, 0, 0, 0, rsp));
    // The backup file is 8 bytes. EEFF was written at offset 6, so the other bytes stay 0.
    Assert.Equal("000000000000EEFF", rsp.toHexString());
    Assert.Equal(0, flex.getFileSettings(0, 2, rsp));
    // The upper limit 1000 shows up as E8030000, low byte first.
    Assert.Equal("0200E0EE00000000E80300000000000001", rsp.toHexString());
    Assert.Equal(0, desfire.lastErrorSource());
    // The key that authenticated is changed without its old value.
    Assert.Equal(0, soft.changeKey(0x123456, 0, 0, 0, 0, null, Hex("00112233445566778899AABBCCDDEEFF")));
  }

  [Fact]
  public void N17_InnovatronAtrApduAndDiscard()
  {
    using var reader = Reader();
    using var rsp = new DataBuffer();
    var card = Handler<ThIso14443_Innovatron>(reader, Calypso);
    Assert.Equal(0, card.getCardInfo());
    Assert.Equal(0, card.getVerlog());
    Assert.Equal(0, card.getConfig());
    Assert.Equal(0, card.getAtr(rsp));
    // The ATR carries the card's UID 0A000008 and the verlog and config values 12 and 34 from the
    // field.
    Assert.Equal("3B8680010A000008123423", rsp.toHexString());
    Assert.Equal(0, card.apdu(Hex("00A40000023F00"), rsp));
    Assert.Equal("9000", rsp.toHexString());
    Assert.Equal(0, card.discard());
    // After discard the card no longer answers.
    Assert.Equal(ReaderStatus.NoTag, card.getCardInfo());
  }

  [Fact]
  public void N18_EpcBanksPcTidAndWriteEpc()
  {
    using var data = new DataBuffer();
    // The HF field holds an Iso18000-3M3 tag, and the handler reports its uid= value as the EPC.
    using (var hf = Reader())
      Assert.Equal("300011223344", Handler<ThIso18000_3M3>(hf, "300011223344").epcToHexString());
    using var reader = Reader(Uhf);
    var epc = Handler<ThEpcClass1Gen2>(reader, Epc);
    Assert.Equal(Epc, epc.epcToHexString());
    // A PC of 0x3000 has a Gen2 length field of 6 words, which matches the 12-byte EPC.
    Assert.Equal(0x3000, epc.protocolControl());
    Assert.True(epc.isEpcAndTid());
    // The model is unknown (-1) until the TID bank has been read. After the read it comes back as
    // 0x100, with mask designer 1.
    Assert.Equal(-1, epc.tagModelNumber());
    Assert.Equal(0, epc.readCompleteBank(ThEpcClass1Gen2.Bank.Tid, data));
    Assert.Equal("E2801100AABBCCDD", data.toHexString());
    Assert.Equal((0x100, 1, "Impinj"), (epc.tagModelNumber(), epc.maskDesignerID(), epc.maskDesignerName()));
    Assert.False(epc.isExtendedProtocolControlW1());

    Assert.Equal(0, epc.writeEPC(Hex("1122334455667788")));
    // An 8-byte EPC is 4 words, so the PC length field drops from 0x3000 to 0x2000.
    Assert.Equal((0x2000, "1122334455667788"), ((int)epc.protocolControl(), epc.epcToHexString()));
    // Reads words 1 to 5 of the EPC bank: the PC followed by the four EPC words.
    Assert.Equal(0, epc.readMultipleBlocks(ThEpcClass1Gen2.Bank.Epc, 1, 5, data));
    Assert.Equal("20001122334455667788", data.toHexString());
    // The inventory now finds the tag under its new EPC.
    Assert.Equal(0, Index(reader, "1122334455667788"));
    Assert.Equal(0, epc.writeMultipleBlocks(ThEpcClass1Gen2.Bank.User, 6, 2, Hex("CAFEBABE")));
    // CAFEBABE was written at words 6 and 7, so word 7 alone returns BABE.
    Assert.Equal(0, epc.readMultipleBlocks(ThEpcClass1Gen2.Bank.User, 7, 1, data));
    Assert.Equal("BABE", data.toHexString());
    Assert.Equal(0, epc.readBuffer(36, 8, data));
    Assert.Equal("12", data.toHexString());
    Assert.Equal(0, epc.authenticate(0, 0, 0, Hex("00000000"), data));
    Assert.Equal("E2801100", data.toHexString());
    // After this call the TID bank reads back only its first four bytes.
    Assert.Equal(0, epc.untraceable(0, 1, 0, Hex("11223344")));
    Assert.Equal(0, epc.readCompleteBank(ThEpcClass1Gen2.Bank.Tid, data));
    Assert.Equal("E2801100", data.toHexString());
  }

  [Fact]
  public void TagItemSplitsEpcAndTidWithinTheIdd()
  {
    using var reader = Reader("reader conn=usb id=7 type=LRU1002\n" +
      "tag type=EpcClass1Gen2 uid=30001122E2801100 iddtype=2 tidindex=4\n" +
      "tag type=EpcClass1Gen2 uid=30003344E2805500 iddtype=2 tidindex=12\n");
    TagItem item = reader.hm().tagItem((uint)Index(reader, "30001122E2801100"));
    Assert.True(item.epcC1G2_IsEpcAndTid());
    Assert.Equal(("30001122", "E2801100"), (item.epcC1G2_EpcToHexString(), item.epcC1G2_TidToHexString()));
    TagItem beyond = reader.hm().tagItem((uint)Index(reader, "30003344E2805500"));
    // With the TID index past the end of the IDD, the EPC taken from the IDD is the whole IDD.
    Assert.Equal(beyond.idd(), beyond.epcC1G2_EpcFromIdd());
  }

  [Fact]
  public void KeysWrittenByKeyManagementOpenTheTag()
  {
    using var reader = Reader();
    var classic = Handler<ThIso14443_3_NXP_MifareClassic>(reader, Classic);
    // Slot 9 holds no matching key until keyMng writes one.
    Assert.Equal(ReaderStatus.TagAuthentError, classic.authenticate(4, 0, 9));
    var key = new KeyMifareClassic();
    key.setKey(new byte[] { 0xA0, 0xA1, 0xA2, 0xA3, 0xA4, 0xA5 });
    // The key written to slot 9 equals the tag's keya, so authentication with slot 9 now succeeds.
    Assert.Equal(0, reader.keyMng().writeTagAuthentKeyMifare(key, 9));
    Assert.Equal(0, classic.authenticate(4, 0, 9));
  }

  [Fact]
  public void WrongKeysAndPasswordsAreRefused()
  {
    using var reader = Reader();
    using var data = new DataBuffer();
    var classic = Handler<ThIso14443_3_NXP_MifareClassic>(reader, Classic);
    // Authenticates with the key bytes passed directly instead of a reader slot.
    Assert.Equal(0, classic.authenticate(4, 0, new byte[] { 0xA0, 0xA1, 0xA2, 0xA3, 0xA4, 0xA5 }));
    // Key type 1 with slot 1 is refused; the field gives the tag only keya.
    Assert.Equal(ReaderStatus.TagAuthentError, classic.authenticate(4, 1, 1));
    Assert.Equal(ReaderStatus.TagAuthentError, classic.readMultipleBlocks(4, 1, out _, data));

    var ultralight = Handler<ThIso14443_3_NXP_MifareUltralight>(reader, Ultralight);
    Assert.Equal(ReaderStatus.TagAuthentError, ultralight.authenticate(9));
    Assert.Equal(0, ultralight.readMultipleBlocks(7, 1, out _, data));
    // Reads below block 8 pass and block 8 is refused, matching auth0=8 on the tag.
    Assert.Equal(ReaderStatus.TagAuthentError, ultralight.readMultipleBlocks(8, 1, out _, data));
    var move = Handler<ThIso14443_3_Infineon_MydMove>(reader, Move);
    Assert.Equal(ReaderStatus.TagAuthentError, move.access(Hex("11223345")));
    Assert.Equal(ReaderStatus.TagAuthentError, move.setPassword(Hex("55667788")));
    Assert.Equal(ReaderStatus.TagAuthentError, move.read2Blocks(4, data));

    var plus = Handler<ThIso14443_4_NXP_MifarePlusSL3>(reader, Plus);
    // Without a prior firstAuthent, followingAuthent ends in an ISO error.
    Assert.Equal(ReaderStatus.IsoError, plus.followingAuthent(0x4002, 3));
    Assert.Equal(ReaderStatus.TagAuthentError, plus.firstAuthent(0x4002, new DataBuffer(), 2));
    var sl2 = Assert.IsType<ThIso14443_3_NXP_MifarePlusSL2>(reader.hm().select((uint)Index(reader, Plus), TagDriverForSelect.Iso14443_3_MifarePlusSl2));
    Assert.Equal(ReaderStatus.TagAuthentError, sl2.aesAndCrypto1Authenticate(4, 0, 1, 3));

    var desfire = Handler<ThIso14443_4_NXP_MifareDesfire>(reader, Desfire);
    // A wrong DESFire key sets error source 1 and code 0xAE. The successful getVersion later
    // resets both to 0.
    Assert.Equal(ReaderStatus.TagAuthentError, desfire.softCrypto().authenticate(0, 1, 0));
    Assert.Equal((1, 0xAE), (desfire.lastErrorSource(), desfire.lastErrorCode()));
    Assert.Equal(ReaderStatus.TagAuthentError, desfire.flexSoftCrypto().formatPicc(0));
    Assert.Equal(0, desfire.softCrypto().getVersion(data));
    Assert.Equal((0, 0), (desfire.lastErrorSource(), desfire.lastErrorCode()));
  }

  [Fact]
  public void EpcPasswordsLocksAndPermalocksGuardTheBanks()
  {
    using var reader = Reader(Uhf);
    using var data = new DataBuffer();
    var epc = Handler<ThEpcClass1Gen2>(reader, Epc);
    DataBuffer access = Hex("11223344"), none = new DataBuffer();
    var L = ThEpcClass1Gen2.LockParam.Lock;
    var U = ThEpcClass1Gen2.LockParam.Unchanged;
    // Lock needs the access password: an empty buffer and a password one digit off are both
    // refused.
    Assert.Equal(ReaderStatus.TagAuthentError, epc.Lock(U, L, U, U, L, none));
    Assert.Equal(ReaderStatus.TagAuthentError, epc.Lock(U, L, U, U, L, Hex("11223345")));
    Assert.Equal(0, epc.Lock(U, L, U, U, L, access));
    Assert.Equal(ReaderStatus.TagAuthentError, epc.writeMultipleBlocks(ThEpcClass1Gen2.Bank.User, 0, 1, Hex("ABCD")));
    Assert.Equal(0, epc.writeMultipleBlocks(ThEpcClass1Gen2.Bank.User, 0, 1, Hex("ABCD"), access));
    Assert.Equal(ReaderStatus.TagAuthentError, epc.readCompleteBank(ThEpcClass1Gen2.Bank.Reserved, data));
    Assert.Equal(0, epc.readCompleteBank(ThEpcClass1Gen2.Bank.Reserved, data, access));
    // The reserved bank holds the kill password followed by the access password, as Gen2 defines
    // it.
    Assert.Equal("5566778811223344", data.toHexString());

    // Mask 0x4000 marks the second block of the range. A write to word 1 is then refused with
    // lastIsoError 0x04, the Gen2 memory-locked code.
    Assert.Equal(0, epc.blockPermalock(ThEpcClass1Gen2.Bank.User, 0, 1, Hex("4000"), access));
    Assert.Equal(0, epc.readPermalockStatus(ThEpcClass1Gen2.Bank.User, 0, 1, data, access));
    Assert.Equal("4000", data.toHexString());
    Assert.Equal(ReaderStatus.IsoError, epc.writeMultipleBlocks(ThEpcClass1Gen2.Bank.User, 1, 1, Hex("0000"), access));
    Assert.Equal(0x04, epc.lastIsoError());
    Assert.Equal(ReaderStatus.IsoError, epc.writeMultipleBlocks(ThEpcClass1Gen2.Bank.Tid, 0, 1, Hex("0000"), access));
    Assert.Equal(ReaderStatus.IsoError, epc.Lock(U, U, U, ThEpcClass1Gen2.LockParam.Unlock, U, access));

    // Kill is refused for a wrong password. With the right one the tag drops out of the inventory,
    // leaving the field empty.
    Assert.Equal(ReaderStatus.TagAuthentError, epc.kill(false, false, false, Hex("55667789")));
    Assert.Equal(0, epc.kill(false, false, false, Hex("55667788")));
    Assert.Equal(ReaderStatus.NoTag, reader.hm().inventory(true));
  }

  [Fact]
  public void ValueDecrementsBelowZeroAreRefused()
  {
    using var reader = Reader();
    using var data = new DataBuffer();
    var classic = Handler<ThIso14443_3_NXP_MifareClassic>(reader, Classic);
    Assert.Equal(0, classic.authenticate(4, 0, 1));
    Assert.Equal(0, classic.writeMultipleBlocks(5, 1, 16, Hex(Value(100, 5))));
    // Taking 101 from 100 is refused, and block 5 keeps its value.
    Assert.Equal(ReaderStatus.IsoError, classic.valueCommand(0xC0, 5, 101, 5));
    Assert.Equal(0, classic.readMultipleBlocks(5, 1, out _, data));
    Assert.Equal(Value(100, 5), data.toHexString());

    var plus = Handler<ThIso14443_4_NXP_MifarePlusSL3>(reader, Plus);
    Assert.Equal(0, plus.firstAuthent(0x4002, new DataBuffer(), 3));
    Assert.Equal(0, plus.writePlain(4, 1, Hex(Value(50, 4))));
    Assert.Equal(ReaderStatus.IsoError, plus.decrementTransferEncryptedMaced(4, 4, 51));
    // The refused decrement leaves nothing pending, so a transfer also fails.
    Assert.Equal(ReaderStatus.IsoError, plus.transfer(5));

    var flex = App(reader, out var desfire);
    // Debiting 11 from 10 fails with error source 1 and code 0xBE.
    Assert.Equal(ReaderStatus.IsoError, flex.debit(0, 2, 0, 11));
    Assert.Equal((1, 0xBE), (desfire.lastErrorSource(), desfire.lastErrorCode()));
    Assert.Equal(0, flex.debit(0, 2, 0, 10));
    Assert.Equal(0, flex.commitTransaction(0));
    // After a committed debit of 10, a limited credit of 4 is accepted. A further 7 is refused,
    // since 4 + 7 exceeds the 10 debited.
    Assert.Equal(0, flex.limitedCredit(0, 2, 0, 4));
    Assert.Equal(ReaderStatus.IsoError, flex.limitedCredit(0, 2, 0, 7));
    Assert.Equal(0, flex.getValue(0, 2, 0, out uint value));
    // No commit follows the limited credit, and getValue reports 0.
    Assert.Equal(0u, value);
  }

  [Fact]
  public void AnAbortedTransactionLeavesTheFilesAsTheyWere()
  {
    using var reader = Reader();
    using var rsp = new DataBuffer();
    var flex = App(reader, out _);
    Assert.Equal(0, flex.writeStandardData(0, 4, 0, 0, Hex("0102")));
    Assert.Equal(0, flex.writeRecord(0, 5, 0, 0, Hex("AA")));
    Assert.Equal(0, flex.commitTransaction(0));
    Assert.Equal(0, flex.writeStandardData(0, 4, 0, 0, Hex("0304")));
    Assert.Equal(0, flex.credit(0, 2, 0, 5));
    Assert.Equal(0, flex.writeRecord(0, 3, 0, 0, Hex("01")));
    Assert.Equal(0, flex.clearRecordFile(0, 5, 0));
    // The backup file still reads the committed 0102 while the write of 0304 is pending.
    Assert.Equal(0, flex.readStandardData(0, 4, 0, 0, 2, rsp));
    Assert.Equal("0102", rsp.toHexString());
    Assert.Equal(0, flex.abortTransaction(0));
    Assert.Equal(0, flex.readStandardData(0, 4, 0, 0, 2, rsp));
    Assert.Equal("0102", rsp.toHexString());
    Assert.Equal(0, flex.getValue(0, 2, 0, out uint value));
    Assert.Equal(10u, value);
    // The linear record file got no records from the aborted write, so the read fails.
    Assert.Equal(ReaderStatus.IsoError, flex.readRecords(0, 3, 0, 0, 0, 4, rsp));
    // The clear was aborted too, so the cyclic file keeps the committed AA.
    Assert.Equal(0, flex.readRecords(0, 5, 0, 0, 0, 2, rsp));
    Assert.Equal("AA00", rsp.toHexString());

    Assert.Equal(0, flex.writeStandardData(0, 4, 0, 0, Hex("0506")));
    // Selecting the application again drops the pending write of 0506, so the later commit has
    // nothing to apply.
    Assert.Equal(0, flex.selectApplication(0, 0x123456));
    Assert.Equal(0, flex.commitTransaction(0));
    Assert.Equal(0, flex.readStandardData(0, 4, 0, 0, 2, rsp));
    Assert.Equal("0102", rsp.toHexString());
  }
}
