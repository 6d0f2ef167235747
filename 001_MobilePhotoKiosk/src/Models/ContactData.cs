/*
 * Holds the customer's contact details and delivery and payment choices, and notifies bound views
 * through Set. Each persisted field lives under its own app-settings key. GetFromSettings reads
 * these keys with defaults and Save writes the same keys back. Instance caches one shared object
 * built from settings. DeliveryCost and CommercialAgree are not among the stored keys, so after
 * each restore they start as 0 and false.
 */
using Plugin.Settings;
using MelnoLia.Forms;
using MobilePhotoKiosk.HelperClass;

namespace MobilePhotoKiosk.Models
{
    public class ContactData : ObservableObject
    {
        private string firstName;
        
        private string lastName;

        private string phone;

        private string email;

        private string comments;

        private string address;
        private string postCode;
        private string city;
        private string country;



        public string FirstName
        {
            get { return firstName; }
            set { Set(ref firstName, value, "FirstName"); }
        }

        public string LastName
        {
            get { return lastName; }
            set { Set(ref lastName, value, "LastName"); }
        }

        public string Phone
        {
            get { return phone; }
            set { Set(ref phone, value, "Phone"); }
        }

        public string Email
        {
            get { return email; }
            set { Set(ref email, value, "Email"); }
        }

        public string Comments
        {
            get { return comments; }
            set { Set(ref comments, value, "Comments"); }
        }

        public string Address
        {
            get => address;
            set => Set(ref address, value, "Address");
        }

        public string PostCode
        {
            get => postCode;
            set => Set(ref postCode, value, "PostCode");
        }

        public string City
        {
            get => city;
            set => Set(ref city, value, "City");
        }

        public string Country
        {
            get => country;
            set => Set(ref country, value, "Country");
        }

        /// <summary>
        /// These auto-properties raise no change notification, unlike the properties above.
        /// </summary>
        public int DeliveryMethodId { get; set; }

        public string DeliveryProvider { get; set; }

        public string PaymentMethod { get; set; }

        public decimal DeliveryCost { get; set; }

        public bool HasShipment { get; set; }
        public bool HasOnlinePayment { get; set; }

        public bool CommercialAgree { get; set; } = false;

        /// <summary>
        /// A missing key falls back to its default. On a fresh install this gives empty strings,
        /// false flags and a DeliveryMethodId of 0.
        /// </summary>
        public static ContactData GetFromSettings() => new ContactData()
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
            DeliveryMethodId = CrossSettings.Current.GetValueOrDefault("DeliveryMethodId", 0),
        };

        private static ContactData instance;


        /// <summary>
        /// The first access builds the object from settings, and later accesses return that same
        /// object. Edits made anywhere are therefore shared, but they reach settings only through
        /// Save.
        /// </summary>
        public static ContactData Instance
        {
            get
            {
                instance = instance ?? GetFromSettings();
                instance = instance ?? Factory.StorageInstance.Restore<ContactData>();
                return instance ?? (instance = new ContactData());
            }
        }

        /// <summary>
        /// Writes every persisted key on each call. The key names must match GetFromSettings
        /// exactly, or a value saved under one name will not be read back under the other.
        /// </summary>
        public void Save()
        {
            CrossSettings.Current.AddOrUpdateValue("FirstName", FirstName);
            CrossSettings.Current.AddOrUpdateValue("LastName", LastName);
            CrossSettings.Current.AddOrUpdateValue("Phone", Phone);
            CrossSettings.Current.AddOrUpdateValue("Email", Email);
            CrossSettings.Current.AddOrUpdateValue("Comments", Comments);

            CrossSettings.Current.AddOrUpdateValue("DeliveryProvider", DeliveryProvider);
            CrossSettings.Current.AddOrUpdateValue("PaymentMethod", PaymentMethod);
            CrossSettings.Current.AddOrUpdateValue("HasShipment", HasShipment);
            CrossSettings.Current.AddOrUpdateValue("HasOnlinePayment", HasOnlinePayment);

            CrossSettings.Current.AddOrUpdateValue("Address", Address);
            CrossSettings.Current.AddOrUpdateValue("PostCode", PostCode);
            CrossSettings.Current.AddOrUpdateValue("City", City);
            CrossSettings.Current.AddOrUpdateValue("Country", Country);
            CrossSettings.Current.AddOrUpdateValue("DeliveryMethodId", DeliveryMethodId);


        }
    }
}
