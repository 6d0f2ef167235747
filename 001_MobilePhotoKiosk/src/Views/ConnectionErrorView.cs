/*
 * Builds the screen shown when the connection fails: a header with title and back button, a bound
 * error message, an error image and a restart button with a tappable history label. The restart
 * button and history label call view-model commands, while tapping the message or image shows
 * system information. Answering that alert switches RunMode.DebugMode. The page is a 4-row,
 * 3-column grid whose rows and outer columns are fractions of the screen size.
 */
using MobilePhotoKiosk.CustomControls;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Models;
using MobilePhotoKiosk.MvvmHelper;
using MobilePhotoKiosk.ViewModels;
using Xamarin.Forms;
using static MobilePhotoKiosk.HelperClass.UIManager;

namespace MobilePhotoKiosk.Views
{
	[ViewModel(typeof(ConnectionErrorViewModel))]
	[Android.Runtime.Preserve(AllMembers = true)]
	public class ConnectionErrorView : BaseView
	{
		private const float HEADER_HEIGHT = 0.15f;
		private const float FOOTER_HEIGHT = 0.18f;

		private const float RIGHT_MARGIN_WIDTH = 0.1f;
		
		private const float IMAGE_CELL_HEIGHT = 0.2f;
		private const float IMAGE_HEIGHT = 0.18f;
		private const float STAR_HEIGHT = 0.47000003f;
		/// <summary>
		/// The 0.1 margins on each side plus this middle width add up to the full screen width.
		/// </summary>
		private float STAR_WIDTH = 0.79999995f;

		public ConnectionErrorView()
		{
			pxImageButton buttonBackView = UIManager.BackButton();
			buttonBackView.SetBinding(pxImageButton.SourceProperty, BaseViewModel.BackButtonImagePropertyName);
			buttonBackView.Clicked += (sender, e) => ViewModel.BackCommand.Execute(null);

			Label title = UIManager.BaseTitleLabel();
			title.SetBinding(Label.TextProperty, BaseViewModel.TitlePropertyName);

			Grid headerGrid = UIManager.BaseHeaderGrid(UIManager.HeaderType.OnlyHeaderLine, ScreenUIWidth, (int)(HEADER_HEIGHT * ScreenUIHeight));
			headerGrid.Children.AddWithSpan(title, 0, 0, 1, 2);
			headerGrid.Children.Add(buttonBackView, 0, 0);

			Label errorInfo = UIManager.BaseInfoLabel();
			errorInfo.SetBinding(Label.TextProperty, ConnectionErrorViewModel.ErrorInfoPropertyName);
			ContentView errorInfoContainer = new ContentView { Content = errorInfo, Padding = new Thickness(10, 40, 10, 10) };

			// One command is shared by the message and the image, so tapping either shows the same
			// alert.
			Command tapButtonCommand = new Command(async () =>
			{
				string info = SystemInfo.GetSystemInfo();
				// DisplayAlert yields true for "Debug mode" and false for "OK", so each tap turns
				// debug mode either on or off.
				RunMode.DebugMode = await DisplayAlert("System Info",  info, "Debug mode", "OK");
			});
			TapGestureRecognizer tapGesutureRecognizer = new TapGestureRecognizer { Command = tapButtonCommand };
			errorInfo.GestureRecognizers.Add(tapGesutureRecognizer);

			Image imageError = new Image()
			{
				Aspect = Aspect.AspectFit,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Start
			};
			// The image takes 0.18 of the screen height inside a row of 0.2, leaving a small gap
			// below it.
			imageError.HeightRequest = (int)(IMAGE_HEIGHT * ScreenUIHeight);
			imageError.SetBinding(Image.SourceProperty, ConnectionErrorViewModel.ImagePropertyName);
			imageError.GestureRecognizers.Add(tapGesutureRecognizer);

			Button buttonRestart = UIManager.BaseFunctionButton(true);
			buttonRestart.HorizontalOptions = LayoutOptions.End;
			buttonRestart.SetBinding(Button.TextProperty, ConnectionErrorViewModel.RestartButtonTextPropertyName);
			buttonRestart.Clicked += (sender, e) => ViewModel.RestartCommand.Execute(null);

			Label labelHistory = UIManager.BaseHintLabel(TextAlignment.End);
			labelHistory.SetBinding(Label.TextProperty, BaseViewModel.HistoryButtonTextPropetyName);
			// The history label has no click event, so a tap gesture runs the view model's command
			// directly.
			TapGestureRecognizer tapGesutureRecognizer2 = new TapGestureRecognizer { Command = ViewModel.HistoryCommand };
			labelHistory.GestureRecognizers.Add(tapGesutureRecognizer2);
			ContentView contentViewHistory = new ContentView(){ Content = labelHistory,
				Padding = new Thickness(0,0, Device.OnPlatform<int>(0, 0, 15),0) };

			StackLayout stackLayout = new StackLayout()
			{
				Children = { buttonRestart, contentViewHistory },
				VerticalOptions = LayoutOptions.Start,
				HorizontalOptions = LayoutOptions.Center
			};

			// Rows of 0.15, 0.47, 0.2 and 0.18 add up to the full height; each is cast to int, so
			// the sum may fall a few units short.
			Grid grid = new Grid
			{
				RowDefinitions = new RowDefinitionCollection
				{
					new RowDefinition { Height = (int)(HEADER_HEIGHT * ScreenUIHeight)},
					new RowDefinition { Height = (int)(STAR_HEIGHT * ScreenUIHeight)},
					new RowDefinition { Height = (int)(IMAGE_CELL_HEIGHT * ScreenUIHeight) },
					new RowDefinition { Height = (int)(IMAGE_HEIGHT * ScreenUIHeight) },
				},
				ColumnDefinitions = new ColumnDefinitionCollection
				{
					new ColumnDefinition { Width = (int)(RIGHT_MARGIN_WIDTH * ScreenUIWidth)},
					new ColumnDefinition { Width = (int)(STAR_WIDTH * ScreenUIWidth)},
					new ColumnDefinition { Width = (int)(RIGHT_MARGIN_WIDTH * ScreenUIWidth)}
				},
				HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                ColumnSpacing = 0
            };			
			// The header spans all three columns, while the other parts sit in the middle column
			// between the margins.
			grid.Children.AddWithSpan(headerGrid, 0, 0, 1, 3);
			grid.Children.Add(errorInfoContainer, 1, 1);
			grid.Children.Add(imageError, 1, 2);
			grid.Children.Add(stackLayout, 1, 3);

			MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, grid);
		}

		/// <summary>
		/// A cast failure throws if the base view model is of another type.
		/// </summary>
		public ConnectionErrorViewModel ViewModel => (ConnectionErrorViewModel)BaseViewModel;
	}
}
