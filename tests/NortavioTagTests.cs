/*
 * Tests tag access through the NORTAVIO library on fields of tags written to the field file. Each
 * test connects a USB reader with id 7, runs an inventory and gets a handler for one tag by its
 * UID through Handler. The field keeps tag state such as memory blocks, locks, passwords and
 * quiet, privacy and killed states. The order of calls within a test therefore matters, because
 * later commands see what earlier ones set. Tests share a collection with the reader tests because
 * each one rewrites the process-wide field variable.
 */
using System;
using System.Collections.Generic;
using NORTAVIO;
using NORTAVIO.TagHandler;
using Xunit;

[Collection("NortavioField")]
public class NortavioTagTests
{
  /// <summary>
  /// These two UIDs key most lookups; Handler finds tags by comparing these hex strings with
  /// iddToHexString.
  /// </summary>
  private const string Slix = "E004011012345678", Dv = "E002240087654321";
  /// <summary>
  /// The default field has one USB reader with id 7 and three tags. An rssi entry pairs an antenna
  /// with a value, mem seeds the first memory bytes, and the pw keys give the tags' starting
  /// passwords.
  /// </summary>
  private const string Field =
    "reader conn=usb id=7 type=MR101\n" +
    "tag type=Iso15693_NXP_IcodeSLIX uid=" + Slix + " blocks=28 mem=0011223344556677 afi=7 rssi=1:62,2:40 pw.easafi=CAFEBABE\n" +
    "tag type=Iso15693_STM_ST25DVxxK uid=" + Dv + " blocksize=4 blocks=512 icref=0x24 cmds=2021 pw.0=01020304\n" +
    "tag type=Iso14443_3_NXP_MifareClassic uid=04A1B2C3 trtype=4\n";

  /// <summary>
  /// Rewrites the field file and connects USB id 7, so any field passed in must declare a reader
  /// with that id.
  /// </summary>
  private static ReaderModule Reader(string field = Field)
  {
    NortavioField.Use(field);
    return NortavioField.Connect(Connector.createUsbConnector(7));
  }

  /// <summary>
  /// Runs a fresh inventory, then scans the items in order for the UID. The handler is checked to
  /// be of type T, so a wrong expected class fails here rather than at a later cast.
  /// </summary>
  private static T Handler<T>(ReaderModule reader, string uid) where T : ThBase
  {
    Assert.Equal(0, reader.hm().inventory());
    for (ulong i = 0; i < reader.hm().itemCount(); i++)
      if (reader.hm().tagItem(i).iddToHexString() == uid)
        return Assert.IsType<T>(reader.hm().createTagHandler(reader.hm().tagItem(i)));
    // Reached when the inventory did not return the UID, for example because the tag is quiet,
    // hidden or killed.
    throw new InvalidOperationException(uid + " not in the field");
  }

  private static DataBuffer Hex(string hex) => DataBuffer.fromHexString(hex);

