using System;
using System.Linq;
using System.Text;
using NORTAVIO.Internal;

namespace NORTAVIO {
    /// <summary>
    /// Provides static interface function for providing encryption settings for using TLS.
    /// </summary>
    public class TlsManager {
        #region General settings
        /// <summary>
        /// Reads TLS version from string and sets them for further encryption.
        /// Following values can be provided: SSLv3, TLSv1.0, TLSv1.1, TLSv1.2, TLSv1.3
        /// The special version string "!ACTIVE" can be used to specify that the according 
        /// limit is not used. If it does not make sense the final version setting
        /// are corrected to a sensitive version. Use <see cref="lastError()"/> and <see cref="lastErrorText()"/>
        /// if result is not <c>NORTAVIO.RETURN_OK</c>.
        /// </summary>
        public static int setTlsVersions(string minVersion, string maxVersion) {
            return NativeMethods.nortavio_TlsManager_setTlsVersions(minVersion, maxVersion);
        }

        /// <summary>
        /// Reads TLS cipher list TLS 1.2 and sets them for further encryption.
        /// This string uses openssl style - read in https://www.openssl.org/docs/manmaster/man1/ciphers.html for further information.
        /// Use <see cref="lastError()"/> and <see cref="lastErrorText()"/> if result is not <c>NORTAVIO.RETURN_OK</c>.
        /// </summary>
        public static int setTls12CipherList(string cipherList) {
            return NativeMethods.nortavio_TlsManager_setTls12CipherList(cipherList);
        }

        /// <summary>
        /// Reads cipher suites for TLS 1.3 and sets them for further encryption.
        /// This string uses openssl style - read in https://www.openssl.org/docs/manmaster/man1/ciphers.html for further information.
        /// Use <see cref="lastError()"/> and <see cref="lastErrorText()"/> if result is not <c>NORTAVIO.RETURN_OK</c>.
        /// </summary>
        public static int setTls13CipherSuites(string cipherSuites) {
            return NativeMethods.nortavio_TlsManager_setTls13CipherSuites(cipherSuites);
        }

        /// <summary>
        /// Last type of error from TlsManager. Useful for receiving a string description with <see cref="lastErrorText()"/>.
        /// </summary>
        public static int lastError() {
            return NativeMethods.nortavio_TlsManager_lastError();
        }

        /// <summary>
        /// Returns last error as string. If the string is empty, the reason might be in the lower level of the OpenSSL library.
        /// If the <see cref="lastError()"/> does not match <see cref="NORTAVIO.RETURN_OK"/> then the cause might be
        /// any cryptographic information that is not understood.
        /// </summary>
        public static string lastErrorText() {
            var builder = new System.Text.StringBuilder(1024);
            var result = NativeMethods.nortavio_TlsManager_lastErrorText(builder, (UIntPtr)builder.Capacity);
            if (result < 0) {
                throw new UnexpectedReturnValueFromNativeMethodException(result, "nortavio_TlsManager_lastErrorText");
            }
            return builder.ToString();
        }
        #endregion

        #region [Certificate Mode only]

        /// <summary>
        /// Server uses private key file in PEM format to create TLS end point and establish connections with a client throgh NORTAVIO.
        /// </summary>
        public static int setServerPrivateKeyFile(string filename) {
            return NativeMethods.nortavio_TlsManager_setServerPrivateKeyFile(filename);
        }

        /// <summary>
        /// Server uses certificate chain file in PEM format to create TLS end point and establish connections with a client throgh NORTAVIO.
        /// </summary>
        public static int setServerCertificateChainFile(string filename) {
            return NativeMethods.nortavio_TlsManager_setServerCertificateChainFile(filename);
        }

        /// <summary>
        /// Server uses certificate chain file in PEM format to verify/autheticate the client certificate that was used to establish
        /// the connection.
        /// </summary>
        public static int setServerVerifyCaCertificateChainFile(string filename) {
            return NativeMethods.nortavio_TlsManager_setServerVerifyCaCertificateChainFile(filename);
        }

        /// <summary>
        /// The client uses the certificate chain to verify/authenticate the server certificate that presented itself while establishing
        /// the connection in PEM format. Only Filename must be passed.
        /// </summary>
        public static int setClientVerifyCaCertificateChainFile(string filename) {
            return NativeMethods.nortavio_TlsManager_setClientVerifyCaCertificateChainFile(filename);
        }

