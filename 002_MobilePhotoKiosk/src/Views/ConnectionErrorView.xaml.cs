/*
 * Builds the screen shown when the kiosk has a connection error, entirely in code: a header with a
 * bound title and back button, an error text, an image, a restart button and a history link, all
 * placed in one grid sized from the screen dimensions. Every visible text and image comes from a
 * binding to ConnectionErrorViewModel, and the back, restart and history actions are forwarded to
 * that view model's commands. Tapping the error text or the image opens a system-info alert whose
 * answer switches RunMode.DebugMode. The finished grid is inserted into the base view's MainGrid
 * just above its background layers.
 */
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Models;
using MobilePhotoKiosk.MvvmHelper;
using MobilePhotoKiosk.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static MobilePhotoKiosk.HelperClass.UIManager;

namespace MobilePhotoKiosk.Views
{
	[ViewModel(typeof(ConnectionErrorViewModel))]
	public class ConnectionErrorView : BaseView
	{
        /// <summary>
        /// Heights are fractions of ScreenUIHeight and widths fractions of ScreenUIWidth; the four
        /// row fractions (0.15 + 0.47 + 0.2 + 0.18) and the three column fractions (0.1 + 0.8 +
        /// 0.1) each add up to about 1, so the layout fills the screen.
        /// </summary>
        private const float HEADER_HEIGHT = 0.15f;
        private const float FOOTER_HEIGHT = 0.18f;
        private const float RIGHT_MARGIN_WIDTH = 0.1f;
        private const float IMAGE_CELL_HEIGHT = 0.2f;
        private const float IMAGE_HEIGHT = 0.18f;
        private const float STAR_HEIGHT = 0.47000003f;
        private float STAR_WIDTH = 0.79999995f;

        public ConnectionErrorView()
        {
            var backbutton = UIManager.BackButton();
            // The back button's image is bound rather than fixed, and its click reads ViewModel
            // only when pressed, so it always uses the current binding context.
            backbutton.SetBinding(ImageButton.SourceProperty, ViewModels.BaseViewModel.BackButtonImagePropertyName);
            backbutton.Clicked += (sender, e) =>
            {
                ViewModel.BackCommand.Execute(null);
            };
            var headerText = UIManager.BaseTitleLabel();
            headerText.SetBinding(Label.TextProperty, ViewModels.BaseViewModel.TitlePropertyName);
            var headerSection = UIManager.BaseHeaderGrid(UIManager.HeaderType.OnlyHeaderLine, ScreenUIWidth, (int)(HEADER_HEIGHT * ScreenUIHeight), true);
            // The title spans both header columns while the back button goes into the same first
            // cell; being added later, the button sits on top of the title's left part.
            headerSection.Children.AddWithSpan(headerText, 0, 0, 1, 2);
            headerSection.Children.Add(backbutton, 0, 0);

            var infoLabel = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Start);
            infoLabel.SetBinding(Label.TextProperty, ConnectionErrorViewModel.ErrorInfoPropertyName);
            var infoFrame = new ContentView
            {
                Content = infoLabel,
                Padding = new Thickness(10, 40, 10, 10)
            };
            Command systenInfoTapCommand = new Command(async () =>
            {
                string systemInfo = SystemInfo.GetSystemInfo();
                // DisplayAlert returns true only for the accept button "Debug mode", so closing
                // with "OK" turns debug mode off; each tap overwrites the previous setting.
                RunMode.DebugMode = await DisplayAlert("System Info", systemInfo, "Debug mode", "OK");
            });

            TapGestureRecognizer systemInfoTapped = new TapGestureRecognizer
            {
                Command = systenInfoTapCommand,
            };
            infoLabel.GestureRecognizers.Add(systemInfoTapped);

            var imageView = new Image
            {
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                HeightRequest = (int)(IMAGE_HEIGHT * ScreenUIHeight)
            };
            imageView.SetBinding(Image.SourceProperty, ConnectionErrorViewModel.ImagePropertyName);
            // One recognizer instance serves both the info label and the image, so either tap runs
            // the same command.
            imageView.GestureRecognizers.Add(systemInfoTapped);

            var leftButton = UIManager.BaseFunctionButton(true, ButtonColorStyle.Style1);
            leftButton.HorizontalOptions = LayoutOptions.End;
            leftButton.SetBinding(Button.TextProperty, ConnectionErrorViewModel.RestartButtonTextPropertyName);
            leftButton.Clicked += (sender, e) =>
            {
                ViewModel.RestartCommand.Execute(null);
            };
           
            var historyLabel = UIManager.BaseHintLabel(TextAlignment.End, FontAttributes.None);
            historyLabel.SetBinding(Label.TextProperty, ConnectionErrorViewModel.HistoryButtonTextPropetyName);
            // HistoryCommand is read once here, when the recognizer is created, unlike the button
            // handlers that look up their command on each click.
            TapGestureRecognizer historyTapped = new TapGestureRecognizer
            {
                Command = ViewModel.HistoryCommand,
            };
            historyLabel.GestureRecognizers.Add(historyTapped);
            var cancelFrame = new ContentView
            {
                Content = historyLabel,
                Padding = new Thickness(0, 0, Device.OnPlatform<int>(0, 0, 15), 0)
            };
            var buttonStack = new StackLayout
            {
                Children =
                {
                    leftButton,
                    cancelFrame
                },
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center
            };

            // With a 1000-unit-high, 600-unit-wide screen, the rows are 150, 470, 200 and 180 and
            // the columns 60, 480 and 60; the int casts drop any fraction.
            var footerGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = (int) (HEADER_HEIGHT * ScreenUIHeight) },
                    new RowDefinition { Height = (int) (STAR_HEIGHT *ScreenUIHeight) },
                    new RowDefinition { Height = (int) (IMAGE_CELL_HEIGHT *ScreenUIHeight) },
                    new RowDefinition { Height = (int) (FOOTER_HEIGHT *ScreenUIHeight) },
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width =  (int) (RIGHT_MARGIN_WIDTH * ScreenUIWidth)},
                    new ColumnDefinition { Width =  (int) (STAR_WIDTH * ScreenUIWidth)},
                    new ColumnDefinition { Width =  (int) (RIGHT_MARGIN_WIDTH * ScreenUIWidth)},
                },
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = .0,
                ColumnSpacing = .0
            };
            footerGrid.Children.AddWithSpan(headerSection, 0, 0, 1, 3);
            footerGrid.Children.Add(infoFrame, 1, 1);
            footerGrid.Children.Add(imageView, 1, 2);
            footerGrid.Children.Add(buttonStack, 1, 3);

            // Inserting at LastBacgroundLayerIndex + 1 keeps this content in front of the base
            // view's background layers.
            MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, footerGrid);
        }

        /// <summary>
        /// Casts the base view model picked via the ViewModel attribute; the cast fails if any
        /// other view model type is attached.
        /// </summary>
        public ConnectionErrorViewModel ViewModel { get { return (ConnectionErrorViewModel)BaseViewModel; } }
	}
}
