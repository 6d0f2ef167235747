/*
 * Holds the customer's contact details and chosen delivery and payment settings as a bindable
 * object, shared through a lazily created instance. GetFromSettings rebuilds it from the platform
 * settings store, and Save writes the same keys back, so the last entered data is offered again on
 * the next order. DeliveryCost and CommercialAgree are not among the stored keys and start at
 * their defaults on every load. When no delivery type was saved, one is derived from the stored
 * delivery method id.
 */
using System;
using MelnoLia.Forms;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using Plugin.Settings;

namespace MobilePhotoKiosk.Models
{
	public class ContactData : ObservableObject 
	{
		#region Properties

		private string firstName;
		private string lastName;
		private string phone;
		private string email;
		private string comments;
		private string address;
		private string postCode;
		private string city;
		private string country;
		#endregion

		#region ContactData Fields i Properties

		/// <summary>
		/// Imię
		/// </summary>
		public string FirstName
		{
			  get => this.firstName;
		    set => this.Set(ref this.firstName, value, nameof(this.FirstName));
		}

		/// <summary>
		/// Nazwisko
		/// </summary>
		public string LastName
		{
			  get => this.lastName;
		    set => this.Set(ref this.lastName, value, nameof(this.LastName));
		}

		/// <summary>
		/// Telefon kontaktowy
		/// </summary>
		public string Phone
		{
			  get => this.phone;
		    set => this.Set(ref this.phone, value, nameof(this.Phone));
		}
		
		/// <summary>
		/// Adres email
		/// </summary>
		public string Email
		{
			  get => this.email;
		    set => this.Set(ref this.email, value, nameof(this.Email));
		}

		/// <summary>
		/// Uwagi
		/// </summary>
		public string Comments
		{
			  get => this.comments;
		    set => this.Set(ref this.comments, value, nameof(this.Comments));
		}

		#endregion

		#region DeliveryMethod Fields i Properties

		/// <summary>
		/// Adres
		/// </summary>
		public string Address
		{
			  get => this.address;
		    set => this.Set(ref this.address, value, nameof(this.Address));
		}

		/// <summary>
		/// Kod pocztowy
		/// </summary>
		public string PostCode
		{
			  get => this.postCode;
		    set => this.Set(ref this.postCode, value, nameof(this.PostCode));
		}

		/// <summary>
		/// Miejscowość
		/// </summary>
		public string City
		{
			  get => this.city;
		    set => this.Set(ref this.city, value, nameof(this.City));
		}

		/// <summary>
		/// Kraj
		/// </summary>
		public string Country
		{
			get => this.country;
			set => this.Set(ref this.country, value, nameof(this.Country));
		}

		/// <summary>
		/// Numeric id that GetFromSettings also casts to DeliveryType when DeliveryMethodType comes
		/// back as Unknown.
		/// </summary>
		public int DeliveryMethodId { get; set; }

        /// <summary>
        /// Persisted as its int value and restored by casting back; Unknown is the fallback when
        /// nothing was stored.
        /// </summary>
        public Delivery.Types DeliveryMethodType { get; set; }
        public string DeliveryProvider { get; set; }
		public string PaymentMethod { get; set; }

        /// <summary>
        /// Koszt dostawy - tzw DeliveryCost - zgodnie z tym, co w DeliverMethod wybranym w Basket
        /// </summary>
        public decimal DeliveryCost { get; set; }

		/// <summary>
		/// Czy zamówienie wysyłane (inaczej kurier) lub pick up in kiosk
		/// </summary>
	    public bool HasShipment { get; set; }
	    public bool HasOnlinePayment { get; set; }
        public bool CommercialAgree { get; set; }

        #endregion

