using System;
using System.Threading.Tasks;
using Android.Runtime;
using MobilePhotoKiosk.CustomControls;
using MobilePhotoKiosk.CustomControls.CustomEntry;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.Models;
using MobilePhotoKiosk.MvvmHelper;
using MobilePhotoKiosk.Platform;
using MobilePhotoKiosk.View;
using MobilePhotoKiosk.ViewModels;
using Xamarin.Forms;
using ZXing.Net.Mobile.Forms;

namespace MobilePhotoKiosk.Views
{
	[ViewModel(typeof(MainViewModel))]
	[Preserve(AllMembers = true)]
	public class MainView : BaseView
	{
		public enum ViewType
		{
			undefined,
			scanner,
			connection,
			welcome
		}
		#region Private members

		readonly Grid progressPage;
		readonly Grid welcomePage;
        readonly Grid scannerPage;
		bool scannerPageReady = false;

		ZXingScannerView zxing;


		ListView workstationListView;

		Button connectButton;

		Label scannerTitle;
		Label orLabel;
		StackLayout manualContent;

		Picker picker;

		BoxView grayBox2;
		BoxView grayBox1;

		Image zxingOverlay;
		#endregion


		const float PROGRESS_LOGO_HEIGHT = 0.19f;
		const float PROGRESS_LOGO_MARGIN_HEIGHT = 0.08f;
		const float PROGRESS_SEPARATOR_HEIGHT = 0.1f;
		const float PROGRESS_FOOTER_HEIGHT = 0.28f;
		const float PROGRESS_MARGIN_COLUMN_WIDTH = 0.1f;
		const float PROGRESS_STAR_WIDTH = 0.79999995f;
		const float PROGRESS_STAR_HEIGHT = 0.42999998f;

		const float SCANNER_LOGO_HEIGHT = 0.19f;
		const float SCANNER_LOGO_MARGIN_HEIGHT = 0.02f;
		const float SCANNER_TITLE_HEIGHT = 0.15f;
		const float SCANNER_FOOTER_HEIGHT = 0.4f;
		const float SCANNER_STAR_HEIGHT = 0.25999996f;
		const float SCANNER_MARGIN_COLUMN_WIDTH = 0.05f;
		const float SCANNER_STAR_WIDTH = 0.9f;


		const float WELCOME_HEADER_HEIGHT = 0.1f;
		const float WELCOME_SHOPLOGO_HEIGHT = 0.33f;
		const float WELCOME_SHOPINFO_HEIGHT = 0.22f;
		const float WELCOME_FOOTER_HEIGHT = 0.05f;
		const float WELCOME_STAR_HEIGHT = 0.29999992f;

		protected delegate void ScanningDoneDelegate();
		protected event ScanningDoneDelegate ScanningDone;

		public ViewType ForcedView = ViewType.undefined;

		public MainView(bool removeViewBehind = false) : base(removeViewBehind, true)
		{

			ViewModel.ManualMode = false;
			ViewModel.OnSwitchView += viewModelOnSwitchView;

			ForcedView = GetDefaultView();

			progressPage = generateProgressGrid();
			welcomePage = generateWelcomeGrid();

			scannerPage = prepareScannerGrid();


			MainGrid.Children.Insert((LastBacgroundLayerIndex + 1), welcomePage);
			MainGrid.Children.Insert((LastBacgroundLayerIndex + 2), progressPage);
			MainGrid.Children.Insert((LastBacgroundLayerIndex + 3), scannerPage);
		}

		public static ViewType GetDefaultView()
		{
			return (!(RunMode.BetaMode || string.IsNullOrWhiteSpace(ConfigurationManager.Instance.ShopToken))) ? ViewType.connection : ViewType.scanner;
		}

		private void viewModelOnSwitchView(ViewType viewType)
		{
			progressPage.IsVisible = viewType == ViewType.connection;
			welcomePage.IsVisible = viewType == ViewType.welcome;
			if (viewType == ViewType.scanner && !scannerPageReady)
				generateScannerGrid();
			scannerPage.IsVisible = viewType == ViewType.scanner;

			if (viewType == ViewType.scanner)
			{
				zxing.IsAnalyzing = true;
				zxing.IsScanning = true;
			}
		}

