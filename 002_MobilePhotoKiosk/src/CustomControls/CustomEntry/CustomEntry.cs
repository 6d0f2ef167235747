using Xamarin.Forms;

namespace MobilePhotoKiosk.CustomControls.CustomEntry
{
    /// <summary>
    /// Defines the <see cref="CustomEntry" />.
    /// </summary>
    public class CustomEntry : Entry
    {
    }
}
