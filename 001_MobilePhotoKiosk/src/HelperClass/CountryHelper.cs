/*
 * Derives the customer's country from the current workstation's Language culture and uses "pl-PL"
 * when it is missing or blank. Both properties build a CultureInfo, then a RegionInfo from its
 * LCID. One returns the region's native name and the other its two-letter ISO code. Any failure
 * returns an empty string instead of throwing.
 */
using System;
using System.Globalization;
using MobilePhotoKiosk.Models;

namespace MobilePhotoKiosk.HelperClass
{
    public static class CountryHelper
    {
        public static string UserCountry
        {
            get
            {
                try
                {
                    // For example, "de-DE" gives "Deutschland" here and "DE" from
                    // TwoLetterIsoCountryCode, while the "pl-PL" default gives the code "PL".
                    var language = String.IsNullOrWhiteSpace(Basket.Instance.CurrentWorkstation?.Language)
                        ? "pl-PL" 
                        : Basket.Instance.CurrentWorkstation.Language;
                    
                    var cultureInfo = new CultureInfo(language);
                    // A neutral culture such as "en" has no region, so this throws and the catch
                    // returns an empty string.
                    var regionInfo = new RegionInfo(cultureInfo.LCID);
                    return regionInfo.NativeName;
                }
                catch
                {
                    return "";
                }
            }
        }

        public static string TwoLetterIsoCountryCode
        {
            get
            {
                try
                {
                    var language = String.IsNullOrWhiteSpace(Basket.Instance.CurrentWorkstation?.Language)
                        ? "pl-PL"
                        : Basket.Instance.CurrentWorkstation.Language;
                    
                    var cultureInfo = new CultureInfo(language);
                    var regionInfo = new RegionInfo(cultureInfo.LCID);
                    return regionInfo.TwoLetterISORegionName;
                }
                catch
                {
                    return "";
                }
            }
        }
    }
}
