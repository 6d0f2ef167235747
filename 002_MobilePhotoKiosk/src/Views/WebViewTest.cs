/*
 * Shows a web page under a header with a back button and a bound title. The view model drives the
 * page: its OnWebNavigate event sets the web view's source, and the web view's Navigating and
 * Navigated events are passed back to it. A busy indicator bound to the view model's busy property
 * sits over the page. Question and Message are answered with platform alerts.
 */
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.MvvmHelper;
using MobilePhotoKiosk.ViewModels;
using Xamarin.Forms;

namespace MobilePhotoKiosk.Views
{
    [ViewModel(typeof(WebViewTestModel))]
    public class WebViewTest : BaseView
    {
        #region CONSTS
        /// <summary>
        /// The header fraction 0.15 and the page fraction 0.85 of ScreenUIHeight together make up
        /// the full screen height.
        /// </summary>
        private const float HEADER_HEIGHT = 0.15f;
        private const float STAR_HEIGHT = 0.85f;
        private const float STAR_WIDTH = 1.0f;
        #endregion


        #region Private Properties
        private WebViewTestModel ViewModel
        {
            get
            {
                return (WebViewTestModel)BaseViewModel;
            }
        }
        #endregion


        #region WebViewTest
        /// <summary>
        /// This is kept as a field so that the OnWebNavigate handler, which is attached before the
        /// web view exists, can reach it.
        /// </summary>
        WebView webView;
        public WebViewTest() : base(false, false)
        {
            // Link the vm to the view
            ViewModel.OnWebNavigate += (url) =>
            {
                // The handler reads the field when it runs, so it uses the web view assigned later
                // in this constructor.
                webView.Source = url;
            };
            ViewModel.Question += (messTitle, message) =>
            {
                // The accept button carries the Base.No text, so the returned task yields true
                // when that button is tapped.
                return DisplayAlert(messTitle, message, Languages.LocalLng.Base.No, Languages.LocalLng.Base.Yes);
            };

            ViewModel.Message += (t, mess) =>
            {
                return DisplayAlert(t, mess, "OK");
            };

            var bBack = UIManager.BackButton();
            bBack.Source = ViewModel.BackButtonImage;
            bBack.Clicked += (sender, e) =>
            {
                ViewModel.BackCommand.Execute(null);
            };

            var label = UIManager.BaseTitleLabel();
            label.SetBinding(Label.TextProperty, BaseViewModel.TitlePropertyName);


            var headerGrid = UIManager.BaseHeaderGrid(UIManager.HeaderType.OnlyHeaderLine, ScreenUIWidth, (int)(HEADER_HEIGHT * ScreenUIHeight), true);
            headerGrid.Children.AddWithSpan(label, 0, 0, 1, 2);
            headerGrid.Children.Add(bBack, 0, 0);
            ActivityIndicator indicator = new ActivityIndicator { Color = UIManager.FirstBaseColor };
            indicator.VerticalOptions = LayoutOptions.Center;
            indicator.HorizontalOptions = LayoutOptions.Center;
            indicator.SetBinding(ActivityIndicator.IsRunningProperty, BaseViewModel.BusyPropertyName);
            indicator.SetBinding(ActivityIndicator.IsVisibleProperty, BaseViewModel.BusyPropertyName);


            webView = new WebView()
            {
                WidthRequest = STAR_WIDTH * ScreenUIWidth,
                HeightRequest = STAR_HEIGHT * ScreenUIHeight
            };

            webView.Navigated += (sender, args) =>
            {
                // Each completed navigation is handed to the view model, which decides what
                // follows.
                ViewModel.Navigated(args);
            };

            webView.Navigating += (sender, args) =>
            {
                // Each navigation is handed to the view model before it starts, while the event
                // arguments can still be acted on.
                ViewModel.Navigation(args);
            };

            var mGrid = new Grid()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                 new RowDefinition { Height = HEADER_HEIGHT * ScreenUIHeight },
                 new RowDefinition { Height = STAR_HEIGHT * ScreenUIHeight }

                },
                ColumnDefinitions =
                {
                 new ColumnDefinition { Width = 1.0f * ScreenUIWidth },

                },
                RowSpacing = 0,
                ColumnSpacing = 0

            };
            mGrid.Children.AddWithSpan(headerGrid, 0, 0, 1, 3);
            mGrid.Children.Add(webView, 0, 1);
            // The indicator shares row 1 with the web view and, being added after it, draws on
            // top; it runs and is visible only while the busy property is true.
            mGrid.Children.Add(indicator, 0, 1);

            // Inserting at LastBacgroundLayerIndex + 1 places the page directly above the
            // background layers.
            MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, mGrid);
        }

        #endregion

    }
}
