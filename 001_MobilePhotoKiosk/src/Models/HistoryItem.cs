/*
 * Records one past order for the history list and is stored along with HistoryManager. The stored
 * fields hold the order's date, shop, amount and payment state. The members marked XmlIgnore are
 * not stored; they build display text and flags on demand from the stored fields and the current
 * language.
 */
using MobilePhotoKiosk.HelperClass;
using System;
using System.Xml.Serialization;
using Xamarin.Forms;

namespace MobilePhotoKiosk.Models
{
    public class HistoryItem
    {
        public DateTime Date { get; set; }
        public string OrderId { get; set; }

        public int PhotosCount { get; set; }

        public decimal Value { get; set; }

        public string ValueUnit { get; set; }

        public bool IsPaidOrder { get; set; }

        public bool ValueIsVisible { get; set; }

        public string ShopName { get; set; }

        public string DeliveryMethod { get; set; }

        public bool HasShipping { get; set; }

        public bool HasOnlinePayment { get; set; }

        public bool WasPayedOnline { get; set; }

        public string OrderToken { get; set; }

        [XmlIgnore]
        public string DateAndEventString => $"{ShopName} - {Date.ToString("yyyy-MM-dd HH:mm")}";

        [XmlIgnore]
        public Color BackgroundColor => Color.Transparent;

        [XmlIgnore]
        public string ValueInfo => WasPayedOnline ?
            string.Format(Languages.LocalLng.HistoryItem.PaidFormatted, Value, ValueUnit) :
            string.Format(Languages.LocalLng.HistoryItem.NotPaidFormatted, Value, ValueUnit);


        [XmlIgnore]
        public string ValueWithCurrency => $"{Value:f02} {ValueUnit}";

        [XmlIgnore]
        public string OrderInfo => string.Format(Languages.LocalLng.HistoryItem.OrderInfo, OrderId);

        [XmlIgnore]
        public string PhotosInfo => string.Format(Languages.LocalLng.HistoryItem.PhotosInfo, PhotosCount);

        [XmlIgnore]
        public bool NotFirstOnTheList => HistoryManager.Instance.Items.IndexOf(this) < HistoryManager.Instance.Items.Count-1;


    }
}
