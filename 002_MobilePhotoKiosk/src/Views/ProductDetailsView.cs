/*
 * Builds a product details screen in code: a header with back and basket buttons, a scrolling body
 * and a footer with a photo-selection button. The body holds the product image, title, price,
 * description, option selectors, a price tier list and a variants list. The constructor runs
 * generateContent once; it wires view-model events and inserts the assembled grid into MainGrid
 * just above the background layers. Later, view-model events resize the two lists, rebuild the
 * option rows through fillOptionsForProduct or scroll back to the top. Option buttons share one
 * hidden picker: a button loads its option's items into the picker, and the picker's selection is
 * written back to the product, the button label and the price list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;

using SkiaSharp;

using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.ViewModels;
using MobilePhotoKiosk.MvvmHelper;
using MobilePhotoKiosk.CustomControls.CustomPicker;
using MobilePhotoKiosk.Views;
using Platform.Service.CommandService;
using MobilePhotoKiosk.View;

namespace MobilePhotoKiosk.Views
{
    [ViewModel(typeof(ProductDetailsViewModel))]
    class ProductDetailsView : BaseView
    {
        /// <summary>
        /// Row heights are kept in the two "width" fields and multiplied by element counts to size
        /// the lists.
        /// </summary>
        private ListView priceListView;
        private ListView variantListView;
        private ScrollView contentScrollView;
        private int priceCellWidth;
        private int variantCellWidth;

        private StackLayout optionLayout;
        private StackLayout optionTitleView;
        private StackLayout optLeft;

        /// <summary>
        /// Button i belongs to EnabledOptions[i]; the picker handler finds a button through
        /// OptionItem.ParentIndex, so both lists must keep the same order.
        /// </summary>
        List<Button> optionButtons = new List<Button>();
        /// <summary>
        /// One picker serves every option; its ItemsSource is swapped each time an option button is
        /// clicked.
        /// </summary>
        CustomPicker optionPicker;

        /// <summary>
        /// Fractions of ScreenUIHeight, e.g. 0.15 of an 800-unit screen gives a 120-unit header
        /// before the cap applied further down.
        /// </summary>
        private const float HEADER_HEIGHT = 0.15f;
        private const float IMAGE_HEIGHT = 0.30f;
        private const float FOOTER_HEIGHT = 0.12f;
        private const float VIEW_STAR_HEIGHT = 0.73f;


        /// <summary>
        /// generateContent subscribes to ViewModel events, so BaseViewModel must already be set
        /// when the base constructor returns.
        /// </summary>
        public ProductDetailsView() : base(false, false)
        {
            generateContent();
        }

        private void generateContent()
        {
            // This handler is attached before contentScrollView is created, hence the
            // null-conditional; it jumps to the top without animation.
            ViewModel.RefreshScrollView += (sender, args) =>
            {
                contentScrollView?.ScrollToAsync(0, 0, false);
            };

            // Each list's height is set to exactly count × row height, so all of its rows show at
            // full length inside the outer ScrollView, e.g. 3 prices × 30 = 90.
            ViewModel.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(ProductDetailsViewModel.PricesListElementsCount))
                    priceListView.HeightRequest = ViewModel.PricesListElementsCount * priceCellWidth;
                if (args.PropertyName == nameof(ProductDetailsViewModel.VariantListElementsCount))
                    variantListView.HeightRequest = ViewModel.VariantListElementsCount * variantCellWidth;
            };

            // Option rows depend on the current product, so they are rebuilt whenever the view
            // model signals a product change rather than built here.
            ViewModel.RefreshProductOptions += (sender, args) =>
            {
                fillOptionsForProduct();
            };

            var buttonBack = UIManager.BackButton();
            buttonBack.SetBinding(ImageButton.SourceProperty, BaseViewModel.BackButtonImagePropertyName);
            buttonBack.Clicked += (sender, e) =>
            {
                ViewModel.BackCommand.Execute(null);
            };

            var titleLabel = UIManager.BaseTitleLabel();
            titleLabel.SetBinding(Label.TextProperty, (ProductDetailsViewModel t) => t.GroupTitle);

            // The basket button reuses the back-button factory and is then pushed to the right
            // edge with a 30-unit right margin.
            var buttonShopBasket = UIManager.BackButton();
            buttonShopBasket.HorizontalOptions = LayoutOptions.End;
            buttonShopBasket.Margin = new Thickness(0, 0, 30, 0);
            buttonShopBasket.SetBinding(ImageButton.SourceProperty, BaseViewModel.BasketButtonImagePropertyName);
            buttonShopBasket.Clicked += (sender, e) =>
            {
                ViewModel.BasketCommand.Execute(null);
            };

            // The title spans both header columns, while the back and basket buttons sit on top of
            // it in columns 0 and 1.
            Grid headerGrid = UIManager.BaseHeaderGrid(UIManager.HeaderType.OnlyHeaderLine, ScreenUIWidth, (int)(HEADER_HEIGHT * ScreenUIHeight));
            headerGrid.Children.AddWithSpan(titleLabel, 0, 0, 1, 2);
            headerGrid.Children.Add(buttonBack, 0, 0);
            headerGrid.Children.Add(buttonShopBasket, 1, 0);

            // 30% of screen height, e.g. 240 on an 800-unit screen; the width leaves 20 units on
            // each side, matching the outer grid's side columns.
            int productImageHeight = (int)(IMAGE_HEIGHT * ScreenUIHeight);

            var productImageView = new Image
            {
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = productImageHeight,
                WidthRequest = ScreenUIWidth - 40
            };
            productImageView.SetBinding(Image.SourceProperty, "Image");

            // The negative bottom margin pulls the next block 20 units up against the image.
            var productInfoLayout = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                Spacing=5,
                Margin=new Thickness(0,0,0,-20),
                Children = { productImageView}
            };

            var productTitleLabel = UIManager.BaseRegularLabel(FontAttributes.None, TextAlignment.Center);
            productTitleLabel.FontSize = UIManager.TitleFontSize;
            productTitleLabel.TextColor = UIManager.FirstBaseFontColor;
            productTitleLabel.HorizontalTextAlignment = TextAlignment.Start;
            productTitleLabel.SetBinding(Label.TextProperty, "ProductTitle");

            // OnPlatform is given 20 for every platform, so the icon is 20×20 everywhere.
            var readyTimeImageView = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Aspect = Aspect.AspectFit,
                WidthRequest = Device.OnPlatform(20, 20, 20),
                HeightRequest = Device.OnPlatform(20, 20, 20)
            };
            readyTimeImageView.SetBinding(Image.SourceProperty, "ReadyTimeImageSrc");

            var orderLayout = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                Children = { productTitleLabel, readyTimeImageView },
                Spacing = 1
            };

            var priceLabel = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Center);
            priceLabel.TextColor = UIManager.FirstBaseColor;
            priceLabel.SetBinding(Label.TextProperty, "MinimalPriceWithCurrencyInfo");

            var pricePrefixLabel = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Center);
            pricePrefixLabel.TextColor = UIManager.SecondBaseFontColor;
            pricePrefixLabel.SetBinding(Label.TextProperty, "PricePrefix");

            var priceLayout = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                Children = { pricePrefixLabel, priceLabel },
                Spacing = 1
            };

            var infoProductLeftLayout = new StackLayout()
            {
                Orientation = StackOrientation.Vertical,
                Children = { orderLayout, priceLayout },
                Spacing = 2
            };

            var bulletImageView = new Image
            {
                Source = ImageSourceManager.GetImageSource("LeftBulletSmall.png"),
                Aspect = Aspect.AspectFit,
                WidthRequest = 20
            };

            // The negative left padding shifts the bullet 8 units left, out of its container's
            // normal start.
            var bulletImageContainer = new ContentView
            {
                Content=bulletImageView,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.End,
                Padding=new Thickness(-8,0,0,0)
            };

            var infoProductLayout = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                Children = {bulletImageContainer, infoProductLeftLayout},
                Spacing=13
            };

            var productDescLabel = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Start);
            productDescLabel.TextColor = UIManager.SecondBaseFontColor;
            productDescLabel.LineBreakMode = LineBreakMode.WordWrap;
            productDescLabel.SetBinding(Label.TextProperty, "ProductDesc");

            var descContainer = new ContentView
            {
                Content = productDescLabel,
                Padding=new Thickness(25,0)
            };

            var priceListIcon = new Image
            {
                WidthRequest = 20,
                Aspect = Aspect.AspectFit,
                Source = ImageSourceManager.GetImageSource("PriceListIcon.png")
            };


            var priceListTitleLabel = UIManager.BaseRegularLabel(FontAttributes.None, TextAlignment.Center);
            priceListTitleLabel.TextColor = UIManager.FirstBaseFontColor;
            priceListTitleLabel.HorizontalTextAlignment = TextAlignment.Start;
            priceListTitleLabel.SetBinding(Label.TextProperty, "PricesTitle");

            var priceListTitleLayout = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                Children = { priceListIcon, priceListTitleLabel },
                HorizontalOptions = LayoutOptions.Start
            };
            // The title and its container are both bound to ShowPriceList, so the whole price
            // block hides together.
            priceListTitleLayout.SetBinding(StackLayout.IsVisibleProperty, "ShowPriceList");

            // The guard means a repeated call would neither create a second picker nor attach
            // duplicate handlers.
            if (optionPicker == null)
            {
                optionPicker = new CustomPicker
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    IsVisible = false,
                };

                // On iOS the selection is committed only when the user finishes with the picker,
                // not on every scroll step.
                Xamarin.Forms.PlatformConfiguration.iOSSpecific.Picker.SetUpdateMode(
                    optionPicker.On<Xamarin.Forms.PlatformConfiguration.iOS>(),
                    Xamarin.Forms.PlatformConfiguration.iOSSpecific.UpdateMode.WhenFinished);

                // ParentIndex selects both the option in EnabledOptions and its button; after
                // storing the new current item and relabelling the button, the price list is
                // refreshed for the new combination. A null or non-OptionItem selection is
                // ignored.
                optionPicker.SelectedIndexChanged += (sender, e) =>
                {
                    var optionItem = optionPicker.SelectedItem as OptionItem;
                    if (optionItem != null)
                    {
                        ViewModel.Product.EnabledOptions[optionItem.ParentIndex].CurrentItem = optionItem;
                        optionButtons[optionItem.ParentIndex].Text = optionItem.ToString();
                        ViewModel.RefreshPriceList();
                    }
                };

                optionPicker.Unfocused += (object sender, FocusEventArgs args) =>
                {
                };
            }

            var optionsIcon = new Image
            {
                WidthRequest = 20,
                Aspect = Aspect.AspectFit,
                Source = ImageSourceManager.GetImageSource("OptionsIcon.png")
            };


            var optionsTitleLabel = UIManager.BaseRegularLabel(FontAttributes.None, TextAlignment.Center);
            optionsTitleLabel.TextColor = UIManager.FirstBaseFontColor;
            optionsTitleLabel.HorizontalTextAlignment = TextAlignment.Start;
            optionsTitleLabel.SetBinding(Label.TextProperty, "ProductOptionTitle");

            optionTitleView = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                Children = { optionsIcon, optionsTitleLabel },
                Padding = new Thickness(0, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Start
            };

            // Holds one row per enabled option; fillOptionsForProduct clears and refills it.
            optLeft = new StackLayout()
            {
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(5, 5, 5, 5),
                HorizontalOptions = LayoutOptions.Start,
            };

            // Its visibility is switched by fillOptionsForProduct depending on whether the product
            // has enabled options.
            optionLayout = new StackLayout()
            {
                Orientation=StackOrientation.Vertical,
                Children= { optionTitleView,optLeft},
                Padding = new Thickness(15, 10, 15, 10),
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 0, 0, 0)
            };


            // These are set through the type, before the template creates any cell, so every price
            // cell picks them up.
            PriceTierListViewCell.ImageHeight = 20;
            PriceTierListViewCell.BorderWidth = 2;
            PriceTierListViewCell.BorderColor = UIManager.FirstBaseColor;
            PriceTierListViewCell.BackgroundColor = UIManager.LightSelectorBaseColor;

            // Row height is image height plus 10, i.e. 30 units per price row.
            priceCellWidth = PriceTierListViewCell.ImageHeight + 10;
            DataTemplate priceListTemplate = new DataTemplate(() =>
            {
                return new PriceTierListViewCell();
            });

            priceListView = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                RowHeight = priceCellWidth,
                ItemTemplate = priceListTemplate,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = Xamarin.Forms.Color.Transparent
            };
            priceListView.SetBinding(ListView.ItemsSourceProperty, nameof(ProductDetailsViewModel.Prices));

            var priceListTitleLayoutContainer = new StackLayout()
            {
                Orientation = StackOrientation.Vertical,
                Children = { priceListTitleLayout, priceListView },
                Padding = new Thickness(25, 10, 30, 10),
                HorizontalOptions = LayoutOptions.Start,
                BackgroundColor = Xamarin.Forms.Color.FromRgb(248, 248, 248),
                Margin = new Thickness(0, 0, 0, 20)
            };
            priceListTitleLayoutContainer.SetBinding(StackLayout.IsVisibleProperty, "ShowPriceList");

            var variantsIcon = new Image
            {
                WidthRequest = 20,
                Aspect = Aspect.AspectFit,
                Source = ImageSourceManager.GetImageSource("OptionsIcon.png")
            };

            var variantsTitleLabel = UIManager.BaseRegularLabel(FontAttributes.None, TextAlignment.Center);
            variantsTitleLabel.TextColor = UIManager.FirstBaseFontColor;
            variantsTitleLabel.HorizontalTextAlignment = TextAlignment.Start;
            variantsTitleLabel.SetBinding(Label.TextProperty, nameof(ProductDetailsViewModel.VariantsTitle));

            var variantsTitleLayout = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                Children = { variantsIcon, variantsTitleLabel },
                Padding = new Thickness(25, 0, 0, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            variantsTitleLayout.SetBinding(StackLayout.IsVisibleProperty, "ShowVariants");

            // Integer division: on a 410-unit-wide screen (410 - 10) / 4 = 100 units per variant
            // row.
            variantCellWidth = (ScreenUIWidth-10) / 4;
            // As with the price cells, these type-level settings must be in place before the
            // template constructs the first variant cell.
            ProductListViewCell.RowHeight = variantCellWidth;
            ProductListViewCell.BorderWidth = 2;
            ProductListViewCell.BorderColor = UIManager.FirstBaseColor;
            ProductListViewCell.BackgroundColor = UIManager.LightSelectorBaseColor;
            ProductListViewCell.ShowArrow = false;
            ProductListViewCell.IsInVariantMode = true;

            DataTemplate productListTemplate = new DataTemplate(() =>
            {
                // Each variant cell gets the view model, unlike the price cells, which are built
                // with no arguments.
                return new ProductListViewCell(ViewModel);
            });

            // The negative top margin tucks the list 15 units up under the variants title.
            variantListView = new ListView(ListViewCachingStrategy.RetainElement)
            {
                RowHeight = variantCellWidth,
                ItemTemplate = productListTemplate,
                VerticalOptions = LayoutOptions.Start,
                BackgroundColor = Xamarin.Forms.Color.Transparent,
                Margin = new Thickness(0, -15, 0, 0),
                IsPullToRefreshEnabled = false
            };
            // The selected variant row is bound to the view model's Product, the same product
            // whose options fillOptionsForProduct reads.
            variantListView.SetBinding(ListView.SelectedItemProperty, "Product");
            variantListView.SetBinding(ListView.ItemsSourceProperty, "Variants");
            variantListView.SetBinding(ListView.IsVisibleProperty, "ShowVariants");

            var photoSelectButton = UIManager.BaseFunctionButton(true,UIManager.ButtonColorStyle.Style1);
            photoSelectButton.HorizontalOptions = LayoutOptions.CenterAndExpand;
            photoSelectButton.VerticalOptions = LayoutOptions.Center;
            photoSelectButton.SetBinding(Button.TextProperty, nameof(ProductDetailsViewModel.ChoosePhotosButton));
            photoSelectButton.Clicked += (sender, e) =>
            {
                ViewModel.SelectPhotosCommand.Execute(null);
            };

            // Children appear top to bottom in this order: image, title and price, description,
            // options, prices, variants.
            var productInfoContainer = new StackLayout()
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Padding = new Thickness(0, 5),
                Spacing = 15,
                Children = { productInfoLayout, infoProductLayout, descContainer }
            };

            if (optionLayout != null)
            {
                productInfoContainer.Children.Add(optionLayout);
            }

            productInfoContainer.Children.Add(priceListTitleLayoutContainer);
            productInfoContainer.Children.Add(variantsTitleLayout);
            productInfoContainer.Children.Add(variantListView);
            contentScrollView = new ScrollView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.Fill,
                Orientation = ScrollOrientation.Vertical,
                Content = productInfoContainer,
                Margin = new Thickness(0, -15, 0, 0)
            };

            // Header and footer are capped at 85 and 68 and the content row gets the rest, e.g.
            // for height 800: header min(85, 120) = 85, footer min(68, 96) = 68, content 647.
            int headerGridHeight = Math.Min(85, (int)(HEADER_HEIGHT * ScreenUIHeight));
            int footerGridHeight = Math.Min(68, (int)(FOOTER_HEIGHT * ScreenUIHeight));
            int contentGridHeight = ScreenUIHeight - headerGridHeight - footerGridHeight;

            // Column widths 20 / width - 40 / 20 frame the middle column; header and content span
            // all three.
            var mainGridContainer = new Grid()
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(headerGridHeight) },
                    new RowDefinition { Height = new GridLength(contentGridHeight) },
                    new RowDefinition {Height = new GridLength(footerGridHeight)}
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(20) },
                    new ColumnDefinition { Width = new GridLength(ScreenUIWidth-40) },
                    new ColumnDefinition { Width = new GridLength(20) }
                },
                RowSpacing = 2,
                ColumnSpacing = 2
            };

            mainGridContainer.Children.AddWithSpan(contentScrollView, 0, 1, 1, 3);
            mainGridContainer.Children.AddWithSpan(headerGrid, 0, 0, 1, 3);

            // The picker and photo button share the middle footer cell; the picker stays invisible
            // and is opened programmatically, and the button, added later, sits on top.
            if (optionPicker != null)
                mainGridContainer.Children.Add(optionPicker, 1, 2);
            mainGridContainer.Children.Add(photoSelectButton, 1, 2);

            // The grid is inserted immediately above the last background layer so it draws over
            // the backgrounds.
            MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, mainGridContainer);
        }

        public ProductDetailsViewModel ViewModel
        {
            get
            {
                // The view model must be a ProductDetailsViewModel; any other type makes this cast
                // throw.
                return (ProductDetailsViewModel)(object)BaseViewModel;
            }
        }

        /// <summary>
        /// Rebuilds the option rows from ViewModel.Product.EnabledOptions; a null or empty list
        /// hides the options block without touching the existing rows.
        /// </summary>
        private void fillOptionsForProduct()
        {
            if (ViewModel.Product.EnabledOptions?.Count > 0)
            {
                // Leaves room for the square option image beside the button, e.g. 400 - 50 - 40 =
                // 310 when ButtonHeight is 40.
                int maxWidthForButton = ScreenUIWidth - 50 - (int)UIManager.ButtonHeight;

                // Both lists are cleared together so button indexes stay aligned with
                // EnabledOptions.
                optLeft.Children.Clear();
                optionButtons.Clear();

                for (int i = 0; i < ViewModel.Product.EnabledOptions.Count; i++)
                {
                    Option option = ViewModel.Product.EnabledOptions[i];

                    var selectButton = UIManager.BaseFunctionButton(true, UIManager.ButtonColorStyle.Style2, maxWidthForButton);
                    // The current item must be non-null here, since its text becomes the button
                    // label.
                    selectButton.Text = option.CurrentItem.ToString();
                    selectButton.TextColor = UIManager.FirstBaseFontColor;
                    selectButton.FontSize = UIManager.ButtonFontSize - 2;
                    selectButton.Padding = new Thickness(2, 0);
                    // The loop variable i is one variable shared by every iteration of a for loop,
                    // so the handler reads the index back from CommandParameter instead of
                    // capturing i.
                    selectButton.CommandParameter = i;
                    selectButton.Clicked += (sender, e) =>
                    {
                        // The option is looked up at click time, from whatever EnabledOptions
                        // holds then.
                        Option optionItem = ViewModel.Product.EnabledOptions[(int)((Button)sender).CommandParameter];

                        optionPicker.ItemsSource = optionItem.EnabledOptionItems;
                        // IndexOf returns -1 when the current item isn't in the list, which leaves
                        // the picker with no selection; a change in index can raise
                        // SelectedIndexChanged, which writes the same item back and refreshes
                        // prices.
                        optionPicker.SelectedIndex=optionItem.EnabledOptionItems.IndexOf(optionItem.CurrentItem);

                        // On Android the picker is opened through its ShowPicker delegate, which
                        // does nothing if unset; other platforms open it by giving it focus.
                        if (Device.RuntimePlatform == Device.Android)
                        {
                            optionPicker.ShowPicker?.Invoke();
                        }
                        else
                        {
                            optionPicker.Focus();
                        }
                    };
                    optionButtons.Add(selectButton);

                    // The image is a square of ButtonHeight so it lines up with the button height
                    // in the same row.
                    var optionImage = new Image
                    {
                        WidthRequest=UIManager.ButtonHeight,
                        HeightRequest = UIManager.ButtonHeight,
                        Aspect=Aspect.AspectFit,
                        Source=option.OptionImageSrc
                    };

                    var optionLabel = UIManager.BaseHintLabel(TextAlignment.Start);
                    optionLabel.TextColor = UIManager.SecondBaseFontColor;
                    optionLabel.Text = option.Name;


                    var row1 = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        Children = { optionImage, selectButton },
                        Spacing = 5
                    };

                    // Each option row shows its name above the image and button pair.
                    var row2 = new StackLayout()
                    {
                        Orientation = StackOrientation.Vertical,
                        Children = {optionLabel, row1},
                        Spacing = 0
                    };

                    optLeft.Children.Add(row2);
                }
                // Shown only after at least one option row has been added.
                optionLayout.IsVisible = true;
            }
            else
            {
                optionLayout.IsVisible = false;
            }
        }

    }
}
