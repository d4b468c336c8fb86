/* sim.h: shared by the C stand-in of the NFC/RFID reader SDK's three native libraries, libnortavio-c-api.so,
 * libnortavio-funit-c-api.so and libnortavio-service-c-api.so, which the NORTAVIO wrapper imports.
 * It holds the C mirrors of the structs the wrapper marshals (StructPack 8 is gcc's natural layout, so no
 * pragmas; each size is checked against the wrapper's), the model of the simulated field (readers and
 * transponders from the field file, see field.c), reader modules, tag handlers, containers and the helpers that
 * the entry-point files share. Entry points live in one file per purpose group (p01_*.c .. p34_*.c for the
 * c-api library, f01_*.c .. f04_*.c for funit, s01_*.c for service); a group's state hangs in the ext slots. */
#ifndef SIM_H
#define SIM_H
#include <stdint.h>
#include <stddef.h>
#include <stdbool.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <stdio.h>
#include <pthread.h>

#define SIM_SIZE(T, n) _Static_assert(sizeof(T) == (n), #T)
struct NORTAVIO_Connector;
struct NORTAVIO_PeerInfo;
struct NORTAVIO_FwUpdateMessage;
typedef struct NORTAVIO_FunctionUnit_FunitUhfPower {
  uint32_t m_powerForward;
  uint32_t m_powerReflected;
  int32_t m_errorFlags;
} NORTAVIO_FunctionUnit_FunitUhfPower;
SIM_SIZE(NORTAVIO_FunctionUnit_FunitUhfPower, 12);
typedef struct NORTAVIO_FunctionUnit_FunitAddress {
  size_t m_idx;
  size_t m_channels[255];
  size_t m_channelsSize;
  char m_description[255];
} NORTAVIO_FunctionUnit_FunitAddress;
SIM_SIZE(NORTAVIO_FunctionUnit_FunitAddress, 2312);
typedef struct NORTAVIO_FunctionUnit_FunitFirmwareVersion {
  int32_t m_swType;
  int32_t m_fwMajorRevision;
  int32_t m_fwMinorRevision;
  int32_t m_hwRevision;
  int32_t m_dipSwitches;
} NORTAVIO_FunctionUnit_FunitFirmwareVersion;
SIM_SIZE(NORTAVIO_FunctionUnit_FunitFirmwareVersion, 20);
typedef struct NORTAVIO_FunctionUnit_FunitHfAntValues {
  uint32_t m_c1;
  uint32_t m_c2;
  uint32_t m_r;
  uint32_t m_phi;
  int32_t m_tuningState;
} NORTAVIO_FunctionUnit_FunitHfAntValues;
SIM_SIZE(NORTAVIO_FunctionUnit_FunitHfAntValues, 20);
typedef struct NORTAVIO_FunctionUnit_PdeviceAddress {
  int32_t m_portType;
  int32_t m_busAddress;
} NORTAVIO_FunctionUnit_PdeviceAddress;
SIM_SIZE(NORTAVIO_FunctionUnit_PdeviceAddress, 8);
typedef struct NORTAVIO_FunctionUnit_PdeviceHfPcDiag {
  NORTAVIO_FunctionUnit_PdeviceAddress m_address;
  int32_t m_intError;
  int32_t m_rfDetect;
} NORTAVIO_FunctionUnit_PdeviceHfPcDiag;
SIM_SIZE(NORTAVIO_FunctionUnit_PdeviceHfPcDiag, 16);
typedef struct NORTAVIO_FunctionUnit_PdeviceInfo {
  NORTAVIO_FunctionUnit_PdeviceAddress m_address;
  int32_t m_swType;
  int32_t m_hwType;
  int32_t m_swMajorRevision;
  int32_t m_swMinorRevision;
  int32_t m_swDevelRevision;
  int32_t m_rxBuffer;
  int32_t m_txBuffer;
  int32_t m_hwInfo;
  int32_t m_dHw;
  int32_t m_aHw;
  int32_t m_portType;
} NORTAVIO_FunctionUnit_PdeviceInfo;
SIM_SIZE(NORTAVIO_FunctionUnit_PdeviceInfo, 52);
typedef struct NORTAVIO_FunctionUnit_PdeviceLedDiag {
  NORTAVIO_FunctionUnit_PdeviceAddress m_address;
  int32_t m_intError;
  int32_t m_ledState;
  int32_t m_temperature;
  int32_t m_rfDetect;
} NORTAVIO_FunctionUnit_PdeviceLedDiag;
SIM_SIZE(NORTAVIO_FunctionUnit_PdeviceLedDiag, 24);
typedef struct NORTAVIO_FunctionUnit_PdeviceLedOutput {
  int32_t m_mode;
  int32_t m_color;
  uint32_t m_holdTime;
} NORTAVIO_FunctionUnit_PdeviceLedOutput;
SIM_SIZE(NORTAVIO_FunctionUnit_PdeviceLedOutput, 12);
typedef struct NORTAVIO_FunctionUnit_PdevicePeopleCounterValues {
  NORTAVIO_FunctionUnit_PdeviceAddress m_address;
  uint32_t m_detector1Counter1;
  uint32_t m_detector1Counter2;
  uint32_t m_detector2Counter1;
  uint32_t m_detector2Counter2;
} NORTAVIO_FunctionUnit_PdevicePeopleCounterValues;
SIM_SIZE(NORTAVIO_FunctionUnit_PdevicePeopleCounterValues, 24);
typedef struct NORTAVIO_DateTime {
  int32_t m_year;
  int32_t m_month;
  int32_t m_day;
  int32_t m_hour;
  int32_t m_minute;
  int32_t m_second;
  int32_t m_milliSecond;
} NORTAVIO_DateTime;
SIM_SIZE(NORTAVIO_DateTime, 28);
typedef struct NORTAVIO_FunctionUnit_PeopleCounterEventItem {
  NORTAVIO_FunctionUnit_PdeviceAddress m_address;
  NORTAVIO_DateTime m_dateTime;
  uint32_t m_detector1Counter1;
  uint32_t m_detector1Counter2;
  uint32_t m_detector2Counter1;
  uint32_t m_detector2Counter2;
} NORTAVIO_FunctionUnit_PeopleCounterEventItem;
SIM_SIZE(NORTAVIO_FunctionUnit_PeopleCounterEventItem, 52);
typedef struct NORTAVIO_IpV4Address {
  uint8_t m_array[4];
} NORTAVIO_IpV4Address;
SIM_SIZE(NORTAVIO_IpV4Address, 4);
typedef struct NORTAVIO_IpV6Address {
  uint8_t m_array[16];
} NORTAVIO_IpV6Address;
SIM_SIZE(NORTAVIO_IpV6Address, 16);
typedef struct NORTAVIO_AppLoggingParam {
  bool m_logToQueue;
  char m_logToFile[256];
  char m_logToUdpAddr[48];
  int32_t m_logToUdpPort;
  bool m_logToAndroidLogCat;
} NORTAVIO_AppLoggingParam;
SIM_SIZE(NORTAVIO_AppLoggingParam, 316);
typedef struct NORTAVIO_BluetoothLeScanInfo {
  int32_t m_state;
  uint32_t m_readerType;
  uint32_t m_deviceId;
  char m_macAddress[37];
  char m_localName[33];
} NORTAVIO_BluetoothLeScanInfo;
SIM_SIZE(NORTAVIO_BluetoothLeScanInfo, 84);
typedef struct NORTAVIO_RssiItem {
  int32_t m_antennaNumber;
  int32_t m_rssi;
  int32_t m_state;
  int32_t m_rawPhaseAngle;
  int32_t m_reserved;
} NORTAVIO_RssiItem;
SIM_SIZE(NORTAVIO_RssiItem, 20);
typedef struct NORTAVIO_TagItem {
  uint8_t m_idd[96];
  size_t m_iddSize;
  int32_t m_trType;
  int32_t m_iso15693_Afi;
  int32_t m_iso15693_DsfId;
  int32_t m_iso15693_TagStatus;
  int32_t m_iso15693_NewAfi;
  int32_t m_iso14443A_TrInfo;
  int32_t m_iso14443A_OptInfo;
  int32_t m_iso14443B_ProtocolInfo;
  int32_t m_sr_ChipId;
  int32_t m_innovatron_Verlog;
  int32_t m_innovatron_Config;
  uint8_t m_innovatron_Atr[33];
  size_t m_innovatron_AtrSize;
  int32_t m_askCtx_ProductCode;
  int32_t m_askCtx_FabCode;
  int32_t m_askCtx_AppCode;
  int32_t m_askCtx_EmbedderCode;
  int32_t m_epcC1G2_IddType;
  uint16_t m_epcC1G2_Pc;
  uint16_t m_epcC1G2_XpcW1;
  NORTAVIO_RssiItem m_rssiValues[8];
  size_t m_rssiValuesSize;
  size_t tidIndex;
  int32_t mfrCode;
  int32_t epcC1G2_TagModelNumber;
  int32_t epcC1G2_MaskDesignerID;
  char epcC1G2_MaskDesignerName[64];
} NORTAVIO_TagItem;
SIM_SIZE(NORTAVIO_TagItem, 472);
typedef struct NORTAVIO_BrmItem_SectorDataBlocks {
  uint8_t m_blocks[256];
  size_t m_blocksSize;
  size_t m_blockSize;
  size_t m_blockCount;
} NORTAVIO_BrmItem_SectorDataBlocks;
SIM_SIZE(NORTAVIO_BrmItem_SectorDataBlocks, 280);
typedef struct NORTAVIO_BrmItem_SectorAntennas {
  uint32_t m_antennas;
  size_t m_tagCount;
  int32_t m_rssiMax;
  int32_t m_rssiAvg;
} NORTAVIO_BrmItem_SectorAntennas;
SIM_SIZE(NORTAVIO_BrmItem_SectorAntennas, 24);
typedef struct NORTAVIO_BrmItem_SectorInput {
  uint32_t m_input;
  int32_t m_state;
} NORTAVIO_BrmItem_SectorInput;
SIM_SIZE(NORTAVIO_BrmItem_SectorInput, 8);
typedef struct NORTAVIO_BrmItem_SectorMac {
  uint8_t m_macAddress[6];
} NORTAVIO_BrmItem_SectorMac;
SIM_SIZE(NORTAVIO_BrmItem_SectorMac, 6);
typedef struct NORTAVIO_BrmItem_SectorScannerId {
  int32_t m_type;
  char m_scannerId[64];
} NORTAVIO_BrmItem_SectorScannerId;
SIM_SIZE(NORTAVIO_BrmItem_SectorScannerId, 68);
typedef struct NORTAVIO_BrmItem_SectorDirection {
  int32_t m_direction;
} NORTAVIO_BrmItem_SectorDirection;
SIM_SIZE(NORTAVIO_BrmItem_SectorDirection, 4);
typedef struct NORTAVIO_BrmItem {
  NORTAVIO_TagItem m_tag;
  NORTAVIO_DateTime m_dateTime;
  NORTAVIO_BrmItem_SectorDataBlocks m_dataBlocks;
  NORTAVIO_BrmItem_SectorAntennas m_antennas;
  NORTAVIO_BrmItem_SectorInput m_input;
  NORTAVIO_BrmItem_SectorMac m_mac;
  NORTAVIO_BrmItem_SectorScannerId m_scannerId;
  NORTAVIO_BrmItem_SectorDirection m_direction;
} NORTAVIO_BrmItem;
SIM_SIZE(NORTAVIO_BrmItem, 896);
typedef struct NORTAVIO_BrmLayout {
  uint8_t m_trData1;
  uint8_t m_trData2;
  uint8_t m_trData3;
} NORTAVIO_BrmLayout;
SIM_SIZE(NORTAVIO_BrmLayout, 3);
typedef struct NORTAVIO_BufferInfo {
  size_t m_maxTags;
  size_t m_firstTag;
  size_t m_numTags;
} NORTAVIO_BufferInfo;
SIM_SIZE(NORTAVIO_BufferInfo, 24);
typedef struct NORTAVIO_ConfigId {
  uint32_t m_id;
} NORTAVIO_ConfigId;
SIM_SIZE(NORTAVIO_ConfigId, 4);
typedef struct NORTAVIO_ConfigParamInfo {
  size_t m_page;
  size_t m_startByte;
  size_t m_byteLength;
  size_t m_startBit;
  size_t m_bitLength;
} NORTAVIO_ConfigParamInfo;
SIM_SIZE(NORTAVIO_ConfigParamInfo, 40);
typedef struct NORTAVIO_Connector {
  int32_t m_connectType;
  char m_comPort[256];
  char m_comFrame[4];
  int32_t m_comBaudrate;
  int32_t m_comBusAddress;
  uint32_t m_usbDeviceId;
  char m_tcpIpAddress[256];
  int32_t m_tcpPort;
  int32_t m_tcpConnectTimeout;
  char m_tlsPskIdentity[256];
  char m_bluetoothLeMacAddress[37];
  char m_bluetoothSppMacAddress[18];
  bool m_bluetoothSppSecure;
  int32_t m_postConnectDelay;
  int32_t m_receiveTimeout;
  int32_t m_readerInfoPolicy;
  char m_username[17];
  char m_password[17];
} NORTAVIO_Connector;
SIM_SIZE(NORTAVIO_Connector, 900);
typedef struct NORTAVIO_CustomXmlData {
  char m_programName[64];
  char m_programVersion[32];
  char m_comment[256];
} NORTAVIO_CustomXmlData;
SIM_SIZE(NORTAVIO_CustomXmlData, 352);
typedef struct NORTAVIO_DetectorSerial {
  char m_comPort[256];
  int32_t m_busAddress;
  int32_t m_mode;
  int32_t m_delay;
  int32_t m_readerInfoPolicy;
} NORTAVIO_DetectorSerial;
SIM_SIZE(NORTAVIO_DetectorSerial, 272);
typedef struct NORTAVIO_DiagEventItem_SectorError {
  uint8_t m_errors[64];
  size_t m_errorsSize;
  uint8_t m_supports[64];
  size_t m_supportsSize;
} NORTAVIO_DiagEventItem_SectorError;
SIM_SIZE(NORTAVIO_DiagEventItem_SectorError, 144);
typedef struct NORTAVIO_DiagEventItem_SectorAlert {
  uint8_t m_alerts[64];
  size_t m_alertsSize;
  uint8_t m_supports[64];
  size_t m_supportsSize;
} NORTAVIO_DiagEventItem_SectorAlert;
SIM_SIZE(NORTAVIO_DiagEventItem_SectorAlert, 144);
typedef struct NORTAVIO_DiagEventItem_SectorWarning {
  uint8_t m_warnings[64];
  size_t m_warningsSize;
  uint8_t m_supports[64];
  size_t m_supportsSize;
} NORTAVIO_DiagEventItem_SectorWarning;
SIM_SIZE(NORTAVIO_DiagEventItem_SectorWarning, 144);
typedef struct NORTAVIO_DiagEventItem_AntennaState {
  uint32_t m_address;
  int32_t m_state;
} NORTAVIO_DiagEventItem_AntennaState;
SIM_SIZE(NORTAVIO_DiagEventItem_AntennaState, 8);
typedef struct NORTAVIO_DiagEventItem {
  NORTAVIO_DateTime m_dateTime;
  NORTAVIO_DiagEventItem_SectorError m_error;
  NORTAVIO_DiagEventItem_SectorAlert m_alert;
  NORTAVIO_DiagEventItem_SectorWarning m_warning;
  NORTAVIO_DiagEventItem_AntennaState m_hfState[8];
  size_t m_hfStateSize;
} NORTAVIO_DiagEventItem;
SIM_SIZE(NORTAVIO_DiagEventItem, 536);
typedef struct NORTAVIO_FlagState {
  bool m_isSupportedByReader;
  bool m_isOn;
} NORTAVIO_FlagState;
SIM_SIZE(NORTAVIO_FlagState, 2);
typedef struct NORTAVIO_FwUpdateMessage {
  int32_t m_type;
  int32_t m_status;
  int32_t m_progress;
  int32_t m_progressMax;
  int32_t m_error;
  char m_message[384];
} NORTAVIO_FwUpdateMessage;
SIM_SIZE(NORTAVIO_FwUpdateMessage, 404);
typedef struct NORTAVIO_HeartBeat {
  NORTAVIO_DateTime m_dateTime;
} NORTAVIO_HeartBeat;
SIM_SIZE(NORTAVIO_HeartBeat, 28);
typedef struct NORTAVIO_IBluetoothLeListener {
  void (*onBluetoothLeEvent)(void *);
  void * any;
} NORTAVIO_IBluetoothLeListener;
SIM_SIZE(NORTAVIO_IBluetoothLeListener, 16);
typedef struct NORTAVIO_IComDetListener {
  void (*onTryDetect)(struct NORTAVIO_Connector *, void *);
  void * any;
} NORTAVIO_IComDetListener;
SIM_SIZE(NORTAVIO_IComDetListener, 16);
typedef struct NORTAVIO_IConnectListener {
  void (*onConnect)(struct NORTAVIO_PeerInfo *, void *);
  void (*onDisconnect)(void *);
  void * any;
} NORTAVIO_IConnectListener;
SIM_SIZE(NORTAVIO_IConnectListener, 24);
typedef struct NORTAVIO_IFwUpdateListener {
  void (*onNewFwUpdMessage)(struct NORTAVIO_FwUpdateMessage *, void *);
  void * any;
} NORTAVIO_IFwUpdateListener;
SIM_SIZE(NORTAVIO_IFwUpdateListener, 16);
typedef struct NORTAVIO_InputEventItem {
  NORTAVIO_DateTime m_dateTime;
  uint32_t m_previousInput;
  uint32_t m_currentInput;
} NORTAVIO_InputEventItem;
SIM_SIZE(NORTAVIO_InputEventItem, 36);
typedef struct NORTAVIO_InventoryParam {
  bool m_auto;
  uint8_t m_mode;
  uint8_t m_antennas;
  int32_t m_responseTime;
  int32_t m_trList[2];
  size_t m_trListSize;
} NORTAVIO_InventoryParam;
SIM_SIZE(NORTAVIO_InventoryParam, 24);
typedef struct NORTAVIO_IReaderListener {
  void (*onNewRequest)(void *);
  void * any;
} NORTAVIO_IReaderListener;
SIM_SIZE(NORTAVIO_IReaderListener, 16);
typedef struct NORTAVIO_IUdpListener {
  void (*onUdpEvent)(void *);
  void * any;
} NORTAVIO_IUdpListener;
SIM_SIZE(NORTAVIO_IUdpListener, 16);
typedef struct NORTAVIO_IUsbListener {
  void (*onUsbEvent)(void *);
  void * any;
} NORTAVIO_IUsbListener;
SIM_SIZE(NORTAVIO_IUsbListener, 16);
typedef struct NORTAVIO_KeyAes {
  int32_t m_type;
  size_t m_keyLen;
  uint8_t m_key[32];
} NORTAVIO_KeyAes;
SIM_SIZE(NORTAVIO_KeyAes, 48);
typedef struct NORTAVIO_KeyEpc {
  uint8_t m_key[4];
} NORTAVIO_KeyEpc;
SIM_SIZE(NORTAVIO_KeyEpc, 4);
typedef struct NORTAVIO_KeyMifareClassic {
  int32_t m_type;
  uint8_t m_key[6];
} NORTAVIO_KeyMifareClassic;
SIM_SIZE(NORTAVIO_KeyMifareClassic, 12);
typedef struct NORTAVIO_KeyMifareDesfire {
  int32_t m_authMode;
  size_t m_keyLen;
  uint8_t m_key[24];
} NORTAVIO_KeyMifareDesfire;
SIM_SIZE(NORTAVIO_KeyMifareDesfire, 40);
typedef struct NORTAVIO_ListenerParam {
  int32_t m_listenType;
  char m_tcpIpAddress[40];
  int32_t m_tcpPort;
  bool m_isTcpKeepAlive;
  int32_t m_tcpKeepIdle;
  int32_t m_tcpKeepCount;
  int32_t m_tcpKeepInterval;
  char m_tlsPskIdentity[256];
} NORTAVIO_ListenerParam;
SIM_SIZE(NORTAVIO_ListenerParam, 320);
typedef struct NORTAVIO_MacAddress {
  uint8_t m_array[6];
} NORTAVIO_MacAddress;
SIM_SIZE(NORTAVIO_MacAddress, 6);
typedef struct NORTAVIO_NoiseLevel {
  uint32_t m_minNoiseLevel;
  uint32_t m_avgNoiseLevel;
  uint32_t m_maxNoiseLevel;
} NORTAVIO_NoiseLevel;
SIM_SIZE(NORTAVIO_NoiseLevel, 12);
typedef struct NORTAVIO_OutputSetting {
  uint8_t m_outN;
  uint8_t m_outS;
  uint16_t m_holdTime;
} NORTAVIO_OutputSetting;
SIM_SIZE(NORTAVIO_OutputSetting, 4);
typedef struct NORTAVIO_PeerInfo {
  char m_ipAddress[16];
  int32_t m_port;
} NORTAVIO_PeerInfo;
SIM_SIZE(NORTAVIO_PeerInfo, 20);
typedef struct NORTAVIO_ReaderDiag_DiagStatus {
  bool m_isValid;
  uint8_t m_flagsA;
  uint8_t m_flagsB;
} NORTAVIO_ReaderDiag_DiagStatus;
SIM_SIZE(NORTAVIO_ReaderDiag_DiagStatus, 3);
typedef struct NORTAVIO_ReaderDiag_ExtMuxStatus {
  bool m_isValid;
  uint8_t m_data[30];
  size_t m_dataSize;
} NORTAVIO_ReaderDiag_ExtMuxStatus;
SIM_SIZE(NORTAVIO_ReaderDiag_ExtMuxStatus, 40);
typedef struct NORTAVIO_ReaderDiag_ErrorAndDecoderStatus {
  bool m_isValid;
  uint8_t m_intErrorA;
  uint8_t m_intErrorB;
} NORTAVIO_ReaderDiag_ErrorAndDecoderStatus;
SIM_SIZE(NORTAVIO_ReaderDiag_ErrorAndDecoderStatus, 3);
typedef struct NORTAVIO_ReaderDiag_ExtMuxOutStatus {
  bool m_isValid;
  uint8_t m_data[30];
  size_t m_dataSize;
} NORTAVIO_ReaderDiag_ExtMuxOutStatus;
SIM_SIZE(NORTAVIO_ReaderDiag_ExtMuxOutStatus, 40);
typedef struct NORTAVIO_ReaderDiag_MaxStatus {
  bool m_isValid;
  uint16_t m_error;
  size_t m_eventTableCapacity;
  size_t m_eventCount;
} NORTAVIO_ReaderDiag_MaxStatus;
SIM_SIZE(NORTAVIO_ReaderDiag_MaxStatus, 24);
typedef struct NORTAVIO_ReaderDiag_PRH200_Status {
  bool m_isValid;
  uint8_t m_ledStateHf;
  uint8_t m_ledStateCust;
  uint8_t m_ledStateWlan;
  uint8_t m_ledStateBat;
  uint8_t m_ledStateMode;
} NORTAVIO_ReaderDiag_PRH200_Status;
SIM_SIZE(NORTAVIO_ReaderDiag_PRH200_Status, 6);
typedef struct NORTAVIO_ReaderDiag_LR2500B_AntTuningStatus {
  bool m_isValid;
  uint16_t m_voltage;
  uint16_t m_current;
  uint16_t m_phase_mV;
  int16_t m_phase_deg;
} NORTAVIO_ReaderDiag_LR2500B_AntTuningStatus;
SIM_SIZE(NORTAVIO_ReaderDiag_LR2500B_AntTuningStatus, 10);
typedef struct NORTAVIO_ReaderDiag_LRU500i_HardwareSwitches {
  bool m_isValid;
  uint8_t m_dip;
  uint8_t m_settings;
} NORTAVIO_ReaderDiag_LRU500i_HardwareSwitches;
SIM_SIZE(NORTAVIO_ReaderDiag_LRU500i_HardwareSwitches, 3);
typedef struct NORTAVIO_ReaderDiag_BatteryStatus {
  bool m_isValid;
  uint16_t m_voltage;
} NORTAVIO_ReaderDiag_BatteryStatus;
SIM_SIZE(NORTAVIO_ReaderDiag_BatteryStatus, 4);
typedef struct NORTAVIO_ReaderDiag_FwStatus {
  bool m_isValid;
  char m_statusText[256];
} NORTAVIO_ReaderDiag_FwStatus;
SIM_SIZE(NORTAVIO_ReaderDiag_FwStatus, 257);
typedef struct NORTAVIO_ReaderDiag_CfgChange {
  bool m_isValid;
  uint8_t m_status;
} NORTAVIO_ReaderDiag_CfgChange;
SIM_SIZE(NORTAVIO_ReaderDiag_CfgChange, 2);
typedef struct NORTAVIO_ReaderDiag {
  uint32_t m_readerType;
  NORTAVIO_ReaderDiag_DiagStatus m_diagStatus;
  NORTAVIO_ReaderDiag_ExtMuxStatus m_extMuxStatus;
  NORTAVIO_ReaderDiag_ErrorAndDecoderStatus m_errorAndDecoderStatus;
  NORTAVIO_ReaderDiag_ExtMuxOutStatus m_extMuxOutStatus;
  NORTAVIO_ReaderDiag_MaxStatus m_maxStatus;
  NORTAVIO_ReaderDiag_PRH200_Status m_prh200_Status;
  NORTAVIO_ReaderDiag_LR2500B_AntTuningStatus m_lr2500b_AntTuningStatus;
  NORTAVIO_ReaderDiag_LRU500i_HardwareSwitches m_lru500i_HardwareSwitches;
  NORTAVIO_ReaderDiag_BatteryStatus m_batteryStatus;
  NORTAVIO_ReaderDiag_FwStatus m_fwStatus;
  NORTAVIO_ReaderDiag_CfgChange m_cfgChange;
} NORTAVIO_ReaderDiag;
SIM_SIZE(NORTAVIO_ReaderDiag, 408);
typedef struct NORTAVIO_ReaderDiagWithReport {
  NORTAVIO_ReaderDiag readerDiag;
  uint16_t modes[10];
  char report[4096];
  size_t reportLength;
} NORTAVIO_ReaderDiagWithReport;
SIM_SIZE(NORTAVIO_ReaderDiagWithReport, 4536);
typedef struct NORTAVIO_ReaderIdentification {
  NORTAVIO_DateTime m_dateTime;
  uint32_t m_deviceId;
  uint8_t m_majVer;
  uint8_t m_minVer;
  uint8_t m_devVer;
  uint8_t m_hwType;
  uint8_t m_swType;
  uint16_t m_trType;
  size_t m_rxBufferSize;
  size_t m_txBufferSize;
  uint16_t m_uhfTrType;
  uint8_t m_readerRevision;
  uint8_t m_readerAssembly;
  uint8_t m_frameSupport;
  NORTAVIO_ConfigId m_configId;
  char m_customerReaderId[64];
  char m_customerLocation[64];
  char m_customerField1[64];
  char m_customerField2[64];
} NORTAVIO_ReaderIdentification;
SIM_SIZE(NORTAVIO_ReaderIdentification, 328);
typedef struct NORTAVIO_ReaderIdentificationLayout {
  uint32_t m_layoutConfiguration;
} NORTAVIO_ReaderIdentificationLayout;
SIM_SIZE(NORTAVIO_ReaderIdentificationLayout, 4);
typedef struct NORTAVIO_ReaderInfo_RfcFw {
  bool m_isValid;
  uint8_t m_majVer;
  uint8_t m_minVer;
  uint8_t m_devVer;
  uint8_t m_hwType;
  uint8_t m_swType;
  uint16_t m_trType;
  size_t m_rxBufferSize;
  size_t m_txBufferSize;
  uint16_t m_uhfTrType;
  uint8_t m_readerRevision;
  uint8_t m_readerAssembly;
  uint8_t m_frameSupport;
  NORTAVIO_ConfigId m_configId;
} NORTAVIO_ReaderInfo_RfcFw;
SIM_SIZE(NORTAVIO_ReaderInfo_RfcFw, 40);
typedef struct NORTAVIO_ReaderInfo_AccFw {
  bool m_isValid;
  uint8_t m_majVer;
  uint8_t m_minVer;
  uint8_t m_devVer;
  uint8_t m_hwType;
  uint8_t m_embAppMajVer;
  uint8_t m_embAppMinVer;
  uint8_t m_embAppDevVer;
} NORTAVIO_ReaderInfo_AccFw;
SIM_SIZE(NORTAVIO_ReaderInfo_AccFw, 8);
typedef struct NORTAVIO_ReaderInfo_UsbFw {
  bool m_isValid;
  uint8_t m_majVer;
  uint8_t m_minVer;
  uint8_t m_devVer;
  uint8_t m_hwType;
} NORTAVIO_ReaderInfo_UsbFw;
SIM_SIZE(NORTAVIO_ReaderInfo_UsbFw, 5);
typedef struct NORTAVIO_ReaderInfo_RfDecoder {
  bool m_isValid;
  uint8_t m_data[30];
  size_t m_dataSize;
} NORTAVIO_ReaderInfo_RfDecoder;
SIM_SIZE(NORTAVIO_ReaderInfo_RfDecoder, 40);
typedef struct NORTAVIO_ReaderInfo_FwFunction {
  bool m_isValid;
  uint8_t m_data[30];
  size_t m_dataSize;
} NORTAVIO_ReaderInfo_FwFunction;
SIM_SIZE(NORTAVIO_ReaderInfo_FwFunction, 40);
typedef struct NORTAVIO_ReaderInfo_BootFw {
  bool m_isValid;
  uint8_t m_majVer;
  uint8_t m_minVer;
  uint8_t m_devVer;
} NORTAVIO_ReaderInfo_BootFw;
SIM_SIZE(NORTAVIO_ReaderInfo_BootFw, 4);
typedef struct NORTAVIO_ReaderInfo_KeyboardFw {
  bool m_isValid;
  uint16_t m_status;
  uint8_t m_majVer;
  uint8_t m_minVer;
  uint32_t m_hwVer;
} NORTAVIO_ReaderInfo_KeyboardFw;
SIM_SIZE(NORTAVIO_ReaderInfo_KeyboardFw, 12);
typedef struct NORTAVIO_ReaderInfo_CprioFw {
  bool m_isValid;
  uint8_t m_majVer;
  uint8_t m_minVer;
  uint8_t m_hwVer;
  uint8_t m_noOfInputs;
  uint8_t m_noOfOutputs;
  uint8_t m_noOfRelays;
  uint8_t m_noOfSignalers;
} NORTAVIO_ReaderInfo_CprioFw;
SIM_SIZE(NORTAVIO_ReaderInfo_CprioFw, 8);
typedef struct NORTAVIO_ReaderInfo_CprTrDriver {
  bool m_isValid;
  uint8_t m_supportedTagDriver[30];
  size_t m_supportedTagDriverSize;
} NORTAVIO_ReaderInfo_CprTrDriver;
SIM_SIZE(NORTAVIO_ReaderInfo_CprTrDriver, 40);
typedef struct NORTAVIO_ReaderInfo_WifiFw {
  bool m_isValid;
  uint8_t m_data[30];
  size_t m_dataSize;
} NORTAVIO_ReaderInfo_WifiFw;
SIM_SIZE(NORTAVIO_ReaderInfo_WifiFw, 40);
typedef struct NORTAVIO_ReaderInfo_Bluetooth {
  bool m_isValid;
  uint8_t m_data[30];
  size_t m_dataSize;
} NORTAVIO_ReaderInfo_Bluetooth;
SIM_SIZE(NORTAVIO_ReaderInfo_Bluetooth, 40);
typedef struct NORTAVIO_ReaderInfo_BarcodeFw {
  bool m_isValid;
  uint8_t m_data[30];
  size_t m_dataSize;
} NORTAVIO_ReaderInfo_BarcodeFw;
SIM_SIZE(NORTAVIO_ReaderInfo_BarcodeFw, 40);
typedef struct NORTAVIO_ReaderInfo_HwInfo {
  bool m_isValid;
  uint16_t m_hwInfo;
  uint16_t m_dHw;
  uint16_t m_aHw;
  uint8_t m_frequency;
  uint8_t m_portTypes;
  uint8_t m_reserved[3];
  uint8_t m_rfcInfo;
  uint8_t m_mlcBattState;
} NORTAVIO_ReaderInfo_HwInfo;
SIM_SIZE(NORTAVIO_ReaderInfo_HwInfo, 16);
typedef struct NORTAVIO_ReaderInfo_SamInfo {
  bool m_isValid;
  uint8_t m_slotInfo[30];
  size_t m_slotInfoSize;
} NORTAVIO_ReaderInfo_SamInfo;
SIM_SIZE(NORTAVIO_ReaderInfo_SamInfo, 40);
typedef struct NORTAVIO_ReaderInfo_CpuInfo {
  bool m_isValid;
  uint8_t m_manufacturerId;
  uint16_t m_cpuTypeId;
  uint8_t m_revision;
  size_t m_flashSize;
} NORTAVIO_ReaderInfo_CpuInfo;
SIM_SIZE(NORTAVIO_ReaderInfo_CpuInfo, 16);
typedef struct NORTAVIO_ReaderInfo_RfStackFw {
  bool m_isValid;
  uint8_t m_rfStackMajVer;
  uint8_t m_rfStackMinVer;
  uint8_t m_iso7816StackMajVer;
  uint8_t m_iso7816StackMinVer;
} NORTAVIO_ReaderInfo_RfStackFw;
SIM_SIZE(NORTAVIO_ReaderInfo_RfStackFw, 5);
typedef struct NORTAVIO_ReaderInfo_IdtFw {
  bool m_isValid;
  uint8_t m_majVer;
  uint8_t m_minVer;
} NORTAVIO_ReaderInfo_IdtFw;
SIM_SIZE(NORTAVIO_ReaderInfo_IdtFw, 3);
typedef struct NORTAVIO_ReaderInfo_OsFw {
  bool m_isValid;
  uint8_t m_majFwOsVer;
  uint8_t m_minFwOsVer;
  uint8_t m_devFwOsVer;
  uint8_t m_majFwAppVer;
  uint8_t m_minFwAppVer;
  uint8_t m_devFwAppVer;
} NORTAVIO_ReaderInfo_OsFw;
SIM_SIZE(NORTAVIO_ReaderInfo_OsFw, 7);
typedef struct NORTAVIO_ReaderInfo_CfgInfo {
  bool m_isValid;
  size_t m_noOfCfgPages;
  uint8_t m_permissions[30];
  size_t m_permissionsSize;
} NORTAVIO_ReaderInfo_CfgInfo;
SIM_SIZE(NORTAVIO_ReaderInfo_CfgInfo, 56);
typedef struct NORTAVIO_ReaderInfo_LanParam {
  uint8_t m_ethFlags;
  bool m_isWifi;
  bool m_isMacValid;
  NORTAVIO_MacAddress m_mac;
  uint8_t m_ethInfo;
  bool m_isIpAddressValid;
  NORTAVIO_IpV4Address m_ipAddressV4;
  NORTAVIO_IpV6Address m_ipAddressV6;
  bool m_isNetMaskValid;
  NORTAVIO_IpV4Address m_netMaskV4;
  NORTAVIO_IpV6Address m_netMaskV6;
  bool m_isGatewayValid;
  NORTAVIO_IpV4Address m_gatewayV4;
  NORTAVIO_IpV6Address m_gatewayV6;
} NORTAVIO_ReaderInfo_LanParam;
SIM_SIZE(NORTAVIO_ReaderInfo_LanParam, 73);
typedef struct NORTAVIO_ReaderInfo_BluetoothConnection {
  bool m_isValid;
  uint8_t m_flags;
  uint8_t m_mac[6];
} NORTAVIO_ReaderInfo_BluetoothConnection;
SIM_SIZE(NORTAVIO_ReaderInfo_BluetoothConnection, 8);
typedef struct NORTAVIO_ReaderInfo_IOCap {
  bool m_isValid;
  uint8_t m_noOfInputs;
  uint8_t m_noOfOutputs;
  uint8_t m_noOfRelays;
} NORTAVIO_ReaderInfo_IOCap;
SIM_SIZE(NORTAVIO_ReaderInfo_IOCap, 4);
typedef struct NORTAVIO_ReaderInfo_PeriphAddr {
  uint8_t m_type;
  uint8_t m_busAddr;
} NORTAVIO_ReaderInfo_PeriphAddr;
SIM_SIZE(NORTAVIO_ReaderInfo_PeriphAddr, 2);
typedef struct NORTAVIO_ReaderInfo_PeriphDev {
  bool m_isValid;
  NORTAVIO_ReaderInfo_PeriphAddr m_addresses[10];
  size_t m_addressesSize;
} NORTAVIO_ReaderInfo_PeriphDev;
SIM_SIZE(NORTAVIO_ReaderInfo_PeriphDev, 32);
typedef struct NORTAVIO_ReaderInfo_DeviceInfo {
  bool m_isValid;
  uint32_t m_deviceId;
  uint32_t m_licenseCustom;
  uint16_t m_licenseFw;
  uint16_t m_licenseTrType;
  uint16_t m_licenseFct;
  uint16_t m_licenseUhfTrType;
  uint16_t m_licenseUhfFct;
  uint8_t m_productionMode;
  bool m_isValidScannerId;
  char m_scannerId[64];
} NORTAVIO_ReaderInfo_DeviceInfo;
SIM_SIZE(NORTAVIO_ReaderInfo_DeviceInfo, 88);
typedef struct NORTAVIO_ReaderInfo {
  NORTAVIO_ReaderInfo_RfcFw m_rfcFw;
  NORTAVIO_ReaderInfo_AccFw m_accFw;
  NORTAVIO_ReaderInfo_UsbFw m_usbFw;
  NORTAVIO_ReaderInfo_RfDecoder m_rfDecoder;
  NORTAVIO_ReaderInfo_FwFunction m_fwFunction;
  NORTAVIO_ReaderInfo_BootFw m_bootFw;
  NORTAVIO_ReaderInfo_KeyboardFw m_keyboardFw;
  NORTAVIO_ReaderInfo_CprioFw m_cprioFw;
  NORTAVIO_ReaderInfo_CprTrDriver m_cprTrDriver;
  NORTAVIO_ReaderInfo_WifiFw m_wifiFw;
  NORTAVIO_ReaderInfo_Bluetooth m_bluetooth;
  NORTAVIO_ReaderInfo_BarcodeFw m_barcodeFw;
  NORTAVIO_ReaderInfo_HwInfo m_hwInfo;
  NORTAVIO_ReaderInfo_SamInfo m_samInfo;
  NORTAVIO_ReaderInfo_CpuInfo m_cpuInfo;
  NORTAVIO_ReaderInfo_RfStackFw m_rfStackFw;
  NORTAVIO_ReaderInfo_IdtFw m_idtFw;
  NORTAVIO_ReaderInfo_OsFw m_osFw;
  NORTAVIO_ReaderInfo_CfgInfo m_rdCfgInfo;
  NORTAVIO_ReaderInfo_CfgInfo m_wrCfgInfo;
  NORTAVIO_ReaderInfo_LanParam m_lanInfo;
  NORTAVIO_ReaderInfo_LanParam m_wlanInfo;
  NORTAVIO_ReaderInfo_BluetoothConnection m_bluetoothConnection;
  NORTAVIO_ReaderInfo_IOCap m_ioCap;
  NORTAVIO_ReaderInfo_PeriphDev m_periphDev;
  NORTAVIO_ReaderInfo_DeviceInfo m_deviceInfo;
} NORTAVIO_ReaderInfo;
SIM_SIZE(NORTAVIO_ReaderInfo, 800);
typedef struct NORTAVIO_ReaderInfoWithReport {
  NORTAVIO_ReaderInfo readerInfo;
  uint16_t modes[26];
  char report[4096];
  size_t reportLength;
} NORTAVIO_ReaderInfoWithReport;
SIM_SIZE(NORTAVIO_ReaderInfoWithReport, 4960);
typedef struct NORTAVIO_SetPasswordParam {
  int32_t m_operation;
  int32_t m_privLevel;
} NORTAVIO_SetPasswordParam;
SIM_SIZE(NORTAVIO_SetPasswordParam, 8);
typedef struct NORTAVIO_SmartCardItem {
  int32_t m_slotNumber;
  int32_t m_slotType;
  int32_t m_nad;
} NORTAVIO_SmartCardItem;
SIM_SIZE(NORTAVIO_SmartCardItem, 12);
typedef struct NORTAVIO_TagEventItem_SectorDataBlocks {
  uint8_t m_blocks[256];
  size_t m_blocksSize;
  size_t m_blockAddress;
  size_t m_blockSize;
  size_t m_blockCount;
} NORTAVIO_TagEventItem_SectorDataBlocks;
SIM_SIZE(NORTAVIO_TagEventItem_SectorDataBlocks, 288);
typedef struct NORTAVIO_TagEventItem_SectorInput {
  uint32_t m_input;
  int32_t m_state;
} NORTAVIO_TagEventItem_SectorInput;
SIM_SIZE(NORTAVIO_TagEventItem_SectorInput, 8);
typedef struct NORTAVIO_TagEventItem_SectorDirection {
  int32_t m_direction;
} NORTAVIO_TagEventItem_SectorDirection;
SIM_SIZE(NORTAVIO_TagEventItem_SectorDirection, 4);
typedef struct NORTAVIO_TagEventSignals {
  uint32_t m_signalFlags;
} NORTAVIO_TagEventSignals;
SIM_SIZE(NORTAVIO_TagEventSignals, 4);
typedef struct NORTAVIO_TagEventItem {
  NORTAVIO_TagItem m_tag;
  NORTAVIO_DateTime m_dateTime;
  NORTAVIO_TagEventItem_SectorDataBlocks m_dbUser;
  NORTAVIO_TagEventItem_SectorDataBlocks m_dbEpc;
  NORTAVIO_TagEventItem_SectorDataBlocks m_dbTid;
  NORTAVIO_TagEventItem_SectorInput m_input;
  NORTAVIO_TagEventItem_SectorDirection m_direction;
  NORTAVIO_TagEventSignals m_evtSignals;
} NORTAVIO_TagEventItem;
SIM_SIZE(NORTAVIO_TagEventItem, 1384);
typedef struct NORTAVIO_TagEventLayout {
  uint32_t m_layoutConfiguration;
} NORTAVIO_TagEventLayout;
SIM_SIZE(NORTAVIO_TagEventLayout, 4);
typedef struct NORTAVIO_TlsPsk {
  char m_identity[256];
  uint8_t m_psk[32];
  size_t m_pskSize;
} NORTAVIO_TlsPsk;
SIM_SIZE(NORTAVIO_TlsPsk, 296);
typedef struct NORTAVIO_TraceLogParameter {
  bool m_absTime;
  bool m_logToConsole;
  bool m_logToFile;
  char m_logPath[256];
  bool m_logToUdp;
  char m_logUdpAddress[40];
  int32_t m_logUdpPort;
  bool m_logToAndroidLogCat;
  bool m_logFeisp;
  bool m_logFeispCommunication;
  bool m_logFeispManager;
  bool m_logFeispError;
  bool m_logNortavio;
  bool m_logNortavioTrace;
  bool m_logNortavioError;
} NORTAVIO_TraceLogParameter;
SIM_SIZE(NORTAVIO_TraceLogParameter, 312);
typedef struct NORTAVIO_UdpNetConfig {
  int32_t m_state;
  uint32_t m_readerType;
  uint32_t m_deviceId;
  int32_t m_networkType;
  char m_macAddress[18];
  char m_ipAddress[16];
  int32_t m_port;
  char m_netMask[16];
  char m_gateway[16];
  char m_hostname[256];
  char m_domain[256];
  bool m_dhcpEnabled;
  bool m_hostnameEnabled;
} NORTAVIO_UdpNetConfig;
SIM_SIZE(NORTAVIO_UdpNetConfig, 604);
typedef struct NORTAVIO_UsbScanInfo {
  int32_t m_state;
  uint32_t m_readerType;
  uint32_t m_deviceId;
} NORTAVIO_UsbScanInfo;
SIM_SIZE(NORTAVIO_UsbScanInfo, 12);
typedef struct NORTAVIO_User {
  char m_username[17];
  char m_password[17];
  int32_t m_authentLevel;
  uint32_t m_permissionFlags;
} NORTAVIO_User;
SIM_SIZE(NORTAVIO_User, 44);
typedef struct NORTAVIO_TagHandler_ThIso14443_4_Iso14443_4_TransponderInfo {
  uint8_t m_fsci;
  uint8_t m_fwi;
  uint8_t m_dsi;
  uint8_t m_dri;
  uint8_t m_nadSupport;
  uint8_t m_cidSupport;
} NORTAVIO_TagHandler_ThIso14443_4_Iso14443_4_TransponderInfo;
SIM_SIZE(NORTAVIO_TagHandler_ThIso14443_4_Iso14443_4_TransponderInfo, 6);
typedef struct NORTAVIO_TagHandler_ThIso15693_NXP_SystemInfo {
  size_t m_protectionPointerAddress;
  uint8_t m_protectionPointerConditions;
  uint8_t m_lockBits;
  size_t m_featureFlags[16];
  size_t m_featureFlagsSize;
} NORTAVIO_TagHandler_ThIso15693_NXP_SystemInfo;
SIM_SIZE(NORTAVIO_TagHandler_ThIso15693_NXP_SystemInfo, 152);
typedef struct NORTAVIO_TagHandler_ThIso15693_SystemInfo {
  uint8_t m_infoFlags;
  uint8_t m_dsfId;
  uint8_t m_idd[64];
  size_t m_iddSize;
  uint8_t m_afi;
  size_t m_blockSize;
  size_t m_blockCount;
  uint8_t m_icReference;
  uint8_t m_commandList[32];
  size_t m_commandListSize;
  uint8_t m_cryptoSuiteIds[32];
  size_t m_cryptoSuiteIdsSize;
} NORTAVIO_TagHandler_ThIso15693_SystemInfo;
SIM_SIZE(NORTAVIO_TagHandler_ThIso15693_SystemInfo, 192);

