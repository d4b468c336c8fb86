/* p08_codes.c: stands in for the reader SDK's code-to-text lookups: ErrorCode, ReaderStatus, ReaderType
 * (to and from text, reader classes), TransponderType, EPC mask designers, IEC 7816 manufacturer codes and FileId.
 * The texts are the wrapper's own constant names. */
#include "sim.h"

typedef struct code { int code; const char *name; } code;

static const code codes[] = { /* ErrorCode (< 0) and ReaderStatus (>= 0) */
  { 0, "Ok" }, { -101, "UnknownReaderType" }, { -102, "PayloadLength" }, { -103, "PayloadBuilder" },
  { -104, "PayloadParser" }, { -105, "UnsupportedAddressMode" }, { -106, "ConnectReaderBusy" },
  { -110, "ConfigSizeMismatch" }, { -111, "ConfigRead" }, { -112, "ConfigWrite" },
  { -113, "ConfigParameter" }, { -114, "ConfigMemNotAvailable" }, { -120, "CommandParameter" },
  { -121, "CommandParameterWrongReader" }, { -122, "FunctionNotSupported" }, { -123, "OutOfMemory" },
  { -124, "NoData" }, { -125, "ResponseProcessing" }, { -126, "TagCommandFailed" }, { -130, "FileRead" },
  { -131, "FileWrite" }, { -132, "FileDelete" }, { -133, "FileId" }, { -181, "WrpInsufficientBufferLength" },
  { -182, "WrpInvalidReaderHandle" }, { -183, "WrpCannotCreateTagHandler" }, { -184, "WrpCorruptedData" },
  { -185, "WrpInvalidHexStr" }, { -186, "WrpInvalidPointer" }, { -187, "WrpIndexOutOfRange" },
  { -188, "WrpJavaNullParameter" }, { -189, "WrpJavaInternalError" }, { -190, "WrpMemoryAllocationError" },
  { 1, "NoTag" }, { 2, "TagDataFalse" }, { 3, "TagWriteError" }, { 4, "TagAddrError" }, { 5, "TagWrongTag" },
  { 6, "TagReadError" }, { 7, "TagNoSelect" }, { 8, "TagAuthentError" }, { 9, "TagRangeError" },
  { 10, "TagChange" }, { 11, "TagCollision" }, { 12, "TagWeakCollision" }, { 14, "GeneralError" },
  { 15, "Busy" }, { 16, "EepromError" }, { 17, "EepromRangeError" }, { 19, "EepromLoginRequest" },
  { 20, "EepromLoginError" }, { 21, "EepromReadProtection" }, { 22, "EepromWriteProtection" },
  { 23, "FirmwareActivationRequired" }, { 24, "FirmwareWrong" }, { 25, "CryptoProcessingErr" },
  { 32, "ExtDeviceErr" }, { 49, "SamNo" }, { 50, "SamNotActive" }, { 51, "SamIsActive" },
  { 52, "SamProtNoSupport" }, { 53, "SamComError" }, { 54, "SamTimeout" }, { 64, "DataFileNotOpen" },
  { 65, "DataFileIsOpen" }, { 66, "DataFileIOError" }, { 67, "DataFileLengthError" },
  { 68, "DataFileCertError" }, { 77, "UserLoginRequired" }, { 78, "UserLoginError" },
  { 79, "UserLogoutError" }, { 128, "UnknownCmd" }, { 129, "ProtLengthErr" }, { 130, "CmdNotAvailable" },
  { 131, "RfCommErr" }, { 132, "RfWarning" }, { 133, "SynchError" }, { 134, "UnsupportedCmdOption" },
  { 144, "DataTableOverrun" }, { 146, "DataTableNoData" }, { 147, "DataTableOverflow" }, { 148, "MoreData" },
  { 149, "IsoError" }, { 150, "IsoError14443" }, { 151, "CryptoProcessErr" }, { 241, "HwWarning" },
  { 242, "InitWarning" }, { 248, "InternalProcessCancelled" }, { 0, NULL }
};

