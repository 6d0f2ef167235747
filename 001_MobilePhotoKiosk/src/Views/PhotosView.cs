/*
 * Builds the photo selection page: a header with title, customer info, back and basket buttons, a
 * scrolling photo grid, and a footer with select-mode, quantity and add-to-basket controls. Every
 * control is wired to PhotosViewModel through bindings or by running its commands, and the view
 * model calls back through the Message, Question, OnRefreshGrid and OnGetCurrentMultiPosition
 * events. Two hidden pickers are opened on demand with Focus to choose a quantity or a position.
 * The view model must exist before the constructor runs, because its events are hooked first.
 */
using MobilePhotoKiosk.ViewModels;
using System;
using Xamarin.Forms;
using MobilePhotoKiosk.MvvmHelper;

namespace MobilePhotoKiosk.Views
{
    [ViewModel(typeof(PhotosViewModel))]
    [Android.Runtime.Preserve(AllMembers = true)]
    public class PhotosView : BaseView
    {
        /// <summary>
        /// Row heights as fractions of ScreenUIHeight: 0.15 + 0.75 + 0.1 = 1.0, so header, grid and
        /// footer fill the screen height.
        /// </summary>
        private const float HEADER_HEIGHT = 0.15f;
        private const float FOOTER_HEIGHT = 0.1f;
        /// <summary>
        /// Side margin columns; two of these plus STAR_WIDTH add up to the full width (0.02 + 0.96
        /// + 0.02).
        /// </summary>
        private const float MARGIN_COLUMN_WIDTH = 0.02f;
        private const float STAR_HEIGHT = 0.75f;
        private const float STAR_WIDTH = 0.96000004f;

        private readonly CustomControls.PhotoGridView.PhotoGridView photoGrid;

        private readonly Picker quantityPicker;
        private readonly Picker positionPicker;

        public PhotosView(bool removeViewBehind = false) : base(removeViewBehind, false)
        {
            // Alerts raised by the view model are shown with a single "Ok" button.
            ViewModel.Message += (msgTitle, message) => DisplayAlert(msgTitle, message, "Ok");

            ViewModel.Question += ((title, message) => DisplayAlert(title, message, Languages.LocalLng.Base.No, Languages.LocalLng.Base.Yes));

            ViewModel.OnRefreshGrid += (sender, args) =>
            {
                // The null check guards an event raised before photoGrid is assigned later in this
                // constructor.
                photoGrid?.NotifyControlAppearing();
            };

            ViewModel.OnGetCurrentMultiPosition += (sender, args) =>
            {
                // Clearing the selection first means any pick the user then makes counts as a
                // change and raises SelectedIndexChanged; if the picker closes with no pick, the
                // Unfocused handler below still sees -1.
                positionPicker.SelectedIndex = -1;
                positionPicker.Focus();
            };


            //************************** Header *****************************
            ImageButton btnBack = HelperClass.UIManager.BackButton();
            // The back icon comes from a binding, so the view model can change it at run time.
            btnBack.SetBinding(ImageButton.SourceProperty,
                ViewModels.BaseViewModel.BackButtonImagePropertyName);
            btnBack.Clicked += (sender, e) => ViewModel.BackCommand.Execute(null);

            // The same factory as the back button gives the basket button its look; it is pushed
            // to the right edge of its header column.
            ImageButton btnBasket = HelperClass.UIManager.BackButton();
            btnBasket.HorizontalOptions = LayoutOptions.End;
            btnBasket.Margin = new Thickness(0, 0, 10, 0);
            btnBasket.SetBinding(ImageButton.SourceProperty,
                ViewModels.BaseViewModel.BasketButtonImagePropertyName);
            btnBasket.Clicked += (sender, e) => ViewModel.BasketCommand.Execute(null);

            Label title = HelperClass.UIManager.BaseTitleLabel();
            title.SetBinding(Label.TextProperty, ViewModels.BaseViewModel.TitlePropertyName);
            title.VerticalOptions = LayoutOptions.End;

            Label customerInfo = HelperClass.UIManager.BaseHintLabel();
            customerInfo.TextColor = HelperClass.UIManager.SecondBaseColor;
            customerInfo.VerticalOptions = LayoutOptions.Start;
            customerInfo.HorizontalOptions = LayoutOptions.Center;
            customerInfo.SetBinding(Label.TextProperty, PhotosViewModel.SelectedQuantityInfoPropertyName);
            // GridEx.AddWithSpan takes column, row, row span and column span. The title and
            // customer info fill rows 0 and 1 across both header columns. The back and basket
            // buttons each span both rows, in columns 0 and 1.
            Grid header = HelperClass.UIManager.BaseHeaderGrid(HelperClass.UIManager.HeaderType.HeaderAndSingleLine, ScreenUIWidth, (int)(HEADER_HEIGHT * ScreenUIHeight), true);
            GridEx.AddWithSpan(header.Children, title, 0, 0, 1, 2);
            GridEx.AddWithSpan(header.Children, customerInfo,0,1,1,2);

            GridEx.AddWithSpan(header.Children, btnBack, 0, 0, 2, 1);
            GridEx.AddWithSpan(header.Children, btnBasket, 1, 0, 2, 1);

            //******************************************************************************************

            //************************** Page content *****************************
            int photosInRow = (int) (STAR_WIDTH * HelperClass.Factory.DeviceInstance.ScreenPhisicalWidth / 3);
            // The item side is a third of the photo column, taken from the physical screen width:
            // for 1080 px it is 0.96 * 1080 / 3 = 345.6, truncated to 345. Width and height are
            // equal, so the cells are square.
            photoGrid = new CustomControls.PhotoGridView.PhotoGridView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 2,
                RowSpacing = 2,
                ItemHeight = (int) photosInRow,
                ItemWidth = photosInRow,
                DateLimitFrom = DateTime.MinValue,
                DateLimitTo = DateTime.MaxValue,
                Margin = new Thickness(0, MARGIN_COLUMN_WIDTH * ScreenUIWidth, 0, 0)
            };
            // The selected item's Value is what the view model's selection command receives.
            photoGrid.ItemSelected += (s, e1) => ViewModel.SelectionChangeCommand.Execute(e1.Value);

