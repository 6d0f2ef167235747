/*
 * Builds the list row for one basket entry and rebuilds it whenever the cell gets a new item. It
 * checks whether the bound BasketItem is an obligatory element, sets the row height, and builds
 * either a compact obligatory layout or a full photo layout in code. Both layouts get their
 * content from bindings resolved against the bound item, which the child views inherit from the
 * cell. Taps on the delete and quantity images go to commands on the BasketPreviewViewModel given
 * to the constructor, with the bound item as the argument. The static size values feed every
 * layout and height calculation.
 */
using System;
using System.Windows.Input;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.Models;
using MobilePhotoKiosk.ViewModels;
using Xamarin.Forms;

namespace MobilePhotoKiosk.View
{
    internal class BasketListViewCell : ViewCell
    {
        /// <summary>
        /// Base edge length for the thumbnail. The other image sizes, the first column width
        /// (ImageSize + 10 = 90) and the row heights in OnBindingContextChanged all come from it.
        /// These statics are shared by every cell, so changing one affects each cell built
        /// afterwards.
        /// </summary>
        static public int ImageSize = 80;
        public static int BorderWidth = 1;
        public static Color BorderColor = Color.White;
        /// <summary>
        /// Vertical padding above and below the thumbnail stack, which is why it is counted twice
        /// in each row height.
        /// </summary>
        public static int RowDistance = 5;

        /// <summary>
        /// Source of the remove and quantity commands. When it is null, taps do nothing because of
        /// the null-conditional calls.
        /// </summary>
        private BasketPreviewViewModel ViewModel { get; set; }


        /// <summary>
        /// Only stores the view model. The visual tree is built later, in OnBindingContextChanged,
        /// once an item is bound.
        /// </summary>
        public BasketListViewCell(BasketPreviewViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        /// <summary>
        /// Builds the photo product layout. The thumbnail sits in a fixed-width left column. On the
        /// right, a grid holds the ready-time icon, name, extra info, price with discount badge,
        /// quantity buttons and delete button. A label and entry row below it is shown only for
        /// products that take text.
        /// </summary>
        public Xamarin.Forms.View getPhotoElement()
        {
            var Image = new Image { HorizontalOptions = LayoutOptions.End, BackgroundColor = Color.White, Aspect = Aspect.AspectFill };
            Image.SetBinding(Image.SourceProperty, new Binding(@"Photo.Thumbnail.ImageSource"));
            // Square thumbnail of ImageSize (80 by default). AspectFill crops the picture to fill
            // the square.
            Image.WidthRequest = Image.HeightRequest = ImageSize;
            var StackLayout1 = new StackLayout();
            StackLayout1.Children.Add(Image);
            StackLayout1.Padding = new Thickness(0, RowDistance, 10, RowDistance);
            var readyTimeImage = new Image { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Start, Aspect = Aspect.AspectFit };
            readyTimeImage.SetBinding(Image.SourceProperty, new Binding(@"Product.ReadyTimeImageSrc"));
            // A quarter of ImageSize, 20 with the default of 80.
            readyTimeImage.WidthRequest = readyTimeImage.HeightRequest = ImageSize * 0.25;

            var readyTimeContainer = new StackLayout() { Spacing = 2, Orientation = StackOrientation.Horizontal};

            readyTimeContainer.Children.Add(readyTimeImage);

            var productName = UIManager.BaseInfoLabel(FontAttributes.None);

            productName.TextColor = UIManager.FirstBaseFontColor;
            // Limited to one line; the row height computed in OnBindingContextChanged has no room
            // for growth.
            productName.MaxLines = 1;
            productName.SetBinding(Label.TextProperty, new Binding("Product.Name"));
            var basketAddInfo = UIManager.BaseHintLabel();

            basketAddInfo.LineBreakMode = LineBreakMode.NoWrap;
            basketAddInfo.TextColor = UIManager.SecondBaseFontColor;
            basketAddInfo.MaxLines = 1;
            basketAddInfo.SetBinding(Label.TextProperty, new Binding("BasketAddInfo"));


            var price = UIManager.BaseInfoLabel(FontAttributes.None);

            price.TextColor = UIManager.MotiveBaseFontColor;
            price.SetBinding(Label.TextProperty, new Binding("PriceWithCurrency"));
            var discountImage = new Image { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Start, Aspect = Aspect.AspectFit };

            // Only the height is set, so the width follows from AspectFit and the image's
            // proportions.
            discountImage.HeightRequest = ImageSize * 0.25;
            discountImage.Source = ImageSourceManager.GetImageSource("Discount.png");
            // The badge image is fixed and only its visibility is bound, so it appears only when
            // ShowDiscountInfo is true.
            discountImage.SetBinding(Image.IsVisibleProperty, new Binding("ShowDiscountInfo"));
            var priceStack = new StackLayout() { Orientation = StackOrientation.Horizontal };

            priceStack.Children.Add(price);
            priceStack.Children.Add(discountImage);

            var varBasket = new StackLayout() { Orientation = StackOrientation.Vertical };
            varBasket.Children.Add(productName);
            varBasket.Children.Add(basketAddInfo);
            varBasket.Children.Add(priceStack);
            varBasket.Padding = new Thickness(0, 0, 20, 0);
            varBasket.Spacing = 3;
            varBasket.VerticalOptions = LayoutOptions.Center;
                      
            var NoCardLabel = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Center);
            NoCardLabel.VerticalTextAlignment = TextAlignment.Center;
            NoCardLabel.VerticalOptions = LayoutOptions.Center;
            NoCardLabel.LineBreakMode = LineBreakMode.NoWrap;
            NoCardLabel.TextColor = UIManager.SecondBaseFontColor;
            NoCardLabel.MaxLines = 1;
            // Static localized text, not a binding, so it is the same for every item.
            NoCardLabel.Text = (string)LocalLng.Basket.TextLabel;


       

            var NoCardEntry = new Entry() { Keyboard = Keyboard.Create(KeyboardFlags.CapitalizeSentence), FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry)), PlaceholderColor = UIManager.SecondBaseFontColor, TextColor = UIManager.FirstBaseColor, ReturnType = ReturnType.Done, HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.White};

