/*
 * Shows the terms and conditions as HTML in a web view, with a tappable check image and caption
 * below it and a Continue button that runs the view model's accept command. The check image's
 * source is bound to the view model, and tapping it runs the view model's check command. The check
 * state therefore changes on screen only when the view model changes that property. Row heights
 * and column widths are fixed shares of the screen size.
 */
using Xamarin.Forms;
using MobilePhotoKiosk.ViewModels;
using MobilePhotoKiosk.MvvmHelper;
using MobilePhotoKiosk.HelperClass;

namespace MobilePhotoKiosk.Views
{
    [ViewModel(typeof(TermsViewModel))]
    public class TermsView : BaseView
    {
        /// <summary>
        /// The header row stays empty as a top strip. The accept-height row holds the check line,
        /// and the footer-height row holds the Continue button.
        /// </summary>
        private const float HEADER_HEIGHT = 0.04f;
        private const float ACCEPT_HEIGHT = 0.1f;
        private const float FOOTER_HEIGHT = 0.12f;
        private const float RIGHT_MARGIN_WIDTH = 0.04f;

        /// <summary>
        /// This is the height left after 0.04 + 0.1 + 0.12, so the four rows add up to the whole
        /// screen height; a height of 1000 gives rows of 40, 740, 100 and 120.
        /// </summary>
        private const float STAR_HEIGHT = 0.73999995f;
        /// <summary>
        /// This is the width left after two 0.04 side margins: 1 − 0.08 = 0.92.
        /// </summary>
        private readonly float STAR_WIDTH = 0.91999996f;

        public TermsView(bool removeViewBehind = false) : base(removeViewBehind, true)
        {
            // Message events from the view model are shown as an alert with a single Ok button.
            ViewModel.Message += (title, message) => DisplayAlert(title, message, "Ok");

            // Terms And Condition
            var solidTermsWebView = new WebView
            {
                BackgroundColor = Color.White,
                Source = new HtmlWebViewSource { Html = Models.TermsAndConditions.Terms }
            };

            // Terms Checked Image
            var termsCheckedImage = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 10, 0),
                WidthRequest = 0.08f * ScreenUIWidth,
                HeightRequest = 0.08f * ScreenUIWidth,
            };
            termsCheckedImage.SetBinding(Image.SourceProperty, new Binding(TermsViewModel.TermsCheckedImageSourcePropertyName));
            // Tapping the image runs the check command; the new image comes back only through the
            // bound source property.
            var termtapGestureRecognizer = new TapGestureRecognizer { Command = ViewModel.TermsAndConditionCheckCommand };
            termsCheckedImage.GestureRecognizers.Add(termtapGestureRecognizer);

            // For Ios
            var termsCheckInfoLabel = Device.RuntimePlatform == Device.iOS ? UIManager.BaseHintLabel(TextAlignment.Start) : UIManager.BaseInfoLabel();
            // On iOS the caption uses the hint label style and on other platforms the info label;
            // both get the second base color.
            termsCheckInfoLabel.TextColor = UIManager.SecondBaseColor;
            termsCheckInfoLabel.Text = Languages.LocalLng.Checkout.TermsAndConditionCheck;

            // The first row is one unit high and empty, and the third row has no children, so only
            // the middle row shows the image and caption. Device.OnPlatform takes iOS, Android and
            // Windows Phone values in that order, so the 15 unit top margin and zero row spacing
            // apply only on Windows Phone.
            var checkoutMainLayout = new Grid
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(0, Device.OnPlatform<int>(0, 0, 15), 0, 0),
                RowDefinitions =
                {
                    new RowDefinition{ Height = new GridLength(1, GridUnitType.Absolute) },
                    new RowDefinition{ Height = new GridLength(1, GridUnitType.Auto)  },
                    new RowDefinition{ Height = new GridLength(1, GridUnitType.Auto)  }
                },  
                ColumnDefinitions =
                {
                    new ColumnDefinition{ Width = new GridLength(1, GridUnitType.Auto) },
                    new ColumnDefinition{ Width = new GridLength(1, GridUnitType.Star) }
                },
                RowSpacing = Device.OnPlatform<int>(5, 5, 0),
                ColumnSpacing = 5
            };

            // The image goes in the auto-sized first column, and the caption fills the remaining
            // star column.
            checkoutMainLayout.Children.Add(termsCheckedImage, 0, 1);
            checkoutMainLayout.Children.Add(termsCheckInfoLabel, 1, 1);

            // Busy
            var busy = new ActivityIndicator()
            {
                Color = UIManager.SecondBaseColor,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            busy.SetBinding(ActivityIndicator.IsRunningProperty, new Binding(BaseViewModel.BusyPropertyName));
            busy.SetBinding(IsVisibleProperty, new Binding(BaseViewModel.BusyPropertyName));

            var acceptButton = UIManager.BaseFunctionButton(false, UIManager.ButtonColorStyle.Style1);
            acceptButton.BackgroundColor = UIManager.SecondBaseColor;
            acceptButton.TextColor = UIManager.FirstBaseColor;
            acceptButton.HorizontalOptions = LayoutOptions.Center;
            acceptButton.Text = Languages.LocalLng.Terms.Continue;
            // The Continue button runs the accept command with no parameter.
            acceptButton.Clicked += (sender, e) => ViewModel.AcceptCommand.Execute(null);

            // Create UI
            var mainLayout = new Grid
            {
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition{ Height = new GridLength(HEADER_HEIGHT*ScreenUIHeight) },
                    new RowDefinition{ Height = new GridLength(STAR_HEIGHT*ScreenUIHeight) },
                    new RowDefinition{ Height = new GridLength(ACCEPT_HEIGHT*ScreenUIHeight) },
                    new RowDefinition{ Height = new GridLength(FOOTER_HEIGHT*ScreenUIHeight) }
                },
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition{ Width = new GridLength(RIGHT_MARGIN_WIDTH*ScreenUIWidth) },
                    new ColumnDefinition{ Width = new GridLength(STAR_WIDTH*ScreenUIWidth) },
                    new ColumnDefinition{ Width = new GridLength(RIGHT_MARGIN_WIDTH*ScreenUIWidth) }
                },
                RowSpacing = 0,
                ColumnSpacing = 0
            };

            // The web view, the check line and the button all go in the centre column, in rows 1
            // to 3, and row 0 stays empty as a top margin.
            mainLayout.Children.Add(solidTermsWebView, 1, 1);
            mainLayout.Children.Add(checkoutMainLayout, 1, 2);
            mainLayout.Children.Add(acceptButton, 1, 3);

            // Add mainLayout to the last star layer MainGrid
            MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, mainLayout);
        }

        private TermsViewModel ViewModel
        {
            get { return (TermsViewModel)BaseViewModel; }
        }
    }
}
