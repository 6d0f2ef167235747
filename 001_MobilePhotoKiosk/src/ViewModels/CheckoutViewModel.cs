/*
 * Drives a kiosk checkout form: it preloads contact, address and delivery details from the shared
 * Basket, offers delivery and payment choices built from the current workstation's configured
 * delivery methods, and decides when the form may be submitted. Choosing a delivery clears and
 * rebuilds the payment list so that only payments that fit it stay selectable. The send command
 * maps the chosen delivery and payment pair back to a workstation delivery method, copies every
 * entry into Basket.Instance.ContactDetails, saves it and moves on to the printing progress view.
 * Any failure instead shows one of several messages.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Mail;
using System.Text.RegularExpressions;
using Android.Runtime;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.Models;
using MelnoLia.Forms;
using Platform.Service.CommandService;
using Xamarin.Forms;
using Group = System.Text.RegularExpressions.Group;

namespace MobilePhotoKiosk.ViewModels
{
    /// <summary>
    /// Preserve(AllMembers) stops the Xamarin.Android linker from stripping members that are only
    /// reached through data binding or reflection.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class CheckoutViewModel : BaseViewModel
    {
        #region Properties Names
        /// <summary>
        /// Static name strings let views and bindings refer to these properties without literal
        /// text; each matches the property name given to nameof.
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
        #endregion

        /// <summary>
        /// The constructor order matters: DeliveryM must be set before PaymentM is read, because
        /// the payment list is filtered by the selected delivery the first time it is built.
        /// </summary>
        public CheckoutViewModel()
        {
            // A preset acceptance counts as checked whenever NeedsToShowTerms is false, so
            // IsReadyToSend is not blocked by a checkbox that is not shown.
            Title = LocalLng.Checkout.Title;

            // Terms and conditions
            TermsAndConditionsALVARIXChecked = !TermsAndConditions.NeedsToShowTerms;
           
            // Contact fields start from the saved basket details, so a returning customer sees
            // earlier entries again; comments always start empty.
            FirstNameEntry = Basket.Instance.ContactDetails.FirstName;
            LastNameEntry = Basket.Instance.ContactDetails.LastName;
            PhoneEntry = Basket.Instance.ContactDetails.Phone;
            EmailEntry = Basket.Instance.ContactDetails.Email;

            CommentsEntry = "";

            //Default deliveryMethod
            var delMethod = Basket.Instance.CurrentWorkstation.DeliveryMethods.FirstOrDefault(d => d.ID == Basket.Instance.ContactDetails.DeliveryMethodId) ??
                            Basket.Instance.CurrentWorkstation.DeliveryMethods.FirstOrDefault();
            // The saved DeliveryMethodId is preferred, with the workstation's first method as a
            // fallback; if the workstation has none, no delivery or payment is preselected.
            if (delMethod != null)
                switch (delMethod.DeliveryType)
                {
                    // Each workstation DeliveryType is split into a delivery kind and a payment
                    // kind. SendCommand maps these back the other way. For example, CourierCash
                    // gives Courier plus CashOnDelivery. Because deliveryM is still null here, the
                    // DeliveryM setter does not rebuild payments, and PaymentMethodList is built
                    // lazily on the next line.
                    case DeliveryType.PickupInStorePayInStore:
                        DeliveryM = DeliveryMethodList?.FirstOrDefault(d => d.Type == Models.Delivery.Types.PickupInStore);
                        PaymentM = PaymentMethodList?.FirstOrDefault(p => p.Type == Models.Payment.Types.PayOnPickup);
                        break;
                    case DeliveryType.PickupInStoreOnline:
                        DeliveryM = DeliveryMethodList?.FirstOrDefault(d => d.Type == Models.Delivery.Types.PickupInStore);
                        PaymentM = PaymentMethodList?.FirstOrDefault(p => p.Type == Models.Payment.Types.OnlinePayment);
                        break;
                    case DeliveryType.PostPayForCollectionCheque:
                        DeliveryM = DeliveryMethodList?.FirstOrDefault(d => d.Type == Models.Delivery.Types.Post);
                        PaymentM = PaymentMethodList?.FirstOrDefault(p => p.Type == Models.Payment.Types.CashOnDelivery);
                        break;
                    case DeliveryType.Online:
                        DeliveryM = DeliveryMethodList?.FirstOrDefault(d => d.Type == Models.Delivery.Types.Post);
                        PaymentM = PaymentMethodList?.FirstOrDefault(p => p.Type == Models.Payment.Types.OnlinePayment);
                        break;
                    case DeliveryType.CourierCash:
                        DeliveryM = DeliveryMethodList?.FirstOrDefault(d => d.Type == Models.Delivery.Types.Courier);
                        PaymentM = PaymentMethodList?.FirstOrDefault(p => p.Type == Models.Payment.Types.CashOnDelivery);
                        break;
                    case DeliveryType.CourierOnline:
                        DeliveryM = DeliveryMethodList?.FirstOrDefault(d => d.Type == Models.Delivery.Types.Courier);
                        PaymentM = PaymentMethodList?.FirstOrDefault(p => p.Type == Models.Payment.Types.OnlinePayment);
                        break;
                    default:
                        // An unrecognised DeliveryType ends construction with an exception instead
                        // of leaving an unmapped default.
                        throw new ArgumentOutOfRangeException();
                }               

            AddressEntry = Basket.Instance.ContactDetails.Address;
            PostCodeEntry = Basket.Instance.ContactDetails.PostCode;
            CityEntry = Basket.Instance.ContactDetails.City;
            // Country comes from CountryHelper rather than the basket. It can only be edited when
            // no country could be found, because EnableEditForCountry is fixed here and has no
            // setter.
            CountryEntry = CountryHelper.UserCountry;
            EnableEditForCountry = string.IsNullOrWhiteSpace(CountryEntry);
        }

        #region Xample
        public string SendButton => LocalLng.Checkout.SendButton;
        public string TermsAndConditionTitle => LocalLng.Checkout.TermsAndConditionTitle;

        /// <summary>
        /// The {link} and {/link} markers are swapped for an HTML anchor before String.Format runs.
        /// The order is required: String.Format would throw a FormatException on the brace pair
        /// "{link}". The company name then fills the {0}-style slot.
        /// </summary>
        public string TermsAndConditionCheck
        {
            get
            {
                var terms = LocalLng.Checkout.TermsAndConditionCheck.Replace("{link}",
                            "<a href=\"https://terms.example/" + Basket.Instance.CurrentWorkstation.Language + "/TermsShop/" + ConfigurationManager.Instance.ShopToken + "\">")
                               .Replace("{/link}", "</a>");
                var termsApp = String.Format(terms, ConfigurationManager.Instance.Configuration.CompanyName);
                return termsApp;
            }
        }   
        /// <summary>
        /// This uses the same anchor replacement as TermsAndConditionCheck but points at the app
        /// terms for App.ApkId. It has no String.Format step, so the localized text is returned
        /// with no company-name slot filled.
        /// </summary>
        public string TermsAndConditionALVARIXCheck
        {
            get
            {
                var terms = LocalLng.Checkout.TermsAndConditionALVARIXCheck.Replace("{link}",
                            "<a href=\"https://terms.example/" +
                            Basket.Instance.CurrentWorkstation.Language + "/TermsApps/" + App.ApkId + "\">")
                    .Replace("{/link}", "</a>");              
                return terms;
            }
        }     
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
        /// Workstations flagged IsLocal treat email and phone as optional. The same flag relaxes
        /// the phone check in IsReadyToSend and the empty-email case in ValidateEmail.
        /// </summary>
        public string EmailAndPhonePlaceholder => Basket.Instance.CurrentWorkstation.IsLocal ? Optional : Required; 

        /// <summary>
        /// The payment list is rebuilt whenever it is null or empty, so clearing it (as the
        /// DeliveryM setter does) forces a fresh, filtered build on the next read.
        /// </summary>
        public ObservableCollection<Payment> PaymentMethodList
        {
            get
            {
                // Payment methods available for delivery method
                if (paymentMethodList == null || paymentMethodList.Count == 0)
                {
                    // The existing collection instance is reused when it is only empty, so views
                    // already bound to it keep the same object.
                    paymentMethodList = paymentMethodList ?? new ObservableCollection<Payment>();
                    foreach (var deliveryMethod in Basket.Instance.CurrentWorkstation.DeliveryMethods)
                    {
                        var payment = new Payment(deliveryMethod.DeliveryType);
                        var delivery = new Delivery(deliveryMethod.DeliveryType);

                        // With a delivery selected, only workstation methods whose Delivery equals
                        // it add payments. Pickup then drops cash on delivery, and post or courier
                        // drop pay on pickup. If no delivery is selected, every workstation method
                        // adds its payment.
                        if (DeliveryM != null)
                        {
                            if (!DeliveryM.Equals(delivery)) continue;
                            switch (DeliveryM.Type)
                            {
                                case Models.Delivery.Types.PickupInStore:
                                {
                                    if (payment.Type == Models.Payment.Types.CashOnDelivery) continue;
                                    break;
                                }
                                case Models.Delivery.Types.Post:
                                case Models.Delivery.Types.Courier:
                                {
                                    if (payment.Type == Models.Payment.Types.PayOnPickup) continue;
                                    break;
                                }
                            }
                        }                        
                        // Payments are deduplicated by equality, so several workstation methods
                        // that give the same payment kind show up once.
                        if (!paymentMethodList.Contains(payment)) paymentMethodList.Add(payment);
                    }
                }
                return paymentMethodList;
            }
        }

        /// <summary>
        /// The delivery list is built once and cached for the life of the view model. Workstation
        /// methods that give equal Delivery values collapse into one entry, for example two pickup
        /// variants that differ only in payment.
        /// </summary>
        public ObservableCollection<Delivery> DeliveryMethodList
        {
            get
            {
                if (deliveryMethodList != null) return deliveryMethodList;
                deliveryMethodList = new ObservableCollection<Delivery>();
                foreach (var deliveryMethod in Basket.Instance.CurrentWorkstation.DeliveryMethods)
                {
                    var delivery = new Delivery(deliveryMethod.DeliveryType);
                    if (!deliveryMethodList.Contains(delivery)) deliveryMethodList.Add(delivery);
                }
                return deliveryMethodList;
            }
        }

        public bool TermsAndConditionsChecked { get => termsAndConditionsChecked; set => Set(ref termsAndConditionsChecked, value); }       
        public bool TermsAndConditionsALVARIXChecked { get => termsAndConditionsALVARIXChecked; set => Set(ref termsAndConditionsALVARIXChecked, value); }

        public bool CommercialChecked { get => commercialChecked; set => Set(ref commercialChecked, value); }

        public string AddressEntry { get => addressEntry; set => Set(ref addressEntry, value); }
        public string PostCodeEntry { get => postCodeEntry; set => Set(ref postCodeEntry, value); }
        public string CityEntry { get => cityEntry; set => Set(ref cityEntry, value); }
        public string CountryEntry { get => countryEntry; set => Set(ref countryEntry, value); }

        public string FirstNameEntry { get => firstNameEntry; set => Set(ref firstNameEntry, value); }
        public string LastNameEntry { get => lastNameEntry; set => Set(ref lastNameEntry, value); }
        public string PhoneEntry { get => phoneEntry; set => Set(ref phoneEntry, value); }
        public string EmailEntry { get => emailEntry; set => Set(ref emailEntry, value); }
        public string CommentsEntry { get => commentsEntry; set => Set(ref commentsEntry, value); }

        /// <summary>
        /// Address fields matter only for post or courier delivery; with no delivery selected they
        /// stay hidden and are not required.
        /// </summary>
        [DependsOn(nameof(DeliveryM))]
        public bool ShowAddressData => DeliveryM != null && DeliveryM.Type != Models.Delivery.Types.PickupInStore; 
        public Payment PaymentM { get => paymentM; set => Set(ref paymentM, value); }
        [DependsOn(nameof(PaymentM))]
        public string PaymentMethodName => PaymentM?.Name;

        /// <summary>
        /// On a real change, the setter remembers the current payment, empties the payment list and
        /// raises a change so bindings re-read it. Reading the list rebuilds it for the new
        /// delivery. It then reselects the same payment if it is still offered, or else the first
        /// one.
        /// </summary>
        public Delivery DeliveryM
        {
            get => deliveryM;
            set
            {
                var oldDeliver = deliveryM;
                Set(ref deliveryM, value);
                // The comparison is false-only, so the first assignment from null skips the
                // rebuild, as does assigning an equal delivery.
                if (oldDeliver?.Equals(value) == false)
                {
                    var oldPayment = PaymentM;
                    PaymentMethodList.Clear();
                    RaisePropertyChanged(() => PaymentMethodList);
                    PaymentM = PaymentMethodList.FirstOrDefault(p => p.Equals(oldPayment)) ?? PaymentMethodList.FirstOrDefault();
                }
            }
        }

        [DependsOn(nameof(DeliveryM))]
        public string DeliveryMethodName => DeliveryM?.Name;

        /// <summary>
        /// An empty email passes only on local workstations. Otherwise it must parse as a
        /// MailAddress, whose constructor throws on bad syntax and so returns false from the catch.
        /// </summary>
        public bool ValidateEmail
        {
            get
            {
                try
                {
                    if (string.IsNullOrWhiteSpace(EmailEntry)) return Basket.Instance.CurrentWorkstation.IsLocal;

                    var address = new MailAddress(EmailEntry).Address;
                    var match = true;
                    var matchOne = false;
                    // Every server pattern must match the raw EmailEntry text. matchOne makes an
                    // empty pattern list fail validation instead of passing by default.
                    foreach (var emailValidationPattern in ServerManager.Instance.EmailValidationPatterns)
                    {
                        var emailMatch = Regex.Match(EmailEntry, emailValidationPattern);
                        match &= emailMatch.Success;
                        matchOne = true;
                    }                    
                    return match && matchOne;
                }
                catch
                {
                    return false;
                }
            }
        }

        [DependsOn(nameof(TermsAndConditionsChecked))]
        public ImageSource TermsCheckedImageSource => ImageSourceManager.GetImageSource(TermsAndConditionsChecked ? "checkBox_checked.png" : "checkBox_unchecked.png", false);
        [DependsOn(nameof(TermsAndConditionsALVARIXChecked))]
        public ImageSource TermsALVARIXCheckedImageSource => ImageSourceManager.GetImageSource(TermsAndConditionsALVARIXChecked ? "checkBox_checked.png" : "checkBox_unchecked.png", false);
        [DependsOn(nameof(CommercialChecked))]
        public ImageSource CommercialCheckedImageSource => ImageSourceManager.GetImageSource(CommercialChecked ? "checkBox_checked.png" : "checkBox_unchecked.png", false);

        /// <summary>
        /// The DependsOn list names every input of the expression, including terms checkboxes, so
        /// the send button state follows any edit. CommercialChecked and CommentsEntry are optional
        /// and are left out.
        /// </summary>
        [DependsOn(nameof(TermsAndConditionsALVARIXChecked), nameof(TermsAndConditionsChecked), nameof(FirstNameEntry), nameof(LastNameEntry), nameof(PhoneEntry), nameof(EmailEntry), nameof(DeliveryM), nameof(PaymentM), nameof(AddressEntry), nameof(PostCodeEntry), nameof(CityEntry), nameof(CountryEntry))]
        public bool IsReadyToSend =>
            TermsAndConditionsALVARIXChecked && TermsAndConditionsChecked
            && !string.IsNullOrWhiteSpace(FirstNameEntry)
            && !string.IsNullOrWhiteSpace(LastNameEntry)
            && (Basket.Instance.CurrentWorkstation.IsLocal || !string.IsNullOrWhiteSpace(PhoneEntry))
            && ValidateEmail
            && PaymentM != null
            && DeliveryM != null 
            && (!ShowAddressData || (!string.IsNullOrWhiteSpace(AddressEntry) && !string.IsNullOrWhiteSpace(PostCodeEntry) && !string.IsNullOrWhiteSpace(CityEntry)
                                  && !string.IsNullOrWhiteSpace((CountryEntry))));
        /// <summary>
        /// This is the same check as IsReadyToSend without the two terms checkboxes. The send
        /// command uses it only to tell a missing terms acceptance apart from missing fields.
        /// </summary>
        [DependsOn(nameof(FirstNameEntry), nameof(LastNameEntry), nameof(PhoneEntry), nameof(EmailEntry), nameof(DeliveryM), nameof(PaymentM), nameof(AddressEntry), nameof(PostCodeEntry), nameof(CityEntry), nameof(CountryEntry))]
        public bool AllExceptTerms =>
            !string.IsNullOrWhiteSpace(FirstNameEntry) && !string.IsNullOrWhiteSpace(LastNameEntry)
                 && (Basket.Instance.CurrentWorkstation.IsLocal || !string.IsNullOrWhiteSpace(PhoneEntry))
                 && ValidateEmail
                 && PaymentM != null
                 && DeliveryM != null
                 && (!ShowAddressData || (!string.IsNullOrWhiteSpace(AddressEntry) && !string.IsNullOrWhiteSpace(PostCodeEntry) && !string.IsNullOrWhiteSpace(CityEntry)
                                         && !string.IsNullOrWhiteSpace((CountryEntry))));


        /// <summary>
        /// IsDuringSend is set before any send work starts and cleared on every exit path, so a
        /// second tap is ignored while a send is in progress.
        /// </summary>
        public bool IsDuringSend { get => isDuringSend; set => Set(ref isDuringSend, value);}

        /// <summary>
        /// The command is created once on first access and cached in sendCommand, so bindings
        /// always get the same instance.
        /// </summary>
        public Command SendCommand => sendCommand ?? (sendCommand = new Command(async () =>
        {          
            if (IsReadyToSend && !IsDuringSend)
            {
                IsDuringSend = true;


                // Terms acceptance is recorded before the delivery method is resolved, so it stays
                // recorded even if the lookup below fails.
                TermsAndConditions.NoticeAcceptance();               
                //create delivery method
                var deliveryMethodType = DeliveryType.PickupInStoreOnline;
                // The reverse of the constructor mapping. Pickup with PayOnPickup gives
                // PickupInStorePayInStore and any other pickup payment gives PickupInStoreOnline.
                // Post with OnlinePayment gives Online, otherwise PostPayForCollectionCheque. Any
                // other delivery, such as courier, gives CourierOnline or CourierCash.
                if (DeliveryM.Type == Models.Delivery.Types.PickupInStore)
                {
                    deliveryMethodType = PaymentM.Type == Models.Payment.Types.PayOnPickup ? DeliveryType.PickupInStorePayInStore : DeliveryType.PickupInStoreOnline;
                }
                else if (DeliveryM.Type == Models.Delivery.Types.Post)
                {
                    deliveryMethodType = PaymentM.Type == Models.Payment.Types.OnlinePayment ? DeliveryType.Online : DeliveryType.PostPayForCollectionCheque;
                }
                else
                {
                    deliveryMethodType = PaymentM.Type == Models.Payment.Types.OnlinePayment ? DeliveryType.CourierOnline : DeliveryType.CourierCash;
                }         
                var deliveryMethod = Basket.Instance.CurrentWorkstation.DeliveryMethods.FirstOrDefault(d => d.DeliveryType == deliveryMethodType);
                
                // If the workstation has no method of the derived type, nothing is saved and the
                // user gets a delivery-method error.
                if (deliveryMethod == null)
                {
                    IsDuringSend = false;
                    await ShowMessage(LocalLng.Checkout.Title,
                        LocalLng.Checkout.DeliveryMethodError);
                    return;
                }

                //save contact details
                Basket.Instance.ContactDetails.FirstName = FirstNameEntry;
                Basket.Instance.ContactDetails.LastName = LastNameEntry;
                Basket.Instance.ContactDetails.Phone = PhoneEntry;
                Basket.Instance.ContactDetails.Email = EmailEntry;
                Basket.Instance.ContactDetails.Comments = CommentsEntry;
                Basket.Instance.ContactDetails.DeliveryProvider = DeliveryM.Name;
                Basket.Instance.ContactDetails.PaymentMethod = PaymentM.Name;
                Basket.Instance.ContactDetails.DeliveryCost = deliveryMethod.Price;
                Basket.Instance.ContactDetails.DeliveryMethodId = deliveryMethod.ID;
                Basket.Instance.ContactDetails.HasShipment = deliveryMethod.HasShipment;
                Basket.Instance.ContactDetails.HasOnlinePayment = deliveryMethod.HasOnlinePayment;

                Basket.Instance.ContactDetails.Address = AddressEntry;
                Basket.Instance.ContactDetails.PostCode = PostCodeEntry;
                Basket.Instance.ContactDetails.City = CityEntry;
                Basket.Instance.ContactDetails.Country = CountryEntry;

                Basket.Instance.ContactDetails.CommercialAgree = CommercialChecked;
                Basket.Instance.ContactDetails.Save();
                
                // A gallery cleanup runs and the busy flag is cleared before pushing the printing
                // progress view.
                Factory.GalleryInstance.ForceGC(false, true);
                IsDuringSend = false;
                onNavigationPushAsync(new Views.PrintingProgressView(false));

            }
            else
            {
                // Failure messages are checked in order. An invalid email comes first, even when
                // other fields are also missing; then a terms-acceptance prompt when everything
                // else is valid; otherwise the generic required-fields message.
                IsDuringSend = false;
                if (!ValidateEmail)
                    await ShowMessage(LocalLng.Checkout.FillRequiredElementsTitle,
                    LocalLng.Checkout.InvalidEmailError);
                else if (AllExceptTerms)
                  await ShowMessage(LocalLng.Checkout.FillRequiredElementsTitle,
                    LocalLng.Terms.CheckAcceptance);                 
                else
                    await ShowMessage(LocalLng.Checkout.FillRequiredElementsTitle,
                        LocalLng.Checkout.FillRequiredElementsMessage);
            }
        }));
        /// <summary>
        /// The three toggle commands flip their checkbox flags, and through DependsOn they also
        /// refresh the checkbox images and IsReadyToSend.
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

        //Fields
        private Command sendCommand;
        /// <summary>
        /// Backing fields for the bound properties; each is written through Set in its property so
        /// change notifications are raised.
        /// </summary>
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
        private ObservableCollection<Delivery> deliveryMethodList;
        private ObservableCollection<Payment> paymentMethodList;
        private Payment paymentM;
        private Delivery deliveryM;
        private bool isDuringSend;
        #endregion
    }
}
