/*
 * Supplies Android device facts: a persistent generated id, model, platform name, OS release and
 * the preferred language picked from the current locale.
 */
using System.IO;

namespace MelnoLia.Platform.Droid
{
    public class DeviceDroid : Core.Device
    {
        private string deviceId;

        /// <summary>
        /// Generated on first use and kept in the app's files folder, so it stays the same across starts.
        /// </summary>
        public override string DeviceId()
        {
            // Later calls on this instance return the cached id without touching storage.
            if (!string.IsNullOrEmpty(deviceId))
                return deviceId;

            var storage = new StorageDroid();
            string file = Path.Combine(storage.GetStoragePath(), KEY_DEVICEID);
            if (File.Exists(file))
                deviceId = File.ReadAllText(file).Trim();
            // A missing file or one holding only whitespace both lead to a new id, which is then
            // written back.
            if (string.IsNullOrEmpty(deviceId))
            {
                deviceId = GenerateDeviceId();
                storage.PreserveText(deviceId, "", KEY_DEVICEID, true);
            }
            return deviceId;
        }

        public override string DeviceName()
        {
            return Android.OS.Build.Model;
        }

        public override string Platform()
        {
            return "Android";
        }

        public override string OSVersion()
        {
            return Android.OS.Build.VERSION.Release;
        }

        public override string PreferredLanguageCode(string[] availableLng, string defaultLng)
        {
            // The locale's tag, such as en-US, is passed for matching against the available codes.
            return GetLanguageCode(defaultLng, availableLng, Java.Util.Locale.Default.ToLanguageTag());
        }
    }
}
