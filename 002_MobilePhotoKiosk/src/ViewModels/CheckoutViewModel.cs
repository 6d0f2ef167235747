/*
 * Drives a checkout page. It gathers the customer's contact details, address, delivery and payment
 * choice, keeps the totals of a temporary order in step with that choice, and on send writes
 * everything back to the basket and, when OrderToken is set, to the stored order. The constructor
 * reads Basket.Instance.ContactDetails and picks the delivery/payment pair that matches the stored
 * delivery method id. Each workstation delivery method is one combined delivery-plus-payment
 * DeliveryType, which DeliveryMethodList and PaymentMethodList split into separate Delivery and
 * Payment items. Setting DeliveryM rebuilds and reselects the payment list. Setting DeliveryM or
 * PaymentM re-prices tmpOrderData through actualizeOrderDataAndCalculate, which raises change
 * events for the summary strings.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

using MelnoLia.CosmosDb.Alvarix;
using MelnoLia.Forms;


using Microsoft.Azure.Documents.Client;

using Platform.Service.CommandService;

using Xamarin.Forms;

using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.Models;
using MobilePhotoKiosk.Views;
using Delivery = MobilePhotoKiosk.Models.Delivery;
using ParcelPoint = MobilePhotoKiosk.Models.ParcelPoint;
using DeliveryMethod = MelnoLia.CosmosDb.Alvarix.DeliveryMethod;

using MobilePhotoKiosk.HelperClass;

namespace MobilePhotoKiosk.ViewModels
{
    /// <summary>
    /// View model behind the checkout view. Its computed properties carry DependsOn attributes so
    /// that change events for their source properties also refresh them.
    /// </summary>
    public class CheckoutViewModel : BaseViewModel
    {
        #region Named properties

        /// <summary>
        /// Binding names exposed as static strings, mostly taken with nameof so they follow
        /// property renames.
        /// </summary>
        public static string SendButtonPropertyName = nameof(SendButton);
        public static string TermsAndConditionTitlePropertyName = nameof(TermsAndConditionTitle);
        public static string TermsAndConditionCheckPropertyName = nameof(TermsAndConditionCheck);
        public static string TermsAndConditionLinkPropertyName = "TermsAndConditionLink";
        public static string ContactDetailsTitlePropertyName = nameof(ContactDetailsTitle);
        public static string FirstNamePropertyName = nameof(FirstName);
        public static string LastNamePropertyName = nameof(LastName);
        public static string PhonePropertyName = nameof(Phone);
        public static string EmailPropertyName = nameof(Email);
        public static string CommentsPropertyName = nameof(Comments);
        public static string RequiredPropertyName = nameof(Required);
        public static string OptionalPropertyName = nameof(Optional);
        public static string TermsAndConditionsCheckedPropertyName = nameof(TermsAndConditionsChecked);
        public static string TermsCheckedImageSourcePropertyName = nameof(TermsCheckedImageSource);
        public static string TermsALVARIXCheckedImageSourcePropertyName = nameof(TermsALVARIXCheckedImageSource);
        public static string CommercialCheckedPropertyName = nameof(CommercialChecked);
        public static string CommercialImageSourcePropertyName = nameof(CommercialCheckedImageSource);
        public static string FirstNameEntryPropertyName = nameof(FirstNameEntry);
        public static string LastNameEntryPropertyName = nameof(LastNameEntry);
        public static string PhoneEntryPropertyName = nameof(PhoneEntry);
        public static string EmailEntryPropertyName = nameof(EmailEntry);
        public static string CommentsEntryPropertyName = nameof(CommentsEntry);
        public static string IsReadyToSendPropertyName = nameof(IsReadyToSend);
        public static string EmailAndPhonePlaceholderPropertyName = nameof(EmailAndPhonePlaceholder);
        public static string DeliveryMethodListPropertyName = nameof(DeliveryMethodList);
        public static string DeliveryMethodPropertyName = nameof(DeliveryM);
        public static string PaymentMethodListPropertyName = nameof(PaymentMethodList);
        public static string PaymentMethodPropertyName = nameof(PaymentM);
        public static string ShowAddressDataPropertyName = nameof(ShowAddressData);
        public static string AddressEntryPropertyName = nameof(AddressEntry);
        public static string PostCodeEntryPropertyName = nameof(PostCodeEntry);
        public static string CityEntryPropertyName = nameof(CityEntry);
        public static string CountryEntryPropertyName = nameof(CountryEntry);
        public static string EnableEditForCountryPropertyName = nameof(EnableEditForCountry);
        public static string PaymentMethodNamePropertyName = nameof(PaymentMethodName);
        public static string DeliveryMethodNamePropertyName = nameof(DeliveryMethodName);
        public static string ShowCouponCodePropertyName = nameof(ShowCouponCode);
        public static string CouponCodeEntryPropertyName = nameof(CouponCodeEntry);

        #endregion

        #region Fields

        /// <summary>
        /// Created lazily by SendCommand and reused on every later read.
        /// </summary>
        private Command sendCommand;
        private bool termsAndConditionsChecked;
        private Command termsAndConditionLinkCommand;
        private string firstNameEntry;
        private string lastNameEntry;
        private string phoneEntry;
        private string emailEntry;
        private string commentsEntry;
        private Command termsAndConditionCheckCommand;
        private bool showAddressData;
        private string addressEntry;
        private string postCodeEntry;
        private string cityEntry;
        private string countryEntry;
        private bool commercialChecked;
        private Command commercialCheckCommand;
        private Command termsAndConditionALVARIXLinkCommand;
        private Command termsAndConditionALVARIXCheckCommand;
        private bool termsAndConditionsALVARIXChecked;
        /// <summary>
        /// Null until DeliveryMethodList is first read, then cached for the life of the view model.
        /// </summary>
        private ObservableCollection<Delivery> deliveryMethodList;
        /// <summary>
        /// Rebuilt whenever it is null or empty, so clearing it is how the DeliveryM setter forces
        /// a fresh, filtered list.
        /// </summary>
        private ObservableCollection<Payment> paymentMethodList;
        private Payment paymentM;
        private Delivery deliveryM;
        /// <summary>
        /// Set while SendCommand is working, so a second tap cannot start a parallel send.
        /// </summary>
        private bool isDuringSend;
        /// <summary>
        /// Order snapshot that the price summary reads. It starts as the basket's coupon-free temp
        /// order and is replaced by GetOrderDataFromDB or ApplyCouponCommand.
        /// </summary>
        private AlvarixOrder tmpOrderData;
        private string couponCodeEntry;
        private bool showCouponCode;
        private Command applyCouponCommand;
        private bool showParcelPointDetails;
        private Command changeCommand;

        private ParcelPoint point;
        /// <summary>
        /// While true, choosing a parcel-point delivery does not open the point selector
        /// automatically.
        /// </summary>
        private bool isInitializing;
        private ObservableCollection<string> cities;
        private bool enableCitiesList;
        #endregion Fields

        #region constructors

        /// <summary>
        /// Seeds every entry from the saved contact details, then selects delivery before payment.
        /// The DeliveryM setter affects how PaymentMethodList is built, so the order matters.
        /// </summary>
        public CheckoutViewModel()
        {
            // Set first so that the DeliveryM assignment below does not push the parcel point
            // selection view during construction.
            isInitializing = true;

            Title = LocalLng.Checkout.Title;

            // Passing null builds the order data without any coupon applied.
            tmpOrderData = Basket.Instance.GetTempOrderData(null);
            ShowCouponCode = Models.Basket.Instance.IsAnyCouponCodeToApply();

            // The second terms box starts ticked when the app's terms do not need to be shown
            // again.
            TermsAndConditionsALVARIXChecked = !TermsAndConditions.NeedsToShowTerms;

            FirstNameEntry = Basket.Instance.ContactDetails.FirstName;
            LastNameEntry = Basket.Instance.ContactDetails.LastName;
            PhoneEntry = Basket.Instance.ContactDetails.Phone;
            EmailEntry = Basket.Instance.ContactDetails.Email;
            CommentsEntry = "";
            // Reuses the parcel point chosen last time. It may be null, which IsReadyToSend
            // rejects for parcel-point delivery.
            Point = Basket.Instance.LastParcelPoint;

            // Prefers the method saved in the contact details and falls back to the first
            // workstation method. With no methods configured the result is null and nothing is
            // preselected.
            var selectedDeliveryMethod = Basket.Instance.CurrentWorkstation.DeliveryMethods
                .FirstOrDefault(d => d.ID == Basket.Instance.ContactDetails.DeliveryMethodId) ??
                                         Basket.Instance.CurrentWorkstation.DeliveryMethods.FirstOrDefault();

            if (selectedDeliveryMethod != null)
            {
                // Splits the combined DeliveryType into a Delivery item and a Payment item. On
                // this first assignment deliveryM is still null, so the setter does not clear
                // payments. PaymentMethodList is then first built with DeliveryM already set and
                // holds only payments for that delivery. Example: DeliveryByPostCOD selects the
                // Post delivery and then the CashOnDelivery payment.
                switch (selectedDeliveryMethod.DeliveryType)
                {
                    case DeliveryType.PickUpInStorePayOnPickUp:
                        DeliveryM = DeliveryMethodList?.FirstOrDefault(d => d.Type == Models.Delivery.Types.PickupInStore);
                        PaymentM = PaymentMethodList?.FirstOrDefault(p => p.Type == Models.Payment.Types.PayOnPickup);
                        break;

                    case DeliveryType.PickUpInStorePreOrder:
                        DeliveryM = DeliveryMethodList?.FirstOrDefault(d => d.Type == Models.Delivery.Types.PickupInStore);
                        PaymentM = PaymentMethodList?.FirstOrDefault(p => p.Type == Models.Payment.Types.OnlinePayment);
                        break;

                    case DeliveryType.DeliveryByPostCOD:
                        DeliveryM = DeliveryMethodList?.FirstOrDefault(d => d.Type == Models.Delivery.Types.Post);
                        PaymentM = PaymentMethodList?.FirstOrDefault(p => p.Type == Models.Payment.Types.CashOnDelivery);
                        break;

                    case DeliveryType.DeliveryByPostOnlinePayment:
                        DeliveryM = DeliveryMethodList?.FirstOrDefault(d => d.Type == Models.Delivery.Types.Post);
                        PaymentM = PaymentMethodList?.FirstOrDefault(p => p.Type == Models.Payment.Types.OnlinePayment);
                        break;

                    case DeliveryType.DeliveryByCourierCOD:
                        DeliveryM = DeliveryMethodList?.FirstOrDefault(d => d.Type == Models.Delivery.Types.Courier);
                        PaymentM = PaymentMethodList?.FirstOrDefault(p => p.Type == Models.Payment.Types.CashOnDelivery);
                        break;

                    case DeliveryType.DeliveryByCourierOnlinePayment:
                        DeliveryM = DeliveryMethodList?.FirstOrDefault(d => d.Type == Models.Delivery.Types.Courier);
                        PaymentM = PaymentMethodList?.FirstOrDefault(p => p.Type == Models.Payment.Types.OnlinePayment);
                        break;

                    case DeliveryType.ParcelPointCOD:
                        DeliveryM = DeliveryMethodList?.FirstOrDefault(d => d.Type == Models.Delivery.Types.ParcelPoint);
                        PaymentM = PaymentMethodList?.FirstOrDefault(p => p.Type == Models.Payment.Types.CashOnDelivery);

                        // Set here as well as in the DeliveryM setter, so the details also show
                        // when no matching Delivery item was found and the setter returned early.
                        ShowParcelPointDetails = true;
                        break;

                    case DeliveryType.ParcelPointOnlinePayment:
                        DeliveryM = DeliveryMethodList?.FirstOrDefault(d => d.Type == Models.Delivery.Types.ParcelPoint);
                        PaymentM = PaymentMethodList?.FirstOrDefault(p => p.Type == Models.Payment.Types.OnlinePayment);

                        ShowParcelPointDetails = true;
                        break;

                    case DeliveryType.InternalDeliveryOnlyInCityCod:
                        DeliveryM = DeliveryMethodList?.FirstOrDefault(d => d.Type == Models.Delivery.Types.OwnDelivery);
                        PaymentM = PaymentMethodList?.FirstOrDefault(p => p.Type == Models.Payment.Types.CashOnDelivery);
                        break;

                    case DeliveryType.InternalDeliveryOnlyInCityOnlinePayment:
                        DeliveryM = DeliveryMethodList?.FirstOrDefault(d => d.Type == Models.Delivery.Types.OwnDelivery);
                        PaymentM = PaymentMethodList?.FirstOrDefault(p => p.Type == Models.Payment.Types.OnlinePayment);
                        break;

                    default:
                        // An unrecognised combined type aborts construction of the view model.
                        throw new ArgumentOutOfRangeException();
                }
            }

            AddressEntry = Basket.Instance.ContactDetails.Address;
            PostCodeEntry = Basket.Instance.ContactDetails.PostCode;
            CityEntry = Basket.Instance.ContactDetails.City;
            // The country comes from CountryHelper, not from the saved contact details.
            CountryEntry = CountryHelper.UserCountry;
            // EnableEditForCountry is get-only and fixed here: true when a country was found,
            // false when it is blank.
            EnableEditForCountry = !string.IsNullOrWhiteSpace(CountryEntry);

            // Recalculates totals once, after all selections are in place.
            tmpOrderData.UpdateStatsAndTotals();
        }

        #endregion constructors

        #region Methods
        /// <summary>
        /// Maps the current Delivery and Payment pair back to the combined DeliveryType, copies
        /// that workstation method's price into tmpOrderData.DeliveryCost, recalculates totals and
        /// raises change events for the summary. Example: Courier with OnlinePayment gives
        /// DeliveryByCourierOnlinePayment. Courier with any other payment gives
        /// DeliveryByCourierCOD.
        /// </summary>
        private void actualizeOrderDataAndCalculate()
        {
            // When either choice is null the delivery cost is left as it is, but totals are still
            // recalculated and announced.
            if (IsReadyToCalculate)
            {
                DeliveryType deliveryMethodType;
                if (DeliveryM.Type == Models.Delivery.Types.PickupInStore)
                {
                    // For pickup, any payment other than PayOnPickup counts as a pre-order.
                    deliveryMethodType = PaymentM.Type == Models.Payment.Types.PayOnPickup ? DeliveryType.PickUpInStorePayOnPickUp : DeliveryType.PickUpInStorePreOrder;
                }
                else if (DeliveryM.Type == Models.Delivery.Types.Post)
                {
                    deliveryMethodType = PaymentM.Type == Models.Payment.Types.OnlinePayment ? DeliveryType.DeliveryByPostOnlinePayment : DeliveryType.DeliveryByPostCOD;
                }
                else if (DeliveryM.Type == Models.Delivery.Types.Courier)
                {
                    deliveryMethodType = PaymentM.Type == Models.Payment.Types.OnlinePayment ? DeliveryType.DeliveryByCourierOnlinePayment : DeliveryType.DeliveryByCourierCOD;
                }
                else if (DeliveryM.Type == Models.Delivery.Types.ParcelPoint)
                {
                    deliveryMethodType = PaymentM.Type == Models.Payment.Types.OnlinePayment ? DeliveryType.ParcelPointOnlinePayment : DeliveryType.ParcelPointCOD;
                }
                else
                {
                    // OwnDelivery and any other delivery type fall through to the in-city delivery
                    // variants.
                    deliveryMethodType = PaymentM.Type == Models.Payment.Types.OnlinePayment ? DeliveryType.InternalDeliveryOnlyInCityOnlinePayment : DeliveryType.InternalDeliveryOnlyInCityCod;
                }

                var dlMethod = Basket.Instance.CurrentWorkstation.DeliveryMethods.FirstOrDefault(d => d.DeliveryType == deliveryMethodType);

                // With no workstation method for the pair, it returns before recalculating, so the
                // summary keeps its previous values.
                if (dlMethod == null)
                {
                    return;
                }

                tmpOrderData.DeliveryCost = dlMethod.Price;
            }

            tmpOrderData.UpdateStatsAndTotals();

            // These summary properties read tmpOrderData directly and have no DependsOn, so they
            // refresh only through these explicit events.
            RaisePropertyChanged(nameof(ProductValue));
            RaisePropertyChanged(nameof(BaseChargeTitle));
            RaisePropertyChanged(nameof(BaseChargeTitleVisibility));
            RaisePropertyChanged(nameof(BaseChargeValue));
            RaisePropertyChanged(nameof(BaseChargeValueVisibility));
            RaisePropertyChanged(nameof(ShipmentCostValue));
            RaisePropertyChanged(nameof(TotalCostTitle));
            RaisePropertyChanged(nameof(TotalCostValue));
            RaisePropertyChanged(nameof(DiscountValue));
            RaisePropertyChanged(nameof(VatValueTitle));
            RaisePropertyChanged(nameof(VatValueTitleVisibility));
            RaisePropertyChanged(nameof(VatValue));
            RaisePropertyChanged(nameof(VatValueVisibility));
        }

        /// <summary>
        /// Loads the order whose Id equals OrderToken from the Orders collection queried with the
        /// shop token. With no match it moves to the printing progress view and keeps the current
        /// tmpOrderData. Otherwise the first match becomes tmpOrderData and is re-priced for the
        /// current selection.
        /// </summary>
        public void GetOrderDataFromDB()
        {
            var cosmosDocuments = CosmoManager.Client.Orders.Query(ConfigurationManager.Instance.ShopToken)
                .Where(o => o.Id == OrderToken)
                .ToList();

            if (cosmosDocuments.Count == 0)
            {
                onNavigationPushAsync(new PrintingProgressView(false));
                return;
            }

            tmpOrderData = cosmosDocuments.First();

            actualizeOrderDataAndCalculate();
        }
        #endregion Methods

        #region Properties

        public string SendButton => LocalLng.Checkout.SendButton;

        public string TermsAndConditionTitle => LocalLng.Checkout.TermsAndConditionTitle;

        /// <summary>
        /// Replaces the {link} and {/link} markers in the localized text with an HTML anchor built
        /// from the workstation language and the shop token. It then fills {0} with the configured
        /// company name.
        /// </summary>
        public string TermsAndConditionCheck => string.Format(LocalLng.Checkout.TermsAndConditionCheck
                                                   .Replace("{link}", "<a href=\"https://shop-terms.example/" + Basket.Instance.CurrentWorkstation.Language + "/TermsShop/" + ConfigurationManager.Instance.ShopToken + "\">")
                                                   .Replace("{/link}", "</a>"), ConfigurationManager.Instance.Configuration.CompanyName);

        /// <summary>
        /// Same marker replacement as the shop terms, but the link carries App.ApkId and
        /// string.Format is not applied.
        /// </summary>
        public string TermsAndConditionALVARIXCheck => LocalLng.Checkout.TermsAndConditionALVARIXCheck
                                                       .Replace("{link}", "<a href=\"https://shop-terms.example/" + Basket.Instance.CurrentWorkstation.Language + "/TermsApps/" + App.ApkId + "\">")
                                                       .Replace("{/link}", "</a>");

        public string CommercialCheck => string.Format(LocalLng.Checkout.CommercialCheck, ConfigurationManager.Instance.Configuration.CompanyName);


        public string ContactDetailsTitle => LocalLng.Checkout.ContactDetailsTitle;

        public string Delivery => LocalLng.Checkout.Delivery;
        public string Payment => LocalLng.Checkout.Payment;
        public string Address => LocalLng.Checkout.Address;
        public string PostCode => LocalLng.Checkout.PostCode;
        public string City => LocalLng.Checkout.City;
        public string Country => LocalLng.Checkout.Country;

        public string FirstName => LocalLng.Checkout.FirstName;

        public string LastName => LocalLng.Checkout.LastName;

        public string Phone => LocalLng.Checkout.Phone;

        public string Email => LocalLng.Checkout.Email;

        public string Comments => LocalLng.Checkout.Comments;

        public string Required => LocalLng.Checkout.Required;
        public string Optional => LocalLng.Checkout.Optional;
        
        public bool EnableEditForCountry { get; }

        /// <summary>
        /// Local workstations treat email and phone as optional, matching ValidateEmail and the
        /// phone check in IsReadyToSend.
        /// </summary>
        public string EmailAndPhonePlaceholder => Basket.Instance.CurrentWorkstation.IsLocal ? Optional : Required;
        /// <summary>
        /// When null, sending only moves to the printing progress view. When set, it names the
        /// stored order that SendCommand updates.
        /// </summary>
        public string OrderToken { get; set; }


        /// <summary>
        /// Builds one Payment per workstation combination, cheapest first. Once a delivery is
        /// chosen, it keeps only combinations for that delivery and prices each payment as a
        /// surcharge over the chosen delivery.
        /// </summary>
        public ObservableCollection<Payment> PaymentMethodList
        {
            get
            {
                if (paymentMethodList == null || paymentMethodList.Count == 0)
                {
                    paymentMethodList = paymentMethodList ?? new ObservableCollection<Payment>();

                    var orderValue = Basket.Instance.GetTotalPrice();

                    // True only when no method fits the order value. Every method is then offered
                    // rather than none. A null or zero MaxOrderValue means no limit. Example: with
                    // order 150 and limits 100 and 120 all are shown; with limits 100 and 0 only
                    // the unlimited one is.
                    var ignoreMaxValueLimit =
                        !Basket.Instance.CurrentWorkstation.DeliveryMethods.Any(d =>
                            d.MaxOrderValue == null || d.MaxOrderValue == 0 ||
                            (decimal)d.MaxOrderValue >= orderValue);

                    // Sorted by price, so FirstOrDefault on this list (as in the DeliveryM setter)
                    // picks the cheapest payment.
                    foreach (var cMethod in Basket.Instance.CurrentWorkstation.DeliveryMethods
                        .Where(d => ignoreMaxValueLimit || d.MaxOrderValue == null || d.MaxOrderValue == 0 ||
                           (decimal)d.MaxOrderValue >= orderValue)
                        .OrderBy(m => m.Price))
                    {
                        // The currency symbol comes from the selected delivery and is "-" until
                        // one is chosen.
                        Payment p = new Payment(cMethod.DeliveryType) { CurrencySymbol = DeliveryM?.CurrencySymbol ?? "-" };

                        Delivery d = new Delivery(cMethod.DeliveryType, cMethod.Price, cMethod.Currency);
                        // Without a selected delivery every combination's payment is added at its
                        // default price.
                        if (DeliveryM != null)
                        {
                            // Skips combinations whose delivery part does not equal the selected
                            // one.
                            if (!DeliveryM.Equals(d))
                            {
                                continue;
                            }

                            // Pickup never offers cash on delivery, and shipped types never offer
                            // pay-on-pickup. A delivery type outside these cases throws.
                            switch (DeliveryM.Type)
                            {
                                case Models.Delivery.Types.PickupInStore:
                                    if (p.Type == Models.Payment.Types.CashOnDelivery)
                                    {
                                        continue;
                                    }
                                    break;

                                case Models.Delivery.Types.Courier:
                                case Models.Delivery.Types.Post:
                                case Models.Delivery.Types.ParcelPoint:
                                case Models.Delivery.Types.OwnDelivery:
                                    if (p.Type == Models.Payment.Types.PayOnPickup)
                                    {
                                        continue;
                                    }

                                    break;
                                default:
                                    throw new ArgumentOutOfRangeException();
                            }

                            // Example: selected delivery price 10 and combination price 14 give a
                            // payment price of 4.
                            p.Price = (cMethod.Price - DeliveryM.Price);
                        }
                        // Combinations that produce an equal Payment are added once, so the first
                        // and cheapest one wins.
                        if (!paymentMethodList.Contains(p))
                        {
                            paymentMethodList.Add(p);
                        }
                    }
                }

                return paymentMethodList;
            }
        }

        /// <summary>
        /// Built on first read and then always returned from the cache. Each Delivery comes from
        /// one combination, with duplicates collapsed.
        /// </summary>
        public ObservableCollection<Delivery> DeliveryMethodList
        {
            get
            {
                if (deliveryMethodList != null)
                {
                    return deliveryMethodList;
                }

                deliveryMethodList = new ObservableCollection<Delivery>();

                // Uses the same max-order-value rule as PaymentMethodList, so both lists offer the
                // same combinations.
                var orderValue = Basket.Instance.GetTotalPrice();

                var ignoreMaxValueLimit =
                    !Basket.Instance.CurrentWorkstation.DeliveryMethods.Any(d =>
                        d.MaxOrderValue == null || d.MaxOrderValue == 0 ||
                        (decimal)d.MaxOrderValue >= orderValue);

                foreach (var cMethod in Basket.Instance.CurrentWorkstation.DeliveryMethods
                    .Where(d => ignoreMaxValueLimit || d.MaxOrderValue == null || d.MaxOrderValue == 0 ||
                       (decimal)d.MaxOrderValue >= orderValue)
                    .OrderBy(m => m.Price))
                {
                    Delivery d = new Delivery(cMethod.DeliveryType, cMethod.Price, cMethod.Currency);

                    // A comma-separated city list restricts where this delivery applies. The
                    // pieces are added exactly as Split returns them, without trimming.
                    if(!string.IsNullOrWhiteSpace(cMethod.LimitedToCities))
                    {
                        d.LimitToCities = new ObservableCollection<string>();
                        foreach (var llc in cMethod.LimitedToCities.Split(','))
                        {
                            d.LimitToCities.Add(llc);
                        }
                    }

                    // Several combinations share one delivery, for example post with COD and post
                    // online. Only the first, cheapest one is kept.
                    if (!deliveryMethodList.Contains(d))
                    {
                        deliveryMethodList.Add(d);
                    }
                }

                return deliveryMethodList;
            }
        }

        public bool TermsAndConditionsChecked
        {
            get => termsAndConditionsChecked;
            set => Set(ref termsAndConditionsChecked, value, nameof(TermsAndConditionsChecked));
        }

        public bool TermsAndConditionsALVARIXChecked
        {
            get => termsAndConditionsALVARIXChecked;
            set => Set(ref termsAndConditionsALVARIXChecked, value, nameof(TermsAndConditionsALVARIXChecked));
        }

        public bool CommercialChecked
        {
            get => commercialChecked;
            set => Set(ref commercialChecked, value, nameof(CommercialChecked));
        }

        public string AddressEntry
        {
            get => addressEntry;
            set => Set(ref addressEntry, value, nameof(AddressEntry));
        }
        public string PostCodeEntry
        {
            get => postCodeEntry;
            set => Set(ref postCodeEntry, value, nameof(PostCodeEntry));
        }
        
        public ObservableCollection<string> Cities
        {
            get => cities;
            set => Set(ref cities, value, nameof(Cities));
        }

        public bool EnableCitiesList
        {
            get => enableCitiesList;
            set => Set(ref enableCitiesList, value, nameof(EnableCitiesList));
        }

        [DependsOn(nameof(EnableCitiesList), nameof(ShowAddressData))]
        public bool EnableCityEntry => (!enableCitiesList && ShowAddressData);

        public string CityEntry
        {
            get => cityEntry;
            set => Set(ref cityEntry, value, nameof(CityEntry));
        }
        public string CountryEntry
        {
            get => countryEntry;
            set => Set(ref countryEntry, value, nameof(CountryEntry));
        }

        public string FirstNameEntry
        {
            get => firstNameEntry;
            set => Set(ref firstNameEntry, value, nameof(FirstNameEntry));
        }

        public string LastNameEntry
        {
            get => lastNameEntry;
            set => Set(ref lastNameEntry, value, nameof(LastNameEntry));
        }

        public string PhoneEntry
        {
            get => phoneEntry;
            set => Set(ref phoneEntry, value, nameof(PhoneEntry));
        }

        public string EmailEntry
        {
            get => emailEntry;
            set => Set(ref emailEntry, value, nameof(EmailEntry));
        }

        public string CommentsEntry
        {
            get => commentsEntry;
            set => Set(ref commentsEntry, value, nameof(CommentsEntry));
        }

        public string CouponCodeEntry
        {
            get => couponCodeEntry;
            set => Set(ref couponCodeEntry, value, nameof(CouponCodeEntry));
        }

        public bool ShowCouponCode
        {
            get => showCouponCode;
            set => Set(ref showCouponCode, value, nameof(ShowCouponCode));
        }

        public bool IsInitializing
        {
            get => isInitializing;
            set => Set(ref isInitializing, value, nameof(IsInitializing));
        }

        public ParcelPoint Point
        {
            get => point;
            set => Set(ref point, value, nameof(Point));
        }

        [DependsOn(nameof(Point))]
        public string ParcelPointCode => Point?.Name;
        [DependsOn(nameof(Point))]
        public string ParcelPointAddress1 => Point?.AddressLine1;
        [DependsOn(nameof(Point))]
        public string ParcelPointAddress2 => Point?.AddressLine2;
        [DependsOn(nameof(Point))]
        public string ParcelPointDetails => Point?.Description;
        [DependsOn(nameof(Point))]
        public bool ShowParcelPointDetails
        {
            get => showParcelPointDetails;
            set => Set(ref showParcelPointDetails, value, nameof(ShowParcelPointDetails));
        }

        [DependsOn(nameof(DeliveryM))]
        public bool ShowAddressData => DeliveryM != null && DeliveryM.Type != Models.Delivery.Types.PickupInStore;

        /// <summary>
        /// Re-prices on every assignment, including the one the DeliveryM setter makes after
        /// rebuilding the payment list.
        /// </summary>
        public Payment PaymentM
        {
            get => paymentM;
            set
            {
                Set(ref paymentM, value, nameof(PaymentM));

                actualizeOrderDataAndCalculate();
            }
        }

        [DependsOn(nameof(PaymentM))]
        public string PaymentMethodName => PaymentM?.ToString();

        /// <summary>
        /// Reacts to a new delivery. It rebuilds the payment list, shows or hides parcel point
        /// details, swaps in a city list for in-city delivery, then re-prices.
        /// </summary>
        public Delivery DeliveryM
        {
            get => deliveryM;
            set
            {
                // True only when a previous delivery existed and differs. The first assignment
                // from null, and setting null, leave the payment list alone.
                var changed = deliveryM?.Equals(value) == false;

                Set(ref deliveryM, value, nameof(DeliveryM));

                if (changed)
                {
                    var oldPayment = PaymentM;

                    // Clearing makes the getter rebuild on the next read, now filtered to the new
                    // delivery. The change event lets a bound picker reload.
                    PaymentMethodList.Clear();
                    RaisePropertyChanged(() => PaymentMethodList);

                    // Keeps an equal payment when the new delivery offers one. Otherwise it falls
                    // back to the cheapest, or to null when the list is empty.
                    PaymentM = PaymentMethodList.FirstOrDefault(p => p.Equals(oldPayment)) ?? PaymentMethodList.FirstOrDefault();
                }

                if (deliveryM == null)
                {
                    return;
                }

                if (deliveryM.Type == Models.Delivery.Types.ParcelPoint)
                {
                    if (!IsInitializing)
                    {
                        // set default notice point - must be available for paymentType
                        if (string.IsNullOrWhiteSpace(Point?.PointID))
                        {
                            // Opens the parcel point selector when no point is chosen yet. It uses
                            // the PaymentM already picked above to decide whether the point must
                            // accept cash on delivery.
                            ChangeCommand.Execute(null);
                        }
                    }

                    ShowParcelPointDetails = true;
                }
                else
                {
                    ShowParcelPointDetails = false;
                }

                if (deliveryM.Type == Models.Delivery.Types.OwnDelivery)
                {
                    // An in-city delivery with configured cities switches to a city picker. A
                    // current city not in the list is replaced by the first entry.
                    if(deliveryM.LimitToCities != null && deliveryM.LimitToCities.Count > 0)
                    {
                        Cities = deliveryM.LimitToCities;
                        if(!Cities.Contains(CityEntry))
                        {
                            CityEntry = Cities.First();
                        }
                        EnableCitiesList = true;

                    }
                    else
                    {
                        EnableCitiesList = false;
                    }


                }
                else
                {
                    EnableCitiesList = false;
                }

                // Re-prices for the new delivery even when the payment did not change.
                actualizeOrderDataAndCalculate();
            }
        }

        [DependsOn(nameof(DeliveryM))]
        public string DeliveryMethodName => DeliveryM?.ToString();

        /// <summary>
        /// Blank is valid only on a local workstation. Otherwise the address must parse as a
        /// MailAddress and match every server-supplied pattern. An empty pattern list, a parse
        /// exception or any other exception yields false. Example: with two patterns where one
        /// fails, the result is false.
        /// </summary>
        public bool ValidateEmail
        {
            get
            {
                try
                {
                    if (string.IsNullOrWhiteSpace(EmailEntry))
                    {
                        return Basket.Instance.CurrentWorkstation.IsLocal;
                    }
                    MailAddress m = new MailAddress(EmailEntry);

                    var matches = true;
                    var regExPatterns = false;
                    var emailValidationPatterns = ServerManager.Instance.EmailValidationPatterns;
                    foreach (var pattern in emailValidationPatterns)
                    {
                        var match = Regex.Match(EmailEntry, pattern);
                        matches &= match.Success;
                        regExPatterns = true;
                    }

                    return matches & regExPatterns;
                }
                catch
                {
                    return false;
                }
            }
        }

        [DependsOn(nameof(TermsAndConditionsChecked))]
        public ImageSource TermsCheckedImageSource =>
            ImageSourceManager.GetImageSource(TermsAndConditionsChecked ? "checkBox_checked.png" : "checkBox_unchecked.png", false);

        [DependsOn(nameof(TermsAndConditionsALVARIXChecked))]
        public ImageSource TermsALVARIXCheckedImageSource =>
            ImageSourceManager.GetImageSource(TermsAndConditionsALVARIXChecked ? "checkBox_checked.png" : "checkBox_unchecked.png", false);

        [DependsOn(nameof(CommercialChecked))]
        public ImageSource CommercialCheckedImageSource =>
            ImageSourceManager.GetImageSource(CommercialChecked ? "checkBox_checked.png" : "checkBox_unchecked.png", false);

        /// <summary>
        /// Gates sending. The &amp;&amp; chain checks DeliveryM for null before reading
        /// DeliveryM.Type. The DependsOn list re-raises it whenever any of its inputs changes.
        /// </summary>
        [DependsOn(nameof(TermsAndConditionsALVARIXChecked), nameof(TermsAndConditionsChecked), nameof(FirstNameEntry), nameof(LastNameEntry), nameof(PhoneEntry), nameof(EmailEntry), nameof(DeliveryM), nameof(PaymentM), nameof(AddressEntry), nameof(PostCodeEntry), nameof(CityEntry), nameof(CountryEntry))]
        public bool IsReadyToSend => TermsAndConditionsALVARIXChecked && TermsAndConditionsChecked
                                     && !string.IsNullOrWhiteSpace(FirstNameEntry)
                                     && !string.IsNullOrWhiteSpace(LastNameEntry)
                                     && (Basket.Instance.CurrentWorkstation.IsLocal || !string.IsNullOrWhiteSpace(PhoneEntry))
                                     && ValidateEmail
                                     && PaymentM != null
                                     && DeliveryM != null
                                     && (!ShowAddressData
                                         || (!string.IsNullOrWhiteSpace(AddressEntry)
                                             && !string.IsNullOrWhiteSpace(PostCodeEntry)
                                             && !string.IsNullOrWhiteSpace(CityEntry)
                                             && !string.IsNullOrWhiteSpace(CountryEntry)))
                                     && (DeliveryM.Type != Models.Delivery.Types.ParcelPoint
                                         || (Point != null && !string.IsNullOrWhiteSpace(Point.PointID)));

        /// <summary>
        /// Same checks as IsReadyToSend without the two terms boxes. SendCommand uses it to tell a
        /// missing terms acceptance apart from missing fields.
        /// </summary>
        [DependsOn(nameof(FirstNameEntry), nameof(LastNameEntry), nameof(PhoneEntry), nameof(EmailEntry), nameof(DeliveryM), nameof(PaymentM), nameof(AddressEntry), nameof(PostCodeEntry), nameof(CityEntry), nameof(CountryEntry))]
        public bool AllExceptTerms =>
                 !string.IsNullOrWhiteSpace(FirstNameEntry)
                                     && !string.IsNullOrWhiteSpace(LastNameEntry)
                                     && (Basket.Instance.CurrentWorkstation.IsLocal || !string.IsNullOrWhiteSpace(PhoneEntry))
                                     && ValidateEmail
                                     && PaymentM != null
                                     && DeliveryM != null
                                     && (!ShowAddressData
                                         || (!string.IsNullOrWhiteSpace(AddressEntry)
                                             && !string.IsNullOrWhiteSpace(PostCodeEntry)
                                             && !string.IsNullOrWhiteSpace(CityEntry)
                                             && !string.IsNullOrWhiteSpace(CountryEntry)))
                                     && (DeliveryM.Type != Models.Delivery.Types.ParcelPoint
                                         || (Point != null && !string.IsNullOrWhiteSpace(Point.PointID)));
        
        [DependsOn(nameof(DeliveryM), nameof(PaymentM))]
        public bool IsReadyToCalculate => PaymentM != null && DeliveryM != null;

        public bool IsDuringSend
        {
            get => isDuringSend;
            set => Set(ref isDuringSend, value, nameof(IsDuringSend));
        }

        /// <summary>
        /// Amounts use two decimals followed by the order currency symbol. Example: 12.5 and EUR
        /// give "12.50 EUR" under a culture with a dot decimal separator.
        /// </summary>
        public string ProductValue => string.Format("{0:F2} {1}", tmpOrderData.ProductsValue, tmpOrderData.CurrencySymbol);
        public string BaseChargeTitle => string.Format("{0} ({1})", LocalLng.Checkout.BaseChargeTitle, tmpOrderData.BaseChargeTitle);
        public bool BaseChargeTitleVisibility => !string.IsNullOrEmpty(tmpOrderData?.BaseChargeTitle);
        public string BaseChargeValue => string.Format("{0:F2} {1}", tmpOrderData.BaseChargeValue, tmpOrderData.CurrencySymbol);
        public bool BaseChargeValueVisibility => !string.IsNullOrEmpty(tmpOrderData?.BaseChargeTitle);
        public string ShipmentCostValue => string.Format("{0:F2} {1}", tmpOrderData.DeliveryCost, tmpOrderData.CurrencySymbol);
        /// <summary>
        /// A null VAT rate switches the title to the no-VAT wording and hides the VAT rows.
        /// </summary>
        public string TotalCostTitle => tmpOrderData.VatRate != null ? LocalLng.Checkout.TotalIncVatTitle : LocalLng.Checkout.TotalNoVatTitle;
        public string TotalCostValue => string.Format("{0:F2} {1}", tmpOrderData.TotalValue, tmpOrderData.CurrencySymbol);
        /// <summary>
        /// The rate is shown with one decimal. Example: 20 gives "(20.0%)".
        /// </summary>
        public string VatValueTitle => string.Format("{0} ({1:F1}%)", LocalLng.Checkout.VatValueTitle, tmpOrderData.VatRate);
        public bool VatValueTitleVisibility => tmpOrderData.VatRate != null;
        public string VatValue => string.Format("{0:F2} {1}", tmpOrderData.TotalVatValue, tmpOrderData.CurrencySymbol);
        public bool VatValueVisibility => tmpOrderData.VatRate != null;
        /// <summary>
        /// The discount is displayed with a leading minus sign.
        /// </summary>
        public string DiscountValue => string.Format("-{0:F2} {1}", tmpOrderData.DiscountValue, tmpOrderData.CurrencySymbol);


        /// <summary>
        /// Runs on a background task. With no OrderToken it returns true and the default back
        /// navigation proceeds. With an OrderToken it always returns false. It blocks on the cancel
        /// question and pops to the root only when the answer is negative. A null question task
        /// leaves result true and nothing happens.
        /// </summary>
        public override Task<bool> DefaultBackAction()
        {
            return Task.Factory.StartNew(() =>
            {
                if (OrderToken == null)
                {
                    return true;
                }

                var result = true;
                
                var r = ShowQuestion(LocalLng.Online.CancelTitle, LocalLng.Online.CancelQuestion);
                if (r != null)
                {
                    r.Wait();
                    result = r.Result;
                }
                if (!result)
                {
                    onNavigationPopToRootAsync();
                    return false;
                }

                return false;
            });
        }

        /// <summary>
        /// Validates the form, saves the contact and delivery choice to the basket, checks the
        /// parcel point, then either shows printing progress or rewrites the stored order and moves
        /// to payment or the finished view. The else branch shows the most specific reason sending
        /// was refused.
        /// </summary>
        public Command SendCommand => sendCommand ?? (sendCommand = new Command(async () =>
        {
            // The IsDuringSend check blocks re-entry. Every exit path below resets the flag before
            // returning.
            if (IsReadyToSend && !IsDuringSend)
            {
                IsDuringSend = true;

                // Terms acceptance is recorded before the delivery method is validated, so a later
                // failure does not undo it.
                TermsAndConditions.NoticeAcceptance();

                // Same pair-to-DeliveryType mapping as actualizeOrderDataAndCalculate, repeated
                // here to find the workstation method to store.
                DeliveryType deliveryMethodType;
                if (DeliveryM.Type == Models.Delivery.Types.PickupInStore)
                {
                    deliveryMethodType = PaymentM.Type == Models.Payment.Types.PayOnPickup ? DeliveryType.PickUpInStorePayOnPickUp : DeliveryType.PickUpInStorePreOrder;
                }
                else if (DeliveryM.Type == Models.Delivery.Types.Post)
                {
                    deliveryMethodType = PaymentM.Type == Models.Payment.Types.OnlinePayment ? DeliveryType.DeliveryByPostOnlinePayment : DeliveryType.DeliveryByPostCOD;
                }
                else if (DeliveryM.Type == Models.Delivery.Types.Courier)
                {
                    deliveryMethodType = PaymentM.Type == Models.Payment.Types.OnlinePayment ? DeliveryType.DeliveryByCourierOnlinePayment : DeliveryType.DeliveryByCourierCOD;
                }
                else if (DeliveryM.Type == Models.Delivery.Types.ParcelPoint)
                {
                    deliveryMethodType = PaymentM.Type == Models.Payment.Types.OnlinePayment ? DeliveryType.ParcelPointOnlinePayment : DeliveryType.ParcelPointCOD;
                }
                else
                {
                    deliveryMethodType = PaymentM.Type == Models.Payment.Types.OnlinePayment ? DeliveryType.InternalDeliveryOnlyInCityOnlinePayment : DeliveryType.InternalDeliveryOnlyInCityCod;
                }

                var dlMethod = Basket.Instance.CurrentWorkstation.DeliveryMethods.FirstOrDefault(d => d.DeliveryType == deliveryMethodType);

                if (dlMethod == null)
                {
                    IsDuringSend = false;
                    
                    await ShowMessage(LocalLng.Checkout.Title, LocalLng.Checkout.DeliveryMethodError);
                    return;
                }

                // CouponCode
                Basket.Instance.CurrentCouponCode = Basket.Instance.CurrentWorkstation.Coupons.FirstOrDefault(c => c.Code.ToUpper() == CouponCodeEntry);
                // The coupon match compares each stored code in upper case with the entry as
                // typed. On a match, the discount already computed in tmpOrderData is kept for the
                // order.
                if (Basket.Instance.CurrentCouponCode != null)
                {
                    Basket.Instance.CurrentCouponCode.CalculatedDiscountValue = tmpOrderData.DiscountValue;
                }

                //ContactDetails entered by client.
                Basket.Instance.ContactDetails.FirstName = FirstNameEntry;
                Basket.Instance.ContactDetails.LastName = LastNameEntry;
                Basket.Instance.ContactDetails.Phone = PhoneEntry;
                Basket.Instance.ContactDetails.Email = EmailEntry;
                Basket.Instance.ContactDetails.Comments = CommentsEntry;

                // The delivery and payment names, price, method id and flags are saved so the next
                // checkout can preselect the same method.
                Basket.Instance.ContactDetails.DeliveryProvider = DeliveryM.Name;
                Basket.Instance.ContactDetails.PaymentMethod = PaymentM.Name;
                Basket.Instance.ContactDetails.DeliveryCost = dlMethod.Price;
                Basket.Instance.ContactDetails.DeliveryMethodId = dlMethod.ID;
                Basket.Instance.ContactDetails.DeliveryMethodType = deliveryM.Type;
                // HasShipment and HasOnlinePayment come from the workstation method. They later
                // decide the order's payment method, delivery method and customer address fields.
                Basket.Instance.ContactDetails.HasShipment = dlMethod.HasShipment;
                Basket.Instance.ContactDetails.HasOnlinePayment = dlMethod.HasOnlinePayment;

                Basket.Instance.ContactDetails.Address = AddressEntry;
                Basket.Instance.ContactDetails.PostCode = PostCodeEntry;
                Basket.Instance.ContactDetails.City = CityEntry;
                Basket.Instance.ContactDetails.Country = CountryEntry;

                Basket.Instance.ContactDetails.CommercialAgree = CommercialChecked;

                // Persists the entered details before any remote checks, so they survive a failure
                // further down.
                Basket.Instance.ContactDetails.Save();

                // Notice points
                if (DeliveryM.Type == Models.Delivery.Types.ParcelPoint && Point != null &&
                    !string.IsNullOrWhiteSpace(Point.PointID))
                {
                    // Looks the point up again by operator and id. The point must still exist and,
                    // for cash on delivery, must accept payment.
                    var points = CosmoManager.Client.ParcelPoints.Query(Point.Operator).Where(p => p.PointID == Point.PointID).ToList();
                    if (points.Any())
                    {
                        AlvarixParcelPoint p = points.First();
                        if (PaymentM.Type == Models.Payment.Types.CashOnDelivery && !p.PaymentAvailable)
                        {
                            IsDuringSend = false;

                            await ShowMessage(LocalLng.Checkout.Title, LocalLng.Checkout.ParcelPointPaymentError);
                            return;
                        }
                    }
                    else
                    {
                        IsDuringSend = false;

                        await ShowMessage(LocalLng.Checkout.Title, LocalLng.Checkout.ParcelPointNoExistError);
                        return;
                    }
                    
                    // Saved only after both checks pass, then the parcel point data is reloaded.
                    Point.Save();
                    ParcelPoint.Reload();
                }

                Factory.GalleryInstance.ForceGC(false, true);

                // Without an order token there is no stored order to update, so it only continues
                // to printing progress.
                if (OrderToken == null)
                {
                    IsDuringSend = false;
                    onNavigationPushAsync(new PrintingProgressView(false));
                }
                else
                {
                    var orders = CosmoManager.Client.Orders.Query(ConfigurationManager.Instance.ShopToken)
                                 .Where(o => o.Id == OrderToken)
                                 .ToList();

                    if(orders.Count == 0)
                    {
                        IsDuringSend = false;
                        onNavigationPushAsync(new PrintingProgressView(false));
                        return;
                    }

                    // The first progress log for the order gets " CB," appended before the update
                    // and " CE" after it, bracketing the order rewrite.
                    var progressLog = CosmoManager.Client.OrderProgressLogs.Query(ConfigurationManager.Instance.ShopToken)
                                      .Where(l => l.OrderToken == OrderToken)
                                      .ToList();

                    var log = progressLog.FirstOrDefault();
                    AlvarixOrder orderSummary = orders.First();

                    if (log != null)
                    {
                        log.UpdateInfo += ", CB,";
                        CosmoManager.Client.Logs.Replace(log);
                    }

                    // An order already waiting for pay-on-pickup goes straight to the finished
                    // view without being modified.
                    if (orderSummary.PaymentStatus == PaymentStatus.WaitingForPayOnPickup)
                    {
                        IsDuringSend = false;
                        onNavigationPushAsync(new FinishedPayableView(orderSummary.OrderNumber));

                        return;
                    }

                    // Address fields are filled only for shipped methods. Pickup orders store
                    // empty strings.
                    orderSummary.Customer = new CustomerData()
                    {
                        FirstName = Basket.Instance.ContactDetails.FirstName,
                        LastName = Basket.Instance.ContactDetails.LastName,

                        Address = Basket.Instance.ContactDetails.HasShipment ? Basket.Instance.ContactDetails.Address : string.Empty,
                        PostCode = Basket.Instance.ContactDetails.HasShipment ? Basket.Instance.ContactDetails.PostCode : string.Empty,
                        City = Basket.Instance.ContactDetails.HasShipment ? Basket.Instance.ContactDetails.City : string.Empty,
                        Country = Basket.Instance.ContactDetails.HasShipment ? Basket.Instance.ContactDetails.Country : string.Empty,
                        CountryIsoCode = CountryHelper.TwoLetterIsoCountryCode,

                        Email = Basket.Instance.ContactDetails.Email,
                        Phone = Basket.Instance.ContactDetails.Phone,

                        EmailConsentToCommercial = Basket.Instance.ContactDetails.CommercialAgree
                    };
                    orderSummary.Comments = Basket.Instance.ContactDetails.Comments;
                    // Online payment wins. Otherwise shipped orders are cash on delivery and the
                    // rest are pay-on-pickup.
                    orderSummary.PaymentMethod = Basket.Instance.ContactDetails.HasOnlinePayment ? PaymentMethod.OnlinePayment : Basket.Instance.ContactDetails.HasShipment ? PaymentMethod.CashOnDelivery : PaymentMethod.PayOnPickup;
                    // No shipment means pickup in store. A shipped parcel-point delivery maps to
                    // ParcelPoint, and every other shipped type maps to Shipping.
                    orderSummary.DeliveryMethod = Basket.Instance.ContactDetails.HasShipment ? DeliveryM.Type == Models.Delivery.Types.ParcelPoint ? DeliveryMethod.ParcelPoint : DeliveryMethod.Shipping : DeliveryMethod.PickupInStore;
                    orderSummary.DeliveryProvider = orderSummary.DeliveryMethod == DeliveryMethod.PickupInStore ? null : Basket.Instance.ContactDetails.DeliveryProvider;
                    orderSummary.DeliveryCost = Basket.Instance.ContactDetails.DeliveryCost;

                    if (orderSummary.DeliveryMethod == DeliveryMethod.ParcelPoint)
                    {
                        orderSummary.DeliveryParcelPoint = Point;
                    }

                    // Clears any earlier payment session so that a fresh one is started for this
                    // order.
                    orderSummary.PaymentStatus = PaymentStatus.NoPayment;
                    orderSummary.PaymentSessionCreateDate = string.Empty;
                    orderSummary.PaymentSessionId = string.Empty;
                    orderSummary.PaymentProvider = string.Empty;

                    // Rounds to two places with Math.Round's default midpoint handling. Example:
                    // 3.456 gives 3.46. Without a coupon the discount is zero.
                    orderSummary.DiscountValue = Basket.Instance.CurrentCouponCode != null ? Math.Round(Basket.Instance.CurrentCouponCode.CalculatedDiscountValue, 2) : decimal.Zero;

                    // przerobiony status poniewaz metoda zaplaty online dodaje produkt do poczekalni czekajacych
                    orderSummary.OrderStatus = OrderStatus.ReadyToPrint;
                    // Online payment waits for payment. Every other method goes straight to
                    // waiting for print.
                    orderSummary.OrderStatus = orderSummary.PaymentMethod == PaymentMethod.OnlinePayment ? OrderStatus.WaitingForPayment : OrderStatus.WaitingForPrint;

                    // Totals are recomputed after the customer, delivery and discount changes and
                    // before the order is written back.
                    orderSummary.UpdateStatsAndTotals();

                    CosmoManager.Client.Orders.Replace(orderSummary);

                    // The email is sent only for orders ready to print. Online-payment orders do
                    // not send it here.
                    if (orderSummary.OrderStatus == OrderStatus.WaitingForPrint)
                    {
                        await ServerManager.Instance.SendEmail(orderSummary.Id, orderSummary.Language,
                                                               orderSummary.SalesChannel.SalesChannelId);
                    }

                    if (log != null)
                    {
                        log.UpdateInfo += " CE";
                        CosmoManager.Client.Logs.Replace(log);
                    }

                    // Online payment continues to the payment view. Other orders update local
                    // history and go to the finished view.
                    if (Basket.Instance.ContactDetails.HasOnlinePayment)
                    {
                        // success on cashier - online payment
                        onNavigationPushAsync(new PaymentView(OrderToken, orderSummary.OrderNumber));
                    }
                    else
                    {
                        HistoryManager.Instance.ChangeHistoryData(
                            OrderToken,
                            orderSummary.DeliveryProvider,
                            Basket.Instance.ContactDetails.PaymentMethod,
                            orderSummary.DeliveryMethod == DeliveryMethod.Shipping,
                            orderSummary.PaymentMethod == PaymentMethod.OnlinePayment,
                            orderSummary.TotalValue);

                        // success on cashier - pickup or shipping
                        onNavigationPushAsync(new FinishedPayableView(orderSummary.OrderNumber));
                    }

                    IsDuringSend = false;
                }
            }
            else
            {
                IsDuringSend = false;

                // Messages are checked in priority order: invalid email first, then missing terms
                // when everything else is filled, then the generic missing-fields message.
                if (!ValidateEmail)
                {
                    await ShowMessage(LocalLng.Checkout.FillRequiredElementsTitle, LocalLng.Checkout.InvalidEmailError);
                }
                else if (AllExceptTerms)
                {
                    await ShowMessage(LocalLng.Checkout.FillRequiredElementsTitle, LocalLng.Terms.CheckAcceptance);
                }
                else
                {
                    await ShowMessage(LocalLng.Checkout.FillRequiredElementsTitle, LocalLng.Checkout.FillRequiredElementsMessage);
                }
            }
        }));

        /// <summary>
        /// Toggles the box. The checkbox image and IsReadyToSend refresh through their DependsOn
        /// attributes.
        /// </summary>
        public Command TermsAndConditionALVARIXCheckCommand => termsAndConditionALVARIXCheckCommand ?? (termsAndConditionALVARIXCheckCommand = new Command(() =>
        {
            TermsAndConditionsALVARIXChecked = !TermsAndConditionsALVARIXChecked;
        }));

        public Command TermsAndConditionCheckCommand => termsAndConditionCheckCommand ?? (termsAndConditionCheckCommand = new Command(() =>
               {
                   TermsAndConditionsChecked = !TermsAndConditionsChecked;
               }));

        public Command CommercialCheckCommand => commercialCheckCommand ?? (commercialCheckCommand = new Command(() =>
        {
            CommercialChecked = !CommercialChecked;
        }));

        /// <summary>
        /// Rebuilds tmpOrderData for the typed code. An unknown code falls back to no coupon. A
        /// known code with zero discount is explained as either a minimum order value not reached
        /// or no eligible products. It then re-prices, which copies the current delivery cost into
        /// the new order data.
        /// </summary>
        public Command ApplyCouponCommand => applyCouponCommand ?? (applyCouponCommand = new Command(async () =>
               {
                   var couponCode = Basket.Instance.CurrentWorkstation.Coupons.FirstOrDefault(c => c.Code.ToUpper() == CouponCodeEntry);
                   if (couponCode == null)
                   {
                       await ShowMessage(LocalLng.Checkout.CouponCodeTitle, LocalLng.Checkout.NoCoupon);

                       tmpOrderData = Basket.Instance.GetTempOrderData(null);
                   }
                   else
                   {
                       tmpOrderData = Basket.Instance.GetTempOrderData(couponCode);
                       if (tmpOrderData.DiscountValue == decimal.Zero)
                       {
                           // When IsCouponCodeToApply reports the coupon as applicable, a zero
                           // discount is put down to the order minimum. Otherwise no product
                           // qualifies.
                           if (Basket.Instance.IsCouponCodeToApply(couponCode))
                           {
                               await ShowMessage(LocalLng.Checkout.CouponCodeTitle,
                                                 LocalLng.Checkout.MinimumOrderValueForCoupon);
                           }
                           else
                           {
                               await ShowMessage(LocalLng.Checkout.CouponCodeTitle,
                                                 LocalLng.Checkout.NoProductForCoupon);
                           }
                       }
                   }

                   actualizeOrderDataAndCalculate();
               }));

        /// <summary>
        /// Opens the parcel point selector. The first argument asks for points that accept cash on
        /// delivery. It reads PaymentM.Type, so a payment must be selected when it runs.
        /// </summary>
        public Command ChangeCommand => changeCommand ?? (changeCommand = new Command(() =>
        {
            onNavigationPushAsync(new ParcelPointSelectView(PaymentM.Type == Models.Payment.Types.CashOnDelivery, ParcelPointOperator.InPost));
        }));
        #endregion Properties
    }
}