            photoGrid.SetBinding(CustomControls.PhotoGridView.PhotoGridView.ItemsSourceProperty, "Photos");

            quantityPicker = new Picker {VerticalOptions = LayoutOptions.CenterAndExpand, IsVisible = false};
            quantityPicker.SelectedIndexChanged += (sender, e) =>
            {
                // Picker index i stands for quantity i + 1, because the items start at "1".
                ViewModel.DefaultQuantity = quantityPicker.SelectedIndex + 1;
            };


            // Fills the picker with quantities 1 to 99; index 0 is "1" and index 98 is "99".
            for (int i = 1; i < 100; i++)
            {
                quantityPicker.Items.Add(i.ToString());
            }

            positionPicker = new Picker { VerticalOptions = LayoutOptions.CenterAndExpand, IsVisible = false };
            // On iOS the picker reports a change only once the user finishes, not while the wheel
            // scrolls, so SetPositionName runs once for each choice.
            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Picker.SetUpdateMode(
                positionPicker.On<Xamarin.Forms.PlatformConfiguration.iOS>(),
                Xamarin.Forms.PlatformConfiguration.iOSSpecific.UpdateMode.WhenFinished);
            positionPicker.SetBinding(Picker.ItemsSourceProperty, "MultiPositions");
            positionPicker.SelectedIndexChanged += (sender, e) =>
            {
                // after the picker's own change ends: SetPositionName renews this picker's items, which within that change loops
                Device.BeginInvokeOnMainThread(() => ViewModel.SetPositionName((string)positionPicker.SelectedItem));
            };

            // Closing the position picker without a choice (index still -1) cancels the pending
            // selection in the view model.
            positionPicker.Unfocused += (sender, args) =>
            {
                if (positionPicker.SelectedIndex == -1)
                    ViewModel.CancelSelection();
            };

            var btnAdd = new Image
            {
                HorizontalOptions = LayoutOptions.End,
                Aspect = Aspect.AspectFill
            };
            btnAdd.SetBinding(Image.SourceProperty, PhotosViewModel.QuantityAddImagePropertyName);
            btnAdd.HeightRequest = Device.OnPlatform(
                HelperClass.UIManager.ButtonHeight
                , HelperClass.UIManager.ButtonHeight
                , HelperClass.UIManager.ButtonHeight * 0.5);

