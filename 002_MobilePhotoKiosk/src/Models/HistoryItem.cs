/*
 * Keeps a persisted list of past orders and derives display text from each entry. HistoryManager
 * is a lazily created singleton: the first read of Instance restores it from
 * HelperClass.Factory.StorageInstance or starts empty, and Add, ChangeHistoryData and
 * NoticePayment each write the whole manager back through Save at once. HistoryItem's XmlIgnore
 * properties only compute values from the stored fields, and NotFirstOnTheList looks up the item's
 * position in the singleton's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
        /// <summary>
        /// These four setters store into private fields that have no public getter, so callers can
        /// set them but not read them back.
        /// </summary>
        public bool IsPaidOrder {  set => IsPaid = value; }
        public bool ValueIsVisible { set => ValueVisible = value; }
        public string ShopName { get;  set; }
        public string DeliveryMethod { get; set; }
        public string PaymentMethod { get; set; }
        public bool HasShipping { set => hasShipping = value; }
        public bool HasOnlinePayment { set => hasOnlinePayment = value; }
        /// <summary>
        /// False for each entry made by Add; only NoticePayment sets it true, and ValueInfo picks
        /// its template from it.
        /// </summary>
        public bool WasPayedOnline { get; set; }
        public string OrderToken { get; set; }
        public string SalesChannel { get; set; }

        /// <summary>
        /// Gives text shaped like "Shop (Channel) - yyyy-MM-dd HH:mm" with 24-hour time; a null
        /// ShopName or SalesChannel is concatenated as empty text.
        /// </summary>
        [XmlIgnore]
        public string DateAndEventString =>(ShopName + " (" + SalesChannel+ ") - "+Date.ToString("yyyy-MM-dd HH:mm"));
 
        [XmlIgnore]
        public Color BackgroundColor { get { return Color.Transparent; } }
        [XmlIgnore]
        public string ValueInfo {
            get 
            {
                if (!WasPayedOnline)
                {
                    return string.Format(Languages.LocalLng.HistoryItem.NotPaidFormatted, Value, ValueUnit);
                }
                else
                {
                    return string.Format(Languages.LocalLng.HistoryItem.PaidFormatted, Value, ValueUnit);
                }
            }
        }

        [XmlIgnore]
        public string ValueWithCurrency
        {
            get
            {
                // Fixed two decimals: Value 12.5 with ValueUnit "USD" yields "12.50 USD", using
                // the current culture's decimal separator.
                return $"{Value:f02} {ValueUnit}";
            }
        }

        [XmlIgnore]
        public string OrderInfo => string.Format(Languages.LocalLng.HistoryItem.OrderInfo, OrderId);
        /// <summary>
        /// Null, empty or whitespace-only values show as "-".
        /// </summary>
        [XmlIgnore]
        public string DeliveryMethodInfo => string.IsNullOrWhiteSpace(DeliveryMethod) ? "-" : DeliveryMethod;
        [XmlIgnore]
        public string PaymentMethodInfo => string.IsNullOrWhiteSpace(PaymentMethod) ? "-" : PaymentMethod;

        [XmlIgnore]
        public string PaymentAndDeliveryInfo
        {
            get
            {
                return $"{ Languages.LocalLng.HistoryItem.DeliveryInfo} {DeliveryMethodInfo}   {Languages.LocalLng.HistoryItem.PaymentInfo} {PaymentMethodInfo}";
            }
        }

        [XmlIgnore]
        public string PhotosInfo => string.Format(Languages.LocalLng.HistoryItem.PhotosInfo, PhotosCount);

        bool IsPaid;
        bool ValueVisible;
        bool hasShipping;
        bool hasOnlinePayment;

        [XmlIgnore]
        public bool NotFirstOnTheList
        {
            get
            {
                // True for every item except the last in Items: with 3 items, indices 0 and 1 give
                // true and index 2 gives false. HistoryItem does not override Equals, so IndexOf
                // matches by reference.
                return HistoryManager.Instance.Items.IndexOf(this) < (HistoryManager.Instance.Items.Count -1);
            }
        }
    }

    public class HistoryManager
    {
        static HistoryManager instance;
        List<HistoryItem> items;

        public List<HistoryItem> Items
        {
            get => items ?? (items = new List<HistoryItem>());
        }

        static HistoryManager RestoreOrCreate()
        {
            return HelperClass.Factory.StorageInstance.Restore<HistoryManager>() ?? new HistoryManager();
        }
        public static HistoryManager Instance
        {
            get
            {
                // Restore is tried only while instance is null; a fresh empty manager is not
                // stored until a mutating call saves it.
                instance = instance ?? RestoreOrCreate();

                return instance;
            }
        }

        public void Save()
        {
            HelperClass.Factory.StorageInstance.Preserve(this);
        }

        public void ChangeHistoryData(string orderToken, string deliveryMethod, string paymentMethod, bool hasShipping, bool hasOnlinePayment, decimal v)
        {
            // Only the first item with an equal OrderToken is updated; an unknown token returns
            // without changing or saving anything, and WasPayedOnline is never touched here.
            var item = Items.FirstOrDefault(o => o.OrderToken == orderToken);
            if (item == null) return;
            item.Value = v;
            item.DeliveryMethod = deliveryMethod;
            item.PaymentMethod = paymentMethod;
            item.HasShipping = hasShipping;
            item.HasOnlinePayment = hasOnlinePayment;
            Save();
        }
        public void NoticePayment(string orderToken)
        {
            var item = Items.FirstOrDefault(o => o.OrderToken == orderToken);
            if (item == null)
                return;
            item.WasPayedOnline = true;
            Save();
        }

        internal void Add(string shopName, string salesChannel, DateTime date, string orderNo, string currencySymbol, string deliveryMethod, string paymentMethod, bool hasShipping, bool hasOnlinePayment, int sentPrint, decimal v, string orderToken)
        {
            // Appends at the end, so the most recently added entry is the one NotFirstOnTheList
            // reports false for.
            Items.Add(new HistoryItem
            {
                Date = date,
                IsPaidOrder = true,
                OrderId = orderNo,
                PhotosCount = sentPrint,
                Value = v,
                ValueIsVisible = true,
                ValueUnit = currencySymbol,
                ShopName = shopName,
                SalesChannel = salesChannel,
                DeliveryMethod = deliveryMethod,
                PaymentMethod = paymentMethod,
                HasShipping = hasShipping,
                HasOnlinePayment = hasOnlinePayment,
                WasPayedOnline = false,
                OrderToken = orderToken
            });
            Save();
        }
    }
}
