/*
 * Subclasses Entry without adding any members, so it behaves exactly like Entry.
 */
using Xamarin.Forms;

namespace MobilePhotoKiosk.CustomControls.CustomEntry
{
    public class CustomEntry : Entry
    {
        public CustomEntry()
        {
        }
    }
}