  [Fact]
  public void N10_InventoryTagItemsAndTagHandlers()
  {
    using var reader = Reader();
    Hm hm = reader.hm();
    Assert.Equal(0, hm.inventory());
    // Inventory lists tags in field order: index 0 is Slix, 1 is Dv and 2 is the ISO 14443 tag.
    Assert.Equal(3ul, hm.itemCount());
    TagItem slix = hm.tagItem(0);
    Assert.Equal(Slix, slix.iddToHexString());
    Assert.True(slix.isIso15693() && slix.isValid());
    Assert.Equal(7, slix.iso15693_Afi());
    Assert.Equal("Nxp", slix.manufacturerName());
    // rssi=1:62,2:40 yields one entry per antenna, in that order, with the values 62 and 40.
    Assert.Equal(new[] { 62, 40 }, slix.rssiValues().ConvertAll(r => r.rssi()));
    Assert.Equal(ThBase.TypeIso15693_STM_ST25DVxxK, hm.getTagHandlerType(1));
    Assert.True(hm.tagItem(2).isIso14443A());
    // Only indices below itemCount are valid; 3 throws when there are three items.
    Assert.Throws<IndexOutOfRangeException>(() => hm.tagItem(3));

    Assert.IsType<ThIso15693_NXP_IcodeSLIX>(hm.createTagHandler(slix));
    Assert.IsType<ThIso14443_3_NXP_MifareClassic>(hm.createTagHandler(2));
    // Selecting with the Iso14443_4 driver yields a handler for that layer rather than the tag's
    // own type.
    ThBase selected = hm.select(2, TagDriverForSelect.Iso14443_4);
    Assert.IsType<ThIso14443_4>(selected);
    Assert.True(selected.isSelected());
    Assert.True(hm.createNonAddressedTagHandler(ThBase.TypeIso15693).isNonAddressed());

    // In queue mode, inventory(true) fills a queue that popItem drains in field order, returning
    // null once it is empty.
    hm.setUsageMode(Hm.UsageMode.UseQueue);
    Assert.Equal(0, hm.inventory(true));
    Assert.Equal(3ul, hm.queueItemCount());
    var popped = new List<string>();
    for (TagItem item; (item = hm.popItem()) != null;) popped.Add(item.iddToHexString());
    Assert.Equal(new[] { Slix, Dv, "04A1B2C3" }, popped);

    // The first module is disposed before Reader rewrites the field and connects another reader
    // under the same USB id.
    reader.Dispose();
    using var families = Reader("reader conn=usb id=7\n" +
      "tag type=Iso14443_3 uid=04A1B2C3 trinfo=0x24 optinfo=1\n" +
      "tag type=Iso14443_4 uid=0B000001 trtype=5 protinfo=0x81\n" +
      "tag type=Iso14443_2_STM_SRIxx uid=D002330000000001 chipid=0x1B\n" +
      "tag type=Iso14443_Innovatron uid=0A000008 verlog=0x12 config=0x34\n" +
      "tag type=Iso14443_3_ASK_CTx uid=AC000002 product=0x42 fab=2 app=3 embedder=4\n" +
      "tag type=EpcClass1Gen2 uid=300011223344 tid=E2801100AABBCCDD xpc=0x8000\n");
    Assert.Equal(0, families.hm().inventory());
    var items = new Dictionary<string, TagItem>();
    for (ulong i = 0; i < families.hm().itemCount(); i++)
      items[families.hm().tagItem(i).iddToHexString()] = families.hm().tagItem(i);
    Assert.Equal((0x24, 1, 0x81, 0x1B), (items["04A1B2C3"].iso14443A_TrInfo(), items["04A1B2C3"].iso14443A_OptInfo(),
      items["0B000001"].iso14443B_ProtocolInfo(), items["D002330000000001"].sr_ChipId()));
    TagItem calypso = items["0A000008"], ctx = items["AC000002"], epc = items["300011223344"];
    // The expected ATR contains the UID followed by the verlog and config bytes.
    Assert.Equal((0x12, 0x34, "3B8680010A000008123423"),
      (calypso.innovatron_Verlog(), calypso.innovatron_Config(), Convert.ToHexString(calypso.innovatron_Atr())));
    Assert.Equal((0x42, 2, 3, 4),
      (ctx.askCtx_ProductCode(), ctx.askCtx_FabCode(), ctx.askCtx_AppCode(), ctx.askCtx_EmbedderCode()));
    // The PC is 0x1A00 because the 6-byte EPC is 3 words, giving 0x1800 in the length bits, and
    // the xpc key adds the XPC indicator 0x0200. The model number and mask designer are expected
    // to come from the TID.
    Assert.Equal((0x1A00, 0x8000, 0x100, 1, "Impinj"), ((int)epc.epcC1G2_Pc(), (int)epc.epcC1G2_XpcW1(),
      epc.epcC1G2_TagModelNumber(), epc.epcC1G2_MaskDesignerID(), epc.epcC1G2_MaskDesignerName()));
  }

