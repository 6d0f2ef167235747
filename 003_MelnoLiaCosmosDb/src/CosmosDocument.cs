/*
 * Base for stored documents: it maps the system properties _etag, _self, _ts, ttl and id to
 * properties, and CosmosDb refreshes them from server responses.
 */
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;
using Microsoft.Azure.Documents.Client;
using Document = Microsoft.Azure.Documents.Document;

namespace MelnoLia.CosmosDb
{
    public abstract class CosmosDocument : ICosmosDocument
    {
        /// <summary>
        /// Derived types compute it from their own data. It is not serialized; CosmosDb uses it to
        /// fill RequestOptions.PartitionKey.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public abstract string PartitionKey { get; }

        [JsonProperty(PropertyName = "_etag")]
        [XmlIgnore]
        public string ETag { get; set; }

        [JsonProperty(PropertyName = "_self")]
        [XmlIgnore]
        public string SelfLink { get; set; }

        [JsonConverter(typeof(Microsoft.Azure.Documents.UnixDateTimeConverter))]
        [JsonProperty(PropertyName = "_ts")]
        [XmlIgnore]
        public DateTime Timestamp { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, PropertyName = "ttl")]
        [XmlIgnore]
        public int? TimeToLive { get; set; }

        /// <summary>
        /// Each new instance gets a random Guid id before it is ever saved.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        [XmlIgnore]
        public string Id { get; set; } = Guid.NewGuid().ToString();

        /// <summary>
        /// A null response clears the id, ETag, self link and TTL and sets Timestamp to
        /// DateTime.MinValue.
        /// </summary>
        internal static void UpdateDbProperties(ICosmosDocument myDocument, Document responseDocument)
        {
            myDocument.Id = responseDocument?.Id;
            myDocument.ETag = responseDocument?.ETag;
            myDocument.SelfLink = responseDocument?.SelfLink;
            myDocument.Timestamp = responseDocument?.Timestamp ?? DateTime.MinValue;
            myDocument.TimeToLive = responseDocument?.TimeToLive;
        }
    }
}
