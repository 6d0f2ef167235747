/*
 * Builds the kiosk's basket preview screen in code as one three-row grid: a header with back
 * button, title, total price and a realization-time icon, a list of basket items, and a footer
 * with add-photos and send buttons. Nearly every visible value and enabled state is bound to
 * BasketPreviewViewModel properties. Button clicks run view model commands. View model events are
 * answered with alerts or by ending the list refresh. Row and image sizes are fractions of
 * ScreenUIHeight and ScreenUIWidth.
 */
namespace MobilePhotoKiosk.Views
{
    using MobilePhotoKiosk.HelperClass;
    using MobilePhotoKiosk.ViewModels;
    using MobilePhotoKiosk.View;
    using MobilePhotoKiosk.MvvmHelper;
    using Xamarin.Forms;

    [ViewModel(typeof(BasketPreviewViewModel))]
    public class BasketPreviewView : BaseView
    {
        /// <summary>
        /// The three row fractions add up to 1.0, so the header, list and footer together fill
        /// ScreenUIHeight exactly.
        /// </summary>
        private const float HEADER_HEIGHT = 0.15f;
        private const float FOOTER_HEIGHT = 0.1f;
        private const float STAR_HEIGHT = 0.75f;
        private readonly ListView basketItemsList;

        /// <summary>
        /// The handlers are attached before any control exists, so the view model events must not
        /// fire before the constructor finishes.
        /// </summary>
        public BasketPreviewView(bool removeSourceView) : base(removeSourceView, false)
        {
            ViewModel.FinishInitialize += (o, args) =>
            {
                // The null-conditional is needed because this handler is registered before
                // basketItemsList is assigned later in this constructor.
                basketItemsList?.EndRefresh();
            };

            // Hands back the DisplayAlert task so the view model can await the user's answer,
            // using its own accept and cancel captions.
            ViewModel.Question += (title, message) => { return DisplayAlert(title, message, ViewModel.AcceptQuestionButton, ViewModel.CancelQuestionButton); };
            ViewModel.Message += (title, mess) => { return DisplayAlert(title, mess, "OK"); };

            #region HEADER
            var backButton = UIManager.BackButton();
            backButton.SetBinding(ImageButton.SourceProperty, BaseViewModel.BackButtonImagePropertyName);
            backButton.Clicked += (sender, e) =>
            {
                ViewModel.BackCommand.Execute(null);
            };

            var titleLabel = UIManager.BaseTitleLabel();
            titleLabel.SetBinding(Label.TextProperty, BaseViewModel.TitlePropertyName);


            var basketTotalPriceInfoLabel = UIManager.BaseInfoLabel();
            basketTotalPriceInfoLabel.TextColor = UIManager.SecondBaseColor;
            basketTotalPriceInfoLabel.SetBinding(Label.TextProperty, BasketPreviewViewModel.TotalPriceInfoPropertyName);

            // The icon is a quarter of the header height, for example 30 units when ScreenUIHeight
            // is 800, because the header is 0.15 × 800 = 120.
            var realizationTimeInfoImage = new Image()
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = (int)(HEADER_HEIGHT * ScreenUIHeight * 0.25),
                HeightRequest = (int)(HEADER_HEIGHT * ScreenUIHeight * 0.25),
                Aspect = Aspect.AspectFit                
            };
            realizationTimeInfoImage.SetBinding(Image.SourceProperty, BasketPreviewViewModel.RealizationTimeInfoPropertyName);

            StackLayout realizationTimeAndPriceInfoLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { basketTotalPriceInfoLabel, realizationTimeInfoImage },
                Spacing = 4,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center                
            };

            Grid headerGrid = UIManager.BaseHeaderGrid(UIManager.HeaderType.OnlyHeaderLine, ScreenUIWidth, (int)(HEADER_HEIGHT * ScreenUIHeight));

            // The title is added before the back button and the price layout, so those two sit
            // above it in the same cell area.
            headerGrid.Children.AddWithSpan(titleLabel, 0, 0, 1, 2);

            headerGrid.Children.Add(backButton, 0, 0);

            // Column 1 holds the price and time info, pushed to the right edge by its End
            // alignment.
            headerGrid.Children.Add(realizationTimeAndPriceInfoLayout, 1, 0);

            #endregion

