/*
 * Drives the welcome screen: it exposes localized texts and images, and a tap command that runs a
 * server version check. Depending on the result, the command shows a no-connection message, sends
 * the user to an install page, or requests permissions, refreshes translations and pushes the main
 * view. A Busy flag blocks repeated taps while the check runs, and each branch clears it again. A
 * beta result turns on beta mode and loads the shop list before continuing. When the view is
 * shown, the app language is reapplied if the current language differs from it.
 */
using System;
using System.Collections.ObjectModel;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.Models;
using Xamarin.Forms;
using Platform.Service.CommandService;
using MobilePhotoKiosk.Views;
using MobilePhotoKiosk.ViewModels;

namespace MobilePhotoKiosk.ViewModels
{
    public class WelcomeViewModel:BaseViewModel
    {
       
        /// <summary>
        /// Property name strings for these members; TapCommandPropertyName holds "TapComand",
        /// matching the command property's spelling exactly.
        /// </summary>
        public static string DescriptionPropertyName = "Description";
        public static string TapToStartPropertyName = "TapToStart";
        public static string LogoImagePropertyName = "LogoImage";
        public static string ContinueImagePropertyName = "ContinueImage";
        public static string TapCommandPropertyName = "TapComand";

        /// <summary>
        /// Localized texts are read from LocalLng on every get, so they reflect whichever language
        /// is active at that moment.
        /// </summary>
        public string Description => LocalLng.Welcome.Description;

        /// <summary>
        /// Images are requested from ImageSourceManager on every access rather than stored in a
        /// field.
        /// </summary>
        public ImageSource LogoImage => ImageSourceManager.GetImageSource("App_Logo_white.png");

        public ImageSource ContinueImage => ImageSourceManager.GetImageSource("forwardButton.png");

        public string TapToStart => LocalLng.Welcome.TapToStart;
        /// <summary>
        /// The tap command sets these button captions just before each ShowMessage or ShowQuestion
        /// call.
        /// </summary>
        public string CancelMessButton { get; set; }
        public string OkMessButton { get; set; }

       

        /// <summary>
        /// Created lazily on the first TapComand access and reused after that.
        /// </summary>
        private Command tapCommand;

