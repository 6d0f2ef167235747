/*
 * Builds the product details screen in code: a header with the group title and back and basket
 * buttons, a vertical scroll area, and a footer with the select-photos button. The scroll area
 * holds the product image, the title and price block, the description, a price tier list and a
 * variant list. Every control binds to a ProductDetailsViewModel property by name. Two view model
 * events are wired before the layout is built: RefreshScrollView scrolls back to the top, and
 * PropertyChanged resizes both lists. All sizes are derived from ScreenUIWidth and ScreenUIHeight.
 */
namespace MobilePhotoKiosk.Views
{
	using HelperClass;
	using Xamarin.Forms;
	using MobilePhotoKiosk.CustomControls;
	using MobilePhotoKiosk.MvvmHelper;
	using MobilePhotoKiosk.ViewModels;
	using MobilePhotoKiosk.View;
	using UIManager = HelperClass.UIManager;

	[Android.Runtime.Preserve(AllMembers = true)]
	[ViewModel(typeof(ProductDetailsViewModel))]
	class ProductDetailsView : BaseView
	{
		/// <summary>
		/// These are fractions of ScreenUIHeight. Header, middle and footer sum to 0.15 + 0.73 +
		/// 0.12 = 1.0, so the three rows of the outer grid share the whole screen height; the image
		/// takes 0.3 of it inside the scrolling middle.
		/// </summary>
		private const float HEADER_HEIGHT = 0.15f;
		private const float IMAGE_HEIGHT = 0.3f;
		private const float FOOTER_HEIGHT = 0.12f;
		private const float VIEW_STAR_HEIGHT = 0.73f;
		private ListView priceListView;
		private ListView variantListView;
		private ScrollView contentScrollView;
		/// <summary>
		/// These hold the row heights of the price and variant lists in pixels. Both are set in
		/// generateContent and then multiplied by item counts to size each list.
		/// </summary>
		private int priceCellWidth;
		private int variantCellWidth;
 
		public ProductDetailsView() : base(false, false)
		{
			// The layout is built in the constructor and reads ViewModel at once, so the base
			// constructor must already have set BaseViewModel.
			generateContent();
		}

		public ProductDetailsViewModel ViewModel
		{
			// This is a hard cast, so it throws if BaseViewModel holds any other type.
			get { return (ProductDetailsViewModel)BaseViewModel; }
		}
		
		private void generateContent()
		{
			ViewModel.RefreshScrollView += (sender, args) =>
			{
				// The null-conditional skips the scroll when the event arrives before the scroll
				// view exists. The returned task is not awaited, so the handler returns before
				// scrolling ends.
				contentScrollView?.ScrollToAsync(0.0, 0.0, false);
			};
			
			ViewModel.PropertyChanged += (sender, args) =>
			{
				// The lists are sized to show every row, so the outer scroll view does all the
				// scrolling.
				if (args.PropertyName == nameof(ViewModel.PricesListElementsCount))
				{
					// For example, with priceCellWidth 20 + 10 = 30 and four prices, the request
					// is 4 × 30 = 120.
					priceListView.HeightRequest = ViewModel.PricesListElementsCount * priceCellWidth;
				}

				if (args.PropertyName == nameof(ViewModel.VariantListElementsCount))
				{
					// For example, with ScreenUIWidth 410, variantCellWidth is (410 − 10) / 4 =
					// 100, so three variants request 300.
					variantListView.HeightRequest = ViewModel.VariantListElementsCount * variantCellWidth;
				}
			};

			

			Label titleLabel = UIManager.BaseTitleLabel();
			titleLabel.SetBinding(Label.TextProperty, (ProductDetailsViewModel t) => t.GroupTitle);

			pxImageButton backButton = UIManager.BackButton();
			backButton.SetBinding(pxImageButton.SourceProperty, BaseViewModel.BackButtonImagePropertyName);
			backButton.Clicked += (sender, e) =>
			ViewModel.BackCommand.Execute(null);

			// This reuses the back button factory, then moves the button to the end of its cell
			// with a 30 right margin so it sits on the opposite side of the header.
			pxImageButton basketButton = UIManager.BackButton();
			basketButton.HorizontalOptions = LayoutOptions.End;
			basketButton.Margin = new Thickness(0f,0f,30f,0f);
			basketButton.SetBinding(pxImageButton.SourceProperty, BaseViewModel.BasketButtonImagePropertyName);
			basketButton.Clicked += (sender, e) =>
			ViewModel.BasketCommand.Execute(null);

			// On an 800-high screen the header is (int)(0.15 × 800) = 120, the same value as the
			// first row of the outer grid.
			Grid headerGrid = UIManager.BaseHeaderGrid(UIManager.HeaderType.OnlyHeaderLine, ScreenUIWidth, (int) (HEADER_HEIGHT * ScreenUIHeight), true);
			// The title spans both header columns, so it stays centred beneath both buttons, which
			// are added after it.
			headerGrid.Children.AddWithSpan(titleLabel, 0, 0, 1, 2);
			headerGrid.Children.Add(backButton, 0, 0);
			headerGrid.Children.Add(basketButton, 1, 0);


			// On an 800-high screen this is 240. The width of ScreenUIWidth − 40 matches the
			// middle column of the outer grid.
			int imageHeight = (int) (IMAGE_HEIGHT * ScreenUIHeight);
			Image image = new Image
			{
				Aspect = Aspect.AspectFit,
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.Center,
				HeightRequest = imageHeight,
				WidthRequest = ScreenUIWidth -40
			};
			image.SetBinding(Image.SourceProperty, nameof(ViewModel.Image));
			StackLayout imageGrid = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.Center,
				Spacing = 5f,
				Margin = new Thickness(0,0,0,-20)

			};
			imageGrid.Children.Add(image);
			
