/*
 * A list cell shows one basket entry and rebuilds its whole view each time its binding context
 * changes. OnBindingContextChanged casts the context to BasketItem and picks one of two layouts by
 * IsObligatoryElement. It sets the row Height to match and assigns the built layout to View. Both
 * builders bind labels and images to property paths read from that BasketItem. The photo layout
 * also sends taps on its close, add and subtract images to commands on the view model given to the
 * constructor, passing the current item. The static sizing fields drive the child sizes of both
 * layouts and the row heights.
 */
using System;
using Android.Runtime;

namespace MobilePhotoKiosk.View
{
    using MobilePhotoKiosk.Models;
    using MobilePhotoKiosk.ViewModels;
    using Xamarin.Forms;

    /// <summary>
    /// Tells the Xamarin linker to keep all members of this class in the Android build.
    /// </summary>
    [Preserve(AllMembers = true)]
    class BasketListViewCell : ViewCell
    {
        /// <summary>
        /// The view model may be null; the tap handlers call it through null-conditional access, so
        /// taps then do nothing.
        /// </summary>
        BasketPreviewViewModel ViewModel { get; set; }

        public BasketListViewCell(BasketPreviewViewModel viewModel)
        {
            this.ViewModel = viewModel;
        }

        /// <summary>
        /// Base unit for most sizes. With 80, the thumbnail is 80x80, the status and discount icons
        /// are 20, the close icon is 24, and the quantity buttons are 28 (32 on iOS). The first
        /// column is 90 wide and the rows are 95 (photo) or 58 (obligatory). It is public and
        /// static, so a change affects every cell.
        /// </summary>
        public static int ImageSize = 80;
        public static int BorderWidth = 1;
        public static Color BorderColor = Color.White;
        /// <summary>
        /// Vertical padding above and below the image wrappers; it is also added twice into each
        /// row Height.
        /// </summary>
        public static int RowDistance = 5;

        /// <summary>
        /// Builds the layout for a photo item. An outer grid holds the divider and the status icon
        /// on the left, with an inner grid on the right. That inner grid holds the thumbnail, the
        /// quantity buttons, the text row and the close icon.
        /// </summary>
        public View getPhotoElement()
        {
            Image contentElement = new Image
            {
                HorizontalOptions = LayoutOptions.End,
                BackgroundColor = Color.White,
                Aspect = Aspect.AspectFit
            };

            // nameof yields only member names, so the path is the string
            // "Photo.Thumbnail.ImageSource", resolved against the BasketItem context.
            contentElement.SetBinding(Image.SourceProperty, new Binding(nameof(BasketItem.Photo) + "." + nameof(MelnoLia.Platform.Core.Photo.Thumbnail) + "." + nameof(MelnoLia.Platform.Core.Image.ImageSource)));
            contentElement.HeightRequest = contentElement.WidthRequest = ImageSize;

            StackLayout contentWrapper = new StackLayout()
            {
                Children = { contentElement },
                Padding = new Thickness(0, RowDistance, 10, RowDistance),
            };

            Image readyTimeIndicatorImg = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Aspect = Aspect.AspectFit,
            };
            
            // Resolves "Product.ReadyTimeImageSrc" on the item; the icon is ImageSize * 0.25
            // square.
            readyTimeIndicatorImg.SetBinding(Image.SourceProperty, new Binding(nameof(BasketItem.Product) + "." + nameof(Platform.Service.CommandService.Product.ReadyTimeImageSrc)));
            readyTimeIndicatorImg.HeightRequest = readyTimeIndicatorImg.WidthRequest = ImageSize * 0.25;
                        
            StackLayout readyTimeIndicator = new StackLayout
            {
                Children = { readyTimeIndicatorImg },
                Spacing=2,
                Orientation=StackOrientation.Vertical
            };

            Label productLabel = HelperClass.UIManager.BaseInfoLabel();
            productLabel.TextColor = HelperClass.UIManager.FirstBaseFontColor;
            productLabel.MaxLines = 1;
            productLabel.SetBinding(Label.TextProperty, new Binding(nameof(BasketItem.Product) + "." + nameof(Platform.Service.CommandService.Item.Name)));