static const code readerTypes[] = {
  { 16, "ANT_HFMUX_M5" }, { 33, "M02_M8" }, { 43, "LR2500_B" }, { 44, "LR2500_A" }, { 45, "LR1002" },
  { 47, "LR5400_Family" }, { 303, "LR5400" }, { 50, "MU02" }, { 51, "MU95" }, { 52, "MU92" },
  { 54, "MRU102" }, { 60, "PRH101" }, { 61, "PRH101_U" }, { 62, "PRHD102" }, { 63, "PRH102" },
  { 64, "PRH200" }, { 65, "PRH200_BW" }, { 76, "MR101" }, { 77, "MR102" }, { 78, "MR101_U" },
  { 79, "MR103" }, { 82, "CPR40_XX_U" }, { 83, "CPR40_XX" }, { 84, "CPR50_XX" }, { 85, "CPR44_XX" },
  { 86, "CPR30_XX" }, { 89, "CPR46_XX" }, { 91, "LRU1002" }, { 94, "LRU3000" }, { 95, "LRU500i_Family" },
  { 351, "LRU500i_BD" }, { 607, "LRU500i_PoE" }, { 863, "MAXU500i" }, { 96, "LRU4000_Family" },
  { 352, "LRU4000" }, { 608, "MRU400" }, { 100, "MAX50_XX" }, { 101, "MAXU1002" }, { 111, "CPR47_XX" },
  { 113, "CPR60_XX" }, { 114, "CPR74" }, { 115, "CPR71" }, { 116, "CPR30pro" }, { 117, "CPR70" },
  { 130, "ANTU_500_270_GA" }, { 131, "ANTU_500_270_DM" }, { 140, "HyWEAR_Compact" },
  { 140, "HyWEAR_Compact_Family" }, { 396, "HyWEAR_Compact_xT" }, { 652, "HyWEAR_Compact_sR" },
  { 141, "ECCO_Plus" }, { 142, "ECCO_Smart_Family" }, { 398, "ECCO_Smart_HF_BLE" },
  { 654, "ECCO_Smart_2D_HF_BLE" }, { 0, NULL }
};

static const code trTypes[] = {
  { 0, "Icode1" }, { 3, "Iso15693" }, { 4, "Iso14443A" }, { 5, "Iso14443B" }, { 8, "Jewel" },
  { 9, "Iso18000_3M3" }, { 10, "StmSR176" }, { 11, "StmSRIxx" }, { 13, "Felica" }, { 16, "Innovatron" },
  { 17, "AskCTx" }, { 131, "Em4222" }, { 132, "EpcClass1Gen2" }, { 194, "Barcode" }, { 0, NULL }
};

static const code maskDesigners[] = {
  { 1, "Impinj" }, { 2, "Ti" }, { 3, "Alien" }, { 4, "Intelleflex" }, { 5, "Microchip" }, { 6, "Nxp" },
  { 7, "Stm" }, { 8, "Ep_micro" }, { 9, "Motorola" }, { 11, "Em" }, { 12, "Renesas" }, { 13, "Mstar" },
  { 14, "Tyco" }, { 15, "Quanray" }, { 16, "Fujitsu" }, { 23, "Tego" }, { 0, NULL }
};

