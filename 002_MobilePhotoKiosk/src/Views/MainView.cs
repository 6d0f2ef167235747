/*
 * Builds the kiosk's start screen as three stacked grids (a welcome page with the shop's
 * workstation list, a connection progress page and a code scanner page) and shows exactly one of
 * them whenever the view model raises OnSwitchView. The progress and welcome grids are built in
 * the constructor, while the scanner grid is created empty and filled on the first switch to the
 * scanner, because that is when the camera view is made. A shop code reaches the view model either
 * from a scanned barcode, from a typed entry or, in beta mode, from a picker of configured shops;
 * each path stores ScannedCode and asks the view model to show the connection view. A repeating
 * timer refocuses the camera every three seconds until the ScanningDone event ends it. OnShow
 * chooses the view to show on each appearance from ForcedView and the navigation source, then
 * clears ForcedView.
 */
using System;
using System.Threading.Tasks;
using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.MvvmHelper;
using MobilePhotoKiosk.ViewModels;
using Xamarin.Forms;
using ZXing.Net.Mobile.Forms;
using MobilePhotoKiosk.View;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;
using MobilePhotoKiosk.HelperClass;
using Platform.Service.CommandService;
using MobilePhotoKiosk.Models;
using MobilePhotoKiosk.CustomControls.CustomEntry;
using ContentView = Xamarin.Forms.ContentView;

namespace MobilePhotoKiosk.Views
{
    /// <summary>
    /// Main screen bound to MainViewModel; the three page grids are inserted just above the base
    /// view's background layers, so later grids draw over earlier ones.
    /// </summary>
    [ViewModel(typeof(MainViewModel))]
    public class MainView : BaseView
    {
        //progress page
        Grid progressPage;
        //welcome screen page
        Grid welcomePage;
        //scanner page
        Grid scannerPage;
        /// <summary>
        /// Camera scanner; null until generateScannerGrid runs, which the autofocus timer uses as a
        /// stop condition.
        /// </summary>
        ZXingScannerView zxing;
        /// <summary>
        /// Hidden at first and shown only once the user focuses the code entry or the picker.
        /// </summary>
        Button connectButton;
        Label scannerTitle;
        /// <summary>
        /// Raised when camera scanning stops (a result arrived or manual input got focus); each
        /// running autofocus timer and autoFocusStopped subscribe to it.
        /// </summary>
        protected delegate void ScanningDoneDelegate();
        protected event ScanningDoneDelegate ScanningDone;
        Label orLabel;
        StackLayout manualContent;
        Picker picker;
        /// <summary>
        /// Set at the end of generateScannerGrid so the scanner content is built only once.
        /// </summary>
        bool scannerPageReady = false;
        /// <summary>
        /// Set by ScanningDone; tells viewModelOnSwitchView that the autofocus timer has ended and
        /// must be started again when the scanner is shown.
        /// </summary>
        bool autoFocusStopped = false;
        ListView workstationListView;
        BoxView grayBox2;
        BoxView grayBox1;
        /// <summary>
        /// Frame image drawn over the camera preview in the same cells.
        /// </summary>
        Image zxingOverlay;

        #region Layout progress grid & workpage grid
        //Progress grid layout
        const float PROGRESS_LOGO_HEIGHT = 0.19f;
        /// <summary>
        /// Top margin as a fraction of the full screen height; the other progress rows are
        /// fractions of the height left after this margin.
        /// </summary>
        const float PROGRESS_LOGO_MARGIN_HEIGHT = 0.08f;
        const float PROGRESS_SEPARATOR_HEIGHT = 0.1f;
        const float PROGRESS_FOOTER_HEIGHT = 0.28f;
        const float PROGRESS_MARGIN_COLUMN_WIDTH = 0.1f;
        /// <summary>
        /// Middle row and column take what the other fractions leave, so each set adds up to 1 (0.1
        /// + 0.8 + 0.1 for columns).
        /// </summary>
        const float PROGRESS_STAR_WIDTH = 0.79999995f;
        const float PROGRESS_STAR_HEIGHT = 0.42999998f;

        //scanner grid layout
        const float SCANNER_LOGO_HEIGHT = 0.19f;
        /// <summary>
        /// Top margin as a fraction of the full height; the remaining scanner rows are fractions of
        /// the height left after it.
        /// </summary>
        const float SCANNER_LOGO_MARGIN_HEIGHT = 0.02f;
        const float SCANNER_TITLE_HEIGHT = 0.15f;
        /// <summary>
        /// Used both as the footer row fraction and as the width fraction of the camera column in
        /// prepareScannerGrid.
        /// </summary>
        const float SCANNER_FOOTER_HEIGHT = 0.40f;
        /// <summary>
        /// Remainder so the scanner row fractions add up to 1 (0.19 + 0.15 + 0.26 + 0.40); this
        /// band holds the camera area and its two padding rows.
        /// </summary>
        const float SCANNER_STAR_HEIGHT = 0.25999996f;
        const float SCANNER_MARGIN_COLUMN_WIDTH = 0.05f;
        const float SCANNER_STAR_WIDTH = 0.9f;

