/*
 * Log document recording one order's progress. The constructor fixes the brand, hardware, shop,
 * order and storage identifiers. The size, count, duration, update and token fields stay at their
 * defaults until the caller sets them.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MelnoLia.CosmosDb.Alvarix
{
    public class AlvarixOrderProgressLog : AlvarixLog
    {
        /// <summary>
        /// Written as the enum member name, not its number, like Brand in the base class.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public StorageType Storage { get; set; }

        public string OrderNumber { get; set; }
        public DateTimeOffset EndOrder { get; set; }
        public long FilesSize { get; set; }
        public int FilesCount { get; set; }
        public TimeSpan CosmosTime { get; set; }
        public TimeSpan StorageTime { get; set; }
        public TimeSpan SqlTime { get; set; }
        public TimeSpan TotalTime { get; set; }
        public string UpdateInfo { get; set; }
        public string OrderToken { get; set; }

        public AlvarixOrderProgressLog(AlvarixBrand brand, string hardwareId, string shopNumber, string orderNumber, StorageType storageType)
            : base(typeof(AlvarixOrderProgressLog))
        {
            Brand = brand;
            HardwareId = hardwareId;
            ShopNumber = shopNumber;
            OrderNumber = orderNumber;
            Storage = storageType;
        }
    }
}