			Label titleInfoCornerLabel = UIManager.BaseRegularLabel();
			titleInfoCornerLabel.FontSize = UIManager.TitleFontSize;
			titleInfoCornerLabel.TextColor = UIManager.FirstBaseFontColor;
			titleInfoCornerLabel.HorizontalTextAlignment = TextAlignment.Start;
			titleInfoCornerLabel.SetBinding(Label.TextProperty, nameof(ViewModel.ProductTitle));

			Image readyTimeImage = new Image
			{
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Start,
				Aspect = Aspect.AspectFit,
				WidthRequest = Device.OnPlatform(20, 20, 20),
				HeightRequest = Device.OnPlatform(20, 20, 20)
			};
			readyTimeImage.SetBinding(Image.SourceProperty, nameof(ViewModel.ReadyTimeImageSrc));

			StackLayout TitleInfoCornerGrid = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
			};
			TitleInfoCornerGrid.Children.Add(titleInfoCornerLabel);
			TitleInfoCornerGrid.Children.Add(readyTimeImage);
			TitleInfoCornerGrid.Spacing = 1;

			Label priceLabel = UIManager.BaseInfoLabel();
			priceLabel.TextColor = UIManager.FirstBaseColor;
			priceLabel.SetBinding(Label.TextProperty, nameof(ViewModel.MinimalPriceWithCurrencyInfo));
			
			Label priceTitleLabel = UIManager.BaseInfoLabel();
			priceTitleLabel.TextColor = UIManager.SecondBaseFontColor;
			priceTitleLabel.SetBinding(Label.TextProperty, nameof(ViewModel.PricePrefix));

