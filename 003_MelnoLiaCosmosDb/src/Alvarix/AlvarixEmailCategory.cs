/*
 * Email categories for new orders, shops and merchants; Unset is the zero default.
 */
namespace MelnoLia.CosmosDb.Alvarix
{
	public enum AlvarixEmailCategory
	{
		Unset = 0,
		NewOrder = 1,
		NewShop = 2,
		NewMerchant = 3,
	}

}
