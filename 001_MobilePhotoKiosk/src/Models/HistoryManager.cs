/*
 * Keeps the list of past orders as one shared object, restored from storage on first access to
 * Instance. Add appends an item and NoticePayment marks one as paid online, and each of them saves
 * the whole manager right away.
 */
using System.Collections.Generic;
using MobilePhotoKiosk.HelperClass;
using System.Linq;
using Platform.Service.CommandService;
using System;

namespace MobilePhotoKiosk.Models
{
    public class HistoryManager
    {
        private static HistoryManager instance;
        private List<HistoryItem> items;

        

        public List<HistoryItem> Items
        {
            // Never returns null; a missing list is replaced by an empty one on first read.
            get => items ?? (items = new List<HistoryItem>());
            set => items = value;
        }

        private static HistoryManager RestoreOrCreate()
        {
            var restored = Factory.StorageInstance.Restore<HistoryManager>();
            return restored ?? new HistoryManager();
        }

        public static HistoryManager Instance
        {
            get
            {
                instance = instance ?? RestoreOrCreate();
                return instance;
            }
        }

        public void Save()
        {
            Factory.StorageInstance.Preserve(this);
        }

        public void NoticePayment(string orderToken)
        {
            // Matches on OrderToken and changes only the first match. An unknown token leaves the
            // list as it is and skips the save.
            var item = Items.FirstOrDefault(o => o.OrderToken == orderToken);
            if (item == null) return;

            item.WasPayedOnline = true;
            Save();
        }

        /// <summary>
        /// New entries always start with WasPayedOnline false; NoticePayment sets it later. Items
        /// are appended at the end, so the list keeps the order in which entries were added.
        /// </summary>
        internal void Add(string shopName, DateTime date, string orderNo, string currencySymbol, string deliveryMethod, bool hasShipping, bool hasOnlinePayment, int sentPrint, decimal v, string orderToken)
        {
            HistoryItem item = new HistoryItem()
            {
                Date = date,
                IsPaidOrder = true,
                OrderId = orderNo,
                PhotosCount = sentPrint,
                Value = v,
                ValueIsVisible = true,
                ValueUnit = currencySymbol,
                ShopName = shopName,
                DeliveryMethod = deliveryMethod,
                HasShipping = hasShipping,
                HasOnlinePayment = hasOnlinePayment,
                WasPayedOnline = false,
                OrderToken = orderToken

            };
            Items.Add(item);
            Save();
        }
    }
}
