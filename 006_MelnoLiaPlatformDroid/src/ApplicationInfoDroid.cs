/*
 * Reports the app's version name and version code from the Android package manager.
 */
using Android.Content.PM;
using MelnoLia.Platform.Core;

namespace MelnoLia.Platform.Droid
{
    public class ApplicationInfoDroid : ApplicationInfo
    {
        /// <summary>
        /// Looked up afresh on each access; GlobalsDroid.Initialize must have run first, else
        /// ApplicationContext is null.
        /// </summary>
        private static PackageInfo PackageInfo => GlobalsDroid.ApplicationContext.PackageManager.GetPackageInfo(GlobalsDroid.ApplicationContext.PackageName, 0);

        public override string AppVersion()
        {
            return PackageInfo.VersionName;
        }

        public override int VersionCode()
        {
            return PackageInfo.VersionCode;
        }
    }
}