  [Fact]
  public void InventoryFiltersAndQuietTagsStaySilentUntilResetToReady()
  {
    using var reader = Reader();
    var param = new InventoryParam();
    param.addTransponderType(TransponderType.Iso15693);
    // The transponder-type filter drops the ISO 14443 tag, leaving two items.
    Assert.Equal(0, reader.hm().inventory(true, param));
    Assert.Equal(2ul, reader.hm().itemCount());
    // Adding antennas value 2 to the same param leaves only Slix, the tag whose rssi entries
    // include antenna 2.
    param.setAntennas(2);
    Assert.Equal(0, reader.hm().inventory(true, param));
    Assert.Equal(Slix, reader.hm().tagItem(0).iddToHexString());
    Assert.Equal(1ul, reader.hm().itemCount());

    var slix = Handler<ThIso15693_NXP_IcodeSLIX>(reader, Slix);
    // A quiet tag drops out of inventories: with a new InventoryParam(0) only the other two tags
    // answer until resetToReady brings Slix back.
    Assert.Equal(0, slix.stayQuiet());
    Assert.Equal(0, reader.hm().inventory(true, param = new InventoryParam(0)));
    Assert.Equal(2ul, reader.hm().itemCount());
    Assert.Equal(0, slix.resetToReady());
    Assert.Equal(0, reader.hm().inventory(true));
    Assert.Equal(3ul, reader.hm().itemCount());

    reader.Dispose();
    // This reader type does not report the ISO 15693 tag, so inventory returns NoTag and lists no
    // items.
    using var uhf = Reader("reader conn=usb id=7 type=LRU1002\ntag type=Iso15693 uid=E0040000000000AA\n");
    Assert.Equal(ReaderStatus.NoTag, uhf.hm().inventory());
    Assert.Equal(0ul, uhf.hm().itemCount());
  }

  [Fact]
  public void NonAddressedAndSelectedHandlersReachOnlyTheirTag()
  {
    using var reader = Reader();
    ThBase any = reader.hm().createNonAddressedTagHandler(ThBase.TypeIso15693);
    using var data = new DataBuffer();
    // Both ISO 15693 tags answer a non-addressed read, giving TagCollision. Once Dv is quiet, only
    // Slix answers, with its first four mem bytes.
    Assert.Equal(ReaderStatus.TagCollision, any.readMultipleBlocks(0, 1, out _, data));
    Assert.Equal(0, Handler<ThIso15693_STM_ST25DVxxK>(reader, Dv).stayQuiet());
    Assert.Equal(0, any.readMultipleBlocks(0, 1, out _, data));
    Assert.Equal("00112233", data.toHexString());

    // select(0) marks Slix as selected. Selecting item 2 afterwards ends that selection, so the
    // earlier handler gets TagNoSelect.
    ThBase selected = reader.hm().select(0);
    Assert.Equal(0, selected.readMultipleBlocks(0, 1, out _, data));
    reader.hm().select(2, TagDriverForSelect.Iso14443_4);
    Assert.Equal(ReaderStatus.TagNoSelect, selected.readMultipleBlocks(0, 1, out _, data));
  }

  [Fact]
  public void N11_ThBaseReadsAndWritesBlocksOfTheTagsMemory()
  {
    using var reader = Reader();
    ThBase tag = Handler<ThIso15693_NXP_IcodeSLIX>(reader, Slix);
    using var data = new DataBuffer();
    // Three 4-byte blocks return 12 bytes: the 8 mem bytes, then a block 2 of zeros that mem never
    // seeded.
    Assert.Equal(0, tag.readMultipleBlocks(0, 3, out ulong blockSize, data));
    Assert.Equal(4ul, blockSize);
    Assert.Equal("001122334455667700000000", data.toHexString());
    // Blocks 26 and 27 are the last two of the 28 blocks the field declares.
    Assert.Equal(0, tag.writeMultipleBlocks(26, 2, 4, Hex("DEADBEEF01020304")));
    Assert.Equal(0, tag.readMultipleBlocks(26, 2, out blockSize, data));
    Assert.Equal("DEADBEEF01020304", data.toHexString());
    Assert.Equal(Slix, tag.iddToHexString());
    Assert.Equal(TransponderType.Iso15693, tag.transponderType());
    Assert.Equal("Iso15693_NXP_IcodeSLIX", tag.transponderName());
    Assert.Equal(ThBase.TypeIso15693_NXP_IcodeSLIX, tag.tagHandlerType());
    Assert.Equal(2, tag.rssiValues().Count);
    Assert.True(tag.isAddressed());
  }

