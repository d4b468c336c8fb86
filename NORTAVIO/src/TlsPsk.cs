/*
 * Holds one TLS pre-shared key and its identity in a native struct that TlsManager's add methods
 * and the reader-string conversion take by reference. The constructor allocates a fixed 32-byte
 * key buffer, which setKey fills and clear zeroes.
 */
using System;
using NORTAVIO.Internal;

namespace NORTAVIO {
    /// <summary>
    /// Pre-shared key entry with identity for TLS connections.
    /// </summary>
    public class TlsPsk {
        #region members
        internal Native_NORTAVIO_TlsPsk internalTlsPsk;
        #endregion

        #region constructor
        public TlsPsk() {
            internalTlsPsk.m_psk = new byte[32];
            clear();
        }
        #endregion

        #region methods
        /// <summary>
        /// A null key clears the entry. Any length other than 16 or 32 throws before anything is
        /// written. m_pskSize records how many buffer bytes hold the key, e.g. 16 for a 16-byte
        /// key.
        /// </summary>
        public void setKey(string identity, byte[] psk) {
            if (psk == null) {
                clear();
                return;
            }
            if (psk.Length != 16 && psk.Length != 32) {
                throw new System.ArgumentException("The key length must be either 16 or 32 bytes");
            }
            for (int i = 0; i < psk.Length; ++i) {
                internalTlsPsk.m_psk[i] = psk[i];
            }
            internalTlsPsk.m_pskSize = (UIntPtr)psk.Length;
            internalTlsPsk.m_identity = identity;
        }

        public string toReaderPskString() {
            using (var buffer = new NortavioStringBuffer()) {
                var result = NativeMethods.nortavio_TlsPsk_toReaderPskString(ref internalTlsPsk, buffer.Ptr);
                // Any nonzero native result throws; the using block disposes the buffer on both
                // paths.
                if (result != 0) {
                    throw new UnexpectedReturnValueFromNativeMethodException(result, "nortavio_TlsPsk_toReaderPskString");
                }
                return buffer.getString();
            }
        }

        /// <summary>
        /// Zeroes the whole 32-byte buffer, not just m_pskSize bytes, and resets size and identity.
        /// </summary>
        public void clear() {
            for (int i = 0; i < internalTlsPsk.m_psk.Length; ++i) {
                internalTlsPsk.m_psk[i] = 0;
            }
            internalTlsPsk.m_pskSize = (UIntPtr)0;
            internalTlsPsk.m_identity = "";
        }
        #endregion
    }
}