		Grid generateWelcomeGrid()
		{
			DemoLabel.RemoveBinding(IsVisibleProperty);
			DemoLabel.IsVisible = false;

			ViewModel.Message += (title, mess) => DisplayAlert(title, mess, "OK");
			ViewModel.Question += (title, mess) => DisplayAlert(title, mess, LocalLng.Base.Yes, LocalLng.Base.No);
			ViewModel.ClearServerSelection += (sender, e) =>
			{
				if (workstationListView != null)
					workstationListView.SelectedItem = null;
			};


			var backButton = UIManager.BackButton();
			backButton.SetBinding(pxImageButton.SourceProperty, BaseViewModel.BackButtonImagePropertyName);
			backButton.Clicked += (sender, e) => ViewModel.BackCommand.Execute(null);

			var changeLabel = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.End);
			changeLabel.TextColor = UIManager.SecondBaseColor;
			changeLabel.Margin = new Thickness(0, 10, 10, 0);

			changeLabel.SetBinding(Label.TextProperty, MainViewModel.WelcomeChangePropertyName);

			var changeGesture = new TapGestureRecognizer { Command = ViewModel.ChangeShopCommand };
			changeLabel.GestureRecognizers.Add(changeGesture);


			var header = UIManager.BaseHeaderGrid(UIManager.HeaderType.OnlyHeaderLine, ScreenUIWidth, (int)(WELCOME_HEADER_HEIGHT * ScreenUIHeight));
			header.Children.Add(backButton, 0, 0);
			header.Children.Add(changeLabel, 1, 0);

			var star2 = new Image { Aspect = Aspect.Fill, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Fill, HeightRequest = (0.43f * ScreenUIHeight), WidthRequest = ScreenUIWidth, Source = ImageSourceManager.GetImageSource("TopBackground" + App.BackgroundId + ".png") };

			var logoHeight = (int) (WELCOME_SHOPLOGO_HEIGHT * (ScreenUIHeight - 20)) - 30;
			var logoWidth = ScreenUIWidth;


			var logoImage = new Image
			{
				Aspect = Aspect.AspectFit,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.Fill,
				HeightRequest = logoHeight,
				WidthRequest = logoWidth,
				Source = ImageSourceManager.GetImageSource("image_placeholder.png")
			};
			logoImage.SetBinding(Image.SourceProperty, MainViewModel.ShopLogoImagePropertyName);

			var ciShopLogo = new ContentView
			{
				Content = logoImage,
				Padding = new Thickness(0, -10, 0, 0),
				VerticalOptions = LayoutOptions.Start,
				HorizontalOptions = LayoutOptions.Center
			};

			var promoTitle = UIManager.BaseTitleLabel();
			promoTitle.TextColor = UIManager.FirstBaseFontColor;
			promoTitle.VerticalOptions = LayoutOptions.Start;
			promoTitle.SetBinding(Label.TextProperty, MainViewModel.PromoTitlePropertyName);

			var promoInfo = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Center);
			promoInfo.VerticalOptions = LayoutOptions.Start;
			promoInfo.SetBinding(Label.TextProperty, MainViewModel.InfoPropertyName);

			var promoStack = new StackLayout
			{
				Children = { promoTitle, promoInfo },
				Spacing = 2,
				BackgroundColor = UIManager.SecondBaseColor,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				Margin = new Thickness(0, -10, 0, 0)
			};

			var loading = new ActivityIndicator
			{
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center,
				Color = UIManager.FirstBaseColor
			};
			loading.SetBinding(ActivityIndicator.IsRunningProperty, BaseViewModel.BusyPropertyName);
			loading.SetBinding(IsVisibleProperty, BaseViewModel.BusyPropertyName);

			int imageSize = (ScreenUIWidth - 10) / 5;
			WorkstationListViewCell.ImageSize = imageSize;
			WorkstationListViewCell.BorderWidth = 2;
			WorkstationListViewCell.BorderColor = UIManager.FirstBaseColor; ;
			WorkstationListViewCell.RowDistance = 6;
			WorkstationListViewCell.BackgroundColor = UIManager.LightSelectorBaseColor;