/* ---- return codes (ErrorCode and ReaderStatus of the wrapper) ---- */
enum {
  ERR_UNKNOWN_READER_TYPE = -101, ERR_CONNECT_BUSY = -106, ERR_COMMAND_PARAMETER = -120,
  ERR_FUNCTION_NOT_SUPPORTED = -122, ERR_OUT_OF_MEMORY = -123, ERR_NO_DATA = -124, ERR_FILE_ID = -133,
  ERR_WRP_BUFFER = -181, ERR_WRP_HANDLE = -182, ERR_WRP_TAG_HANDLER = -183, ERR_WRP_POINTER = -186,
  ERR_WRP_INDEX = -187,
  ST_NO_TAG = 1, ST_TAG_NO_SELECT = 7, ST_TAG_AUTHENT = 8, ST_TAG_COLLISION = 11, ST_ISO_ERROR = 149
};
/* ISO 15693 error codes a tag answers with (lastIsoError) */
enum { ISO_NOT_SUPPORTED = 0x01, ISO_NOT_RECOGNIZED = 0x02, ISO_OPTION = 0x03, ISO_UNKNOWN = 0x0F, ISO_NO_BLOCK = 0x10,
       ISO_LOCKED_ALREADY = 0x11, ISO_LOCKED = 0x12 };

