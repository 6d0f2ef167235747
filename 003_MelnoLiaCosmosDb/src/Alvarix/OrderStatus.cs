namespace MelnoLia.CosmosDb.Alvarix
{
	public enum OrderStatus
	{
		#region | WooCommerce Standard Order Statuses |

		/// <summary>
		/// <c>wc-pending</c>   Payment pending
		/// </summary>
		Prepare = 10,

		/// <summary>
		/// <c>wc-pending</c>   Payment pending
		/// </summary>
		PendingPayment = 20,

		/// <summary>
		/// <c>wc-processing</c>	Payment received and stock has been reduced – the order is awaiting fulfillment.
		/// </summary>
		Processing = 30,

		/// <summary>
		/// <c>wc-on-hold</c>	Awaiting payment – stock is reduced, but you need to confirm payment.
		/// </summary>
		OnHold = 40,

		/// <summary>
		/// <c>wc-completed</c>	Order fulfilled and complete – requires no further action.
		/// </summary>
		Completed = 50,

		/// <summary>
		/// <c>wc-cancelled</c>	Cancelled by an admin or the customer – no further action required.
		/// </summary>
		Cancelled = 60,

		/// <summary>
		/// <c>wc-refunded</c>	Refunded by an admin – no further action required.
		/// </summary>
		Refunded = 70,

		/// <summary>
		/// <c>wc-failed</c>	Payment failed or was declined (unpaid). Note that this status may not show immediately and instead show as Pending until verified (i.e., PayPal).
		/// </summary>
		Failed = 80,

		#endregion

		InProgress = Prepare,
		NotPaid = PendingPayment,
		WaitingForPayment = PendingPayment,
		IsConfirmed = Processing,
		WaitingForPrint = Processing,
		ReadyToPrint = Processing,
		Aborted = Cancelled,
	}
}