			StackLayout PriceInfoGrid = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
			};
			PriceInfoGrid.Children.Add(priceTitleLabel);
			PriceInfoGrid.Children.Add(priceLabel);
			PriceInfoGrid.Spacing = 1;

			StackLayout TitlesInfoGrid = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
			};
			TitlesInfoGrid.Children.Add(TitleInfoCornerGrid);
			TitlesInfoGrid.Children.Add(PriceInfoGrid);
			TitlesInfoGrid.Spacing = 2;

			Image bullet = new Image()
			{
				Aspect = Aspect.AspectFit,
				WidthRequest = 20,
				Source = ImageSourceManager.GetImageSource("LeftBulletSmall.png"),
			};
			ContentView bulletContainer = new ContentView()
			{
				Content = bullet,
				Padding = new Thickness(-8,0,0,0),
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.End,
			};
			StackLayout secondWrapper = new StackLayout()
			{
				Orientation = StackOrientation.Horizontal,
			};
			secondWrapper.Children.Add(bulletContainer);
			secondWrapper.Children.Add(TitlesInfoGrid);
			secondWrapper.Spacing = 13;

			Label productDescLabel = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Start);
			productDescLabel.TextColor = UIManager.SecondBaseFontColor;
			productDescLabel.LineBreakMode = LineBreakMode.WordWrap;
			productDescLabel.SetBinding(Label.TextProperty, nameof(ViewModel.ProductDesc));

			ContentView productDescription = new ContentView()
			{
				Content = productDescLabel,
				Padding = new Thickness(25,0),
			};
			
			Image optionsIcon = new Image()
			{
				WidthRequest = 20,
				Aspect = Aspect.AspectFit,
				Source = ImageSourceManager.GetImageSource("PriceListIcon.png"),
			};
			Label priceTilesLabel = UIManager.BaseRegularLabel();
			priceTilesLabel.TextColor = UIManager.FirstBaseFontColor;
			priceTilesLabel.HorizontalTextAlignment = TextAlignment.Start;
			priceTilesLabel.SetBinding(Label.TextProperty, nameof(ViewModel.PricesTitle));

			StackLayout priceTiles = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
			};
			priceTiles.Children.Add(optionsIcon);
			priceTiles.Children.Add(priceTilesLabel);
			priceTiles.HorizontalOptions = LayoutOptions.Start;
			priceTiles.SetBinding(StackLayout.IsVisibleProperty, nameof(ViewModel.ShowPriceList));


			// These statics are shared by every PriceTierListViewCell. They must be set before the
			// template below creates cells, and they also apply to any other list using this cell
			// type.
			PriceTierListViewCell.ImageHeight = 20;
			PriceTierListViewCell.BorderWidth = 2;
			PriceTierListViewCell.BorderColor = UIManager.FirstBaseColor;
			PriceTierListViewCell.BackgroundColor = UIManager.LightSelectorBaseColor;
			// The row height is the image height plus 10, so it is 30 here.
			priceCellWidth = PriceTierListViewCell.ImageHeight + 10;
			DataTemplate priceCell = new DataTemplate(() =>
			{
				return new PriceTierListViewCell();
			});
			// RecycleElement reuses cell instances as rows scroll, and rebinds them to new items.
			priceListView = new ListView(ListViewCachingStrategy.RecycleElement)
			{
				ItemTemplate = priceCell,
				RowHeight = priceCellWidth,
				VerticalOptions = LayoutOptions.Start,
				HorizontalOptions = LayoutOptions.Fill,
				BackgroundColor = Color.Transparent,
			};
			priceListView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, nameof(ViewModel.Prices));

			StackLayout priceListContainer = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				Children = {priceTiles,priceListView},
				Padding = new Thickness(25,10,30,10),
				HorizontalOptions = LayoutOptions.Start,
				BackgroundColor = Color.FromRgb(248,248,248),
				Margin = new Thickness(0,0,0,20)
			};
			// Both the price header row and its container hide together when ShowPriceList is
			// false.
			priceListContainer.SetBinding(StackLayout.IsVisibleProperty, nameof(ViewModel.ShowPriceList));


			Image variantIcon = new Image()
			{
				WidthRequest = 20,
				Aspect = Aspect.AspectFit,
				Source = ImageSourceManager.GetImageSource("OptionsIcon.png"),
			};
			Label variantsTilesLabel = UIManager.BaseRegularLabel();
			variantsTilesLabel.TextColor = UIManager.FirstBaseFontColor;
			variantsTilesLabel.HorizontalTextAlignment = TextAlignment.Start;
			variantsTilesLabel.SetBinding(Label.TextProperty, nameof(ViewModel.VariantsTitle));

			StackLayout variantTiles = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Padding = new Thickness(25,0,0,0),
				HorizontalOptions = LayoutOptions.Start,
				Children = { variantIcon, variantsTilesLabel }
			};
			variantTiles.SetBinding(StackLayout.IsVisibleProperty, nameof(ViewModel.ShowVariants));
			
			// Integer division truncates the result. For example, width 413 gives 403 / 4 = 100.
			variantCellWidth = (ScreenUIWidth - 10) / 4;
			// These static settings switch every ProductListViewCell into variant mode with no
			// arrow. They must run before any cell is created.
			ProductListViewCell.RowHeight = variantCellWidth;
			ProductListViewCell.BorderWidth = 2;
			ProductListViewCell.BorderColor = UIManager.FirstBaseColor;
			ProductListViewCell.BackgroundColor = UIManager.LightSelectorBaseColor;
			ProductListViewCell.ShowArrow = false;
			ProductListViewCell.IsInVariantMode = true;

			DataTemplate variantCell = new DataTemplate(() =>
			{
				// Each cell gets the view model itself, not only its row item.
				return new ProductListViewCell(ViewModel);
			});
			variantListView = new ListView(ListViewCachingStrategy.RetainElement)
			{
				ItemTemplate = variantCell,
				RowHeight = variantCellWidth,
				VerticalOptions = LayoutOptions.Start,
				BackgroundColor = Color.Transparent,
				Margin = new Thickness(0f,-15f,0,0),

			};
			variantListView.IsPullToRefreshEnabled = false;
			// The selected row is tied to the view model's Product, so picking a variant goes
			// through that property.
			variantListView.SetBinding(ListView.SelectedItemProperty, nameof(ViewModel.Product));
			variantListView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, nameof(ViewModel.Variants));
			variantListView.SetBinding(ListView.IsVisibleProperty, nameof(ViewModel.ShowVariants));

			Button selectButton = UIManager.BaseFunctionButton(true, UIManager.ButtonColorStyle.Style1);
			selectButton.HorizontalOptions = LayoutOptions.CenterAndExpand;
			selectButton.VerticalOptions = LayoutOptions.Center;
			selectButton.SetBinding(Button.TextProperty, nameof(ViewModel.ChoosePhotosButton));
			selectButton.Clicked += (sender, e) =>
				ViewModel.SelectPhotosCommand.Execute(null);
			
			
			// This child order is the top-to-bottom order of the scroll content.
			StackLayout contentWrapper = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Padding = new Thickness(0,5),
				Spacing = 15,
			};
			contentWrapper.Children.Add(imageGrid);
			contentWrapper.Children.Add(secondWrapper);
			contentWrapper.Children.Add(productDescription);
			contentWrapper.Children.Add(priceListContainer);
			contentWrapper.Children.Add(variantTiles);
			contentWrapper.Children.Add(variantListView);
			
			contentScrollView = new ScrollView()
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.Fill,
				Orientation = ScrollOrientation.Vertical,
				Content = contentWrapper,
				Margin = new Thickness(0,-15,0,0)
			};

			Grid content = new Grid
			{
				RowDefinitions =
				{
					new RowDefinition()
					{
						// Row heights are truncated to whole pixels. On an 800-high screen they
						// come to 120, 584 and 96, plus 2 of row spacing between each pair.
						Height = (int)(HEADER_HEIGHT * ScreenUIHeight)
					},
					new RowDefinition()
					{
						Height = (int)(VIEW_STAR_HEIGHT * ScreenUIHeight)
					},
					new RowDefinition()
					{
						Height = (int)(FOOTER_HEIGHT * ScreenUIHeight)
					},
				},
				ColumnDefinitions =
				{
					new ColumnDefinition()
					{
						// The 20-wide side columns and the 2 spacing frame the middle column,
						// where the footer button is placed.
						Width = 20
					},
					new ColumnDefinition()
					{
						Width = ScreenUIWidth-40
					},
					new ColumnDefinition()
					{
						Width = 20
					},
				},
				RowSpacing = 2,
				ColumnSpacing = 2,
			};
			content.Children.AddWithSpan(contentScrollView, 0, 1, 1, 3);
			// The header is added after the scroll view, so it is drawn above anything that
			// overlaps it.
			content.Children.AddWithSpan(headerGrid, 0, 0, 1, 3);
			// The select button goes in column 1, row 2: the middle column of the footer row.
			content.Children.Add(selectButton, 1, 2);
			// Inserting right after the last background layer keeps the backgrounds behind this
			// content, while any later children of MainGrid stay on top of it.
			MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, content);
		}
	}
}
