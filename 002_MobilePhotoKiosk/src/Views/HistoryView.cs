/*
 * Builds a read-only order history screen. A header holds a back button, a bound title and a
 * subtitle with the device id and app version, above a list whose rows are HistoryListViewCell
 * instances bound to the view model's HistoryItems. Each cell puts a bullet beside date, order,
 * payment and photo/value lines, with a per-item background colour and, except on iOS, a separator
 * row shown for every item but the first. Showing the screen clears any list selection before the
 * base show logic runs.
 */
using Xamarin.Forms;
using MobilePhotoKiosk.ViewModels;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.MvvmHelper;
using MobilePhotoKiosk.Models;

namespace MobilePhotoKiosk.Views
{
	public class HistoryListViewCell : ViewCell
	{
		public HistoryListViewCell()
		{
			// The cell is disabled, so rows serve as a plain display rather than as tappable
			// entries.
			IsEnabled = false;

			var starLabel = new Label()
			{
				FontSize = UIManager.BigFontSize,
				TextColor = UIManager.FirstBaseColor,
				XAlign = TextAlignment.Center,
				Text = "·"
			};

			// Side padding is a share of the logical screen width: on a 400-unit-wide screen, 12
			// units left and 24 right.
			var starStack = new StackLayout()
			{
				Children = { starLabel },
				Padding = new Thickness(
					Factory.DeviceInstance.ScreenLogicalWidth * 0.03, 0,
					Factory.DeviceInstance.ScreenLogicalWidth * 0.06, 0)
			};

			var dateLabel = UIManager.BaseHintLabel();
			// Each binding reads from the cell's binding context, which the list template sets to
			// the HistoryItem shown in that row.
			dateLabel.SetBinding(Label.TextProperty, (HistoryItem h) => h.DateAndEventString);

			var orderLabel = UIManager.BaseTitleLabel();			
			orderLabel.TextColor = UIManager.FirstBaseFontColor;
			orderLabel.HorizontalTextAlignment = TextAlignment.Start;
			orderLabel.SetBinding(Label.TextProperty, (HistoryItem h) => h.OrderInfo);

			var paymentLabel = UIManager.BaseHintLabel();
			paymentLabel.SetBinding(Label.TextProperty, (HistoryItem h) => h.PaymentAndDeliveryInfo);

			var photosLabel = UIManager.BaseHintLabel();
			photosLabel.SetBinding(Label.TextProperty, (HistoryItem h) => h.PhotosInfo);

			var valueLabel = UIManager.BaseHintLabel();
			valueLabel.SetBinding(Label.TextProperty, (HistoryItem h) => h.ValueInfo);

			var bottomDescriptionsStack = new StackLayout()
			{
				Children = { photosLabel, valueLabel },
				Spacing = 10,
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.Start
			};

			var lineBoxView = new BoxView()
			{
				BackgroundColor = UIManager.FirstBaseColor,
				HeightRequest = 1,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};

			//https://github.com/xamarin/Xamarin.Forms/issues/11814
			lineBoxView.SetBinding(BoxView.IsVisibleProperty, (HistoryItem h) => h.NotFirstOnTheList);

			// Row 0 holds the separator, rows 1 and 6 are fixed 8-unit gaps, and rows 2 to 5 carry
			// the text lines; column 0 is sized to the bullet and column 1 takes the rest.
			var innerGrid = new Grid()
			{
				RowDefinitions =
				{
					new RowDefinition() { Height = GridLength.Auto },
					new RowDefinition() { Height = 8 },
					new RowDefinition() { Height = GridLength.Auto },
					new RowDefinition() { Height = GridLength.Auto },
					new RowDefinition() { Height = GridLength.Auto },
					new RowDefinition() { Height = GridLength.Auto },
					new RowDefinition() { Height = 8 }
				},
				ColumnDefinitions =
				{
					new ColumnDefinition() { Width = GridLength.Auto },
					new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) }
				},
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness(10, 0, 10, 0),
				ColumnSpacing = 1,
				RowSpacing = 1
			};
			
			// On iOS, the separator line is always drawn if the row is visible - but the row is never hidden after it's first loaded, i.e. any changes in visibility remain unapplied.
			if (Device.RuntimePlatform != Device.iOS)
			{
				innerGrid.Children.AddWithSpan(lineBoxView, 0, 0, 1, 2);
			}			
			
