/*
 * Sends keys to the reader through one reader handle. Each method passes the chosen key wrapper's
 * native struct by reference, or the WPA2 strings directly, to one native call. It returns that
 * call's status code unchanged.
 */
namespace NORTAVIO
{
    using NORTAVIO;

    public class KeyManagement
    {
        private int readerHandle;

        internal KeyManagement(int readerHandle)
        {
            this.readerHandle = readerHandle;
        }

        public int writeTagAuthentKeyMifare(KeyMifareClassic mifareClassicKey, byte addr)
        {
            return NativeMethods.nortavio_keyMng_writeTagAuthentKeyMifare(this.readerHandle, ref mifareClassicKey.internalKeyMifareClassic, addr);
        }

        /// <summary>
        /// index and persistent go straight to native code; the key's length and authentication
        /// mode travel inside its struct.
        /// </summary>
        public int writeTagAuthentKeyIso14443(KeyMifareDesfire mifareDesfireKey, byte index, bool persistent)
        {
            return NativeMethods.nortavio_keyMng_writeTagAuthentKeyIso14443(this.readerHandle, ref mifareDesfireKey.internalKeyMifareDesfire, index, persistent);
        }

        public int writeTagAuthentKeyUcodeDna(KeyAes key, byte index, bool persistent)
        {
            return NativeMethods.nortavio_keyMng_writeTagAuthentKeyUcodeDna(this.readerHandle, ref key.internalKeyAes, index, persistent);
        }

        public int writeTagAuthentKeyEpc(KeyEpc epcKey, bool persistent)
        {
            return NativeMethods.nortavio_keyMng_writeTagAuthentKeyEpc(this.readerHandle, ref epcKey.internalKeyEpc, persistent);
        }

        public int writeWpa2NetworkKey(string wpa2Key, string username, string password, bool persistent)
        {
            return NativeMethods.nortavio_keyMng_writeWpa2NetworkKey(this.readerHandle, wpa2Key, username, password, persistent);
        }
    }
}
