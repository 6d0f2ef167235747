namespace MelnoLia.CosmosDb.Alvarix
{
	public enum ParcelPointOperator
	{
		InPost = 0,
		InPostPL = 1,

		/// <summary>
		/// hackish solution for SmartPost Finland and Estonia
		/// </summary>
		SmartPostES = 2,
	}
}
