/*
 * Builds the read-only list row that shows one price tier. The bundle text sits on the left, the
 * discount icon and struck-out old price sit in the middle, and the current price sits in an
 * 80-unit column on the right. Every value and visibility flag is bound by name to a PriceTierEx
 * item through the cell's BindingContext. The cell adds a one-unit divider row above the content,
 * which is left empty on iOS.
 */
using MobilePhotoKiosk.Models;
using Xamarin.Forms;

namespace MobilePhotoKiosk.Views
{
    internal class PriceTierListViewCell : ViewCell
    {
        public static int BorderWidth = 1;
        public static Color BorderColor = Color.White;
        public static int RowDistance = 5;
        public static Color BackgroundColor = Color.Transparent;

        /// <summary>
        /// Requested height of the discount icon; with AspectFit the width scales to keep the
        /// image's proportions.
        /// </summary>
        public static int ImageHeight = 20;

        public PriceTierListViewCell()
        {
            // The layout is built once for each cell instance, and ListView then swaps
            // BindingContext as rows are reused.
            View = generateCell();
            // A disabled cell cannot be tapped or selected, so the row is display-only.
            IsEnabled = false;
        }

        private View generateCell()
        {
            var BundleInfo = HelperClass.UIManager.BaseInfoLabel();
            BundleInfo.TextColor = HelperClass.UIManager.MotiveBaseFontColor;
            BundleInfo.VerticalOptions = LayoutOptions.Center;
            // None of the bindings here name a source, so they resolve against the cell's
            // BindingContext, the PriceTierEx item for the row; nameof keeps the paths in step if
            // those properties are renamed.
            BundleInfo.SetBinding(Label.TextProperty, new Binding(nameof(PriceTierEx.BundleInfo)));

            var PriceWithCurrencyInfo = HelperClass.UIManager.BaseInfoLabel(textAlignment: TextAlignment.End);
            PriceWithCurrencyInfo.VerticalOptions = LayoutOptions.Center;
            PriceWithCurrencyInfo.SetBinding(Label.TextProperty, new Binding(nameof(PriceTierEx.PriceWithCurrencyInfo)));
            // The text color is bound as well, so each tier can show its price in its own color.
            PriceWithCurrencyInfo.SetBinding(Label.TextColorProperty, new Binding(nameof(PriceTierEx.PriceTextColor)));

            // Discount icon
            Image iconImage = new Image { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Center, Aspect = Aspect.AspectFit, HeightRequest = ImageHeight, Source = HelperClass.ImageSourceManager.GetImageSource("Discount.png", true)};

            // The icon and the old-price label below bind to the same ShowDisountInfo flag, so
            // they always appear and hide together.
            iconImage.SetBinding(Image.IsVisibleProperty, nameof(PriceTierEx.ShowDisountInfo));

            var OldPriceWithCurrencyInfo = HelperClass.UIManager.StrokeoutHintLabel();
            OldPriceWithCurrencyInfo.TextColor = HelperClass.UIManager.MotiveBaseFontColor;
            OldPriceWithCurrencyInfo.VerticalTextAlignment = TextAlignment.Center;
            OldPriceWithCurrencyInfo.SetBinding(Label.TextProperty, new Binding(nameof(PriceTierEx.OldPriceWithCurrencyInfo)));
            OldPriceWithCurrencyInfo.SetBinding(Label.IsVisibleProperty, nameof(PriceTierEx.ShowDisountInfo));

            // End alignment inside the star column puts the discount info right next to the
            // current price column.
            var PriceStacklayout = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.End, Spacing = 5,
                Children =
                {
                    iconImage,
                    OldPriceWithCurrencyInfo,
                },
                VerticalOptions = LayoutOptions.Center,
            };


            var divisorLine = new BoxView
            {
                BackgroundColor = HelperClass.UIManager.LightSelectorBaseColor,
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 0, 0, 0)
            };
            // Hides the divider for the first item, so only lines between rows are drawn.
            divisorLine.SetBinding(Image.IsVisibleProperty, nameof(PriceTierEx.NotFirstOnTheList));

            // Row 0 is one absolute unit tall for the divider and row 1 takes the rest; the
            // columns are auto-sized for the bundle text, star for the discount stack and 80 for
            // the price.
            var grid = new Grid
            {
                RowDefinitions =
                {
                new RowDefinition {Height = new GridLength(1, GridUnitType.Absolute)},
                new RowDefinition {Height = new GridLength(1, GridUnitType.Star)}
                },
                ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition{Width = new GridLength(1, GridUnitType.Auto) },
                    new ColumnDefinition{Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition{Width = 80 },
                },
                ColumnSpacing = 5,
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };

            // On iOS the divider is never added, but row 0 still reserves its one unit.
            if (Device.RuntimePlatform != Device.iOS)
            {
                grid.Children.AddWithSpan(divisorLine, 0, 0, 1, 3);
            }

            // Add(view, column, row): all content goes in row 1, below the divider row.
            grid.Children.Add(BundleInfo, 0, 1);
            grid.Children.Add(PriceStacklayout, 1, 1);
            grid.Children.Add(PriceWithCurrencyInfo, 2, 1);

            return grid;
        }
    }

}
