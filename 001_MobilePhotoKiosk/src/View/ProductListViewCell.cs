/*
 * Builds the row view for a list that mixes groups and products. Whenever the cell's binding
 * context changes, it throws away its view and builds a new one: the group layout for a Group
 * context and the product layout for anything else. Both layouts use the same four-row,
 * four-column grid. It holds a thumbnail, a name/price/description column, a left bullet, an
 * optional separator line and a right arrow, with each label bound by property name to the
 * context. The static fields are settings shared by every cell and are read each time a view is
 * built, so a change reaches only views built afterwards.
 */
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.ViewModels;
using Platform.Plugin.Core;
using Platform.Service;
using Platform.Service.CommandService;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace MobilePhotoKiosk.View
{
    /// <summary>
    /// Keeps all members from being removed by the Xamarin.Android linker.
    /// </summary>
    [Android.Runtime.Preserve(AllMembers = true)]
    class ProductListViewCell : ViewCell
    {
        /// <summary>
        /// Base unit for the whole layout: thumbnail size, bullet height, grid row heights and the
        /// third column width all derive from it; with 80, the rows come to 1 + 20 + 50 + 10 = 81.
        /// </summary>
        public static int RowHeight = 80;
        public static int BorderWidth = 1;
        public static Color BorderColor = Color.White;
        /// <summary>
        /// Applied to the row view on tap; with the default Transparent, a tap leaves no visible
        /// colour change.
        /// </summary>
        public static Color BackgroundColor = Color.Transparent;

        /// <summary>
        /// Read only by getProductView: when false, the arrow container is not added and the image
        /// and text stacks are added with a different last argument instead.
        /// </summary>
        public static bool ShowArrow = true;
        /// <summary>
        /// Switches the product layout to variant data: a taller thumbnail (RowHeight - 20 instead
        /// of - 40), a BaseInfoLabel name bound to VariantNameResult, the description bound to
        /// VariantDescResult and the discount badge always hidden.
        /// </summary>
        public static bool IsInVariantMode = false;

        /// <summary>
        /// Tapping sets the background to the shared BackgroundColor, and the view model's
        /// ClearBackground event later sets it back to transparent.
        /// </summary>
        protected override void OnTapped()
        {
            base.OnTapped();
            View.BackgroundColor = ProductListViewCell.BackgroundColor;
        }

        /// <summary>
        /// View is null-checked because it is only created once a binding context arrives, so the
        /// event can fire before the cell has a view; the handler captures this cell, so the view
        /// model keeps it reachable while subscribed.
        /// </summary>
        public ProductListViewCell(BaseViewModel viewModel)
        {
            viewModel.ClearBackground += delegate
            {
                if (this.View != null)
                    this.View.BackgroundColor = Color.Transparent;
            };

        }

        /// <summary>
        /// Builds the row for a Group: the same grid as getProductView, but the price is bound to
        /// MinimalGroupPriceWithCurrencyInfo under a fixed prefix, there is no discount badge, and
        /// the arrow is always added.
        /// </summary>
        public Xamarin.Forms.View getGroupView()
        {
            // With RowHeight 80 the thumbnail requests 80 wide by 40 high.
            var Image = new Image
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.End,
                Aspect = Aspect.AspectFit,
                Source = LocalLng.Images[ImageKey.ImagePlaceholder],
                HeightRequest = (ProductListViewCell.RowHeight - 40),
                WidthRequest = ProductListViewCell.RowHeight
            };

            // The expression becomes the binding path ImageSrc, resolved against whatever the
            // cell's binding context is.
            Image.SetBinding(Image.SourceProperty, (Item a) => a.ImageSrc);


            var leftStack = new StackLayout
            {
                Children = 
                {
                    Image
                },
                Margin = new Thickness(0, 10, 0, 0),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.End
            };

            var Name = UIManager.BaseRegularLabel(FontAttributes.None,TextAlignment.Center);
            Name.HorizontalTextAlignment = TextAlignment.Start;
            Name.TextColor = UIManager.FirstBaseFontColor;
            Name.SetBinding(Label.TextProperty, "Name");

            var Desc = UIManager.BaseHintLabel(TextAlignment.Start);
            Desc.VerticalOptions = LayoutOptions.End;
            Desc.TextColor = UIManager.SecondBaseFontColor;
            Desc.SetBinding(Label.TextProperty, "Description");

            var Price = UIManager.BaseInfoLabel(FontAttributes.None,TextAlignment.Center);
            Price.TextColor = UIManager.MotiveBaseFontColor;
            Price.SetBinding(Label.TextProperty, "MinimalGroupPriceWithCurrencyInfo");

            var PricePrefix = UIManager.BaseInfoLabel(FontAttributes.None,TextAlignment.Center);
            PricePrefix.TextColor = UIManager.SecondBaseFontColor;
            // Fixed localised text here, whereas the product layout binds the prefix to the item.
            PricePrefix.Text = LocalLng.Products.PriceFrom;

            var priceStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = 
                {
                    PricePrefix,
                    Price,
                },
                Spacing = 1
            };

            var rightStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Children = 
                {
                    Name,priceStack,Desc
                },
            };
            rightStack.Padding = new Thickness(0, 0, 0, 0);
            rightStack.Spacing = 0;
            rightStack.VerticalOptions = LayoutOptions.End;

            // Height works out to 80 / 2 + 5 = 45 with the default RowHeight; the float cast keeps
            // the fraction for odd heights.
            var Corner_1 = new Image { Aspect = Aspect.AspectFit, WidthRequest = 20, HeightRequest = ((float)RowHeight / 2) + 5, Source = LocalLng.Images[ImageKey.LeftBulletSmall] };
            var ImageContainer = new ContentView { Content = Corner_1, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Center };

            // The negative left padding pulls the bullet 8 units past the container's left edge.
            ImageContainer.Padding = new Thickness(-8, 0, 0, 0);

            var Arrow_Image = new Image { Aspect = Aspect.AspectFit, Source = LocalLng.Images[ImageKey.RightArrow] };

            var RightImageContainer = new StackLayout
            {
                Children = { Arrow_Image },
                VerticalOptions = LayoutOptions.Center
            };

            RightImageContainer.Padding = new Thickness(0, 0, 10, 0);

            var LineView = new BoxView();
            LineView.BackgroundColor = UIManager.DarkSelectorBaseColor;
            LineView.HeightRequest = 1;
            LineView.HorizontalOptions = LayoutOptions.FillAndExpand;
            LineView.VerticalOptions = LayoutOptions.Center;
            LineView.Margin = new Thickness(10, 0, 0, 0);
            // The separator is visible only when NotFirstOnTheList is true, so the first row has
            // no line above it.
            LineView.SetBinding(BoxView.IsVisibleProperty, (Item a) => ((Item)a).NotFirstOnTheList);

            // With RowHeight 80: rows are 1, 20, 50 and 10 high; columns are 25, the remaining
            // width, 100 and 25.
            var Stack = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },
                    new RowDefinition { Height = (Double)(ProductListViewCell.RowHeight / 2.0 - 20) },
                    new RowDefinition { Height = (Double)(ProductListViewCell.RowHeight / 2.0 + 10) },
                    new RowDefinition { Height = 10 }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 25 },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = ProductListViewCell.RowHeight + 20 },
                    new ColumnDefinition { Width = 25 },
                },
                ColumnSpacing = 0,
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0, 0, 10, 0)
            };


            // On iOS the separator is never added.
            if (Device.OS != TargetPlatform.iOS)
                Stack.Children.AddWithSpan(LineView, 0, 0, 1, 4);
            Stack.Children.AddWithSpan(ImageContainer, 0, 2, 1, 1);
            // leftStack and rightStack are added with identical arguments, so they share one area;
            // the thumbnail's End/Start options and the text column's End vertical option place
            // them apart inside it.
            Stack.Children.AddWithSpan(leftStack, 1, 1, 2, 2);
            Stack.Children.AddWithSpan(rightStack, 1, 1, 2, 2);
            Stack.Children.AddWithSpan(RightImageContainer, 3, 1, 2, 1);



            return Stack;

        }

        /// <summary>
        /// Builds the row for any non-Group context; IsInVariantMode and ShowArrow are read now, so
        /// they must be set before the binding context is assigned.
        /// </summary>
        public Xamarin.Forms.View getProductView()
        {
            // Height is 80 - 40 = 40 normally and 80 - 20 = 60 in variant mode, with width 80.
            var Image = new Image
            {
                HorizontalOptions = LayoutOptions.End,
                Aspect = Aspect.AspectFit,
                Source = LocalLng.Images[ImageKey.ImagePlaceholder],
                HeightRequest = (ProductListViewCell.RowHeight - (IsInVariantMode ? 20 : 40)),
                WidthRequest = ProductListViewCell.RowHeight

            };

            Image.SetBinding(Image.SourceProperty, (Item a) => a.ImageSrc);


            var leftStack = new StackLayout
            {
                Children = 
                {
                    Image
                },
                Margin = new Thickness(0, 10, 0, 0),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.End
            };

            // Variant rows use the info label style for the name and bind to the variant
            // properties instead of Name/Description.
            var Name = IsInVariantMode ? UIManager.BaseInfoLabel(FontAttributes.None,TextAlignment.Center) : UIManager.BaseRegularLabel(FontAttributes.None,TextAlignment.Center);
            Name.HorizontalTextAlignment = TextAlignment.Start;
            Name.TextColor = UIManager.FirstBaseFontColor;
            var nameBindingVariable = IsInVariantMode ? "VariantNameResult" : "Name";
            Name.SetBinding(Label.TextProperty, nameBindingVariable);

            var Desc = UIManager.BaseHintLabel(TextAlignment.Start);
            Desc.TextColor = UIManager.SecondBaseFontColor;
            Desc.VerticalOptions = LayoutOptions.End;

            var descBindingVariable = IsInVariantMode ? "VariantDescResult" : "Description";
            Desc.SetBinding(Label.TextProperty, descBindingVariable);

            var ReadyTimeImage = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Aspect = Aspect.AspectFit
            };

            ReadyTimeImage.SetBinding(Image.SourceProperty, "ReadyTimeImageSrc");

            var Price = UIManager.BaseInfoLabel(FontAttributes.None,TextAlignment.Center);
            Price.TextColor = UIManager.MotiveBaseFontColor;
            Price.SetBinding(Label.TextProperty, "MinimalPriceWithCurrencyInfo");

            var PricePrefix = UIManager.BaseInfoLabel(FontAttributes.None,TextAlignment.Center);
            PricePrefix.TextColor = UIManager.SecondBaseFontColor;
            // Bound to the item, so each product can supply its own prefix text.
            PricePrefix.SetBinding(Label.TextProperty, "PricePrefix");

            // Badge height is 80 * 0.18 = 14.4 with the default RowHeight.
            var DiscountImage = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Aspect = Aspect.AspectFit,
                Source = LocalLng.Images[ImageKey.Discount],
                HeightRequest = ProductListViewCell.RowHeight * 0.18,
                Margin = new Thickness(40, 0, 0, 0)
            };

            // In variant mode the badge is hidden outright, so ShowDiscountInfo is never
            // consulted.
            if (!IsInVariantMode)
                DiscountImage.SetBinding(Image.IsVisibleProperty, "ShowDiscountInfo");
            else
                DiscountImage.IsVisible = false;

            var priceStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = 
                {
                    PricePrefix,
                    Price,DiscountImage
                },
                Spacing = 1
            };

            var rightStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Children = 
                {
                    Name,priceStack,Desc
                },


            };
            rightStack.Padding = new Thickness(0, 0, 0, 0);
            rightStack.Spacing = 0;
            rightStack.VerticalOptions = LayoutOptions.End;

            // Bullet height here is RowHeight / 2.0, i.e. 40, which is 5 less than in the group
            // layout.
            var Corner_1 = new Image { Aspect = Aspect.AspectFit, WidthRequest = 20, HeightRequest = (ProductListViewCell.RowHeight / 2.0), Source = LocalLng.Images[ImageKey.LeftBulletSmall] };
            var ImageContainer = new ContentView { Content = Corner_1, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Center };

            ImageContainer.Padding = new Thickness(-8, 0, 0, 0);

            var Arrow_Image = new Image { Aspect = Aspect.AspectFit, Source = LocalLng.Images[ImageKey.RightArrow] };

            var RightImageContainer = new StackLayout
            {
                Children = { Arrow_Image },
                VerticalOptions = LayoutOptions.Center
            };

            RightImageContainer.Padding = new Thickness(0, 0, 10, 0);

            var LineView = new BoxView();
            LineView.BackgroundColor = UIManager.DarkSelectorBaseColor;
            LineView.HeightRequest = 1;
            LineView.HorizontalOptions = LayoutOptions.FillAndExpand;
            LineView.Margin = new Thickness(10, 0, 0, 0);
            // String-path form of the same NotFirstOnTheList binding used in the group layout.
            LineView.SetBinding(BoxView.IsVisibleProperty, "NotFirstOnTheList");

            var Stack = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },
                    new RowDefinition { Height = (Double)(ProductListViewCell.RowHeight / 2.0 - 20) },
                    new RowDefinition { Height = (Double)(ProductListViewCell.RowHeight / 2.0 + 10) },
                    new RowDefinition { Height = 10 }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 25 },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = ProductListViewCell.RowHeight + 20 },
                    new ColumnDefinition { Width = 25 },
                },
                ColumnSpacing = 0,
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0, 0, 10, 0)
            };

            if (Device.OS != TargetPlatform.iOS)
                Stack.Children.AddWithSpan(LineView, 0, 0, 1, 4);
            Stack.Children.AddWithSpan(ImageContainer, 0, 2, 1, 1);

            // Without the arrow, the image and text stacks are added with a last argument of 3
            // instead of 2, and RightImageContainer is left out.
            if(ShowArrow)
            {
                Stack.Children.AddWithSpan(leftStack, 1, 1, 2, 2);
                Stack.Children.AddWithSpan(rightStack, 1, 1, 2, 2);
                Stack.Children.AddWithSpan(RightImageContainer, 3, 1, 2, 1);
            }
            else
            {
                Stack.Children.AddWithSpan(leftStack, 1, 1, 2, 3);
                Stack.Children.AddWithSpan(rightStack, 1, 1, 2, 3);
            }




                return Stack;

        }

        /// <summary>
        /// The whole view is rebuilt on every context change, so a recycled cell switches between
        /// group and product layout; a null context falls through to the product layout.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            var item = this.BindingContext;

            if (item is Group)
                this.View = this.getGroupView();
            else
                this.View = this.getProductView();
        }

    }
}
