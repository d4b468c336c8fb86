namespace NORTAVIO.TagHandler
{
    /// <summary>
    /// An Interop struct corresponding to the unmanaged NORTAVIO_TagHandler_ThIso14443_4_Iso14443_4_TransponderInfo struct.
    /// </summary>
    internal struct Native_NORTAVIO_TagHandler_ThIso14443_4_Iso14443_4_TransponderInfo
    {
        internal byte m_fsci;
        internal byte m_fwi;
        internal byte m_dsi;
        internal byte m_dri;
        internal byte m_nadSupport;
        internal byte m_cidSupport;
    }
}