			var dataTemplate = new DataTemplate(() => new WorkstationListViewCell(ViewModel));

			workstationListView = new ListView(ListViewCachingStrategy.RecycleElement)
			{
				RowHeight = imageSize + WorkstationListViewCell.RowDistance * 2,
				ItemTemplate = dataTemplate,
				VerticalOptions = LayoutOptions.Fill,
				HorizontalOptions = LayoutOptions.Fill,
				BackgroundColor = Color.Transparent
			};
			workstationListView.ItemSelected += WorkstationListView_ItemSelected;

			workstationListView.SetBinding(ListView.ItemsSourceProperty, (MainViewModel t) => t.Workstations);
			workstationListView.SetBinding(IsVisibleProperty, MainViewModel.ShowWorkstationListPropertyName);

			var historyLabel = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.End);
			historyLabel.SetBinding(Label.TextProperty, BaseViewModel.HistoryButtonTextPropetyName);
			historyLabel.SetBinding(Label.TextColorProperty, MainViewModel.HistoryButtonColorPropertyName);

			var historyGesture = new TapGestureRecognizer { Command = ViewModel.HistoryCommand };
			historyLabel.GestureRecognizers.Add(historyGesture);

			var shopLabel = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Start);
			shopLabel.SetBinding(Label.TextProperty, MainViewModel.ShopNoPropertyName);
			shopLabel.SetBinding(Label.TextColorProperty, MainViewModel.HistoryButtonColorPropertyName);

			var tapGesture = new TapGestureRecognizer { Command = ViewModel.TapCommand };
			var starImage = new Image { Aspect = Aspect.AspectFit, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Start, HeightRequest = (int)(WELCOME_HEADER_HEIGHT * ScreenUIHeight) };
			starImage.SetBinding(Image.SourceProperty, MainViewModel.ContinueImagePropertyName);
			starImage.GestureRecognizers.Add(tapGesture);

			var tapLabel = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Center);
			tapLabel.TextColor = UIManager.FirstBaseFontColor;
			tapLabel.Margin = new Thickness(0, 5, 0, 15);
			tapLabel.SetBinding(Label.TextProperty, MainViewModel.OrderTapMessPropertyName);
			tapLabel.GestureRecognizers.Add(tapGesture);

			var tapToOrder = new StackLayout()
			{
				Children = { starImage, tapLabel },
				VerticalOptions = LayoutOptions.End
			};

			tapToOrder.SetBinding(IsVisibleProperty, MainViewModel.IsOnlyOneWorkstationPropertyName);

			var welcomeGrid = new Grid
			{
				RowDefinitions =
				{
					new RowDefinition { Height = (int)(WELCOME_HEADER_HEIGHT * (ScreenUIHeight - 20))},
					new RowDefinition { Height = (int)(WELCOME_SHOPLOGO_HEIGHT * (ScreenUIHeight - 20))},
					new RowDefinition { Height = (int)(WELCOME_SHOPINFO_HEIGHT * (ScreenUIHeight - 20))},
					new RowDefinition { Height = (int)(WELCOME_STAR_HEIGHT * (ScreenUIHeight - 20))},
					new RowDefinition { Height = (int)(0.05f* (ScreenUIHeight-20))},
					new RowDefinition { Height = 10}
				},
				ColumnDefinitions =
				{
					new ColumnDefinition {Width=20},
					new ColumnDefinition { Width = ScreenUIWidth - 40},
					new ColumnDefinition{ Width = 20}
				},
				RowSpacing = 2,
				ColumnSpacing = 0,
				BackgroundColor = Color.White
			};
			GridEx.AddWithSpan(welcomeGrid.Children, star2, 0, 0, 2, 3);
			GridEx.AddWithSpan(welcomeGrid.Children, header, 0, 0, 1, 3);
			GridEx.AddWithSpan(welcomeGrid.Children, ciShopLogo, 0, 1, 1, 3);
			GridEx.AddWithSpan(welcomeGrid.Children, promoStack, 0, 2, 1, 3);
			GridEx.AddWithSpan(welcomeGrid.Children, loading, 1, 0, 5, 3);
			GridEx.AddWithSpan(welcomeGrid.Children, workstationListView, 0, 3, 1, 3);

			welcomeGrid.Children.Add(tapToOrder, 1, 3);
			welcomeGrid.Children.Add(shopLabel, 1, 4);
			welcomeGrid.Children.Add(historyLabel, 1, 4);

			welcomeGrid.IsVisible = false;

			return welcomeGrid;
		}


		Grid generateProgressGrid()
		{
			var image = new Image { Aspect = Aspect.AspectFit };
			image.SetBinding(Image.SourceProperty, MainViewModel.LogoImagePropertyName);

			var mainLabel = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Center);
			mainLabel.TextColor = UIManager.SecondBaseColor;
			mainLabel.SetBinding(Label.TextProperty, MainViewModel.PleaseWaitInfoPropertyName);

			var loading = new ActivityIndicator
			{
				Color = UIManager.SecondBaseColor
			};

			loading.SetBinding(ActivityIndicator.IsRunningProperty, BaseViewModel.BusyPropertyName);
			loading.SetBinding(IsVisibleProperty, BaseViewModel.BusyPropertyName);

			var subtitleLabel = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Center);
			subtitleLabel.TextColor = UIManager.SecondBaseColor;
			subtitleLabel.SetBinding(Label.TextProperty, MainViewModel.DetailsInfoPropertyName);

			var labelStack = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				Spacing = 50,
				Children = { mainLabel, loading,  subtitleLabel },
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Start
			};

			var page = new Grid
			{
				RowDefinitions =
				{
					new RowDefinition { Height = (int)(PROGRESS_LOGO_MARGIN_HEIGHT * ScreenUIHeight)},
					new RowDefinition { Height = (int)(PROGRESS_LOGO_HEIGHT * (ScreenUIHeight- (PROGRESS_LOGO_MARGIN_HEIGHT * ScreenUIHeight)))},
					new RowDefinition { Height = (int)(PROGRESS_SEPARATOR_HEIGHT* (ScreenUIHeight- (PROGRESS_LOGO_MARGIN_HEIGHT * ScreenUIHeight)))},
					new RowDefinition { Height = (int)(PROGRESS_STAR_HEIGHT * (ScreenUIHeight- (PROGRESS_LOGO_MARGIN_HEIGHT * ScreenUIHeight)))},
					new RowDefinition { Height = (int)(PROGRESS_FOOTER_HEIGHT * (ScreenUIHeight- (PROGRESS_LOGO_MARGIN_HEIGHT * ScreenUIHeight)))}
				},
				ColumnDefinitions =
				{
					new ColumnDefinition { Width = (int)(PROGRESS_MARGIN_COLUMN_WIDTH * ScreenUIWidth) },
					new ColumnDefinition { Width = (int)(PROGRESS_STAR_WIDTH * ScreenUIWidth) },
					new ColumnDefinition { Width = (int)(PROGRESS_MARGIN_COLUMN_WIDTH* ScreenUIWidth)}
				},
				RowSpacing = 0,
				ColumnSpacing = 0,
			};
			page.Children.Add(image, 1, 1);
			page.Children.Add(labelStack, 1, 3);
			page.IsVisible = false;

			return page;
		}

		Grid prepareScannerGrid()
		{
			var desiredAspectRatio = SCANNER_FOOTER_HEIGHT;
			var remainingVertSpace = (1.0 - desiredAspectRatio - SCANNER_MARGIN_COLUMN_WIDTH - SCANNER_MARGIN_COLUMN_WIDTH);
			var remainingVertSpaceHalf = remainingVertSpace / 2.0;
			var desiredArWidth = desiredAspectRatio * ScreenUIWidth;
			var maxArHeight = SCANNER_STAR_HEIGHT * ScreenUIHeight;

			if (desiredArWidth > maxArHeight)
				desiredArWidth = maxArHeight;
			var paddingForArHeight = (maxArHeight - desiredArWidth) / maxArHeight / 2.0;
			var maxArWidthRatio = desiredArWidth / maxArHeight;

			var page = new Grid
			{
				RowDefinitions =
				{
					new RowDefinition { Height = (int)(SCANNER_LOGO_MARGIN_HEIGHT * ScreenUIHeight)},
					new RowDefinition { Height = (int)(SCANNER_LOGO_HEIGHT * (ScreenUIHeight-(SCANNER_LOGO_MARGIN_HEIGHT * ScreenUIHeight)))},
					new RowDefinition { Height = (int)(SCANNER_TITLE_HEIGHT * (ScreenUIHeight-(SCANNER_LOGO_MARGIN_HEIGHT * ScreenUIHeight)))},
					new RowDefinition { Height = (int)(paddingForArHeight * (SCANNER_STAR_HEIGHT * (ScreenUIHeight-(SCANNER_LOGO_MARGIN_HEIGHT * ScreenUIHeight))))},
					new RowDefinition { Height = (int)(maxArWidthRatio * (SCANNER_STAR_HEIGHT * (ScreenUIHeight-(SCANNER_LOGO_MARGIN_HEIGHT * ScreenUIHeight))))},
					new RowDefinition { Height = (int)(paddingForArHeight * (SCANNER_STAR_HEIGHT * (ScreenUIHeight-(SCANNER_LOGO_MARGIN_HEIGHT * ScreenUIHeight))))},
					new RowDefinition { Height = (int)(SCANNER_FOOTER_HEIGHT * (ScreenUIHeight-(SCANNER_LOGO_MARGIN_HEIGHT * ScreenUIHeight)))}
				},
				ColumnDefinitions =
				{
					new ColumnDefinition { Width = (int)(SCANNER_MARGIN_COLUMN_WIDTH * ScreenUIWidth)},
					new ColumnDefinition { Width = (int)(remainingVertSpaceHalf * ScreenUIWidth)},
					new ColumnDefinition{ Width = (int)(desiredAspectRatio* ScreenUIWidth)},
					new ColumnDefinition{ Width = (int)(remainingVertSpaceHalf * ScreenUIWidth)},
					new ColumnDefinition{ Width= (int)(SCANNER_MARGIN_COLUMN_WIDTH * ScreenUIWidth)}
				},
				RowSpacing = 0,
				ColumnSpacing = 0,
			};

			return page;
		}

		void generateScannerGrid()
		{
			var image = new Image { Aspect = Aspect.AspectFit };
			image.SetBinding(Image.SourceProperty, MainViewModel.LogoImagePropertyName);

			scannerTitle = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Center);
			scannerTitle.TextColor = UIManager.SecondBaseColor;
			scannerTitle.VerticalOptions = LayoutOptions.CenterAndExpand;
			scannerTitle.SetBinding(Label.TextProperty, MainViewModel.ScannerTitlePropertyName);

			var loading = new ActivityIndicator
			{
				Color = UIManager.SecondBaseColor
			};
			loading.SetBinding(ActivityIndicator.IsRunningProperty, BaseViewModel.BusyPropertyName);
			loading.SetBinding(IsVisibleProperty, BaseViewModel.BusyPropertyName);

			zxingOverlay = new Image { Aspect = Aspect.AspectFit, Margin = new Thickness(10) };
			zxingOverlay.SetBinding(Image.SourceProperty, MainViewModel.OverlayPropertyName);

			grayBox1 = new BoxView { VerticalOptions = LayoutOptions.Fill, HorizontalOptions = LayoutOptions.Fill, BackgroundColor = Color.FromRgba(0, 0, 0, 0.5) };
			grayBox2 = new BoxView { VerticalOptions = LayoutOptions.Fill, HorizontalOptions = LayoutOptions.Fill, BackgroundColor = Color.FromRgba(0, 0, 0, 0.5) };
			zxing = new ZXingScannerView
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				AutomationId = "zxingScannerView",
			};
			zxing.OnScanResult += result => Device.BeginInvokeOnMainThread(async () =>
			{
				ViewModel.Busy = true;
				zxing.IsAnalyzing = false;
				zxing.IsScanning = false;


		    	ScanningDone?.Invoke();


				await Task.Delay(1000);

				string codeMatch = @"(\d+)(?!.*\d)";
				var match = System.Text.RegularExpressions.Regex.Match(result.Text, codeMatch);
				if (match.Success)
				{
					ViewModel.ScannedCode = match.Value;
					ViewModel.OnAppearing();
				}
				else
				{
					await DisplayAlert(ViewModel.UnrecognizedLinkTitle, ViewModel.UnrecognizedLinkError, "OK");
					zxing.IsAnalyzing = true;
					zxing.IsScanning = true;
				}
				ViewModel.Busy = false;
			});

			bool blnScanningDone = false;

