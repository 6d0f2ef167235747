/*
 * Sets up the application at startup. It registers two page styles in the app-wide resources,
 * picking the background image from a persisted counter that advances by one on each launch. It
 * then initializes the UI, image and language helpers and wraps the first page in a navigation
 * page. It records when the app goes to sleep, and on a resume more than 30 minutes later it
 * leaves demo mode and returns to the root page.
 */
using MobilePhotoKiosk.Models;
using System;
using System.Collections.Generic;
using MobilePhotoKiosk.Views;
using Xamarin.Forms;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using static MobilePhotoKiosk.HelperClass.Factory;

namespace MobilePhotoKiosk
{
    public class App : Application
    {

        /// <summary>
        /// Stored through the settings plugin under the key "BackgroundId"; reads return 1 when
        /// nothing has been stored yet.
        /// </summary>
        public static int BackgroundId
        {
            get => CrossSettings.Current.GetValueOrDefault(nameof(BackgroundId), 1);
            set => CrossSettings.Current.AddOrUpdateValue(nameof(BackgroundId), value);
        }

        public static string AppLanguage = "en";
        public static string ProgramName = "Mobile Photo Kiosk";
        public static string ApkId = "ALVARIX";

        /// <summary>
        /// Holds the moment of the last OnSleep; it starts at type load, so a resume with no
        /// earlier sleep measures from startup.
        /// </summary>
        private static DateTime sleepTime = DateTime.Now;


        public App()
        {
            
            Current.Resources = new ResourceDictionary();

            // A stored 0 is replaced so the image name below never ends in 0.
            if (BackgroundId == 0)
                BackgroundId = 1;

            Current.Resources.Add("BackgroundedPageStyle", new Style(typeof(Page))
            {
                Setters =
                        {
                            new Setter
                            {
                                // The file name is interpolated here, so the rotation further down
                                // only affects the next launch.
                                Property = Page.BackgroundImageProperty,
                                Value = Device.OnPlatform(string.Empty, $"DarkBackground{BackgroundId}.jpg", $"Assets/Images/DarkBackground{BackgroundId}.jpg")
                            },
                            new Setter
                            {
                                Property = VisualElement.BackgroundColorProperty,
                                Value = Color.White
                            }
                        }
            });
            Current.Resources.Add("ClearPageStyle", new Style(typeof(Page))
            {
                Setters =
                        {
                            new Setter
                            {
                                Property = VisualElement.BackgroundColorProperty,
                                Value = Color.White
                            }
                        }
            });

            // Advances the stored id through 1 to 5 for the next launch: 3 becomes 4, and 5 wraps
            // to 1.
            BackgroundId = (BackgroundId % 5) + 1;
#pragma warning disable CC0022 // Call to virtual method
            NavigationPage nav = new NavigationPage(getMainPage())
            {
                BarTextColor = Color.White
            };
#pragma warning restore CC0022 // Call to virtual method
            MainPage = nav;
        }

        /// <summary>
        /// The helpers and the language list are initialized before the first page is built,
        /// because the chosen language is switched in here.
        /// </summary>
        private static Page getMainPage() 
        {
            HelperClass.UIManager.Initialize();
            HelperClass.ImageSourceManager.Initialize();

            Languages.Language.Initialize();
            // Picks the device's preferred language from the supported codes, falling back to
            // "en".
            AppLanguage = DeviceInstance.PreferredLanguageCode(Languages.Language.SupportedLanguages, "en");

            Languages.Language.SwitchLanguage(AppLanguage);
            // Android starts at a splash page; other platforms go straight to the welcome page.
            if (Device.RuntimePlatform == Device.Android)
                return new SplashView();
            return new WelcomeView(true);

        }
        protected override void OnStart()
        {
            // Handle when your app starts
            base.OnStart();
        }
        protected override void OnSleep()
        {
            // Handle when your app sleeps
            base.OnSleep();
            sleepTime = DateTime.Now;
        }
        protected override async void OnResume()
        {
            // Handle when your app resumes
            base.OnResume();
            // Example: sleeping at 10:00 and resuming at 10:31 gives 31 minutes, which exceeds the
            // limit, so the kiosk resets; resuming at exactly 10:30 does not.
            TimeSpan delta = new TimeSpan(0, 30, 0);
            TimeSpan timespan = DateTime.Now - sleepTime;

            if (timespan > delta)
            {
                RunMode.RunInDemoMode = false;
               await MainPage.Navigation.PopToRootAsync();
            }
        }
    }
}