            NoCardEntry.SetBinding(Entry.PlaceholderProperty, new Binding("Product.PromptText"));
            // Entry.Text binds two-way by default, so text the user types is written back to the
            // item's ProductText.
            NoCardEntry.SetBinding(Entry.TextProperty, new Binding("ProductText"));
            NoCardEntry.Text = "test";

            var noCardStack = new StackLayout() { Orientation = StackOrientation.Horizontal };
            noCardStack.Children.Add(NoCardLabel);
            noCardStack.Children.Add(NoCardEntry);
            noCardStack.Padding = new Thickness(0, 0, 10, 0);
            noCardStack.Spacing = 3;
            noCardStack.VerticalOptions = LayoutOptions.Fill;

            // The whole label and entry row is hidden unless Product.HasText is true. This matches
            // the extra 40 added to the row height in that case.
            noCardStack.SetBinding(Entry.IsVisibleProperty, new Binding("Product.HasText"));

            var DeleteImage = new Image { HorizontalOptions = LayoutOptions.End, Aspect = Aspect.AspectFit, VerticalOptions = LayoutOptions.End };
            DeleteImage.SetBinding(Image.SourceProperty, new Binding(@"CloseImage"));
            // (int)(80 * 0.3) = 24 with the default size.
            DeleteImage.WidthRequest = DeleteImage.HeightRequest = (int)(ImageSize * 0.3);
            DeleteImage.Margin = new Thickness(0, 0, 0, 0);

            // The lambda reads BindingContext at tap time, so a reused cell acts on the item it
            // currently shows. The cast throws if the context is not a BasketItem.
            var removeTapGestureRecognizer = new TapGestureRecognizer() {Command = new Command(() => {ViewModel?.RemoveCommand.Execute((BasketItem)BindingContext);})};
            DeleteImage.GestureRecognizers.Add(removeTapGestureRecognizer);

