/*
 * Holds a 4-byte IPv4 address in a struct marshalled as a fixed 4-byte array, with read-only byte
 * access and dotted-decimal text.
 */
namespace NORTAVIO
{
    using System.Runtime.InteropServices;
    using System.Text;

    public class IpV4Address
    {
        internal Native_NORTAVIO_IpV4Address internalIpV4Address;

        public IpV4Address()
        {
            this.internalIpV4Address = new Native_NORTAVIO_IpV4Address();
            this.internalIpV4Address.m_array = new byte[4];
        }

        /// <summary>
        /// Takes a struct filled by native code and keeps whatever array it holds, instead of the
        /// 4-byte array the public constructor allocates.
        /// </summary>
        internal IpV4Address(ref Native_NORTAVIO_IpV4Address ip)
        {
            this.internalIpV4Address = ip;
        }

        public int size()
        {
            return this.internalIpV4Address.m_array.Length;
        }

        public byte this[int i]
        {
            get
            {
                return this.internalIpV4Address.m_array[i];
            }
        }

        public string toString()
        {
            int size = this.internalIpV4Address.m_array.Length;
            StringBuilder sb = new StringBuilder(size * 3);
            for (int i = 0; i < size; i++)
            {
                if (i > 0)
                {
                    sb.Append(".");
                }
                sb.Append(this.internalIpV4Address.m_array[i]);
            }
            return sb.ToString();
        }

        internal struct Native_NORTAVIO_IpV4Address
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
            internal byte[] m_array;
        }
    }
}
