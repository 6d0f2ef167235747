/*
 * Enumerates four rejection reasons: event off, unsupported OS, client too old, banned device.
 */
namespace MobilePhotoKiosk.HelperClass
{
	public enum RejectionReason
	{
		EventOff,
		UnsupportedOS,
		ClientIsToOld,
		DeviceIsBanned,
	}
}