static const code mfrCodes[] = {
  { 0x01, "Motorola" }, { 0x02, "Stm" }, { 0x03, "Hitachi" }, { 0x04, "Nxp" }, { 0x05, "Infineon" },
  { 0x06, "Cylink" }, { 0x07, "Ti" }, { 0x08, "Fujitsu" }, { 0x09, "Matushita" }, { 0x0A, "Nec" },
  { 0x0B, "Oki" }, { 0x0C, "Toshiba" }, { 0x0D, "Mitsubishi" }, { 0x0E, "Samsung" }, { 0x0F, "Hyundai" },
  { 0x10, "Lg" }, { 0x11, "Emosyn_em" }, { 0x12, "Inside" }, { 0x13, "Orga" }, { 0x14, "Sharp" },
  { 0x15, "Microchip" }, { 0x16, "Em" }, { 0x18, "Zmd" }, { 0x19, "Xicor" }, { 0x1A, "Sony" },
  { 0x1B, "Malaysia" }, { 0x1C, "Emosyn" }, { 0x1D, "Shanghai_fudan" }, { 0x1E, "Magellan" },
  { 0x1F, "Melexis" }, { 0x20, "Renesas_tec" }, { 0x21, "Tagsys" }, { 0x22, "Transcore" },
  { 0x23, "Shanghai_belling" }, { 0x24, "Masktech" }, { 0x25, "Innovision" }, { 0x26, "Hitachi_ulsi" },
  { 0x27, "Cypak" }, { 0x28, "Ricoh" }, { 0x29, "Ask" }, { 0x2A, "Unicore" }, { 0x2C, "Impinj" },
  { 0x2D, "Rightplug" }, { 0x2E, "Broadcom" }, { 0x2F, "Mstar" }, { 0x30, "Eedar" }, { 0x31, "Rfidsec" },
  { 0x32, "Schweizer" }, { 0x33, "Amic" }, { 0x34, "Mirkron_jsc" }, { 0x35, "Fraunhofer_ipms" },
  { 0x37, "Kovio" }, { 0x38, "Hmt" }, { 0x39, "Silicon_craft" }, { 0x3A, "Adv_film_dev" },
  { 0x3B, "Nitecrest" }, { 0x3C, "Verayo" }, { 0x3D, "Hid" }, { 0x3E, "Prod_eng" },
  { 0x3F, "Austria_micro" }, { 0x40, "Gemalto" }, { 0x41, "Renesas_electr" }, { 0x42, "Three_alogigcs" },
  { 0x43, "Top_troniq" }, { 0x44, "Gentag" }, { 0x45, "Invengo" }, { 0x46, "Guangzhou_sysur" },
  { 0x47, "Ceitec" }, { 0x48, "Shanghai_quanray" }, { 0x49, "Media_tek" }, { 0x4A, "Angstrem_pjsc" },
  { 0x4B, "Celisic" }, { 0x4C, "Legic" }, { 0x4D, "Balluff" }, { 0x4E, "Oberthur" }, { 0x4F, "Silterra" },
  { 0x50, "Delta" }, { 0x51, "Giesecke_devrien" }, { 0x52, "Shenzhen" }, { 0x53, "Shanghai_feiju" },
  { 0x54, "Intel" }, { 0x55, "Microsensys" }, { 0x56, "Sonix" }, { 0x57, "Qualcomm" }, { 0x58, "Realtek" },
  { 0x59, "Freevision" }, { 0x5A, "Giantec" }, { 0x5B, "Jsc_angstrem" }, { 0x5C, "Starchip" },
  { 0x5D, "Spirtech" }, { 0x5E, "Gantner" }, { 0x5F, "Nordic" }, { 0x60, "Verisiti" }, { 0x61, "Wearlinks" },
  { 0x62, "Userstar" }, { 0x63, "Pragmatic" }, { 0x64, "Lsi_tec" }, { 0x65, "Tendyron" },
  { 0x66, "Muto_smart" }, { 0x67, "On" }, { 0x68, "Tuebitak_bilge" }, { 0x69, "Huada" }, { 0x6A, "Seveney" },
  { 0x6B, "Issm" }, { 0x6C, "Wisesec" }, { 0x7E, "Holtek" }, { 0, NULL }
};

static const code fileIds[] = { /* with the file's extension */
  { 1, "ConfigMetaData.xml" }, { 2, "ConfigMetaDataError.xml" }, { 3, "ConfigData.xml" },
  { 4, "ConfigDataError.xml" }, { 5, "ConfigActionOnEpc.xml" }, { 6, "DiagnosticLogging.log" },
  { 255, "ProfileList.xml" }, { 257, "WlanClientCert.pem" }, { 258, "WlanPrivKey.pem" }, { 259, "WlanPubKey.pem" },
  { 260, "WlanCaCert.pem" }, { 512, "TlsSrvPrivKey.pem" }, { 513, "TlsSrvCertChain.pem" },
  { 514, "TlsCliCaCertChain.pem" }, { 515, "TlsCertInfo.txt" }, { 516, "TlsCliPrivKey.pem" },
  { 517, "TlsCliCertChain.pem" }, { 528, "TlsPsk.txt" }, { 529, "TlsPsk2.txt" }, { 0, NULL }
};

static const char *lookup(const code *t, int c)
{
  for (; t->name; t++)
    if (t->code == c) return t->name;
  return NULL;
}

/* the name, or "Unknown <what> <code>" */
static int32_t text(const code *t, int c, const char *what, char *out, size_t cap)
{
  char buf[64];
  const char *n = lookup(t, c);
  if (!n) snprintf(buf, sizeof buf, "Unknown %s %d", what, c);
  return sim_str(out, cap, n ? n : buf);
}

