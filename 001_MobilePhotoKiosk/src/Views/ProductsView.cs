/*
 * Lists products in a fixed header-plus-body grid and forwards user actions to ProductsViewModel.
 * The constructor first wires view model events to alerts and list-selection resets. It then
 * builds a header with back button, title, basket button and busy spinner, and a body where a
 * no-products message sits under the product ListView in the same cell. Tapping a row runs
 * OpenProduct. Selection is cleared when the view model raises CancelSelection and each time the
 * view is shown.
 */
using Android.Runtime;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.MvvmHelper;
using MobilePhotoKiosk.ViewModels;
using Xamarin.Forms;
using MobilePhotoKiosk.View;

namespace MobilePhotoKiosk.Views
{
    [ViewModel(typeof(ProductsViewModel))]
    [Preserve(AllMembers=true)]
    public class ProductsView : BaseView
    {
        private const float HEADER_HEIGHT = 0.15f;
        private const float STAR_HEIGHT = 0.85f;

        private readonly ListView productListView;
        public ProductsView() 
        {
            // These handlers are attached before productListView is created below, so the ones
            // that touch the list check it for null in case the event fires first.
            ViewModel.Question += (title, message)  => DisplayAlert(title, message, ViewModel.YesText, ViewModel.CancelText);
            ViewModel.Message += (title, message) => DisplayAlert(title, message, "Ok");
            ViewModel.FinishInitialize += (o, args) => productListView?.EndRefresh();
            ViewModel.ClearHoldAsRootViewFlag += (o,args) => HoldAsRootView = false;
            ViewModel.CancelSelection += (o, args) =>    
            {
                ViewModel.ClearSelectionBackground.Execute(null);
                if(productListView != null)
                    productListView.SelectedItem = null;
            };

            var backButton = UIManager.BackButton();
            backButton.SetBinding(MobilePhotoKiosk.CustomControls.pxImageButton.SourceProperty, BaseViewModel.BackButtonImagePropertyName);
            backButton.Clicked += (sender, e) => ViewModel.BackCommand.Execute(null); 

            // Built with the same factory as the back button, then pushed to the right edge with a
            // 30-unit right margin and bound to the basket image instead.
            var basketButton = UIManager.BackButton();
            basketButton.HorizontalOptions = LayoutOptions.End;
            basketButton.Margin = new Thickness(0, 0, 30, 0);
            basketButton.SetBinding(MobilePhotoKiosk.CustomControls.pxImageButton.SourceProperty, BaseViewModel.BasketButtonImagePropertyName);
            basketButton.Clicked += (sender, e) => ViewModel.BasketCommand.Execute(null); 

            var headerLabel = UIManager.BaseTitleLabel();
            headerLabel.SetBinding(Label.TextProperty, BaseViewModel.TitlePropertyName);

            // For refreshing >
            var indicator = new ActivityIndicator
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                Color = UIManager.SecondBaseColor,
                Margin = new Thickness(0, 0, 15, 0)
            };

            indicator.SetBinding(ActivityIndicator.IsRunningProperty, BaseViewModel.BusyPropertyName);
            indicator.SetBinding(IsVisibleProperty, BaseViewModel.BusyPropertyName);
            // < Refresh

            var headerView = UIManager.BaseHeaderGrid(UIManager.HeaderType.OnlyHeaderLine, ScreenUIWidth, (int)(HEADER_HEIGHT * ScreenUIHeight));
            headerView.Padding = new Thickness(0, 0, 0, 10);
            headerView.Children.AddWithSpan(headerLabel,0,0,1,2);
            headerView.Children.Add(backButton,0,0);
            headerView.Children.Add(basketButton,1,0);

            var noProductInfoLabel = UIManager.BaseImportantLabel(TextAlignment.Start);
            noProductInfoLabel.VerticalOptions = LayoutOptions.Start;
            noProductInfoLabel.SetBinding(Label.TextProperty, ProductsViewModel.NoProductInfoMessagePropertyName);

            var container = new ContentView{Content = noProductInfoLabel};
            container.Padding = new Thickness(30,50,20,0);
            var noProductInfoView = container;

            noProductInfoView.SetBinding(IsVisibleProperty, ProductsViewModel.NoProductInfoVisiblePropertyName);

            // Height of one row so that four rows fill the list area: with ScreenUIHeight 800,
            // 0.85 * 800 / 4 = 170.
            int ITEM_HEIGHT = (int)(STAR_HEIGHT * ScreenUIHeight / 4);
            
            // These are set through the type name, so they are shared settings for every
            // ProductListViewCell created afterwards and must be assigned before the template
            // below creates cells.
            ProductListViewCell.RowHeight = ITEM_HEIGHT;
            ProductListViewCell.BorderColor = UIManager.FirstBaseColor;
            ProductListViewCell.BackgroundColor = UIManager.LightSelectorBaseColor;
            ProductListViewCell.ShowArrow = true;
            ProductListViewCell.IsInVariantMode = false; 

            var productTemplate = new DataTemplate(() => new ProductListViewCell(ViewModel));

            // With RetainElement the template runs once per item, so each item gets its own cell
            // holding the view model.
            productListView = new ListView(ListViewCachingStrategy.RetainElement){ItemTemplate = productTemplate,RowHeight = ITEM_HEIGHT};
            productListView.VerticalOptions = LayoutOptions.Fill;
            productListView.BackgroundColor = Color.Transparent;
            productListView.ItemSelected += productListViewItemSelected;               

            productListView.SetBinding(ItemsView<Cell>.ItemsSourceProperty,"Items");

            var contentGrid = new Grid
            {
                RowDefinitions = {
                    new RowDefinition { Height = new GridLength(HEADER_HEIGHT * ScreenUIHeight) }, //give one fixed size                    
                    new RowDefinition { Height = new GridLength(STAR_HEIGHT * ScreenUIHeight) },
                },
                ColumnDefinitions = {    
                    new ColumnDefinition{ Width = new GridLength(ScreenUIWidth) }
                },
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            contentGrid.Children.Add(headerView,0,0);
            contentGrid.Children.Add(noProductInfoView,0,1);
            // Shares row 1 with the no-products message and is added after it, so the list draws
            // on top of that message.
            contentGrid.Children.Add(productListView,0,1);

            // Added last so the right-aligned spinner draws over the header row instead of taking
            // a row of its own.
            contentGrid.Children.Add(indicator,0,0);

            MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, contentGrid);
        }

        private void productListViewItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Setting SelectedItem to null elsewhere in this class raises ItemSelected with null,
            // and this check keeps that from opening a product.
            if(e.SelectedItem != null)
                ViewModel.OpenProduct.Execute(e.SelectedItem);
        }

        public ProductsViewModel ViewModel {
            get {
                return (ProductsViewModel) this.BaseViewModel;
            }
        }

        protected override void OnShow(BaseView sourceNavigation, ActionType type)
        {
            // Only when returning from another view are the highlighted row background cleared and
            // the basket info refreshed.
            if(type == ActionType.BackNavigation)
            {
                ViewModel.ClearSelectionBackground.Execute(null);

                ViewModel?.RefreshBasketInfo();
            }

            // Reset on every show so that tapping the previously chosen row raises ItemSelected
            // again.
            productListView.SelectedItem = null;
            base.OnShow(sourceNavigation, type);
        }
    }
}
