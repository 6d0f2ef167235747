/*
 * Keeps one shared basket of photo prints and non-photo extras, reached through Instance, and
 * turns it into a draft AlvarixOrder. Every method that changes entries or quantities ends in
 * recalculatePrices, which gives each line the total quantity of its product so tier prices apply,
 * then hides or shows obligatory extras against the photo total. Other code reads the basket
 * through filtered views: ReadyBasketItems drops entries that are waiting for refresh or hidden,
 * while GetPhotos and GetAllNonPhotosElement drop only the waiting ones. GetTempOrderData combines
 * the workstation, contact data and these views into payment, delivery, charges, order lines and
 * discount, so CurrentWorkstation must be set before the coupon checks or the order builder run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelnoLia.CosmosDb.Alvarix;
using MelnoLia.Forms;
using Platform.Service.CommandService;
using MelnoLia.Platform.Core;
using Xamarin.Forms;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using Photo = MelnoLia.Platform.Core.Photo;
using Device = Xamarin.Forms.Device;
using DeliveryMethod = MelnoLia.CosmosDb.Alvarix.DeliveryMethod;

namespace MobilePhotoKiosk.Models
{
    public class Basket : ObservableObject
    {
        #region Singleton
        /// <summary>
        /// Created on first read of Instance and then shared by every caller, which is why the
        /// coupon and order methods can go through Instance instead of this.
        /// </summary>
        private static Basket instance;
        #endregion
        #region members

        public static string BasketItemsPropertyName = "BasketItems";

        private Product currentProduct;
        private WorkStation currentWorkstation;

        /// <summary>
        /// Obserwowalna lista obiektów koszyka
        /// </summary>
        private TrulyObservableCollection<BasketItem> BasketItems { get; } = new TrulyObservableCollection<BasketItem>();

        #endregion

        #region properties

        /// <summary>
        /// Obecny produkt wybrany przez użytkownika
        /// </summary>
        public Product CurrentProduct
        {
            get { return currentProduct; }
            set { Set(ref currentProduct, value); }
        }

        /// <summary>
        /// Włączony krop dla wybranego produktu
        /// </summary>
        public bool EnableCropForCurrentProduct
        {
            // Any current item that is not a Product, or an unlisted crop type, leaves crop
            // enabled.
            get
            {
                var product = CurrentProduct as Product;
                if (product != null)
                {
                    switch (product.CropType)
                    {
                        case CropType.CropAndOriginal:
                            // Crop stays on unless the POC option currently has POCN selected; a
                            // product without a POC option, or with nothing selected, also keeps
                            // crop on.
                            var pocOption = product.Options.FirstOrDefault(p => p.Id == "POC");
                            return pocOption?.CurrentItem?.Id != "POCN";
                        case CropType.OnlyOriginal: return false;
                        case CropType.OnlyCrop: return true;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Model danych punktu odbioru
        /// </summary>
        public WorkStation CurrentWorkstation
        {
            get { return currentWorkstation; }
            set { Set(ref currentWorkstation, value); }
        }

        /// <summary>
        /// Model danych kuponu rabatowego
        /// </summary>
        public CouponCode CurrentCouponCode { get; set; }

        public void RefreshItemsFromAlbum(Album album)
        {
        }

        //jeśli jest koszyk przechowujący informacje o realizacji to w aktualnym koszyku przechowywane są tylko informacje w jakiej ilości jest jakie zdjecie)
        public TrulyObservableCollection<BasketItem> ReadyBasketItems
        {
            get
            {
                // A new collection is built on every read, so adding to it does not change the
                // basket.
                var result = new TrulyObservableCollection<BasketItem>();
                foreach (var basket in BasketItems.Where(b => !b.WaitingForRefresh && !b.HideInBasket))
                {
                    result.Add(basket);
                }

                return result;
            }
        }

        public ContactData ContactDetails
        {
            get { return ContactData.Instance; }
        }

        public ParcelPoint LastParcelPoint
        {
            get { return ParcelPoint.Instance; }
        }

        #endregion

        #region Singleton
        public static Basket Instance
        {
            get
            {
                if (instance == null)
                    instance = new Basket();
                return instance;
            }
        }
        #endregion

        /// <summary>
        /// BasketItems is set by its initializer and never replaced, so the null check always
        /// passes.
        /// </summary>
        public bool IsFirstHidden => BasketItems != null && BasketItems.Count > 0 && BasketItems[0].HideInBasket;

        private void recalculatePrices()
        {
            // Lines are grouped by product id, so quantities of the same product with different
            // photos or options add up toward one price tier, e.g. lines of 2 and 3 give each line
            // a total of 5.
            foreach (var lineGroup in ReadyBasketItems.ToLookup(i => i.Product.Id, i => i))
            {
                var totalQuantityByProduct = lineGroup.Sum(e => e.Quantity);
                bool? isPriceDifferent = null;
                foreach (var basketItem in lineGroup)
                {
                    var lastPrice = basketItem.Product.LocalPrice;
                    basketItem.Product.TotalQuantityOfThisProduct = totalQuantityByProduct;
                    // Once one line's LocalPrice changes after its total is updated, that line and
                    // every later line in the group are refreshed; earlier lines in the group are
                    // not.
                    if (isPriceDifferent == null && lastPrice != basketItem.Product.LocalPrice)
                        isPriceDifferent = true;

                    if (isPriceDifferent != null)
                    {
                        //wymuszenie uwzględnienia progu cenowego
                        basketItem.RefreshPrice();
                    }
                }
            }

            // The photo total is read from ReadyBasketItems after the tier prices are updated, so
            // hidden entries and entries waiting for refresh do not count toward the threshold.
            var minimalOrderValueInBasket = GetTotalPriceForOnlyPhotoElements();
            foreach (var basketItem in GetAllNonPhotosElement())
            {
                // Example: photos worth 30 against a MinimalOrderValue of 25 hide the extra if its
                // product allows removal; a MinimalOrderValue of 0 keeps it visible at any total.
                if (minimalOrderValueInBasket >= basketItem.Product.MinimalOrderValue && basketItem.Product.RemoveObligatoryIfMinimumReached && basketItem.Product.MinimalOrderValue > 0)
                {
                    basketItem.HideInBasket = true;
                    continue;
                }

                basketItem.HideInBasket = false;
            }
        }

        private BasketItem itemForSourcePhoto(Photo photo, string additionalOptionId)
        {
            // Both supported platforms use the same lookup; any other platform throws.
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    // SingleOrDefault throws if more than one entry matches; a null
                    // additionalOptionId matches an entry with any option codes.
                    return BasketItems.SingleOrDefault(i => i.Path.Equals(photo.Path)
                        && i.Product.Equals(CurrentProduct)
                        && (additionalOptionId == null || i.AdditionalOptionCodes == additionalOptionId));

                case Device.Android:
                    return BasketItems.SingleOrDefault(i => i.Path.Equals(photo.Path)
                        && i.Product.Equals(CurrentProduct)
                        && (additionalOptionId == null || i.AdditionalOptionCodes == additionalOptionId));
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public void AddNewNoPhotosItem(Product product, int quantity, bool isObligatory)
        {
            // The entry has no photo, so it carries no Photo and is not counted by GetPhotos.
            var basketItem = new BasketItem(null, product, isObligatory) { Quantity = quantity };
            BasketItems.Add(basketItem);
            recalculatePrices();
        }

        public BasketItem AddNewItem(Photo photo, string additionalOptionId, int quantity = 1)
        {
            if (photo == null)
                return null;

            // An existing entry for the same photo, current product and option gets the extra
            // quantity instead of a second line.
            var basketItem = itemForSourcePhoto(photo, additionalOptionId);
            if (basketItem == null)
            {
                basketItem = new BasketItem(photo, CurrentProduct, false) { Quantity = quantity, AdditionalOptionCodes = additionalOptionId };
                BasketItems.Add(basketItem);
            }
            else
            {
                basketItem.Quantity += quantity;
            }

            recalculatePrices();
            return basketItem;
        }

        public BasketItem AddNewMultiPhotoItem(Photo photo, Guid groupId, string positionName, bool isGroupImage, string additionalOptionId, int quantity = 1)
        {
            if (photo == null)
                return null;

            // Every member of a multi-photo product becomes its own entry tied by groupId; only
            // the group image is visible, and recalculatePrices never changes this flag for photo
            // entries.
            var basketItem = new BasketItem(photo, CurrentProduct, false) { Quantity = quantity, MultiPositionName = positionName, LocalGroupId = groupId, HideInBasket = !isGroupImage, AdditionalOptionCodes = additionalOptionId };
            BasketItems.Add(basketItem);
            recalculatePrices();
            return basketItem;

        }

        public void InitializeRefresh()
        {
            // Marked photo entries drop out of ReadyBasketItems, GetPhotos and the totals while
            // the flag is set; non-photo extras stay counted.
            foreach (var item in BasketItems.Where(i => !i.IsNoPhotoElement))
            {
                item.WaitingForRefresh = true;
            }
        }

        public void RemoveZeros()
        {
            // The index only advances when nothing is removed, because removing shifts the next
            // entry into the same position.
            for (int i = 0; i < BasketItems.Count;)
            {
                var item = BasketItems[i];
                if (item.Quantity == 0)
                {
                    BasketItems.Remove(item);
                }
                else
                {
                    i++;
                }
            }
        }

        public void Clear()
        {
            // The loop always removes the entry at position 0; photo entries first have their
            // photo's InBasketUsed count reset to 0.
            for (int i = 0; i < BasketItems.Count;)
            {
                var item = BasketItems[i];
                if (!item.IsNoPhotoElement)
                {
                    item.Photo.InBasketUsed = 0;
                }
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

        public void Remove(BasketItem item)
        {
            if (item.Product.IsMultiPhotoProduct)
            {
                // A multi-photo product is removed as a whole group, found by LocalGroupId; each
                // member's InBasketUsed count drops by 1 and never goes below 0.
                var itemsToRemove = BasketItems.Where(b => b.LocalGroupId.Equals(item.LocalGroupId)).ToList();
                var index = 0;
                // The list shrinks by one on every pass, so index 0 always points at the next
                // member.
                while (itemsToRemove.Count() > 0)
                {
                    var element = itemsToRemove[index];
                    element.Quantity = 0;
                    if (!element.IsNoPhotoElement)
                    {
                        element.Photo.InBasketUsed = Math.Max(element.Photo.InBasketUsed - 1, 0);
                    }
                    BasketItems.Remove(element);
                    itemsToRemove.Remove(element);
                }
            }
            else
            {
                item.Quantity = 0;
                if (!item.IsNoPhotoElement)
                {
                    item.Photo.InBasketUsed = Math.Max(item.Photo.InBasketUsed - 1, 0);
                }
                BasketItems.Remove(item);
            }

            recalculatePrices();
        }

        public void AddQuantity(BasketItem item)
        {
            // Quantity is capped at 99; for a multi-photo group, every member sharing the
            // LocalGroupId changes by the same step.
            if (item.Quantity == 99)
                return;

            if (item.Product.IsMultiPhotoProduct)
            {
                foreach (var basketItem in BasketItems.Where(b => b.LocalGroupId.Equals(item.LocalGroupId)))
                {
                    basketItem.Add(1);
                }
            }
            else
            {
                item.Add(1);
            }
            recalculatePrices();
        }

        public void SubQuantity(BasketItem item)
        {
            // Quantity never goes below 1 through this method; Remove is the way to take an entry
            // out.
            if (item.Quantity == 1)
                return;

            if (item.Product.IsMultiPhotoProduct)
            {
                foreach (var basketItem in BasketItems.Where(b => b.LocalGroupId.Equals(item.LocalGroupId)))
                {
                    basketItem.Add(-1);
                }
            }
            else
            {
                item.Add(-1);
            }
            recalculatePrices();
        }

        public int GetTotalQuantity()
        {
            return ReadyBasketItems.Sum(b => b.Quantity);

        }

        public ImageSource GetMaxRealizationTime()
        {
            // All entries are considered, including hidden ones and entries waiting for refresh.
            var item = BasketItems.OrderByDescending(b => b.Product.ReadyTimeH).FirstOrDefault();
            if (item == null)
                return null;

            // The icon name comes from the longest ReadyTimeH, e.g. 24 gives "time24h.png"; on
            // Android a value of -1 uses "timeNoneh.png" instead.
            var fileName = $"time{item.Product.ReadyTimeH}h.png";
            if (Device.RuntimePlatform == Device.Android && item.Product.ReadyTimeH == -1)
            {
                fileName = "timeNoneh.png";
            }

            return ImageSourceManager.GetImageSource(fileName, false);
        }

        

        //suma koszyka bez uwzględniania zniżek produktowych
        public decimal GetTotalPrice()
        {
            // Each visible line adds (LocalPrice + AdditionalCost) × Quantity, e.g. (1.50 + 0.50)
            // × 3 = 6.00; visible non-photo extras are included.
            return ReadyBasketItems.Sum(b => (b.Product.LocalPrice + b.AdditionalCost) * b.Quantity);
        }

        public decimal GetTotalPriceForOnlyPhotoElements()
        {
            // Only photo lines count here; recalculatePrices compares this total with each extra's
            // minimal order value.
            return ReadyBasketItems.Where(b => !b.IsNoPhotoElement).Sum(b => (b.Product.LocalPrice + b.AdditionalCost) * b.Quantity);
        }

        public string GetCurrency()
        {
            return CurrentWorkstation?.CurrencySymbol;
        }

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

        public int IndexOnList(BasketItem basketItem)
        {
            return BasketItems.IndexOf(basketItem);
        }

        public bool IsAnyCouponCodeToApply()
        {
            // CurrentWorkstation must be set, since its Coupons are read without a null check.
            if (CurrentWorkstation.Coupons == null || CurrentWorkstation.Coupons.Count == 0)
            {
                return false;
            }

            var paidPhotos = Instance.GetPhotos();
            // A coupon applies when the coupon's group id, as a string, appears in the
            // ParentalChain of a product with a non-zero quantity.
            return CurrentWorkstation.Coupons.Any(coupon => paidPhotos
                    .Where(photo => photo.Quantity != 0)
                    .Any(photo => photo.Product.ParentalChain.Contains(coupon.CouponCodeGroupId.ToString())));
        }

        public bool IsCouponCodeToApply(CouponCode coupon)
        {
            var paidPhotos = Instance.GetPhotos();
            return paidPhotos
                .Where(photo => photo.Quantity != 0)
                .Any(photo => photo.Product.ParentalChain.Contains(coupon.CouponCodeGroupId.ToString()));
        }

        public AlvarixOrder GetTempOrderData(CouponCode coupon)
        {
            //get basic order data
            var order = new AlvarixOrder();
            order.ShopNumber = ConfigurationManager.Instance.Configuration.Id;
            order.OrderDate = DateTime.Now;
            order.Language = Instance.CurrentWorkstation.WorkstationLng;
            order.VatRate = Instance.CurrentWorkstation.VatRate;
            // Online payment wins; without it, shipment means cash on delivery; with neither the
            // method is Other.
            order.PaymentMethod = Instance.ContactDetails.HasOnlinePayment ?
                PaymentMethod.OnlinePayment : Instance.ContactDetails.HasShipment ?
                    PaymentMethod.CashOnDelivery : PaymentMethod.Other;
            order.DeliveryMethod = Instance.ContactDetails.HasShipment ?
                DeliveryMethod.DeliveryToAddress : DeliveryMethod.CollectInPerson;
            // Personal collection leaves DeliveryProvider null.
            order.DeliveryProvider = order.DeliveryMethod == DeliveryMethod.CollectInPerson ?
                null : Instance.ContactDetails.DeliveryProvider;
            order.DeliveryCost = Instance.ContactDetails.DeliveryCost;
            order.CurrencySymbol = Instance.CurrentWorkstation.CurrencySymbol;
            // When the configuration has no currency code, "PLN" is used.
            order.CurrencyCode = ConfigurationManager.Instance.Configuration.CurrencyCode ?? "PLN";
            order.PaymentStatus = PaymentStatus.PaymentAwaiting;

            //get minimal order value data
            var missingValue = Instance.CurrentWorkstation.MinimalOrderValue - Instance.GetTotalPrice();
            string baseChargeTitle = string.Empty;
            decimal baseChargeValue = 0;
            if (missingValue > 0)
            {
                baseChargeTitle = (string)LocalLng.Printing.MinimumOrderValueBaseCharge;
                baseChargeValue = missingValue;
            }

            // Visible extras are added to the same charge, their names joined by ", " and their
            // value counted as Quantity × LocalPrice without AdditionalCost.
            foreach (var nonPhotoBasketItem in Instance.GetAllNonPhotosElement().Where(e => !e.HideInBasket))
            {
                if (!string.IsNullOrWhiteSpace(baseChargeTitle))
                {
                    baseChargeTitle += ", ";
                }

                baseChargeTitle += nonPhotoBasketItem.Product.Name;
                baseChargeValue += nonPhotoBasketItem.Quantity * nonPhotoBasketItem.Product.LocalPrice;
            }

            order.BaseChargeTitle = baseChargeTitle;
            order.BaseChargeValue = baseChargeValue;

            //get order details
            var paidPhotos = Instance.GetPhotos();
            var numberOfPhotos = paidPhotos.Count;
            decimal discountValue = 0;
            decimal photosValue = 0;
            Guid couponToApply = coupon?.CouponCodeGroupId ?? Guid.Empty;

            // Order lines and the coupon discount are only built outside demo mode; in demo mode
            // the discount stays 0.
            if (numberOfPhotos > 0 && !RunMode.RunInDemoMode)
            {
                foreach (var photo in paidPhotos)
                {
                    if (photo.Quantity == 0) continue;

                    //create order product entry for each sold product
                    var orderProduct = order.Products.SingleOrDefault(p => p.ProductId == photo.Product.GUID
                        && p.OptionCodes == photo.AdditionalOptionCodes);

                    if (orderProduct == null)
                    {
                        orderProduct = new OrderProduct()
                        {
                            ProductName = photo.Product.Name.Trim().Replace("\r", "").Replace("\n", ""),
                            ProductId = photo.Product.GUID,
                            OptionCodes = photo.AdditionalOptionCodes,
                            OptionNames = photo.AdditionalOptionNames
                        };
                        order.Products.Add(orderProduct);
                    }
                    // Entries with the same LocalGroupId share one OrderItem, so a multi-photo
                    // group becomes one item with one file per member, priced from the first
                    // member seen.
                    var orderItem = orderProduct.Items.SingleOrDefault(i => i.TempId == photo.LocalGroupId);
                    var isNewOrderItem = orderItem == null;
                    if (orderItem == null)
                    {
                        orderItem = new OrderItem()
                        {
                            TempId = photo.LocalGroupId,
                            Quantity = photo.Quantity,
                            Price = photo.Product.LocalPrice + photo.AdditionalCost,
                            Value = (photo.Product.LocalPrice + photo.AdditionalCost) * photo.Quantity
                        };
                        orderProduct.Items.Add(orderItem);
                    }
                    var orderFile = new OrderFile();
                    orderItem.Files.Add(orderFile);

                    //calculate discount value of the coupon code
                    if (coupon != null
                        && couponToApply != Guid.Empty
                        && isNewOrderItem
                        && photo.Product.ParentalChain.Contains(couponToApply.ToString()))
                    {
                        photosValue += orderItem.Value;
                        if (coupon.IsPercentageDiscount)
                        {
                            // A percentage coupon adds a share of each matching order item's
                            // value, e.g. 15% of 10.00 adds 1.50; a null DiscountPercent makes the
                            // term 0.
                            discountValue += orderItem.Value * (coupon.DiscountPercent / 100) ?? 0;
                        }
                        else
                        {
                            // A fixed coupon sets the discount to its DiscountValue rather than
                            // adding it per entry.
                            discountValue = coupon.DiscountValue ?? 0;
                        }
                    }
                }
            }

            //apply the coupon - final calculations
            if (coupon != null)
            {
                if (coupon.IsMinimumOrderValueNeeded)
                {
                    // The discount needs a non-null minimum strictly below photosValue and is then
                    // rounded to 2 places, e.g. 50 against 40 turns 7.499 into 7.50; otherwise it
                    // is 0.
                    order.DiscountValue = (photosValue > coupon.MinimumOrderValue && coupon.MinimumOrderValue != null)
                        ? Math.Round(discountValue, 2) : 0;
                }
                else
                {
                    // Without a minimum the discount is used unrounded.
                    order.DiscountValue = discountValue;
                }
            }

            return order;
        }
    }
}
