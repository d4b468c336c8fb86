/*
 * Builds the native inventory parameter struct: a mode bit mask plus an antenna mask, a response
 * time and a two-entry transponder type list. The setters keep the mode bits consistent with the
 * stored values. Antenna selection and response time exclude each other, so whichever is set last
 * wins. Hm.inventory passes the struct to native code by reference.
 */
namespace NORTAVIO
{
    using NORTAVIO;
    using NORTAVIO.Internal;
    using System;
    using System.Collections.Generic;
    using System.Runtime.ConstrainedExecution;
    using System.Security.Permissions;

    public class InventoryParam
    {
        /// <summary>
        /// These are bit flags combined in m_mode; the methods below use the literals 0x10, 0x40
        /// and 8 for ModeAntenna, ModeResponseTime and ModeTrList.
        /// </summary>
        public const byte ModeAntenna = 0x10;
        public const byte ModeResponseTime = 0x40;
        public const byte ModeTrList = 8;
        public const byte ModeMore = 0x80;
        internal Native_NORTAVIO_InventoryParam internalInventoryParam;

        public bool isAuto()
        {
            return this.internalInventoryParam.m_auto;
        }

        public byte mode()
        {
            return this.internalInventoryParam.m_mode;
        }

        public byte antennas()
        {
            return this.internalInventoryParam.m_antennas;
        }

        public int responseTime()
        {
            return this.internalInventoryParam.m_responseTime;
        }

        public List<int> trList()
        {
            // Only the first m_trListSize entries count. The result is a fresh list, so changing
            // it does not alter the param.
            int n = (int) ((uint)this.internalInventoryParam.m_trListSize);
            List<int> list = new List<int>();
            for (int i = 0; i < n; i++)
            {
                list.Add(this.internalInventoryParam.m_trList[i]);
            }
            return list;
        }

        public InventoryParam()
        {
            // Two slots back the transponder list; clear and addTransponderType index into them,
            // so the array must exist before clear runs.
            this.internalInventoryParam.m_trList = new int[2];
            this.clear();
        }

        public InventoryParam(byte mode)
        {
            this.internalInventoryParam.m_trList = new int[2];
            this.clear();
            this.internalInventoryParam.m_mode = mode;
        }

        public void clear()
        {
            // Resets everything except m_auto, which this class only reads.
            this.internalInventoryParam.m_mode = 0;
            this.internalInventoryParam.m_antennas = 0;
            this.internalInventoryParam.m_responseTime = 0;
            this.internalInventoryParam.m_trList[0] = 0;
            this.internalInventoryParam.m_trList[1] = 0;
            this.internalInventoryParam.m_trListSize = (UIntPtr) 0;
        }

        public void setAntennas(byte antennas)
        {
            this.internalInventoryParam.m_antennas = antennas;
            if (antennas == 0)
            {
                this.setMode(0x10, false);
            }
            else
            {
                // Example: from mode 0x40 with responseTime 200, setAntennas(3) gives mode 0x10,
                // antennas 3 and responseTime -1.
                this.setMode(0x10, true);
                this.setMode(0x40, false);
                this.internalInventoryParam.m_responseTime = -1;
            }
        }

        public void setResponseTime(int msec)
        {
            this.internalInventoryParam.m_responseTime = msec;
            // A positive time switches to timed mode, so mode 0x10 with antennas 3 becomes 0x40
            // with antennas 0. A zero or negative time only clears the flag and keeps the stored
            // value.
            if (msec <= 0)
            {
                this.setMode(0x40, false);
            }
            else
            {
                this.setMode(0x40, true);
                this.setMode(0x10, false);
                this.internalInventoryParam.m_antennas = 0;
            }
        }

        public void setMode(byte mode, bool on)
        {
            if (on)
            {
                this.internalInventoryParam.m_mode = (byte)(this.internalInventoryParam.m_mode | mode);
            }
            else
            {
                this.internalInventoryParam.m_mode = (byte)(this.internalInventoryParam.m_mode & ~mode);
            }
        }

        public void addTransponderType(int trType)
        {
            if (trType > 0xff)
            {
                throw new ArgumentOutOfRangeException();
            }
            int n = (int) ((uint)this.internalInventoryParam.m_trListSize);
            // Only two entries fit, so a third call throws IndexOutOfRangeException and leaves the
            // list unchanged. Adding 5 then 7 gives [5, 7], size 2 and the ModeTrList bit set.
            if (n >= 2)
            {
                throw new IndexOutOfRangeException();
            }
            this.internalInventoryParam.m_trList[n] = (ushort) trType;
            n++;
            this.internalInventoryParam.m_trListSize = (UIntPtr)n;
            this.internalInventoryParam.m_mode = (byte)(this.internalInventoryParam.m_mode | 8);
        }

        public bool isModeAntenna()
        {
            return ((this.internalInventoryParam.m_mode & 0x10) != 0);
        }

        public bool isModeTrList()
        {
            return ((this.internalInventoryParam.m_mode & 8) != 0);
        }
    }
}
