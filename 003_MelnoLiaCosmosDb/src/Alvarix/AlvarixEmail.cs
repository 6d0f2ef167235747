/*
 * A Cosmos email record tied to a shop's order, partitioned by shop number and storing its enums
 * as names in JSON.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Xml.Serialization;

namespace MelnoLia.CosmosDb.Alvarix
{
    public class AlvarixEmail
        : Email
    {
        public AlvarixEmail()
            : base(typeof(AlvarixEmail))
        { }

        /// <summary>
        /// Partitioned by shop number, the same key AlvarixOrder uses.
        /// </summary>
        [XmlIgnore]
        public override string PartitionKey => ShopNumber;

        /// <remarks>
        /// Reference to related order within the order/logs collection.
        /// </remarks>
        public string OrderId { get; set; }

        public string ShopNumber { get; set; }
        public string OrderNumber { get; set; }

        /// <summary>
        /// Computed only. Shop "12" with order "345" gives "12-345", and the value is never stored
        /// in JSON or XML.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public string FullOrderNumber => ShopNumber + "-" + OrderNumber;

        [JsonConverter(typeof(StringEnumConverter))]
        public AlvarixBrand Brand { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public AlvarixEmailDirection Direction { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public AlvarixEmailCategory Category { get; set; }
    }
}