/* ---- purpose groups: each names its slot in the ext arrays of readers, tags and modules ---- */
enum sim_group {
  SIM_P01, SIM_P02, SIM_P03, SIM_P04, SIM_P05, SIM_P06, SIM_P07, SIM_P08, SIM_P09, SIM_P10, SIM_P11, SIM_P12,
  SIM_P13, SIM_P14, SIM_P15, SIM_P16A, SIM_P16B, SIM_P16C, SIM_P16D, SIM_P17, SIM_P18, SIM_P19, SIM_P20,
  SIM_P21, SIM_P22, SIM_P23, SIM_P24, SIM_P25, SIM_P26, SIM_P27, SIM_P28, SIM_P29, SIM_P30, SIM_P31, SIM_P32,
  SIM_P33, SIM_P34, SIM_F01, SIM_F02, SIM_F03, SIM_F04, SIM_S01, SIM_EXT_COUNT
};
void *sim_ext(void **slot, size_t size); /* the slot's state, allocated zeroed on first use */

/* The one lock (recursive) every entry point takes around shared state; never held while calling back. */
extern pthread_mutex_t sim_lock;
#define SIM_LOCK() pthread_mutex_lock(&sim_lock)
#define SIM_UNLOCK() pthread_mutex_unlock(&sim_lock)

