/*
 * Maps the current workstation's language tag, or "pl-PL" when it is blank, to culture details.
 * UserCountry gives the matching culture's native name and TwoLetterIsoCountryCode gives its
 * region code. Both return an empty string when nothing matches or any exception occurs.
 * GetSelectedCultures supplies the candidate cultures.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MobilePhotoKiosk.Models;

namespace MobilePhotoKiosk.HelperClass
{
    public static class CountryHelper
	{
		public static string UserCountry {
			get {
				try
				{
					var lng = string.IsNullOrWhiteSpace(Basket.Instance.CurrentWorkstation?.Language) ? "pl-PL" : Basket.Instance.CurrentWorkstation.Language;
					foreach (var cult in GetSelectedCultures())
					{
						// A culture's ToString yields its name, so the match against "pl-PL" is
						// exact and case-sensitive.
						if (cult.ToString() == lng)
							return cult.NativeName;
					}
					return "";
				}
				catch
				{
					return "";
				}
			}
		}
		public static string TwoLetterIsoCountryCode {
			get {
				try
				{
					// Example: "pl-PL" resolves through its LCID to the region code "PL".
					return new RegionInfo(new CultureInfo(string.IsNullOrWhiteSpace(Basket.Instance.CurrentWorkstation?.Language) ? "pl-PL" : Basket.Instance.CurrentWorkstation.Language).LCID).TwoLetterISORegionName; //Get current country abbreviation					
				}
				catch
				{
					return "";
				}
			}
		}

		public static CultureInfo[] GetSelectedCultures()
		{
			List<CultureInfo> ci = new List<CultureInfo>();

			foreach (var item in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
			{
				// Cultures with LCID 4096 are skipped, as are cultures whose region name starts
				// with a digit.
				if (item.LCID != 4096 && !char.IsDigit(new RegionInfo(item.LCID).Name[0]))
					ci.Add(item);
			}
			return ci.ToArray();
		}
    }
}
