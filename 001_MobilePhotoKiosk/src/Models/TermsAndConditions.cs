/*
 * Picks the terms text by language, Polish for "pl" and English otherwise. Acceptance is stored as
 * the accepted TermsVersion, so changing that version shows the terms again.
 */
using Plugin.Settings;


namespace MobilePhotoKiosk.Models
{
    /// <summary>
    /// Show Terms and conditions
    /// </summary>
    public static partial class TermsAndConditions
    {

        public static string Terms => App.AppLanguage == "pl" ? PolishTerms : EnglishTerms;


        public static bool NeedsToShowTerms => TermsVersion != CrossSettings.Current.GetValueOrDefault("TermsAndConditions", string.Empty);


        public static void NoticeAcceptance() => CrossSettings.Current.AddOrUpdateValue("TermsAndConditions", TermsVersion);
    }
}