/* ---- the field file (field.c) ---- */
typedef struct sim_rec {   /* one line: its kind and every key=value, readable by name */
  char *kind, *text;
  size_t n;
  char **key, **val;
} sim_rec;
const char *sim_attr(const sim_rec *r, const char *key);              /* NULL when absent */
long sim_attr_int(const sim_rec *r, const char *key, long def);        /* decimal or 0x hex */
size_t sim_attr_hex(const sim_rec *r, const char *key, uint8_t *out, size_t cap); /* bytes parsed */
size_t sim_hex(const char *s, uint8_t *out, size_t cap);
void sim_tohex(const uint8_t *d, size_t n, char *out);                /* upper case, out holds 2n+1 */

enum { CONN_NONE, CONN_COM, CONN_USB, CONN_TCP, CONN_TLS, CONN_BLE, CONN_SPP };
typedef struct sim_reader {
  sim_rec *rec;
  int conn;           /* Connector kind */
  uint32_t type, id;  /* reader type, device id */
  const char *name;   /* name= ("" when absent) */
  void *ext[SIM_EXT_COUNT];
} sim_reader;

typedef struct sim_pw { uint8_t v[8]; size_t len; bool locked, presented; } sim_pw; /* default: 4 zero bytes */
enum { PW_READ, PW_WRITE, PW_PRIVACY, PW_DESTROY, PW_EASAFI, PW_STM0, PW_STM1, PW_STM2, PW_STM3, PW_KILL, PW_LOGIN,
       PW_COUNT };