  [Fact]
  public void BlockAccessOutsideTheMemoryOrWithAWrongSizeIsRefused()
  {
    using var reader = Reader();
    ThBase tag = Handler<ThIso15693_NXP_IcodeSLIX>(reader, Slix);
    using var data = new DataBuffer();
    // Reading two blocks from 27 runs past block 27, the last one. The tag reports ISO error 0x10,
    // errorDBAddress names 28 as the first block outside memory, and the reader keeps the same ISO
    // error.
    Assert.Equal(ReaderStatus.IsoError, tag.readMultipleBlocks(27, 2, out _, data));
    Assert.Equal(0x10, tag.lastIsoError());
    Assert.Equal(28ul, tag.errorDBAddress());
    Assert.Equal(0x10, reader.lastIsoError());
    // Two 4-byte blocks need 8 bytes; only 2 are given, so the write is refused with
    // CommandParameter.
    Assert.Equal(ErrorCode.CommandParameter, tag.writeMultipleBlocks(0, 2, 4, Hex("0102")));
    reader.disconnect();
    // After disconnect the handler still exists, but its commands fail with UnknownReaderType.
    Assert.Equal(ErrorCode.UnknownReaderType, tag.readMultipleBlocks(0, 1, out _, data));
  }

  [Fact]
  public void N12_Iso15693SystemInfoLocksAfiAndDsfid()
  {
    using var reader = Reader();
    var tag = Handler<ThIso15693_STM_ST25DVxxK>(reader, Dv);
    var info = new ThIso15693.SystemInfo();
    // Without the extended flag the info lacks a memory size. Passing true fills in the block
    // count and the command list, whose bytes come from cmds=2021.
    Assert.Equal(0, tag.getSystemInformation(info, false));
    Assert.False(info.isValidMemorySize());
    Assert.Equal(0x24, info.icReference());
    Assert.Equal(0, tag.getSystemInformation(info, true));
    Assert.Equal(512ul, info.blockCount());
    Assert.Equal(new byte[] { 0x20, 0x21 }, info.commandList());
    Assert.Equal(Dv, info.iddToHexString());
    Assert.Equal("Stm", tag.manufacturerName());

    Assert.Equal(0, tag.lockMultipleBlocks(1, 2));
    using var sec = new DataBuffer();
    using var data = new DataBuffer();
    // With a security buffer, readMultipleBlocks returns one status byte per block; "00010100" for
    // blocks 0 to 3 marks 1 and 2 as locked.
    Assert.Equal(0, tag.readMultipleBlocks(0, 4, out _, sec, data));
    Assert.Equal("00010100", sec.toHexString());
    // Writing a locked block gives ISO error 0x12, and locking it again gives 0x11.
    Assert.Equal(ReaderStatus.IsoError, tag.writeMultipleBlocks(2, 1, 4, Hex("01020304")));
    Assert.Equal(0x12, tag.lastIsoError());
    Assert.Equal(ReaderStatus.IsoError, tag.lockMultipleBlocks(2, 1));
    Assert.Equal(0x11, tag.lastIsoError());

    Assert.Equal(0, tag.writeAFI(0x42));
    Assert.Equal(0, tag.writeDsfId(0x05));
    Assert.Equal(0, tag.lockDsfId());
    // After lockDsfId the DSFID cannot be written, so system info still shows 0x05.
    Assert.Equal(ReaderStatus.IsoError, tag.writeDsfId(0x06));
    Assert.Equal(0, tag.getSystemInformation(info, false));
    Assert.Equal(0x42, info.afi());
    Assert.Equal(0x05, info.dsfId());

    reader.Dispose();
    using var dnaReader = Reader("reader conn=usb id=7\ntag type=Iso15693_NXP_IcodeDNA uid=E004011800000001 csi=00" +
      " aes.0=000102030405060708090A0B0C0D0E0F mem=CAFE0001\n");
    var dna = Handler<ThIso15693_NXP_IcodeDNA>(dnaReader, "E004011800000001");
    using var msg = Hex("000000112233445566778899");
    using var rsp = new DataBuffer();
    // Authenticating with AES key 0 gives a 16-byte response. challenge leaves the same result on
    // the tag for readBuffer to return. Key 1 has no aes entry in the field, so its challenge
    // fails.
    Assert.Equal(0, dna.authenticate(0, 0, 0, 128, msg, rsp));
    Assert.Equal(16ul, rsp.size());
    Assert.Equal(0, dna.challenge(0, 0, 0, 128, msg));
    Assert.Equal(0, dna.readBuffer(data));
    Assert.Equal(rsp.toHexString(), data.toHexString());
    Assert.Equal(ReaderStatus.IsoError, dna.challenge(0, 1, 0, 128, msg));
    // transparentCommand sends raw bytes: 02 20 00 is an ISO 15693 read single block of block 0,
    // answered by a 00 status byte and the block's mem bytes.
    Assert.Equal(0, dna.transparentCommand(0, 0, 0, 0, 0, Hex("022000"), data));
    Assert.Equal("00CAFE0001", data.toHexString());
  }

