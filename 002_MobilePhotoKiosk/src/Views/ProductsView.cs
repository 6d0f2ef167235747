/*
 * Builds the product list page: a header row holding back and basket buttons, the title and a busy
 * spinner, above a content row that shows the product list or a message when there are no
 * products. Text, images and visibility are bound by property name to the view model. The view
 * model drives the page through events that show alerts, end the list refresh, lift the root hold
 * flag and clear the selection. Tapping a row hands the item to the view model's open command, and
 * each time the page is shown the list selection is cleared so the same product can be tapped
 * again.
 */
using Xamarin.Forms;
using MobilePhotoKiosk.ViewModels;
using MobilePhotoKiosk.MvvmHelper;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.View;

namespace MobilePhotoKiosk.Views
{
    [ViewModel(typeof(ProductsViewModel))]
    public class ProductsView : BaseView
    {
        /// <summary>
        /// The header takes 15% of the screen height and the list area the remaining 85%; with a
        /// height of 800 that is 120 and 680.
        /// </summary>
        private const float HEADER_HEIGHT = 0.15f;
        private const float STAR_HEIGHT = 0.85f;

        private readonly ListView productListView;        

        public ProductsView()
        {
            ViewModel.Question += (title, message) => DisplayAlert(title, message, ViewModel.YesText, ViewModel.CancelText);
            ViewModel.Message += (title, message) => DisplayAlert(title, message, "Ok");
            // These handlers are attached before productListView is created further down, so the
            // null check covers an event raised while the constructor is still running.
            ViewModel.FinishInitialize += (o, args) => productListView?.EndRefresh();
            ViewModel.ClearHoldAsRootViewFlag += (o, args) => HoldAsRootView = false;
            // Setting SelectedItem to null raises ItemSelected with a null item, which
            // productListViewItemSelected ignores, so clearing does not open a product.
            ViewModel.CancelSelection += (o, args) =>
            {
                ViewModel.ClearSelectionBackground.Execute(null);
                if (productListView != null)
                    productListView.SelectedItem = null;
            };

            // Back Button
            var backButton = UIManager.BackButton();
            backButton.SetBinding(ImageButton.SourceProperty, new Binding(BaseViewModel.BackButtonImagePropertyName));
            backButton.Clicked += (sender, e) => ViewModel.BackCommand.Execute(null);

            // Basket Button
            var basketButton = UIManager.BackButton();
            basketButton.HorizontalOptions = LayoutOptions.End;
            basketButton.Margin = new Thickness(0, 0, 30, 0);
            basketButton.SetBinding(ImageButton.SourceProperty, new Binding(BaseViewModel.BasketButtonImagePropertyName));
            basketButton.Clicked += (sender, e) => ViewModel.BasketCommand.Execute(null);

            // Title
            var titleLabel = UIManager.BaseTitleLabel();
            titleLabel.SetBinding(Label.TextProperty, new Binding(BaseViewModel.TitlePropertyName));

            // Busy
            var busy = new ActivityIndicator()
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                Color = UIManager.SecondBaseColor,
                Margin = new Thickness(0, 0, 15, 0)
            };
            busy.SetBinding(ActivityIndicator.IsRunningProperty, new Binding(BaseViewModel.BusyPropertyName));
            busy.SetBinding(IsVisibleProperty, new Binding(BaseViewModel.BusyPropertyName));

            // Header Grid
            var headerGridLayout = UIManager.BaseHeaderGrid(UIManager.HeaderType.OnlyHeaderLine, (int)ScreenUIWidth, (int)(HEADER_HEIGHT * ScreenUIHeight), true);
            headerGridLayout.Padding = new Thickness(0, 0, 0, 10);
            // The title spans both header columns; the buttons are added after it, so they lie on
            // top of it in their own columns.
            headerGridLayout.Children.AddWithSpan(titleLabel, 0, 0, 1, 2);
            headerGridLayout.Children.Add(backButton, 0, 0);
            headerGridLayout.Children.Add(basketButton, 1, 0);

            // Title Info
            var titleInfo = UIManager.BaseImportantLabel(TextAlignment.Start);
            titleInfo.VerticalOptions = LayoutOptions.Start;
            titleInfo.SetBinding(Label.TextProperty, new Binding(ProductsViewModel.NoProductInfoMessagePropertyName));
            var titleInfoContent = new ContentView { Content = titleInfo, Padding = new Thickness(30, 50, 20, 0) };
            titleInfoContent.SetBinding(IsVisibleProperty, new Binding(ProductsViewModel.NoProductInfoVisiblePropertyName));

            // List
            int rowHeight = (int)(STAR_HEIGHT * ScreenUIHeight / 4);
            // Four rows fill the list area: with a screen height of 800, 0.85 × 800 / 4 = 170.
            // These settings are made on the cell type rather than on an instance, and they are in
            // place before the template below creates any cell.
            ProductListViewCell.RowHeight = rowHeight;
            ProductListViewCell.BorderColor = UIManager.FirstBaseColor;
            ProductListViewCell.BackgroundColor = UIManager.LightSelectorBaseColor;
            ProductListViewCell.ShowArrow = true;
            ProductListViewCell.IsInVariantMode = false;
            DataTemplate itemTemplate = new DataTemplate(() => new ProductListViewCell(ViewModel));

            // RetainElement keeps one cell per item instead of reusing cells as rows scroll.
            productListView = new ListView(ListViewCachingStrategy.RetainElement) { RowHeight = rowHeight, ItemTemplate = itemTemplate };
            productListView.VerticalOptions = LayoutOptions.Fill;
            productListView.BackgroundColor = Color.Transparent;
            productListView.ItemSelected += productListViewItemSelected;
            productListView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, "Items");

            // Grid Layout
            var starLayout = new Grid
            {
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition{ Height = new GridLength(HEADER_HEIGHT*ScreenUIHeight) },
                    new RowDefinition{ Height = new GridLength(STAR_HEIGHT*ScreenUIHeight) }
                },
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition{ Width = new GridLength(ScreenUIWidth) }
                },
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            // add tu main layer
            starLayout.Children.Add(headerGridLayout, 0, 0);
            // The no-products message and the list share the content row; the list is added later,
            // so it lies above the message.
            starLayout.Children.Add(titleInfoContent, 0, 1);
            starLayout.Children.Add(productListView, 0, 1);
            // The spinner lies over the right side of the header row.
            starLayout.Children.Add(busy, 0, 0);

            // Add starLayout to the last star layer MainGrid
            MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, starLayout);
        }

        private void productListViewItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // A null item arrives when the selection is cleared, so only a real item opens a
            // product.
            if (e.SelectedItem != null)
                ViewModel.OpenProduct.Execute(e.SelectedItem);
        }

        public ProductsViewModel ViewModel
        {
            get { return (ProductsViewModel)BaseViewModel; }
        }

        protected override void OnShow(BaseView sourceNavigation, ActionType type)
        {
            // The row highlight is cleared and the basket info refreshed only when coming back to
            // this page or when it is shown with no navigation action.
            if (type == ActionType.BackNavigation || type == ActionType.None)
            {
                ViewModel.ClearSelectionBackground.Execute(null);
                ViewModel?.RefreshBasketInfo();
            }

            // ListView raises ItemSelected only when the selection changes, so clearing it lets
            // the user tap the same product again.
            productListView.SelectedItem = null;
            base.OnShow(sourceNavigation, type);
        }
    }
}
