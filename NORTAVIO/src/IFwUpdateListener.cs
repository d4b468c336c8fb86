namespace NORTAVIO {
    /// <summary>
    /// Listener for firmware update specific messages (messenger).
    /// </summary>
    public interface IFwUpdateListener {

        /// <summary>
        /// A new update message arrives.
        /// </summary>
        /// <param name="message">The new update message.</param>
        void onNewFwUpdMessage(FwUpdateMessage message);

    } // Interface IFwUpdateListener


} // Namespace NORTAVIO
