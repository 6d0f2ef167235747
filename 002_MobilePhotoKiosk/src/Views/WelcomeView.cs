/*
 * Builds the welcome screen. The top row holds a logo and a version line, and the middle row holds
 * a description, a continue image and a tap-to-start prompt, all bound to view model properties.
 * One tap recognizer wired to TapComand is shared by the logo, the description, the continue image
 * and the prompt, so tapping any of them runs the same command. A busy indicator overlays the
 * middle row. The layout is a three-by-three grid sized as fractions of the screen and inserted
 * above the background layers.
 */
using MobilePhotoKiosk.ViewModels;
using MobilePhotoKiosk.MvvmHelper;
using Xamarin.Forms;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;

namespace MobilePhotoKiosk.Views
{
    [ViewModel(typeof(WelcomeViewModel))]
    public class WelcomeView : BaseView
    {
        #region CONSTS
        /// <summary>
        /// The row fractions 0.35 + 0.6 + 0.05 and the column fractions 0.1 + 0.8 + 0.1 each add up
        /// to 1; for example, ScreenUIHeight 800 gives rows of 280, 480 and 40 units. STAR_HEIGHT
        /// and STAR_WIDTH are 0.6 and 0.8 as stored in a float.
        /// </summary>
        private const float HEADER_HEIGHT = 0.35f;
        private const float IMAGE_HEIGHT = 0.3f;
        private const float IMAGE_WIDTH = 0.6f;
        private const float FOOTER_HEIGHT = 0.05f;
        private const float RIGHT_MARGIN_WIDTH = 0.1f;
        private const float STAR_HEIGHT = 0.59999996f;
        private readonly float STAR_WIDTH = 0.79999995f;
        #endregion

        #region Private Properties

        private WelcomeViewModel ViewModel
        {
            get
            {
                return (WelcomeViewModel)BaseViewModel;
            }
        }
        #endregion

        #region ModuleView

        public WelcomeView(bool removeViewBehind = false) : base(removeViewBehind, true)
        {
            ViewModel.Question += delegate (string title, string message) {
                // DisplayAlert's task yields true when the OkMessButton button is tapped and false
                // for CancelMessButton.
                return DisplayAlert(title, message, ViewModel.OkMessButton, ViewModel.CancelMessButton);
            };
            ViewModel.Message += delegate (string title, string message) {
                return DisplayAlert(title, message, ViewModel.OkMessButton);
            };

            var tapGestureRecognizer = new TapGestureRecognizer
            {
                Command = ViewModel.TapComand
            };
            var logoImage = new Image
            {
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End,
                HeightRequest = (int)(IMAGE_HEIGHT * ScreenUIHeight),
                WidthRequest = (int)(IMAGE_WIDTH * ScreenUIWidth)

            };
            logoImage.SetBinding(Image.SourceProperty, WelcomeViewModel.LogoImagePropertyName);
            logoImage.GestureRecognizers.Add(tapGestureRecognizer);

            var labelVersion = UIManager.BaseHintLabel(TextAlignment.Start);
            labelVersion.TextColor = UIManager.SecondBaseColor;
            labelVersion.HorizontalTextAlignment = TextAlignment.End;
            labelVersion.VerticalOptions = LayoutOptions.End;
            // The version label shares cell (1,0) with the logo and, being added after it, draws
            // over the logo's area at the bottom right, 35 units in from the right and 20 up from
            // the bottom.
            labelVersion.Margin = new Thickness(0, 0, 35, 20);
            // AppVersion and VersionCode are read once here, so the text does not follow later
            // changes.
            labelVersion.Text = string.Format("v. {0} b.{1} (c)", Factory.ApplicationInfoInstance.AppVersion(), Factory.ApplicationInfoInstance.VersionCode());

            var labelDesctription = UIManager.BaseInfoLabel();
            labelDesctription.TextColor = UIManager.SecondBaseColor;
            // The 100-unit bottom margin sets the gap between the description and the continue
            // image.
            labelDesctription.Margin = new Thickness(0, 0, 0, 100);
            labelDesctription.SetBinding(Label.TextProperty, WelcomeViewModel.DescriptionPropertyName);
            labelDesctription.GestureRecognizers.Add(tapGestureRecognizer);

            var continueImage = new Image
            {
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                HeightRequest = (int)(RIGHT_MARGIN_WIDTH * ScreenUIHeight)
            };
            continueImage.SetBinding(Image.SourceProperty, WelcomeViewModel.ContinueImagePropertyName);
            continueImage.GestureRecognizers.Add(tapGestureRecognizer);

            var labelTapToStart = UIManager.BaseInfoLabel();
            labelTapToStart.TextColor = UIManager.SecondBaseColor;
            labelTapToStart.Margin = new Thickness(0, 10, 0, 10);
            labelTapToStart.SetBinding(Label.TextProperty, WelcomeViewModel.TapToStartPropertyName);
            labelTapToStart.GestureRecognizers.Add(tapGestureRecognizer);


            var sLayout = new StackLayout
            {
                Children = { labelDesctription, continueImage, labelTapToStart },
                VerticalOptions = LayoutOptions.Center    
            };

            ActivityIndicator indicator = new ActivityIndicator { Color = UIManager.SecondBaseColor };
            indicator.VerticalOptions = LayoutOptions.Center;
            indicator.HorizontalOptions = LayoutOptions.Center;
            indicator.SetBinding(ActivityIndicator.IsRunningProperty, BaseViewModel.BusyPropertyName);
            indicator.SetBinding(ActivityIndicator.IsVisibleProperty, BaseViewModel.BusyPropertyName);

            var mGrid = new Grid()
            {

                RowDefinitions =
                {
                 new RowDefinition { Height = HEADER_HEIGHT * ScreenUIHeight },
                 new RowDefinition { Height = STAR_HEIGHT * ScreenUIHeight },
                 new RowDefinition { Height = FOOTER_HEIGHT * ScreenUIHeight },

                },
                ColumnDefinitions =
                {
                 new ColumnDefinition { Width = RIGHT_MARGIN_WIDTH * ScreenUIWidth },
                 new ColumnDefinition { Width = STAR_WIDTH * ScreenUIWidth },
                 new ColumnDefinition { Width = RIGHT_MARGIN_WIDTH * ScreenUIWidth },
                 

                },
                RowSpacing = 0,
                ColumnSpacing = 0

            };
            
            // Every child goes into the middle column, so the outer columns stay empty as side
            // margins; the footer row gets no child.
            mGrid.Children.Add(logoImage,1 , 0);
            mGrid.Children.Add(labelVersion, 1, 0);
            mGrid.Children.Add(sLayout,1,1);
            // The indicator shares the middle cell with the stacked labels and, being added later,
            // draws over them while the busy property is true.
            mGrid.Children.Add(indicator, 1, 1);



            // Inserting at LastBacgroundLayerIndex + 1 places the screen directly above the
            // background layers.
            MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, mGrid);

        }

        #endregion
    }
}
