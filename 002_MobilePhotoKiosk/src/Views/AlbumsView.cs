/*
 * Builds the album list page. A header holds the title, back and refresh buttons; below it, the
 * album list, a scanning indicator and a no-photos message share one grid cell and are shown
 * through view-model bindings. Selecting an album runs the view model's open command. Returning to
 * the page clears the selection and refreshes basket info, so the same album can be picked again.
 */
using Xamarin.Forms;
using MobilePhotoKiosk.MvvmHelper;
using MobilePhotoKiosk.ViewModels;
using MobilePhotoKiosk.View;
using MobilePhotoKiosk.HelperClass;

using static MobilePhotoKiosk.HelperClass.UIManager;
using static MobilePhotoKiosk.HelperClass.ImageSourceManager;

namespace MobilePhotoKiosk.Views
{
    [ViewModel(typeof(AlbumsViewModel))]
    public class AlbumsView : BaseView
    {
        #region Init Variables
        const float HEADER_HEIGHT = 0.15f;
        const float STAR_HEIGHT = 0.85f;
        readonly ListView albumListView;
        #endregion
        #region Init Constructor
        public AlbumsView():base()
        {
            // Subscribed before albumListView is assigned further down, so the null check covers
            // the event firing in between; otherwise it ends the list's refreshing state once
            // loading completes.
            ViewModel.FinishInitialize += (o, args) =>
            {
                albumListView?.EndRefresh();
            };
            #region Init controls
            ImageButton backButton = UIManager.BackButton();
            backButton.SetBinding(ImageButton.SourceProperty, BaseViewModel.BackButtonImagePropertyName);
            backButton.Clicked += (sender, e) =>
            {
                ViewModel.BackCommand.Execute(null);
            };

            // Reuses the back-button factory for styling, then moves the button to the right edge,
            // lifts it 10 units and swaps in the refresh icon.
            ImageButton refreshButton = UIManager.BackButton();
            refreshButton.HorizontalOptions = LayoutOptions.End;
            refreshButton.Margin = new Thickness(0, -10, 10, 0);
            refreshButton.Source = GetImageSource("refresh_icon.png");
            refreshButton.Clicked += (sender, e) =>
            {
                ViewModel.RefreshGalleryCommand.Execute(null);
            };

            Label HeaderLabel = UIManager.BaseTitleLabel();
            HeaderLabel.SetBinding(Label.TextProperty, BaseViewModel.TitlePropertyName);

            Grid headerGrid = UIManager.BaseHeaderGrid(UIManager.HeaderType.OnlyHeaderLine, width: ScreenUIWidth, height: (int)(HEADER_HEIGHT * ScreenUIHeight), addBackground: true);
            // The title spans columns 0 and 1 of header row 0, with the back button over column 0
            // and refresh over column 1.
            headerGrid.Children.AddWithSpan(HeaderLabel, 0, 0, colSpan: 2);
            headerGrid.Children.Add(backButton, 0, 0);
            headerGrid.Children.Add(refreshButton, 1, 0);

            Label noPhotosInfo = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Start);
            noPhotosInfo.VerticalOptions = LayoutOptions.Start;
            noPhotosInfo.SetBinding(Label.TextProperty, AlbumsViewModel.NoPhotosInfoMessagePropertyName);

            ContentView noPhotosContainer = new ContentView()
            {
                Content = noPhotosInfo,
                Padding = new Thickness(30, 50, 20, 0),
            };

            noPhotosContainer.SetBinding(IsVisibleProperty, AlbumsViewModel.NoPhotosInfoVisiblePropertyName);

            #region LoadingInfolayout

            // Placed in page row 0 so it overlays the header's top-right corner while the view
            // model is busy.
            ActivityIndicator Busyindicator = new ActivityIndicator()
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.End,
                Color = UIManager.SecondBaseColor
            };
            Busyindicator.SetBinding(ActivityIndicator.IsRunningProperty, BaseViewModel.BusyPropertyName);
            Busyindicator.SetBinding(IsVisibleProperty, BaseViewModel.BusyPropertyName);

