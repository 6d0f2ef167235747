/*
 * Process-wide Android settings: the application context set once by Initialize, plus requested
 * image and thumbnail sizes, with thumbnails defaulting to 300 by 300.
 */
using Android.Content;

namespace MelnoLia.Platform.Droid
{
    public static class GlobalsDroid
    {
        public static Context ApplicationContext { get; private set; }

        public static int RequestedImageScreenWidth { get; set; }
        public static int RequestedImageScreenHeight { get; set; }

        public static int RequestedThumbnailWidth { get; set; } = 300;
        public static int RequestedThumbnailHeight { get; set; } = 300;

        public static void Initialize(Context context)
        {
            ApplicationContext = context;
        }
    }
}
