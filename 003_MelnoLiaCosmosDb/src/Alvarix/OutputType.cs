/*
 * Lists output targets; MindCenter and DirectFtp alias existing values.
 */
namespace MelnoLia.CosmosDb.Alvarix
{
	public enum OutputType
	{
		Alvarix = 10,
		Dls = 20,
		Ms = 30,

		MindCenter = Ms,
		DirectFtp = Alvarix,
	}
}
