/*
 * Builds a page that shows a spinner and a scanning message while the gallery initializes, both
 * bound to the view model. The message block sits centered in a grid that splits the screen into
 * fixed fractions. That grid is inserted into the base view's main grid just above its background
 * layers.
 */
using Xamarin.Forms;
using MobilePhotoKiosk.MvvmHelper;
using MobilePhotoKiosk.ViewModels;
using MobilePhotoKiosk.HelperClass;

using static MobilePhotoKiosk.HelperClass.UIManager;
using static MobilePhotoKiosk.HelperClass.Factory;
using MobilePhotoKiosk.View;

namespace MobilePhotoKiosk.Views
{
    [ViewModel(typeof(AlbumLoadProgressViewModel))]
    public class AlbumLoadProgressView : BaseView
    {
        #region Init Constructor

        /// <summary>
        /// Column widths as fractions of screen width; margins plus centre sum to 1.0, so a
        /// 360-unit screen gives 54, 252 and 54.
        /// </summary>
        const float MARGIN_WIDTH = 0.15f;
        const float STAR_WIDTH = 0.7f;

        /// <summary>
        /// Row heights as fractions of screen height, also summing to 1.0; the bottom row stays
        /// empty.
        /// </summary>
        const float FOOTER_HEGITH = 0.1f;
        const float STAR_HEIGHT = 0.9f;

        public AlbumLoadProgressView() : base(false, false)
        {
            #region Init Controls
            Label InfoLabel = UIManager.BaseInfoLabel();
            InfoLabel.SetBinding(Label.TextProperty, AlbumLoadProgressViewModel.GalleryScanningInfoPropertyName);

            ActivityIndicator loader = new ActivityIndicator()
            {
                Color = UIManager.FirstBaseColor
            };
            // The spinner runs and shows only while the gallery is initializing.
            loader.SetBinding(ActivityIndicator.IsRunningProperty, AlbumLoadProgressViewModel.GalleryInitalizingPropertyName);
            loader.SetBinding(IsVisibleProperty, AlbumLoadProgressViewModel.GalleryInitalizingPropertyName);

            StackLayout infoLayout = new StackLayout()
            {
                Children = { loader, InfoLabel },
                Padding = new Thickness(30, 0, 30, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };

            // Hides the whole message block, label included, once initialization finishes.
            infoLayout.SetBinding(IsVisibleProperty, AlbumLoadProgressViewModel.GalleryInitalizingPropertyName);

            #endregion

            #region Grid(Base) Init
            Grid grid = new Grid()
            {
                RowDefinitions =
                {
                    new RowDefinition(){Height = STAR_HEIGHT * ScreenUIHeight},
                    new RowDefinition(){Height = FOOTER_HEGITH * ScreenUIHeight}
                },
                ColumnDefinitions =
                {
                    
                    new ColumnDefinition(){Width = MARGIN_WIDTH * ScreenUIWidth },
                    new ColumnDefinition(){Width = STAR_WIDTH * ScreenUIWidth },
                    new ColumnDefinition(){Width = MARGIN_WIDTH * ScreenUIWidth }
                },
                RowSpacing = 0,
                ColumnSpacing = 0,
                Children =
                {
                    { infoLayout, 1, 0 }
                }
            };

            // Inserting right after the last background layer keeps this content above the
            // backgrounds and under any children already placed after that index.
            MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, grid);
            #endregion
        }
        #endregion
        /// <summary>
        /// Exposes the base view model as the album-loading type; the cast throws if a different
        /// type is bound.
        /// </summary>
        public AlbumLoadProgressViewModel ViewModel => (AlbumLoadProgressViewModel)BaseViewModel;
    }
}
