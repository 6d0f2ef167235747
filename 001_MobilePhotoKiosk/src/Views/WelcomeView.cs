/*
 * Builds the start screen on a three-by-three grid sized from ScreenUIWidth and ScreenUIHeight. It
 * holds a bound logo with the app version over it, a description, a continue image, a tap prompt
 * and a busy indicator. The logo and the three lower items share one TapGestureRecognizer that
 * runs the view model's TapComand. The constructor also turns the view model's Question and
 * Message events into alert dialogs. Finally it inserts the grid into MainGrid just above the
 * background layers.
 */
using Xamarin.Forms;
using MobilePhotoKiosk.MessagingMessages;
using MobilePhotoKiosk.HelperClass;

namespace MobilePhotoKiosk.Views
{
    using MobilePhotoKiosk.ViewModels;

    using MvvmHelper;
    using Android.Runtime;

    [ViewModel(typeof(WelcomeViewModel))]
    [Preserve(AllMembers = true)]
    public class WelcomeView : BaseView
    {
        #region Constants

        const float HEADER_HEIGHT = 0.35f; //35%
        const float IMAGE_HEIGHT = 0.3f; //30%
        const float IMAGE_WIDTH = 0.6f; //60%

        /// <summary>
        /// The row fractions 0.35 + 0.6 + 0.05 and the column fractions 0.1 + 0.8 + 0.1 each total
        /// 1.0 within float rounding, so the grid covers the whole screen.
        /// </summary>
        const float FOOTER_HEIGHT = 0.05f;   //5%
        const float RIGHT_MARGIN_WIDTH = 0.1f; //10%
        const float STAR_HEIGHT = 0.59999996f; //60%
        readonly float STAR_WIDTH = 0.79999995f; //80%
        #endregion


        /// <summary>
        /// removeViewBehind is passed unchanged to the BaseView constructor.
        /// </summary>
        public WelcomeView(bool removeViewBehind = false) : base(removeViewBehind)
        {
            // Both handlers return DisplayAlert's task so the view model can await it. The
            // Question dialog has OK and Cancel buttons, and its task yields true when OK is
            // pressed; Message shows only OK.
            ViewModel.Question += (title, message) => DisplayAlert(title, message, ViewModel.OkMessButton, ViewModel.CancelMessButton);
            ViewModel.Message += (title, message) => { return DisplayAlert(title, message, ViewModel.OkMessButton); };

            // A single recognizer instance is attached to the logo, the description, the continue
            // image and the tap label, so a tap on any of them runs TapComand.
            var webCamImgGestures = new TapGestureRecognizer()
            {
                Command = ViewModel.TapComand,
            };

            Image imgLogo = new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = (int)(IMAGE_HEIGHT * ScreenUIHeight),
                WidthRequest = (int)(IMAGE_WIDTH * ScreenUIWidth),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End
            };
            imgLogo.SetBinding(Image.SourceProperty, WelcomeViewModel.LogoImagePropertyName);
            imgLogo.GestureRecognizers.Add(webCamImgGestures);

            Label labelVersion = UIManager.BaseHintLabel(TextAlignment.Start);
            labelVersion.TextColor = UIManager.SecondBaseColor;
            labelVersion.HorizontalTextAlignment = TextAlignment.End;
            labelVersion.VerticalOptions = LayoutOptions.End;
            labelVersion.Margin = new Thickness(0, 0, 35, 20);
            // If AppVersion() returns 2.1 the label reads "v. 2.1 (c)"; end alignment plus the
            // right and bottom margins place it at the lower right of the logo's cell.
            labelVersion.Text = "v. " + Factory.ApplicationInfoInstance.AppVersion() + " (c)";

            Label labelDescr = UIManager.BaseInfoLabel(fontAttributes: FontAttributes.None, allign: TextAlignment.Center);
            labelDescr.TextColor = UIManager.SecondBaseColor;
            labelDescr.Margin = new Thickness(0, 0, 0, 100);
            labelDescr.SetBinding(Label.TextProperty, WelcomeViewModel.DescriptionPropertyName);
            labelDescr.GestureRecognizers.Add(webCamImgGestures);

            Image imgContinue = new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = (int)(RIGHT_MARGIN_WIDTH * ScreenUIHeight),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start
            };
            imgContinue.SetBinding(Image.SourceProperty, WelcomeViewModel.ContinueImagePropertyName);
            imgContinue.GestureRecognizers.Add(webCamImgGestures);

            Label labelTap = UIManager.BaseInfoLabel(fontAttributes: FontAttributes.None, allign: TextAlignment.Center);
            labelTap.TextColor = UIManager.SecondBaseColor;
            labelTap.Margin = new Thickness(0, 10, 0, 10);
            labelTap.SetBinding(Label.TextProperty, WelcomeViewModel.TapToStartPropertyName);
            labelTap.GestureRecognizers.Add(webCamImgGestures);

            var bottomStack = new StackLayout()
            {
                Children = { labelDescr, imgContinue, labelTap },
                VerticalOptions = LayoutOptions.Center
            };


            ActivityIndicator busyIndicator = new ActivityIndicator()
            {
                Color = UIManager.SecondBaseColor,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
            };
            // Both properties are bound to the busy flag, so the spinner animates and is visible
            // only while the view model reports busy.
            busyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, BaseViewModel.BusyPropertyName);
            busyIndicator.SetBinding(ActivityIndicator.IsVisibleProperty, BaseViewModel.BusyPropertyName);

            Grid grid = new Grid
            {
                RowDefinitions =
                        {
                            new RowDefinition { Height = HEADER_HEIGHT * ScreenUIHeight},
                            new RowDefinition { Height = STAR_HEIGHT * ScreenUIHeight},
                            new RowDefinition { Height=FOOTER_HEIGHT * ScreenUIHeight}
                        },
                ColumnDefinitions =
                        {
                            new ColumnDefinition { Width = RIGHT_MARGIN_WIDTH * ScreenUIWidth},
                            new ColumnDefinition { Width = STAR_WIDTH * ScreenUIWidth},
                            new ColumnDefinition { Width = RIGHT_MARGIN_WIDTH * ScreenUIWidth}
                        },
                RowSpacing = 0,
                ColumnSpacing = 0,
            };

            grid.Children.Add(imgLogo, 1, 0);
            grid.Children.Add(labelVersion, 1, 0);
            grid.Children.Add(bottomStack, 1, 1);
            // Added after bottomStack in the same cell, so the indicator draws on top of it.
            grid.Children.Add(busyIndicator, 1, 1);

            MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, grid);
        }


        /// <summary>
        /// The constructor reads this on its first line, so the base constructor must already have
        /// set BaseViewModel to a WelcomeViewModel; any other type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        private WelcomeViewModel ViewModel
        {
            get { return (WelcomeViewModel)BaseViewModel; }
        }



    }
}
