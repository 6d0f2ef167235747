/*
 * Base for platform device information: identity, name, OS, screen sizes and scales. It also
 * provides helpers that make a random device id and pick a resource language from the user's
 * preferred languages.
 */
using System;
using System.Linq;
using System.Text;

namespace MelnoLia.Platform.Core
{
    public abstract class Device
    {
        protected static string KEY_DEVICEID = "MobilePhotoKioskDevId";

        public abstract string DeviceId();
        public abstract string DeviceName();
        public abstract string Platform();
        public abstract string OSVersion();

        public int ScreenLogicalWidth { get; set; }
        public int ScreenLogicalHeight { get; set; }

        public int ScreenPhisicalWidth { get; set; }
        public int ScreenPhisicalHeight { get; set; }

        public int ScreenNativeWidth { get; set; }
        public int ScreenNativeHeight { get; set; }

        public float FontScale { get; set; }
        public float Scale { get; set; }
        public float NativeScale { get; set; }

        /// <summary>
        /// Builds a 13-character id from a new GUID. Its 128 bits are padded with false bits to
        /// 130. Then, 13 times, a 5-bit group read from the front is XORed with the mirrored group
        /// from the back (i = 0 pairs bits 0-4 with bits 125-129), and the result picks one of the
        /// 32 characters in the alphabet string. Dashes are inserted at index 5 and then index 10,
        /// giving groups of 5, 4 and 4 characters.
        /// </summary>
        protected string GenerateDeviceId()
        {
            var bytes = new System.Collections.BitArray(System.Guid.NewGuid().ToByteArray());
            bytes.Length = (int)(Math.Ceiling((bytes.Length / 10.0)) * 10);
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < (bytes.Length / 2); i += 5)
            {
                var x = (bytes[i + 0] ? 1 : 0) | (bytes[i + 1] ? 1 : 0) << 1 | (bytes[i + 2] ? 1 : 0) << 2 | (bytes[i + 3] ? 1 : 0) << 3 | (bytes[i + 4] ? 1 : 0) << 4;
                var y = bytes.Length - 5 - i;
                var z = (bytes[y + 0] ? 1 : 0) | (bytes[y + 1] ? 1 : 0) << 1 | (bytes[y + 2] ? 1 : 0) << 2 | (bytes[y + 3] ? 1 : 0) << 3 | (bytes[y + 4] ? 1 : 0) << 4;
                sb.Append("0123456789ABCDEFGHJKLMNPRSTUWXYZ"[x ^ z]);
            }
            for (int i = 0; i < 2; i++)
            {
                sb.Insert(5 + (i * 5), '-');
            }
            return sb.ToString().Trim();
        }

        public abstract string PreferredLanguageCode(string[] availableLng, string defaultLng);

        /// <summary>
        /// Tries each user language in order against three tests and returns the first hit: an
        /// exact match, then the part before the first dash ("pt-BR" finds "pt"), then any resource
        /// containing that part ("zh-TW" finds "zh-Hans"). With no user languages, or no hit at
        /// all, defaultLng is returned.
        /// </summary>
        public static string GetLanguageCode(string defaultLng, string[] resources, params string[] userLanguages)
        {
            if (userLanguages == null || userLanguages.Length == 0)
                return defaultLng;

            foreach (string userLanguage in userLanguages)
            {
                string res = resources.FirstOrDefault(r => r.Equals(userLanguage));
                if (!string.IsNullOrWhiteSpace(res))
                    return res;

                if (userLanguage.Contains("-"))
                {
                    res = resources.FirstOrDefault(r => r.Equals(userLanguage.Substring(0, userLanguage.IndexOf("-"))));
                    if (!string.IsNullOrWhiteSpace(res))
                        return res;
                }

                string globUserLng = userLanguage;
                if (userLanguage.Contains("-"))
                    globUserLng = userLanguage.Substring(0, userLanguage.IndexOf("-"));

                res = resources.FirstOrDefault(r => r.Contains(globUserLng));
                if (!string.IsNullOrWhiteSpace(res))
                    return res;
            }

            return defaultLng;
        }
    }
}