			innerGrid.Children.AddWithSpan(starStack, 0, 2, 3, 1);
			innerGrid.Children.Add(dateLabel, 1, 2);
			innerGrid.Children.Add(orderLabel, 1, 3);
			innerGrid.Children.Add(paymentLabel, 1, 4);
			innerGrid.Children.Add(bottomDescriptionsStack, 1, 5);


			// The row colour comes from each item, so any highlighting is decided in HistoryItem
			// and not here.
			innerGrid.SetBinding(Grid.BackgroundColorProperty, (HistoryItem h) => h.BackgroundColor);


			View = innerGrid;
		}
	}


	[ViewModel(typeof(HistoryViewModel))]
	public class HistoryView : BaseView
	{
		/// <summary>
		/// Header and list take 15% and 85% of ScreenUIHeight; with 800 units that is 120 and 680,
		/// filling the screen with no row spacing.
		/// </summary>
		const float HEADER_HEIGHT = 0.15f;
		const float STAR_HEIGHT = 0.85f;

		private readonly ListView historyListView;
		public HistoryView()
		{
			var backButton = UIManager.BackButton();			
			backButton.SetBinding(ImageButton.SourceProperty, BaseViewModel.BackButtonImagePropertyName);
			// The button forwards to the view model's BackCommand with no parameter.
			backButton.Clicked += (sender, e) => { ViewModel.BackCommand.Execute(null); };

			var titleLabel = UIManager.BaseTitleLabel();
			titleLabel.SetBinding(Label.TextProperty, BaseViewModel.TitlePropertyName);

			var subTitleLabel = UIManager.BaseHintLabel(TextAlignment.Center);
			subTitleLabel.VerticalOptions = LayoutOptions.Start;
			subTitleLabel.TextColor = UIManager.SecondBaseColor;
			subTitleLabel.Text = "Id: " + Factory.DeviceInstance.DeviceId() + " (ver. " + Factory.ApplicationInfoInstance.AppVersion() + ")";

			// The header is given the same height as the first row of innerGrid, so it fills that
			// row exactly.
			var headerGrid = UIManager.BaseHeaderGrid(UIManager.HeaderType.HeaderAndSingleLine, ScreenUIWidth, (int)(HEADER_HEIGHT * ScreenUIHeight), true);
			headerGrid.Children.AddWithSpan(titleLabel, 0, 0, 1, 2);
			headerGrid.Children.AddWithSpan(subTitleLabel, 0, 1, 1, 2);
			headerGrid.Children.AddWithSpan(backButton, 0, 0, 2, 1);

			// Uneven rows let each cell take its own content height, which varies because the
			// separator row can collapse.
			historyListView = new ListView()
			{
				ItemTemplate = new DataTemplate(typeof(HistoryListViewCell)),
				HasUnevenRows = true,
				BackgroundColor = Xamarin.Forms.Color.Transparent
			};

			historyListView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, (HistoryViewModel t) => t.HistoryItems);

			var innerGrid = new Grid()
			{
				RowDefinitions =
				{
					new RowDefinition() { Height = (GridLength)(HEADER_HEIGHT * ScreenUIHeight) },
					new RowDefinition() { Height = (GridLength)(STAR_HEIGHT * ScreenUIHeight) }
				},
				ColumnDefinitions =
				{
					new ColumnDefinition() { Width = (GridLength)(ScreenUIWidth) }
				},
				VerticalOptions = LayoutOptions.FillAndExpand,
				RowSpacing = 0
			};

			innerGrid.Children.Add(headerGrid, 0, 0);
			innerGrid.Children.Add(historyListView, 0, 1);

			// Inserting right after the last background layer draws the content above the
			// backgrounds and below any children that follow.
			MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, innerGrid);
		}

		HistoryViewModel ViewModel => (HistoryViewModel)BaseViewModel;

		protected override void OnShow(BaseView sourceNavigation, ActionType type)
		{
			// Clearing the selection before base.OnShow keeps a returning visit from showing a
			// leftover selected row.
			historyListView.SelectedItem = null;
			base.OnShow(sourceNavigation, type);
		}
	}
}
