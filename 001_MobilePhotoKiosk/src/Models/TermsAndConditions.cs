using Plugin.Settings;


namespace MobilePhotoKiosk.Models
{
    /// <summary>
    /// Show Terms and conditions
    /// </summary>
    public static class TermsAndConditions
    {
        public static string TermsVersion;
        private static string PolishTerms;
        private static string EnglishTerms;


        public static string Terms => App.AppLanguage == "pl" ? PolishTerms : EnglishTerms;


        public static bool NeedsToShowTerms => TermsVersion != CrossSettings.Current.GetValueOrDefault("TermsAndConditions", string.Empty);


        public static void NoticeAcceptance() => CrossSettings.Current.AddOrUpdateValue("TermsAndConditions", TermsVersion);
    }
}