            Label InfoLabel = UIManager.BaseInfoLabel();
            InfoLabel.SetBinding(Label.TextProperty, AlbumsViewModel.GalleryScanningInfoPropertyName);

            ActivityIndicator loader = new ActivityIndicator()
            {
                Color = UIManager.FirstBaseColor
            };
            loader.SetBinding(ActivityIndicator.IsRunningProperty, AlbumsViewModel.GalleryInitalizingPropertyName);
            loader.SetBinding(IsVisibleProperty, AlbumsViewModel.GalleryInitalizingPropertyName);

            StackLayout infoLayout = new StackLayout()
            {
                Children = { loader,InfoLabel },
                Padding = new Thickness(30, 0, 30, 0),
                HorizontalOptions=LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };

            infoLayout.SetBinding(IsVisibleProperty, AlbumsViewModel.GalleryInitalizingPropertyName);

            #endregion

            #region AlbumListView

            // These static cell settings are set before the template exists and apply to every
            // cell; four images share the width minus 10, so a width of 370 gives 90.
            AlbumListViewCell.ImageSize = (ScreenUIWidth - 10) / 4;
            AlbumListViewCell.BorderWidth = 2;
            AlbumListViewCell.BorderColor = UIManager.FirstBaseColor;
            AlbumListViewCell.RowDistance = 8;
            AlbumListViewCell.BackgroundColor = UIManager.LightSelectorBaseColor;

           // The factory runs once per created cell, and each cell receives this same view model.
           DataTemplate albumTemplate = new DataTemplate(() => new AlbumListViewCell(ViewModel));

            // Row height adds the row gap above and below the image: 90 + 8 * 2 = 106. With
            // recycling, one cell instance shows several albums while scrolling.
            albumListView = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                RowHeight = AlbumListViewCell.ImageSize + (AlbumListViewCell.RowDistance * 2),
                ItemTemplate = albumTemplate,
                VerticalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(0, 10, 0, 0)
            };

            albumListView.ItemSelected += albumListView_ItemSelected;

            albumListView.SetBinding<AlbumsViewModel>(ItemsView<Cell>.ItemsSourceProperty, t => t.AlbumsList);

           

            #endregion
            #endregion
            #region Grid(Base) Init
            // Row 1 stacks the scanning message, the list and the no-photos message in one cell;
            // later children draw over earlier ones, so their visibility bindings decide what
            // shows.
            Grid grid = new Grid()
            {
                RowDefinitions =
                {
                    new RowDefinition(){Height = HEADER_HEIGHT * ScreenUIHeight },
                    new RowDefinition(){Height = STAR_HEIGHT * ScreenUIHeight}
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition{ Width = ScreenUIWidth }
                },
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    { headerGrid, 0, 0 },
                    { infoLayout, 0, 1 },
                    { albumListView, 0, 1 },
                    { noPhotosContainer, 0, 1 },
                    { Busyindicator, 0, 0 },
                }
            };

            MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, grid);
            #endregion
        }

        /// <summary>
        /// Clearing SelectedItem raises this event with null; that case is ignored, so only real
        /// selections open an album.
        /// </summary>
        void albumListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem != null)
            {
                ViewModel.OpenAlbum.Execute(e.SelectedItem);
            }
        }
        #endregion

        AlbumsViewModel ViewModel => (AlbumsViewModel)BaseViewModel;
        /// <summary>
        /// Coming back from another page resets the selection highlight and basket info. The
        /// selection is then cleared on every showing, because ItemSelected fires only when the
        /// selection changes, and re-picking the same album would otherwise do nothing.
        /// </summary>
        protected override void OnShow(BaseView sourceNavigation, ActionType type)
        {
            if (type == ActionType.BackNavigation)
            {
                ViewModel.ClearSelectionBackground.Execute(null);
                ViewModel?.RefreshBasketInfo();
            }
            albumListView.SelectedItem = null;

            base.OnShow(sourceNavigation, type);
        }
    }
}
