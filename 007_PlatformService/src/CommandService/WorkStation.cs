using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Platform.Service.CommandService
{
    /// <summary>
    /// Defines a work station and its exported items and products, as well as configuration data.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Item))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Group))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Product))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DlsProduct))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "WorkStation", Namespace = "http://schemas.datacontract.org/2004/07/AlvarixApiService.DB")]
    public class WorkStation : INotifyPropertyChanged
    {
        #region Private Fields

        Guid gid = Guid.Empty;

        private String ip;
        private String path;
        private ImageSource imageSrc;

        #endregion

        private string AddressField;
        private bool AutoSubscriptionRenewField;
        private string BrandField;
        private int BrandIdField;
        private string CityField;
        private string CompanyNameField;
        private Nullable<int> ContractedFileQuantityField;
        private string CountryField;
        private string CountryIsoCodeField;
        private int CreditFileUsageField;
        private string CurrencyCodeField;
        private string CurrencySymbolField;
        private int CurrentFileUsageField;
        private string CustomerConfirmCusDetailsField;
        private string CustomerConfirmCusHeaderField;
        private int DaysForPaymentField;
        private ObservableCollection<DeliveryMethod> DeliveryMethodsField;
        private string DescriptionField;
        private Nullable<decimal> DiscountField;
        private string EmailField;
        private Nullable<DateTimeOffset> ExpirationDateField;
        private string ExpirationReasonField;
        private Nullable<DateTimeOffset> FirstActivationDateField;
        private string IdField;
        private byte[] ImageField;
        private string ImageResFileNameField;
        private int InAppIndexField;
        private bool IsActiveField;
        private bool IsLocalField;
        private bool IsMelnoLiaHostedField;
        private bool IsTrialModeField;
        private ObservableCollection<Item> ItemsField;
        private string LanguageField;
        private string LocalWiFiSidField;
        private bool MaintenanceField;
        private string MaintenanceMessageField;
        private decimal MinimalOrderValueField;
        private string NameField;
        private bool OrderConfirmToCustomerField;
        private bool OrderConfirmToShopField;
        private Nullable<Guid> ParentBillingSalesChannelIdField;
        private Nullable<Guid> ParentItemsSalesChannelIdField;
        private byte[] PasswordHashField;
        private string PhoneField;
        private Nullable<int> PortField;
        private string PostCodeField;
        private string RegionsField;
        private string TemplateConfirmToCustomerField;
        private string TemplateConfirmToShopField;
        private long TimeStampField;
        private string UrlField;
        private string UserNameField;
        private Nullable<DateTimeOffset> ValidToDateField;
        private string VatIdField;
        private Nullable<decimal> VatRateField;
        private string WorkstationLngField;

        #region Public Properties

        [System.Xml.Serialization.XmlIgnore]
        public Guid GID
        {
            get
            {
                if (gid != Guid.Empty)
                {
                    return gid;
                }

                return gid = new Guid(Id);
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public ObservableCollection<Item> ItemsWithoutObligatory
        {
            get
            {
                return (Items == null ? null : new ObservableCollection<Item>(Items.Where((i) => (i is Group && !i.TemporaryDisabled) || (i is Product && !((Product)i).IsObligatoryForOrder && !i.TemporaryDisabled))));
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public ObservableCollection<Item> ItemsObligatory
        {
            get
            {
                return (Items == null ? null : new ObservableCollection<Item>(Items.Where((i) => i is Product && ((Product)i).IsObligatoryForOrder && !i.TemporaryDisabled)));
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public ImageSource ImageSrc
        {
            get
            {
                return imageSrc;
            }
            set
            {
                imageSrc = value;
                RaisePropertyChanged("ImageSrc");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public ObservableCollection<CouponCode> Coupons { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string PlainPassword { get; set; }
        #endregion

        string getIpAddress()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(Url))
                {
                    return string.Empty;
                }

                var url = Url;
                url = url.Replace(@"\", "/");
                if(url.StartsWith("ftp"))
                {
                    url = url.Substring(url.IndexOf(@"/", StringComparison.Ordinal));
                }

                url = url.
                    TrimStart('/').
                    TrimStart('/').
                    TrimStart('/').
                    TrimStart('/');

                if (url.Contains("/"))
                {
                    return url.Substring(0, url.IndexOf(@"/", StringComparison.Ordinal));
                }

                return url;
            }
            catch (Exception ex)
            {
                throw new Exception("Wrong destination address. Please check FTP address and be sure that you defined subdirectory as destination for ALVARIX", ex);
            }
        }

        string getSubPath()
        {
            if (string.IsNullOrWhiteSpace(Url))
            {
                return string.Empty;
            }

            var url = Url;

            return url.Substring(url.IndexOf(DestinationIp, StringComparison.Ordinal) + DestinationIp.Length).
                   TrimStart('/').
                   TrimStart('/').
                   TrimStart('/').
                   TrimStart('/');
        }

        [System.Xml.Serialization.XmlIgnore]
        public String DestinationIp
        {
            get
            {
                return ip ?? (ip = getIpAddress());
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public String DestinationPath
        {
            get
            {
                return path ?? (path = getSubPath());
            }
        }

        [DataMember]
        public string Address
        {
            get { return AddressField; }
            set
            {
                if ((object)AddressField != (object)value)
                {
                    AddressField = value;
                    RaisePropertyChanged("Address");
                }
            }
        }

        [DataMember]
        public bool AutoSubscriptionRenew
        {
            get { return AutoSubscriptionRenewField; }
            set
            {
                if (!AutoSubscriptionRenewField.Equals(value))
                {
                    AutoSubscriptionRenewField = value;
                    RaisePropertyChanged("AutoSubscriptionRenew");
                }
            }
        }

        [DataMember]
        public string Brand
        {
            get { return BrandField; }
            set
            {
                if ((object)BrandField != (object)value)
                {
                    BrandField = value;
                    RaisePropertyChanged("Brand");
                }
            }
        }

        [DataMember]
        public int BrandId
        {
            get { return BrandIdField; }
            set
            {
                if (!BrandIdField.Equals(value))
                {
                    BrandIdField = value;
                    RaisePropertyChanged("BrandId");
                }
            }
        }

        [DataMember]
        public string City
        {
            get { return CityField; }
            set
            {
                if ((object)CityField != (object)value)
                {
                    CityField = value;
                    RaisePropertyChanged("City");
                }
            }
        }

        [DataMember]
        public string CompanyName
        {
            get { return CompanyNameField; }
            set
            {
                if ((object)CompanyNameField != (object)value)
                {
                    CompanyNameField = value;
                    RaisePropertyChanged("CompanyName");
                }
            }
        }

        [DataMember]
        public Nullable<int> ContractedFileQuantity
        {
            get { return ContractedFileQuantityField; }
            set
            {
                if (!ContractedFileQuantityField.Equals(value))
                {
                    ContractedFileQuantityField = value;
                    RaisePropertyChanged("ContractedFileQuantity");
                }
            }
        }

        [DataMember]
        public string Country
        {
            get { return CountryField; }
            set
            {
                if ((object)CountryField != (object)value)
                {
                    CountryField = value;
                    RaisePropertyChanged("Country");
                }
            }
        }

        [DataMember]
        public string CountryIsoCode
        {
            get { return CountryIsoCodeField; }
            set
            {
                if ((object)CountryIsoCodeField != (object)value)
                {
                    CountryIsoCodeField = value;
                    RaisePropertyChanged("CountryIsoCode");
                }
            }
        }

        [DataMember]
        public int CreditFileUsage
        {
            get { return CreditFileUsageField; }
            set
            {
                if (!CreditFileUsageField.Equals(value))
                {
                    CreditFileUsageField = value;
                    RaisePropertyChanged("CreditFileUsage");
                }
            }
        }

        [DataMember]
        public string CurrencyCode
        {
            get { return CurrencyCodeField; }
            set
            {
                if ((object)CurrencyCodeField != (object)value)
                {
                    CurrencyCodeField = value;
                    RaisePropertyChanged("CurrencyCode");
                }
            }
        }

        [DataMember]
        public string CurrencySymbol
        {
            get { return CurrencySymbolField; }
            set
            {
                if ((object)CurrencySymbolField != (object)value)
                {
                    CurrencySymbolField = value;
                    RaisePropertyChanged("CurrencySymbol");
                }
            }
        }

        [DataMember]
        public int CurrentFileUsage
        {
            get { return CurrentFileUsageField; }
            set
            {
                if (!CurrentFileUsageField.Equals(value))
                {
                    CurrentFileUsageField = value;
                    RaisePropertyChanged("CurrentFileUsage");
                }
            }
        }

        [DataMember]
        public string CustomerConfirmCusDetails
        {
            get { return CustomerConfirmCusDetailsField; }
            set
            {
                if ((object)CustomerConfirmCusDetailsField != (object)value)
                {
                    CustomerConfirmCusDetailsField = value;
                    RaisePropertyChanged("CustomerConfirmCusDetails");
                }
            }
        }

        [DataMember]
        public string CustomerConfirmCusHeader
        {
            get { return CustomerConfirmCusHeaderField; }
            set
            {
                if ((object)CustomerConfirmCusHeaderField != (object)value)
                {
                    CustomerConfirmCusHeaderField = value;
                    RaisePropertyChanged("CustomerConfirmCusHeader");
                }
            }
        }

        [DataMember]
        public int DaysForPayment
        {
            get { return DaysForPaymentField; }
            set
            {
                if (!DaysForPaymentField.Equals(value))
                {
                    DaysForPaymentField = value;
                    RaisePropertyChanged("DaysForPayment");
                }
            }
        }

        [DataMember]
        public ObservableCollection<DeliveryMethod> DeliveryMethods
        {
            get { return DeliveryMethodsField; }
            set
            {
                if ((object)DeliveryMethodsField != (object)value)
                {
                    DeliveryMethodsField = value;
                    RaisePropertyChanged("DeliveryMethods");
                }
            }
        }

        [DataMember]
        public string Description
        {
            get { return DescriptionField; }
            set
            {
                if ((object)DescriptionField != (object)value)
                {
                    DescriptionField = value;
                    RaisePropertyChanged("Description");
                }
            }
        }

        [DataMember]
        public Nullable<decimal> Discount
        {
            get { return DiscountField; }
            set
            {
                if (!DiscountField.Equals(value))
                {
                    DiscountField = value;
                    RaisePropertyChanged("Discount");
                }
            }
        }

        [DataMember]
        public string Email
        {
            get { return EmailField; }
            set
            {
                if ((object)EmailField != (object)value)
                {
                    EmailField = value;
                    RaisePropertyChanged("Email");
                }
            }
        }

        [DataMember]
        public Nullable<DateTimeOffset> ExpirationDate
        {
            get { return ExpirationDateField; }
            set
            {
                if (!ExpirationDateField.Equals(value))
                {
                    ExpirationDateField = value;
                    RaisePropertyChanged("ExpirationDate");
                }
            }
        }

        [DataMember]
        public string ExpirationReason
        {
            get { return ExpirationReasonField; }
            set
            {
                if ((object)ExpirationReasonField != (object)value)
                {
                    ExpirationReasonField = value;
                    RaisePropertyChanged("ExpirationReason");
                }
            }
        }

        [DataMember]
        public Nullable<DateTimeOffset> FirstActivationDate
        {
            get { return FirstActivationDateField; }
            set
            {
                if (!FirstActivationDateField.Equals(value))
                {
                    FirstActivationDateField = value;
                    RaisePropertyChanged("FirstActivationDate");
                }
            }
        }

        [DataMember]
        public string Id
        {
            get { return IdField; }
            set
            {
                if ((object)IdField != (object)value)
                {
                    IdField = value;
                    RaisePropertyChanged("Id");
                }
            }
        }

        [DataMember]
        public byte[] Image
        {
            get { return ImageField; }
            set
            {
                if (ImageField != value)
                {
                    ImageField = value;
                    RaisePropertyChanged("Image");
                }
            }
        }

        [DataMember]
        public string ImageResFileName
        {
            get { return ImageResFileNameField; }
            set
            {
                if ((object)ImageResFileNameField != (object)value)
                {
                    ImageResFileNameField = value;
                    RaisePropertyChanged("ImageResFileName");
                }
            }
        }

        [DataMember]
        public int InAppIndex
        {
            get { return InAppIndexField; }
            set
            {
                if (!InAppIndexField.Equals(value))
                {
                    InAppIndexField = value;
                    RaisePropertyChanged("InAppIndex");
                }
            }
        }

        [DataMember]
        public bool IsActive
        {
            get { return IsActiveField; }
            set
            {
                if (!IsActiveField.Equals(value))
                {
                    IsActiveField = value;
                    RaisePropertyChanged("IsActive");
                }
            }
        }

        [DataMember]
        public bool IsLocal
        {
            get { return IsLocalField; }
            set
            {
                if (!IsLocalField.Equals(value))
                {
                    IsLocalField = value;
                    RaisePropertyChanged("IsLocal");
                }
            }
        }

        [DataMember]
        public bool IsMelnoLiaHosted
        {
            get { return IsMelnoLiaHostedField; }
            set
            {
                if (!IsMelnoLiaHostedField.Equals(value))
                {
                    IsMelnoLiaHostedField = value;
                    RaisePropertyChanged("IsMelnoLiaHosted");
                }
            }
        }

        [DataMember]
        public bool IsTrialMode
        {
            get { return IsTrialModeField; }
            set
            {
                if (!IsTrialModeField.Equals(value))
                {
                    IsTrialModeField = value;
                    RaisePropertyChanged("IsTrialMode");
                }
            }
        }

        [DataMember]
        public ObservableCollection<Item> Items
        {
            get { return ItemsField; }
            set
            {
                if ((object)ItemsField != (object)value)
                {
                    ItemsField = value;
                    RaisePropertyChanged("Items");
                }
            }
        }

        [DataMember]
        public string Language
        {
            get { return LanguageField; }
            set
            {
                if ((object)LanguageField != (object)value)
                {
                    LanguageField = value;
                    RaisePropertyChanged("Language");
                }
            }
        }

        [DataMember]
        public string LocalWiFiSid
        {
            get { return LocalWiFiSidField; }
            set
            {
                if ((object)LocalWiFiSidField != (object)value)
                {
                    LocalWiFiSidField = value;
                    RaisePropertyChanged("LocalWiFiSid");
                }
            }
        }

        [DataMember]
        public bool Maintenance
        {
            get { return MaintenanceField; }
            set
            {
                if (!MaintenanceField.Equals(value))
                {
                    MaintenanceField = value;
                    RaisePropertyChanged("Maintenance");
                }
            }
        }

        [DataMember]
        public string MaintenanceMessage
        {
            get { return MaintenanceMessageField; }
            set
            {
                if ((object)MaintenanceMessageField != (object)value)
                {
                    MaintenanceMessageField = value;
                    RaisePropertyChanged("MaintenanceMessage");
                }
            }
        }

        [DataMember]
        public decimal MinimalOrderValue
        {
            get { return MinimalOrderValueField; }
            set
            {
                if (!MinimalOrderValueField.Equals(value))
                {
                    MinimalOrderValueField = value;
                    RaisePropertyChanged("MinimalOrderValue");
                }
            }
        }

        [DataMember]
        public string Name
        {
            get { return NameField; }
            set
            {
                if ((object)NameField != (object)value)
                {
                    NameField = value;
                    RaisePropertyChanged("Name");
                }
            }
        }

        [DataMember]
        public bool OrderConfirmToCustomer
        {
            get { return OrderConfirmToCustomerField; }
            set
            {
                if (!OrderConfirmToCustomerField.Equals(value))
                {
                    OrderConfirmToCustomerField = value;
                    RaisePropertyChanged("OrderConfirmToCustomer");
                }
            }
        }

        [DataMember]
        public bool OrderConfirmToShop
        {
            get { return OrderConfirmToShopField; }
            set
            {
                if (!OrderConfirmToShopField.Equals(value))
                {
                    OrderConfirmToShopField = value;
                    RaisePropertyChanged("OrderConfirmToShop");
                }
            }
        }

        [DataMember]
        public Nullable<Guid> ParentBillingSalesChannelId
        {
            get { return ParentBillingSalesChannelIdField; }
            set
            {
                if (!ParentBillingSalesChannelIdField.Equals(value))
                {
                    ParentBillingSalesChannelIdField = value;
                    RaisePropertyChanged("ParentBillingSalesChannelId");
                }
            }
        }

        [DataMember]
        public Nullable<Guid> ParentItemsSalesChannelId
        {
            get { return ParentItemsSalesChannelIdField; }
            set
            {
                if (!ParentItemsSalesChannelIdField.Equals(value))
                {
                    ParentItemsSalesChannelIdField = value;
                    RaisePropertyChanged("ParentItemsSalesChannelId");
                }
            }
        }

        [DataMember]
        public byte[] PasswordHash
        {
            get { return PasswordHashField; }
            set
            {
                if (PasswordHashField != value)
                {
                    PasswordHashField = value;
                    RaisePropertyChanged("PasswordHash");
                }
            }
        }

        [DataMember]
        public string Phone
        {
            get { return PhoneField; }
            set
            {
                if ((object)PhoneField != (object)value)
                {
                    PhoneField = value;
                    RaisePropertyChanged("Phone");
                }
            }
        }

        [DataMember]
        public Nullable<int> Port
        {
            get { return PortField; }
            set
            {
                if (!PortField.Equals(value))
                {
                    PortField = value;
                    RaisePropertyChanged("Port");
                }
            }
        }

        [DataMember]
        public string PostCode
        {
            get { return PostCodeField; }
            set
            {
                if ((object)PostCodeField != (object)value)
                {
                    PostCodeField = value;
                    RaisePropertyChanged("PostCode");
                }
            }
        }

        [DataMember]
        public string Regions
        {
            get { return RegionsField; }
            set
            {
                if ((object)RegionsField != (object)value)
                {
                    RegionsField = value;
                    RaisePropertyChanged("Regions");
                }
            }
        }

        [DataMember]
        public string TemplateConfirmToCustomer
        {
            get { return TemplateConfirmToCustomerField; }
            set
            {
                if ((object)TemplateConfirmToCustomerField != (object)value)
                {
                    TemplateConfirmToCustomerField = value;
                    RaisePropertyChanged("TemplateConfirmToCustomer");
                }
            }
        }

        [DataMember]
        public string TemplateConfirmToShop
        {
            get { return TemplateConfirmToShopField; }
            set
            {
                if ((object)TemplateConfirmToShopField != (object)value)
                {
                    TemplateConfirmToShopField = value;
                    RaisePropertyChanged("TemplateConfirmToShop");
                }
            }
        }

        [DataMember]
        public long TimeStamp
        {
            get { return TimeStampField; }
            set
            {
                if (!TimeStampField.Equals(value))
                {
                    TimeStampField = value;
                    RaisePropertyChanged("TimeStamp");
                }
            }
        }

        [DataMember]
        public string Url
        {
            get { return UrlField; }
            set
            {
                if ((object)UrlField != (object)value)
                {
                    UrlField = value;
                    ip = null;
                    path = null;
                    RaisePropertyChanged("Url");
                }
            }
        }

        [DataMember]
        public string UserName
        {
            get { return UserNameField; }
            set
            {
                if ((object)UserNameField != (object)value)
                {
                    UserNameField = value;
                    RaisePropertyChanged("UserName");
                }
            }
        }

        [DataMember]
        public Nullable<DateTimeOffset> ValidToDate
        {
            get { return ValidToDateField; }
            set
            {
                if (!ValidToDateField.Equals(value))
                {
                    ValidToDateField = value;
                    RaisePropertyChanged("ValidToDate");
                }
            }
        }

        [DataMember]
        public string VatId
        {
            get { return VatIdField; }
            set
            {
                if ((object)VatIdField != (object)value)
                {
                    VatIdField = value;
                    RaisePropertyChanged("VatId");
                }
            }
        }

        [DataMember]
        public Nullable<decimal> VatRate
        {
            get { return VatRateField; }
            set
            {
                if (!VatRateField.Equals(value))
                {
                    VatRateField = value;
                    RaisePropertyChanged("VatRate");
                }
            }
        }

        [DataMember]
        public string WorkstationLng
        {
            get { return WorkstationLngField; }
            set
            {
                if ((object)WorkstationLngField != (object)value)
                {
                    WorkstationLngField = value;
                    RaisePropertyChanged("WorkstationLng");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DeliveryMethod", Namespace = "http://schemas.datacontract.org/2004/07/AlvarixApiService.DB")]
    public class DeliveryMethod : INotifyPropertyChanged
    {
        private DeliveryType DeliveryTypeField;
        private bool HasOnlinePaymentField;
        private bool HasShipmentField;
        private int IDField;
        private bool IsEnabledField;
        private string LimitedToCitiesField;
        private Nullable<decimal> MaxOrderValueField;
        private string NameField;
        private decimal PriceField;
        private long TimeStampField;

        #region public methods
        public override string ToString()
        {
            return string.Format("{0} - {1:F2} {2}", Name, Price, Currency).ToString();
        }
        #endregion

        [System.Xml.Serialization.XmlIgnore]
        public String Currency { get; set; }

        [DataMember]
        public DeliveryType DeliveryType
        {
            get { return DeliveryTypeField; }
            set
            {
                if (!DeliveryTypeField.Equals(value))
                {
                    DeliveryTypeField = value;
                    RaisePropertyChanged("DeliveryType");
                }
            }
        }

        [DataMember]
        public bool HasOnlinePayment
        {
            get { return HasOnlinePaymentField; }
            set
            {
                if (!HasOnlinePaymentField.Equals(value))
                {
                    HasOnlinePaymentField = value;
                    RaisePropertyChanged("HasOnlinePayment");
                }
            }
        }

        [DataMember]
        public bool HasShipment
        {
            get { return HasShipmentField; }
            set
            {
                if (!HasShipmentField.Equals(value))
                {
                    HasShipmentField = value;
                    RaisePropertyChanged("HasShipment");
                }
            }
        }

        [DataMember]
        public int ID
        {
            get { return IDField; }
            set
            {
                if (!IDField.Equals(value))
                {
                    IDField = value;
                    RaisePropertyChanged("ID");
                }
            }
        }

        [DataMember]
        public bool IsEnabled
        {
            get { return IsEnabledField; }
            set
            {
                if (!IsEnabledField.Equals(value))
                {
                    IsEnabledField = value;
                    RaisePropertyChanged("IsEnabled");
                }
            }
        }

        [DataMember]
        public string LimitedToCities
        {
            get { return LimitedToCitiesField; }
            set
            {
                if ((object)LimitedToCitiesField != (object)value)
                {
                    LimitedToCitiesField = value;
                    RaisePropertyChanged("LimitedToCities");
                }
            }
        }

        [DataMember]
        public Nullable<decimal> MaxOrderValue
        {
            get { return MaxOrderValueField; }
            set
            {
                if (!MaxOrderValueField.Equals(value))
                {
                    MaxOrderValueField = value;
                    RaisePropertyChanged("MaxOrderValue");
                }
            }
        }

        [DataMember]
        public string Name
        {
            get { return NameField; }
            set
            {
                if ((object)NameField != (object)value)
                {
                    NameField = value;
                    RaisePropertyChanged("Name");
                }
            }
        }

        [DataMember]
        public decimal Price
        {
            get { return PriceField; }
            set
            {
                if (!PriceField.Equals(value))
                {
                    PriceField = value;
                    RaisePropertyChanged("Price");
                }
            }
        }

        [DataMember]
        public long TimeStamp
        {
            get { return TimeStampField; }
            set
            {
                if (!TimeStampField.Equals(value))
                {
                    TimeStampField = value;
                    RaisePropertyChanged("TimeStamp");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

}
