/*
 * Sets global trace logging for the native library, either from a raw parameter string or from a
 * TraceLogParameter whose native struct is passed by reference. A TraceLogParameter starts out
 * reset by the native clear call. Each setter fills in one output or log source in that struct,
 * and nothing takes effect until the struct is handed to TraceLogManager.setParameter.
 */
using System;
using NORTAVIO.Utility;

namespace NORTAVIO {
    /// <summary>
    /// Static keeper of the trace log parameters, so that the log is valid for all readers.
    /// </summary>
    public class TraceLogManager {
        #region methods
        public static void setParameter(string parameter) {
            NativeMethods.nortavio_TraceLogManager_setParameterString(parameter);
        }

        public static void setParameter(TraceLogParameter parameter) {
            NativeMethods.nortavio_TraceLogManager_setParameter(ref parameter.internalTraceLogParameter);
        }
        #endregion
    }

    /// <summary>
    /// Wrapper class for <see cref="TraceLogManager"/> setParameter
    /// </summary>
    public class TraceLogParameter {
        #region members
        internal Native_NORTAVIO_TraceLogParameter internalTraceLogParameter;
        #endregion

        #region constructors
        public TraceLogParameter() {
            clear();
        }
        #endregion

        #region methods
        public void setLogToConsole() {
            internalTraceLogParameter.m_logToConsole = true;
        }

        public void setLogToFile(string path) {
            // A null or empty path turns file logging off, but the path is still stored.
            internalTraceLogParameter.m_logToFile = !String.IsNullOrEmpty(path);
            internalTraceLogParameter.m_logPath = path;
        }

        public void setLogToUdp(string ipAddress, int port) {
            // UDP logging is enabled only for a non-empty address and a port from 1 to 65535. With
            // port 0 or 70000, the values are stored but the flag stays false.
            internalTraceLogParameter.m_logToUdp = !String.IsNullOrEmpty(ipAddress) && port > 0 && port <= ushort.MaxValue;
            internalTraceLogParameter.m_logUdpAddress = ipAddress;
            internalTraceLogParameter.m_logUdpPort = port;
        }

        public void setLogToAndroidLogCat() {
            internalTraceLogParameter.m_logToAndroidLogCat = true;
        }

        public void setLogFeisp(bool communication, bool manager, bool error) {
            // The group flag is set true even when all three category flags are false.
            internalTraceLogParameter.m_logFeisp = true;
            internalTraceLogParameter.m_logFeispCommunication = communication;
            internalTraceLogParameter.m_logFeispManager = manager;
            internalTraceLogParameter.m_logFeispError = error;
        }

        public void setLogNortavio(bool trace, bool error) {
            // As with FEISP, the group flag is set true whatever the two flags are.
            internalTraceLogParameter.m_logNortavio = true;
            internalTraceLogParameter.m_logNortavioTrace = trace;
            internalTraceLogParameter.m_logNortavioError = error;
        }

        public void clear() {
            NativeMethods.nortavio_TraceLogParameter_clear(ref internalTraceLogParameter);
        }
        #endregion
    }
}
