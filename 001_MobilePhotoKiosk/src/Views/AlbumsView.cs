/*
 * Builds the album-browsing screen: a header with title, back and refresh buttons, and a content
 * area where a gallery-scanning indicator, the album list and a no-photos message share one grid
 * cell, each shown or hidden by view-model bindings. The constructor wires the controls to
 * AlbumsViewModel properties and commands. Selecting a row runs OpenAlbum. Returning by back
 * navigation clears the selection background and refreshes basket info. The list's refreshing
 * state is ended whenever the view model raises FinishInitialize.
 */
using Xamarin.Forms;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.ViewModels;
using MobilePhotoKiosk.View;

namespace MobilePhotoKiosk.Views
{
    [MvvmHelper.ViewModel(typeof(AlbumsViewModel))]
    [Android.Runtime.Preserve(AllMembers = true)]
    public class AlbumsView : BaseView
    {
        /// <summary>
        /// The header row and content row take these fractions of the screen height, and together
        /// they sum to the whole height.
        /// </summary>
        const float HEADER_HEIGHT = 0.15f;
        const float STAR_HEIGHT = 0.85f;

        readonly ListView albumListView;

        public AlbumsView()
        {
            // The handler reads the field when the event fires, so the null check covers the event
            // being raised before the list is assigned further down.
            ViewModel.FinishInitialize += (o, args) =>
            {
                albumListView?.EndRefresh();
            };

            CustomControls.pxImageButton btnBack = UIManager.BackButton();
            btnBack.SetBinding(CustomControls.pxImageButton.SourceProperty, BaseViewModel.BackButtonImagePropertyName);
            btnBack.Clicked += (sender, e) => ViewModel.BackCommand.Execute(null);

            // The refresh button reuses the back-button factory and is then moved to the right
            // edge and given its own icon.
            CustomControls.pxImageButton btnRefresh = UIManager.BackButton();
            btnRefresh.HorizontalOptions = LayoutOptions.End;
            btnRefresh.Margin = new Thickness(0, -10, 10, 0);
            btnRefresh.Source = ImageSourceManager.GetImageSource("refresh_icon.png", false);
            btnRefresh.Clicked += (sender, e) => ViewModel.RefreshGalleryCommand.Execute(null);

            Label lblTitle = UIManager.BaseTitleLabel();
            lblTitle.SetBinding(Label.TextProperty, BaseViewModel.TitlePropertyName);

            // The height is truncated to an int, so a screen height of 801 gives a header of 120.
            var headerGrid = UIManager.BaseHeaderGrid(UIManager.HeaderType.OnlyHeaderLine, ScreenUIWidth, (int)(HEADER_HEIGHT * ScreenUIHeight), true);
            // The title goes in first so that the buttons, added afterwards, sit above it in
            // drawing order.
            headerGrid.Children.AddWithSpan(lblTitle, 0, 0, 1, 2);
            headerGrid.Children.Add(btnBack, 0, 0);
            headerGrid.Children.Add(btnRefresh, 1, 0);

            Label lblNoPhotos = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Start);
            lblNoPhotos.VerticalOptions = LayoutOptions.Start;
            lblNoPhotos.SetBinding(Label.TextProperty, AlbumsViewModel.NoPhotosInfoMessagePropertyName);

            var noPhotosViewContent = new ContentView
            {
                Content = lblNoPhotos,
                Padding = new Thickness(30, 50, 20, 0)
            };

            noPhotosViewContent.SetBinding(ContentView.IsVisibleProperty, AlbumsViewModel.NoPhotosInfoVisiblePropertyName);

            ActivityIndicator indConnecting = new ActivityIndicator
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.End,
                Color = UIManager.SecondBaseColor
            };
            // This indicator is placed in the header row below, so the busy state shows over the
            // header rather than over the list.
            indConnecting.SetBinding(ActivityIndicator.IsRunningProperty, BaseViewModel.BusyPropertyName);
            indConnecting.SetBinding(ActivityIndicator.IsVisibleProperty, BaseViewModel.BusyPropertyName);

