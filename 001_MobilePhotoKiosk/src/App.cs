/*
 * Starts the app. It registers two page styles, one of them with a dark background image chosen by
 * a saved BackgroundId. It then sets up the platform, factory, UI, image and language helpers and
 * shows a SplashView inside a navigation page. The background number moves through 1 to 5 on each
 * launch. A resume after more than 30 minutes asleep switches off demo mode and returns to the
 * root page.
 */
using System;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using Xamarin.Forms;
using MobilePhotoKiosk.Views;
using MelnoLia.Platform.Droid;
using MobilePhotoKiosk.Models;
using Plugin.Settings;

namespace MobilePhotoKiosk
{
  public class App : Application
  {
    /// <summary>
    /// Kept in app settings so it survives restarts; it reads 1 when no value has ever been saved.
    /// </summary>
    public static int BackgroundId
    {
      get => CrossSettings.Current.GetValueOrDefault("BackgroundId", 1);
      set => CrossSettings.Current.AddOrUpdateValue("BackgroundId", value);
    }

    public static string AppLanguage = "en";
    public static string ProgramName = "Mobile Photo Kiosk";
    public static string ApkId = "ALVARIX";
    public App()
    {
      Application.Current.Resources = new ResourceDictionary();
      // Turns a stored 0 into a number in the 1 to 5 range that the image names use.
      if (BackgroundId == 0) BackgroundId = 1;
      // Device.OnPlatform takes the iOS, Android and Windows values in that order, so iOS gets no
      // image and Windows looks under Assets/Images.
      Application.Current.Resources.Add("BackgroundedPageStyle",
                    new Style(typeof(Page))
                    {
                      Setters =
                      {
                        new Setter { Property = Page.BackgroundImageProperty,
                                     Value = Device.OnPlatform(string.Empty,
                                                               string.Format("DarkBackground{0}.jpg",BackgroundId),
                                                               string.Format("Assets/Images/DarkBackground{0}.jpg",BackgroundId)) },
                        new Setter { Property = VisualElement.BackgroundColorProperty,
                                     Value = Color.White }
                      }
                    });
      Application.Current.Resources.Add("ClearPageStyle",
                    new Style(typeof(Page))
                    {
                      Setters =
                      {
                        new Setter { Property = VisualElement.BackgroundColorProperty,
                                     Value = Color.White }
                      }
                    });
      // Advances the stored number for the next launch after the style has captured the current
      // one: 3 becomes 4, and 5 wraps to 1.
      BackgroundId = (BackgroundId % 5) + 1;
      MainPage = new NavigationPage(getMainPage()) { BarTextColor = Color.White };
    }

    private static Page getMainPage()
    {
      // These helpers are set up here, before Factory.DeviceInstance and
      // Language.SupportedLanguages are read below.
      GlobalsDroid.Initialize(global::Android.App.Application.Context);
      Factory.Initialize();
      UIManager.Initialize();
      ImageSourceManager.Initialize();
      Language.Initialize();
      // Picks the device's preferred language from the supported list, passing "en" as the
      // fallback, and then applies it.
      AppLanguage = MobilePhotoKiosk.HelperClass.Factory.DeviceInstance.PreferredLanguageCode
        (Language.SupportedLanguages, "en");
      Language.SwitchLanguage(AppLanguage);
      return new SplashView();
    }

    /// <summary>
    /// Set when the class loads, so the resume check still has a value if OnSleep never ran.
    /// </summary>
    private static DateTime sleepTime = DateTime.Now;
    protected override void OnStart()
    {
      base.OnStart();
    }

    protected override void OnSleep()
    {
      base.OnSleep();
      sleepTime = DateTime.Now;
    }

    protected override async void OnResume()
    {
      base.OnResume();
      var resumeTimeout = new TimeSpan(0, 30, 0);
      // Only a sleep longer than 30 minutes triggers the reset: demo mode is turned off and
      // navigation pops back to the root page.
      if (DateTime.Now - sleepTime > resumeTimeout)
      {
        RunMode.RunInDemoMode = false;
        await Application.Current.MainPage.Navigation.PopToRootAsync();
      }
    }
  }
}