            // Tapping this image does not add anything directly. It opens the quantity picker
            // preset to the current quantity; for example, DefaultQuantity 3 selects index 2,
            // which shows "3".
            var tapGestureQuanRec = new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    // If the index is already this value, SelectedIndexChanged does not fire and
                    // DefaultQuantity stays as it is.
                    quantityPicker.SelectedIndex = ViewModel.DefaultQuantity-1;
                    quantityPicker.Focus();
                })
            };
            btnAdd.GestureRecognizers.Add(tapGestureQuanRec);

            var btnSubs = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                Aspect = Aspect.AspectFill
            };

            btnSubs.SetBinding(Image.SourceProperty, PhotosViewModel.QuantitySubsImagePropertyName);
            // Device.OnPlatform takes iOS, Android and Windows Phone values; only the third
            // platform gets half the button height.
            btnSubs.HeightRequest = Device.OnPlatform(
                HelperClass.UIManager.ButtonHeight
                , HelperClass.UIManager.ButtonHeight
                , HelperClass.UIManager.ButtonHeight * 0.5);

            // Does the same as the add image: both open one picker, where the user chooses the new
            // quantity directly.
            var tapGestureSubsRec = new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    quantityPicker.SelectedIndex = ViewModel.DefaultQuantity - 1;
                    quantityPicker.Focus();
                })
            };
            btnSubs.GestureRecognizers.Add(tapGestureSubsRec);

            var quantityStackLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = {btnSubs, btnAdd},
                Spacing = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 10, 0)
            };

            // The icon is bound to the current select mode. A click runs SelectAllCommand, which
            // switches the mode in the view model.
            var btnSelectMode = new CustomControls.pxImageButton()
            {
                BorderRadius = 0,
                BorderWidth = 0,
                BorderColor = Color.Transparent,
                ZoomMode = CustomControls.pxImageButton.ZoomModes.FitIn,
                WidthRequest = (int)HelperClass.UIManager.ButtonHeight,
                HeightRequest = (int)HelperClass.UIManager.ButtonHeight,
                VerticalOptions = Device.OnPlatform(LayoutOptions.Center, LayoutOptions.Center, LayoutOptions.End),
                HorizontalOptions = LayoutOptions.Start

            };

            btnSelectMode.SetBinding(CustomControls.pxImageButton.SourceProperty, PhotosViewModel.CurrentSelectModePropertyName);
            btnSelectMode.Clicked += (sender, e) => ViewModel.SelectAllCommand.Execute(null);

            var btnAddToBasket = HelperClass.UIManager.BaseFunctionButton(false, HelperClass.UIManager.ButtonColorStyle.Style1);
            btnAddToBasket.HorizontalOptions = LayoutOptions.End;
            btnAddToBasket.SetBinding(Button.TextProperty, PhotosViewModel.AddToBasketButtonTextPropertyName);
            btnAddToBasket.Clicked += (sender, e) => ViewModel.AddToBasketCommand.Execute(null);


            // The two star columns share the space left over by the auto-sized middle column,
            // keeping the quantity controls centred between select-mode and add-to-basket.
            var footer = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 5,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                    new ColumnDefinition {Width = new GridLength(1, GridUnitType.Auto)},
                    new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)}
                },
                Padding = new Thickness(10, 0),
                BackgroundColor = Color.White
            };
            footer.Children.Add(btnSelectMode, 0, 0);
            footer.Children.Add(quantityStackLayout, 1, 0);
            footer.Children.Add(btnAddToBasket, 2, 0);

            // One three-by-three layout: header and footer span all columns, and the photo grid
            // sits in the centre cell between the two margin columns.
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
                        Width = STAR_WIDTH * ScreenUIWidth
                    },
                    new ColumnDefinition
                    {
                        Width = MARGIN_COLUMN_WIDTH * ScreenUIWidth
                    }
                },
                RowSpacing = 0,
                ColumnSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            mainLayout.Children.Add(photoGrid, 1, 1);
            GridEx.AddWithSpan(mainLayout.Children, header, 0, 0, 1, 3);
            GridEx.AddWithSpan(mainLayout.Children, footer, 0, 2, 1, 3);
            // Both pickers are invisible and share the footer's centre cell. They appear only as
            // their platform dialogs, after a Focus call.
            mainLayout.Children.Add(quantityPicker, 1, 2);
            mainLayout.Children.Add(positionPicker, 1, 2);
            // Inserted just after the background layers, so the page is drawn above them while
            // later children of MainGrid stay on top.
            MainGrid.Children.Insert(LastBacgroundLayerIndex+1, mainLayout);
        }

        public PhotosViewModel ViewModel => (PhotosViewModel)BaseViewModel;

        protected override void OnShow(BaseView sourceNavigation, BaseView.ActionType type)
        {
            base.OnShow(sourceNavigation, type);
            // Runs on every show, including the return from another page.
            photoGrid?.NotifyControlAppearing();
            // When the user comes back, for example from the basket, the basket state may have
            // changed, so its info is reloaded.
            if (type == ActionType.BackNavigation)
                ViewModel?.RefreshBasketInfo();



        }
    }
}
