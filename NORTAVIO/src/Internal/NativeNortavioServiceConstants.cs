/*
 * Holds the native message text capacity used by the marshalled update message struct.
 */
namespace NORTAVIO.Internal {


    internal class NativeNortavioServiceConstants {

        internal const int NORTAVIO_SERVICE_FW_UPDATE_MESSAGE_MESSAGE_MAX_LENGTH = 384;


    } // Class NativeNortavioServiceConstants
} // Namespace NORTAVIO.Internal
