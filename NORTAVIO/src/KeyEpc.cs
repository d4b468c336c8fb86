/*
 * Holds a fixed 4-byte key for native calls; setKey accepts exactly 4 bytes, and null zeroes the
 * key.
 */
namespace NORTAVIO
{
    using NORTAVIO;
    using System;

    public class KeyEpc
    {
        internal Native_NORTAVIO_KeyEpc internalKeyEpc;

        public KeyEpc()
        {
            // The buffer is allocated once and afterwards only overwritten or zeroed in place.
            this.internalKeyEpc.m_key = new byte[4];
            this.clear();
        }

        public void setKey(byte[] key)
        {
            if (key == null)
            {
                this.clear();
            }
            else
            {
                // Any other length throws before a byte is copied, so a rejected key leaves the
                // previous one intact.
                if (key.Length != 4)
                {
                    throw new ArgumentException("The key length must be 4 bytes");
                }
                for (int i = 0; i < key.Length; i++)
                {
                    this.internalKeyEpc.m_key[i] = key[i];
                }
            }
        }

        public void clear()
        {
            for (int i = 0; i < this.internalKeyEpc.m_key.Length; i++)
            {
                this.internalKeyEpc.m_key[i] = 0;
            }
        }
    }
}