        /// <summary>
        /// Welcome row fractions, applied to the screen height minus 20; together with the star row
        /// they add up to 1 and are followed by a fixed 10-unit row.
        /// </summary>
        const float WELCOME_HEADER_HEIGHT = 0.1f;
        const float WELCOME_SHOPLOGO_HEIGHT = 0.33f;
        const float WELCOME_SHOPINFO_HEIGHT = 0.22f;
        const float WELCOME_FOOTER_HEIGHT = 0.05f;
        const float WELCOME_STAR_HEIGHT = 0.29999992f;
        #endregion Layout grid

        /// <summary>
        /// View to show on the next OnShow; OnShow consumes it and resets it to undefined, so a
        /// value set from outside applies to one appearance only.
        /// </summary>
        public ViewType ForcedView = ViewType.undefined;

        /// <summary>
        /// Subscribing to OnSwitchView first and then building the grids is safe only while the
        /// view model does not raise the event during construction, since the handler uses
        /// progressPage and welcomePage.
        /// </summary>
        public MainView(bool removeViewBehind = false) : base(removeViewBehind, true)
        {            
            // Starts in camera mode; the entry and picker focus handlers switch this to manual
            // mode.
            ViewModel.ManualMode = false;
            //Prepare grids
            ViewModel.OnSwitchView += viewModelOnSwitchView;  
            // The first OnShow uses this default instead of welcome, because ForcedView is no
            // longer undefined.
            ForcedView = GetDefaultView();
            progressPage = generateProgressGrid();
            welcomePage = generateWelcomeGrid();
            // Only sizes rows and columns here; the scanner content is added later by
            // generateScannerGrid.
            scannerPage = prepareScannerGrid();
            MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, welcomePage);
            MainGrid.Children.Insert(LastBacgroundLayerIndex + 2, progressPage);
            MainGrid.Children.Insert(LastBacgroundLayerIndex + 3, scannerPage);
        }

        /// <summary>
        /// Without a stored shop token, or in beta mode, the user must first scan or pick a shop;
        /// otherwise the app connects with the saved token straight away.
        /// </summary>
        public static ViewType GetDefaultView()
        {
            if(Models.RunMode.BetaMode || String.IsNullOrWhiteSpace(Models.ConfigurationManager.Instance.ShopToken))
            {
                return ViewType.scanner;
            }
            return ViewType.connection;
        }

        /// <summary>
        /// Each call sets the visibility of all three grids, so ViewType.undefined hides them all.
        /// </summary>
        private void viewModelOnSwitchView(ViewType viewType)
        {
            progressPage.IsVisible = viewType == ViewType.connection;
            welcomePage.IsVisible = viewType == ViewType.welcome;
            // Build the scanner page lazily; this must happen before the visibility line below,
            // because generateScannerGrid itself ends by hiding scannerPage.
            if(viewType == ViewType.scanner && !scannerPageReady)
            {
                generateScannerGrid();                
            }
            scannerPage.IsVisible = viewType == ViewType.scanner;
            // Restart camera analysis each time the scanner is shown, since a scan result or
            // manual-entry focus turns it off.
            if (viewType == ViewType.scanner)
            {
                zxing.IsAnalyzing = true;
                zxing.IsScanning = true;
                // The first build already starts a timer from generateScannerGrid while
                // autoFocusStopped is still false, so only a timer ended by ScanningDone is
                // restarted here, and never two at once.
                if (autoFocusStopped)
                {
                    autoFocusStopped = false;
                    startAutoFocusTimer();
                }
            }
        }

        private Grid generateWelcomeGrid()
        {
            // The binding is removed first so that it cannot set the demo label visible again
            // after it is hidden.
            DemoLabel.RemoveBinding(Label.IsVisibleProperty);
            DemoLabel.IsVisible = false;
            // The view model's alert and yes/no question events are wired here, once, because this
            // method runs only from the constructor.
            ViewModel.Message += async (title, mess) =>
            {
                await DisplayAlert(title, mess, "OK");
            };

            ViewModel.Question += async (title, mess) =>
            {
                return await DisplayAlert(title, mess, Languages.LocalLng.Base.Yes, Languages.LocalLng.Base.No);
            };

            // The null check covers the event arriving before the list view is created further
            // down in this method.
            ViewModel.ClearServerSelection += (sender, e) =>
            {
                if(workstationListView != null)
                {
                    //reset selection to deseleect old server
                    workstationListView.SelectedItem = null;
                }
            };

            //back row            
            ImageButton backButton = UIManager.BackButton();
            // Back button image follows the view model; tapping it runs BackCommand.
            backButton.SetBinding(ImageButton.SourceProperty, BaseViewModel.BackButtonImagePropertyName);
            backButton.Clicked += (sender, e) =>
            {
                ViewModel.BackCommand.Execute(null);
            };
            // On iOS the header items are pushed to the bottom of the header row.
            if(Device.RuntimePlatform == Device.iOS)
            {
                backButton.VerticalOptions = LayoutOptions.End;
            }
            Label changeShopLabel = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.End);
            changeShopLabel.TextColor = UIManager.SecondBaseColor;
            changeShopLabel.Margin = new Thickness(0, 10, 10,0);
            if (Device.RuntimePlatform == Device.iOS)
            {
                changeShopLabel.VerticalOptions = LayoutOptions.End;
            }
            changeShopLabel.SetBinding(Label.TextProperty, MainViewModel.WelcomeChangePropertyName);
            TapGestureRecognizer tapGestureRec = new TapGestureRecognizer
            {
                Command = ViewModel.ChangeShopCommand
            };
            changeShopLabel.GestureRecognizers.Add(tapGestureRec);
            // Header height is 10% of the full screen height, although the grid row below uses
            // height minus 20, so the two can differ by a few units.
            var headerGrid = UIManager.BaseHeaderGrid(UIManager.HeaderType.OnlyHeaderLine, ScreenUIWidth, (int)(WELCOME_HEADER_HEIGHT * ScreenUIHeight), false);
            headerGrid.Children.Add(backButton, 0, 0);
            headerGrid.Children.Add(changeShopLabel, 1, 0);

