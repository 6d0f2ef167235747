/*
 * Builds the confirmation screen shown after a payable order is finished, entirely in code, and
 * attaches it to the base view's MainGrid. The constructor first hands the given order id to
 * FinishedPayableViewModel. It then creates a title header, a thank-you line, a status image, a
 * three-row centre block with the order number drawn over a background image, and a next button.
 * These are placed in a five-row grid whose sizes come from the screen dimensions. All texts and
 * images are bound to the view model, and the button forwards its click to NextCommand.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.ViewModels;
using MobilePhotoKiosk.MvvmHelper;
using static MobilePhotoKiosk.HelperClass.UIManager;

namespace MobilePhotoKiosk.Views
{
    [ViewModel(typeof(FinishedPayableViewModel))]
    public class FinishedPayableView : BaseView
    {
        /// <summary>
        /// Row fractions 0.15 + 0.1 + 0.15 + 0.44 + 0.16 and column fractions 0.1 + 0.8 + 0.1 each
        /// add up to about 1, so the grid covers the whole screen.
        /// </summary>
        private const float HEADER_HEIGHT = 0.15f;
        private const float MAIN_TITLE_HEIGHT = 0.1f;
        private const float IMAGE_HEIGHT = 0.13f;
        private const float IMAGE_HEADER_HEIGHT = 0.15f;
        private const float FOOTER_HEIGHT = 0.16f;
        private const float LEFT_MARGIN_WIDTH = 0.1f;
        private const float RIGHT_MARGIN_WIDTH = 0.1f;
        private const float STAR_HEIGHT = 0.4400001f;
        private const float STAR_WIDTH = 0.79999995f;
        public FinishedPayableView(string orderId) : base(false, true)
        {
            // The order number is stored before any binding is created, so the bound order label
            // already shows it when the layout is built.
            ViewModel.OrderNumber = orderId;
            var headerText = UIManager.BaseTitleLabel();
            headerText.SetBinding(Label.TextProperty, ViewModels.BaseViewModel.TitlePropertyName);
            // Unlike the error screen, this header gets no back button; only the title is added
            // across its two columns.
            var headerSection = UIManager.BaseHeaderGrid(UIManager.HeaderType.OnlyHeaderLine, ScreenUIWidth, (int)(HEADER_HEIGHT * ScreenUIHeight), false);
            headerSection.AddWithSpan(headerText, 0, 0, 1, 2);

            var thanksLabel = UIManager.BaseTitleLabel();
            // The thank-you line reuses the title style but with the big font size and the second
            // base colour.
            thanksLabel.FontSize = UIManager.BigFontSize;
            thanksLabel.TextColor = UIManager.SecondBaseColor;
            thanksLabel.SetBinding(Label.TextProperty, ViewModels.BaseViewModel.ThanksPropertyName);
            var imageView = new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = (int)(IMAGE_HEIGHT * ScreenUIHeight),
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.Center
            };
            imageView.SetBinding(Image.SourceProperty, FinishedPayableViewModel.OkImageSourcePropertyName);
            var descriptionLable = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Center);
            descriptionLable.TextColor = UIManager.SecondBaseColor;
            descriptionLable.VerticalOptions = LayoutOptions.End;
            descriptionLable.SetBinding(Label.TextProperty, FinishedPayableViewModel.DescriptionPropertyName);
            var orderNumberLabel = UIManager.BaseTitleLabel();
            orderNumberLabel.SetBinding(Label.TextProperty, FinishedPayableViewModel.OrderNumberPropertyName);
            var orderBackgroundImageView = new Image
            {
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.Center
            };
            orderBackgroundImageView.SetBinding(Image.SourceProperty, FinishedPayableViewModel.OrderNumberBackgroundPropertyName);
            var orderBackgroundImage = new ContentView
            {
                Content = orderBackgroundImageView,
                Padding = new Thickness(20, 0),
            };
            var secondDescriptionLabel = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Center);
            secondDescriptionLabel.TextColor = UIManager.SecondBaseColor;
            secondDescriptionLabel.SetBinding(Label.TextProperty, FinishedPayableViewModel.SecondDescriptionPropertyName);
            // Three equal star rows split the centre cell into thirds: description, order number
            // and second description.
            var centerGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                },
                RowSpacing = .0,
                ColumnSpacing = .0
            };
            centerGrid.Children.Add(descriptionLable, 0, 0);
            centerGrid.Children.Add(orderBackgroundImage, 0, 1);
            // The order label shares row 1 with the background image and is added after it, so the
            // number is drawn over the image.
            centerGrid.Children.Add(orderNumberLabel, 0, 1);
            centerGrid.Children.Add(secondDescriptionLabel, 0, 2);
            var nextButton = UIManager.BaseFunctionButton(true, ButtonColorStyle.Style1);
            // Background and text colours are swapped against the base colours, so this button
            // looks different from the default function button.
            nextButton.BackgroundColor = UIManager.SecondBaseColor;
            nextButton.TextColor = UIManager.FirstBaseColor;
            nextButton.HorizontalOptions = LayoutOptions.Center;
            nextButton.SetBinding(Button.TextProperty, FinishedPayableViewModel.NextButtonPropertyName);
            nextButton.Clicked += (sender, e) =>
            {
                ViewModel.NextCommand.Execute(null);
            };
            // The double casts keep fractions: on an 800-unit-high screen the rows come out at
            // about 120, 80, 120, 352 and 128.
            var footerGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = (double) (HEADER_HEIGHT * ScreenUIHeight) },
                    new RowDefinition { Height = (double) (MAIN_TITLE_HEIGHT *ScreenUIHeight) },
                    new RowDefinition { Height = (double) (IMAGE_HEADER_HEIGHT *ScreenUIHeight) },
                    new RowDefinition { Height = (double) (STAR_HEIGHT *ScreenUIHeight) },
                    new RowDefinition { Height = (double) (FOOTER_HEIGHT *ScreenUIHeight) },
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width =  (double) (LEFT_MARGIN_WIDTH * ScreenUIWidth)},
                    new ColumnDefinition { Width =  (double) (STAR_WIDTH * ScreenUIWidth)},
                    new ColumnDefinition { Width =  (double) (RIGHT_MARGIN_WIDTH * ScreenUIWidth)},
                },
                RowSpacing = .0,
                ColumnSpacing = .0
            };
            // The header spans all three columns of row 0, while every other element sits in the
            // middle column between the two margins.
            footerGrid.AddWithSpan(headerSection, 0, 0, 1, 3);
            footerGrid.Children.Add(thanksLabel, 1, 1);
            footerGrid.Children.Add(imageView, 1, 2);
            footerGrid.Children.Add(centerGrid, 1, 3);
            footerGrid.Children.Add(nextButton, 1, 4);

            // Inserting just above LastBacgroundLayerIndex places this grid in front of the
            // background layers of the base view.
            MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, footerGrid);
        }

        /// <summary>
        /// Casts the base view model chosen by the ViewModel attribute to its concrete type; used
        /// in the constructor both before and after the layout is built.
        /// </summary>
        public FinishedPayableViewModel ViewModel { get { return (FinishedPayableViewModel)BaseViewModel; } }
    }
}
