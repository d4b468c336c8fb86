/*
 * Holds a DESFire key of up to 24 bytes, with its used length and authentication mode, for native
 * calls. setKey copies the key and zero-fills the remaining bytes. setKey(null) zeroes key and
 * length but keeps the authentication mode, whereas the public clear() also resets the mode to
 * DESFireNativeTDES.
 */
namespace NORTAVIO
{
    using NORTAVIO;
    using System;

    public class KeyMifareDesfire
    {
        internal Native_NORTAVIO_KeyMifareDesfire internalKeyMifareDesfire;

        public KeyMifareDesfire()
        {
            this.internalKeyMifareDesfire.m_key = new byte[0x18];
            this.clear(true);
        }

        public uint keyLen()
        {
            return (uint)((ulong)this.internalKeyMifareDesfire.m_keyLen);
        }

        public void setKey(byte[] key)
        {
            if (key == null)
            {
                this.clear(false);
            }
            else
            {
                // Example: an 8-byte key sets m_keyLen to 8 and zeroes bytes 8..23. A 25-byte key
                // throws ArgumentException and leaves the old key in place.
                if (key.Length > this.internalKeyMifareDesfire.m_key.Length)
                {
                    throw new ArgumentException("The maximum key length is limited to " + this.internalKeyMifareDesfire.m_key.Length + " bytes");
                }
                this.internalKeyMifareDesfire.m_keyLen = (UIntPtr) key.Length;
                for (int i = 0; i < key.Length; i++)
                {
                    this.internalKeyMifareDesfire.m_key[i] = key[i];
                }
                for (int i = key.Length; i < this.internalKeyMifareDesfire.m_key.Length; i++)
                {
                    this.internalKeyMifareDesfire.m_key[i] = 0;
                }
            }
        }

        public AuthenticationMode authMode()
        {
            return this.internalKeyMifareDesfire.m_authMode;
        }

        public void setAuthMode(AuthenticationMode authMode)
        {
            this.internalKeyMifareDesfire.m_authMode = authMode;
        }

        public void clear()
        {
            this.clear(true);
        }

        /// <summary>
        /// Private, so callers can keep the authentication mode only by way of setKey(null).
        /// </summary>
        private void clear(bool all)
        {
            for (int i = 0; i < this.internalKeyMifareDesfire.m_key.Length; i++)
            {
                this.internalKeyMifareDesfire.m_key[i] = 0;
            }
            this.internalKeyMifareDesfire.m_keyLen = UIntPtr.Zero;
            if (all)
            {
                this.internalKeyMifareDesfire.m_authMode = AuthenticationMode.DESFireNativeTDES;
            }
        }
        
        /// <summary>
        /// The chosen value travels to native code inside the key struct; setKey does not derive
        /// the key length from it.
        /// </summary>
        public enum AuthenticationMode
        {
			DESFireNativeTDES = 0,
			StandardTDES = 1,
			DESFireNativeDES = 2,
			StandardDES = 3,
			_3KTDES = 4,
			AES = 5
        }
    }
}
