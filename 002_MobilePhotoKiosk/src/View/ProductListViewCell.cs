/*
 * Builds one row of a list that mixes product groups and products, and rebuilds the row's whole
 * View whenever its binding context changes. A Platform.Service.CommandService.Group gets the
 * group layout; any other context gets the product layout. Both layouts are four-row, four-column
 * grids sized from the static RowHeight, with labels and images bound to properties of the bound
 * item. The static fields are settings shared by all cells, and the layout methods read them at
 * build time. The constructor hooks the view model's ClearBackground event, which undoes the
 * highlight that OnTapped applies.
 */
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.ViewModels;
using Xamarin.Forms;
using Item = Platform.Service.CommandService.Item;

namespace MobilePhotoKiosk.View
{
    class ProductListViewCell : ViewCell
    {
        /// <summary>
        /// Shared by all cells. With the default 80, each grid's rows come to 1 + 20 + 50 + 10 = 81
        /// units and the image column to 80 + 20 = 100.
        /// </summary>
        public static int RowHeight = 80;
		public static int BorderWidth = 1;
		public static Color BorderColor = Color.White;
		/// <summary>
		/// Color that OnTapped puts on the row. With the default Transparent, a tap shows no
		/// visible highlight until another color is assigned here.
		/// </summary>
		public  static Color BackgroundColor = Color.Transparent;
        /// <summary>
        /// Read only by getProductView. When false, the product row has no right arrow, and its
        /// image and text spread over the cell the arrow would use.
        /// </summary>
        public static bool ShowArrow = true;
		/// <summary>
		/// Read only by getProductView. When true, it binds the variant name and description, uses
		/// the info label style for the name, and makes the image 60 units tall instead of 40 (with
		/// RowHeight 80).
		/// </summary>
		public static bool IsInVariantMode = false;

        public ProductListViewCell(BaseViewModel viewModel)
        {
			// View is null until the first binding context change, because only
			// OnBindingContextChanged assigns it. The handler reads View when the event fires, so
			// it clears whichever layout is current, even one built after subscribing.
			viewModel.ClearBackground += (sender, e) =>
			{
				if (View != null)
					View.BackgroundColor = Color.Transparent;
			};
        }
        protected override void OnTapped()
        {
            base.OnTapped();
            // The highlight stays until the view model raises ClearBackground or a new binding
            // context replaces the View.
            View.BackgroundColor = BackgroundColor;
        }
        public Xamarin.Forms.View getGroupView()
		{
			// Group image box: RowHeight - 40 tall and RowHeight wide, so 40 by 80 with the
			// default.
			var imgBG = new Image
			{
				HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.End,
				Aspect = Aspect.AspectFit,
                Source=ImageSourceManager.GetImageSource("image_placeholder.png"),
				HeightRequest= RowHeight-40,
                WidthRequest = RowHeight,
			};
			// This binding takes the Source property over from the placeholder set just above.
			imgBG.SetBinding(Image.SourceProperty, new Binding() { Path ="ImageSrc"});
			var img = new StackLayout()
			{
				Children = { imgBG },
				Margin=new Thickness(0,10,0,0),
                VerticalOptions = LayoutOptions.Start,
				HorizontalOptions=LayoutOptions.End

			};

            // Name, price line and description are stacked with no spacing and pushed to the
            // bottom of the cells they occupy.
            var nameLabel = UIManager.BaseRegularLabel();
			nameLabel.HorizontalTextAlignment = TextAlignment.Start;
			nameLabel.TextColor = UIManager.FirstBaseFontColor;
			nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));

			var descLabel = UIManager.BaseHintLabel(TextAlignment.Start);
			descLabel.VerticalOptions = LayoutOptions.End;
			descLabel.TextColor = UIManager.SecondBaseFontColor;
			descLabel.SetBinding(Label.TextProperty, new Binding("Description"));