            var quantityAddImage = new Image { HorizontalOptions = LayoutOptions.End, Aspect = Aspect.AspectFill };
            quantityAddImage.SetBinding(Image.SourceProperty, new Binding(@"QuantityAddImage"));
            // Height factor for the plus and minus images: (int)(80 * 0.35) = 28 by default, or
            // (int)(80 * 0.4) = 32 on iOS.
            float imageHeightMultiplier = 0.35f;
            if (Device.RuntimePlatform == Device.iOS)
            {
                imageHeightMultiplier = 0.4f;
            }
            quantityAddImage.HeightRequest = (int)(ImageSize * imageHeightMultiplier);
            // Same pattern as the delete tap, forwarding the current item to AddQuantityCommand.
            var picTapGestureRecognizer = new TapGestureRecognizer() {Command = new Command(() => { ViewModel?.AddQuantityCommand.Execute((BasketItem)BindingContext); })};
            quantityAddImage.GestureRecognizers.Add(picTapGestureRecognizer);

            var quantitySubsImage = new Image { HorizontalOptions = LayoutOptions.Start, Aspect = Aspect.AspectFill };
            quantitySubsImage.SetBinding(Image.SourceProperty, new Binding(@"QuantitySubsImage"));
            quantitySubsImage.HeightRequest = (int)(ImageSize * imageHeightMultiplier);
            // Forwards the current item to SubQuantityCommand.
            var subTapGestureRecognizer = new TapGestureRecognizer() { Command = new Command(() => { ViewModel?.SubQuantityCommand.Execute((BasketItem)BindingContext); }) };
            quantitySubsImage.GestureRecognizers.Add(subTapGestureRecognizer);

