/*
 * Represents one basket line: a photo, or an obligatory fee without one, tied to a print product
 * and a quantity. Bindable properties raise change notifications, and the CalculatedFrom and
 * DependsOn attributes tie derived values such as price text and quantity digit images to
 * Quantity, SentQuantity and Photo. Price text and list position are read from the shared Basket
 * instance, which calls RefreshPrice after repricing. Sending is tracked in two steps: MarkAsSent
 * adds to SentQuantity, then FinalizeSendQuantity clears either the sent count or the pending
 * count.
 */
using System;
using MobilePhotoKiosk.HelperClass;
using MelnoLia.Forms;
using MelnoLia.Platform.Core;
using Platform.Service.CommandService;
using Xamarin.Forms;
using Item = Platform.Service.CommandService.Item;

namespace MobilePhotoKiosk.Models
{
    public class BasketItem : ObservableObject
    {
        /// <summary>
        /// Upper bound applied by Add; Basket.AddQuantity also stops at 99.
        /// </summary>
        public const int MAX_QUANTITY_LIMIT = 99;

        public string PhotoName { get; private set; }
        public string AlbumName { get; set; }
        public string Path { get; set; }
        /// <summary>
        /// Local group id is used to group basket items between multiple choice.
        /// This id is local and have nothing to do with real group
        /// </summary>
        public Guid LocalGroupId { get; set; }
        public DateTime Date { get; private set; }

        private int quantity;

        public int Quantity
        {
            get => quantity;
            set => Set(ref quantity, value);
        }



        public static string QuantityPropertyName = nameof(Quantity);

        /// <summary>
        /// Copies already sent; LeftQuantity subtracts it, so Quantity 5 with 2 sent leaves 3.
        /// </summary>
        private int sentQuantity;

        public int SentQuantity
        {
            get => sentQuantity;
            set => Set(ref sentQuantity, value);
        }

        public static string SentQuantityPropertyName = nameof(SentQuantity);

        /// <summary>
        /// Set by Basket.InitializeRefresh and cleared when a matching photo is re-bound; while
        /// true the item is left out of ready views.
        /// </summary>
        public bool WaitingForRefresh { get; set; }
        public string MultiPositionName { get; set; }



        private Product product;

        public Product Product
        {
            get => product;
            set => Set(ref product, value);
        }

        private Photo photo;

        public Photo Photo
        {
            get => photo;
            set => Set(ref photo, value);
        }

        [CalculatedFrom(new[] { nameof(Quantity), nameof(SentQuantity) })]
        public int LeftQuantity => Quantity - SentQuantity;

        [DependsOn(nameof(Photo))]
        public long Size => (Photo == null) ? 0 : Photo.Size;

        private bool isNoPhotoElement;
        public bool IsNoPhotoElement
        {
            get => isNoPhotoElement;
            set => Set(ref isNoPhotoElement, value);
        }

        private bool isObligatoryElement;
        public bool IsObligatoryElement
        {
            get => isObligatoryElement;
            set => Set(ref isObligatoryElement, value);
        }
        /// <summary>
        /// Plain property with no change notification; Basket sets it for hidden multi-photo
        /// positions and for fees once the minimum is reached.
        /// </summary>
        public bool HideInBasket { get; set; }


        /// <summary>
        /// Example: quantity 3 at a LocalPrice of 0.45 gives 1.35 followed by the workstation's
        /// currency symbol, with the decimal separator from the current culture; CurrentWorkstation
        /// must be set before this is read.
        /// </summary>
        [CalculatedFrom(new[] { nameof(Quantity) })]
        public string PriceWithCurrency => $"{Quantity * Product.LocalPrice:f2} {Basket.Instance.CurrentWorkstation.CurrencySymbol}";

        [DependsOn(nameof(PriceWithCurrency))]
        public bool ShowDiscountInfo => Product.ShowDiscountInfo;

        [DependsOn(nameof(PriceWithCurrency))]
        public string PricePrefix => Product.PricePrefix;

