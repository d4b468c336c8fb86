/*
 * Mirrors the native update message layout: five ints in order, followed by an inline ANSI
 * character array of NORTAVIO_SERVICE_FW_UPDATE_MESSAGE_MESSAGE_MAX_LENGTH chars whose last slot holds
 * the terminator.
 */
using System.Runtime.InteropServices;

namespace NORTAVIO {
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_FwUpdateMessage {


        internal int m_type;
        internal int m_status;
        internal int m_progress;
        internal int m_progressMax;
        internal int m_error;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = NORTAVIO.Internal.NativeNortavioServiceConstants.NORTAVIO_SERVICE_FW_UPDATE_MESSAGE_MESSAGE_MAX_LENGTH)]
        internal string m_message;


    } // Struct Native_NORTAVIO_FwUpdateMessage
} // Namespace NORTAVIO
