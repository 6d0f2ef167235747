/*
 * Builds a confirmation screen for one order ID. The constructor stores the ID on the view model
 * and creates labels, images and a button, each bound by property name to the view model. It lays
 * them out in a five-row, three-column grid whose sizes are fixed fractions of the screen
 * dimensions. It then inserts that grid into the base view's MainGrid just above the background
 * layers. The button forwards its clicks to the view model's NextCommand.
 */
using Android.Runtime;
using Xamarin.Forms;
using MobilePhotoKiosk.MvvmHelper;
using MobilePhotoKiosk.ViewModels;
using MobilePhotoKiosk.HelperClass;

namespace MobilePhotoKiosk.Views
{
    [ViewModel(typeof(FinishedPayableViewModel))]
    [Preserve(AllMembers = true)]
    public class FinishedPayableView : BaseView
    {

        /// <summary>
        /// Fractions of ScreenUIHeight or ScreenUIWidth. The five row fractions (0.15, 0.10, 0.15,
        /// 0.44, 0.16) and the three column fractions (0.10, 0.80, 0.10) each sum to about 1, so
        /// the main grid spans the whole screen. Changing one fraction without adjusting another
        /// leaves a gap or overflows.
        /// </summary>
        const float HEADER_HEIGHT = 0.15f;
        const float MAIN_TITLE_HEIGHT = 0.10f;
        /// <summary>
        /// Smaller than the 0.15 row the image sits in, so at a screen height of 1000 the image
        /// requests 130 of the row's 150 units and is anchored to the row's bottom.
        /// </summary>
        const float IMAGE_HEIGHT = 0.13f;
        const float IMAGE_HEADER_HEIGHT = HEADER_HEIGHT;
        const float FOOTER_HEIGHT = 0.16f;
        const float LEFT_MARGIN_WIDTH = 0.10f;
        const float RIGHT_MARGIN_WIDTH = 0.10f;
        const float STAR_HEIGHT = 0.4400001f;
        const float STAR_WIDTH = 0.79999995f;

        public FinishedPayableView(string orderId) : base(false, true)
        {
            // The ID is shown through the OrderNumber binding on orderNumberLabel.
            ViewModel.OrderNumber = orderId;

            var headerTitle = UIManager.BaseTitleLabel();
            headerTitle.SetBinding(Label.TextProperty, BaseViewModel.TitlePropertyName);

            // The header's height is the same fraction as row 0 of the main grid, truncated to an
            // int.
            var header = UIManager.BaseHeaderGrid(UIManager.HeaderType.OnlyHeaderLine, ScreenUIWidth, (int)(HEADER_HEIGHT * ScreenUIHeight));
            header.Children.AddWithSpan(headerTitle, 0, 0, 1, 2);

            var thanksLabel = UIManager.BaseTitleLabel();
            thanksLabel.FontSize = UIManager.BigFontSize;
            thanksLabel.TextColor = UIManager.SecondBaseColor;
            thanksLabel.SetBinding(Label.TextProperty, BaseViewModel.ThanksPropertyName);

            var outputCodeIamge = new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = (int)(IMAGE_HEIGHT * ScreenUIHeight),
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.Center
            };
            outputCodeIamge.SetBinding(Image.SourceProperty, FinishedPayableViewModel.OkImageSourcePropertyName);

            var descriptionLabel = UIManager.BaseInfoLabel(Xamarin.Forms.FontAttributes.None, TextAlignment.Center);
            descriptionLabel.TextColor = UIManager.SecondBaseColor;
            descriptionLabel.VerticalOptions = LayoutOptions.End;
            descriptionLabel.SetBinding(Label.TextProperty, FinishedPayableViewModel.DescriptionPropertyName);

            var orderNumberLabel = UIManager.BaseTitleLabel();
            orderNumberLabel.SetBinding(Label.TextProperty, FinishedPayableViewModel.OrderNumberPropertyName);

            var orderNumberBackground = new Image
            {
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.Center
            };
            orderNumberBackground.SetBinding(Image.SourceProperty, FinishedPayableViewModel.OrderNumberBackgroundPropertyName);

            // The 20-unit horizontal padding keeps the order-number background narrower than its
            // column.
            var orderNumberContainer = new ContentView { Content = orderNumberBackground, Padding = new Thickness(20, 0) };

            var infoLabel = UIManager.BaseInfoLabel(Xamarin.Forms.FontAttributes.None, TextAlignment.Center);
            infoLabel.TextColor = UIManager.SecondBaseColor;
            infoLabel.SetBinding(Label.TextProperty, FinishedPayableViewModel.SecondDescriptionPropertyName);

            // Three equal star rows split the 0.44 middle cell. At a screen height of 1000 that is
            // 440 units, so each row is about 146.7.
            var thanksLayout = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                },
                RowSpacing = 0,
                ColumnSpacing = 0
            };
            thanksLayout.Children.Add(descriptionLabel, 0, 0);
            thanksLayout.Children.Add(orderNumberContainer, 0, 1);
            // This shares row 1 with orderNumberContainer. Because it is added after the
            // container, the label is drawn on top of the background image.
            thanksLayout.Children.Add(orderNumberLabel, 0, 1);
            thanksLayout.Children.Add(infoLabel, 0, 2);

            var nextButton = UIManager.BaseFunctionButton(true, UIManager.ButtonColorStyle.Style1, 0);
            nextButton.BackgroundColor = UIManager.SecondBaseColor;
            nextButton.TextColor = UIManager.FirstBaseColor;
            nextButton.HorizontalOptions = LayoutOptions.Center;
            nextButton.SetBinding(Button.TextProperty, FinishedPayableViewModel.NextButtonPropertyName);
            // Clicks run NextCommand directly with a null parameter instead of going through a
            // command binding.
            nextButton.Clicked += (sender, e) => ViewModel.NextCommand.Execute(null);

            var mainLayout = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = HEADER_HEIGHT * ScreenUIHeight },
                    new RowDefinition { Height = MAIN_TITLE_HEIGHT * ScreenUIHeight },
                    new RowDefinition { Height = IMAGE_HEADER_HEIGHT * ScreenUIHeight },
                    new RowDefinition { Height = STAR_HEIGHT * ScreenUIHeight },
                    new RowDefinition { Height = FOOTER_HEIGHT * ScreenUIHeight }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = LEFT_MARGIN_WIDTH * ScreenUIWidth },
                    new ColumnDefinition { Width = STAR_WIDTH * ScreenUIWidth },
                    new ColumnDefinition { Width = RIGHT_MARGIN_WIDTH * ScreenUIWidth }
                },
                RowSpacing = 0,
                ColumnSpacing = 0
            };
            // The header goes in row 0 with span arguments 1 and 3, matching the grid's three
            // columns. All other content sits in the middle column.
            mainLayout.Children.AddWithSpan(header, 0, 0, 1, 3);
            mainLayout.Children.Add(thanksLabel, 1, 1);
            mainLayout.Children.Add(outputCodeIamge, 1, 2);
            mainLayout.Children.Add(thanksLayout, 1, 3);
            mainLayout.Children.Add(nextButton, 1, 4);

            // Inserting at LastBacgroundLayerIndex + 1 places this layout directly above the base
            // view's background layers and below any children that come after that index.
            MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, mainLayout);
        }

        /// <summary>
        /// Casts the base view model on every access, so it throws InvalidCastException if
        /// BaseViewModel holds a different type.
        /// </summary>
        public FinishedPayableViewModel ViewModel => (FinishedPayableViewModel)BaseViewModel;
    }
}
