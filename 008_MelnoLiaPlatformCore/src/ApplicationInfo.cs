/*
 * Platform-supplied application version, both as text and as a numeric code.
 */
namespace MelnoLia.Platform.Core
{
    public abstract class ApplicationInfo
    {
        public abstract string AppVersion();
        public abstract int VersionCode();
    }
}