        /// <summary>
        /// Below 10 a single image shows the whole number; from 10 up the add image shows the ones
        /// digit and the subtract image the tens digit, so 47 gives quantity7_add.png and
        /// quantity4_subs.png.
        /// </summary>
        [DependsOn(nameof(Quantity))]
        public ImageSource QuantityAddImage
        {
            get
            {
                if (Quantity < 10)
                {
                    return ImageSourceManager.GetImageSource($"quantity{Quantity}_singleAdd.png", false);
                }

                return ImageSourceManager.GetImageSource($"quantity{Quantity % 10}_add.png", false);
            }
        }

        [DependsOn(nameof(Quantity))]
        public ImageSource QuantitySubsImage
        {
            get
            {
                if (Quantity < 10)
                {
                    return ImageSourceManager.GetImageSource($"quantity{Quantity}_singleSubs.png", false);
                }

                return ImageSourceManager.GetImageSource($"quantity{Quantity / 10}_subs.png", false);
            }
        }

        public ImageSource CloseImage => ImageSourceManager.GetImageSource("trash_icon.png", false);

        /// <summary>
        /// Index 0 is first, and index 1 also counts as first when the item ahead of it is hidden;
        /// an item not in the basket gets -1 and counts as not first.
        /// </summary>
        public bool NotFirstOnTheList
        {
            get
            {
                var index = Basket.Instance.IndexOnList(this);
                if (index == 0)
                    return false;
                else if (index == 1)
                    return !Basket.Instance.IsFirstHidden;
                else
                    return true;
            }
        }

        /// <summary>
        /// A null photo is accepted only for obligatory items, which then take name, album and path
        /// from the product name and use the current time as date. The explicit cast requires the
        /// item to be a Product. A fresh LocalGroupId makes each item its own group unless the
        /// caller sets another.
        /// </summary>
        public BasketItem(Photo photo, Item product, bool isObligatory = false)
        {
            if (photo == null && !isObligatory)
                throw new ArgumentNullException("BasketItem has to have existing photo object");
            this.Photo = photo;
            LocalGroupId = Guid.NewGuid();
            this.Product = (Product)product;
            IsObligatoryElement = isObligatory;
            IsNoPhotoElement = photo == null;
            PhotoName = isObligatory ? product.Name : photo.Name;
            Date = isObligatory ? DateTime.Now : photo.Date;
            AlbumName = isObligatory ? product.Name : photo.Album.Name;
            Path = isObligatory ? product.Name : photo.Path;
            Quantity = 1;
        }

        /// <summary>
        /// Keeps product, quantities and group, and swaps only the photo and the names derived from
        /// it.
        /// </summary>
        public void Replace(Photo newPhoto)
        {
            if (newPhoto == null)
                throw new ArgumentNullException("BasketItem has to have existing photo object");

            PhotoName = newPhoto.Name;
            AlbumName = newPhoto.Album.Name;
            Path = newPhoto.Path;
            Photo = newPhoto;
        }

        /// <summary>
        /// Clamps to 0..99; for example 97 plus 5 ends at 99, and 1 minus 3 ends at 0.
        /// </summary>
        public void Add(int value)
        {
            Quantity += value;

            if (Quantity < 0)
                Quantity = 0;
            if (Quantity > MAX_QUANTITY_LIMIT)
                Quantity = MAX_QUANTITY_LIMIT;
        }

        public void FinalizeSendQuantity(bool reject)
        {
            if (reject)
            {
                // if we rejected sending we want to keep quantity we add to print and reject sent quantity
                SentQuantity = 0;
            }
            else
            {
                // if sending was successful, we want to stop sending everything we added
                Quantity = 0;
            }
        }

        public void MarkAsSent(int sent)
        {
            // Adds on top of earlier sends until FinalizeSendQuantity settles the result.
            SentQuantity += sent;
        }

        public void Refresh()
        {
            RaisePropertyChanged("Photo");
        }

        /// <summary>
        /// Called by Basket.recalculatePrices when a product's volume price changes; Quantity stays
        /// the same then, so the attribute-driven refresh would not fire.
        /// </summary>
        public void RefreshPrice()
        {
            RaisePropertyChanged(nameof(PriceWithCurrency));
            RaisePropertyChanged(nameof(ShowDiscountInfo));
        }
    }
}
