/*
 * Shows the history screen: a header with a back button, the title and a device-id and version
 * line, placed above a list of history rows. The list is bound to the view model's HistoryItems
 * and uses HistoryListViewCell for each entry. The header takes 15% and the list 85% of the screen
 * height in a single-column grid as wide as the screen. That grid is inserted into the base view's
 * MainGrid just above its background layers. Each time the view is shown, the list selection is
 * cleared before the base show logic runs.
 */
using System;
using MobilePhotoKiosk.ViewModels;
using Xamarin.Forms;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.MvvmHelper;

namespace MobilePhotoKiosk.Views
{
    [ViewModel(typeof(HistoryViewModel))]
    [Android.Runtime.PreserveAttribute(AllMembers = true)]
    public class HistoryView : BaseView
    {
        /// <summary>
        /// The binding context set by the base view is cast to the HistoryViewModel declared in the
        /// attribute.
        /// </summary>
        private HistoryViewModel ViewModel => (HistoryViewModel)BaseViewModel;
        /// <summary>
        /// The two fractions add up to 1, so the rows fill the screen height: on a 640-unit screen,
        /// 96 for the header and 544 for the list.
        /// </summary>
        private const float HEADER_HEIGHT = 0.15f;
        private const float STAR_HEIGHT = 0.85f;

        private readonly ListView historyListView;

        public HistoryView()
        {
            var backButton = UIManager.BackButton();
            backButton.SetBinding(CustomControls.pxImageButton.SourceProperty, BaseViewModel.BackButtonImagePropertyName);
            backButton.Clicked += (sender, e) => ViewModel.BackCommand.Execute(null);

            var titleLabel = UIManager.BaseTitleLabel();
            titleLabel.SetBinding(Label.TextProperty, BaseViewModel.TitlePropertyName);

            var deviceInfoLabel = UIManager.BaseHintLabel(TextAlignment.Center);
            deviceInfoLabel.VerticalOptions = LayoutOptions.Start;
            deviceInfoLabel.TextColor = UIManager.SecondBaseColor;
            // The id and version text is fixed once at construction and is not bound.
            deviceInfoLabel.Text = $"Id: {Factory.DeviceInstance.DeviceId()} (ver. {Factory.ApplicationInfoInstance.AppVersion()})";

            // The header height is truncated to an int, so it can fall slightly short of the grid
            // row: on 641 units that is 96 versus 96.15.
            var headerGrid = UIManager.BaseHeaderGrid(UIManager.HeaderType.HeaderAndSingleLine, ScreenUIWidth, (int)(HEADER_HEIGHT * ScreenUIHeight), true);
            headerGrid.Children.AddWithSpan(titleLabel, 0, 0, 1, 2);
            headerGrid.Children.AddWithSpan(deviceInfoLabel, 0, 1, 1, 2);
            headerGrid.Children.AddWithSpan(backButton, 0, 0, 2, 1);

            // Uneven rows let each cell take the height of its own Auto rows instead of one fixed
            // row height.
            historyListView = new ListView
            {
                ItemTemplate = new DataTemplate(typeof(HistoryListViewCell)),
                HasUnevenRows = true,
                BackgroundColor = Xamarin.Forms.Color.Transparent
            };
            historyListView.SetBinding(ListView.ItemsSourceProperty, (HistoryViewModel t) => t.HistoryItems);

            var starRootLayout = new Grid()
            {
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition { Height = HEADER_HEIGHT * ScreenUIHeight },
                    new RowDefinition { Height = STAR_HEIGHT * ScreenUIHeight },
                },
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = ScreenUIWidth }
                },
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0
            };
            starRootLayout.Children.Add(headerGrid, 0, 0);
            starRootLayout.Children.Add(historyListView, 0, 1);

            // Inserting right after the last background layer places this layout above the
            // backgrounds in the grid's drawing order.
            MainGrid.Children.Insert(LastBacgroundLayerIndex+1,starRootLayout);
        }
        protected override void OnShow(BaseView sourceNavigation, ActionType type)
        {
            // Clearing the selection first means a previously highlighted row does not still
            // appear selected when the view returns.
            historyListView.SelectedItem = null;
            base.OnShow(sourceNavigation, type);
        }

        private void OnBackButtonClicked(object sender, EventArgs e) => ViewModel.BackCommand.Execute(null);
    }
}
