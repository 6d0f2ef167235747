/*
 * Main screen model with three panes: the scanner (QR code or typed Photo Lab code), the
 * connection progress and the welcome pane with the shop's workstations. Connecting stores the
 * code as the shop token, registers the device with the server, takes a new shop configuration
 * when one arrives and loads the workstations; a failure opens the connection error view.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.Models;
using MobilePhotoKiosk.Views;
using Platform.Service.CommandService;
using Xamarin.Forms;
using ViewType = MobilePhotoKiosk.Views.MainView.ViewType;

namespace MobilePhotoKiosk.ViewModels
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class MainViewModel : BaseViewModel
    {
        #region Events

        /// <summary>
        /// The page shows the pane given here; OnAppearing and connect() are the only places that
        /// raise it.
        /// </summary>
        public event Action<ViewType> OnSwitchView;

        /// <summary>
        /// Raised after a maintenance or locked message, so the page can drop the list selection
        /// and the same workstation can be tapped again.
        /// </summary>
        public event EventHandler ClearServerSelection;

        #endregion

        #region Property names

        public static string LogoImagePropertyName = "LogoImage";
        public static string PleaseWaitInfoPropertyName = "PleaseWaitInfo";
        public static string DetailsInfoPropertyName = "DetailsInfo";
        public static string ScannerTitlePropertyName = "ScannerTitle";
        public static string OverlayPropertyName = "Overlay";
        public static string ScannerOrLabelPropertyName = "ScannerOrLabel";
        public static string ScannerDetailsPropertyName = "ScannerDetails";
        /// <summary>
        /// The stored value is "ScannedCode", matching the property, even though the field name
        /// differs.
        /// </summary>
        public static string ScannerCodePropertyName = "ScannedCode";
        public static string CodePlaceholderPropertyName = "CodePlaceholder";
        public static string ConnectButtonPropertyName = "ConnectButton";
        public static string WelcomeChangePropertyName = "WelcomeChange";
        public static string ShopLogoImagePropertyName = "ShopLogoImage";
        public static string PromoTitlePropertyName = "PromoTitle";
        public static string InfoPropertyName = "Info";
        public static string ShowWorkstationListPropertyName = "ShowWorkstationList";
        public static string HistoryButtonColorPropertyName = "HistoryButtonColor";
        public static string ShopNoPropertyName = "ShopNo";
        public static string ContinueImagePropertyName = "ContinueImage";
        public static string OrderTapMessPropertyName = "OrderTapMess";
        public static string IsOnlyOneWorkstationPropertyName = "IsOnlyOneWorkstation";

        #endregion

        #region Properties

        private bool manualMode;
        public bool ManualMode
        {
            get { return manualMode; }
            set { Set(ref manualMode, value, nameof(ManualMode)); }
        }

        private string scannedCode;
        public string ScannedCode
        {
            get { return scannedCode; }
            set { Set(ref scannedCode, value, nameof(ScannedCode)); }
        }

        public ImageSource LogoImage => ImageSourceManager.GetImageSource("App_Logo_white.png");
        public string PleaseWaitInfo => LocalLng.Main.PleaseWait;
        public string DetailsInfo => LocalLng.Main.EstablishingCommunication;
        public string ScannerTitle => LocalLng.Main.ScannerTitle;
        public ImageSource Overlay => ImageSourceManager.GetImageSource("ScannerOverlay.png");
        public string ScannerOrLabel => LocalLng.Main.ScannerOrLabel;

        [MelnoLia.Forms.DependsOn(nameof(ManualMode))]
        public string ScannerDetails => ManualMode
            ? (RunMode.BetaMode ? LocalLng.Main.ScannerPickerManual : LocalLng.Main.ScannerManual)
            : (RunMode.BetaMode ? LocalLng.Main.ScannerPicker : LocalLng.Main.ScannerDetails);

        public string CodePlaceholder => LocalLng.Main.ScannerCodePlaceholder;
        public string ConnectButton => LocalLng.Main.ConnectButton;
        public string WelcomeChange => LocalLng.Main.ChangeShopText;
        public ImageSource ShopLogoImage => ConfigurationManager.Instance.ShopLogoImageSource;
        public string PromoTitle => LocalLng.Main.WelcomeTitle;
        public string Info => ConfigurationManager.Instance.Configuration?.CompanyName;
        /// <summary>
        /// Null until a shop configuration is loaded; the two checks below are both false then.
        /// </summary>
        public ObservableCollection<WorkStation> Workstations => ConfigurationManager.Instance.Configuration?.WorkStations;
        /// <summary>
        /// For example, no workstations shows neither the list nor the single entry, one shows the
        /// single entry, and three show the list.
        /// </summary>
        public bool ShowWorkstationList => Workstations != null && Workstations.Count > 1;
        public bool IsOnlyOneWorkstation => Workstations != null && Workstations.Count == 1;
        public Color HistoryButtonColor => HistoryManager.Instance.Items.Any() ? UIManager.FirstBaseFontColor : UIManager.SecondBaseFontColor;
        public string ShopNo => $"{LocalLng.Main.ShopNumber} {ConfigurationManager.Instance.ShopToken}";
        public ImageSource ContinueImage => ImageSourceManager.GetImageSource("forwardButton.png");
        public string OrderTapMess => LocalLng.Main.OrderTapMess;

        public string UnrecognizedLinkTitle => LocalLng.Main.UnrecognizedLinkTitle;
        public string UnrecognizedLinkError => string.Format(LocalLng.Main.UnrecognizedLinkError, ScannedCode);

        #endregion

        #region Commands

        private Command changeShopCommand;
        /// <summary>
        /// With no page to ask, the question is null and nothing changes; after a yes the stored
        /// shop is reset, the code cleared and the scanner pane shown.
        /// </summary>
        public Command ChangeShopCommand => changeShopCommand ?? (changeShopCommand = new Command(async () =>
        {
            if (Busy)
                return;
            var question = ShowQuestion(LocalLng.Main.ChangeTitle, LocalLng.Main.ChangeMessage);
            if (question == null || !await question)
                return;
            ConfigurationManager.Instance.Reset();
            ScannedCode = string.Empty;
            OnAppearing(ViewType.scanner);
        }));

        private Command tapCommand;
        /// <summary>
        /// Acts only when exactly one workstation exists, opening it directly.
        /// </summary>
        public Command TapCommand => tapCommand ?? (tapCommand = new Command(() =>
        {
            if (IsOnlyOneWorkstation)
                OpenWorkStationCommand.Execute(Workstations[0]);
        }));

        private Command<WorkStation> openWorkStationCommand;
        /// <summary>
        /// Maintenance is checked before the active flag, and either one ends with a message and no
        /// navigation.
        /// </summary>
        public Command<WorkStation> OpenWorkStationCommand => openWorkStationCommand ?? (openWorkStationCommand = new Command<WorkStation>(async workstation =>
        {
            if (Busy || workstation == null)
                return;
            if (workstation.Maintenance)
            {
                await ShowMessage(LocalLng.Main.MentenanceTitle, workstation.MaintenanceMessage);
                ClearServerSelection?.Invoke(this, EventArgs.Empty);
                return;
            }
            if (!workstation.IsActive)
            {
                await ShowMessage(LocalLng.Main.LockedTitle, LocalLng.Main.LockedMessage);
                ClearServerSelection?.Invoke(this, EventArgs.Empty);
                return;
            }
            // The workstation is stored in the basket before the products view is pushed, so later
            // steps such as sending use it.
            Basket.Instance.CurrentWorkstation = workstation;
            if (!string.IsNullOrWhiteSpace(workstation.Language))
                Language.SwitchLanguage(workstation.Language);
            // Marked as root so that later pops to a view come back to this product list.
            var view = new ProductsView { HoldAsRootView = true };
            view.ViewModel.Items = workstation.ItemsWithoutObligatory;
            onNavigationPushAsync(view);
        }));

        #endregion

        /// <summary>
        /// Shows the pane; the connection pane also connects with the typed or scanned code, and
        /// the welcome pane reconnects when the stored configuration is missing or old.
        /// </summary>
        public void OnAppearing(ViewType viewType)
        {
            // A welcome request turns into a connection when the stored configuration needs an
            // update.
            if (viewType == ViewType.welcome && ConfigurationManager.Instance.IsUpdateNeccessary)
                viewType = ViewType.connection;
            RefreshAllBindings();
            OnSwitchView?.Invoke(viewType);
            if (viewType == ViewType.connection)
                connect();
        }

        /// <summary>
        /// Started without awaiting from OnAppearing; Busy stays true until one of its two ends
        /// clears it.
        /// </summary>
        private async void connect()
        {
            Busy = true;
            // A blank code keeps the stored shop token; otherwise the trimmed code replaces it.
            if (!string.IsNullOrWhiteSpace(ScannedCode))
                ConfigurationManager.Instance.ShopToken = ScannedCode.Trim();
            var configVersion = await ServerManager.Instance.EstablishConnectionToServer(ConfigurationManager.Instance.LocalConfigVersion);
            // Failure means no connection or a negative config version; a wrong shop id resets the
            // configuration before the error view opens.
            if (!ServerManager.Instance.Connected || configVersion < 0)
            {
                if (ServerManager.Instance.WrongShopId)
                    ConfigurationManager.Instance.Reset();
                Busy = false;
                onNavigationPushAsync(new ConnectionErrorView());
                return;
            }
            // A new configuration is taken only when the server sent one, together with its
            // version.
            if (ServerManager.Instance.DeviceRegistration.ShopConfiguration != null)
                ConfigurationManager.Instance.Update(ServerManager.Instance.DeviceRegistration.ShopConfiguration, configVersion);
            ServerManager.Instance.SetEmailValidationPatterns();
            ConfigurationManager.Instance.RefreshWorkstations(() =>
            {
                // The workstation callback may run off the UI thread, so Busy, the bindings and
                // the pane switch are set on the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    Busy = false;
                    RefreshAllBindings();
                    OnSwitchView?.Invoke(ViewType.welcome);
                });
            });
        }
    }
}
