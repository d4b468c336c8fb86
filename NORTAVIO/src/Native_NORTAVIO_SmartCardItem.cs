/*
 * Holds a smart card slot in native form: slot number, slot type, and an int nad. The
 * SmartCardItem.SmartCardSlotType field marshals as its enum's underlying type.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO {
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = StructLayoutValues.StructPack)]
    internal struct Native_NORTAVIO_SmartCardItem {
        internal Int32 m_slotNumber;
        internal SmartCardItem.SmartCardSlotType m_slotType;
        internal Int32 m_nad;
    }
}
