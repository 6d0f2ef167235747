/*
 * A non-selectable list row for one PriceTierEx. The bundle text sits on the left, the discount
 * icon and struck-out old price in the middle, and the price on the right. A thin separator line
 * above the row shows only when NotFirstOnTheList is true. All values come from bindings, so one
 * cell layout serves every tier that the list assigns as BindingContext. The static fields are
 * shared by every instance.
 */
using Android.Runtime;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.Models;
using Xamarin.Forms;
using XLabs.Forms.Controls;

namespace MobilePhotoKiosk.Views
{
  [Preserve(AllMembers = true)]
  class PriceTierListViewCell : ViewCell
  {
    /// <summary>
    /// Static, so a change affects every cell built afterwards; ImageHeight, for example, is read
    /// only while the cell is being built.
    /// </summary>
    public static int BorderWidth = 1;
    public static Color BorderColor = Color.White;
    public static int RowDistance = 5;
    public static Color BackgroundColor = Color.Transparent;

    public static int ImageHeight = 20;

    public PriceTierListViewCell()
    {
      View = generateCell();
      // A disabled ViewCell cannot be selected or tapped, so the row only displays data.
      IsEnabled = false;
    }

    private Xamarin.Forms.View generateCell()
    {
      var product = UIManager.BaseInfoLabel();
      product.TextColor = UIManager.MotiveBaseFontColor;
      product.VerticalOptions = LayoutOptions.Center;
      product.SetBinding<PriceTierEx>(Label.TextProperty, p => p.BundleInfo);

      var countOfUnitEx = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.End);
      countOfUnitEx.VerticalOptions = LayoutOptions.Center;
      countOfUnitEx.SetBinding<PriceTierEx>(Label.TextProperty, p => p.PriceWithCurrencyInfo);

      // The price colour is bound too, so each tier can set its own price text colour.
      countOfUnitEx.SetBinding<PriceTierEx>(Label.TextColorProperty, p => p.PriceTextColor);

      var discountImage = new Image{HorizontalOptions = LayoutOptions.Start,
                                    VerticalOptions = LayoutOptions.Center,
                                    Aspect = Aspect.AspectFit,
                                    HeightRequest = ImageHeight,
                                    Source = ImageSourceManager.GetImageSource("Discount.png", true)};
      // The discount icon and the old price are both tied to ShowDisountInfo, so they appear and
      // disappear together.
      discountImage.SetBinding<PriceTierEx>(Image.IsVisibleProperty, p => p.ShowDisountInfo);

      var oldprice = UIManager.StrokeoutHintLabel();
      oldprice.TextColor = UIManager.MotiveBaseFontColor;
      oldprice.VerticalTextAlignment = TextAlignment.Center;
      oldprice.SetBinding<PriceTierEx>(ExtendedLabel.TextProperty, p => p.OldPriceWithCurrencyInfo);
      oldprice.SetBinding<PriceTierEx>(ExtendedLabel.IsVisibleProperty, p => p.ShowDisountInfo);

      var priceinfo = new StackLayout()
      {
        Orientation = StackOrientation.Horizontal,
        HorizontalOptions = LayoutOptions.End,
        Spacing=5
      };
      priceinfo.Children.Add(discountImage);
      priceinfo.Children.Add(oldprice);
      priceinfo.VerticalOptions = LayoutOptions.Center;

      var cellLine = new BoxView();
      cellLine.BackgroundColor = UIManager.LightSelectorBaseColor;
      cellLine.HeightRequest = 1;
      cellLine.HorizontalOptions = LayoutOptions.FillAndExpand;
      cellLine.Margin = new Thickness(0,0,0,0);
      // A string path binding: the first row shows no separator line above it.
      cellLine.SetBinding(VisualElement.IsVisibleProperty, "NotFirstOnTheList");

      // Row 0 is a 1-pixel strip for the separator, and row 1 holds the content. The columns are
      // sized to the product text, the remaining width for the discount details, and a fixed 80
      // units for the price.
      var content = new Grid
      {
        RowDefinitions = new RowDefinitionCollection
        {
          new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },
          new RowDefinition()
        },
        ColumnDefinitions = new ColumnDefinitionCollection
        {
          new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto)},
          new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)},
          new ColumnDefinition { Width = 80}
        },
        ColumnSpacing = 5,
        RowSpacing = 0,
        HorizontalOptions = LayoutOptions.FillAndExpand,
      };
      // On iOS no separator is added, so the 1-pixel row stays empty there.
      if (Device.RuntimePlatform != Device.iOS) content.Children.AddWithSpan(cellLine, 0, 0, 1, 3);
      content.Children.Add(product, 0, 1);
      // The discount details sit in the star column, aligned to its end, so they sit right next to
      // the price column.
      content.Children.Add(priceinfo, 1, 1);
      content.Children.Add(countOfUnitEx, 2, 1);

      return content;
    }
  }
}