			var priceLabel = UIManager.BaseInfoLabel();
			priceLabel.TextColor = UIManager.MotiveBaseFontColor;
			// Groups show the minimal group price, after the fixed "from" text below, with 1 unit
			// between them.
			priceLabel.SetBinding(Label.TextProperty, new Binding("MinimalGroupPriceWithCurrencyInfo"));

			var priceFromLabel = UIManager.BaseInfoLabel();
			priceFromLabel.TextColor = UIManager.SecondBaseFontColor;
            // Unlike the other labels, this text is assigned once here rather than bound to the
            // item.
            priceFromLabel.Text = (string) LocalLng.Products.PriceFrom;

            var spriceLayout = new StackLayout()
			{
				Orientation = StackOrientation.Horizontal,
				Children = { priceFromLabel, priceLabel },
				Spacing = 1
			};

			var contentLayout = new StackLayout()
			{
				Orientation = StackOrientation.Vertical,
				Children = { nameLabel, spriceLayout, descLabel },
                Padding =new Thickness(0,0,0,0),
                Spacing = 0,
                VerticalOptions = LayoutOptions.End

            };


			// 20 wide and RowHeight / 2 + 5 = 45 tall with the default. The -8 left padding on its
			// container pulls it 8 units toward the row's left edge.
			var leftArrow = new Image
			{
				Aspect = Aspect.AspectFit,
				WidthRequest=20,
                HeightRequest=RowHeight / 2.0 + 5,
                Source= ImageSourceManager.GetImageSource("LeftBulletSmall.png")
			};
			var arrowImg = new ContentView
			{ 
				Content=leftArrow,
                HorizontalOptions=LayoutOptions.Start,
                VerticalOptions=LayoutOptions.Center,
                Padding=new Thickness(-8,0,0,0)
            };
			


            var arrowRight = new Image
			{
				Aspect = Aspect.AspectFit,
                Source = ImageSourceManager.GetImageSource("rightArrow.png"),
  			};
			// The 10-unit right padding keeps the arrow off the row's edge, in addition to the
			// grid's own 10-unit right padding.
			var arrowRightImg = new StackLayout()
			{
				Children = { arrowRight},
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(0, 0, 10, 0)
			};


            // Separator, 1 unit tall and inset 10 from the left. It is visible only when
            // NotFirstOnTheList is true, so the first row has no rule above it.
            var line = new BoxView() { BackgroundColor = UIManager.DarkSelectorBaseColor, HeightRequest = 1, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Center, Margin = new Thickness(10, 0, 0, 0) };
            line.SetBinding(BoxView.IsVisibleProperty, new Binding("NotFirstOnTheList"));


