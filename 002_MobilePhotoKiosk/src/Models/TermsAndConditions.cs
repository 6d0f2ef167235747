using Plugin.Settings;

namespace MobilePhotoKiosk.Models
{
    /// <summary>
    /// Class that contains all terms and confitions
    /// </summary>
    public static partial class TermsAndConditions
    {
        /// <summary>
        /// Gets HTML content of terms and conditions
        /// </summary>
        public static string Terms
        {
            get
            {
                return App.AppLanguage == "pl" ? PolishTerms : EnglishTerms;
            }
        }

        /// <summary>
        /// Checks if terms and conditions needs to be accepted by user
        /// </summary>
        public static bool NeedsToShowTerms
        {
            get
            {
                return TermsVersion != CrossSettings.Current.GetValueOrDefault("TermsAndConditions", string.Empty, null);
            }
        }

        /// <summary>
        /// Notice terms and conditions acceptance
        /// </summary>
        public static void NoticeAcceptance()
        {
            CrossSettings.Current.AddOrUpdateValue("TermsAndConditions", TermsVersion, null);
        }
    }
}
