/*
 * Builds a splash screen from two logo images bound to the view model: the first fills most of the
 * screen and the second sits in a footer strip below it. Every row and column size is a fixed
 * fraction of ScreenUIHeight or ScreenUIWidth, read once when the constructor runs. The finished
 * grid is inserted into MainGrid just above its background layers.
 */
using Android.Graphics.Drawables;
using Android.Widget;
using Xamarin.Forms;
using MobilePhotoKiosk.MvvmHelper;
using Android.Runtime;

namespace MobilePhotoKiosk.Views
{
    using MobilePhotoKiosk.ViewModels;

    [ViewModel(typeof(SplashViewModel))]
    [Preserve(AllMembers = true)]
    public class SplashView : BaseView
    {
        /// <summary>
        /// The three column fractions add up to 1.0 (0.15 + 0.7 + 0.15), so the grid spans the full
        /// ScreenUIWidth and the logos sit centred between equal margins.
        /// </summary>
        const float MARGIN_WIDTH = 0.15f;
        const float STAR_WIDTH = 0.7f;

        /// <summary>
        /// The main and footer row fractions also sum to 1.0; with a ScreenUIHeight of 800 the rows
        /// are 720 and 80 units tall.
        /// </summary>
        const float FOOTER_HEGITH = 0.1f;
        const float STAR_HEIGHT = 0.9f;
        public SplashView() : base()
        {
            

                    Image imgLogo1 = new Image
                    {
                        Aspect = Aspect.AspectFit,
                        VerticalOptions = LayoutOptions.Fill,
                        HorizontalOptions = LayoutOptions.Fill,
                    };
                    imgLogo1.SetBinding(Image.SourceProperty, SplashViewModel.Logo1ImageSourcePropertyName);

                    Image imgLogo2 = new Image
                    {
                        Aspect = Aspect.AspectFit,
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.Center                        
                    };
                    imgLogo2.SetBinding(Image.SourceProperty, SplashViewModel.Logo2ImageSourcePropertyName);

                    // The 40-unit left and right padding keeps the second logo narrower than the
                    // 70% column it sits in.
                    var holderImg = new ContentView
                    {
                        Padding = new Thickness(40, 0),
                        Content = imgLogo2
                    };


                    Grid grid = new Grid
                    {
                        RowDefinitions =
                        {
                            new RowDefinition { Height = new GridLength(STAR_HEIGHT * ScreenUIHeight, GridUnitType.Absolute) },
                            new RowDefinition { Height = new GridLength(FOOTER_HEGITH * ScreenUIHeight, GridUnitType.Absolute) },
                        },
                        ColumnDefinitions =
                        {
                            new ColumnDefinition { Width = new GridLength(MARGIN_WIDTH * ScreenUIWidth, GridUnitType.Absolute) },
                            new ColumnDefinition { Width = new GridLength(STAR_WIDTH * ScreenUIWidth, GridUnitType.Absolute) },
                            new ColumnDefinition { Width = new GridLength(MARGIN_WIDTH * ScreenUIWidth, GridUnitType.Absolute) },
                        },
                        RowSpacing = 0,
                        ColumnSpacing = 0,
                    };
            grid.Children.Add(imgLogo1, 1, 0);
            grid.Children.Add(holderImg, 1, 1);

            MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, grid);


        }

        /// <summary>
        /// Casts the view model held by BaseView; this throws InvalidCastException if that instance
        /// is not a SplashViewModel.
        /// </summary>
        private SplashViewModel ViewModel
        {
            get { return (SplashViewModel)BaseViewModel; }
        }
    }
}