            Label productInfoLabel = HelperClass.UIManager.BaseHintLabel();
            productInfoLabel.LineBreakMode = LineBreakMode.TailTruncation;
            productInfoLabel.TextColor = HelperClass.UIManager.SecondBaseFontColor;
            productInfoLabel.MaxLines = 1;
            productInfoLabel.SetBinding(Label.TextProperty, new Binding(nameof(BasketItem.Product) + "." + nameof(Platform.Service.CommandService.Item.Description)));

            Label productPriceWithCurrencyLabel = HelperClass.UIManager.BaseInfoLabel();
            productPriceWithCurrencyLabel.TextColor = HelperClass.UIManager.MotiveBaseFontColor;
            // Binds straight to the item's PriceWithCurrency with no nested path.
            productPriceWithCurrencyLabel.SetBinding(Label.TextProperty, nameof(BasketItem.PriceWithCurrency));

            Image discountImg = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Aspect = Aspect.AspectFit,               
                HeightRequest=ImageSize * 0.25,                
                Source= HelperClass.ImageSourceManager.GetImageSource("Discount.png",true),
            };
            // The discount image has a fixed source and is shown only while ShowDiscountInfo is
            // true.
            discountImg.SetBinding(Image.IsVisibleProperty, nameof(BasketItem.ShowDiscountInfo));

