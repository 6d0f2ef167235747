/*
 * Represents one basket line: a photo on a product, or, for an obligatory element, a product with
 * no photo. The constructor takes display data from the photo, or from the product when
 * obligatory, snapshots the enabled options and starts at quantity 1. Add keeps Quantity within
 * 0..99, and SentQuantity accumulates through MarkAsSent until FinalizeSendQuantity settles it.
 * Price, discount and quantity-image values are computed on read from Quantity, the product, the
 * options and the current workstation in Basket.Instance.
 */
using MelnoLia.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using MelnoLia.Platform.Core;
using MobilePhotoKiosk.HelperClass;
using Platform.Service.CommandService;

namespace MobilePhotoKiosk.Models
{
	public class BasketItem : ObservableObject 
	{
	    public static string QuantityPropertyName = nameof(Quantity);
	    public static string SentQuantityPropertyName = nameof(SentQuantity);

	    private int quantity;
	    private int sentQuantity;
	    private Photo photo;
	    private Product product;
	    private bool isObligatoryElement;
	    private bool isNoPhotoElement;
	    private List<OptionItem> additionalOption;
	    private string productText;
        private string photoName;
        private string albumName;
        private DateTime date;

        /// <summary>
        /// A null photo is accepted only when isObligatory is true; otherwise the
        /// ArgumentNullException is thrown before any state is set. The explicit cast throws
        /// InvalidCastException if a non-null item is not a Product.
        /// </summary>
        public BasketItem(Photo photo , Item product, bool isObligatory = false)
        {
            if (photo == null && isObligatory == false) throw new ArgumentNullException("BasketItem has to have existing photo object");
            
            this.Photo = photo;
            LocalGroupId = Guid.NewGuid();
  	        this.Product = (Product) product;
            // Copies each enabled option's CurrentItem as it is at construction; later changes to
            // the product's options are not followed.
            if (this.Product?.EnabledOptions != null)
                this.AdditionalOption.AddRange(this.Product.EnabledOptions.Select(o => o.CurrentItem));
            IsObligatoryElement = isObligatory;
            IsNoPhotoElement = (photo == null);

            // An obligatory element takes every display field from the product name and uses the
            // creation moment as its date; otherwise the values come from the photo and its album.
            this.PhotoName = isObligatory ? product.Name : photo.Name;
            this.Date = isObligatory ? DateTime.Now : photo.Date;
            this.AlbumName = isObligatory ? product.Name : photo.Album.Name;
            this.Path = isObligatory ? product.Name : photo.Path;
            
            this.Quantity = 1;
        }

	    private string PhotoName { set => photoName = value; }
	    public string AlbumName { set => albumName = value; }
	    public string Path { get; set; }
	    private DateTime Date { set => date = value; }

        public bool WaitingForRefresh { get; set; }

	    public Product Product
		{
			  get => this.product;
		    set => this.Set(ref this.product, value, nameof(this.Product));
		}

        public Photo Photo
		{
			  get => this.photo;
		    set => this.Set(ref this.photo, value, nameof(this.Photo));
		}

        public bool IsNoPhotoElement
        {
              get => this.isNoPhotoElement;
            set => this.Set(ref this.isNoPhotoElement, value, nameof(this.IsNoPhotoElement));
        }

        public bool IsObligatoryElement
        {
              get => this.isObligatoryElement;
            set => this.Set(ref this.isObligatoryElement, value, nameof(this.IsObligatoryElement));
        }

		public int Quantity
		{
			  get => this.quantity;
		    set => this.Set(ref this.quantity, value, nameof(this.Quantity));
		}

        public int SentQuantity
        {
            get => this.sentQuantity;
            set => this.Set(ref this.sentQuantity, value, nameof(this.SentQuantity));
        }

	    /// <summary>
	    /// The unclamped sum is assigned first and then clamped: Quantity 98 with Add(5) gives 103,
	    /// then 99; Quantity 2 with Add(-5) gives -3, then 0.
	    /// </summary>
	    public void Add(int value)
	    {
            this.Quantity += value;
            if (this.Quantity < 0)
	            this.Quantity = 0;
	        if (this.Quantity > 99)
	            this.Quantity = 99;
	    }

        /// <summary>
        /// On reject, the sent count goes back to 0 and Quantity is kept; otherwise Quantity drops
        /// to 0 and SentQuantity keeps its total.
        /// </summary>
        public void FinalizeSendQuantity(bool reject)
        {
            if (reject)
            {
                this.SentQuantity = 0;
                return;
            }

            this.Quantity = 0;
        }

