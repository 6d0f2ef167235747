namespace MelnoLia.CosmosDb.Alvarix
{
	public enum DeliveryMethod
	{
		InStorePickup = 10,
		Shipping = 20,
		ParcelPoint = 30,
	}
}
