/*
 * A button that shows an image instead of text. The Droid renderer draws Source, scaled by
 * ZoomMode, as the button's background.
 */
using Xamarin.Forms;

namespace MobilePhotoKiosk.CustomControls
{
    public class pxImageButton : Button
    {
        public enum ZoomModes { FitIn }

        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(pxImageButton), null);

        [TypeConverter(typeof(pxImageButtonSourceConverter))]
        public ImageSource Source
        {
            get { return (ImageSource)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public ZoomModes ZoomMode { get; set; }
    }
}
