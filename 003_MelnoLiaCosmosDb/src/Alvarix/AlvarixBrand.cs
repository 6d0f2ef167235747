/*
 * Names two brands, numbered 0 and 1.
 */
namespace MelnoLia.CosmosDb.Alvarix
{
	public enum AlvarixBrand
	{
		ALVARIX = 0,
		Lanralin = 1,
	}
}