#if __ANDROID__ || __IOS__
			ScanningDone += CodeEntryViewWorkaround;
#endif

			void CodeEntryViewWorkaround()
			{
				blnScanningDone = true;
			}

			var span = new TimeSpan(0, 0, 0, 3, 0);

            Device.StartTimer(span, () =>
			{
				try
				{
					if (zxing == null | blnScanningDone)
					{
						ScanningDone -= CodeEntryViewWorkaround;
						return false;
					}
                    zxing?.AutoFocus();
				}
				catch { }
				return true;
			});

			orLabel = UIManager.BaseTitleLabel();
			orLabel.TextColor = UIManager.SecondBaseColor;
			orLabel.FontSize = UIManager.BigFontSize;
			orLabel.VerticalOptions = LayoutOptions.Start;
			orLabel.SetBinding(Label.TextProperty, MainViewModel.ScannerOrLabelPropertyName);

			var detailsLabel = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Center);
			detailsLabel.TextColor = UIManager.SecondBaseColor;
			detailsLabel.SetBinding(Label.TextProperty, MainViewModel.ScannerDetailsPropertyName);

			var manualE = new CustomEntry
			{
				FontFamily = "Segment7Standard.otf#Segment7Standard",
				FontSize = UIManager.CodeEntryFontSize,
				 PlaceholderColor = UIManager.SecondBaseColor,
				TextColor = UIManager.SecondBaseColor,
				BackgroundColor = Color.Transparent,
				Placeholder = "0000",
				HorizontalTextAlignment = TextAlignment.Center

			};


			if (!RunMode.BetaMode)
				manualE.Keyboard = Keyboard.Numeric;

			manualE.Focused += (sender, e) =>
			{
				zxing.IsAnalyzing = false;
				zxing.IsScanning = false;
				zxing.IsVisible = false;

				ScanningDone?.Invoke();

				scannerPage.RowDefinitions[3].Height = new GridLength(0);
				scannerPage.RowDefinitions[4].Height = new GridLength(0);
				scannerTitle.IsVisible = false;
				orLabel.IsVisible = false;
				grayBox1.IsVisible = false;
				grayBox2.IsVisible = false;
				zxingOverlay.IsVisible = false;
				connectButton.IsVisible = true;
				ViewModel.ManualMode = true;
			};

			manualE.Unfocused+= (sender, args) =>
			{
				manualE.Placeholder = "0000";
			};

			manualE.Completed += (sender, e) =>
			{
				manualE.Placeholder = "0000";
				if (!String.IsNullOrWhiteSpace(ViewModel.ScannedCode))
					ViewModel.OnAppearing();
			};
			manualE.SetBinding(Entry.TextProperty, MainViewModel.ScannerCodePropertyName);

			var star = new Image { Aspect = Aspect.Fill, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.CenterAndExpand, HeightRequest = (0.13f * ScreenUIHeight), Margin = new Thickness(-2, 2, 0, 2), Source = ImageSourceManager.GetImageSource("CodeBkgPlaceholder.png") };

			picker = new Picker { VerticalOptions = LayoutOptions.CenterAndExpand };

			picker.SetBinding(Picker.TitleProperty, MainViewModel.CodePlaceholderPropertyName);

			picker.Focused += (sender, e) =>
			{
				zxing.IsAnalyzing = false;
				zxing.IsScanning = false;
				zxing.IsVisible = false;

				ScanningDone?.Invoke();

				scannerPage.RowDefinitions[3].Height = new GridLength(0);
				scannerPage.RowDefinitions[4].Height = new GridLength(0);
				scannerTitle.IsVisible = false;
				orLabel.IsVisible = false;
				grayBox1.IsVisible = false;
				grayBox2.IsVisible = false;
				zxingOverlay.IsVisible = false;
				connectButton.IsVisible = true;
				ViewModel.ManualMode = true;
			};
			picker.SelectedIndexChanged += (s, e) =>
			{
				try
				{
					ViewModel.ScannedCode = ConfigurationManager.Instance.ShopsList[picker.SelectedIndex].ShopToken;
				}
				catch (Exception)
				{
					ViewModel.ScannedCode = "1000";
				}
				if (Device.RuntimePlatform != "iOS")
					ViewModel.OnAppearing();
				return;
			};

			if (RunMode.BetaMode)
			{
				foreach (var item in ConfigurationManager.Instance.ShopsList)
				{
					picker.Items.Add(item.ShopToken == "1000" ? "DEMO" : item.ShopToken);
				}
			}
			var grid = new Grid
			{
				RowDefinitions =
				{
					new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
				},
				WidthRequest = 0.55f * ScreenUIWidth,
				HorizontalOptions = LayoutOptions.Center
			};

			if (RunMode.BetaMode)
			{
				if (Device.RuntimePlatform == "Android")
					grid.Children.Add(star, 0, 0);
				grid.Children.Add(picker);
			}
			else
			{
				grid.Children.Add(manualE);
			}

			connectButton = UIManager.BaseFunctionButton(false, UIManager.ButtonColorStyle.Style1);
			connectButton.BackgroundColor = UIManager.SecondBaseColor;
			connectButton.TextColor = UIManager.FirstBaseColor;
			connectButton.HorizontalOptions = LayoutOptions.Center;
			connectButton.SetBinding(Button.TextProperty, MainViewModel.ConnectButtonPropertyName);
			connectButton.Clicked += (s, e) =>
			{
				if (!string.IsNullOrWhiteSpace(ViewModel.ScannedCode))
					ViewModel.OnAppearing();
			};
			connectButton.IsVisible = false;

			manualContent = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				Children = { orLabel, detailsLabel, grid, connectButton },
				Padding = new Thickness(5)
			};

			GridEx.AddWithSpan(scannerPage.Children, image, 1, 1, 1, 3);
			GridEx.AddWithSpan(scannerPage.Children, scannerTitle, 1, 2, 1, 3);


			GridEx.AddWithSpan(scannerPage.Children, zxing, 2, 3, 3, 1);
			GridEx.AddWithSpan(scannerPage.Children, zxingOverlay, 2, 3, 3, 1);
			scannerPage.Children.Add(grayBox1, 2, 3);
			scannerPage.Children.Add(grayBox2, 2, 5);

			GridEx.AddWithSpan(scannerPage.Children, manualContent, 1, 6, 1, 3);

			scannerPage.IsVisible = false;
			scannerPageReady = true;
		}


		void WorkstationListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			if (e.SelectedItem != null)
			{
				ViewModel.OpenWorkStationCommand.Execute(e.SelectedItem);
			}
		}

		MainViewModel ViewModel
		{
			get { return (MainViewModel)BaseViewModel; }
		}

		protected override void OnShow(BaseView sourceNavigation, ActionType type)
		{
			if (type == ActionType.BackNavigation)
			{
				ViewModel.ClearSelectionBackground.Execute(null);
				if (workstationListView != null)
					workstationListView.SelectedItem = null;
			}

			if (sourceNavigation is ConnectionErrorView)
			{
				ForcedView = ServerManager.Instance.WrongShopId ? ViewType.scanner : ViewType.connection;
			}
			else if (ForcedView == ViewType.undefined)
				ForcedView = ViewType.welcome;

			ViewModel.OnAppearing(ForcedView);

			ForcedView = ViewType.undefined;

			base.OnShow(sourceNavigation, type);
		}
	}
}
