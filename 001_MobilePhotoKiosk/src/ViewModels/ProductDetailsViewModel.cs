/*
 * Presents one Product on a details page. Pass-through properties feed the bindings, price tiers
 * become display rows with quantity ranges, and the parent group's items serve as variants.
 * Assigning Product marks the price list stale, clears the selection background, refreshes all
 * bindings and raises RefreshProductOptions. The Prices getter rebuilds its cache only while that
 * mark is set. Choosing photos hands the product to the basket and opens the albums view.
 */
using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.Models;
using MobilePhotoKiosk.Views;
using Platform.Service.CommandService;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace MobilePhotoKiosk.ViewModels
{
    [Android.Runtime.Preserve(AllMembers = true)]
    class ProductDetailsViewModel : BaseViewModel
    {
        #region Members

        private Product product = null;

        /// <summary>
        /// Set when a different product is assigned or by RefreshPriceList. The Prices getter
        /// clears it after a rebuild.
        /// </summary>
        private bool forceRefreshPriceList = false;
        private ObservableCollection<PriceTierEx> prices = null;
        /// <summary>
        /// Both counts are updated as a side effect of reading Prices and Variants, not by the
        /// Product setter.
        /// </summary>
        private int pricesListElementsCount = 0;
        private int variantListElementsCount = 0;

        private Command selectPhotosCommand = null;

        #endregion

        public event EventHandler RefreshScrollView;
        public event EventHandler RefreshProductOptions;

        #region Constructor

        public ProductDetailsViewModel()
        {
            if (this.ShowVariants)
                this.pricesListElementsCount = 0;

        }
        #endregion

        #region Properties

        public Product Product
        {
            get
            {
                return this.product;
            }
            set
            {
                // Marked before the bindings are refreshed, so the next read of Prices builds rows
                // for the new product. Assigning the same product skips the mark but still
                // refreshes everything.
                if (this.product != value)
                    this.forceRefreshPriceList = true;

                this.Set(ref this.product, value, nameof(Product));
                if (this.product != null)
                {
                    var ss = this.product.VariantNameResult + " - " + this.product.VariantDescResult;
                    if (this.product.VariantImageSrcResult != null)
                        ss += ": Src exists";
                    if (!string.IsNullOrWhiteSpace(this.product.MinimalPriceWithCurrencyInfo))
                        ss += ": MinimalPrice";
                }
                // Runs on every assignment, including null. RefreshProductOptions below is raised
                // only for a non-null product.
                ClearSelectionBackground.Execute(null);
                this.RefreshAllBindings();
                if (this.product != null)
                    this.RefreshProductOptions?.Invoke(this, EventArgs.Empty);
            }
        }

        public int PricesListElementsCount
        {
            get => pricesListElementsCount;
            set => this.Set(ref pricesListElementsCount, value, nameof(PricesListElementsCount));
        }

        public int VariantListElementsCount
        {
            get => variantListElementsCount;
            set => this.Set(ref variantListElementsCount, value, nameof(VariantListElementsCount));
        }

        #region Xamarin.Forms.Bindings

        public ImageSource ReadyTimeImageSrc => Product?.ReadyTimeImageSrc;

        public ImageSource Image => Product?.ImageSrc;

        public string GroupTitle => Product?.Parent?.Name;

        public string ProductTitle => Product?.Name;

        public string ProductDesc => Product?.ExtendedDescription;

        public string PricePrefix => Product?.PricePrefix;

        public string MinimalPriceWithCurrencyInfo => Product?.MinimalPriceWithCurrencyInfo;

        public string PricesTitle => LocalLng.ProductDetails.PriceList;

        public string ProductOptionTitle => LocalLng.ProductDetails.ProductOptions;

        /// <summary>
        /// True only when the parent group's type is Initial. It is false when there is no product
        /// or no parent.
        /// </summary>
        public bool ShowVariants => Product?.Parent?.Type == GroupType.Initial;

        /// <summary>
        /// False with no product; otherwise true only for more than one price tier.
        /// </summary>
        public bool ShowPriceList => Product?.Prices.Count > 1;

        public ObservableCollection<PriceTierEx> Prices
        {
            get
            {
                if (this.Product?.Prices == null)
                    return null;

                if (!this.forceRefreshPriceList)
                    return this.prices;

                this.prices = new ObservableCollection<PriceTierEx>();
                for (int i = 0; i < this.Product.Prices.Count; i++)
                {
                    // Each range runs from the tier's StartQuantity to one below the next tier's,
                    // and the last range is open-ended. Tiers starting at 1, 10 and 50 give 1 - 9,
                    // 10 - 49 and 50+, each followed by the pieces label. The ranges read
                    // correctly only when tiers are in ascending StartQuantity order.
                    PriceTier tier = this.Product.Prices[i];
                    // The shown price is the promotional price when it is set and above zero,
                    // otherwise the regular price, with two decimals plus the currency symbol. The
                    // old price is always the regular price.
                    PriceTierEx newTire = new PriceTierEx
                    {
                        StartQuantity = tier.StartQuantity,
                        Price = tier.Price,
                        PromotionalPrice = tier.PromotionalPrice,
                        PriceWithCurrencyInfo = $"{(tier.PromotionalPrice != null && tier.PromotionalPrice > 0 ? tier.PromotionalPrice : tier.Price):F2} {this.product.CurrencySymbol}",
                        OldPriceWithCurrencyInfo = $"{tier.Price:F2} {this.product.CurrencySymbol}"
                    };
                    // Calc the bundle info
                    if (i == this.product.Prices.Count - 1)
                        newTire.BundleInfo = $"{tier.StartQuantity}+ {LocalLng.ProductDetails.Pcs}";
                    else
                        newTire.BundleInfo = $"{tier.StartQuantity} - {this.product.Prices[i + 1].StartQuantity - 1} {LocalLng.ProductDetails.Pcs}";

                    this.prices.Add(newTire);
                }
                // Cleared only after the full rebuild, so later reads return this same collection
                // until the product changes or RefreshPriceList runs.
                this.forceRefreshPriceList = false;

                this.PricesListElementsCount = this.prices.Count;
                this.RaisePropertyChanged(() => PricesListElementsCount);

                return this.prices;
            }
        }

        public string VariantsTitle => LocalLng.ProductDetails.Variants;

        public ObservableCollection<Item> Variants
        {
            get
            {
                // Returns the parent group's own Items collection, not a copy, and updates
                // VariantListElementsCount on every read.
                var variant = Product?.Parent?.Items;

                if (variant != null)
                {
                    this.VariantListElementsCount = variant.Count;
                    this.RaisePropertyChanged(() => this.VariantListElementsCount);
                }

                return variant;

            }
        }

        public string ChoosePhotosButton => LocalLng.ProductDetails.SelectPhotoButton;

        #endregion

        /// <summary>
        /// Forces the next read of Prices to rebuild and tells bound views to read it again.
        /// </summary>
        public void RefreshPriceList()
        {
            this.forceRefreshPriceList = true;
            this.RaisePropertyChanged(() => Prices);
        }

        #endregion

        #region Commands

        public Command SelectPhotosCommand
        {
            get
            {
                // Created once and cached. The product reaches the photo flow through
                // Basket.Instance.CurrentProduct, not through the AlbumsView constructor.
                return this.selectPhotosCommand ?? (this.selectPhotosCommand = new Command(() =>
                {
                    this.Busy = true;
                    Basket.Instance.CurrentProduct = this.Product;
                    this.Busy = false;

                    this.onNavigationPushAsync(new AlbumsView());
                }));
            }
        }

        public override void OnViewShow()
        {
            // Base handling runs first. Then Product is announced again and RefreshScrollView is
            // raised for the subscribing view.
            base.OnViewShow();

            /// For Update all xf binding to the scroll view - NO MVVM approach !!
            this.RaisePropertyChanged(() => Product);
            this.RefreshScrollView?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
