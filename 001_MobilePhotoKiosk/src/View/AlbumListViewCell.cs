/*
 * Builds one row of an album list: a thumbnail bound to the album's representative photo, the
 * album name and a right arrow, laid out in a two-row grid whose 1-unit top row holds a separator
 * line. The binding context is expected to be an Album. A tap paints the row with the shared
 * BackgroundColor, and the view model's ClearBackground event resets it to transparent.
 */
#pragma warning disable 1591

using Android.Runtime;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.ViewModels;
using MelnoLia.Platform.Core;
using System;
using Xamarin.Forms;
using Image = Xamarin.Forms.Image;
using Device = Xamarin.Forms.Device;

namespace MobilePhotoKiosk.View
{
    [Preserve(AllMembers = true)]
    internal class AlbumListViewCell : ViewCell
    {
        #region members

        // some global sizes
        public static int ImageSize = 80;

        public static int BorderWidth = 1;
        public static Color BorderColor = Color.White;

        /// <summary>
        /// Top and bottom padding around the thumbnail, so with the defaults the content row is
        /// about 80 + 5 + 5 = 90 units tall.
        /// </summary>
        public static int RowDistance = 5;

        /// <summary>
        /// Applied to the row on every tap. With the default Transparent, a tap leaves no visible
        /// highlight. Because it is static, a change here affects the next tap on any cell.
        /// </summary>
        public static Color BackgroundColor = Color.Transparent;

        #endregion

        /// <summary>
        /// Runs the base tap handling first, then paints the row; the colour stays until
        /// ClearBackground fires.
        /// </summary>
        protected override void OnTapped()
        {
            base.OnTapped();

            this.View.BackgroundColor = BackgroundColor;
        }

        private void OnClearBackground(object sender, EventArgs e)
        {
            this.View.BackgroundColor = Color.Transparent;
        }

        #region constructor

        public AlbumListViewCell(BaseViewModel viewModel)
        {
            // Every cell built with this view model subscribes, so one raise of the event clears
            // all of them together.
            viewModel.ClearBackground += OnClearBackground;

            Image image = new Image { HorizontalOptions = LayoutOptions.End, Aspect = Aspect.AspectFill }; // command image
            // Typed binding through RepresentativePhoto.Thumbnail.ImageSource. The image is
            // ImageSize square, and AspectFill crops the photo to fit.
            image.SetBinding<Album>(Image.SourceProperty, a => a.RepresentativePhoto.Thumbnail.ImageSource);

            // set image size
            image.WidthRequest = image.HeightRequest = ImageSize;

            ContentView cv = new ContentView { Content = image };
            // The 10-unit left and right padding plus ImageSize equals the first column's width of
            // ImageSize + 20, which is 100 with the default 80.
            cv.Padding = new Thickness(10, RowDistance, 10, RowDistance);

            var cvGrid = cv;

            var titleLabel = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Center);
            titleLabel.TextColor = UIManager.FirstBaseFontColor;
            titleLabel.HorizontalTextAlignment = TextAlignment.Start;
            titleLabel.SetBinding(Label.TextProperty, "Name");

            var titleLabelSl = new StackLayout
            {
                Children =
                                        {
                                                titleLabel
                                        },
                Padding = new Thickness(10, 0, 10, 0),
                VerticalOptions = LayoutOptions.Center
            };

            //disclosure image
            var disclosureImage = new Image
            {
                Aspect = Aspect.AspectFit,
                Source = ImageSourceManager.GetImageSource("rightArrow.png"),
            };

            var disclosureImageSl = new StackLayout
            {
                Children =
                                        {
                                                disclosureImage
                                        },
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(0, 0, 10, 0)
            };

            //view line
            var BoxView = new BoxView
            {
                BackgroundColor = UIManager.FirstBaseColor,
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(10, 0, 0, 0)
            };

            var boxViewGrid = BoxView;
            // Hides the separator for the first album, so no line appears above the top row.
            boxViewGrid.SetBinding<Album>(BoxView.IsVisibleProperty, a => (object)a.NotFirstOnTheList);

            // Row 0 is a fixed 1-unit strip for the separator and row 1 sizes to its content. The
            // columns hold the thumbnail, the name in a star column that takes the remaining
            // width, and the arrow in 25 units.
            var bodyGrid = new Grid()
            {
                RowDefinitions = {
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },
                        new RowDefinition { Height = GridLength.Auto }
                    },
                ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = ImageSize + 20 },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                        new ColumnDefinition { Width = 25 }
                    },
                ColumnSpacing = 5,
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0, 0, 10, 0)
            };

            // On iOS the separator is never added, but row 0 still reserves its 1 unit.
            if (Device.OS != TargetPlatform.iOS)  //set filler on all columns
                GridEx.AddWithSpan(bodyGrid.Children, boxViewGrid, 0, 0, 1, 3);

            //Set view in grid
            bodyGrid.Children.Add(cvGrid, 0, 1);
            bodyGrid.Children.Add(titleLabelSl, 1, 1);
            bodyGrid.Children.Add(disclosureImageSl, 2, 1);

            View = bodyGrid;
        }

        #endregion
    }
}
