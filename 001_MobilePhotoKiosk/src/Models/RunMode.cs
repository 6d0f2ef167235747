/*
 * Process-wide flags for demo, debug and beta modes, all false until code sets them.
 */
namespace MobilePhotoKiosk.Models
{
    public static class RunMode
    {
        public static bool RunInDemoMode = false;
        public static bool DebugMode = false;
        public static bool BetaMode = false;
    }
}