        /// <summary>
        /// Adds to the previous value, so calls with 2 and then 3 leave 5 until
        /// FinalizeSendQuantity(true) resets it.
        /// </summary>
        public void MarkAsSent(int sent)
        {
            this.SentQuantity += sent;
        }

        /// <summary>
        /// Raises a change for Photo without replacing it, so bindings read the same object again.
        /// </summary>
        public void Refresh()
        {
            this.RaisePropertyChanged(nameof(this.Photo));
        }

        /// <summary>
        /// ProductText gets an explicit notification after the assignment, whether or not the
        /// setter itself reported a change.
        /// </summary>
        public void RefreshPrice()
        {
            this.RaisePropertyChanged(nameof(this.PriceWithCurrency));
            this.RaisePropertyChanged(nameof(this.ShowDiscountInfo));
            this.ProductText = "1";
            this.RaisePropertyChanged(nameof(this.ProductText));
        }

		public string ProductText
        {
		    get => this.productText;
		    set => this.Set(ref this.productText, value, nameof(this.ProductText));
        }

	    public Guid LocalGroupId { get; set; }
	    public string MultiPositionName { get; set; }
	    public bool HideInBasket { get; set; }

        /// <summary>
        /// Created on first read, so callers always get a list they can add to.
        /// </summary>
        public List< OptionItem > AdditionalOption
        {
            get => this.additionalOption ?? (this.additionalOption = new List<OptionItem>());
        }

	    public string AdditionalOptionCodes { get; set; }

	    public decimal AdditionalCost => this.AdditionalOption == null || this.AdditionalOption.Count == 0
	        ? decimal.Zero
	        : this.AdditionalOption.Sum(o => o.Price);

	    public string AdditionalOptionNames
	    {
	        get
	        {
	            if (this.AdditionalOption == null || this.AdditionalOption.Count == 0)
	                return "";

	            // Each ShortName gets a trailing ", "; Trim then drops the final space and TrimEnd
	            // the final comma, so options A and B give "A, B".
	            string names = string.Empty;
	            foreach (var item in this.AdditionalOption)
	            {
	                names += item.ShortName + ", ";
	            }

	            return names.Trim().TrimEnd(',');
            }
	    }

		/// <summary>
		/// Quantity times (LocalPrice + AdditionalCost), with two decimals and the workstation's
		/// currency symbol. For example, 2 × (10.50 + 1.25) gives 23.50; the separator follows the
		/// current culture.
		/// </summary>
		[CalculatedFrom(nameof(Quantity))]
		public string PriceWithCurrency => $"{this.Quantity * (this.Product.LocalPrice + this.AdditionalCost):f2} {Basket.Instance.CurrentWorkstation.CurrencySymbol}";

		[DependsOn(nameof(PriceWithCurrency))]
		public bool ShowDiscountInfo => this.Product.ShowDiscountInfo;

		[DependsOn(nameof(PriceWithCurrency))]
		public string PricePrefix => this.Product.PricePrefix;

        /// <summary>
        /// From 10 upward, the add image uses the units digit and QuantitySubsImage uses the tens
        /// digit, so 37 gives quantity7_add.png and quantity3_subs.png.
        /// </summary>
        [DependsOn(nameof(Quantity))]
        public ImageSource QuantityAddImage =>
            this.Quantity < 10
                ? ImageSourceManager.GetImageSource($"quantity{Quantity}_singleAdd.png")
                : ImageSourceManager.GetImageSource($"quantity{Quantity % 10}_add.png");

        [DependsOn(nameof(Quantity))]
        public ImageSource QuantitySubsImage =>
            this.Quantity < 10
                ? ImageSourceManager.GetImageSource($"quantity{Quantity}_singleSubs.png")
                : ImageSourceManager.GetImageSource($"quantity{Quantity / 10}_subs.png");

        public ImageSource CloseImage => ImageSourceManager.GetImageSource("trash_icon.png");

        /// <summary>
        /// Index 1 also counts as first when the basket reports its first entry hidden.
        /// </summary>
        public bool NotFirstOnTheList
        {
            get
            {
                int idx = Basket.Instance.IndexOnList(this);

                if (idx == 0)
                    return false;
                if (idx == 1 && Basket.Instance.IsFirstHidden)
                    return false;
                return true;
            }
        }
    }
}