extern const char *const sim_pw_names[PW_COUNT];                      /* pw.<name> in the field file */

typedef struct sim_ttype { const char *name; uint32_t th; } sim_ttype; /* tag handler types of ThBase */
extern const sim_ttype sim_ttypes[];
const sim_ttype *sim_ttype_by(uint32_t th);
int sim_tr_of(uint32_t th);                                          /* transponder type of a handler type */

enum { TAG_READY, TAG_QUIET, TAG_SELECTED };
/* prot bits of a block: read or write needs a presented password, write impossible, protection locked;
   bits 4..7 hold the password slot + 1 (0: PW_READ for reading, PW_WRITE for writing) */
enum { PROT_R = 1, PROT_W = 2, PROT_NOWRITE = 4, PROT_LOCKED = 8 };
typedef struct sim_tag {
  sim_rec *rec;
  const sim_ttype *tt;
  int trType;
  uint8_t uid[96];
  size_t uidLen, bsize, blocks;
  uint8_t *mem, *sec, *prot;  /* memory, security status (bit 0: locked), protection per block */
  int afi, dsfid, state;
  bool afiLocked, dsfidLocked, eas, easLocked, easPw, afiPw, privacy, killed, pwProtection, ppLocked;
  sim_pw pw[PW_COUNT];
  uint8_t cfg[256];           /* vendor registers and configuration blocks */
  uint8_t mbox[256];          /* mailbox message */
  size_t mboxLen, protPtr;
  uint8_t protCond, easId[2];
  NORTAVIO_RssiItem rssi[8];
  size_t rssiCount;
  void *ext[SIM_EXT_COUNT];
} sim_tag;