            // Rows: the 1-unit separator row, RowHeight / 2 - 20 = 20, RowHeight / 2 + 10 = 50,
            // and a 10-unit bottom gap. Columns: 25, a star column for the text, RowHeight + 20 =
            // 100 for the image, and 25 for the arrow.
            var groupLayout = new Grid()
            {
                RowDefinitions = new RowDefinitionCollection{
                    new RowDefinition { Height=new GridLength(1,GridUnitType.Absolute)},
                    new RowDefinition { Height =  RowHeight / 2.0 - 20 },
                    new RowDefinition { Height = RowHeight / 2.0 +10 },
					new RowDefinition {Height = 10 }
                },
                ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition { Width = 25},
                    new ColumnDefinition { Width = new GridLength(1,GridUnitType.Star)},
                    new ColumnDefinition { Width = RowHeight + 20 },
                    new ColumnDefinition { Width = 25}
                },
                ColumnSpacing = 0,
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0, 0, 10, 0)
            };

            // On iOS the separator row stays empty; the line is added only on other platforms.
            if (Device.OS != TargetPlatform.iOS)
      	       groupLayout.Children.AddWithSpan(line, 0, 0, 1, 4);
            groupLayout.Children.AddWithSpan(arrowImg, 0, 2, 1, 1);
            // The image and the text block get identical placement arguments and so share cells.
            // The image is aligned to the end and top, the text to the bottom, so they sit side by
            // side rather than on top of each other.
            groupLayout.Children.AddWithSpan(img, 1, 1, 2, 2);
            groupLayout.Children.AddWithSpan(contentLayout, 1, 1, 2, 2);

            groupLayout.Children.AddWithSpan(arrowRightImg, 3, 1, 2, 1);

            return groupLayout;
		}

        public Xamarin.Forms.View getProductView()
        {
			// Product image box: RowHeight - 20 = 60 tall in variant mode, otherwise RowHeight -
			// 40 = 40, always RowHeight wide.
			var imgBG = new Image
			{
				HorizontalOptions = LayoutOptions.End,
				Aspect = Aspect.AspectFit,
				Source = ImageSourceManager.GetImageSource("image_placeholder.png"),
				HeightRequest = RowHeight - (IsInVariantMode?20:40),
				WidthRequest = RowHeight
			};
			imgBG.SetBinding(Image.SourceProperty, new Binding() { Path ="ImageSrc"});
			var img = new StackLayout()
			{
				Children = { imgBG },
				Margin = new Thickness(0,10,0,0),
                VerticalOptions = LayoutOptions.Start,
				HorizontalOptions = LayoutOptions.End

			};

			// The label style and the bound property names both depend on IsInVariantMode at build
			// time. Changing the flag later affects only rows whose binding context changes
			// afterward.
			var nameLabel = IsInVariantMode ? UIManager.BaseInfoLabel() : UIManager.BaseRegularLabel();
			nameLabel.HorizontalTextAlignment = TextAlignment.Start;
			nameLabel.TextColor = UIManager.FirstBaseFontColor;
			var bindingPath = IsInVariantMode ? "VariantNameResult" : "Name";
			nameLabel.SetBinding(Label.TextProperty, new Binding(bindingPath));

			var descLabel = UIManager.BaseHintLabel(TextAlignment.Start);
			descLabel.TextColor = UIManager.SecondBaseFontColor;
			descLabel.VerticalOptions = LayoutOptions.End;
			bindingPath = IsInVariantMode ? "VariantDescResult" : "Description";
			descLabel.SetBinding(Label.TextProperty, new Binding(bindingPath));


			var readyTime = new Image
			{
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Start,
				Aspect = Aspect.AspectFit,              
			};
			readyTime.SetBinding(Image.SourceProperty, new Binding("ReadyTimeImageSrc"));


			var priceLabel = UIManager.BaseInfoLabel();
			priceLabel.TextColor = UIManager.MotiveBaseFontColor;
			priceLabel.SetBinding(Label.TextProperty, new Binding("MinimalPriceWithCurrencyInfo"));

			var pricePrefixLabel = UIManager.BaseInfoLabel();
			pricePrefixLabel.TextColor = UIManager.SecondBaseFontColor;
			// The prefix is bound per item here, while the group row uses fixed localized text.
			pricePrefixLabel.SetBinding(Label.TextProperty, new Binding("PricePrefix"));


			// Discount icon: RowHeight * 0.18 = 14.4 units tall with the default, placed 15 units
			// after the price.
			var discountImg = new Image()
			{
				HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
				Aspect = Aspect.AspectFit,
                Source = ImageSourceManager.GetImageSource("Discount.png",true),
                Margin = new Thickness(15,0,0,0),
                HeightRequest = RowHeight*0.18
			};
			discountImg.SetBinding(Image.IsVisibleProperty, new Binding("ShowDiscountInfo"));



			var priceHintLabel = UIManager.StrokeoutHintLabel(TextAlignment.Start);
			priceHintLabel.TextColor = UIManager.MotiveBaseFontColor;
  			priceHintLabel.VerticalTextAlignment = TextAlignment.Center;
			priceHintLabel.SetBinding(Label.TextProperty, new Binding("OldPriceWithCurrencyInfo") );
			// Shares the ShowDiscountInfo flag with the discount icon, so the icon and the old
			// price always appear or hide together.
			priceHintLabel.SetBinding(Label.IsVisibleProperty, new Binding("ShowDiscountInfo"));

			var layoutPriceLine = new StackLayout()
			{
				Orientation = StackOrientation.Horizontal,
                Children = { pricePrefixLabel, priceLabel,discountImg,priceHintLabel},
				Spacing = 1
			};

			var contentLayout = new StackLayout()
			{
				Orientation = StackOrientation.Vertical,
                Children = { nameLabel, layoutPriceLine,descLabel},
				Padding = new Thickness(0, 0, 0, 0),
                Spacing = 0,
				VerticalOptions = LayoutOptions.End
			};


            var leftArrow = new Image
			{
				Aspect = Aspect.AspectFit,
				WidthRequest=20,
                HeightRequest=RowHeight / 2.0,
                Source= ImageSourceManager.GetImageSource("LeftBulletSmall.png")
			};
			var arrowImg = new ContentView
            { 
				Content=leftArrow,
                HorizontalOptions=LayoutOptions.Start,
                VerticalOptions=LayoutOptions.Center,
                Padding=new Thickness(-8,0,0,0)
            };


            var arrowRight = new Image
			{
				Aspect = Aspect.AspectFit,
                Source = ImageSourceManager.GetImageSource("rightArrow.png"),
  			};
			var arrowRightImg = new StackLayout() 
			{
				Children = { arrowRight},
                VerticalOptions=LayoutOptions.Center,
                Padding=new Thickness(0,0,10,0)
			};

            // Same separator rule as the group row: it is hidden on the first item through
            // NotFirstOnTheList.
            var line = new BoxView() { BackgroundColor = UIManager.DarkSelectorBaseColor, HeightRequest=1, HorizontalOptions=LayoutOptions.FillAndExpand,Margin=new Thickness(10,0,0,0) };
            line.SetBinding(BoxView.IsVisibleProperty, new Binding("NotFirstOnTheList"));

            var productLayout = new Grid()
            {
                RowDefinitions = new RowDefinitionCollection{
                    new RowDefinition { Height=new GridLength(1,GridUnitType.Absolute)},
                    new RowDefinition { Height =  RowHeight / 2.0 -20 },
                    new RowDefinition { Height = RowHeight / 2.0 +10 },
                    new RowDefinition {Height = 10 }
                },
                ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition { Width = 25},
                    new ColumnDefinition { Width = new GridLength(1,GridUnitType.Star)},
                    new ColumnDefinition { Width = RowHeight + 20 },
                    new ColumnDefinition { Width = 25}
                },
                ColumnSpacing = 0,
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0, 0, 10, 0)
            };

			if (Device.OS != TargetPlatform.iOS)
      			productLayout.Children.AddWithSpan(line, 0, 0, 1, 4);
            productLayout.Children.AddWithSpan(arrowImg, 0, 2, 1, 1);
            // With the arrow, the image and text span two cells and the arrow takes column 3.
            if (ShowArrow) {
				productLayout.Children.AddWithSpan(img, 1, 1, 2, 2);
				productLayout.Children.AddWithSpan(contentLayout, 1, 1, 2, 2);
				productLayout.Children.AddWithSpan(arrowRightImg, 3, 1, 2, 1);
			}
			else {
				// Without the arrow, the last span argument grows from 2 to 3, so the image and
				// text also cover the cell the arrow would use.
				productLayout.Children.AddWithSpan(img, 1, 1, 2, 3);
				productLayout.Children.AddWithSpan(contentLayout, 1, 1, 2, 3);
			}

            return productLayout;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Any context that is not a Group, null included, falls through to the product layout.
            if (BindingContext is Platform.Service.CommandService.Group)
            {
                // A fresh control tree is built on every binding context change, which is when the
                // static sizing and mode fields take effect for this cell.
                View = getGroupView();
            }
            else
            {
                View = getProductView();
            }
        }
    }
}
