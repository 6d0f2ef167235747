/*
 * Shows a splash screen with two logos bound from the view model, laid out in a fixed grid sized
 * from the screen. The main logo fills the centre column of the tall top row, and the second logo
 * sits in the same column of the short footer row.
 */
using Xamarin.Forms;
using MobilePhotoKiosk.ViewModels;
using MobilePhotoKiosk.MvvmHelper;

namespace MobilePhotoKiosk.Views
{
    [ViewModel(typeof(SplashViewModel))]
    public class SplashView : BaseView
    {
        /// <summary>
        /// Columns take 15%, 70% and 15% of the screen width, so a width of 400 gives 60, 280 and
        /// 60. Rows take 90% and 10% of the height.
        /// </summary>
        private const float MARGIN_WIDTH = 0.15f;
        private const float STAR_WIDTH = 0.7f;
        private const float FOOTER_HEGITH = 0.1f;
        private const float STAR_HEIGHT = 0.9f;

        public SplashView() : base(false, true)
        {
            var image = new Image
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                Aspect = Aspect.AspectFit
            };
            // Fill together with AspectFit scales the main logo to the largest size that fits its
            // cell without distortion.
            image.SetBinding(Image.SourceProperty, new Binding(SplashViewModel.Logo1ImageSourcePropertyName));

            var supplierImage = new Image
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Aspect = Aspect.AspectFit
            };
            supplierImage.SetBinding(Image.SourceProperty, new Binding(SplashViewModel.Logo2ImageSourcePropertyName));

            // The 40 unit side padding keeps the footer logo narrower than the centre column.
            var supplierImageContent = new ContentView { Content = supplierImage, Padding = new Thickness(40, 0) };

            // Create UI
            var mainLayout = new Grid
            {
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition{ Height = new GridLength(STAR_HEIGHT*ScreenUIHeight) },
                    new RowDefinition{ Height = new GridLength(FOOTER_HEGITH*ScreenUIHeight) }
                },
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition{ Width = new GridLength(MARGIN_WIDTH*ScreenUIWidth) },
                    new ColumnDefinition{ Width = new GridLength(STAR_WIDTH*ScreenUIWidth) },
                    new ColumnDefinition{ Width = new GridLength(MARGIN_WIDTH*ScreenUIWidth) }
                },
                RowSpacing = 0,
                ColumnSpacing = 0
            };

            // Both images go in the middle column, and the outer columns stay empty as side
            // margins.
            mainLayout.Children.Add(image, 1, 0);
            mainLayout.Children.Add(supplierImageContent, 1, 1);

            // Add mainLayout to the last star layer MainGrid
            MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, mainLayout);
        }

        private SplashViewModel ViewModel
        {
            get { return (SplashViewModel)BaseViewModel; }
        }
    }
}
