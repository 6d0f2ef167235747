/*
 * Shows print progress: a header with a back button, a status line, a ring with percentage text,
 * and a total-progress line, all bound to PrintingProgressViewModel. On forward navigation,
 * showing the page starts the transfer. When the page is reached by going back, it moves on or
 * returns to the root at once. The screen is kept on from OnShow until OnDisappearing.
 */
using ProgressRingControl.Forms.Plugin;
using MobilePhotoKiosk.MvvmHelper;
using MobilePhotoKiosk.ViewModels;
using Xamarin.Forms;

namespace MobilePhotoKiosk.Views
{
    [ViewModel(typeof(PrintingProgressViewModel))]
    [Android.Runtime.Preserve(AllMembers = true)]
    public class PrintingProgressView : BaseView
    {

        /// <summary>
        /// Row fractions 0.15 + 0.1 + 0.55 + 0.2 add up to 1.0 of the screen height.
        /// </summary>
        private const float HEADER_HEIGHT = 0.15f;
        private const float FOOTER_HEIGHT = 0.2f;
        private const float INFO_HEIGHT = 0.1f;
        /// <summary>
        /// The column widths add up to the full screen width: for an 800-unit width that is 117.6,
        /// 800 * 0.853 - 30 = 652.4, and 30.
        /// </summary>
        private const float MARGIN_COLUMN_WIDTH = 0.147f;
        private const float RIGHT_MARGIN_WIDTH_PX = 30;
        private const float STAR_HEIGHT = 0.55f;
        private const float STAR_WIDTH = 0.853f;

        public PrintingProgressView(bool removeViewBehind) : base(removeViewBehind, true)
        {
            ViewModel.Message += (msgTitle, message) => DisplayAlert(msgTitle, message, "OK");

            var btnBack = HelperClass.UIManager.BackButton();
            btnBack.SetBinding(CustomControls.pxImageButton.SourceProperty,
                BaseViewModel.BackButtonImagePropertyName);
            btnBack.Clicked += (sender, e) => ViewModel.BackCommand.Execute(null);

            Label title = HelperClass.UIManager.BaseTitleLabel();
            title.SetBinding(Label.TextProperty, BaseViewModel.TitlePropertyName);

            Grid header = HelperClass.UIManager.BaseHeaderGrid(HelperClass.UIManager.HeaderType.OnlyHeaderLine, ScreenUIWidth, (int)(HEADER_HEIGHT*ScreenUIHeight),false);
            // The title spans both header columns, and the back button overlays it in column 0.
            GridEx.AddWithSpan(header.Children, title, 0, 0, 1, 2);
            header.Children.Add(btnBack, 0, 0);
            
            Label lblMessage = HelperClass.UIManager.BaseInfoLabel();
            lblMessage.TextColor = HelperClass.UIManager.SecondBaseColor;
            lblMessage.VerticalOptions = LayoutOptions.End;
            lblMessage.SetBinding(Label.TextProperty, PrintingProgressViewModel.DescriptionPropertyName);

            var activityInd = new ActivityIndicator
            {
                VerticalOptions = LayoutOptions.Center, 
                HorizontalOptions = LayoutOptions.Center, 
                Color = HelperClass.UIManager.SecondBaseColor
            };
            // Both the spinner's running state and its visibility follow the preparation flag, so
            // it shows only while preparation is in progress.
            activityInd.SetBinding(ActivityIndicator.IsRunningProperty,
                PrintingProgressViewModel.IsPreparationProcessPropertyName);

            activityInd.SetBinding(IsVisibleProperty,
                PrintingProgressViewModel.IsPreparationProcessPropertyName);
            

            var progressCircle = new ProgressRing
            {
                HorizontalOptions = LayoutOptions.Fill,
                RingBaseColor = HelperClass.UIManager.FirstBaseColor,
                RingProgressColor = Color.White,
                RingThickness = 20
            };

               

            // The ring is bound through ProgressBar's Progress property to the progress of the
            // current file.
            progressCircle.SetBinding(ProgressBar.ProgressProperty, PrintingProgressViewModel.CurrentFileProgressPropertyName);
            var percentTxt = HelperClass.UIManager.BaseTitleLabel();
            percentTxt.FontSize = HelperClass.UIManager.BigFontSize;
            percentTxt.SetBinding(Label.TextProperty, PrintingProgressViewModel.CurrentFileTextProgressPropertyName);
           

            // All three children share the one grid cell, so the percent text and, during
            // preparation, the spinner are drawn over the ring.
            var gridProgress = new Grid
            {
                Children =
                {
                    progressCircle,
                    activityInd,
                    percentTxt
                },
                Padding = new Thickness(40)
            };


            var progressTotal = HelperClass.UIManager.BaseTitleLabel();
            progressTotal.TextColor = HelperClass.UIManager.SecondBaseColor;
            progressTotal.SetBinding(Label.TextProperty, PrintingProgressViewModel.TotalProgressInfoPropertyName);


            var mainLayout = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition
                    {
                        Height = HEADER_HEIGHT * ScreenUIHeight
                    },
                    new RowDefinition
                    {
                        Height = INFO_HEIGHT * ScreenUIHeight
                    },
                    new RowDefinition
                    {
                        Height = STAR_HEIGHT * ScreenUIHeight
                    },
                    new RowDefinition
                    {
                        Height = FOOTER_HEIGHT * ScreenUIHeight
                    }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition
                    {
                        Width = MARGIN_COLUMN_WIDTH * ScreenUIWidth
                    },
                    new ColumnDefinition
                    {
                        Width = STAR_WIDTH * ScreenUIWidth - RIGHT_MARGIN_WIDTH_PX
                    },
                    new ColumnDefinition
                    {
                        Width = RIGHT_MARGIN_WIDTH_PX
                    }
                },
                RowSpacing = 0,
                ColumnSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            // Each row's content spans all three columns, so the margin columns do not narrow it.
            GridEx.AddWithSpan(mainLayout.Children, header, 0, 0, 1, 3);
            GridEx.AddWithSpan(mainLayout.Children, lblMessage, 0, 1, 1, 3);
            GridEx.AddWithSpan(mainLayout.Children, gridProgress, 0, 2, 1, 3);
            GridEx.AddWithSpan(mainLayout.Children, progressTotal, 0, 3, 1, 3);

            MainGrid.Children.Insert(LastBacgroundLayerIndex+1, mainLayout);
        }

        private PrintingProgressViewModel ViewModel => (PrintingProgressViewModel) BaseViewModel;

        protected override void OnShow(BaseView sourceNavigation, BaseView.ActionType type)
        {
            // The screen is kept on before anything else happens on show; AllowScreenOff in
            // OnDisappearing undoes this.
            MobilePhotoKiosk.Droid.MainActivity.PreventScreenOff();
            base.OnShow(sourceNavigation, type);

            // Forward navigation to this page starts the transfer.
            if (type == ActionType.NextNavigation)
            {
                ViewModel.StartTransfer();
            }
            else
            {
                // Any other arrival means the user has come back from a later page. Coming back
                // from PaymentView continues according to the order. Coming back from any other
                // page goes to the root.
                if (sourceNavigation is PaymentView)
                    ViewModel.NavigateToNextViewDependOfOrder();
                else
                    ViewModel.BackToRootCommand.Execute(null);
            }

        }

        protected override void OnDisappearing()
        {
            // Pairs with PreventScreenOff in OnShow so the screen can turn off again once the page
            // is left.
            MobilePhotoKiosk.Droid.MainActivity.AllowScreenOff();
            base.OnDisappearing();
        }
    }
}
