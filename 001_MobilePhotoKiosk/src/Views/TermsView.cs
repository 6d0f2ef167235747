/*
 * Shows the terms and conditions as HTML in a WebView, with a tappable check image, its caption
 * and a continue button below. The check image and the button only forward to
 * TermsAndConditionCheckCommand and AcceptCommand. The image source is bound back from
 * TermsCheckedImageSource, so the checked state lives in TermsViewModel. Alerts the view model
 * raises through Message are shown with a single Ok button. All content sits in a four-row,
 * three-column grid sized from screen fractions.
 */
using Android.Runtime;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.Models;
using MobilePhotoKiosk.MvvmHelper;
using MobilePhotoKiosk.ViewModels;
using Xamarin.Forms;

namespace MobilePhotoKiosk.Views
{
    [ViewModel(typeof(TermsViewModel))]
    [Preserve(AllMembers=true)]
    public class TermsView : BaseView
    {
        /// <summary>
        /// Row heights are fractions of ScreenUIHeight and, with STAR_HEIGHT, add up to 1, so a
        /// 1000-unit tall screen gets rows of 40, 740, 100 and 120. The first row stays empty.
        /// </summary>
        private const float HEADER_HEIGHT = 0.04f;
        private const float ACCEPT_HEIGHT = 0.1f;
        private const float FOOTER_HEIGHT = 0.12f;
        /// <summary>
        /// Used for both side columns; together with STAR_WIDTH the three columns span the full
        /// ScreenUIWidth.
        /// </summary>
        private const float RIGHT_MARGIN_WIDTH = 0.04f;

        private const float STAR_HEIGHT = 0.73999995f;
        private readonly float STAR_WIDTH = 0.91999996f;

         public TermsView(bool removeViewBehind = false):base(removeViewBehind,true)
        {
            ViewModel.Message += (title, message) => DisplayAlert(title, message, "Ok");

            var webView = new WebView(){BackgroundColor = Color.White, Source = new HtmlWebViewSource { Html = TermsAndConditions.Terms}};

            // A square image, 8% of the screen width on each side, so it scales with the screen.
            var termsImage = new Image()
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 0.08f * ScreenUIWidth,
                HeightRequest = 0.08f * ScreenUIWidth,
                Margin = new Thickness(0,0,10,0),
            };

            termsImage.SetBinding(Image.SourceProperty, TermsViewModel.TermsCheckedImageSourcePropertyName);

            // A tap only runs the view model command; the new checked or unchecked image appears
            // through the source binding above.
            var termsImageGestureRecognizer = new TapGestureRecognizer{Command = ViewModel.TermsAndConditionCheckCommand};

            termsImage.GestureRecognizers.Add(termsImageGestureRecognizer);

            var termsInfoLabel = UIManager.BaseInfoLabel(textAlignment: TextAlignment.Start);
            termsInfoLabel.TextColor = UIManager.SecondBaseColor;
            termsInfoLabel.Text = LocalLng.Checkout.TermsAndConditionCheck;

            // Only row 1 holds content. The Auto column takes the image's width plus its 10-unit
            // right margin, and the Star column gives the caption the remaining width.
            var termsGrid = new Grid{VerticalOptions = LayoutOptions.StartAndExpand,
                                                                     RowDefinitions = {
                                                                         new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) }, //give one fixed size                    
                                                                         new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                                                                         new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                                                                     },
                                                                     ColumnDefinitions = {
                                                                         new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) },
                                                                         new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                                                                     }
            };
            // Device.OnPlatform takes the iOS, Android and Windows Phone values in that order, so
            // the 15-unit top margin and zero row spacing apply only on Windows Phone.
            termsGrid.Margin = new Thickness(0, Device.OnPlatform(0, 0, 15), 0, 0);
            termsGrid.RowSpacing = Device.OnPlatform(5, 5, 0);
            termsGrid.ColumnSpacing = 5;

            termsGrid.Children.Add(termsImage, 0, 1);
            termsGrid.Children.Add(termsInfoLabel, 1, 1);

            var progressIndicator = new ActivityIndicator
            {
                Color = UIManager.SecondBaseColor,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };

            progressIndicator.SetBinding(ActivityIndicator.IsRunningProperty, BaseViewModel.BusyPropertyName);
            progressIndicator.SetBinding(ActivityIndicator.IsVisibleProperty, BaseViewModel.BusyPropertyName);

            var acceptButton = UIManager.BaseFunctionButton();

            acceptButton.BackgroundColor = UIManager.SecondBaseColor;
            acceptButton.TextColor = UIManager.FirstBaseColor;
            acceptButton.HorizontalOptions = LayoutOptions.Center;
            acceptButton.Text = LocalLng.Terms.Continue;
            acceptButton.Clicked += (sender, e) => ViewModel.AcceptCommand.Execute(null);

            var contentGrid = new Grid
            {
                RowDefinitions = {
                    new RowDefinition { Height = new GridLength(HEADER_HEIGHT * ScreenUIHeight) }, //give one fixed size                    
                    new RowDefinition { Height = new GridLength(STAR_HEIGHT * ScreenUIHeight)},
                    new RowDefinition { Height = new GridLength(ACCEPT_HEIGHT * ScreenUIHeight)},
                    new RowDefinition { Height = new GridLength(FOOTER_HEIGHT * ScreenUIHeight)}
                },
                ColumnDefinitions = {
                    new ColumnDefinition { Width = new GridLength(RIGHT_MARGIN_WIDTH * ScreenUIWidth) }, //give one fixed size                    
                    new ColumnDefinition { Width = new GridLength(STAR_WIDTH * ScreenUIWidth) },
                    new ColumnDefinition { Width = new GridLength(RIGHT_MARGIN_WIDTH * ScreenUIWidth) }
                },
                RowSpacing = 0,
                ColumnSpacing = 0
            };
           
            // Row 0 is left empty as top spacing. The page, the check row and the button each go
            // in the middle column, so the side columns act as margins.
            contentGrid.Children.Add(webView,1,1);
            contentGrid.Children.Add(termsGrid,1,2);
            contentGrid.Children.Add(acceptButton,1,3);

            MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, contentGrid);
        }

        TermsViewModel ViewModel => (TermsViewModel) BaseViewModel;
    }
}
