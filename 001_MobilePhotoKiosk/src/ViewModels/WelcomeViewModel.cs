/*
 * Welcome screen model that runs startup from a tap. It connects the server manager, checks the
 * app version and picks the store link for the current platform. By the result, it then shows a
 * connection warning, offers or forces an update, or requests permissions, refreshes translations
 * and opens the main view. A beta result also loads the shop list into the shared configuration,
 * and Busy keeps taps from overlapping.
 */
using System;
using System.Collections.ObjectModel;
using Platform.Service.CommandService;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.Models;
using MobilePhotoKiosk.Views;
using Xamarin.Forms;
using ConfigurationManager = MobilePhotoKiosk.Models.ConfigurationManager;

namespace MobilePhotoKiosk.ViewModels
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class WelcomeViewModel : BaseViewModel
    {
        // Commands
        Command tapCommand;

        // Languages
        public string Description => LocalLng.Welcome.Description;
        public static string DescriptionPropertyName = "Description";

        public string TapToStart => LocalLng.Welcome.TapToStart;
        public static string TapToStartPropertyName = "TapToStart";

        public ImageSource LogoImage => ImageSourceManager.GetImageSource("App_Logo_white.png");
        public static string LogoImagePropertyName = "LogoImage";

        public ImageSource ContinueImage => ImageSourceManager.GetImageSource("forwardButton.png");
        public static string ContinueImagePropertyName = "ContinueImage";

        public string CancelMessButton { get; set; }
        public string OkMessButton { get; set; }

        /// <summary>
        /// Created once on first use; the Busy check makes taps ignored while an earlier run is
        /// still in progress.
        /// </summary>
        public Command TapComand => tapCommand = tapCommand ?? new Command(async () =>
        {
            if (Busy) return;
            Busy = true;

            // The server manager is set up on every tap, with the app's ApkId, before the version
            // check that goes through ServerManager.Instance.
            HelperClass.ServerManager.Initialize("kiosk-server.example:6091", App.ApkId);
            var updateStatus = await HelperClass.ServerManager.Instance.CheckForUpdate();

            // Device.OnPlatform takes the iOS, Android and Windows values in that order and
            // returns the one for the running platform.
            var updateLink = Device.OnPlatform("https://itunes.apple.com/pl/app/mobile-photo-kiosk/id1212108239?mt=8",
                "https://play.google.com/store/apps/details?id=eu.melnolia.mobilephotokiosk", 
                "https://www.microsoft.com/en-us/store/p/mobile-photo-kiosk/9nds7k1wwr8x");

            // One specific ApkId swaps in its own iOS and Android store links; the Windows link
            // stays the same.
            if (App.ApkId == "FJ-Kuv")
                updateLink = Device.OnPlatform("https://itunes.apple.com/us/app/lanralin/id1439902060?l=fi&ls=1&mt=8",
                "https://play.google.com/store/apps/details?id=eu.melnolia.lanralin",
                "https://www.microsoft.com/en-us/store/p/mobile-photo-kiosk/9nds7k1wwr8x");

            // Cleared before the switch so that only a BetaProper result leaves beta mode on.
            RunMode.BetaMode = false;

            switch (updateStatus)
            {
                case AppVersionCheck.NoConnection:
                    String mess = $"{LocalLng.NoNet.NaviageToDevSettings}.\r\n{LocalLng.NoNet.MakeSure}";
                    OkMessButton = "Ok";
                    // Busy is released before the warning, so after closing it the user can tap
                    // again to retry.
                    Busy = false;
                    await ShowMessage(LocalLng.NoNet.ConnectTitle, mess);
                    break;
                case AppVersionCheck.Proper:
                    OkMessButton = "Ok";
                    var result = await SetPermissions();
                    if (result)
                    {
                        await RefreshTranslation();
                        Busy = false;
                        onNavigationPushAsync(new MainView(false));
                    }
                    Busy = false;

                    break;
                // Optional update: Install opens the store link and leaves this view; Skip
                // continues the same way as the Proper case.
                case AppVersionCheck.RequiresNewVersion:
                    CancelMessButton = LocalLng.Welcome.SkipButton;
                    OkMessButton = LocalLng.Welcome.InstallButton;
                    Busy = false;

                    var upgrade = await ShowQuestion(LocalLng.Welcome.InstallTitle, LocalLng.Welcome.OptionalInstallMess);

                    if (upgrade)
                    {
                        Device.OpenUri(new Uri(updateLink));
                    }
                    else
                    {
                        // Raised again for the permission and translation steps, since it was
                        // released before the question was shown.
                        Busy = true;
                        var result1 = await SetPermissions();
                        if (result1)
                        {
                            await RefreshTranslation();
                            Busy = false;
                            onNavigationPushAsync(new MainView(false));
                        }
                        Busy = false;
                    }


                    break;

                // Obligatory update: after the message the store link opens and no navigation
                // follows, so this result never leads to the main view.
                case AppVersionCheck.RequiresNewVersionObligatory:
                    Busy = false;
                    OkMessButton = LocalLng.Welcome.InstallButton;
                    await ShowMessage(LocalLng.Welcome.InstallTitle, LocalLng.Welcome.ObligatoryInstallMess);
                    Device.OpenUri(new Uri(updateLink));            
                    break;

                case AppVersionCheck.BetaProper:

                    RunMode.BetaMode = true; // ustawiem run mode do betamode przed polaczniem z serverem betowym

                    var shops = await ServerManager.Instance.GetAllShops();

                    // When GetAllShops returns null, the list falls back to one shop named DEMO
                    // with token 1000.
                    ConfigurationManager.Instance.ShopsList = shops ?? new ObservableCollection<ShortShopInfo>{new ShortShopInfo{ShopName = "DEMO", ShopToken = "1000"}};

                    OkMessButton = "Ok";
                    var result2 = await SetPermissions();

                    if (result2)
                    {
                        await RefreshTranslation();
                        Busy = false;
                        onNavigationPushAsync(new MainView(false));
                    }
                    Busy = false;
                    break;

                // Any other status throws from inside the command.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        });
        public static string TapCommandPropertyName = "TapComand";



        /// <summary>
        /// Switches only when the current language differs from App.AppLanguage, and does so before
        /// the base handling runs.
        /// </summary>
        public override void OnViewShow()
        {
            if (Languages.Language.CurrentLng != App.AppLanguage) Languages.Language.SwitchLanguage(App.AppLanguage);
        
            base.OnViewShow();
        }
    }
}
