/*
 * Holds an AES key for native calls: a 32-byte buffer, the count of bytes in use and the key type.
 * setKey copies a key of up to 32 bytes and zero-fills the rest. Clearing zeroes the buffer and
 * can either keep or reset the type.
 */
namespace NORTAVIO
{
    using NORTAVIO;
    using System;

    public class KeyAes
    {
        internal Native_NORTAVIO_KeyAes internalKeyAes;

        public KeyAes()
        {
            this.internalKeyAes.m_key = new byte[0x20];
            this.clear(true);
        }

        public uint keyLen()
        {
            return (uint)((ulong)this.internalKeyAes.m_keyLen);
        }

        public void setKey(byte[] key)
        {
            if (key == null)
            {
                this.clear(false);
            }
            else
            {
                // Example: a 16-byte key sets m_keyLen to 16 and zeroes bytes 16..31, so no byte
                // of a longer earlier key remains. A 33-byte key throws ArgumentException before
                // anything changes.
                if (key.Length > this.internalKeyAes.m_key.Length)
                {
                    throw new ArgumentException("The maximum key length is limited to " + this.internalKeyAes.m_key.Length + " bytes");
                }
                this.internalKeyAes.m_keyLen = (UIntPtr) key.Length;
                for (int i = 0; i < key.Length; i++)
                {
                    this.internalKeyAes.m_key[i] = key[i];
                }
                for (int i = key.Length; i < this.internalKeyAes.m_key.Length; i++)
                {
                    this.internalKeyAes.m_key[i] = 0;
                }
            }
        }

        public AesKeyType type()
        {
            return this.internalKeyAes.m_type;
        }

        public void setType(AesKeyType type)
        {
            this.internalKeyAes.m_type = type;
        }

        public void clear()
        {
            this.clear(true);
        }

        public void clear(bool all)
        {

            if (this.internalKeyAes.m_key != null && this.internalKeyAes.m_key.Length > 0) {
                for (int i = 0; i < this.internalKeyAes.m_key.Length; i++)
                    this.internalKeyAes.m_key[i] = 0;
            }
            this.internalKeyAes.m_keyLen = UIntPtr.Zero;
            // setKey(null) passes false, so the key type survives; the public clear() resets it to
            // Aes128Key.
            if (all)
            {
                this.internalKeyAes.m_type = AesKeyType.Aes128Key;
            }
        }
        
        public enum AesKeyType
        {
            Aes128Key = 0,
            Aes192Key = 1,
            Aes256Key = 2
        }
    }
}
