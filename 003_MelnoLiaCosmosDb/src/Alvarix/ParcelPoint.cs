/*
 * Data object describing one parcel point, with its address, country, payment flag and position,
 * serialized to JSON by Newtonsoft.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MelnoLia.CosmosDb.Alvarix
{
	public class ParcelPoint
	{
		public string PointID { get; set; }

		/// <summary>
		/// Written to JSON as the enum member's name rather than its number.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
		public ParcelPointOperator Operator { get; set; }

		public string Name { get; set; }
		public string Description { get; set; }
		public string AddressLine1 { get; set; }
		public string AddressLine2 { get; set; }
		public string CountryIsoCode { get; set; }
		public bool PaymentAvailable { get; set; }
		public GpsLocation Location { get; set; }
	}
}
