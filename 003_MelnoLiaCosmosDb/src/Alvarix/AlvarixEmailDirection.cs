/*
 * Who an email is addressed to; Unset is the zero default.
 */
namespace MelnoLia.CosmosDb.Alvarix
{
	public enum AlvarixEmailDirection
	{
		Unset = 0,
		ToCustomer = 1,
		ToShop = 2,
		ToOffice = 3,
	}
}