const char *sim_code_name(int c) { return lookup(codes, c); }
const char *sim_readertype_name(uint32_t t) { return lookup(readerTypes, (int)t); }
const char *sim_mfr_name(int c) { return lookup(mfrCodes, c); }

uint32_t sim_readertype_from(const char *s)
{
  for (const code *t = readerTypes; s && t->name; t++)
    if (!strcasecmp(t->name, s)) return (uint32_t)t->code;
  return s ? (uint32_t)strtoul(s, NULL, 0) : 0;
}

static bool starts(uint32_t type, const char *const *prefixes)
{
  const char *n = sim_readertype_name(type);
  for (; n && *prefixes; prefixes++)
    if (!strncmp(n, *prefixes, strlen(*prefixes))) return true;
  return false;
}

/* reader classes by family name: LRU, MRU, MAXU, ANTU and MU readers are UHF, every other known one is HF */
static const char *const uhf[] = { "LRU", "MRU", "MAXU", "ANTU", "MU", NULL };
static const char *const iso14443[] = { "CPR", "HyWEAR", "ECCO", NULL };
static const char *const lr[] = { "LR", NULL };
static const char *const cpr[] = { "CPR", NULL };

bool sim_readertype_uhf(uint32_t t) { return starts(t, uhf); }
int32_t nortavio_ReaderType_isUhfReader(uint32_t readerType) { return starts(readerType, uhf); }
int32_t nortavio_ReaderType_isEPCC1G2Reader(uint32_t readerType) { return starts(readerType, uhf); }
int32_t nortavio_ReaderType_isHfReader(uint32_t t) { return sim_readertype_name(t) && !starts(t, uhf); }
int32_t nortavio_ReaderType_isISO15693Reader(uint32_t t) { return nortavio_ReaderType_isHfReader(t); }
int32_t nortavio_ReaderType_isISO14443Reader(uint32_t readerType) { return starts(readerType, iso14443); }
int32_t nortavio_ReaderType_isCprReader(uint32_t readerType) { return starts(readerType, cpr); }
int32_t nortavio_ReaderType_isISO180003m3Reader(uint32_t t) { return starts(t, lr) && !starts(t, uhf); }

int32_t nortavio_ReaderType_toString(uint32_t readerType, char *output, size_t toStringLength)
{
  return text(readerTypes, (int)readerType, "reader type", output, toStringLength);
}

uint32_t nortavio_ReaderType_fromString(const char *readerType) { return sim_readertype_from(readerType); }

int32_t nortavio_TransponderType_toString(uint32_t readerType, char *output, size_t toStringLength)
{
  return text(trTypes, (int)readerType, "transponder type", output, toStringLength);
}

int32_t nortavio_EpcC1G2_MaskDesignerId_toString(int32_t mdId, char *output, size_t returnStringBufferLength)
{
  return text(maskDesigners, mdId, "mask designer", output, returnStringBufferLength);
}

int32_t nortavio_Iec7816_MfrCode_toString(int32_t mfrCode, char *output, size_t returnStringBufferLength)
{
  return text(mfrCodes, mfrCode, "manufacturer", output, returnStringBufferLength);
}

int32_t nortavio_ErrorCode_toString(int32_t errorCode, char *output, size_t returnStringBufferLength)
{
  return text(codes, errorCode, "error code", output, returnStringBufferLength);
}

int32_t nortavio_ReaderStatus_toString(int32_t readerStatus, char *output, size_t returnStringBufferLength)
{
  return text(codes, readerStatus, "reader status", output, returnStringBufferLength);
}

int32_t nortavio_FileId_toString(uint32_t fileId, char *output, size_t toStringLength)
{
  const char *n = lookup(fileIds, (int)fileId);
  return n ? sim_str(output, toStringLength, n) : ERR_FILE_ID;
}

int32_t nortavio_FileId_defaultLocalFilename(uint32_t fileId, const char *readerType, uint32_t deviceId, char *output,
                                             size_t toStringLength)
{
  char buf[512];
  const char *n = lookup(fileIds, (int)fileId);
  if (!n) return ERR_FILE_ID;
  snprintf(buf, sizeof buf, "%s_%08X_%s", readerType ? readerType : "", deviceId, n);
  return sim_str(output, toStringLength, buf);
}
