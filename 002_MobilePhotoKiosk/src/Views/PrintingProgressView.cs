/*
 * Shows print-transfer progress while the view model sends files. It lays out four rows sized as
 * fractions of screen height: a header with title and back button, a description, a progress ring
 * stacked with a preparation spinner and a percentage label, and a total-progress line. All texts,
 * progress values and the spinner state come from PrintingProgressViewModel bindings, and Message
 * events from the view model become alert dialogs. OnShow starts the transfer on forward
 * navigation; on a return from PaymentView it moves to the next view for the order, and on any
 * other return it goes back to root. The screen is kept on from OnShow until OnDisappearing.
 */
using System;
using MobilePhotoKiosk.MvvmHelper;
using MobilePhotoKiosk.ViewModels;
using Xamarin.Forms;
using MobilePhotoKiosk.HelperClass;

namespace MobilePhotoKiosk.Views
{
    /// <summary>
    /// The ViewModel property casts BaseViewModel to PrintingProgressViewModel, so the type named
    /// here must match that cast.
    /// </summary>
    [ViewModel(typeof(PrintingProgressViewModel))]
    public class PrintingProgressView : BaseView
    {
        /// <summary>
        /// The row fractions 0.15 + 0.10 + 0.55 + 0.2 add up to 1.0, so the four rows fill the
        /// screen height.
        /// </summary>
        private const float HEADER_HEIGHT = 0.15f; // % of screen height
        private const float FOOTER_HEIGHT = 0.2f; // % of screen height
        private const float INFO_HEIGHT = 0.10f; // % of screen height
        /// <summary>
        /// MARGIN_COLUMN_WIDTH + STAR_WIDTH = 1.0; the middle column gives up the 30-unit right
        /// margin, e.g. at width 1000 the columns are 147, 823 and 30.
        /// </summary>
        private const float MARGIN_COLUMN_WIDTH = 0.147f; // % of screen width
        private const float RIGHT_MARGIN_WIDTH_PX = 30f; // UnitType. Pixel
        private const float STAR_HEIGHT = 0.55f; // % of screen height
        private const float STAR_WIDTH = 0.853f; // % of screen width

        public PrintingProgressView(bool removeViewBehind) : base(removeViewBehind, true)
        {

            // Each Message raised by the view model opens an alert whose only button is "OK"; the
            // handler awaits it but nothing waits on the handler.
            ViewModel.Message += async (msgTitle, message) =>
            {
                await DisplayAlert(msgTitle, message, "OK");
            };

            // ############################ components #####################################

            var backButton = UIManager.BackButton();
            // The back button image is bound by property name, so the base view model can switch
            // it at runtime.
            backButton.SetBinding(ImageButton.SourceProperty, BaseViewModel.BackButtonImagePropertyName);
            backButton.Clicked += (sender, e) =>
            {
                // Tapping back defers to the view model's BackCommand rather than popping the page
                // here.
                ViewModel.BackCommand.Execute(null);
            };


            var titleLabel = UIManager.BaseTitleLabel();
            titleLabel.SetBinding(Label.TextProperty, BaseViewModel.TitlePropertyName);

            // The header height is truncated to int, e.g. 0.15 × 800 = 120.
            var Header = UIManager.BaseHeaderGrid(UIManager.HeaderType.OnlyHeaderLine, ScreenUIWidth, (int)(HEADER_HEIGHT * ScreenUIHeight), false);

            Header.Children.AddWithSpan(titleLabel, 0, 0, 1, 2);
            // The back button is added after the title, so it is drawn above the title in the
            // shared cell.
            Header.Children.Add(backButton, 0, 0);

            var Description = UIManager.BaseInfoLabel(textAlignment: TextAlignment.Center);
            Description.TextColor = UIManager.SecondBaseColor;
            Description.VerticalOptions = LayoutOptions.End;
            Description.SetBinding(Label.TextProperty, PrintingProgressViewModel.DescriptionPropertyName);

            var PreparationProcessAI = new ActivityIndicator
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Color = UIManager.SecondBaseColor,
            };
            // The same flag drives both IsRunning and IsVisible, so the spinner only shows and
            // spins during the preparation phase.
            PreparationProcessAI.SetBinding(ActivityIndicator.IsRunningProperty, PrintingProgressViewModel.IsPreparationProcessPropertyName);
            PreparationProcessAI.SetBinding(IsVisibleProperty, PrintingProgressViewModel.IsPreparationProcessPropertyName);

