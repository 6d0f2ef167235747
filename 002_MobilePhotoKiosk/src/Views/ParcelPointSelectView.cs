/*
 * Builds a screen with a title header over a web page that fills the rest of the height, and wires
 * the page to ParcelPointSelectViewModel in both directions. The view model loads URLs and asks
 * for alerts by raising events, and the web view's navigation events are passed back to it. The
 * constructor first sets the payment flag and operator on the view model, then builds the layout
 * and inserts it into MainGrid just above the base view's background layers.
 */
using System;
using Xamarin.Forms;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.MvvmHelper;
using MobilePhotoKiosk.ViewModels;
using MobilePhotoKiosk.Languages;

namespace MobilePhotoKiosk.Views
{
	[ViewModel(typeof(ParcelPointSelectViewModel))]
    public class ParcelPointSelectView : BaseView
	{
		/// <summary>
		/// The header and web rows take these fractions of ScreenUIHeight. For a height of 800 that
		/// gives 120 and 680, which together fill the screen.
		/// </summary>
		const float HEADER_HEIGHT = 0.15f;
		const float STAR_HEIGHT = 0.85f;
		const float STAR_WIDTH = 1;
		WebView webView; 

		public ParcelPointSelectView(bool onlyPayment, MelnoLia.CosmosDb.Alvarix.ParcelPointOperator o) : base(false, false)
		{
			ViewModel.OnlyPayment = onlyPayment;
			ViewModel.Operator = o;
			// The view model loads pages by raising this event with a URL, which becomes the web
			// view's Source.
			ViewModel.OnWebNavigate += (url) =>
			{
				webView.Source = url;
			};

			// DisplayAlert returns true for its accept button, which here carries the No label.
			// The view model's task therefore yields true when No is pressed and false for Yes.
			ViewModel.Question += (messTitle, message) =>
			{
				return DisplayAlert(messTitle, message, LocalLng.Base.No, LocalLng.Base.Yes);
			};

			ViewModel.Message += (t, mess) =>
			{
				return DisplayAlert(t, mess, "OK");
			};

			var backButton = UIManager.BackButton();
			backButton.Source = ViewModel.BackButtonImage;
			backButton.Clicked += (object sender, EventArgs e) =>
			{
				ViewModel.BackCommand.Execute(null);
			};

			var titleLabel = UIManager.BaseTitleLabel();
			titleLabel.SetBinding(Label.TextProperty, ViewModels.BaseViewModel.TitlePropertyName);

			var headerGrid = UIManager.BaseHeaderGrid(UIManager.HeaderType.OnlyHeaderLine, ScreenUIWidth, (int)(HEADER_HEIGHT * ScreenUIHeight), true);
			headerGrid.Children.AddWithSpan(titleLabel, 0, 0, 1, 2);
			headerGrid.Children.Add(backButton, 0, 0);

			var indi = new ActivityIndicator { Color = UIManager.FirstBaseColor };
			indi.VerticalOptions = LayoutOptions.Center;
			indi.HorizontalOptions = LayoutOptions.Center;
			// The spinner's running and visible states both follow the busy flag, so it disappears
			// when the view model is idle.
			indi.SetBinding(ActivityIndicator.IsRunningProperty, ViewModels.BaseViewModel.BusyPropertyName);
			indi.SetBinding(ActivityIndicator.IsVisibleProperty, ViewModels.BaseViewModel.BusyPropertyName);

			webView = new WebView()
			{
				WidthRequest = STAR_WIDTH * ScreenUIWidth,
				HeightRequest = STAR_HEIGHT * ScreenUIHeight
			};

			// Both navigation events are forwarded unchanged, so the view model sees each URL as
			// it starts and finishes loading.
			webView.Navigated += (object sender, WebNavigatedEventArgs args) =>
			{
			    ViewModel.Navigated(args);
			};

			webView.Navigating += (object sender, WebNavigatingEventArgs args) =>
			{
				ViewModel.Navigation(args);
			};

			// The page's visibility is controlled by the view model through ShowWebView.
			webView.SetBinding(WebView.IsVisibleProperty, "ShowWebView");

			var stackLayout = new Grid
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				RowDefinitions =
				{
					new RowDefinition() { Height = HEADER_HEIGHT * ScreenUIHeight },
					new RowDefinition() { Height = STAR_HEIGHT * ScreenUIHeight }
				},
				ColumnDefinitions =
				{
					new ColumnDefinition() { Width = 1 * ScreenUIWidth }
				},
				RowSpacing = 0,
				ColumnSpacing = 0
			};

			stackLayout.Children.AddWithSpan(headerGrid, 0, 0, 1, 3);
			stackLayout.Children.Add(webView, 0, 1);
			// The indicator shares the web view's cell and is added after it, so it is drawn
			// centered on top of the page.
			stackLayout.Children.Add(indi, 0, 1);
			
			// Inserting one past the last background layer index keeps the background layers
			// behind this layout.
			MainGrid.Children.Insert(base.LastBacgroundLayerIndex + 1, stackLayout);
		}

		/// <summary>
		/// Returns the base view model cast to its concrete type; the cast throws if BaseViewModel
		/// holds a different type.
		/// </summary>
		public ParcelPointSelectViewModel ViewModel
		{
			get
			{
				return (ParcelPointSelectViewModel)BaseViewModel;
			}
		}
	}
}