  [Fact]
  public void NxpPasswordsGuardAfiAndEasAndTheSlix2CounterCounts()
  {
    using var reader = Reader();
    var slix = Handler<ThIso15693_NXP_IcodeSLIX>(reader, Slix);
    var easAfi = ThIso15693_NXP.PasswordIdentifier.EAS_AFI;
    // The EAS/AFI password must be presented through setPassword before protected commands, and a
    // wrong value gets TagAuthentError.
    Assert.Equal(ReaderStatus.TagAuthentError, slix.passwordProtectAfi());
    Assert.Equal(ReaderStatus.TagAuthentError, slix.setPassword(easAfi, Hex("00000000")));
    Assert.Equal(0, slix.setPassword(easAfi, Hex("CAFEBABE")));
    Assert.Equal(0, slix.passwordProtectAfi());
    // writePassword replaces the tag's password. After lockPassword it cannot be changed again,
    // and the old value no longer authenticates.
    Assert.Equal(0, slix.writePassword(easAfi, Hex("11223344")));
    Assert.Equal(0, slix.lockPassword(easAfi));
    Assert.Equal(ReaderStatus.IsoError, slix.writePassword(easAfi, Hex("55667788")));
    Assert.Equal(ReaderStatus.TagAuthentError, slix.setPassword(easAfi, Hex("CAFEBABE")));
    // writeAFI is refused after the password change until the new password is presented.
    Assert.Equal(ReaderStatus.TagAuthentError, slix.writeAFI(1));
    Assert.Equal(0, slix.setPassword(easAfi, Hex("11223344")));
    Assert.Equal(0, slix.writeAFI(1));

    // easAlarm answers only while EAS is set and returns NoTag otherwise; once EAS is locked,
    // resetEas fails.
    Assert.Equal(ReaderStatus.NoTag, slix.easAlarm());
    Assert.Equal(0, slix.setEas());
    Assert.Equal(0, slix.easAlarm());
    Assert.Equal(0, slix.lockEas());
    Assert.Equal(ReaderStatus.IsoError, slix.resetEas());

    reader.Dispose();
    using var data = new DataBuffer();
    using var fresh = Reader("reader conn=usb id=7\ntag type=Iso15693_NXP_IcodeSLIX2 uid=E004010800000001 blocks=80\n");
    var slix2 = Handler<ThIso15693_NXP_IcodeSLIX2>(fresh, "E004010800000001");
    // Block 79 is the last of 80, and each write of 1 there adds to its value instead of replacing
    // it: 0 + 1 + 1 reads back as 02000000, little-endian.
    Assert.Equal(0, slix2.writeMultipleBlocks(79, 1, 4, Hex("01000000")));
    Assert.Equal(0, slix2.writeMultipleBlocks(79, 1, 4, Hex("01000000")));
    Assert.Equal(0, slix2.readMultipleBlocks(79, 1, out _, data));
    Assert.Equal("02000000", data.toHexString());
  }

