/*
 * A list cell for albums: each row shows the album's representative photo, its name and a right
 * arrow in a three-column grid, with a thin separator above every row but the first (on platforms
 * other than iOS). Bindings expect an Album as the cell's binding context. The tapped row gets a
 * background colour, and the view model's ClearBackground event resets it.
 */
using Xamarin.Forms;

using MelnoLia.Platform.Core;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.ViewModels;
using FFImageLoading.Forms;

namespace MobilePhotoKiosk.View
{
    internal class AlbumListViewCell_v2 : ViewCell
    {
        /// <summary>
        /// Static, so a change applies to every cell built afterwards; ImageSize drives the
        /// thumbnail height, its downsampling and the first column's width.
        /// </summary>
        public static int ImageSize = 80;
        public static int BorderWidth = 1;
        public static Color BorderColor = Color.White;
        public static int RowDistance = 5;
        public static Color BackgroundColor = Color.Transparent;


        protected override void OnTapped()
        {
            base.OnTapped();
            // Applies the shared static colour; with the default Transparent, a tap leaves the row
            // looking unchanged.
            View.BackgroundColor = BackgroundColor;
        }

        public AlbumListViewCell_v2(BaseViewModel viewModel)
        {
            // Whenever the view model raises ClearBackground, the row goes back to Transparent,
            // whatever BackgroundColor is set to.
            viewModel.ClearBackground += delegate{ View.BackgroundColor = Color.Transparent; };


            // Decodes to 3 × 80 = 240 px tall, since DownsampleUseDipUnits is false and the value
            // is read as pixels, not device units.
            CachedImage httpThumbailImage = new CachedImage() { HeightRequest = ImageSize, Aspect = Aspect.AspectFill, DownsampleHeight = 3 * ImageSize, DownsampleUseDipUnits = false };
            httpThumbailImage.SetBinding(CachedImage.SourceProperty, (Album a) => a.RepresentativePhoto.CachePath);

            ContentView thumbnailView = new ContentView()
            {
                Content = httpThumbailImage,
                Padding = new Thickness(10, RowDistance)
            };

            Label title = HelperClass.UIManager.BaseInfoLabel();
            title.TextColor = HelperClass.UIManager.FirstBaseFontColor;
            title.HorizontalTextAlignment = TextAlignment.Start;
            title.SetBinding(Label.TextProperty, "Name");

            StackLayout titlestackLayout = new StackLayout
            {
                Padding = new Thickness(10, 0),
                VerticalOptions = LayoutOptions.Center,
                Children =
                    {
                        title
                    }
            };

            Image img = new Image()
            {
                Aspect = Aspect.AspectFit,
                Source = ImageSourceManager.GetImageSource("rightArrow.png")
            };

            StackLayout rightArrowLayout = new StackLayout()
            {
                Padding = new Thickness(0, 0, 10, 0),
                Children = { img },
                VerticalOptions = LayoutOptions.Center
            };

            BoxView borderView = new BoxView { BackgroundColor = UIManager.FirstBaseColor, HeightRequest = 1, HorizontalOptions = LayoutOptions.FillAndExpand };
            borderView.Margin = new Thickness(10,0,0,0);
            // Hides the separator on the first album, so the list has no line above its top row.
            borderView.SetBinding(BoxView.IsVisibleProperty, (Album a) => a.NotFirstOnTheList);


            // Row 0 is a 1-unit strip for the separator. Column 0 is 80 + 20 = 100 wide, fitting
            // the thumbnail plus its 10-unit padding on each side, and the star column gives the
            // title the remaining width.
            Grid mainGrid = new Grid()
            {
                RowDefinitions =
                    {
                        new RowDefinition {Height=new GridLength(1, GridUnitType.Absolute) },
                        new RowDefinition {Height = GridLength.Auto}
                    },
                ColumnDefinitions = 
                    {
                        new ColumnDefinition { Width = ImageSize+20 },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                        new ColumnDefinition { Width = 25 },
                    },
                ColumnSpacing = 5,
                RowSpacing=0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0, 0, 10, 0)
            };

            // On iOS the separator is never added, but the empty top row still takes 1 unit.
            if (Device.OS != TargetPlatform.iOS)
            {
                mainGrid.Children.AddWithSpan(borderView, 0, 0,1,3);
            }

            // Add(view, column, row) puts the thumbnail, title and arrow in columns 0 to 2 of the
            // content row.
            mainGrid.Children.Add(thumbnailView, 0, 1);
            mainGrid.Children.Add(titlestackLayout, 1, 1);
            mainGrid.Children.Add(rightArrowLayout, 2, 1);
            View = mainGrid;



        }
    }
}
