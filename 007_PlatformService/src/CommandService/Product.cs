namespace Platform.Service.CommandService
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using Xamarin.Forms;

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[DataContractAttribute(Name="Product", Namespace="http://schemas.datacontract.org/2004/07/AlvarixApiService.DB")]
	[KnownTypeAttribute(typeof(DlsProduct))]
	public class Product : Item {
		
		private List<PriceTier> activePrices;
	    
	    private string pricePrefix, pricePrefix2;
		
		private bool? AllMultiPhotoElementsAreRequiredField;
		
		private string BasketFeatureField;
		
		private byte[] BasketImageField;
		
		private string BasketImageResFileNameField;
		
		private string BasketTitleField;
		
		private CropType CropTypeField;
		
		private int DLS_ColorsField;
		
		private string DLS_PrintChanelIdField;
		
		private int DLS_RealizationTypeField;
		
		private string DestinationPatternField;
		
		private string ExtendedDescriptionField;
		
		private bool HasTextField;
		
		private int HeightTenOfMmField;
		
		private bool IsForDlsField;
		
		private bool IsForMSField;
		
		private bool IsObligatoryForOrderField;
		
		private string MS_SizeNameField;
		
		private decimal MinimalOrderValueField;
		
		private int MinimumDpiField;
		
		private string MultiPhotoPositionsField;
		
		private int OptimumDpiField;
		
		private ObservableCollection<Option> OptionsField;
		
		private int PhotosInProductField;
		
		private decimal PriceField;
		
		private ObservableCollection<PriceTier> PricesField;
		
		private ProductType ProductTypeField;
		
		private string PromptTextField;
		
		private int ReadyTimeHField;
		
		private string ReadyTimeImageResFileNameField;
		
		private bool RemoveObligatoryIfMinimumReachedField;
		
		private bool RequireTextField;
		
		private bool UseAutoNameForMultiPhotoElementsField;
		
		private string VariantDescField;
		
		private string VariantImageResFileNameField;
		
		private string VariantNameField;
		
		private int WidthTenOfMmField;


	    /// <summary>
		/// Image source for Ready Times displayed in the Order Form
		/// </summary>
		[XmlIgnoreAttribute]
		public ImageSource ReadyTimeImageSrc { get; set; }

		/// <summary>
		/// Note that filtering by Quantity should be done in the ViewModel
		/// </summary>
		[XmlIgnoreAttribute]
		public List<PriceTier> ActivePrices
		{
			get
			{
				return activePrices ?? (activePrices =
						 (from p in Prices where p.Price > 0 orderby p.StartQuantity select p).ToList());
			}
		}

		[XmlIgnoreAttribute]
		public decimal? OldPrice
		{
		    set { oldPrice = value; }
		}
	    decimal? oldPrice = null;

		[XmlIgnoreAttribute]
		public string OldPriceWithCurrencyInfo
		{
			get { return $"{oldPrice:f2} {CurrencySymbol}"; }
		}

		[XmlIgnoreAttribute]
		public decimal MinimalPrice
		{
			get
			{
				var ap = ActivePrices.Min(p => p.Price);
				var pp = ActivePrices.Where(p => p.PromotionalPrice != 0).Min(p => p.PromotionalPrice);
				if (ap >= pp && pp > 0m)
				{
					OldPrice = ap;
					ap = pp;
					ShowDiscountInfo = true;
				}
				else ShowDiscountInfo = false;

				return ap.GetValueOrDefault();
			}
		}

		[XmlIgnoreAttribute]
		public string MinimalPriceWithCurrencyInfo
		{
			get
			{
				if (MinimalPrice == decimal.Zero)
					return "";
				PricePrefix = ActivePrices.Count > 1
					? PriceFromLabel
					: PriceLabel;
				return $"{MinimalPrice:f2} {CurrencySymbol}";
			}
		}

		[XmlIgnoreAttribute]
		public string PricePrefix
		{
			get 
			{
			    if (string.IsNullOrWhiteSpace(pricePrefix))
				    pricePrefix2 = MinimalPriceWithCurrencyInfo;
				return pricePrefix;
			}
		    private set { pricePrefix = value; }
		}

		/// <summary>
		/// If 0 the result will be the first price. If greater than 0, the result will be the last price that's lower or equal than the quantity. 
		/// </summary>
		[XmlIgnoreAttribute]
		public int TotalQuantityOfThisProduct { get; set; }

		[XmlIgnoreAttribute]
		public decimal LocalPrice
		{
			get
			{
				//поиск цены на текущее количество
				PriceTier sortPrice = TotalQuantityOfThisProduct != 0 && ActivePrices.Count > 1
					? ActivePrices.FindLast(p => p.StartQuantity <= this.TotalQuantityOfThisProduct) ?? ActivePrices[0]
					: ActivePrices.FirstOrDefault();

				if (sortPrice == null)
				{
					ShowDiscountInfo = false;
					return decimal.Zero;
				}

				if (sortPrice.PromotionalPrice > 0m)
				{
					ShowDiscountInfo = true;
					return sortPrice.PromotionalPrice.Value;
				}
				else
				{
					ShowDiscountInfo = false;
					return sortPrice.Price.GetValueOrDefault();
				}
			}
		}
		
		[XmlIgnoreAttribute]
		public bool ShowDiscountInfo { get; private set; }

		[XmlIgnoreAttribute]
		public bool IsMultiPhotoProduct
		{
			get
			{
				return PhotosInProduct > 1;
			}
		}

		[XmlIgnoreAttribute]
		public Group Parent { get; set; }

		[XmlIgnoreAttribute]
		public ImageSource VariantSrc { get; set; }

		[XmlIgnoreAttribute]
		public string VariantNameResult
		{
			get
			{
				return string.IsNullOrWhiteSpace(this.VariantName) ? this.Name : this.VariantName;
			}
		}
		
		[XmlIgnoreAttribute]
		public string VariantDescResult
		{
			get
			{
				return string.IsNullOrWhiteSpace(this.VariantName) ? this.Description : this.VariantDesc;
			}
		}

		[XmlIgnoreAttribute]
		public ImageSource VariantImageSrcResult
		{
			get
			{
				return string.IsNullOrWhiteSpace(this.VariantImageResFileName) ? this.ImageSrc : this.VariantSrc;
			}
		}

		/// <summary>
		/// Only enabled Options (settings) that are to be displayed and/or used during Order Form creation. 
		/// </summary>
		[XmlIgnoreAttribute]
		public List<Option> EnabledOptions
		{
			get
			{
				if (enabledOptions != null)
					return enabledOptions;
				enabledOptions = Options == null ? null : (from o in Options where o.Enabled select o).ToList();
				if (enabledOptions != null)
				{
					for (int i = 0; i < enabledOptions.Count; i++)
					{
						Option op = enabledOptions[i];
						foreach (OptionItem item in op.Items)
						{
							item.DisplayName = string.Format("{0} (+{1:f2}{2})", item.Name, item.Price, CurrencySymbol);
							item.ParentIndex = i;
							item.ParentKeyword = "<" + op.Id + ">";
						}
					}
				}
				return enabledOptions;
			}
		}
	    private List<Option> enabledOptions;

		[XmlIgnoreAttribute]
		public decimal AdditionalCost
		{
			get
			{
				if (EnabledOptions == null || EnabledOptions.Count == 0)
					return decimal.Zero;
				return EnabledOptions.Sum(o => o.CurrentItem.Price);
			}
		}


		[DataMemberAttribute()]
		public bool? AllMultiPhotoElementsAreRequired
		{
			get
			{
				return this.AllMultiPhotoElementsAreRequiredField;
			}
			set
			{
				if ((this.AllMultiPhotoElementsAreRequiredField.Equals(value) != true))
				{
					this.AllMultiPhotoElementsAreRequiredField = value;
					this.RaisePropertyChanged("AllMultiPhotoElementsAreRequired");
				}
			}
		}
		
		[DataMemberAttribute()]
		public string BasketFeature
		{
			get
			{
				return this.BasketFeatureField;
			}
			set
			{
				if ((object.ReferenceEquals(this.BasketFeatureField, value) != true))
				{
					this.BasketFeatureField = value;
					this.RaisePropertyChanged("BasketFeature");
				}
			}
		}
		
		[DataMemberAttribute()]
		public byte[] BasketImage
		{
			get
			{
				return this.BasketImageField;
			}
			set
			{
				if ((object.ReferenceEquals(this.BasketImageField, value) != true))
				{
					this.BasketImageField = value;
					this.RaisePropertyChanged("BasketImage");
				}
			}
		}
		
		[DataMemberAttribute()]
		public string BasketImageResFileName
		{
			get
			{
				return this.BasketImageResFileNameField;
			}
			set
			{
				if ((object.ReferenceEquals(this.BasketImageResFileNameField, value) != true))
				{
					this.BasketImageResFileNameField = value;
					this.RaisePropertyChanged("BasketImageResFileName");
				}
			}
		}
		
		[DataMemberAttribute()]
		public string BasketTitle
		{
			get
			{
				return this.BasketTitleField;
			}
			set
			{
				if ((object.ReferenceEquals(this.BasketTitleField, value) != true))
				{
					this.BasketTitleField = value;
					this.RaisePropertyChanged("BasketTitle");
				}
			}
		}
		
		[DataMemberAttribute()]
		public CropType CropType
		{
			get
			{
				return this.CropTypeField;
			}
			set
			{
				if ((this.CropTypeField.Equals(value) != true))
				{
					this.CropTypeField = value;
					this.RaisePropertyChanged("CropType");
				}
			}
		}
		
		[DataMemberAttribute()]
		public int DLS_Colors
		{
			get
			{
				return this.DLS_ColorsField;
			}
			set
			{
				if ((this.DLS_ColorsField.Equals(value) != true))
				{
					this.DLS_ColorsField = value;
					this.RaisePropertyChanged("DLS_Colors");
				}
			}
		}
		
		[DataMemberAttribute()]
		public string DLS_PrintChanelId
		{
			get
			{
				return this.DLS_PrintChanelIdField;
			}
			set
			{
				if ((object.ReferenceEquals(this.DLS_PrintChanelIdField, value) != true))
				{
					this.DLS_PrintChanelIdField = value;
					this.RaisePropertyChanged("DLS_PrintChanelId");
				}
			}
		}
		
		[DataMemberAttribute()]
		public int DLS_RealizationType
		{
			get
			{
				return this.DLS_RealizationTypeField;
			}
			set
			{
				if ((this.DLS_RealizationTypeField.Equals(value) != true))
				{
					this.DLS_RealizationTypeField = value;
					this.RaisePropertyChanged("DLS_RealizationType");
				}
			}
		}
		
		[DataMemberAttribute()]
		public string DestinationPattern
		{
			get
			{
				return this.DestinationPatternField;
			}
			set
			{
				if ((object.ReferenceEquals(this.DestinationPatternField, value) != true))
				{
					this.DestinationPatternField = value;
					this.RaisePropertyChanged("DestinationPattern");
				}
			}
		}
		
		[DataMemberAttribute()]
		public string ExtendedDescription
		{
			get
			{
				return this.ExtendedDescriptionField;
			}
			set
			{
				if ((object.ReferenceEquals(this.ExtendedDescriptionField, value) != true))
				{
					this.ExtendedDescriptionField = value;
					this.RaisePropertyChanged("ExtendedDescription");
				}
			}
		}
		
		[DataMemberAttribute()]
		public bool HasText
		{
			get
			{
				return this.HasTextField;
			}
			set
			{
				if ((this.HasTextField.Equals(value) != true))
				{
					this.HasTextField = value;
					this.RaisePropertyChanged("HasText");
				}
			}
		}
		
		[DataMemberAttribute()]
		public int HeightTenOfMm
		{
			get
			{
				return this.HeightTenOfMmField;
			}
			set
			{
				if ((this.HeightTenOfMmField.Equals(value) != true))
				{
					this.HeightTenOfMmField = value;
					this.RaisePropertyChanged("HeightTenOfMm");
				}
			}
		}
		
		[DataMemberAttribute()]
		public bool IsForDls
		{
			get
			{
				return this.IsForDlsField;
			}
			set
			{
				if ((this.IsForDlsField.Equals(value) != true))
				{
					this.IsForDlsField = value;
					this.RaisePropertyChanged("IsForDls");
				}
			}
		}
		
		[DataMemberAttribute()]
		public bool IsForMS
		{
			get
			{
				return this.IsForMSField;
			}
			set
			{
				if ((this.IsForMSField.Equals(value) != true))
				{
					this.IsForMSField = value;
					this.RaisePropertyChanged("IsForMS");
				}
			}
		}
		
		[DataMemberAttribute()]
		public bool IsObligatoryForOrder
		{
			get
			{
				return this.IsObligatoryForOrderField;
			}
			set
			{
				if ((this.IsObligatoryForOrderField.Equals(value) != true))
				{
					this.IsObligatoryForOrderField = value;
					this.RaisePropertyChanged("IsObligatoryForOrder");
				}
			}
		}
		
		[DataMemberAttribute()]
		public string MS_SizeName
		{
			get
			{
				return this.MS_SizeNameField;
			}
			set
			{
				if ((object.ReferenceEquals(this.MS_SizeNameField, value) != true))
				{
					this.MS_SizeNameField = value;
					this.RaisePropertyChanged("MS_SizeName");
				}
			}
		}
		
		[DataMemberAttribute()]
		public decimal MinimalOrderValue
		{
			get
			{
				return this.MinimalOrderValueField;
			}
			set
			{
				if ((this.MinimalOrderValueField.Equals(value) != true))
				{
					this.MinimalOrderValueField = value;
					this.RaisePropertyChanged("MinimalOrderValue");
				}
			}
		}
		
		[DataMemberAttribute()]
		public int MinimumDpi
		{
			get
			{
				return this.MinimumDpiField;
			}
			set
			{
				if ((this.MinimumDpiField.Equals(value) != true))
				{
					this.MinimumDpiField = value;
					this.RaisePropertyChanged("MinimumDpi");
				}
			}
		}
		
		[DataMemberAttribute()]
		public string MultiPhotoPositions
		{
			get
			{
				return this.MultiPhotoPositionsField;
			}
			set
			{
				if ((object.ReferenceEquals(this.MultiPhotoPositionsField, value) != true))
				{
					this.MultiPhotoPositionsField = value;
					this.RaisePropertyChanged("MultiPhotoPositions");
				}
			}
		}
		
		[DataMemberAttribute()]
		public int OptimumDpi
		{
			get
			{
				return this.OptimumDpiField;
			}
			set
			{
				if ((this.OptimumDpiField.Equals(value) != true))
				{
					this.OptimumDpiField = value;
					this.RaisePropertyChanged("OptimumDpi");
				}
			}
		}
		
		[DataMemberAttribute()]
		public ObservableCollection<Option> Options
		{
			get
			{
				return this.OptionsField;
			}
			set
			{
				if ((object.ReferenceEquals(this.OptionsField, value) != true))
				{
					this.OptionsField = value;
					this.RaisePropertyChanged("Options");
				}
			}
		}
		
		[DataMemberAttribute()]
		public int PhotosInProduct
		{
			get
			{
				return this.PhotosInProductField;
			}
			set
			{
				if ((this.PhotosInProductField.Equals(value) != true))
				{
					this.PhotosInProductField = value;
					this.RaisePropertyChanged("PhotosInProduct");
				}
			}
		}
		
		[DataMemberAttribute()]
		public decimal Price
		{
			get
			{
				return this.PriceField;
			}
			set
			{
				if ((this.PriceField.Equals(value) != true))
				{
					this.PriceField = value;
					this.RaisePropertyChanged("Price");
				}
			}
		}
		
		[DataMemberAttribute()]
		public ObservableCollection<PriceTier> Prices
		{
			get
			{
				return this.PricesField;
			}
			set
			{
				if ((object.ReferenceEquals(this.PricesField, value) != true))
				{
					this.PricesField = value;
					this.RaisePropertyChanged("Prices");
				}
			}
		}
		
		[DataMemberAttribute()]
		public ProductType ProductType
		{
			get
			{
				return this.ProductTypeField;
			}
			set
			{
				if ((this.ProductTypeField.Equals(value) != true))
				{
					this.ProductTypeField = value;
					this.RaisePropertyChanged("ProductType");
				}
			}
		}
		
		[DataMemberAttribute()]
		public string PromptText
		{
			get
			{
				return this.PromptTextField;
			}
			set
			{
				if ((object.ReferenceEquals(this.PromptTextField, value) != true))
				{
					this.PromptTextField = value;
					this.RaisePropertyChanged("PromptText");
				}
			}
		}
		
		[DataMemberAttribute()]
		public int ReadyTimeH
		{
			get
			{
				return this.ReadyTimeHField;
			}
			set
			{
				if ((this.ReadyTimeHField.Equals(value) != true))
				{
					this.ReadyTimeHField = value;
					this.RaisePropertyChanged("ReadyTimeH");
				}
			}
		}
		
		[DataMemberAttribute()]
		public string ReadyTimeImageResFileName
		{
			get
			{
				return this.ReadyTimeImageResFileNameField;
			}
			set
			{
				if ((object.ReferenceEquals(this.ReadyTimeImageResFileNameField, value) != true))
				{
					this.ReadyTimeImageResFileNameField = value;
					this.RaisePropertyChanged("ReadyTimeImageResFileName");
				}
			}
		}
		
		[DataMemberAttribute()]
		public bool RemoveObligatoryIfMinimumReached
		{
			get
			{
				return this.RemoveObligatoryIfMinimumReachedField;
			}
			set
			{
				if ((this.RemoveObligatoryIfMinimumReachedField.Equals(value) != true))
				{
					this.RemoveObligatoryIfMinimumReachedField = value;
					this.RaisePropertyChanged("RemoveObligatoryIfMinimumReached");
				}
			}
		}
		
		[DataMemberAttribute()]
		public bool RequireText
		{
			get
			{
				return this.RequireTextField;
			}
			set
			{
				if ((this.RequireTextField.Equals(value) != true))
				{
					this.RequireTextField = value;
					this.RaisePropertyChanged("RequireText");
				}
			}
		}
		
		[DataMemberAttribute()]
		public bool UseAutoNameForMultiPhotoElements
		{
			get
			{
				return this.UseAutoNameForMultiPhotoElementsField;
			}
			set
			{
				if ((this.UseAutoNameForMultiPhotoElementsField.Equals(value) != true))
				{
					this.UseAutoNameForMultiPhotoElementsField = value;
					this.RaisePropertyChanged("UseAutoNameForMultiPhotoElements");
				}
			}
		}
		
		[DataMemberAttribute()]
		public string VariantDesc
		{
			get
			{
				return this.VariantDescField;
			}
			set
			{
				if ((object.ReferenceEquals(this.VariantDescField, value) != true))
				{
					this.VariantDescField = value;
					this.RaisePropertyChanged("VariantDesc");
				}
			}
		}
		
		[DataMemberAttribute()]
		public string VariantImageResFileName
		{
			get
			{
				return this.VariantImageResFileNameField;
			}
			set
			{
				if ((object.ReferenceEquals(this.VariantImageResFileNameField, value) != true))
				{
					this.VariantImageResFileNameField = value;
					this.RaisePropertyChanged("VariantImageResFileName");
				}
			}
		}
		
		[DataMemberAttribute()]
		public string VariantName
		{
			get
			{
				return this.VariantNameField;
			}
			set
			{
				if ((object.ReferenceEquals(this.VariantNameField, value) != true))
				{
					this.VariantNameField = value;
					this.RaisePropertyChanged("VariantName");
				}
			}
		}
		
		[DataMemberAttribute()]
		public int WidthTenOfMm
		{
			get
			{
				return this.WidthTenOfMmField;
			}
			set
			{
				if ((this.WidthTenOfMmField.Equals(value) != true))
				{
					this.WidthTenOfMmField = value;
					this.RaisePropertyChanged("WidthTenOfMm");
				}
			}
		}
	}
}