            StackLayout priceWithIndicator = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { productPriceWithCurrencyLabel, discountImg } };

            StackLayout fullHorizontalLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { productLabel, productInfoLabel, priceWithIndicator },
                Padding = new Thickness(0, 0, 20, 0),
                Spacing = 3,
                VerticalOptions = LayoutOptions.Center
            };

            Image closeImg = new Image
            {
                Source = HelperClass.ImageSourceManager.GetImageSource(HelperClass.ImageSourceManager.Close),  
                HorizontalOptions = LayoutOptions.End,
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.End,
                HeightRequest = (int)(ImageSize * 0.3),
                Margin = new Thickness(0, 0, 0, 0)
            };

            // The lambda reads BindingContext when the tap happens, not when the cell is built.
            // The cast to BasketItem throws if the context is some other type.
            Command removeCommand = new Command(() =>
            {
                ViewModel?.RemoveCommand.Execute((BasketItem)BindingContext);
            });

            TapGestureRecognizer removeTapRecognizer = new TapGestureRecognizer()
            {
                Command = removeCommand
            };
            closeImg.GestureRecognizers.Add(removeTapRecognizer);

            Image quantityAddBtn = new Image
            {
                Source = HelperClass.ImageSourceManager.GetImageSource(HelperClass.ImageSourceManager.QuantityAddIcon),
                HorizontalOptions = LayoutOptions.End,
                Aspect = Aspect.AspectFit,
            };

            // The quantity buttons scale with the platform: (int)(80 * 0.35) = 28 elsewhere and
            // (int)(80 * 0.4) = 32 on iOS.
            var sizeDivider = 0.35f;
            if (Device.RuntimePlatform == Device.iOS) sizeDivider = 0.4f;

            quantityAddBtn.HeightRequest = (int)(ImageSize * sizeDivider);

            // Once the cell's context reaches this image, the binding to QuantityAddImage replaces
            // the icon set in the initializer.
            quantityAddBtn.SetBinding(Image.SourceProperty, nameof(BasketItem.QuantityAddImage));

            Command quantityAddCommand = new Command(() =>
            {
                ViewModel?.AddQuantityCommand.Execute((BasketItem)BindingContext);
            });

            TapGestureRecognizer quantityAddTapRecognizer = new TapGestureRecognizer()
            {
                Command = quantityAddCommand
            };
            quantityAddBtn.GestureRecognizers.Add(quantityAddTapRecognizer);

            #region quantity part
            Image quantityRemoveBtn = new Image
            {
                Source = HelperClass.ImageSourceManager.GetImageSource(HelperClass.ImageSourceManager.QuantitySubsIcon),
                HorizontalOptions = LayoutOptions.Start,
                Aspect = Aspect.AspectFit,
            };

            quantityRemoveBtn.HeightRequest = (int)(ImageSize * sizeDivider);

            // As with the add button, the bound QuantitySubsImage replaces the initial subtract
            // icon.
            quantityRemoveBtn.SetBinding(Image.SourceProperty, nameof(BasketItem.QuantitySubsImage));

            Command quantitySubCommand = new Command(() =>
            {
                ViewModel?.SubQuantityCommand.Execute((BasketItem)BindingContext);
            });

            TapGestureRecognizer quantitySubTaprecognizer = new TapGestureRecognizer()
            {
                Command = quantitySubCommand
            };
            quantityRemoveBtn.GestureRecognizers.Add(quantitySubTaprecognizer);

            StackLayout quantityLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { quantityRemoveBtn, quantityAddBtn },
                Spacing = 0,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.End
            };

            #endregion

            // Three equal star columns and two equal star rows. The thumbnail sits top-left, the
            // quantity buttons top-right, and the text row starts in the second row. The close
            // icon is in the last column of the second row.
            var fullContentWrapper = new Grid
            {
                ColumnDefinitions =
                    {
                        new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                        new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                        new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)}
                    },
                RowDefinitions =
                    {
                        new RowDefinition {Height = new GridLength(1, GridUnitType.Star)},
                        new RowDefinition {Height = new GridLength(1, GridUnitType.Star)}
                    },
                ColumnSpacing = 0,
                RowSpacing = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 5, 0, 10)
            };

            fullContentWrapper.Children.Add(contentWrapper, 0, 0);
            fullContentWrapper.Children.AddWithSpan(quantityLayout, 2, 0, 2, 1);
            fullContentWrapper.Children.AddWithSpan(fullHorizontalLayout, 0, 1, 1, 3);
            fullContentWrapper.Children.Add(closeImg, 2, 1);

            BoxView productBoundDivider = new BoxView
            {
                BackgroundColor = HelperClass.UIManager.FirstBaseColor,
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // The source is set to the BasketItem present at build time instead of the inherited
            // context. NotFirstOnTheList then decides whether the separator line above this row
            // shows. Image.IsVisibleProperty is the inherited VisualElement property, so it
            // applies to the BoxView.
            productBoundDivider.SetBinding(Image.IsVisibleProperty, new Binding(nameof(BasketItem.NotFirstOnTheList), mode: BindingMode.Default, source: (BasketItem)BindingContext));

            // Device.OnPlatform takes its values in iOS, Android, WinPhone order, so the vertical
            // padding is 0 on iOS and 10 elsewhere.
            int space = Device.OnPlatform<int>(0, 10, 10);

            // Row 0 is a fixed 1-unit strip for the divider, and row 1 sizes to the content.
            // Column 0 is ImageSize + 10 wide, so the status icon column lines up with the
            // obligatory layout's image column.
            Grid final = new Grid
            {
                RowDefinitions =
                    {
                        new RowDefinition {Height = new GridLength(1, GridUnitType.Absolute)},
                        new RowDefinition {Height = GridLength.Auto}
                    },
                ColumnDefinitions =
                    {
                        new ColumnDefinition {Width = ImageSize+10},
                        new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)}
                    },
                ColumnSpacing = 5,
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10, space, 10, space)
            };

            // The divider is added only off iOS, so iOS rows have no separator and an empty 1-unit
            // top row.
            if (Device.RuntimePlatform != Device.iOS) final.Children.AddWithSpan(productBoundDivider, 0, 0, 1, 2);

            final.Children.Add(readyTimeIndicator, 0, 1);
            final.Children.Add(fullContentWrapper, 1, 1);

            return final;
        }

        /// <summary>
        /// Builds the layout for an obligatory item: an 80x40 product image beside name,
        /// description and price labels. There are no quantity, close or discount controls, so no
        /// commands are wired here.
        /// </summary>
        public View getObligatoryElement()
        {
            Image imgElement = new Image
            {
                HorizontalOptions = LayoutOptions.End,
                BackgroundColor = Color.Transparent,
                Aspect = Aspect.AspectFit
            };
            imgElement.SetBinding(Image.SourceProperty, new Binding(nameof(BasketItem.Product) + "." + nameof(Platform.Service.CommandService.Item.ImageSrc)));
            imgElement.WidthRequest = ImageSize;
            // Integer division gives 80 / 2 = 40, a 2:1 image box.
            imgElement.HeightRequest = ImageSize / 2;

            StackLayout contentWrapper = new StackLayout
            {
                Children = { imgElement },
                Padding = new Thickness(0, RowDistance, 10, RowDistance)
            };

           
            Label productLabel = HelperClass.UIManager.BaseInfoLabel();
            productLabel.TextColor = HelperClass.UIManager.FirstBaseColor;
            productLabel.SetBinding(Label.TextProperty, new Binding(nameof(BasketItem.Product) + "." + nameof(Platform.Service.CommandService.Item.Name)));

            Label productInfoLabel= HelperClass.UIManager.BaseHintLabel();
            productInfoLabel.LineBreakMode = LineBreakMode.TailTruncation;
            // Both text labels use FirstBaseColor here, unlike the font colors of the photo
            // layout.
            productInfoLabel.TextColor = HelperClass.UIManager.FirstBaseColor;
            productInfoLabel.SetBinding(Label.TextProperty, new Binding(nameof(BasketItem.Product) + "." + nameof(Platform.Service.CommandService.Item.Description)));

            Label productPriceWithCurrencyLabel = HelperClass.UIManager.BaseInfoLabel();
            productPriceWithCurrencyLabel.TextColor = HelperClass.UIManager.MotiveBaseFontColor;
            productPriceWithCurrencyLabel.SetBinding(Label.TextProperty, new Binding(nameof(BasketItem.PriceWithCurrency)));

            StackLayout fullHorizontalLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { productLabel, productInfoLabel, productPriceWithCurrencyLabel },
                Padding = new Thickness(0, 0, 20, 0),
                Spacing = 1,
                VerticalOptions = LayoutOptions.Center
            };

            BoxView productBoundDivider = new BoxView
            {
                BackgroundColor = HelperClass.UIManager.FirstBaseColor,
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            // As in the photo layout, visibility follows NotFirstOnTheList on the item captured at
            // build time.
            productBoundDivider.SetBinding(Image.IsVisibleProperty, new Binding(nameof(BasketItem.NotFirstOnTheList), mode: BindingMode.Default, source: (BasketItem)BindingContext));

            // Uses the same column widths as the photo layout, but with a fixed vertical padding
            // of 5 on every platform.
            Grid final = new Grid
            {
                RowDefinitions =
                    {
                        new RowDefinition {Height = new GridLength(1, GridUnitType.Absolute)},
                        new RowDefinition {Height = GridLength.Auto}
                    },
                ColumnDefinitions =
                    {
                        new ColumnDefinition {Width = (double)(BasketListViewCell.ImageSize+10)},
                        new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)}
                    },
                ColumnSpacing = 5,
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10, 5, 10, 5)
            };

            // Device.OS is an older platform check; here it gives the same iOS exclusion as in the
            // photo layout.
            if (Device.OS != TargetPlatform.iOS) final.Children.AddWithSpan(productBoundDivider, 0, 0, 1, 2);

            final.Children.Add(contentWrapper, 0, 1);
            final.Children.Add(fullHorizontalLayout, 1, 1);

            return final;
        }

        /// <summary>
        /// The cell is rebuilt each time a context is assigned, so reused cells get fresh views and
        /// fresh command closures for the new item.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            object product = BindingContext;

            // A null context leaves the previous View and Height as they were.
            if (product == null)
                return;

            try
            {
                // A context that is not a BasketItem makes this cast throw, which sends control to
                // the catch block.
                if (((BasketItem)this.BindingContext).IsObligatoryElement)
                {
                    // With the defaults: 80 * 0.6 + 5 * 2 = 58.
                    Height = ImageSize * 0.6 + RowDistance * 2;
                    View = getObligatoryElement();
                }
                else
                {
                    // With the defaults: 80 + 5 + 5 * 2 = 95, matching the 80-unit thumbnail plus
                    // its padding.
                    Height = ImageSize + 5 + RowDistance * 2;
                    View = getPhotoElement();
                }
            }
            catch (Exception ex)
            {
                // The exception is written to the console and then swallowed; Height is not set on
                // this path.
                Console.WriteLine(ex);
                // Falls back to the photo layout, keeping whatever Height the cell already had.
                View = getPhotoElement();
            }
        }
    }
}
