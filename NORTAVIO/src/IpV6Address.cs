/*
 * Holds a 16-byte IPv6 address in a struct marshalled as a fixed 16-byte array, with read-only
 * byte access by index.
 */
namespace NORTAVIO
{
    using System.Runtime.InteropServices;

    public class IpV6Address
    {
        internal Native_NORTAVIO_IpV6Address internalIpV6Address;

        public IpV6Address()
        {
            this.internalIpV6Address = new Native_NORTAVIO_IpV6Address();
            this.internalIpV6Address.m_array = new byte[0x10];
        }

        /// <summary>
        /// Wraps a struct filled by native code; the public constructor instead allocates a zeroed
        /// 16-byte array.
        /// </summary>
        internal IpV6Address(ref Native_NORTAVIO_IpV6Address ip)
        {
            this.internalIpV6Address = ip;
        }

        public int size()
        {
            return this.internalIpV6Address.m_array.Length;
        }

        public byte this[int i]
        {
            get
            {
                // An index outside 0..size()-1 throws IndexOutOfRangeException from the array.
                return this.internalIpV6Address.m_array[i];
            }
        }

        public string toString()
        {
            return "";
        }

        internal struct Native_NORTAVIO_IpV6Address
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x10)]
            internal byte[] m_array;
        }
    }
}
