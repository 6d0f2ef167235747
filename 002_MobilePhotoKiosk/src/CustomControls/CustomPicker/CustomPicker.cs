using System;
using Xamarin.Forms;

namespace MobilePhotoKiosk.CustomControls.CustomPicker
{
    /// <summary>
    /// Defines the <see cref="CustomPicker" />.
    /// </summary>
    public class CustomPicker : Picker
    {
        /// <summary>
        /// Defines the ShowPicker.
        /// </summary>
        public Action ShowPicker;
    }
}