  [Fact]
  public void NxpPageProtectionAndPrivacyNeedTheirPasswords()
  {
    using var reader = Reader("reader conn=usb id=7\n" +
      "tag type=Iso15693_NXP_IcodeSLIX2 uid=E004010800000001 blocks=80 pw.read=0A0B0C0D pw.privacy=0F0F0F0F\n");
    string uid = "E004010800000001";
    var tag = Handler<ThIso15693_NXP_IcodeSLIX2>(reader, uid);
    // Protecting a page needs the read password presented first; the result of the Write password
    // call is not checked.
    Assert.Equal(ReaderStatus.TagAuthentError, tag.protectPage(8, 0x10));
    tag.setPassword(ThIso15693_NXP.PasswordIdentifier.Write, Hex("00000000"));
    tag.setPassword(ThIso15693_NXP.PasswordIdentifier.Read, Hex("0A0B0C0D"));
    Assert.Equal(0, tag.protectPage(8, 0x10));
    var info = new ThIso15693_NXP.SystemInfo();
    Assert.Equal(0, tag.getSystemInformation(info));
    // The protection pointer reports 8, the page address passed to protectPage.
    Assert.Equal(8ul, info.protectionPointerAddress());

    using var data = new DataBuffer();
    Assert.Equal(0, tag.readMultipleBlocks(8, 1, out _, data));
    // Presenting a wrong read password fails and leaves block 8 unreadable, while block 7 lies
    // below the pointer and stays readable.
    Assert.Equal(ReaderStatus.TagAuthentError, tag.setPassword(ThIso15693_NXP.PasswordIdentifier.Read, Hex("00000000")));
    Assert.Equal(ReaderStatus.TagAuthentError, tag.readMultipleBlocks(8, 1, out _, data));
    Assert.Equal(0, tag.readMultipleBlocks(7, 1, out _, data));

    Assert.Equal(ReaderStatus.TagAuthentError, tag.enablePrivacy());
    Assert.Equal(0, tag.setPassword(ThIso15693_NXP.PasswordIdentifier.Privacy, Hex("0F0F0F0F")));
    // Privacy hides the tag from inventories and commands until the privacy password is presented
    // again.
    Assert.Equal(0, tag.enablePrivacy());
    Assert.Equal(ReaderStatus.NoTag, reader.hm().inventory());
    Assert.Equal(ReaderStatus.NoTag, tag.readMultipleBlocks(7, 1, out _, data));
    Assert.Equal(0, tag.setPassword(ThIso15693_NXP.PasswordIdentifier.Privacy, Hex("0F0F0F0F")));
    Assert.Equal(0, reader.hm().inventory());
  }

  [Fact]
  public void StmSectorPasswordsAndTheSt25dvMailbox()
  {
    using var reader = Reader(Field + "tag type=Iso15693_STM_M24LR64R uid=E002440000000009 blocks=2048 pw.1=11111111\n");
    var lr = Handler<ThIso15693_STM_M24LR64R>(reader, "E002440000000009");
    // Sector 1 is tied to Password1. Blocks 0 to 31 stay open, and block 32 is the first block
    // that needs the password.
    Assert.Equal(0, lr.lockSectorPassword(1, ThIso15693_STM_M24LR64R.createSectorSecurityStatus(1, ThIso15693_STM.PasswordNumber.Password1)));
    using var data = new DataBuffer();
    Assert.Equal(ReaderStatus.TagAuthentError, lr.readMultipleBlocks(32, 1, out _, data));
    Assert.Equal(0, lr.readMultipleBlocks(31, 1, out _, data));
    Assert.Equal(ReaderStatus.TagAuthentError, lr.presentSectorPassword(ThIso15693_STM.PasswordNumber.Password1, Hex("22222222")));
    Assert.Equal(0, lr.presentSectorPassword(ThIso15693_STM.PasswordNumber.Password1, Hex("11111111")));
    Assert.Equal(0, lr.writeMultipleBlocks(32, 1, 4, Hex("01020304")));
    // Once the old password is presented, writeSectorPassword can change it.
    Assert.Equal(0, lr.writeSectorPassword(ThIso15693_STM.PasswordNumber.Password1, Hex("33333333")));

    var dv = Handler<ThIso15693_STM_ST25DVxxK>(reader, Dv);
    // Mailbox writes are refused until MB_CTRL_Dyn is set to 1.
    Assert.Equal(ReaderStatus.IsoError, dv.writeMBMsg(Hex("AABBCC")));
    Assert.Equal(0, dv.writeDynCfg(ThIso15693_STM_ST25DVxxK.PointerAddress.MB_CTRL_Dyn, 1));
    Assert.Equal(0, dv.writeMBMsg(Hex("AABBCC")));
    Assert.Equal(0, dv.readMBMsgLength(out ulong length));
    Assert.Equal(3ul, length);
    // Reading from offset 1 with length 0 returns the rest of the message: 3 bytes minus 1 leaves
    // BBCC.
    Assert.Equal(0, dv.readMBMsg(1, 0, data));
    Assert.Equal("BBCC", data.toHexString());
    // Config writes need Password_CFG presented; its value matches the field's pw.0 key.
    Assert.Equal(ReaderStatus.TagAuthentError, dv.writeCfg(0x05, 0x80));
    Assert.Equal(0, dv.presentPassword(ThIso15693_STM.PasswordNumber.Password_CFG, Hex("01020304")));
    Assert.Equal(0, dv.writeCfg(0x05, 0x80));
    Assert.Equal(0, dv.readCfg(0x05, out byte cfg));
    Assert.Equal(0x80, cfg);
  }

