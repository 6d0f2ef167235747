/*
 * Builds one row of an album list: a thumbnail, the album's name and a right arrow, laid out in a
 * three-column grid with a one-unit separator row on top. The bindings resolve against the cell's
 * binding context. That context must expose RepresentativePhoto.Thumbnail.ImageSource, Name and
 * NotFirstOnTheList. The view model passed to the constructor can reset the row background through
 * its ClearBackground event, and OnTapped also resets it after each tap.
 */
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.ViewModels;
using MelnoLia.Platform.Core;
using MelnoLia.Platform.Theme;
using Xamarin.Forms;

namespace MobilePhotoKiosk.View
{
    /// <summary>
	/// A list cell for an album
	/// </summary>
	class AlbumListViewCell : ViewCell
    {
        #region Values


        /// <summary>
        /// These static values are shared by every cell and are read when a cell is constructed, so
        /// a change affects only cells built afterwards.
        /// </summary>
        public static int ImageSize = 80;
        public static int BorderWidth = 1;
        public static Color BorderColor = Color.White;
        public static int RowDistance = 5;
        public static Color BackgroundColor = Color.Transparent;

        #endregion

        #region Private Methods



        protected override void OnTapped()
        {
            base.OnTapped();
            // After the base tap handling, the row background is set to the shared
            // BackgroundColor, which is transparent unless it has been changed.
            View.BackgroundColor = BackgroundColor;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlbumListViewCell"/> class.
		/// </summary>
		public AlbumListViewCell(BaseViewModel viewModel)
        {
            // Each constructed cell adds its own handler to the view model's event, and the
            // handler stays attached for as long as the view model holds it.
            viewModel.ClearBackground += (sender, e) =>
            {
                View.BackgroundColor = Color.Transparent;
            };

            var test = new Image
            {
                HorizontalOptions = LayoutOptions.End,
                Aspect = Aspect.AspectFill
            };

            test.SetBinding(Image.SourceProperty, $"{nameof(Album.RepresentativePhoto)}.{nameof(Photo.Thumbnail)}.{nameof(ImagePart.ImageSource)}");
            // With ImageSize 80 the thumbnail is 80 by 80, and the first grid column is ImageSize
            // + 20 = 100 units wide to hold it plus the 10-unit left and right padding of its
            // ContentView.
            test.WidthRequest = test.HeightRequest = ImageSize;

                {
                    var content = new ContentView
                    {
                        Content = test,
                        Padding = new Thickness(10, RowDistance, 10, RowDistance)
                    };

                    var label = UIManager.BaseInfoLabel();
                    label.TextColor = UIManager.FirstBaseFontColor;
                    label.HorizontalTextAlignment = TextAlignment.Start;

                    label.SetBinding(Label.TextProperty, "Name");
                    var sLayout = new StackLayout { Children = { label }, Padding = new Thickness(10, 0, 10, 0), VerticalOptions = LayoutOptions.Center };
                    var image = new Image
                    {
                        Aspect = Aspect.AspectFit,
                        Source = ImageSourceManager.GetImageSource("rightArrow.png", false)
                    };
                    var rightArrowLayout = new StackLayout { Children = { image }, VerticalOptions = LayoutOptions.Center, Padding = new Thickness(0, 0, 10, 0) };

                    var separateLine = new BoxView { BackgroundColor = UIManager.FirstBaseColor, HeightRequest = 1, HorizontalOptions = LayoutOptions.FillAndExpand,Margin= new Thickness(10,0,0,0) };
                    // The separator is hidden when NotFirstOnTheList is false, so no line is drawn
                    // above the first album.
                    separateLine.SetBinding(BoxView.IsVisibleProperty, $"{nameof(Album.NotFirstOnTheList)}");

                    // Row 0 is exactly 1 unit high for the separator and row 1 sizes to its
                    // content; the last column is 25 units wide for the arrow.
                    var grid = new Grid
                    {
                        ColumnDefinitions =
                        {
                         new ColumnDefinition { Width = ImageSize + 20},
                         new ColumnDefinition { Width = GridLength.Star },
                         new ColumnDefinition { Width = 25 },
                        },
                        RowDefinitions =
                        {
                         new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },
                         new RowDefinition { Height = GridLength.Auto },
                        },
                        ColumnSpacing = 5,
                        RowSpacing = 0,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Padding = new Thickness(0, 0, 10, 0)
                    };

                    // On iOS the separator is not added, so row 0 stays empty but still takes its
                    // 1 unit.
                    if (Device.OS != TargetPlatform.iOS)
                    {
                        grid.Children.AddWithSpan(separateLine, 0, 0, 1, 3);
                    }

                    grid.Children.Add(content, 0, 1);
                    grid.Children.Add(sLayout, 1, 1);
                    grid.Children.Add(rightArrowLayout, 2, 1);

                    View = grid;
                }
        }



        #endregion
    }
}
