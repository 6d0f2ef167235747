namespace MelnoLia.CosmosDb.Alvarix
{
	public enum PaymentMethod
	{
		/// <summary>
		/// online on checkout
		/// </summary>
		Online = 10,

		/// <summary>
		/// on request when order gets send away  via courier
		/// </summary>
		CollectOnDelivery = 20,

		/// <summary>
		/// on request
		/// </summary>
		PayOnPickup = 30,

		OnlinePayment = Online,
		CashOnDelivery = CollectOnDelivery,
		OnDelivery = CollectOnDelivery,
		CashDesk = PayOnPickup,
		Other = PayOnPickup,
	}
}
