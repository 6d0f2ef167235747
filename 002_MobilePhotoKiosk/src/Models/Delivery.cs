/*
 * Describes one delivery option built from a workstation's delivery method. The constructor takes
 * the localized name and maps the delivery type to its kind; equality uses the kind and the name,
 * so a method offered with several payments is listed once.
 */
using System;
using System.Collections.ObjectModel;
using MelnoLia.Forms;
using Platform.Service.CommandService;

namespace MobilePhotoKiosk.Models
{
    /// <summary>
    /// Equality uses only Type and Name, so two deliveries with different prices or currencies
    /// still count as equal.
    /// </summary>
    public class Delivery : ObservableObject, IEquatable<Delivery>
    {
        /// <summary>
        /// The constructor maps two DeliveryType values to each kind, for example Post and
        /// PostPrepaid both become Post.
        /// </summary>
        public enum Types { PickupInStore, Post, Courier, ParcelPoint, OwnDelivery, Unknown = 999 }

        public Types Type { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public string CurrencySymbol { get; set; }
        public ObservableCollection<string> LimitToCities { get; set; }

        public override string ToString()
        {
            // For example, a price of 4.99 with currency EUR shows as the name followed by (+4.99
            // EUR).
            return $@"{Name} (+{Price:F2} {CurrencySymbol})";
        }

        /// <summary>
        /// LimitToCities is not set here and stays null until assigned.
        /// </summary>
        public Delivery(DeliveryType deliveryType, decimal price, string currency)
        {
            Name = Languages.Language.GetDeliveryMethodString(deliveryType);
            Price = price;
            CurrencySymbol = currency;
            switch (deliveryType)
            {
                case DeliveryType.PickUpInStorePayOnPickUp:
                case DeliveryType.PickUpInStorePreOrder:
                    Type = Types.PickupInStore;
                    break;
                case DeliveryType.Post:
                case DeliveryType.PostPrepaid:
                    Type = Types.Post;
                    break;
                case DeliveryType.CourierChargedPostPaid:
                case DeliveryType.CourierChargedPrepaid:
                    Type = Types.Courier;
                    break;
                case DeliveryType.ParcelPoint:
                case DeliveryType.ParcelPointPrepaid:
                    Type = Types.ParcelPoint;
                    break;
                case DeliveryType.OwnDelivery:
                case DeliveryType.OwnDeliveryPrepaid:
                    Type = Types.OwnDelivery;
                    break;
                // Any DeliveryType not listed above throws ArgumentOutOfRangeException, so callers
                // may only pass these ten values.
                default:
                    throw new ArgumentOutOfRangeException(nameof(deliveryType), deliveryType, null);
            }
        }

        #region IEquitable

        public bool Equals(Delivery other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            return Type == other.Type && Equals(Name, other.Name);
        }

        public override bool Equals(object obj)
        {
            if (obj is null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact same runtime type, so a derived instance never equals a plain
            // Delivery.
            if (obj.GetType() != GetType()) return false;
            return Equals((Delivery) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Unchecked lets the product wrap instead of throwing; for example Post (1) gives
                // 397 XOR the name's hash, and a null name adds 0.
                return ((int) Type * 397) ^ (Name != null ? Name.GetHashCode() : 0);
            }
        }

        #endregion
    }
}
