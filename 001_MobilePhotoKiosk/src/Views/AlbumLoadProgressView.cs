/*
 * Shows a centered spinner and a bound status text while the album gallery is being scanned, then
 * hides both. The view model drives this entirely through bindings: GalleryInitalizing starts and
 * shows the spinner and also shows the whole stack, while GalleryScanningInfo supplies the label
 * text. The content sits in a screen-sized grid inserted into MainGrid just above its background
 * layers.
 */
using Android.Runtime;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.MvvmHelper;
using MobilePhotoKiosk.ViewModels;
using ProgressRing.Forms.Plugin;
using Xamarin.Forms;

namespace MobilePhotoKiosk.Views
{
    [ViewModel(typeof(AlbumLoadProgressViewModel))]
    [Preserve(AllMembers=true)]
    public class AlbumLoadProgressView : BaseView
    {
        /// <summary>
        /// Column widths are fractions of ScreenUIWidth and add up to 1, so a 1000-unit wide screen
        /// gets columns of 150, 700 and 150, with the content in the middle one.
        /// </summary>
        private const float MARGIN_WIDTH = 0.15f;
        private const float STAR_WIDTH = 0.7f;

        /// <summary>
        /// Row heights are fractions of ScreenUIHeight and add up to 1; the stack goes in the 0.9
        /// row and the 0.1 row stays empty.
        /// </summary>
        private const float FOOTER_HEGITH = 0.1f;
        private const float STAR_HEIGHT = 0.9f;

        public AlbumLoadProgressView():base(showHomeButton:false)
        {
            var infoLabel = UIManager.BaseInfoLabel(textAlignment: TextAlignment.Center); 
            infoLabel.SetBinding(Label.TextProperty, AlbumLoadProgressViewModel.GalleryScanningInfoPropertyName);

            var indicator = new ActivityIndicator
            {
                Color = UIManager.FirstBaseColor
            };

            indicator.SetBinding(ActivityIndicator.IsRunningProperty, AlbumLoadProgressViewModel.GalleryInitalizingPropertyName);
            indicator.SetBinding(ActivityIndicator.IsVisibleProperty, AlbumLoadProgressViewModel.GalleryInitalizingPropertyName);

            var stack = new StackLayout
            {
                Children = {indicator, infoLabel },
                Padding = new Thickness(30, 0, 30, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };

            // IsVisibleProperty is the shared VisualElement property, so this hides the label
            // together with the spinner once initializing turns false.
            stack.SetBinding(ActivityIndicator.IsVisibleProperty, AlbumLoadProgressViewModel.GalleryInitalizingPropertyName);

            var contentGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(STAR_HEIGHT * ScreenUIHeight) }, //give one fixed size                    
                    new RowDefinition { Height = new GridLength(FOOTER_HEGITH * ScreenUIHeight) },
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(MARGIN_WIDTH * ScreenUIWidth) },
                    new ColumnDefinition { Width = new GridLength(STAR_WIDTH * ScreenUIWidth) },
                    new ColumnDefinition { Width = new GridLength(MARGIN_WIDTH * ScreenUIWidth) }
                },
                RowSpacing = 0,
                ColumnSpacing = 0
            };

            contentGrid.Children.Add(stack,1,0);

            // Later children of MainGrid draw on top of earlier ones, so inserting right after the
            // last background layer keeps this content above the backgrounds.
            MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, contentGrid);
        }

        public AlbumLoadProgressViewModel ViewModel {
            get {
                return (AlbumLoadProgressViewModel) this.BaseViewModel;
            }
        }
    }
}
