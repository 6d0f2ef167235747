/*
 * Makes a parcel point storable as a Cosmos document, keyed and partitioned by its operator.
 */
using System;
using Newtonsoft.Json;

namespace MelnoLia.CosmosDb.Alvarix
{
	public class AlvarixParcelPoint : ParcelPoint, ICosmosDocument
	{
		/// <summary>
		/// Derived as Operator-PointID; the empty setter discards any deserialized id.
		/// </summary>
		public string Id { get { return $"{Operator}-{PointID}"; } set { } }

		public string ETag { get; set; }

		public string SelfLink { get; set; }

		public DateTime Timestamp { get; set; }

		public int? TimeToLive { get; set; }

		public string PartitionKey { get { return Operator.ToString(); } }

		public DateTimeOffset LastRefresh { get; set; }
	}
}
