/*
 * Holds where a configuration parameter lives in the reader's configuration memory: page, start
 * byte, byte length, start bit and bit length. These are kept in a native structure that
 * Config.hasConfigPara fills by reference, and the class classifies the parameter from those
 * lengths.
 */
using System;

namespace NORTAVIO
{
    public class ConfigParamInfo
    {
        internal Native_NORTAVIO_ConfigParamInfo internalConfigParamInfo;

        public ulong page()
        {
            return (ulong)internalConfigParamInfo.m_page;
        }
        public ulong startByte()
        {
            return (ulong)internalConfigParamInfo.m_startByte;
        }
        public ulong byteLength()
        {
            return (ulong)internalConfigParamInfo.m_byteLength;
        }
        public ulong startBit()
        {
            return (ulong)internalConfigParamInfo.m_startBit;
        }

        public ulong bitLength()
        {
            return (ulong)internalConfigParamInfo.m_bitLength;
        }

        public ConfigParamInfo()
        {
            clear();
        }

        public void clear()
        {
            internalConfigParamInfo.m_page = UIntPtr.Zero;
            internalConfigParamInfo.m_startByte = UIntPtr.Zero;
            internalConfigParamInfo.m_byteLength = UIntPtr.Zero;
            internalConfigParamInfo.m_startBit = UIntPtr.Zero;
            internalConfigParamInfo.m_bitLength = UIntPtr.Zero;
        }

        /// <summary>
        /// A parameter counts as found when either length is nonzero. After clear() both lengths
        /// are zero, so a fresh object stays invalid until it is filled.
        /// </summary>
        public bool isValid()
        {
            return (internalConfigParamInfo.m_byteLength.ToUInt64() > 0) || (internalConfigParamInfo.m_bitLength.ToUInt64() != 0);
        }

        /// <summary>
        /// A bit length of one marks a flag, and longer bit fields report isMultiBit. isByte and
        /// isMultiByte test the byte length the same way.
        /// </summary>
        public bool isBool()
        {
            return internalConfigParamInfo.m_bitLength.ToUInt64() == 1;
        }

        public bool isMultiBit()
        {
            return internalConfigParamInfo.m_bitLength.ToUInt64() > 1;
        }

        public bool isByte()
        {
            return internalConfigParamInfo.m_byteLength.ToUInt64() == 1;
        }

        public bool isMultiByte()
        {
            return internalConfigParamInfo.m_byteLength.ToUInt64() > 1;
        }
    }
}
