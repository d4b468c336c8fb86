/*
 * Names the native C API library behind the firmware update wrapper.
 */
namespace NORTAVIO {
    internal class NortavioService {

        internal const string LibNortavioServiceCApiName = "nortavio-service-c-api";

    } // Class NortavioService

} // Namespace NORTAVIO