typedef struct sim_field {
  sim_rec *recs;
  size_t nrecs;
  sim_reader *readers;
  size_t nreaders;
  sim_tag *tags;
  size_t ntags;
} sim_field;
sim_field *sim_field_get(void);  /* the current field, read again when the file changed; with the lock held */
bool sim_tag_sees(const sim_tag *t, const sim_reader *r);          /* the tag is in that reader's field */
sim_tag *sim_tag_find(const sim_reader *r, const uint8_t *uid, size_t n);
void sim_tag_item(sim_tag *t, NORTAVIO_TagItem *it);                /* what an inventory reports */
/* block access with the tag's rules: 0 or ST_ISO_ERROR / ST_TAG_AUTHENT, the ISO error in *iso and the
   failing block in *addr */
int sim_tag_read(sim_tag *t, size_t first, size_t n, uint8_t *data, uint8_t *sec, int *iso, size_t *addr);
int sim_tag_write(sim_tag *t, size_t first, size_t n, const uint8_t *data, bool withPw, int *iso, size_t *addr);
int sim_tag_lock(sim_tag *t, size_t first, size_t n, int *iso, size_t *addr);

/* ---- reader modules and tag handlers (module.c) ---- */
typedef struct sim_module {
  int handle, requestMode, timeout, lastError, lastStatus, lastIso;
  uint32_t readerType;
  bool connected;
  NORTAVIO_Connector conn;
  char lastText[512];
  void *ext[SIM_EXT_COUNT];
} sim_module;
sim_module *sim_module_new(int requestMode);
sim_module *sim_module_get(int handle);           /* NULL when no such module */
void sim_module_free(int handle);
sim_reader *sim_reader_for(const NORTAVIO_Connector *c); /* the reader in the field under that connector */
sim_reader *sim_module_reader(sim_module *m);     /* the connected reader, NULL when not connected or gone */
int sim_connect(sim_module *m, const NORTAVIO_Connector *c);
int sim_result(sim_module *m, int rc, const char *fmt, ...); /* records rc and its text; returns rc */

