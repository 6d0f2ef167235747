/*
 * Base log document stored per shop: PartitionKey returns ShopNumber, and the constructor stamps
 * the creation time and a type tag.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MelnoLia.CosmosDb.Alvarix
{
    public class AlvarixLog : CosmosDocument
    {
        public override string PartitionKey => ShopNumber;
        public string Type { get; set; }
        public DateTimeOffset CreateDate { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public AlvarixBrand Brand { get; set; }

        public string HardwareId { get; set; }
        public string ShopNumber { get; set; }

        public AlvarixLog(Type type)
        {
            // Derived logs pass their own type, so AlvarixOrderProgressLog gets Type
            // "AlvarixOrderProgressLog".
            Type = type.Name;
            CreateDate = DateTimeOffset.Now;
        }
    }
}