            var subAddStack = new StackLayout() {Orientation = StackOrientation.Horizontal };
            subAddStack.Children.Add(quantitySubsImage);
            subAddStack.Children.Add(quantityAddImage);
            subAddStack.Spacing = 0;
            subAddStack.VerticalOptions = LayoutOptions.Start;
            subAddStack.HorizontalOptions = LayoutOptions.End;

  
            // Inner grid with an Auto-width and a Star-width column and an Auto-height and a
            // Star-height row. Children are placed through the AddWithSpan helper together with
            // plain Add calls.
            var grid = new Grid
            {
                ColumnDefinitions ={
                    new ColumnDefinition{ Width = new GridLength(1, GridUnitType.Auto)},
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)},
                },
                RowDefinitions = {
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto)},
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star)},
                },
                ColumnSpacing = 0,
                RowSpacing = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 5, 0, 10)

            };

            grid.Children.Add(readyTimeContainer, 0, 0);
            grid.Children.AddWithSpan(subAddStack, 2, 0, 2, 1);
            grid.Children.AddWithSpan(varBasket, 0, 1, 1, 3);
            grid.Children.Add(DeleteImage, 2, 1);

            // One-unit line above the row, shown only when NotFirstOnTheList is true, so the first
            // entry has no line on top.
            var seperatedLineView = new BoxView() { BackgroundColor = UIManager.FirstBaseColor, HeightRequest = 1, HorizontalOptions = LayoutOptions.FillAndExpand };

            seperatedLineView.SetBinding(BoxView.IsVisibleProperty, new Binding("NotFirstOnTheList"));

            // Device.OnPlatform takes the iOS, Android and Windows Phone values in that order. The
            // vertical padding is 0 on iOS, 2 on Android and 10 on Windows Phone.
            var productTopDistance = Device.OnPlatform(0, 2, 10);
            // Row 0 is an absolute one-unit strip for the separator, row 1 holds the content and
            // row 2 holds the optional text entry. Column 0 is 90 wide by default: the 80
            // thumbnail plus the stack's right padding of 10.
            var returnGrid = new Grid
            {
                RowDefinitions ={
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute)},
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto)},
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto)}
                },
                ColumnDefinitions ={
                    new ColumnDefinition{ Width = ImageSize + 10},
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)},

                },
                ColumnSpacing = 5,
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10, productTopDistance, 10, productTopDistance),
            };

            // The separator is added only outside iOS, so on iOS row 0 stays an empty one-unit
            // strip.
            if (Device.RuntimePlatform != Device.iOS)
            {
                returnGrid.Children.AddWithSpan(seperatedLineView, 0, 0, 1, 2);
            }

            returnGrid.Children.Add(StackLayout1, 0, 1);
            returnGrid.Children.Add(grid, 1, 1);
            returnGrid.Children.AddWithSpan(noCardStack, 0, 2, 1, 2);


            return returnGrid;


        }


        /// <summary>
        /// Builds the compact layout for obligatory items: an 80 by 40 image, then the name, the
        /// description and the price. It has no ready-time icon, quantity or delete controls, and
        /// no text entry.
        /// </summary>
        public Xamarin.Forms.View getObligatoryElement()
        {
            var Image = new Image { HorizontalOptions = LayoutOptions.End, BackgroundColor = Color.Transparent, Aspect = Aspect.AspectFit };
            Image.SetBinding(Image.SourceProperty, new Binding(@"Product.ImageSrc"));
            Image.WidthRequest = ImageSize;
            // Half of ImageSize, 40 by default. Integer division drops any remainder for odd
            // sizes.
            Image.HeightRequest = ImageSize / 2;
            var StackLayout1 = new StackLayout();
            StackLayout1.Children.Add(Image);
            StackLayout1.Padding = new Thickness(0, RowDistance, 10, RowDistance);

            var productName = UIManager.BaseInfoLabel(FontAttributes.None);
            productName.TextColor = UIManager.FirstBaseColor;
            productName.SetBinding(Label.TextProperty, new Binding("Product.Name"));
            var basketAddInfo = UIManager.BaseHintLabel();
            basketAddInfo.LineBreakMode = LineBreakMode.NoWrap;
            basketAddInfo.TextColor = UIManager.FirstBaseColor;
            basketAddInfo.SetBinding(Label.TextProperty, new Binding("Product.Description"));

            var price = UIManager.BaseInfoLabel(FontAttributes.None);
            price.TextColor = UIManager.MotiveBaseFontColor;
            price.SetBinding(Label.TextProperty, new Binding("PriceWithCurrency"));

            var varBasket = new StackLayout() { Orientation = StackOrientation.Vertical };
            varBasket.Children.Add(productName);
            varBasket.Children.Add(basketAddInfo);
            varBasket.Children.Add(price);
            varBasket.Padding = new Thickness(0, 0, 20, 0);
            varBasket.Spacing = 1;
            varBasket.VerticalOptions = LayoutOptions.Center;

            var seperatedLineView = new BoxView() { BackgroundColor = UIManager.FirstBaseColor, HeightRequest = 1, HorizontalOptions = LayoutOptions.FillAndExpand };
            seperatedLineView.SetBinding(BoxView.IsVisibleProperty, new Binding("NotFirstOnTheList"));

            var returnGrid = new Grid
            {
                RowDefinitions ={
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute)},
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto)}
                },
                ColumnDefinitions ={
                    new ColumnDefinition{ Width = ImageSize + 10},
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)}
                },
                ColumnSpacing = 5,
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10, 5, 10, 5)
            };

            // The same platform check as in getPhotoElement, made through the older Device.OS
            // property.
            if (Device.OS != TargetPlatform.iOS)
            {
                returnGrid.Children.AddWithSpan(seperatedLineView, 0, 0, 1, 2);
            }

            returnGrid.Children.Add(StackLayout1, 0, 1);
            returnGrid.Children.Add(varBasket, 1, 1);

            return returnGrid;
        }

        /// <summary>
        /// Runs each time the cell receives an item, including when the list reuses the cell. It
        /// replaces View with a freshly built layout, so nothing from the previous item's views is
        /// kept. A null context returns early and leaves the current View and Height as they are.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            var item = BindingContext;
            if (item == null)
            {
                return;
            }
            try
            {
                if (((BasketItem)item).IsObligatoryElement)
                {
                    // With the defaults, 80 * 0.6 + 5 * 2 = 58.
                    Height = ImageSize * 0.6 + (RowDistance * 2);
                    View = getObligatoryElement();
                }
                else
                {
                    // With the defaults, 80 + 5 + 5 * 2 = 95, or 135 when Product.HasText adds the
                    // 40 needed for the entry row.
                    Height = ImageSize + 5 + (RowDistance * 2) + (((BasketItem)item).Product.HasText ? 40 : 0);
                    View = getPhotoElement();
                }
            }
            catch (Exception e)
            {
                // Any exception, for example a context that is not a BasketItem or a null Product,
                // is written to the console and the photo layout is shown instead. If the
                // exception came before Height was assigned, the row keeps its previous height.
                Console.WriteLine(e);
                View = getPhotoElement();
            }
        }
    }
}