        /// <summary>
        /// Check if given private key file can be read and has no structural error.
        /// Use <see cref="lastError()"/> and <see cref="lastErrorText()"/> if result is not <c>NORTAVIO.RETURN_OK</c>.
        /// </summary>
        public static int checkServerPrivateKey(out string result) {
            var builder = new StringBuilder(1024);
            var retval = NativeMethods.nortavio_TlsManager_checkServerPrivateKey(builder, (UIntPtr)builder.Capacity);
            result = builder.ToString();
            return retval;
        }

        /// <summary>
        /// Check if given certificate file can be read and has no structural error.
        /// Use <see cref="lastError()"/> and <see cref="lastErrorText()"/> if result is not <c>NORTAVIO.RETURN_OK</c>.
        /// </summary>
        public static int checkCertificateFile(string filename, out string result) {
            var builder = new StringBuilder(1024);
            var retval = NativeMethods.nortavio_TlsManager_checkCertificateFile(filename, builder, (UIntPtr)builder.Capacity);
            result = builder.ToString();
            return retval;
        }
        #endregion

        #region [PSK Mode only]

        /// <summary>
        /// Add a PSK entry for both client and server. This requires knowledge from the reader settings to correctly set up a parameter set.
        /// </summary>
        public static int addPsk(TlsPsk psk) {
            return NativeMethods.nortavio_TlsManager_addPsk(ref psk.internalTlsPsk);
        }

        /// <summary>
        /// Add a PSK entry for server only. This requires knowledge from the reader settings to correctly set up a parameter set.
        /// </summary>
        public static int addServerPsk(TlsPsk psk) {
            return NativeMethods.nortavio_TlsManager_addServerPsk(ref psk.internalTlsPsk);
        }

        /// <summary>
        /// Add a PSK entry for client only. This requires knowledge from the reader settings to correctly set up a parameter set.
        /// </summary>
        public static int addClientPsk(TlsPsk psk) {
            return NativeMethods.nortavio_TlsManager_addClientPsk(ref psk.internalTlsPsk);
        }

        /// <summary>
        /// Completely remove the server and client PSK lookup tables.
        /// </summary>
        public static void clearPskLookupTables() {
            NativeMethods.nortavio_TlsManager_clearPskLookupTables();
        }

        /// <summary>
        /// Load server psk set and replace any older one with new set. File is encrypted, therefore
        /// the <see cref="setPskCryptoPassword"/> function must be called before this method with same string as used
        /// for encryption as password first.
        /// </summary>
        public static int loadServerPskSetFile(string filename) {
            return NativeMethods.nortavio_TlsManager_loadServerPskSetFile(filename);
        }

        /// <summary>
        /// Load client psk set and replace any older one with new set. File is encrypted, therefore
        /// the <see cref="setPskCryptoPassword"/> function must be called before this method with same string as used
        /// for encryption as password first.
        /// </summary>
        public static int loadClientPskSetFile(string filename) {
            return NativeMethods.nortavio_TlsManager_loadClientPskSetFile(filename);
        }

        /// <summary>
        /// Saves current psk set to a file. This file uses encryption and therefore
        /// the <see cref="setPskCryptoPassword"/> function must be called before this method with same string as used
        /// for encryption as password first.
        /// </summary>
        public static int saveServerPskSetFile(string filename) {
            return NativeMethods.nortavio_TlsManager_saveServerPskSetFile(filename);
        }

        /// <summary>
        /// Saves current psk set to a file. This file uses encryption and therefore
        /// the <see cref="setPskCryptoPassword"/> function must be called before this method with same string as used
        /// for encryption as password first.
        /// </summary>
        public static int saveClientPskSetFile(string filename) {
            return NativeMethods.nortavio_TlsManager_saveClientPskSetFile(filename);
        }

        /// <summary>
        /// Set global password for (de)encrypting psk sets.
        /// </summary>
        public static int setPskCryptoPassword(string password) {
            return NativeMethods.nortavio_TlsManager_setPskCryptoPassword(password);
        }
        #endregion

        #region This is an .ini file and not really meant to be used at runtime

        /// <summary>
        /// Loads everything at once from a configuration file.
        /// Do not use unless you know what you are doing, since you should not try to use an application-specific ini file
        /// in a context of your application.
        /// </summary>
        public static int loadTlsConfiguration(string filename) {
            return NativeMethods.nortavio_TlsManager_loadTlsConfiguration(filename);
        }
        #endregion
    }
}
