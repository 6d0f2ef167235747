/*
 * Splash screen model: the constructor loads the two white logo images, and once the view is shown
 * it waits three seconds and then pushes the welcome screen.
 */
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Views;
using Xamarin.Forms;

namespace MobilePhotoKiosk.ViewModels
{
    [Android.Runtime.Preserve(AllMembers = true)]
    class SplashViewModel : BaseViewModel
    {
        private ImageSource logo2ImageSource;
        private ImageSource logo1ImageSource;

        public SplashViewModel()
        {
            Logo1ImageSource = ImageSourceManager.GetImageSource("App_Logo_white.png");
            Logo2ImageSource = ImageSourceManager.GetImageSource("BrandLogo_white.png");
        }
        public ImageSource Logo1ImageSource
        {
            get { return logo1ImageSource; }

            set { Set(ref logo1ImageSource, value, Logo1ImageSourcePropertyName); }
        }
        public static string Logo1ImageSourcePropertyName = "Logo1ImageSource";

        public ImageSource Logo2ImageSource
        {
            get { return logo2ImageSource; }

            set { Set(ref logo2ImageSource, value, Logo2ImageSourcePropertyName); }
        }
        public static string Logo2ImageSourcePropertyName = "Logo2ImageSource";

        /// <summary>
        /// The base handling runs first. Because the three-second wait is awaited, OnViewShow
        /// returns to its caller at the delay and the welcome screen is pushed only afterwards.
        /// </summary>
        public override async void OnViewShow()
        {
            base.OnViewShow();
            await System.Threading.Tasks.Task.Delay(3000);
            onNavigationPushAsync(new WelcomeView(true));
        }
    }
}