        /// <summary>
        /// Get last data used by user as template
        /// </summary>
        public static ContactData GetFromSettings()
	    {
            // Each key falls back to its default when missing, so on a first run the texts are
            // empty, the flags false, DeliveryMethodId 0 and DeliveryMethodType Unknown.
            var contactData = new ContactData()
            {

                FirstName = CrossSettings.Current.GetValueOrDefault("FirstName", string.Empty),
                LastName = CrossSettings.Current.GetValueOrDefault("LastName", string.Empty),
                Phone = CrossSettings.Current.GetValueOrDefault("Phone", string.Empty),
                Email = CrossSettings.Current.GetValueOrDefault("Email", string.Empty),
                Comments = CrossSettings.Current.GetValueOrDefault("Comments", string.Empty),

                DeliveryProvider = CrossSettings.Current.GetValueOrDefault("DeliveryProvider", string.Empty),
                PaymentMethod = CrossSettings.Current.GetValueOrDefault("PaymentMethod", string.Empty),

                HasShipment = CrossSettings.Current.GetValueOrDefault("HasShipment", false),
                HasOnlinePayment = CrossSettings.Current.GetValueOrDefault("HasOnlinePayment", false),
                Address = CrossSettings.Current.GetValueOrDefault("Address", string.Empty),
                PostCode = CrossSettings.Current.GetValueOrDefault("PostCode", string.Empty),
                City = CrossSettings.Current.GetValueOrDefault("City", string.Empty),
                Country = CrossSettings.Current.GetValueOrDefault("Country", string.Empty),
                DeliveryMethodId = CrossSettings.Current.GetValueOrDefault("DeliveryMethodId", default(int)),
                DeliveryMethodType = (Delivery.Types)CrossSettings.Current.GetValueOrDefault("DeliveryMethodType", (int)Delivery.Types.Unknown)
                
            };

            // Only a type still Unknown after loading is derived from the id; a stored known type
            // is used as it is.
            if (contactData.DeliveryMethodType == Delivery.Types.Unknown)
            {
                // Prepaid and postpaid variants of one kind map to the same delivery type; for
                // example, Post and PostPrepaid both become Post.
                switch ((Platform.Service.CommandService.DeliveryType)contactData.DeliveryMethodId)
                {
                    case Platform.Service.CommandService.DeliveryType.LocalTakeAway:
                    case Platform.Service.CommandService.DeliveryType.LocalTakeAwayPrepaid:
                        contactData.DeliveryMethodType = Delivery.Types.PickupInStore;
                        break;
                    case Platform.Service.CommandService.DeliveryType.Post:
                    case Platform.Service.CommandService.DeliveryType.PostPrepaid:
                        contactData.DeliveryMethodType = Delivery.Types.Post;
                        break;
                    case Platform.Service.CommandService.DeliveryType.CourierChargedPostPaid:
                    case Platform.Service.CommandService.DeliveryType.CourierChargedPrepaid:
                        contactData.DeliveryMethodType = Delivery.Types.Courier;
                        break;
                    case Platform.Service.CommandService.DeliveryType.ParcelPoint:
                    case Platform.Service.CommandService.DeliveryType.ParcelPointPrepaid:
                        contactData.DeliveryMethodType = Delivery.Types.ParcelPoint;
                        break;
                    case Platform.Service.CommandService.DeliveryType.OwnDelivery:
                    case Platform.Service.CommandService.DeliveryType.OwnDeliveryPrepaid:
                        contactData.DeliveryMethodType = Delivery.Types.OwnDelivery;
                        break;
                    // An id matching no case throws out of GetFromSettings, and so out of Instance
                    // when that is the first access.
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            return contactData;
        }

        #region Singleton

        static ContactData instance;

        /// <summary>
        /// The first successful read is cached, and later reads return that same object. If
        /// GetFromSettings throws, nothing is cached and the next access tries again.
        /// </summary>
        public static ContactData Instance
		{
			get
			{
				instance = instance ?? GetFromSettings();
				instance = instance ?? Factory.StorageInstance.Restore<ContactData>();
				return instance ?? ( instance = new ContactData() );
			}
		}

        #endregion

        #region Public

        /// <summary>
        /// Uses the same keys GetFromSettings reads; a key renamed in only one of the two methods
        /// makes that value fall back to its default on the next load.
        /// </summary>
        public void Save()
        {
            CrossSettings.Current.AddOrUpdateValue("FirstName" , this.FirstName);
            CrossSettings.Current.AddOrUpdateValue("LastName" , this.LastName);
            CrossSettings.Current.AddOrUpdateValue("Phone" , this.Phone);
            CrossSettings.Current.AddOrUpdateValue("Email" , this.Email);
            CrossSettings.Current.AddOrUpdateValue("Comments" , this.Comments);

            CrossSettings.Current.AddOrUpdateValue("DeliveryProvider" , this.DeliveryProvider);
            CrossSettings.Current.AddOrUpdateValue("PaymentMethod" , this.PaymentMethod);

            CrossSettings.Current.AddOrUpdateValue("HasShipment" , this.HasShipment);
            CrossSettings.Current.AddOrUpdateValue("HasOnlinePayment" , this.HasOnlinePayment);
            CrossSettings.Current.AddOrUpdateValue("Address" , this.Address);
            CrossSettings.Current.AddOrUpdateValue("PostCode" , this.PostCode);
            CrossSettings.Current.AddOrUpdateValue("City" , this.City);
            CrossSettings.Current.AddOrUpdateValue("Country", this.Country);
            CrossSettings.Current.AddOrUpdateValue("DeliveryMethodId" , this.DeliveryMethodId);
            // Stored as int; a saved type other than Unknown lets the next load skip the id-based
            // mapping.
            CrossSettings.Current.AddOrUpdateValue("DeliveryMethodType" , (int)this.DeliveryMethodType);
        }
        #endregion
    }
}
