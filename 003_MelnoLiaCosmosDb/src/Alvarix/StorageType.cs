/*
 * Lists storage kinds; AZURE, DLS and DLSLocal alias the three base values.
 */
namespace MelnoLia.CosmosDb.Alvarix
{
	public enum StorageType
	{
		Cloud = 0,
		OwnFtp = 1,
		LocalFtp = 2,

		AZURE = Cloud,
		DLS = OwnFtp,
		DLSLocal = LocalFtp,
	}
}
