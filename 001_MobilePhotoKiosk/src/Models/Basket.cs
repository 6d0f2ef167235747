/*
 * Keeps a single shared basket of print orders and reprices it after every change. Photo items,
 * multi-photo group members and photo-less fee items all live in one observable list. The Add,
 * Remove and quantity methods edit that list and then call recalculatePrices, which writes
 * per-product quantity totals into the products for volume pricing and hides or shows fee items
 * against the photo subtotal. Items flagged WaitingForRefresh stay out of the ready views until
 * RefreshItemsFromAlbum or RefreshItemsFromGallery matches them to a photo again, so
 * InitializeRefresh runs first. The getters compute totals, currency and the slowest production
 * time from the same list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MobilePhotoKiosk.HelperClass;
using MelnoLia.Forms;
using MelnoLia.Platform.Core;
using Platform.Service.CommandService;
using Xamarin.Forms;
using Item = Platform.Service.CommandService.Item;
using WorkStation = Platform.Service.CommandService.WorkStation;

namespace MobilePhotoKiosk.Models
{
    public class Basket : ObservableObject
    {
        #region Serializables elements

        public static string BasketItemsPropertyName = nameof(BasketItems);
        /// <summary>
        /// Holds every item, including hidden fee items, hidden multi-photo positions and items
        /// waiting for refresh; the public views filter it.
        /// </summary>
        private TrulyObservableCollection<BasketItem> BasketItems { get; } = new TrulyObservableCollection<BasketItem>();

        private static Basket instance;

        #endregion

        #region Workstation activity items

        /// <summary>
        /// Product given to photos added through AddNewItem and AddNewMultiPhotoItem, and part of
        /// the key used to find an existing item for a photo.
        /// </summary>
        private Item currentProduct;

        public Item CurrentProduct
        {
            get => currentProduct;
            set => Set(ref currentProduct, value);
        }

        private WorkStation currentWorkstation;

        public WorkStation CurrentWorkstation
        {
            get => currentWorkstation;
            set => Set(ref currentWorkstation, value);
        }

        #endregion

        /// <summary>
        /// Items are matched by photo path and CurrentProduct, so only items of the current product
        /// are re-bound to the new photo object and made visible again; unmatched items stay
        /// waiting.
        /// </summary>
        public void RefreshItemsFromAlbum(Album album)
        {
            foreach (var photo in album.Photos)
            {
                foreach (var basketItem in BasketItems.Where(i => i.Path.Equals(photo.Path) && i.Product.Equals(CurrentProduct)).ToList())
                {
                    basketItem.Replace(photo);
                    basketItem.WaitingForRefresh = false;
                }
            }
        }

        /// <summary>
        /// Builds a new collection on every read, keeping items that are neither waiting for
        /// refresh nor hidden; totals, indexes and price grouping all go through this view.
        /// </summary>
        public TrulyObservableCollection<BasketItem> ReadyBasketItems
        {
            get
            {
                var ret = new TrulyObservableCollection<BasketItem>();
                foreach (var basket in BasketItems.Where(b => !b.WaitingForRefresh && !b.HideInBasket))
                    ret.Add(basket);
                return ret;
            }
        }

        public TrulyObservableCollection<Photo> BasketPhotos
        {
            get
            {
                var ret = new TrulyObservableCollection<Photo>();
                foreach (var basket in ReadyBasketItems)
                    ret.Add(basket.Photo);
                return ret;
            }
        }

        public ContactData ContactDetails => ContactData.Instance;


        /// <summary>
        /// Created on first access and shared afterwards; BasketItem reads the currency and its
        /// list position through it.
        /// </summary>
        public static Basket Instance => instance ?? (instance = new Basket());

        /// <summary>
        /// Lets BasketItem.NotFirstOnTheList treat the second item as the first one when the item
        /// ahead of it is hidden.
        /// </summary>
        public bool IsFirstHidden =>
        BasketItems != null &&
        BasketItems.Count != 0 &&
        BasketItems[0].HideInBasket;

        /// <summary>
        /// Runs after every change to quantities. Hidden and waiting items are left out of the
        /// grouping, so hidden multi-photo positions do not add to a product's volume.
        /// </summary>
        private void recalculatePrices()
        {
            foreach (var group in ReadyBasketItems.ToLookup(i => i.Product.Id, i => i))
            {
                // Example: two items of one product with quantities 2 and 3 give 5, which is
                // written into each item's Product.
                var quantityOfProduct = group.Sum(e => e.Quantity);
                // Stays null until an item's LocalPrice differs after the total was written; from
                // that item on, every item in the group raises its price notifications.
                var needReconfigure = default(bool?);

                foreach (var basketItem in group)
                {
                    var priceBefore = basketItem.Product.LocalPrice;

                    basketItem.Product.TotalQuantityOfThisProduct = quantityOfProduct;

                    if (!needReconfigure.HasValue && priceBefore != basketItem.Product.LocalPrice)
                        needReconfigure = true;

                    if (needReconfigure.HasValue)
                        basketItem.RefreshPrice();
                }
            }

            // Only visible photo items count toward the minimum, so fee items never help reach it.
            var totalPhotoPrice = GetTotalPriceForOnlyPhotoElements();
            // Hidden fees are iterated too, so a fee hidden earlier is shown again when the
            // subtotal drops.
            foreach (var notPhotosEl in GetAllNonPhotosElement())
            {
                // Example: with MinimalOrderValue 20 and removal allowed, a photo subtotal of 25
                // hides the fee and 19.99 shows it again; a minimum of zero never hides it.
                if (totalPhotoPrice >= notPhotosEl.Product.MinimalOrderValue && 
                    notPhotosEl.Product.RemoveObligatoryIfMinimumReached &&
                    notPhotosEl.Product.MinimalOrderValue > decimal.Zero)
                {
                    notPhotosEl.HideInBasket = true;
                }
                else
                {
                    notPhotosEl.HideInBasket = false;
                }
            }
        }

        /// <summary>
        /// Both platforms match on photo path plus CurrentProduct; any other platform throws.
        /// </summary>
        private BasketItem itemForSourcePhoto(Photo photo)
        {
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    return BasketItems.FirstOrDefault(i => i.Path.Equals(photo.Path) && i.Product.Equals(CurrentProduct));
                case Device.Android:
                    return BasketItems.FirstOrDefault(i => i.Path.Equals(photo.Path) && i.Product.Equals(CurrentProduct));
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }





        #region Actions

        /// <summary>
        /// Fee items carry no photo, which the BasketItem constructor accepts only when
        /// isObligatory is true.
        /// </summary>
        public void AddNewNoPhotosItem(Product product, int quantity, bool isObligatory)
        {
            BasketItems.Add(new BasketItem(null, product, isObligatory) { Quantity = quantity });
            recalculatePrices();
        }

        /// <summary>
        /// Null photos are ignored. A photo already in the basket with the current product has its
        /// quantity raised instead of getting a second item.
        /// </summary>
        public void AddNewItem(Photo photo, int quantity = 1)
        {
            if (photo == null)
                return;

            var existing = itemForSourcePhoto(photo);

            if (existing == null)
                BasketItems.Add(new BasketItem(photo, CurrentProduct) {Quantity = quantity});
            else
                existing.Quantity += quantity;

            recalculatePrices();
        }

        /// <summary>
        /// Each call adds a separate item that shares groupId with its siblings; only the group
        /// image stays visible, and the other positions are hidden and so left out of ready views
        /// and prices.
        /// </summary>
        public void AddNewMultiPhotoItem(Photo photo, Guid groupId, string positionName, bool isGroupImage, int quantity = 1)
        {
            if (photo == null)
                return;

            BasketItems.Add(new BasketItem(photo, CurrentProduct) { Quantity = quantity ,
                MultiPositionName = positionName,
                LocalGroupId = groupId,
                HideInBasket = !isGroupImage
            });

            recalculatePrices();
        }

        /// <summary>
        /// Only photo items are marked; fee items have no photo to re-bind and stay in the ready
        /// views.
        /// </summary>
        public void InitializeRefresh()
        {
            foreach (var basket in BasketItems.Where(i => !i.IsNoPhotoElement))
            {
                basket.WaitingForRefresh = true;
            }
        }

        public void RemoveZeros()
        {
            int a = 0;
            // The index advances only when nothing was removed, because a removal shifts the next
            // item into the current slot.
            while (a < BasketItems.Count)
            {
                var item = BasketItems[a];
                if (item.Quantity == 0)
                    BasketItems.Remove(item);
                else
                    a++;
            }
        }

        /// <summary>
        /// Removes everything and resets InBasketUsed on each photo; prices are not recalculated.
        /// </summary>
        public void Clear()
        {
            int a = 0;
            // a never advances, so the item at index 0 is removed until the list is empty.
            while (a < BasketItems.Count)
            {
                var item = BasketItems[a];
                if (!item.IsNoPhotoElement)
                    item.Photo.InBasketUsed = 0;
                BasketItems.Remove(item);
            }
        }

        public void RefreshItemsFromGallery()
        {
            foreach (var album in Factory.GalleryInstance.Albums)
            {
                RefreshItemsFromAlbum(album);
            }
        }

        /// <summary>
        /// For multi-photo products every item with the same LocalGroupId is removed, the passed
        /// item included; each photo's InBasketUsed drops by one and never below zero.
        /// </summary>
        public void Remove(BasketItem item)
        {
            if (item.Product.IsMultiPhotoProduct)
            {
                List<BasketItem> removeItems = BasketItems.Where(b => b.LocalGroupId.Equals(item.LocalGroupId)).ToList();
                int i = 0;
                // i stays 0 because each pass removes the head of removeItems, so the loop ends
                // when that list is empty.
                while (removeItems.Count() > 0)
                {
                    BasketItem toRemove = removeItems[i];
                    toRemove.Quantity = 0;

                    if (!toRemove.IsNoPhotoElement)
                        toRemove.Photo.InBasketUsed = Math.Max(toRemove.Photo.InBasketUsed-1, 0);

                    BasketItems.Remove(toRemove);
                    removeItems.Remove(toRemove);
                }
            }
            else
            {
                item.Quantity = 0;
                if (!item.IsNoPhotoElement)
                    item.Photo.InBasketUsed = Math.Max(item.Photo.InBasketUsed - 1, 0);
                BasketItems.Remove(item);
            }

            recalculatePrices();
        }

        /// <summary>
        /// The 99 check looks only at the tapped item; group members each go up by one, and Add
        /// caps each at BasketItem.MAX_QUANTITY_LIMIT.
        /// </summary>
        public void AddQuantity(BasketItem item)
        {
            if (item.Quantity == 99)
                return;

            if (item.Product.IsMultiPhotoProduct)
            {
                foreach (BasketItem b in BasketItems.Where(b => b.LocalGroupId.Equals(item.LocalGroupId)))
                {
                    b.Add(1);
                }
            }
            else
                item.Add(1);

            recalculatePrices();
        }

        /// <summary>
        /// Quantities stop at 1 here; dropping an item is left to Remove.
        /// </summary>
        public void SubQuantity(BasketItem item)
        {
            if (item.Quantity == 1)
                return;

            if (item.Product.IsMultiPhotoProduct)
            {
                foreach (BasketItem b in BasketItems.Where(b => b.LocalGroupId.Equals(item.LocalGroupId)))
                {
                    b.Add(-1);
                }
            }
            else
                item.Add(-1);
            recalculatePrices();
        }

        #endregion

        #region Getters

        /// <summary>
        /// The index refers to ReadyBasketItems, not the full list; an out-of-range index gives 0.
        /// </summary>
        public int GetQuantity(int currentIndex)
        {
            if (currentIndex < 0 || currentIndex >= ReadyBasketItems.Count)
                return 0;
            return ReadyBasketItems[currentIndex].Quantity;
        }

        public int GetTotalQuantity()
        {
            return ReadyBasketItems.Sum(b => b.Quantity);
        }

        /// <summary>
        /// Scans all items, hidden and waiting ones included. Example: ready times 24 and 72 pick
        /// time72h.png; on Android a slowest time of -1 maps to timeNoneh.png. An empty basket
        /// returns null.
        /// </summary>
        public ImageSource GetMaxRealizationTime()
        {
            var slowest = BasketItems.OrderByDescending(b => b.Product.ReadyTimeH).FirstOrDefault();
            if (slowest == null)
                return null;

            string fileName = $"time{slowest.Product.ReadyTimeH}h.png";
            if (Device.RuntimePlatform == Device.Android && slowest.Product.ReadyTimeH == -1)
                fileName = $"timeNoneh.png";

            return ImageSourceManager.GetImageSource(fileName, false);
        }

        /// <summary>
        /// Hidden fee items are not charged in this total.
        /// </summary>
        public decimal GetTotalPrice()
        {
            return ReadyBasketItems.Sum(b => b.Product.LocalPrice * b.Quantity);
        }

        public decimal GetTotalPriceForOnlyPhotoElements()
        {
            return ReadyBasketItems.Where(b => !b.IsNoPhotoElement).Sum(b => b.Product.LocalPrice * b.Quantity);
        }

        public string GetCurrency()
        {
            // Null until CurrentWorkstation is set.
            return CurrentWorkstation?.CurrencySymbol;
        }

        /// <summary>
        /// Waiting items are excluded but hidden ones are kept; sorting by product id keeps items
        /// of one product adjacent.
        /// </summary>
        public List<BasketItem> GetPhotos()
        {
            return BasketItems.Where(b => !b.WaitingForRefresh && !b.IsNoPhotoElement).OrderBy(b => b.Product.Id).ToList();
        }

        public List<BasketItem> GetAllHiddenNonPhotosElement()
        {
            return BasketItems.Where(b => !b.WaitingForRefresh && b.IsNoPhotoElement && b.HideInBasket).OrderBy(b => b.Product.Id).ToList();
        }

        public List<BasketItem> GetAllNonPhotosElement()
        {
            return BasketItems.Where(b => !b.WaitingForRefresh && b.IsNoPhotoElement).OrderBy(b => b.Product.Id).ToList();
        }

        /// <summary>
        /// Gives -1 when the item is not in the basket; BasketItem.NotFirstOnTheList relies on this
        /// index.
        /// </summary>
        public int IndexOnList(BasketItem basketItem)
        {
            return BasketItems.IndexOf(basketItem);
        }
        #endregion
    }
}
