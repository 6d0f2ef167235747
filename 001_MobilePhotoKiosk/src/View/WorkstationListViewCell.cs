/*
 * Builds a fixed row for a workstation list: a bordered thumbnail, a name label and a right-arrow
 * image in a three-column grid, bound by property name to the cell's context. The view is created
 * once in the constructor, and only its bindings follow the item.
 */
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.ViewModels;
using Platform.Service;
using System;
using Xamarin.Forms;

namespace MobilePhotoKiosk.View
{
    [Android.Runtime.Preserve(AllMembers = true)]
    class WorkstationListViewCell : ViewCell
    {
        /// <summary>
        /// Used for the thumbnail's width and height and for the first column width.
        /// </summary>
        public static int ImageSize = 60;
        public static int BorderWidth = 1;
        public static Color BorderColor = Color.White;
        public static int RowDistance = 5;

        public static Color BackgroundColor = Color.Transparent;

        protected override void OnTapped()
        {
            base.OnTapped();
            View.BackgroundColor = WorkstationListViewCell.BackgroundColor;
        }

        /// <summary>
        /// Resets the tap highlight when the view model raises ClearBackground.
        /// </summary>
        private void OnClearBackground(object sender,EventArgs e)
        {
            (View).BackgroundColor=Color.Transparent;;
        }

        public WorkstationListViewCell(MainViewModel viewModel)
        {
            // The subscription captures this cell, so the view model keeps it reachable while
            // subscribed.
            viewModel.ClearBackground += OnClearBackground;

            var image = new Image { Aspect = Aspect.AspectFit, WidthRequest = ImageSize, HeightRequest = ImageSize };
            image.SetBinding(Image.SourceProperty, "ImageSrc");
            // The ContentView is padded by BorderWidth on a BorderColor background, which shows as
            // a frame around the image.
            var imageFrame = new ContentView { Content = image, Padding = BorderWidth, BackgroundColor = BorderColor, VerticalOptions = LayoutOptions.Center };

            var nameLabel = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Start);
            nameLabel.TextColor = UIManager.FirstBaseFontColor;
            nameLabel.VerticalOptions = LayoutOptions.Center;
            nameLabel.SetBinding(Label.TextProperty, "Name");

            var disclosureImage = new Image
            {
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.Center,
                Source = ImageSourceManager.GetImageSource("rightArrow.png")
            };

            // The first column is 60 + 2 * 1 = 62, fitting the image plus its border on both
            // sides; the padding is 10 horizontally and RowDistance (5) vertically.
            var grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = ImageSize + 2 * BorderWidth },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = 25 }
                },
                ColumnSpacing = 10,
                Padding = new Thickness(10, RowDistance)
            };
            grid.Children.Add(imageFrame, 0, 0);
            grid.Children.Add(nameLabel, 1, 0);
            grid.Children.Add(disclosureImage, 2, 0);
            View = grid;
        }

    }
}
