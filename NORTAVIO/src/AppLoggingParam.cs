/*
 * Keeps the logging-target settings in an internal native struct: a queue flag, a file name, a UDP
 * address and port, and an Android LogCat flag. Getters work out whether a target is on from the
 * stored value, and setters overwrite it. The static factories start from the constructor defaults
 * and switch on the named target. Several targets can be combined by calling more than one use
 * method on the same instance.
 */
using System;
using System.Text;

namespace NORTAVIO
{
    /**
     * Container to define the logging targets.
     */
    public class AppLoggingParam
    {
        /// <summary>
        /// Native struct that holds every setting. All getters and setters read and write its
        /// fields directly, and the class keeps no other state.
        /// </summary>
        internal Native_NORTAVIO_AppLoggingParam internalAppLoggingParam;

        /// <summary>
        /// Only the queue flag and the UDP port are set here: queue off and port -1. The file name,
        /// UDP address and LogCat flag keep the struct's default values.
        /// </summary>
        public AppLoggingParam()
        {
            internalAppLoggingParam.m_logToQueue = false;
            internalAppLoggingParam.m_logToUdpPort = -1;
        }

        public bool isQueueLogging()
        {
            return internalAppLoggingParam.m_logToQueue != false;
        }

        public bool isFileLogging()
        {
            // File logging counts as on for any non-null, non-empty name, so passing null or an
            // empty string to useFileLogging switches it off again.
            return !String.IsNullOrEmpty(internalAppLoggingParam.m_logToFile);
        }

        public bool isUdpLogging()
        {
            // UDP logging is decided by the address alone. The port is not checked, so an address
            // paired with the default port -1 still reports on.
            return !String.IsNullOrEmpty(internalAppLoggingParam.m_logToUdpAddr);
        }

        public bool isLogToAndroidLogCat()
        {
            return internalAppLoggingParam.m_logToAndroidLogCat != false;
        }

        public string logFile()
        {
            return internalAppLoggingParam.m_logToFile;
        }

        public string logUdpIpAddress()
        {
            return internalAppLoggingParam.m_logToUdpAddr;
        }

        public int logUdpPort()
        {
            return internalAppLoggingParam.m_logToUdpPort;
        }

        public void useQueueLogging(bool on)
        {
            internalAppLoggingParam.m_logToQueue = on;
        }

        public void useFileLogging(string filename)
        {
            internalAppLoggingParam.m_logToFile = filename;
        }

        public void useUdpLogging(string ipAddress, int port)
        {
            // A null or empty address turns UDP off as far as isUdpLogging is concerned, but the
            // port given here is still stored.
            internalAppLoggingParam.m_logToUdpAddr = ipAddress;
            internalAppLoggingParam.m_logToUdpPort = port;
        }

        public void useAndroidLogCatLogging(bool on)
        {
            internalAppLoggingParam.m_logToAndroidLogCat = on;
        }

        /// <summary>
        /// Each factory builds a default instance and switches on a single target. Call further use
        /// methods on the returned object to add more targets.
        /// </summary>
        public static AppLoggingParam createQueueLogger()
        {
            AppLoggingParam instance = new AppLoggingParam();
            instance.useQueueLogging(true);
            return instance;
        }

        public static AppLoggingParam createFileLogger(string filename)
        {
            AppLoggingParam instance = new AppLoggingParam();
            instance.useFileLogging(filename);
            return instance;
        }

        public static AppLoggingParam createUdpLogger(string ipAddress, int port)
        {
            AppLoggingParam instance = new AppLoggingParam();
            instance.useUdpLogging(ipAddress, port);
            return instance;
        }

        public static AppLoggingParam createAndroidLogCatLogger()
        {
            AppLoggingParam instance = new AppLoggingParam();
            instance.useAndroidLogCatLogging(true);
            return instance;
        }

        /// <summary>
        /// Builds a colon-separated summary in a fixed order. A disabled file or UDP target leaves
        /// its value empty. Example: queue on, file a.log, no UDP and LogCat off give
        /// LogToQueue=on:LogToFile="a.log":LogToUdp=:LogToAndroidLogCat=off.
        /// </summary>
        public string toString()
        {
            StringBuilder s = new StringBuilder();
            s.Append("LogToQueue=");
            if (this.isQueueLogging())
            {
                s.Append("on");
            }
            else
            {
                s.Append("off");
            }
            s.Append(":LogToFile=");
            if (this.isFileLogging())
            {
                s.Append('\"').Append(this.logFile()).Append('\"');
            }

            s.Append(":LogToUdp=");
            if (this.isUdpLogging())
            {
                s.Append(this.logUdpIpAddress()).Append(':').Append(this.logUdpPort());
            }

            s.Append(":LogToAndroidLogCat=");
            if (this.isLogToAndroidLogCat())
            {
                s.Append("on");
            }
            else
            {
                s.Append("off");
            }

            return s.ToString();
        }
    }
}