  [Fact]
  public void TiFujitsuEmAndInfineonCommandsActOnTheTag()
  {
    using var reader = Reader("reader conn=usb id=7\n" +
      "tag type=Iso15693_TI_TagItHfiPlus uid=E007800000000001 blocks=64\n" +
      "tag type=Iso15693_TI_TagItHfiPro uid=E007E00000000002 blocks=8 pw.kill=0000AAAA pw.write=12345678\n" +
      "tag type=Iso15693_Fujitsu_MB89R1xx uid=E008000000000003 blocksize=8 blocks=250\n" +
      "tag type=Iso15693_EM_EM4034 uid=E016000000000004 pw.login=00000042\n" +
      "tag type=Iso15693_Infineon_Myd uid=E005000000000005 blocks=10\n");
    using var data = new DataBuffer();
    var plus = Handler<ThIso15693_TI_TagItHfiPlus>(reader, "E007800000000001");
    // write2Blocks must start on an even block: 3 is refused with CommandParameter, while 4 writes
    // blocks 4 and 5.
    Assert.Equal(ErrorCode.CommandParameter, plus.write2Blocks(3, 4, Hex("01010101"), Hex("02020202")));
    Assert.Equal(0, plus.write2Blocks(4, 4, Hex("01010101"), Hex("02020202")));
    // lock2Blocks(4) locks both block 4 and block 5, so a later write to 5 fails.
    Assert.Equal(0, plus.lock2Blocks(4));
    Assert.Equal(ReaderStatus.IsoError, plus.writeMultipleBlocks(5, 1, 4, Hex("03030303")));
    Assert.Equal(0, plus.readMultipleBlocks(4, 2, out _, data));
    Assert.Equal("0101010102020202", data.toHexString());

    var pro = Handler<ThIso15693_TI_TagItHfiPro>(reader, "E007E00000000002");
    // The write password is passed with each call. kill succeeds only with the field's kill value,
    // after which the tag no longer answers.
    Assert.Equal(ReaderStatus.TagAuthentError, pro.writeSingleBlockPwd(Hex("00000000"), 1, Hex("0A0A0A0A")));
    Assert.Equal(0, pro.writeSingleBlockPwd(Hex("12345678"), 1, Hex("0A0A0A0A")));
    Assert.Equal(ReaderStatus.TagAuthentError, pro.kill(Hex("0000BBBB")));
    Assert.Equal(0, pro.kill(Hex("0000AAAA")));
    Assert.Equal(ReaderStatus.NoTag, pro.readMultipleBlocks(1, 1, out _, data));

    var fujitsu = Handler<ThIso15693_Fujitsu_MB89R1xx>(reader, "E008000000000003");
    // eas reports NoTag until writeEas(true) turns EAS on.
    Assert.Equal(ReaderStatus.NoTag, fujitsu.eas());
    Assert.Equal(0, fujitsu.writeEas(true));
    Assert.Equal(0, fujitsu.eas());

    var em = Handler<ThIso15693_EM_EM4034>(reader, "E016000000000004");
    // login succeeds only with the pw.login value.
    Assert.Equal(ReaderStatus.TagAuthentError, em.login(Hex("00000041")));
    Assert.Equal(0, em.login(Hex("00000042")));

    var myd = Handler<ThIso15693_Infineon_Myd>(reader, "E005000000000005");
    Assert.Equal(0, myd.write(2, 1, 4, Hex("0B0B0B0B")));
    // read takes a start, count and size like the base methods and returns the block bytes in its
    // last buffer.
    Assert.Equal(0, myd.read(2, 1, out ulong size, new DataBuffer(), data));
    Assert.Equal("0B0B0B0B", data.toHexString());
  }
}
