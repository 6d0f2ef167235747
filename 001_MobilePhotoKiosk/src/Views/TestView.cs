/*
 * Lays out a progress screen with three parts: a header holding a back button and title, a wait
 * message, and a block combining a check image, a large percentage, a progress bar and a file
 * count. The percentage, progress and count values are set directly in the constructor. All sizes
 * derive from ScreenUIWidth and ScreenUIHeight. The finished grid is inserted into MainGrid just
 * above its background layers. TestViewModel adds nothing to BaseViewModel.
 */
using MobilePhotoKiosk.CustomControls;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.ViewModels;
using System;
using Xamarin.Forms;

namespace MobilePhotoKiosk.Views
{
    using MobilePhotoKiosk.MvvmHelper;

    using Xamarin.Forms;

    [ViewModel(typeof(TestViewModel))]
    public class TestView : BaseView
    {

        #region constants
        /// <summary>
        /// The four row fractions sum to 1.0 (0.19 + 0.23 + 0.38 + 0.2), so the outer grid fills
        /// ScreenUIHeight.
        /// </summary>
        const float HEADER_HEIGHT = 0.19f;
        const float FOOTER_HEIGHT = 0.2f;
        const float INFO_HEIGHT = 0.23f;
        const float IMAGE_HEIGHT = 0.29f; //30%

