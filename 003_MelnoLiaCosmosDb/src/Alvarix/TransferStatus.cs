/*
 * Tracks a file's upload and download state; the last three names alias earlier values and share
 * their numbers.
 */
namespace MelnoLia.CosmosDb.Alvarix
{
	public enum TransferStatus
	{
		None = 10,
		Uploading = 20,
		Uploaded = 30,
		Downloading = 40,
		Downloaded = 50,
		Deleted = 60,
		UploadCancelled = 70,
		UploadFailed = 80,
		DownloadFailed = 90,

		ReadyForTransfer = None,
		Transfered = Uploaded,
		TransferingCanceled = UploadCancelled,
	}
}
