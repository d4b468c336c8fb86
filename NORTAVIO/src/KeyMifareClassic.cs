/*
 * Holds a fixed 6-byte key and its KeyA or KeyB type for native calls. Unlike the AES and DESFire
 * wrappers, setKey(null) goes through clear(), which resets the type to KeyA as well as zeroing
 * the key.
 */
namespace NORTAVIO
{
    using NORTAVIO;
    using System;

    public class KeyMifareClassic
    {
        internal Native_NORTAVIO_KeyMifareClassic internalKeyMifareClassic;

        public KeyMifareClassic()
        {
            this.internalKeyMifareClassic.m_key = new byte[6];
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
                // Only exactly 6 bytes are accepted; any other length throws before copying and
                // keeps the previous key.
                if (key.Length != 6)
                {
                    throw new ArgumentException("Key length must be 6 bytes");
                }
                for (int i = 0; i < key.Length; i++)
                {
                    this.internalKeyMifareClassic.m_key[i] = key[i];
                }
            }
        }

        public KeyType type()
        {
            return this.internalKeyMifareClassic.m_type;
        }

        public void setType(KeyType type)
        {
            this.internalKeyMifareClassic.m_type = type;
        }

        public void clear()
        {
            for (int i = 0; i < this.internalKeyMifareClassic.m_key.Length; i++)
            {
                this.internalKeyMifareClassic.m_key[i] = 0;
            }
            this.internalKeyMifareClassic.m_type = KeyType.KeyA;
        }
        

        /// <summary>
        /// These numeric values reach native code inside the key struct.
        /// </summary>
        public enum KeyType
        {
			KeyA = 0,
			KeyB = 1
        }
    }
}
