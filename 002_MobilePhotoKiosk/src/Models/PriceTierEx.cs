/*
 * Adds display-only values to a price tier: a positive PromotionalPrice turns the price red and
 * shows the discount info, otherwise the theme's base font color is used; the three text
 * properties are filled in by callers.
 */
using System.Xml.Serialization;
using Xamarin.Forms;

namespace MobilePhotoKiosk.Models
{
    public class PriceTierEx : Platform.Service.CommandService.PriceTier
    {
        [XmlIgnore]
        public Color PriceTextColor  => PromotionalPrice > 0 ? Color.Red : HelperClass.UIManager.MotiveBaseFontColor;
        [XmlIgnore]
        public bool ShowDisountInfo => PromotionalPrice > 0;
        [XmlIgnore]
        public string BundleInfo { get; set; }
        [XmlIgnore]
        public string PriceWithCurrencyInfo { get; set; }
        [XmlIgnore]
        public string OldPriceWithCurrencyInfo { get; set; }
    }
}
