/*
 * Wraps a MAC address held in a native struct, with byte access, colon-separated uppercase hex
 * text and value equality on the bytes.
 */
namespace NORTAVIO
{
    using System;
    using System.Linq;
    using System.Text;

    public class MacAddress
    {
        internal Native_NORTAVIO_MacAddress internalMacAddress;

        public MacAddress()
        {
            this.internalMacAddress = new Native_NORTAVIO_MacAddress();
        }

        internal MacAddress(ref Native_NORTAVIO_MacAddress macAddress)
        {
            this.internalMacAddress = macAddress;
        }

        public int size()
        {
            return this.internalMacAddress.m_array.Length;
        }

        public byte this[int i]
        {
            get
            {
                return this.internalMacAddress.m_array[i];
            }
        }

        public string toString()
        {
            int size = this.internalMacAddress.m_array.Length;
            StringBuilder sb = new StringBuilder(size * 3);
            for (int i = 0; i < size; i++)
            {
                if (i > 0)
                {
                    sb.Append(":");
                }
                int tmpByte = this.internalMacAddress.m_array[i];
                // Each byte prints as two uppercase hex digits, so {0x00, 0x1A, 0x2B, 0x3C, 0x4D,
                // 0x5E} gives "00:1A:2B:3C:4D:5E".
                sb.Append(tmpByte.ToString("X2"));
            }
            return sb.ToString();
        }

        public override bool Equals(object obj)
        {
            // Anything that is not a MacAddress, including null, is unequal.
            MacAddress other = obj as MacAddress;
            if (other == null)
            {
                return false;
            }
            byte[] own = this.internalMacAddress.m_array;
            byte[] theirs = other.internalMacAddress.m_array;
            // A null array equals only another null array; otherwise SequenceEqual compares the
            // lengths and every byte.
            if (own == null || theirs == null)
            {
                return own == theirs;
            }
            return own.SequenceEqual(theirs);
        }

        public override int GetHashCode()
        {
            int hash = -1436881143;
            if (this.internalMacAddress.m_array != null)
            {
                foreach (byte value in this.internalMacAddress.m_array)
                {
                    // Folds each byte into the hash with wrap-around multiplication, so equal byte
                    // arrays always give equal hashes, as Equals requires.
                    hash = unchecked(hash * 31 + value);
                }
            }
            return hash;
        }
    }
}
