/*
 * Describes one output setting for IO.setOutput: outN, outS and a hold time, kept in a native
 * struct that setOutput adds to its native list by reference.
 */
namespace NORTAVIO
{
    using NORTAVIO;
    using System;

    public class OutputSetting
    {
        internal Native_NORTAVIO_OutputSetting internalOutputSetting;

        public OutputSetting()
        {
            this.internalOutputSetting = new Native_NORTAVIO_OutputSetting();
            this.clear();
        }

        /// <summary>
        /// Sets all three fields directly and skips clear, so holdTime is exactly the value passed
        /// and not the 0xffff default.
        /// </summary>
        public OutputSetting(byte outN, byte outS, ushort holdTime)
        {
            this.internalOutputSetting = new Native_NORTAVIO_OutputSetting();
            this.internalOutputSetting.m_outN = outN;
            this.internalOutputSetting.m_outS = outS;
            this.internalOutputSetting.m_holdTime = holdTime;
        }

        public byte outN()
        {
            return this.internalOutputSetting.m_outN;
        }

        public void setOutN(byte outN)
        {
            this.internalOutputSetting.m_outN = outN;
        }

        public byte outS()
        {
            return this.internalOutputSetting.m_outS;
        }

        public void setOutS(byte outS)
        {
            this.internalOutputSetting.m_outS = outS;
        }

        public ushort holdTime()
        {
            return this.internalOutputSetting.m_holdTime;
        }

        public void setHoldTime(ushort holdTime)
        {
            this.internalOutputSetting.m_holdTime = holdTime;
        }

        public void clear()
        {
            this.internalOutputSetting.m_outN = 0;
            this.internalOutputSetting.m_outS = 0;
            // The default hold time is 0xffff, while both bytes start at 0.
            this.internalOutputSetting.m_holdTime = (UInt16)0xffff;
        }
    }
}
