/*
 * Resolves image file names to platform-specific ImageSources and can pick a variant for the app's
 * current language.
 */
using Xamarin.Forms;

namespace MobilePhotoKiosk.HelperClass
{
    public static class ImageSourceManager
    {
        public static void Initialize()
        {
        }

        public static ImageSource GetImageSource(string image, bool languageDepended = false)
        {
            // For example, "logo.png" with AppLanguage "pl" becomes "logo_PL.png".
            if (languageDepended)
                image = System.IO.Path.GetFileNameWithoutExtension(image) + "_" + App.AppLanguage.ToUpper() + System.IO.Path.GetExtension(image);

            // Device.OnPlatform takes the iOS, Android and Windows Phone values in that order. All
            // three sources are created, but only the current platform's one is returned.
            var result = Device.OnPlatform<ImageSource>(
                ImageSource.FromFile("Images/" + image),
                ImageSource.FromFile(image), ImageSource.FromFile("Assets/Images/" + image));

            return result;
        }
    }
}
