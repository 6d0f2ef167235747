namespace MobilePhotoKiosk.Models
{
    /// <summary>
    /// Static helper class for the execution configuration of the application
    /// </summary>
    public static class RunMode
    {
        /// <summary>
        /// Defines the RunInDemoMode.
        /// </summary>
        public static bool RunInDemoMode = false;
        /// <summary>
        /// Defines the DebugMode.
        /// </summary>
        public static bool DebugMode = false;
        /// <summary>
        /// Defines the BetaMode.
        /// </summary>
        public static bool BetaMode = false;
    }
}
