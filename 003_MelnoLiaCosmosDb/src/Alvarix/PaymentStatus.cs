namespace MelnoLia.CosmosDb.Alvarix
{
	public enum PaymentStatus
	{
		/// <summary>
		/// On build, checkout and save
		/// </summary>
		NotPaid = 10,

		/// <summary>
		/// Processing in Paynow - customer transfered to paynow without sum or continue after failed
		/// </summary>
		Pending = 20,

		/// <summary>
		/// Order after transfer to paynow and registration, before other
		/// </summary>
		Paid = 30,

		/// <summary>
		/// Sales reverted and money returned to customer
		/// </summary>
		Chargeback = 40,

		/// <summary>
		/// Anydata or system error on paynow
		/// </summary>
		Failed = 50,

		/// <summary>
		/// Manually cancelled after customer do not pay
		/// </summary>
		Cancelled = 60,

		WaitingForPayOnPickup = 70,

		Unpaid = NotPaid,
		PaymentAwaiting = NotPaid,
		NoPayment = NotPaid,
		New = NotPaid,
	}
}