            var topImage = new Image
            {
                Aspect = Aspect.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                HeightRequest = 0.43f * ScreenUIHeight,
                WidthRequest = ScreenUIWidth
            };
            // Background picture chosen by App.BackgroundId; it is placed behind the header and
            // the logo rows.
            topImage.Source = ImageSourceManager.GetImageSource($"TopBackground{App.BackgroundId}.png");

            //SHOP LOGO
            int WIDTH = ScreenUIWidth;
            // Logo height is its row height minus 30; for a height of 700, (int)(0.33 * 680) =
            // 224, minus 30 gives 194.
            int HEIGHT = (int)(WELCOME_SHOPLOGO_HEIGHT * (ScreenUIHeight - 20)) - 30;
            Image shopLogoImage = new Image
            {
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Fill,
                HeightRequest = HEIGHT,
                WidthRequest = WIDTH
            };
            // Placeholder is set before the binding, which then supplies the shop logo.
            shopLogoImage.Source = ImageSourceManager.GetImageSource("image_placeholder.png");
            shopLogoImage.SetBinding(Image.SourceProperty, MainViewModel.ShopLogoImagePropertyName);
            // Negative top padding pulls the logo 10 units up toward the header.
            ContentView shopLogoContent = new ContentView
            {
                Content = shopLogoImage,
                Padding = new Thickness(0, -10 ,0,0),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center
            };

            Label promoTitleLabel = UIManager.BaseTitleLabel();
            promoTitleLabel.TextColor = UIManager.FirstBaseFontColor;
            promoTitleLabel.VerticalOptions = LayoutOptions.Start;
            promoTitleLabel.SetBinding(Label.TextProperty, MainViewModel.PromoTitlePropertyName);