            var CurentFilePrintingView = new ProgressRingControl.Forms.Plugin.ProgressRing()
            {
                HorizontalOptions = LayoutOptions.Fill,
                RingBaseColor = UIManager.FirstBaseColor,
                RingProgressColor = Color.White,
                RingThickness = 20
            };
            // The ring's fill is bound through ProgressBar.ProgressProperty to the current file's
            // progress.
            CurentFilePrintingView.SetBinding(ProgressBar.ProgressProperty, PrintingProgressViewModel.CurrentFileProgressPropertyName);

            var CurentFileTextLabel = UIManager.BaseTitleLabel();
            CurentFileTextLabel.FontSize = UIManager.BigFontSize;
            CurentFileTextLabel.SetBinding(Label.TextProperty, PrintingProgressViewModel.CurrentFileTextProgressPropertyName);

            // These children get no row or column, so all three overlap in one cell; the order of
            // the list sets the drawing order, with the text label on top, and the 40-unit padding
            // shrinks the ring inside its row.
            var CurentFilePrintingGrid = new Grid
            {
                Children =
                {
                    CurentFilePrintingView,
                    PreparationProcessAI,
                    CurentFileTextLabel
                },
                Padding = new Thickness(40),
            };

            var TotalFilePrintProgressInfo = UIManager.BaseTitleLabel();
            TotalFilePrintProgressInfo.TextColor = UIManager.SecondBaseColor;
            TotalFilePrintProgressInfo.SetBinding(Label.TextProperty, PrintingProgressViewModel.TotalProgressInfoPropertyName);

            // ############################ Final Grid #####################################

            var viewGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions = {  new RowDefinition { Height = HEADER_HEIGHT * ScreenUIHeight },
                                                new RowDefinition { Height = INFO_HEIGHT * ScreenUIHeight },
                                                new RowDefinition { Height = STAR_HEIGHT * ScreenUIHeight },
                                                new RowDefinition { Height = FOOTER_HEIGHT * ScreenUIHeight },
                                                 },
                ColumnDefinitions = { new ColumnDefinition { Width = MARGIN_COLUMN_WIDTH * ScreenUIWidth }, // left margin
                                                new ColumnDefinition { Width = STAR_WIDTH * ScreenUIWidth - RIGHT_MARGIN_WIDTH_PX },
                                                new ColumnDefinition { Width = RIGHT_MARGIN_WIDTH_PX }, // right margin
                },
            };

            viewGrid.Children.AddWithSpan(Header, 0, 0, 1, 3);
            viewGrid.Children.AddWithSpan(Description, 0, 1, 1, 3);
            viewGrid.Children.AddWithSpan(CurentFilePrintingGrid, 0, 2, 1, 3);
            viewGrid.Children.AddWithSpan(TotalFilePrintProgressInfo, 0, 3, 1, 3);

            // Inserting at LastBacgroundLayerIndex + 1 places the content just above the base
            // view's background layers in MainGrid.
            MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, viewGrid);

        }

        /// <summary>
        /// Throws InvalidCastException if BaseViewModel is not a PrintingProgressViewModel.
        /// </summary>
        private PrintingProgressViewModel ViewModel => (PrintingProgressViewModel)BaseViewModel;

        protected override void OnShow(BaseView sourceNavigation, ActionType type)
        {
            // Keeps the screen awake during printing; AllowScreenOff in OnDisappearing undoes
            // this.
            MobilePhotoKiosk.Droid.MainActivity.PreventScreenOff();

            base.OnShow(sourceNavigation, type);
            // Forward navigation starts the transfer and returns, so the return-path branches
            // below run only when coming back to this view.
            if (type == ActionType.Forward)
            {
                ViewModel.StartTransfer();
                return;
            }

            // Coming back from PaymentView continues with whatever view the order needs next; any
            // other return goes to the root.
            if (sourceNavigation is PaymentView)
            {
                ViewModel.NavigateToNextViewDependOnOrder();
            }
            else
            {
                ViewModel.BackToRootCommand.Execute(null);
            }
        }

        protected override void OnDisappearing()
        {
            // Lets the screen turn off again once the view leaves, matching PreventScreenOff in
            // OnShow.
            MobilePhotoKiosk.Droid.MainActivity.AllowScreenOff();
            base.OnDisappearing();
        }
    }
}