        /// <summary>
        /// The columns are a 0.147 left margin, then 0.853 of the width minus the 30-unit right
        /// margin for content, then that margin, which again totals the full width.
        /// </summary>
        const float MARGIN_COLUMN_WIDTH = 0.147f;
        const float RIGHT_MARGIN_WIDTH_PX = 30f;
        const float STAR_HEIGHT = 0.38f;
        const float STAR_WIDTH = 0.853f;
        #endregion
        public TestView()
        {

            int screenLogicalWidth = Factory.DeviceInstance.ScreenLogicalWidth;

            
            var backButton = UIManager.BackButton();
            backButton.SetBinding(pxImageButton.SourceProperty, BaseViewModel.BackButtonImagePropertyName);

            var labelTitle = UIManager.BaseTitleLabel();
            labelTitle.Text = LocalLng.Printing.PrintingTitle;

            var headerGrid = UIManager.BaseHeaderGrid(UIManager.HeaderType.OnlyHeaderLine, ScreenUIWidth, (int)(HEADER_HEIGHT * ScreenUIHeight), true);
            headerGrid.Children.Add(backButton, 0, 0);
            headerGrid.Children.Add(labelTitle, 1, 0);

            var labelInfo = UIManager.BaseInfoLabel(fontType: FontAttributes.None, textAlignment: TextAlignment.Start);
            labelInfo.Text = LocalLng.Printing.PleaseWait;

            // This is the width of both the content column and the progress block; with a
            // ScreenUIWidth of 1000 it is 853 - 30 = 823.
            float progressWidth = STAR_WIDTH * ScreenUIWidth - RIGHT_MARGIN_WIDTH_PX;

            // The image is square, sized at 0.29 of progressWidth and truncated to int: 0.29 * 823
            // = 238.67, which becomes 238.
            var imageReady = new Image() { Aspect = Aspect.AspectFit, WidthRequest = (int)(IMAGE_HEIGHT * progressWidth), HeightRequest = (int)(IMAGE_HEIGHT * progressWidth), VerticalOptions = LayoutOptions.Center };
            imageReady.Source = ImageSourceManager.GetImageSource("OKIcon.png", false);
            var labelProcenValue = UIManager.BaseTitleLabel();
            // The large number is right-aligned and the smaller, non-wrapping percent sign is
            // left-aligned in the next column, so the two meet at the column boundary.
            labelProcenValue.FontSize = UIManager.BigFontSize * 2.1;
            labelProcenValue.XAlign = TextAlignment.End;
            labelProcenValue.Text = "35";

            var labelProcenSign = UIManager.BaseTitleLabel();
            labelProcenSign.FontSize = UIManager.BigFontSize * 0.9;
            labelProcenSign.XAlign = TextAlignment.Start;
            labelProcenSign.LineBreakMode = LineBreakMode.NoWrap;
            labelProcenSign.Text = "%";

            var procentGrid = new ContentView();
            // A bottom padding of 15 lifts the percent sign off the bottom of its cell.
            procentGrid.Padding = new Thickness(0, 0, 0, 15);
            procentGrid.Content = labelProcenSign;

            var progressBar = new ProgressBar() { HorizontalOptions = LayoutOptions.Fill };
            progressBar.Progress = 0.3;



            var labelCountInfo = UIManager.BaseHintLabel(TextAlignment.Center);
            labelCountInfo.Text = "File 5 of 10";


            // The columns add back up to progressWidth: 0.29 of it, then 0.71 of it minus the
            // percent column, then that column, which Device.OnPlatform sets to 35 on iOS and
            // Android and 50 on Windows Phone. For 823 on Android this gives 238.67 + 549.33 + 35
            // = 823. The two lower rows are fixed at 20 units.
            var containerGrid = new Grid()
            {
                RowDefinitions =
                        {
                            new RowDefinition { Height = GridLength.Auto},
                            new RowDefinition { Height = new GridLength(20, GridUnitType.Absolute)},
                            new RowDefinition { Height = new GridLength(20, GridUnitType.Absolute)}
                        },
                ColumnDefinitions =
                        {
                            new ColumnDefinition { Width = new GridLength(IMAGE_HEIGHT * progressWidth, GridUnitType.Absolute) },
                            new ColumnDefinition { Width = new GridLength(0.71000004f * progressWidth - Device.OnPlatform(35, 35, 50), GridUnitType.Absolute) },
                            new ColumnDefinition { Width = new GridLength(Device.OnPlatform(35, 35, 50), GridUnitType.Absolute)},
                        },
                RowSpacing = 0,
                ColumnSpacing = 0,
            };
            // Each coloured BoxView is added before the content of the same cell, so the Grid
            // draws it behind that content as a cell background.
            containerGrid.Children.Add(new BoxView() { BackgroundColor = Color.Green }, 0, 0);
            containerGrid.Children.Add(imageReady, 0, 0);
            containerGrid.Children.Add(new BoxView() { BackgroundColor = Color.Blue }, 1, 0);
            containerGrid.Children.Add(labelProcenValue, 1, 0);
            containerGrid.Children.Add(new BoxView() { BackgroundColor = Color.Yellow }, 2, 0);
            containerGrid.Children.Add(procentGrid, 2, 0);
            GridEx.AddWithSpan(containerGrid.Children, progressBar, 0, 1, 1, 3);
            GridEx.AddWithSpan(containerGrid.Children, labelCountInfo, 0, 2, 1, 3);

            var grid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                        {
                            new RowDefinition { Height = HEADER_HEIGHT * ScreenUIHeight},
                            new RowDefinition { Height =  INFO_HEIGHT * ScreenUIHeight},
                            new RowDefinition { Height = STAR_HEIGHT *  ScreenUIHeight},
                            new RowDefinition { Height=FOOTER_HEIGHT * ScreenUIHeight}
                        },
                ColumnDefinitions =
                        {
                            new ColumnDefinition { Width = MARGIN_COLUMN_WIDTH * ScreenUIWidth},
                            new ColumnDefinition { Width = STAR_WIDTH * ScreenUIWidth - RIGHT_MARGIN_WIDTH_PX},
                            new ColumnDefinition { Width = RIGHT_MARGIN_WIDTH_PX}
                        }
            };
            GridEx.AddWithSpan(grid.Children, headerGrid, 0, 0, 1, 3);
            grid.Children.Add(labelInfo, 1, 1);
            grid.Children.Add(containerGrid, 1, 2); //Progress

            // The footer row's content column holds only this teal BoxView.
            grid.Children.Add(new BoxView() { BackgroundColor = Color.Teal }, 1, 3);






            MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, grid);
        }
    }

    /// <summary>
    /// Has no members of its own; the view's only binding name, BackButtonImagePropertyName, comes
    /// from BaseViewModel.
    /// </summary>
    public class TestViewModel : BaseViewModel
    {

        public TestViewModel()
        {

        }
    }
}