            Label promoInfoLabel = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Center);
            promoInfoLabel.VerticalOptions = LayoutOptions.Start;
            promoInfoLabel.SetBinding(Label.TextProperty, MainViewModel.InfoPropertyName);

            StackLayout infoContent = new StackLayout
            {
                Children =
                {
                    promoTitleLabel,
                    promoInfoLabel
                },
                Spacing = 2,
                BackgroundColor = UIManager.SecondBaseColor,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, -10, 0, 0)
            };

            ActivityIndicator activityIndicator = new ActivityIndicator
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Color = UIManager.FirstBaseColor
            };
            activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, BaseViewModel.BusyPropertyName);
            activityIndicator.SetBinding(ActivityIndicator.IsVisibleProperty, BaseViewModel.BusyPropertyName);


            // Integer division gives the workstation picture size: a width of 360 gives (360 - 10)
            // / 5 = 70, and a row height of 70 + 6 * 2 = 82.
            int width = (ScreenUIWidth - 10) / 5;
            // These are static settings on the cell class, so they must be set before the list
            // creates any cell and apply to every WorkstationListViewCell.
            WorkstationListViewCell.ImageSize = width;
            WorkstationListViewCell.BorderWidth = 2;
            WorkstationListViewCell.BorderColor = UIManager.FirstBaseColor;
            WorkstationListViewCell.RowDistance = 6;
            WorkstationListViewCell.BackgroundColor = UIManager.LightSelectorBaseColor;
            DataTemplate template = new DataTemplate(() => { return new WorkstationListViewCell(ViewModel); });
            // RecycleElement reuses cells while scrolling, so cells take their content from the
            // bound item.
            workstationListView = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                ItemTemplate = template,
                RowHeight = width + WorkstationListViewCell.RowDistance * 2,
                BackgroundColor = Color.Transparent
            };

            workstationListView.ItemSelected += WorkstationListView_ItemSelected;

            // Items come from the view model's Workstations; whether the list is visible is a
            // separate bound property.
            workstationListView.SetBinding<MainViewModel>(ListView.ItemsSourceProperty, v => v.Workstations);
            workstationListView.SetBinding(ListView.IsVisibleProperty, MainViewModel.ShowWorkstationListPropertyName);


            Label changeHistoryLabel = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.End);
            changeHistoryLabel.SetBinding(Label.TextProperty, BaseViewModel.HistoryButtonTextPropetyName);
            changeHistoryLabel.SetBinding(Label.TextColorProperty, MainViewModel.HistoryButtonColorPropertyName);
            TapGestureRecognizer historyTapGestureRec = new TapGestureRecognizer
            {
                Command = ViewModel.HistoryCommand
            };
            changeHistoryLabel.GestureRecognizers.Add(historyTapGestureRec);
            Label shopNoLabel = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Start);
            shopNoLabel.SetBinding(Label.TextProperty, MainViewModel.ShopNoPropertyName);
            shopNoLabel.SetBinding(Label.TextColorProperty, MainViewModel.HistoryButtonColorPropertyName);

            // One recognizer is shared by the continue image and its caption, so tapping either
            // runs TapCommand.
            TapGestureRecognizer tapGestureRecognizer4 = new TapGestureRecognizer
            {
                Command = ViewModel.TapCommand
            };          
            Image continueImage = new Image
            {
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                HeightRequest = (int)(0.1f * ScreenUIHeight)
            };
            continueImage.SetBinding(Image.SourceProperty,MainViewModel.ContinueImagePropertyName);
            continueImage.GestureRecognizers.Add(tapGestureRecognizer4);

            Label continueLabel = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Center);
            continueLabel.TextColor = UIManager.FirstBaseFontColor;
            continueLabel.Margin = new Thickness(0, 5, 0, 15);
            continueLabel.SetBinding(Label.TextProperty, MainViewModel.OrderTapMessPropertyName);
            continueLabel.GestureRecognizers.Add(tapGestureRecognizer4);
            StackLayout buttonsLabels = new StackLayout
            {
                Children =
                {
                    continueImage,
                    continueLabel
                },
                VerticalOptions = LayoutOptions.End
            };
            // The continue button and its caption are shown only when the view model reports a
            // single workstation.
            buttonsLabels.SetBinding(StackLayout.IsVisibleProperty, MainViewModel.IsOnlyOneWorkstationPropertyName);

            // Rows follow the WELCOME fractions of the height minus 20; for a height of 700 they
            // are 68, 224, 149, 203 and 34 units plus the fixed 10-unit row. Columns leave 20
            // units of margin on each side.
            var welcomeGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height= (int)(WELCOME_HEADER_HEIGHT * (ScreenUIHeight - 20))},
                    new RowDefinition { Height= (int)(WELCOME_SHOPLOGO_HEIGHT * (ScreenUIHeight - 20))},
                    new RowDefinition { Height= (int)(WELCOME_SHOPINFO_HEIGHT * (ScreenUIHeight - 20))},
                    new RowDefinition { Height= (int)(WELCOME_STAR_HEIGHT * (ScreenUIHeight - 20))},
                    new RowDefinition { Height= (int)(WELCOME_FOOTER_HEIGHT * (ScreenUIHeight - 20))},
                    new RowDefinition { Height= 10}
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width= 20},
                    new ColumnDefinition { Width= ScreenUIWidth - 40},
                    new ColumnDefinition { Width= 20}
                },
                RowSpacing = 2,
                ColumnSpacing = 0,
                BackgroundColor = Color.White,
                IsVisible = false
            };
            // Children added later draw on top, so the background image goes in first and the
            // header and logo cover it.
            welcomeGrid.Children.AddWithSpan(topImage, 0, 0, 2, 3);
            welcomeGrid.Children.AddWithSpan(headerGrid, 0, 0, 1, 3);
            welcomeGrid.Children.AddWithSpan(shopLogoContent, 0, 1, 1, 3);
            welcomeGrid.Children.AddWithSpan(infoContent, 0, 2, 1, 3);
            // The busy indicator overlays the rows below the header while the view model is busy.
            welcomeGrid.Children.AddWithSpan(activityIndicator, 1, 0, 5, 3);
            welcomeGrid.Children.AddWithSpan(workstationListView, 0, 3, 1, 3);
            welcomeGrid.Children.Add(buttonsLabels, 1, 3);
            // The shop number and history label share column 1, row 4, kept apart by start and end
            // text alignment.
            welcomeGrid.Children.Add(shopNoLabel, 1, 4);
            welcomeGrid.Children.Add(changeHistoryLabel, 1, 4);
            return welcomeGrid;
        }

        private Grid generateProgressGrid()
        {
            Image logoImage = new Image
            {
                Aspect = Aspect.AspectFit
            };
            logoImage.SetBinding(Image.SourceProperty, MainViewModel.LogoImagePropertyName);
            Label pleaseWaitLabel = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Center);
            pleaseWaitLabel.TextColor = UIManager.SecondBaseColor;
            pleaseWaitLabel.SetBinding(Label.TextProperty, MainViewModel.PleaseWaitInfoPropertyName);

            Label pleaseWaitInfoLabel = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Center);
            pleaseWaitInfoLabel.TextColor = UIManager.SecondBaseColor;
            pleaseWaitInfoLabel.SetBinding(Label.TextProperty, MainViewModel.DetailsInfoPropertyName);

            ActivityIndicator activityIndicator = new ActivityIndicator()
            {
                Color = UIManager.SecondBaseColor
            };
            activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, BaseViewModel.BusyPropertyName);
            activityIndicator.SetBinding(ActivityIndicator.IsVisibleProperty, BaseViewModel.BusyPropertyName);

            StackLayout busyLabels = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Children =
                {
                    pleaseWaitLabel,
                    activityIndicator,
                    pleaseWaitInfoLabel
                },
                Spacing = 50,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start
            };

            // For a height of 800 the top margin is 64 and the remaining 736 split into 139, 73,
            // 316 and 206; columns are 10%, 80% and 10% of the width.
            var grid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = (int)(PROGRESS_LOGO_MARGIN_HEIGHT * ScreenUIHeight) },
                    new RowDefinition { Height = (int)(PROGRESS_LOGO_HEIGHT * (ScreenUIHeight - (PROGRESS_LOGO_MARGIN_HEIGHT * ScreenUIHeight))) },
                    new RowDefinition { Height = (int)(PROGRESS_SEPARATOR_HEIGHT * (ScreenUIHeight - (PROGRESS_LOGO_MARGIN_HEIGHT * ScreenUIHeight))) },
                    new RowDefinition { Height = (int)(PROGRESS_STAR_HEIGHT * (ScreenUIHeight - (PROGRESS_LOGO_MARGIN_HEIGHT * ScreenUIHeight))) },
                    new RowDefinition { Height = (int)(PROGRESS_FOOTER_HEIGHT * (ScreenUIHeight - (PROGRESS_LOGO_MARGIN_HEIGHT * ScreenUIHeight))) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = (int)(PROGRESS_MARGIN_COLUMN_WIDTH * ScreenUIWidth) },
                    new ColumnDefinition { Width = (int)(PROGRESS_STAR_WIDTH * ScreenUIWidth) },
                    new ColumnDefinition { Width = (int)(PROGRESS_MARGIN_COLUMN_WIDTH * ScreenUIWidth) }
                },
                RowSpacing = 0,
                ColumnSpacing = 0,
                IsVisible = false                
            };

            // Logo goes in column 1, row 1; the status texts and spinner go in the large row 3.
            grid.Children.Add(logoImage, 1, 1);
            grid.Children.Add(busyLabels, 1, 3);
            return grid;
        }

        /// <summary>
        /// Camera column: remainingVertSpace is 1 - 0.40 - 0.05 - 0.05 = 0.5, so the five columns
        /// are 5%, 25%, 40%, 25% and 5% of the width.
        /// </summary>
        private Grid prepareScannerGrid()
        {            
            var remainingVertSpace = 1d - SCANNER_FOOTER_HEIGHT - SCANNER_MARGIN_COLUMN_WIDTH - SCANNER_MARGIN_COLUMN_WIDTH;
            var remainingVertSpaceHalf = remainingVertSpace / 2;
            // Target height for the camera area equals the camera column width, capped by the star
            // band height so that it fits.
            float desiredArWidth = SCANNER_FOOTER_HEIGHT * ScreenUIWidth;
            float maxArHeight = SCANNER_STAR_HEIGHT * ScreenUIHeight;
            if (desiredArWidth > maxArHeight)
            { desiredArWidth = maxArHeight; }

            // The star band is split into padding, camera and padding with fractions adding up to
            // 1. For 360 x 640, desired is 144 and the cap is about 166.4, giving a padding
            // fraction of about 0.067 and a camera fraction of about 0.865; rows come out near 10,
            // 141 and 10, an almost square area next to the 144-wide column. When the cap applies,
            // padding is 0 and the camera row takes the whole band.
            var paddingForArHeight = (maxArHeight - desiredArWidth) / maxArHeight / 2d;
            var maxArWidthRatio = desiredArWidth / maxArHeight;
            // No IsVisible is set because the grid holds no children until generateScannerGrid
            // fills it and hides it.
            var grid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = (int)(SCANNER_LOGO_MARGIN_HEIGHT * ScreenUIHeight) },
                    new RowDefinition { Height = (int)(SCANNER_LOGO_HEIGHT * (ScreenUIHeight - (SCANNER_LOGO_MARGIN_HEIGHT * ScreenUIHeight))) },
                    new RowDefinition { Height = (int)(SCANNER_TITLE_HEIGHT * (ScreenUIHeight - (SCANNER_LOGO_MARGIN_HEIGHT * ScreenUIHeight)))},
                    new RowDefinition { Height = (int)(paddingForArHeight * (SCANNER_STAR_HEIGHT * (ScreenUIHeight - (SCANNER_LOGO_MARGIN_HEIGHT * ScreenUIHeight)))) },
                    new RowDefinition { Height = (int)(maxArWidthRatio * (SCANNER_STAR_HEIGHT * (ScreenUIHeight - (SCANNER_LOGO_MARGIN_HEIGHT * ScreenUIHeight)))) },
                    new RowDefinition { Height = (int)(paddingForArHeight * (SCANNER_STAR_HEIGHT * (ScreenUIHeight - (SCANNER_LOGO_MARGIN_HEIGHT * ScreenUIHeight)))) },
                    new RowDefinition { Height = (int)(SCANNER_FOOTER_HEIGHT * (ScreenUIHeight - (SCANNER_LOGO_MARGIN_HEIGHT * ScreenUIHeight)))}
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = (int)(SCANNER_MARGIN_COLUMN_WIDTH * ScreenUIWidth) },
                    new ColumnDefinition { Width = (int)(remainingVertSpaceHalf * ScreenUIWidth) },
                    new ColumnDefinition { Width = (int)(SCANNER_FOOTER_HEIGHT * ScreenUIWidth) },
                    new ColumnDefinition { Width = (int)(remainingVertSpaceHalf * ScreenUIWidth) },
                    new ColumnDefinition { Width = (int)(SCANNER_MARGIN_COLUMN_WIDTH * ScreenUIWidth) }
                },
                RowSpacing = 0,
                ColumnSpacing = 0,
            };
            return grid;
        }

        private void generateScannerGrid()
        {
            Image logoImage = new Image
            {
                Aspect = Aspect.AspectFit
            };
            logoImage.SetBinding(Image.SourceProperty, MainViewModel.LogoImagePropertyName);
            // Kept in a field because manual input hides it.
            scannerTitle = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Center);
            scannerTitle.TextColor = UIManager.SecondBaseColor;
            scannerTitle.VerticalOptions = LayoutOptions.CenterAndExpand;            
            scannerTitle.SetBinding(Label.TextProperty, MainViewModel.ScannerTitlePropertyName);

            ActivityIndicator activityIndicator = new ActivityIndicator()
            {
                Color = UIManager.SecondBaseColor
            };
            activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, BaseViewModel.BusyPropertyName);
            activityIndicator.SetBinding(ActivityIndicator.IsVisibleProperty, BaseViewModel.BusyPropertyName);

            // Kept in fields, with the gray boxes, so manual input can hide them; the boxes shade
            // the padding rows above and below the camera area.
            zxingOverlay = new Image
            {
                Aspect = Aspect.AspectFit,
                Margin = new Thickness(10)
            };
            zxingOverlay.SetBinding(Image.SourceProperty, MainViewModel.OverlayPropertyName);

            grayBox1 = new BoxView()
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.FromRgba(0, 0, 0, 0.5)
            };

            grayBox2 = new BoxView()
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.FromRgba(0, 0, 0, 0.5)
            };


            zxing = new ZXingScannerView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                AutomationId = "zxingScannerView"
            };
            // Results are handed to the main thread before touching the UI and view model.
            zxing.OnScanResult += (result) =>
            {
                // Stop scanning
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // Scanning stops and ScanningDone fires before the pause, so no second result
                    // arrives and the autofocus timers end.
                    ViewModel.Busy = true;
                    zxing.IsAnalyzing = false;
                    zxing.IsScanning = false;
                    ScanningDone?.Invoke();
                    await Task.Delay(1000);
                    // The pattern matches a run of digits with no digit after it, which is the
                    // last number in the scanned text: "ab12cd345" yields "345".
                    string pattern = @"(\d+)(?!.*\d)";
                    var m = Regex.Match(result.Text, pattern);
                    // A match becomes the shop code and starts the connection view; otherwise an
                    // alert is shown and scanning resumes. Resuming here does not restart the
                    // autofocus timer; only viewModelOnSwitchView does.
                    if (m.Success)
                    {
                        ViewModel.ScannedCode = m.Value;
                        ViewModel.OnAppearing(ViewType.connection);
                    }
                    else
                    {
                        await DisplayAlert(ViewModel.UnrecognizedLinkTitle, ViewModel.UnrecognizedLinkError, "OK");
                        zxing.IsAnalyzing = true;
                        zxing.IsScanning = true;
                    }
                    ViewModel.Busy = false;

                });
            };

            // Permanent subscriber, unlike the per-timer ones, so that a later switch to the
            // scanner knows to restart autofocus.
            ScanningDone += () => autoFocusStopped = true;
            // Started here for the first build; autoFocusStopped is false then, so
            // viewModelOnSwitchView does not start a second one.
            startAutoFocusTimer();
            orLabel = UIManager.BaseTitleLabel();
            orLabel.TextColor = UIManager.SecondBaseColor;
            orLabel.FontSize = UIManager.BigFontSize;
            orLabel.VerticalOptions = LayoutOptions.Start;
            orLabel.SetBinding(Label.TextProperty, MainViewModel.ScannerOrLabelPropertyName);

            Label titleLabel = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Center);
            titleLabel.TextColor = UIManager.SecondBaseColor;
            titleLabel.SetBinding(Label.TextProperty, MainViewModel.ScannerDetailsPropertyName);

            CustomEntry manualE = new CustomEntry
            {
                FontFamily = UIManager.DigitalFontName,
                FontSize = UIManager.CodeEntryFontSize,
                PlaceholderColor = UIManager.SecondBaseColor,
                TextColor = UIManager.SecondBaseColor,
                BackgroundColor = Color.Transparent,
                Placeholder = "0000",
                HorizontalTextAlignment = TextAlignment.Center
            };

            // Outside beta mode codes are numeric; in beta mode this entry is not placed on the
            // page, as the picker is used instead.
            if (!Models.RunMode.BetaMode)
            {
                manualE.Keyboard = Keyboard.Numeric;
            }

            // Focusing manual input turns the page into manual mode: the camera is stopped and
            // hidden, the camera row and its upper padding row collapse to zero height, scanner
            // decorations are hidden and the connect button appears. Nothing in this class
            // restores these rows or the camera.
            manualE.Focused += (sender, e) =>
            {
                zxing.IsAnalyzing = false;
                zxing.IsScanning = false;
                zxing.IsVisible = false;
                ScanningDone?.Invoke();
                scannerPage.RowDefinitions[3].Height = 0;
                scannerPage.RowDefinitions[4].Height = 0;
                scannerTitle.IsVisible = false;
                orLabel.IsVisible = false;
                grayBox1.IsVisible = false;
                grayBox2.IsVisible = false;
                zxingOverlay.IsVisible = false;
                connectButton.IsVisible = true;
                ViewModel.ManualMode = true;
            };

            // Resets the placeholder on leaving the entry.
            manualE.Unfocused += (sender, args) =>
            {
                manualE.Placeholder = "0000";
            };

            // Connects only once the view model holds a non-blank code; the entry's text reaches
            // the view model through the ScannerCode binding.
            manualE.Completed += (sender, e) =>
            {
                manualE.Placeholder = "0000";
                if (!String.IsNullOrWhiteSpace(ViewModel.ScannedCode))
                {
                    ViewModel.OnAppearing(ViewType.connection);
                }
            };

            manualE.SetBinding(Entry.TextProperty, MainViewModel.ScannerCodePropertyName); 

            // Background image for the code field; it is placed only behind the beta-mode picker
            // on Android.
            Image entryImage = new Image
            {
                Aspect = Aspect.Fill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 0.13f * ScreenUIHeight,
                Margin = new Thickness(-2, 2, 0, 2)
            };
            entryImage.Source = ImageSourceManager.GetImageSource($"CodeBkgPlaceholder.png");


            picker = new Picker { VerticalOptions = LayoutOptions.CenterAndExpand};
            picker.SetBinding(Picker.TitleProperty, MainViewModel.CodePlaceholderPropertyName);

            // Same manual-mode switch as the code entry's focus handler.
            picker.Focused += (sender, e) =>
            {
                zxing.IsAnalyzing = false;
                zxing.IsScanning = false;
                zxing.IsVisible = false;
                ScanningDone?.Invoke();
                scannerPage.RowDefinitions[3].Height = 0;
                scannerPage.RowDefinitions[4].Height = 0;
                scannerTitle.IsVisible = false;
                orLabel.IsVisible = false;
                grayBox1.IsVisible = false;
                grayBox2.IsVisible = false;
                zxingOverlay.IsVisible = false;
                connectButton.IsVisible = true;
                ViewModel.ManualMode = true;
            };

            // Picker items are added in ShopsList order, so SelectedIndex picks the matching shop;
            // any exception, such as an index of -1 after the selection is cleared, falls back to
            // the token "1000". Off iOS the selection connects at once, while on iOS the connect
            // button does it.
            picker.SelectedIndexChanged += (sender, e) =>
            {
                try
                {
                    ViewModel.ScannedCode = ConfigurationManager.Instance.ShopsList[picker.SelectedIndex].ShopToken;
                }
                catch (Exception)
                {
                    ViewModel.ScannedCode = "1000";
                }
                if (Device.RuntimePlatform != Device.iOS)
                {
                    ViewModel.OnAppearing(ViewType.connection);
                }
            };


            // Items are filled only in beta mode, the only mode that shows the picker; the token
            // "1000" is listed as "DEMO".
            if (Models.RunMode.BetaMode)
            {
                foreach (ShortShopInfo shortShopInfo in ConfigurationManager.Instance.ShopsList)
                {
                    picker.Items.Add(shortShopInfo.ShopToken == "1000" ? "DEMO" : shortShopInfo.ShopToken);
                }
            }
            // Single-row grid so that the Android background image and the picker share one cell,
            // with the picker added last and drawn on top.
            Grid entryContent = new Grid
            {
                RowDefinitions = { new RowDefinition { Height = new GridLength(1, GridUnitType.Star) } },
                WidthRequest = 0.55f * ScreenUIWidth,
                HorizontalOptions = LayoutOptions.Center
            };

            if (Models.RunMode.BetaMode)
            {
                if (Device.RuntimePlatform == Device.Android)
                    entryContent.Children.Add(entryImage, 0, 0);

                entryContent.Children.Add(picker);
            }
            else
            {
                entryContent.Children.Add(manualE);
            }

            connectButton = UIManager.BaseFunctionButton();
            connectButton.BackgroundColor = UIManager.SecondBaseColor;
            connectButton.TextColor = UIManager.FirstBaseColor;
            connectButton.HorizontalOptions = LayoutOptions.Center;
            connectButton.SetBinding(Button.TextProperty, MainViewModel.ConnectButtonPropertyName);

            // Same blank-code guard as the entry's Completed handler.
            connectButton.Clicked += (sender, e) =>
            {
                if (!String.IsNullOrWhiteSpace(ViewModel.ScannedCode))
                {
                    ViewModel.OnAppearing(ViewType.connection);
                }
            };
            // Stays hidden until manual input gets focus.
            connectButton.IsVisible = false;
            manualContent = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Children =
                {
                    orLabel,
                    titleLabel,
                    entryContent,
                    connectButton
                },
                Padding = 5                
            };
            // The camera and its overlay share column 2 from row 3 onward; the gray boxes cover
            // the padding rows 3 and 5 of that column, and the manual input takes the footer row
            // 6.
            scannerPage.Children.AddWithSpan(logoImage, 1, 1, 1, 3);
            scannerPage.Children.AddWithSpan(scannerTitle, 1, 2, 1, 3);
            scannerPage.Children.AddWithSpan(zxing, 2, 3, 3, 1);
            scannerPage.Children.AddWithSpan(zxingOverlay, 2, 3, 3, 1);
            scannerPage.Children.Add(grayBox1, 2, 3);
            scannerPage.Children.Add(grayBox2, 2, 5);
            scannerPage.Children.AddWithSpan(manualContent, 1, 6, 1, 3);
            // Hidden here; viewModelOnSwitchView makes it visible right after this method returns.
            scannerPage.IsVisible = false;
            scannerPageReady = true;
        }

        /// <summary>
        /// Each call adds its own ScanningDone subscriber that sets a local flag. Every 3 seconds
        /// the timer asks the camera to autofocus; once the flag is set, or the camera is absent,
        /// it removes that subscriber and returns false to stop. A ScanningDone raised at any time
        /// therefore ends every running timer at its next tick.
        /// </summary>
        private void startAutoFocusTimer()
        {
            bool blnScanningDone = false;
            ScanningDoneDelegate sdd = () => blnScanningDone = true;
            ScanningDone += sdd;
            Device.StartTimer(new TimeSpan(0, 0, 0, 3, 0), () =>
            {
                // Exceptions from AutoFocus are swallowed so that one failed focus does not stop
                // the timer.
                try
                {
                    if (zxing == null || blnScanningDone)
                    {
                        ScanningDone -= sdd;
                        return false; // End timer
                    }
                    zxing?.AutoFocus();
                }
                catch
                {
                }
                return true; // Focus again on next tick
            });
        }

        /// <summary>
        /// A null item comes from clearing the selection (OnShow and ClearServerSelection), so only
        /// real selections open a workstation.
        /// </summary>
        private void WorkstationListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem != null)
            {
                ViewModel.OpenWorkStationCommand.Execute(e.SelectedItem);
            }
        }

        /// <summary>
        /// Null if the bound view model is not a MainViewModel; the ViewModel attribute on the
        /// class binds this type.
        /// </summary>
        MainViewModel ViewModel => BaseViewModel as MainViewModel;

        protected override void OnShow(BaseView sourceNavigation, ActionType type)
        {
            // After returning to this page the old selection is cleared so that the same
            // workstation can be chosen again and raise ItemSelected.
            if (type == ActionType.BackNavigation)
            {
                ViewModel.ClearSelectionBackground.Execute(null);
                if (workstationListView != null)
                {
                    //reset selection to deseleect old server
                    workstationListView.SelectedItem = null;
                }
            }

            // Coming back from a connection error goes to the scanner when the shop id was wrong,
            // otherwise to another connection attempt; any other source shows the welcome page
            // unless a view was forced.
            if (sourceNavigation is ConnectionErrorView)
            {
                ForcedView = ServerManager.Instance.WrongShopId ? ViewType.scanner : ViewType.connection;
            }
            else if(ForcedView == ViewType.undefined)
            {
                ForcedView = ViewType.welcome;
            }
            // The forced view is used once and then cleared, so later appearances default to
            // welcome.
            ViewModel.OnAppearing(ForcedView);
            ForcedView = ViewType.undefined;
            base.OnShow(sourceNavigation, type);
        }

        /// <summary>
        /// undefined means no view forced; given to viewModelOnSwitchView it hides all three page
        /// grids.
        /// </summary>
        public enum ViewType
        {
            undefined,
            scanner,
            connection,
            welcome
        }

    }
}