        public Command TapComand => tapCommand ??
                                    (tapCommand = new Command(async () =>
                                    {
                                        // A tap that arrives while a check is still running
                                        // returns at once, so only one check and one navigation
                                        // can be in progress.
                                        if (Busy) return;
                                        Busy = true;
                                        // The server manager must be initialized with the server
                                        // address and App.ApkId before ServerManager.Instance is
                                        // used.
                                        ServerManager.Initialize("kiosk-server.example:6091",App.ApkId);
                                        var check = await ServerManager.Instance.CheckForUpdate();
                                        // Device.OnPlatform returns its iOS, Android or Windows
                                        // argument for the running platform.
                                        var installLink = Device.OnPlatform(
                                            "https://apps.example/ios/photo-kiosk",
                                            "https://apps.example/android/photo-kiosk",
                                            "https://apps.example/windows/photo-kiosk");
                                        // One specific ApkId gets its own iOS and Android install
                                        // links; its Windows link is the same as the default.
                                        if (App.ApkId == "FJ-Kuv")
                                            installLink  = Device.OnPlatform(
                                                "https://apps.example/ios/partner-photo-kiosk",
                                                "https://apps.example/android/partner-photo-kiosk",
                                                "https://apps.example/windows/photo-kiosk");

                                        // Beta mode is reset on every check, so only a BetaVersion
                                        // result leaves it on.
                                        RunMode.BetaMode = false;
                                        switch (check)
                                        {
                                            #region NoConnection

                                            // Busy is cleared before the message is awaited, so
                                            // the user can tap again after fixing the connection.
                                            case AppVersionCheck.NoConnection:
                                                {
                                                    var checkConnectionMess = $"{LocalLng.NoNet.NaviageToDevSettings}.\r\n{LocalLng.NoNet.MakeSure}";

                                                    OkMessButton = "Ok";

                                                    Busy = false;
                                                    await ShowMessage(LocalLng.NoNet.ConnectTitle, checkConnectionMess);
                                                }
                                                break;

                                            #endregion

                                            #region AppIsUpToDate
                                            // The main view is pushed only when permissions are
                                            // granted; Busy is cleared on both paths, so a refusal
                                            // leaves the welcome screen tappable again.
                                            case AppVersionCheck.AppIsUpToDate:
                                                {
                                                    OkMessButton = "Ok";
                                                    var permissionGranted = await SetPermissions();
                                                    if (permissionGranted)
                                                    {
                                                        await RefreshTranslation();
                                                        Busy = false;
                                                        onNavigationPushAsync(new MainView(false));
                                                    }
                                                    Busy = false;
                                                }
                                                break;
                                            #endregion

                                            #region NewVersionMandatory

                                            // After the install message is dismissed, the install
                                            // link opens; the app does not go on to the main view
                                            // in this case.
                                            case AppVersionCheck.NewVersionMandatory:
                                                OkMessButton = LocalLng.Welcome.InstallButton;
                                                Busy = false;
                                                await ShowMessage(LocalLng.Welcome.InstallTitle, LocalLng.Welcome.ObligatoryInstallMess);
                                                Device.OpenUri(new Uri(installLink));
                                                break;

                                            #endregion

                                            #region NewVersionOptional
                                            case AppVersionCheck.NewVersionOptional:
                                                OkMessButton = LocalLng.Welcome.InstallButton;
                                                CancelMessButton = LocalLng.Welcome.SkipButton;
                                                Busy = false;
                                                // A false answer (skip) continues exactly like the
                                                // up-to-date case, with Busy set again while
                                                // permissions are requested; a true answer opens the
                                                // install link.
                                                if (!await ShowQuestion(LocalLng.Welcome.InstallTitle, LocalLng.Welcome.OptionalInstallMess))
                                                {
                                                    Busy = true;
                                                    var permissionGranted = await SetPermissions();
                                                    if (permissionGranted)
                                                    {
                                                        await RefreshTranslation();
                                                        Busy = false;
                                                        onNavigationPushAsync(new MainView(false));
                                                    }
                                                    Busy = false;
                                                }
                                                else
                                                {
                                                    Device.OpenUri(new Uri(installLink));
                                                }
                                                break;
                                            #endregion

                                            #region BetaVersion
                                            case AppVersionCheck.BetaVersion:
                                            {
                                                    RunMode.BetaMode = true;
                                                    // If the server returns no shop list (null), a
                                                    // one-entry list with a DEMO shop and token "1000"
                                                    // is stored in the configuration instead.
                                                    var list = await ServerManager.Instance.GetAllShops();
                                                    ObservableCollection<ShortShopInfo> shopsList = list;
                                                    if (list == null)
                                                    {
                                                        shopsList = new ObservableCollection<ShortShopInfo>();
                                                        shopsList.Add(new ShortShopInfo() { ShopName = "DEMO", ShopToken = "1000" });
                                                    }
                                                    ConfigurationManager.Instance.ShopsList = shopsList;
                                                    OkMessButton = "Ok";
                                                    // As in the other successful cases, navigation
                                                    // happens only when permissions are granted.
                                                    var permissionGranted = await SetPermissions();

                                                    if (permissionGranted)
                                                        {
                                                            await RefreshTranslation();
                                                            Busy = false;
                                                            onNavigationPushAsync(new MainView(false));
                                                        }

                                                    Busy = false;
                                                }
                                                break;
                                            #endregion

                                            // Any other check result throws, and Busy is not
                                            // cleared on that path.
                                            default:
                                                throw new ArgumentOutOfRangeException();
                                        }
                                    }));
        /// <summary>
        /// The language is switched only when it differs from App.AppLanguage, so showing the view
        /// again does not repeat the switch; the base handler runs afterwards in both cases.
        /// </summary>
        public override void OnViewShow()
        {
            if(Languages.Language.CurrentLng != App.AppLanguage)
                Languages.Language.SwitchLanguage(App.AppLanguage);
           
            base.OnViewShow();
        }

    }

}