            Label lblGalleryScanningInfo = UIManager.BaseInfoLabel(FontAttributes.None, TextAlignment.Center);
            lblGalleryScanningInfo.SetBinding(Label.TextProperty, AlbumsViewModel.GalleryScanningInfoPropertyName);

            ActivityIndicator indGalleryInitalizing = new ActivityIndicator
            {
                Color = UIManager.FirstBaseColor
            };
            indGalleryInitalizing.SetBinding(ActivityIndicator.IsRunningProperty, AlbumsViewModel.GalleryInitalizingPropertyName);
            indGalleryInitalizing.SetBinding(ActivityIndicator.IsVisibleProperty, AlbumsViewModel.GalleryInitalizingPropertyName);

            StackLayout galleryInitalizingLayout = new StackLayout
            {
                Children =
                {
                    indGalleryInitalizing,
                    lblGalleryScanningInfo
                },
                Padding = new Thickness(30, 0, 30, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };

            galleryInitalizingLayout.SetBinding(StackLayout.IsVisibleProperty, AlbumsViewModel.GalleryInitalizingPropertyName);

            // Four thumbnails fit across the width after 10 units of margin, using integer
            // division. For example, a width of 410 gives 100, and the row height becomes 100 + 8
            // * 2 = 116.
            int imgSize = (ScreenUIWidth - 10) / 4;
            // These static values are shared by every cell, so they must be set before the
            // template below creates any cells.
            AlbumListViewCell.ImageSize = imgSize;
            AlbumListViewCell.BorderWidth = 2;
            AlbumListViewCell.BorderColor = UIManager.FirstBaseColor;
            AlbumListViewCell.RowDistance = 8;
            AlbumListViewCell.BackgroundColor = UIManager.LightSelectorBaseColor;
            // Each cell receives the view model, so cells can reach its commands.
            var galleryItemTemplate = new DataTemplate(() => new AlbumListViewCell(ViewModel));

            albumListView = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                RowHeight = imgSize + AlbumListViewCell.RowDistance * 2,
                ItemTemplate = galleryItemTemplate,
                VerticalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(0, 10, 0, 0)
            };
            
            albumListView.ItemSelected += albumListView_ItemSelected;
            albumListView.SetBinding<AlbumsViewModel>(ListView.ItemsSourceProperty, t => t.AlbumsList);

            var mainGrid = new Grid
            {
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition
                    {
                        Height = (GridLength)(HEADER_HEIGHT * ScreenUIHeight)
                    },
                    new RowDefinition
                    {
                        Height = (GridLength)(STAR_HEIGHT * ScreenUIHeight)
                    }
                },
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition
                    {
                        Width = (GridLength)ScreenUIWidth
                    }
                },

                VerticalOptions = LayoutOptions.FillAndExpand
            };


            // Rows 1's three layers overlap in one cell, later children draw on top, and the bound
            // visibility flags decide which one is seen.
            mainGrid.Children.Add(headerGrid, 0, 0);
            mainGrid.Children.Add(galleryInitalizingLayout, 0, 1);
            mainGrid.Children.Add(albumListView, 0, 1);
            mainGrid.Children.Add(noPhotosViewContent, 0, 1);
            mainGrid.Children.Add(indConnecting, 0, 0);

            // The page is inserted directly above the base view's background layers.
            MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, mainGrid);
        }

        private void albumListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing SelectedItem in OnShow raises this event with a null item, which must not
            // open an album.
            if (e.SelectedItem != null)
                ViewModel.OpenAlbum.Execute(e.SelectedItem);
        }

        AlbumsViewModel ViewModel
        {
            // The cast assumes the base view model is an AlbumsViewModel, as the attribute on the
            // class declares.
            get { return (AlbumsViewModel)BaseViewModel; }
        }

        protected override void OnShow(BaseView sourceNavigation, ActionType type)
        {
            // Only a return from another screen clears the highlighted row and refreshes the
            // basket details.
            if (type == ActionType.BackNavigation)
            {
                ViewModel.ClearSelectionBackground.Execute(null);
                ViewModel?.RefreshBasketInfo();
            }

            // ItemSelected fires only when the selection changes, so resetting it lets the same
            // album be opened again.
            albumListView.SelectedItem = null;

            base.OnShow(sourceNavigation, type);
        }
    }
}
