/*
 * Declares the fields every Cosmos document shares, mapping each to Cosmos's own JSON names such
 * as id, _etag, _self and _ts.
 */
using System;
using Newtonsoft.Json;

namespace MelnoLia.CosmosDb
{
	public interface ICosmosDocument
	{
		[JsonProperty(PropertyName = "id")]
		string Id { get; set; }

		[JsonProperty(PropertyName = "_etag")]
		string ETag { get; set; }

		[JsonProperty(PropertyName = "_self")]
		string SelfLink { get; set; }

		/// <summary>
		/// Read and written as Unix seconds through the Azure Documents SDK converter.
		/// </summary>
		[JsonProperty(PropertyName = "_ts")]
		[JsonConverter(typeof(Microsoft.Azure.Documents.UnixDateTimeConverter))]
		DateTime Timestamp { get; set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, PropertyName = "ttl")]
		int? TimeToLive { get; set; }

		/// <summary>
		/// Never serialized; only the code uses it.
		/// </summary>
		[JsonIgnore]
		string PartitionKey { get; }
	}
}
