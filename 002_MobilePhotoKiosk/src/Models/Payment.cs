/*
 * Describes one payment option built from a delivery choice. The constructor takes a localized
 * name and maps each delivery type to one of three payment kinds. Equality and hashing use only
 * the kind and the name, so two options that differ only in Price or CurrencySymbol count as
 * equal.
 */
using System;
using MelnoLia.Forms;
using Platform.Service.CommandService;

namespace MobilePhotoKiosk.Models
{
    public class Payment : ObservableObject, IEquatable<Payment>
    {
        public enum Types { PayOnPickup, OnlinePayment, CashOnDelivery }

        public Types Type { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public string CurrencySymbol { get; set; }

        public override string ToString()
        {
            // Price is rounded to two decimals. For example, Name "Card", Price 1.5 and symbol "€"
            // give "Card (+1.50 €)".
            return $@"{Name} (+{Price:F2} {CurrencySymbol})";
        }

        public Payment(DeliveryType deliveryType)
        {
            Name = Languages.Language.GetPaymentMethodString(deliveryType);
            // Name is set before this switch, so the name lookup runs even for a value that then
            // throws. NotSpecified falls under cash on delivery, and any value not listed throws.
            switch (deliveryType)
            {
                case DeliveryType.StoresCollection:
                    Type = Types.PayOnPickup;
                    break;
                case DeliveryType.StoresCollectionPayOnline:
                case DeliveryType.HomeDelivery:
                case DeliveryType.HomeDeliveryPayOnline:
                case DeliveryType.ExpressCourier:
                case DeliveryType.ExpressCourierPayOnline:
                    Type = Types.OnlinePayment;
                    break;
                case DeliveryType.ExpressCourierPayOnDelivery:
                case DeliveryType.HomeDeliveryPayOnDelivery:
                case DeliveryType.StoresCollectionPayOnDelivery:
                case DeliveryType.NotSpecified:
                    Type = Types.CashOnDelivery;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(deliveryType), deliveryType, null);
            }
        }

        #region IEquitable

        public bool Equals(Payment other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Name is compared by string equality, and two null names count as equal.
            return Type == other.Type && Equals(Name, other.Name);
        }

        public override bool Equals(object obj)
        {
            if (obj is null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact type check means an instance of a derived class never equals a Payment.
            if (obj.GetType() != GetType()) return false;
            return Equals((Payment) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Uses the same two fields as Equals, so equal options hash alike. For example,
                // OnlinePayment (1) gives 397 XOR the name's hash; unchecked lets the product wrap
                // on overflow.
                return ((int) Type * 397) ^ (Name != null ? Name.GetHashCode() : 0);
            }
        }

        #endregion
    }
}
