/*
 * Lists an email's send outcomes, keeping PermanentError apart from Error.
 */
namespace MelnoLia.CosmosDb
{
	// Send Statuses
	public enum EmailStatus
	{
		New = 0,
		Sent = 1,
		Error = 2,
		PermanentError = 3,
	}
}
