/*
 * Plain holder for a latitude and longitude pair, built empty or from both values at once.
 */
namespace MelnoLia.CosmosDb.Alvarix
{
	public class GpsLocation
	{
		public decimal Latitude { get; set; }
		public decimal Longitude { get; set; }

		public GpsLocation()
		{
		}

		public GpsLocation(decimal latitude, decimal longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}
	}
}
