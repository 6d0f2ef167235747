/*
 * Plain value types nested inside an order: customer and sales-channel details, and a coupon whose
 * ids are left out of XML and whose dates go to XML through wrapper elements.
 */
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;

namespace MelnoLia.CosmosDb.Alvarix
{
    #region Order Subclasses

    public class CustomerData
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// string.Join treats a null name as empty. For example, FirstName "Ann" with a null
        /// LastName gives "Ann " with a trailing space.
        /// </summary>
        public string FullName => string.Join(" ", this.FirstName, this.LastName);
        public string Address { get; set; }
        public string PostCode { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string CountryIsoCode { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public bool EmailConsentToCommercial { get; set; }
    }

    public class SalesChannel
    {
        public Guid SalesChannelId { get; set; }
        public string Name { get; set; }
        public string CompanyName { get; set; }
        public string Address { get; set; }
        public string PostCode { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string CountryIsoCode { get; set; }
        public string VatID { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
    }

    /// <summary>
    /// Ids and raw dates are kept out of XML. Code and the usage counters are written as XML
    /// attributes.
    /// </summary>
    public class Coupon
    {
        [XmlIgnore]
        public int Id { get; set; }
        [XmlIgnore]
        public Guid WorkStationID { get; set; }
        [XmlIgnore]
        public Guid? ProductGroupID { get; set; }
        [XmlIgnore]
        public Guid? ProductID { get; set; }

        [XmlAttribute]
        public string Code { get; set; }

        [XmlIgnore]
        public DateTimeOffset? ValidToDate { get; set; }

        [JsonIgnore]
        [XmlElement(nameof(ValidToDate))]
        public XmlDateTimeOffset XmlValidToDate { get => ValidToDate.HasValue ? new XmlDateTimeOffset(ValidToDate.Value) : null; set => ValidToDate = value?.Value; }

        [XmlIgnore]
        public DateTimeOffset StartDate { get; set; }

        [JsonIgnore]
        [XmlElement(nameof(StartDate))]
        public XmlDateTimeOffset XmlStartDate { get => new XmlDateTimeOffset(StartDate); set => StartDate = value.Value; }


        [XmlAttribute]
        public int UsageCounter { get; set; }

        [XmlAttribute]
        public int UsageLimit { get; set; }


        [XmlElement(IsNullable = true)]
        public decimal? DiscountPercent { get; set; }
        /// <summary>
        /// Both XmlSerializer and Json.NET honour ShouldSerialize methods, so a null discount
        /// percent is left out entirely instead of being written as a nil element. The same applies
        /// to the two values below.
        /// </summary>
        public bool ShouldSerializeDiscountPercent() => DiscountPercent != null;

        [XmlElement(IsNullable = true)]
        public decimal? DiscountValue { get; set; }
        public bool ShouldSerializeDiscountValue() => DiscountValue != null;

        [XmlElement(IsNullable = true)]
        public decimal? MinimumOrderValue { get; set; }
        public bool ShouldSerializeMinimumOrderValue() => MinimumOrderValue != null;

    }

    #endregion
}
