/*
 * Gathers the reader's information as one native block: twenty-six sector structs embedded by
 * value, with CfgInfo used twice and LanParam used twice. The sector structs declared below each
 * begin with a one-byte m_isValid flag followed by version bytes, counts, or a 30-byte array with
 * a size-type length. The total size and many offsets therefore depend on process bitness.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_ReaderInfo
    {
        internal Native_NORTAVIO_ReaderInfo_RfcFw m_rfcFw;
        internal Native_NORTAVIO_ReaderInfo_AccFw m_accFw;
        internal Native_NORTAVIO_ReaderInfo_UsbFw m_usbFw;
        internal Native_NORTAVIO_ReaderInfo_RfDecoder m_rfDecoder;
        internal Native_NORTAVIO_ReaderInfo_FwFunction m_fwFunction;
        internal Native_NORTAVIO_ReaderInfo_BootFw m_bootFw;
        internal Native_NORTAVIO_ReaderInfo_KeyboardFw m_keyboardFw;
        internal Native_NORTAVIO_ReaderInfo_CprioFw m_cprioFw;
        internal Native_NORTAVIO_ReaderInfo_CprTrDriver m_cprTrDriver;
        internal Native_NORTAVIO_ReaderInfo_WifiFw m_wifiFw;
        internal Native_NORTAVIO_ReaderInfo_Bluetooth m_bluetooth;
        internal Native_NORTAVIO_ReaderInfo_BarcodeFw m_barcodeFw;
        internal Native_NORTAVIO_ReaderInfo_HwInfo m_hwInfo;
        internal Native_NORTAVIO_ReaderInfo_SamInfo m_samInfo;
        internal Native_NORTAVIO_ReaderInfo_CpuInfo m_cpuInfo;
        internal Native_NORTAVIO_ReaderInfo_RfStackFw m_rfStackFw;
        internal Native_NORTAVIO_ReaderInfo_IdtFw m_idtFw;
        internal Native_NORTAVIO_ReaderInfo_OsFw m_osFw;
        /// <summary>
        /// One type serves both fields, so the two sectors share a layout and any change to that
        /// type moves both of them.
        /// </summary>
        internal Native_NORTAVIO_ReaderInfo_CfgInfo m_rdCfgInfo;
        internal Native_NORTAVIO_ReaderInfo_CfgInfo m_wrCfgInfo;
        internal Native_NORTAVIO_ReaderInfo_LanParam m_lanInfo;
        internal Native_NORTAVIO_ReaderInfo_LanParam m_wlanInfo;
        internal Native_NORTAVIO_ReaderInfo_BluetoothConnection m_bluetoothConnection;
        internal Native_NORTAVIO_ReaderInfo_IOCap m_ioCap;
        internal Native_NORTAVIO_ReaderInfo_PeriphDev m_periphDev;
        internal Native_NORTAVIO_ReaderInfo_DeviceInfo m_deviceInfo;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_ReaderInfo_AccFw
    {
        /// <summary>
        /// Eight single-byte fields counting the flag, so this sector is eight bytes with no
        /// padding.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;
        internal Byte m_majVer;
        internal Byte m_minVer;
        internal Byte m_devVer;
        internal Byte m_hwType;
        internal Byte m_embAppMajVer;
        internal Byte m_embAppMinVer;
        internal Byte m_embAppDevVer;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_ReaderInfo_BarcodeFw
    {
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;
        /// <summary>
        /// Always 30 bytes inline. With the flag this ends at offset 31, and one padding byte puts
        /// the size-type field at offset 32 in both 32- and 64-bit processes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        internal Byte[] m_data;
        internal UIntPtr m_dataSize;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_ReaderInfo_Bluetooth
    {
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        internal Byte[] m_data;
        internal UIntPtr m_dataSize;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_ReaderInfo_BluetoothConnection
    {
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;              
        internal Byte m_flags;                   
        /// <summary>
        /// Flag, flag byte and this six-byte array make an eight-byte struct; the managed array
        /// must hold at least six bytes to marshal.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        internal Byte[] m_mac;                   
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_ReaderInfo_BootFw
    {
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;
        internal Byte m_majVer;
        internal Byte m_minVer;
        internal Byte m_devVer;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_ReaderInfo_CfgInfo
    {
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;
        /// <summary>
        /// A size-type field right after the one-byte flag forces 3 padding bytes in a 32-bit
        /// process and 7 in a 64-bit one.
        /// </summary>
        internal UIntPtr m_noOfCfgPages;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        internal Byte[] m_permissions;
        /// <summary>
        /// The 30-byte array ends at offset 38 or 46, so two padding bytes align this field to 40
        /// or 48.
        /// </summary>
        internal UIntPtr m_permissionsSize;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_ReaderInfo_CprTrDriver
    {
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        internal Byte[] m_supportedTagDriver;
        internal UIntPtr m_supportedTagDriverSize;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_ReaderInfo_CprioFw
    {
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;
        internal Byte m_majVer;
        internal Byte m_minVer;
        internal Byte m_hwVer;
        internal Byte m_noOfInputs;
        internal Byte m_noOfOutputs;
        internal Byte m_noOfRelays;
        internal Byte m_noOfSignalers;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_ReaderInfo_CpuInfo
    {
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;
        internal Byte m_manufacturerId;
        internal UInt16 m_cpuTypeId;
        internal Byte m_revision;
        /// <summary>
        /// The 16-bit field lands at offset 2, and the byte at offset 4 leaves this size-type field
        /// starting at offset 8 in both 32- and 64-bit processes.
        /// </summary>
        internal UIntPtr m_flashSize;
    };

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_ReaderInfo_DeviceInfo
    {
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;
        /// <summary>
        /// Three padding bytes after the flag align this 32-bit id to offset 4.
        /// </summary>
        internal UInt32 m_deviceId;

        internal UInt32 m_licenseCustom;
        internal UInt16 m_licenseFw;
        internal UInt16 m_licenseTrType;
        internal UInt16 m_licenseFct;
        internal UInt16 m_licenseUhfTrType;
        internal UInt16 m_licenseUhfFct;
        internal Byte m_productionMode;

        /// <summary>
        /// The five 16-bit fields end at offset 22, so the preceding byte and this flag fill
        /// offsets 22 and 23. The 64-byte Ansi scanner id, at most 63 characters, then starts at 24
        /// without padding.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValidScannerId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string m_scannerId;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_ReaderInfo_FwFunction
    {
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        internal Byte[] m_data;
        internal UIntPtr m_dataSize;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_ReaderInfo_HwInfo
    {
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;
        /// <summary>
        /// After one padding byte, three 16-bit fields fill offsets 2 to 7. The later bytes and the
        /// reserved array run without padding to offset 15, and the struct rounds up to 16.
        /// </summary>
        internal UInt16 m_hwInfo;
        internal UInt16 m_dHw;
        internal UInt16 m_aHw;
        internal Byte m_frequency;
        internal Byte m_portTypes;
        /// <summary>
        /// Still needs three bytes supplied when this struct is marshalled to native.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        internal Byte[] m_reserved;
        internal Byte m_rfcInfo;
        internal Byte m_mlcBattState;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_ReaderInfo_IOCap
    {
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;
        internal Byte m_noOfInputs;
        internal Byte m_noOfOutputs;
        internal Byte m_noOfRelays;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_ReaderInfo_IdtFw
    {
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;
        internal Byte m_majVer;
        internal Byte m_minVer;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_ReaderInfo_KeyboardFw
    {
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;
        /// <summary>
        /// Status sits at offset 2 and the version bytes at 4 and 5. Two padding bytes then align
        /// the 32-bit m_hwVer to offset 8, for 12 bytes in all.
        /// </summary>
        internal UInt16 m_status;
        internal Byte m_majVer;
        internal Byte m_minVer;
        internal UInt32 m_hwVer;
    };
}
