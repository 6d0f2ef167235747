/*
 * Platform hook that reports the running app's version as text.
 */
namespace MelnoLia.Platform.Core
{
    public abstract class ApplicationInfo
    {
        public abstract string AppVersion();
    }
}
