/*
 * Enumerates the outcomes of a limit check: none, banned user, exceeded user or event limit, or a
 * selection over session, user or event limits.
 */
namespace MobilePhotoKiosk.HelperClass
{
	public enum LimitTypes
	{
		NoneOrOff,
		UserIsBanned,
		UserLimitExceeded,
		EventLimitExceeded,
		SelectedImageExceedSessionLimit,
		SelectedImageExceedUserLimitAndNoOverTransfer,
		SelectedImageExceedEventLimitAndNoOverTransfer,
		SelectedImageExceedUserLimitButOverAllowed,
		SelectedImageExceenEventLimitButOverAllowed,
	}
}
