/*
 * Lists delivery methods; the five later names alias pickup or shipping values.
 */
namespace MelnoLia.CosmosDb.Alvarix
{
	public enum DeliveryMethod
	{
		InStorePickup = 10,
		Shipping = 20,
		ParcelPoint = 30,

		PickupInStore = InStorePickup,
		CollectInPerson = InStorePickup,
		Own = InStorePickup,
		Courier = Shipping,
		DeliveryToAddress = Shipping,
	}
}
