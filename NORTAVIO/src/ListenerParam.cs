/*
 * Describes how the reader listens for connections: none, plain TCP or TLS. It holds address,
 * port, TCP keepalive timings and an optional PSK identity in one native struct. A fresh object is
 * cleared to defaults, and isValid stays false until setTcp or setTls picks a listen type.
 * toString renders the settings as colon-separated key=value text. The factory methods are
 * shortcuts for new plus setTcp or setTls.
 */
namespace NORTAVIO
{
    using NORTAVIO;
    using NORTAVIO.Internal;
    using System.Runtime.CompilerServices;
    using System.Runtime.ConstrainedExecution;
    using System.Security.Permissions;

    public class ListenerParam
    {
        public const int ListenNone = 0;
        public const int ListenTcp = 1;
        public const int ListenTls = 2;
        internal Native_NORTAVIO_ListenerParam internalListenerParam;

        public ListenerParam()
        {
            this.clear();
        }

        public int listenType()
        {
            return this.internalListenerParam.m_listenType;
        }

        public string tcpIpAddress()
        {
            return this.internalListenerParam.m_tcpIpAddress;
        }

        public int tcpPort()
        {
            return this.internalListenerParam.m_tcpPort;
        }

        public bool isTcpKeepAlive()
        {
            return this.internalListenerParam.m_isTcpKeepAlive;
        }

        public int tcpKeepIdle()
        {
            return this.internalListenerParam.m_tcpKeepIdle;
        }

        public int tcpKeepCount()
        {
            return this.internalListenerParam.m_tcpKeepCount;
        }

        public int tcpKeepInterval()
        {
            return this.internalListenerParam.m_tcpKeepInterval;
        }

        public string tlsPskIdentity()
        {
            return this.internalListenerParam.m_tlsPskIdentity;
        }

        /// <summary>
        /// Defaults are no listener, no address or PSK identity, port 0x4e22, and keepalive on with
        /// idle 1, count 5 and interval 1.
        /// </summary>
        public void clear()
        {
            this.internalListenerParam.m_listenType = ListenNone;
            this.internalListenerParam.m_tcpIpAddress = null;
            this.internalListenerParam.m_tlsPskIdentity = null;
            this.internalListenerParam.m_tcpPort = 0x4e22;
            this.internalListenerParam.m_isTcpKeepAlive = true;
            this.internalListenerParam.m_tcpKeepIdle = 1;
            this.internalListenerParam.m_tcpKeepCount = 5;
            this.internalListenerParam.m_tcpKeepInterval = 1;
        }

        public bool isValid()
        {
            // Only the listen type is checked; port and address are not validated.
            return (this.internalListenerParam.m_listenType != ListenNone);
        }

        public static ListenerParam createTcpListenerParam(int port, string ipAddr = "0.0.0.0", bool keepAlive = true)
        {
            ListenerParam param = new ListenerParam();
            param.setTcp(port, ipAddr, keepAlive);
            return param;
        }

        public static ListenerParam createTlsListenerParam(int port, string ipAddr = "0.0.0.0", bool keepAlive = true)
        {
            ListenerParam param = new ListenerParam();
            param.setTls(port, ipAddr, keepAlive);
            return param;
        }

        /// <summary>
        /// Sets only type, port, address and the keepalive switch; keepalive timings and any PSK
        /// identity already set stay as they were.
        /// </summary>
        public void setTcp(int port, string ipAddr = "0.0.0.0", bool keepAlive = true)
        {
            this.internalListenerParam.m_listenType = ListenTcp;
            this.internalListenerParam.m_tcpPort = port;
            this.internalListenerParam.m_tcpIpAddress = ipAddr;
            this.internalListenerParam.m_isTcpKeepAlive = keepAlive;
        }

        public void setTls(int port, string ipAddr = "0.0.0.0", bool keepAlive = true)
        {
            this.internalListenerParam.m_listenType = ListenTls;
            this.internalListenerParam.m_tcpPort = port;
            this.internalListenerParam.m_tcpIpAddress = ipAddr;
            this.internalListenerParam.m_isTcpKeepAlive = keepAlive;
        }

        /// <summary>
        /// Stored as given. Only the TLS text from toString shows it, and neither setTcp nor setTls
        /// clears it.
        /// </summary>
        public void setTlsPskIdentity(string identitiy)
        {
            this.internalListenerParam.m_tlsPskIdentity = identitiy;
        }

        /// <summary>
        /// Turns keepalive on as a side effect, so calling this after setTcp with keepAlive false
        /// enables keepalive again.
        /// </summary>
        public void setTcpKeepAlive(int idle, int count, int interval)
        {
            this.internalListenerParam.m_isTcpKeepAlive = true;
            this.internalListenerParam.m_tcpKeepIdle = idle;
            this.internalListenerParam.m_tcpKeepCount = count;
            this.internalListenerParam.m_tcpKeepInterval = interval;
        }

        public string toString()
        {
            string ret = "";
            switch (this.internalListenerParam.m_listenType)
            {
                // Cases 1 and 2 are ListenTcp and ListenTls.
                case 1:
                    ret = "TCP:Port=" + this.internalListenerParam.m_tcpPort.ToString();
                    // A null or empty address is left out of the text rather than printed as empty
                    // quotes.
                    if (!string.IsNullOrEmpty(this.internalListenerParam.m_tcpIpAddress))
                    {
                        ret = ret + ":IpAddress=\"" + this.internalListenerParam.m_tcpIpAddress + "\"";
                    }
                    ret = ret + ":KeepAlive=" + (this.internalListenerParam.m_isTcpKeepAlive ? "1" : "0");
                    if (this.internalListenerParam.m_isTcpKeepAlive)
                    {
                        ret = ((ret + ":KeepIdle=" + this.internalListenerParam.m_tcpKeepIdle) + ":KeepCount=" + this.internalListenerParam.m_tcpKeepCount) + ":KeepInterval=" + this.internalListenerParam.m_tcpKeepInterval;
                    }
                    return ret;

                case 2:
                    ret = "TLS:Port=" + this.internalListenerParam.m_tcpPort.ToString();
                    if (!string.IsNullOrEmpty(this.internalListenerParam.m_tcpIpAddress))
                    {
                        ret = ret + ":IpAddress=\"" + this.internalListenerParam.m_tcpIpAddress + "\"";
                    }
                    ret = ret + ":KeepAlive=" + (this.internalListenerParam.m_isTcpKeepAlive ? "1" : "0");
                    if (this.internalListenerParam.m_isTcpKeepAlive)
                    {
                        ret = ((ret + ":KeepIdle=" + this.internalListenerParam.m_tcpKeepIdle) + ":KeepCount=" + this.internalListenerParam.m_tcpKeepCount) + ":KeepInterval=" + this.internalListenerParam.m_tcpKeepInterval;
                    }
                    // Only the TLS form carries the PSK identity, and only when one is set.
                    if (!string.IsNullOrEmpty(this.internalListenerParam.m_tlsPskIdentity))
                    {
                        ret = ret + ":PskIdentity=\"" + this.internalListenerParam.m_tlsPskIdentity + "\"";
                    }
                    return ret;
            }
            return ret;
        }

        /// <summary>
        /// Lets string concatenation and formatting use the same text as toString.
        /// </summary>
        public override string ToString()
        {
            return this.toString();
        }
    }
}
