/*
 * Base for platform device information: abstract members supply the ID, name, platform, OS version
 * and preferred language, while settable properties carry screen sizes and scales.
 * GenerateDeviceId builds a short random identifier from a new GUID for subclasses, and
 * GetLanguageCode picks a resource language from the user's preferences.
 */
using System;
using System.Collections;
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
        public abstract string PreferredLanguageCode(string[] availableLng, string defaultLng);


        public int ScreenLogicalWidth { get; set; }
        public int ScreenLogicalHeight { get; set; }
        public int ScreenPhisicalWidth { get; set; }
        public int ScreenPhisicalHeight { get; set; }
        public int ScreenNativeWidth { get; set; }
        public int ScreenNativeHeight { get; set; }
        public float FontScale { get; set; }
        public float Scale { get; set; }
        public float NativeScale { get; set; }
        public bool IgnoreHeightMargin { get; set; }


        protected string GenerateDeviceId()
        {
            var ba = new BitArray(Guid.NewGuid().ToByteArray());
            // A GUID has 128 bits; rounding up to 130 appends two false bits so the bits split
            // evenly into 5-bit groups.
            ba.Length = (int) (Math.Ceiling(ba.Length/10.0) * 10);
            var text = new StringBuilder();
            int idxCode;
            // Runs for idx 0, 5, ..., 60 and produces 13 characters. Each step XORs a 5-bit group
            // from the front with its mirror group from the back (idx 0 pairs with bits 125-129),
            // giving a value from 0 to 31 that indexes the 32-character alphabet.
            for (var idx = 0; idx < ba.Length/2; idx += 5)
            {
                idxCode = (ba[idx + 0] ? 1 : 0) << 0 |
                          (ba[idx + 1] ? 1 : 0) << 1 |
                          (ba[idx + 2] ? 1 : 0) << 2 |
                          (ba[idx + 3] ? 1 : 0) << 3 |
                          (ba[idx + 4] ? 1 : 0) << 4;
                var idx2 = ba.Length - 5 - idx;
                idxCode ^= (ba[idx2 + 0] ? 1 : 0) << 0 |
                           (ba[idx2 + 1] ? 1 : 0) << 1 |
                           (ba[idx2 + 2] ? 1 : 0) << 2 |
                           (ba[idx2 + 3] ? 1 : 0) << 3 |
                           (ba[idx2 + 4] ? 1 : 0) << 4;
                text.Append("0123456789ABCDEFGHJKLMNPRSTUWXYZ"[idxCode]);
            }

            // Inserting at 5 and then at 10, after the first dash has shifted the text, gives the
            // shape XXXXX-XXXX-XXXX, 15 characters long.
            for (var idx2 = 0; idx2 < 2; idx2++)
            {
                text.Insert(5 + idx2*5, '-');
            }

            return text.ToString().Trim();
        }

        public static string GetLanguageCode(string defaultLng, string[] resources, params string[] userLanguages)
        {
            if (userLanguages == null || userLanguages.Length == 0)
            {
                return defaultLng;
            }

            // Each user language is tried in order through three steps: an exact match, then the
            // part before '-' matched exactly, then any resource containing that part. For
            // example, user 'pt-PT' with resources ['en','pt-BR'] fails both exact steps and
            // returns 'pt-BR'.
            foreach (var userLanguage in userLanguages)
            {
                var langCode = resources.FirstOrDefault(r => r.Equals(userLanguage));
                if (!string.IsNullOrWhiteSpace(langCode))
                {
                    return langCode;
                }

                if (userLanguage.Contains("-"))
                {
                    langCode = resources.FirstOrDefault(r => r.Equals(userLanguage.Substring(0, userLanguage.IndexOf("-"))));
                    if (!string.IsNullOrWhiteSpace(langCode))
                    {
                        return langCode;
                    }
                }

                var globUserLng = userLanguage;
                if (userLanguage.Contains("-"))
                {
                    globUserLng = userLanguage.Substring(0, userLanguage.IndexOf("-"));
                }

                langCode = resources.FirstOrDefault(r => r.Contains(globUserLng));

                if (!string.IsNullOrWhiteSpace(langCode))
                {
                    return langCode;
                }
            }

            return defaultLng;
        }
    }
}