enum { TH_ADDRESSED, TH_SELECTED, TH_NONADDRESSED };
typedef struct sim_th {
  int module, trType, mode, lastIso;
  uint32_t type;
  uint8_t uid[96];
  size_t uidLen, errAddr, timeout;
  void *ext[SIM_EXT_COUNT];
} sim_th;
sim_th *sim_th_new(sim_module *m, const sim_tag *t, uint32_t type, int mode);
/* the module and the tag a handler's command reaches; 0, or the code the command fails with */
int sim_th_begin(sim_th *th, sim_module **m, sim_tag **t);
int sim_th_end(sim_th *th, sim_module *m, int rc, int iso, size_t addr); /* records; returns rc */
/* runs body on the tag the handler reaches (with awake, a halted tag answers nothing); body sets rc (and iso, addr) */
#define TOP(h, awake, ...) \
  sim_module *m; \
  sim_tag *t; \
  int iso = 0; \
  size_t addr = 0; \
  SIM_LOCK(); \
  sim_th *th = h; \
  int rc = sim_th_begin(th, &m, &t); \
  if (!rc && (awake) && t->state == TAG_QUIET) rc = ST_NO_TAG; \
  if (!rc) do { __VA_ARGS__ } while (0); \
  if (th) rc = sim_th_end(th, m, rc, iso, addr); \
  SIM_UNLOCK(); \
  return rc;

/* ---- containers (p33_buffer.c, p34_strings.c) ---- */
void sim_buf_set(void *buf, const uint8_t *d, size_t n);  /* a NULL buffer is left alone */
const uint8_t *sim_buf_data(void *buf, size_t *n);
void sim_strbuf_set(void *sb, const char *s);
void sim_strlist_add(void *sl, const char *s);
int sim_str(char *out, size_t cap, const char *s);       /* copies; 0, or ERR_WRP_BUFFER when too small */

/* ---- codes (p08_codes.c) ---- */
const char *sim_code_name(int code);                     /* ErrorCode or ReaderStatus name, NULL when unknown */
const char *sim_readertype_name(uint32_t type);          /* NULL when unknown */
uint32_t sim_readertype_from(const char *s);             /* by name or number; 0 when unknown */
bool sim_readertype_uhf(uint32_t type);
const char *sim_mfr_name(int code);

#endif
