/*
 * Adds display-only members to a price tier, none of them stored in XML. Colour and discount flags
 * come from PromotionalPrice; text fields are set by other code.
 */
using System.Xml.Serialization;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using Platform.Service.CommandService;
using Xamarin.Forms;

namespace MobilePhotoKiosk.Models
{
    public class PriceTierEx : PriceTier
    {
        /// <summary>
        /// Price text is red if there is a promotion
        /// </summary>
        [XmlIgnore]
        public Color PriceTextColor => PromotionalPrice > 0 ? Color.Red : UIManager.MotiveBaseFontColor;

        [XmlIgnore]
        public bool ShowDisountInfo => PromotionalPrice > 0;

        [XmlIgnore]
        public string BundleInfo { get; set; }

        [XmlIgnore]
        public string PriceWithCurrencyInfo { get; set; }

        [XmlIgnore]
        public string OldPriceWithCurrencyInfo { get; set; }

        [XmlIgnore]
        public bool NotFirstOnTheList => StartQuantity != 1;
    }
}
