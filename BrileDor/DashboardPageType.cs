namespace BrileDor
{
    /// <summary>Dashboard view page format.
    /// </summary>
    public enum DashboardPageType
    {
        /// <summary>
        /// Dashboard page type: Web access
        /// </summary>
        DSPType_WebAccess,

        /// <summary>
        /// Dashboard page type: Windows client
        /// </summary>
        DSPType_WindowsClient,

        /// <summary>
        /// Dashboard page type: Mobile device
        /// </summary>
        DSPType_MobileDevice,

        /// <summary>
        /// Dashboard page type: Vista gadget
        /// </summary>
        DSPType_VistaGadget
    }

}