            #region MAIN
            // These are set on the cell type rather than on a single cell, so they apply to every
            // row the template below creates. For example, when ScreenUIWidth is 410, (410 − 10) /
            // 4 gives an ImageSize of 100.
            BasketListViewCell.ImageSize = (int)((ScreenUIWidth - 10) / 4);
            BasketListViewCell.BorderWidth = 2;
            BasketListViewCell.BorderColor = UIManager.FirstBaseColor;
            BasketListViewCell.RowDistance = 8;


            // Each generated cell receives this view's view model, so cells can reach it directly
            // in addition to their own item binding.
            var itemsTemplate = new DataTemplate(() => { return new BasketListViewCell(ViewModel); });

            basketItemsList = new ListView()
            {
                HasUnevenRows = true,
                ItemTemplate = itemsTemplate,
                VerticalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.Transparent   
            };


            if (Xamarin.Forms.Device.RuntimePlatform == "Android")
            {
                basketItemsList.SeparatorColor = Color.Transparent;
            }

            // The handler clears the selection, so tapping a row leaves no lasting highlight.
            basketItemsList.ItemSelected += BasketItemsList_ItemSelected;

            basketItemsList.SetBinding<BasketPreviewViewModel>(ListView.ItemsSourceProperty, t => t.BasketsItem);
            #endregion

            #region FOOTER


            var sendButton = UIManager.BaseFunctionButton(false, UIManager.ButtonColorStyle.Style1);
            sendButton.SetBinding(Button.TextProperty, BasketPreviewViewModel.SendButtonTextPropertyName);
            // The button's enabled state comes from a view model property instead of the command's
            // CanExecute, so that property must be kept up to date by the view model.
            sendButton.SetBinding(Button.IsEnabledProperty, BasketPreviewViewModel.SendCommandCanExecutePropertyName);
            sendButton.Clicked += (sedner, e) =>
            {
                ViewModel.SendCommand.Execute(null);
            };

            var addPhotosButton = UIManager.BaseFunctionButton(false, UIManager.ButtonColorStyle.Style2);
            addPhotosButton.BorderColor = UIManager.FirstBaseColor;
            addPhotosButton.BorderWidth = 1;
            addPhotosButton.TextColor = UIManager.FirstBaseColor;
            addPhotosButton.SetBinding(Button.TextProperty, BasketPreviewViewModel.AddPhotosButtonTextPropertyName);
            addPhotosButton.SetBinding(Button.IsEnabledProperty, BasketPreviewViewModel.AddPhotosCanExecutePropertyName);
            addPhotosButton.Clicked += (sedner, e) =>
            {
                ViewModel.AddPhotosCommand.Execute(null);
            };

            // The two star columns split the width equally: add photos on the left, send on the
            // right.
            var footerGrid = new Grid()
            {
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                },
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.End,
                RowSpacing = 0,
                ColumnSpacing = Device.OnPlatform<int>(10, 10, 0),
                Padding = new Thickness(10, 0, 10, 5)
            };

            footerGrid.Children.Add(addPhotosButton, 0, 0);
            footerGrid.Children.Add(sendButton, 1, 0);
            #endregion

            Grid mainGrid = new Grid
            {
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition { Height = HEADER_HEIGHT * ScreenUIHeight },
                    new RowDefinition { Height = STAR_HEIGHT * ScreenUIHeight },
                    new RowDefinition { Height = FOOTER_HEIGHT * ScreenUIHeight },
                },
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = ScreenUIWidth }
                },
                RowSpacing = 0,
                ColumnSpacing = 0
            };

            mainGrid.Children.Add(headerGrid, 0, 0);
            mainGrid.Children.Add(basketItemsList, 0, 1);
            mainGrid.Children.Add(footerGrid, 0, 2);

            // Inserting just after the last background layer draws the content above the
            // backgrounds, while anything later in MainGrid stays on top.
            MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, mainGrid);

        }

        private void BasketItemsList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Setting SelectedItem to null raises ItemSelected again with a null item. The check
            // stops that second call from repeating the reset.
            if (e.SelectedItem != null)
            {
                basketItemsList.SelectedItem = null;
            }
        }

        /// <summary>
        /// The cast assumes the base view model is a BasketPreviewViewModel, the type named in the
        /// class attribute. Any other type throws an InvalidCastException on first access.
        /// </summary>
        private BasketPreviewViewModel ViewModel { get => (BasketPreviewViewModel)BaseViewModel; }
    }
}
