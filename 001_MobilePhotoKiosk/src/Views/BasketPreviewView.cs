/*
 * Builds the basket review screen, laid out as a header, a list of basket items and a footer. The
 * header shows the bound title, a back button and a strip holding the total price and an image for
 * the realization time. The list uses BasketListViewCell, whose static sizing fields are set
 * before the item template creates any cell. The footer holds the add-photos and send buttons,
 * each wired to a view-model command and bound to its can-execute property. View-model events end
 * the list refresh and surface questions and messages as alerts.
 */
using System.Runtime.CompilerServices;
using MobilePhotoKiosk.CustomControls;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Models;
using MobilePhotoKiosk.MvvmHelper;
using MobilePhotoKiosk.View;
using MobilePhotoKiosk.ViewModels;
using Xamarin.Forms;
using static MobilePhotoKiosk.HelperClass.UIManager;

namespace MobilePhotoKiosk.Views
{
	[ViewModel(typeof(BasketPreviewViewModel))]
	[Android.Runtime.Preserve(AllMembers = true)]
	public class BasketPreviewView : BaseView
	{
		private const float HEADER_HEIGHT = 0.15f;
		private const float FOOTER_HEIGHT = 0.1f;
		private const float STAR_HEIGHT = 0.75f;

		private readonly ListView basketItemsList;

		public BasketPreviewView(bool removeSourceView) : base(removeSourceView)
		{			
			// basketItemsList is assigned further down in this constructor, so the
			// null-conditional keeps a raise before that assignment from throwing.
			ViewModel.FinishInitialize += (o, args) => { basketItemsList?.EndRefresh(); };
			// The two button captions come from the view model, so the same handler serves any
			// question it raises.
			ViewModel.Question += (title, message) => DisplayAlert(title, message, ViewModel.AcceptQuestionButton, ViewModel.CancelQuestionButton);
			ViewModel.Message += (title, mess) => DisplayAlert(title, mess, "OK");

			pxImageButton buttonBackView = UIManager.BackButton();
			buttonBackView.SetBinding(pxImageButton.SourceProperty, BaseViewModel.BackButtonImagePropertyName);
			buttonBackView.Clicked += (sender, e) => ViewModel.BackCommand.Execute(null);

			Label title = UIManager.BaseTitleLabel();			
			title.SetBinding(Label.TextProperty, BaseViewModel.TitlePropertyName);

			Label totalPrice = UIManager.BaseInfoLabel();
			totalPrice.TextColor = UIManager.SecondBaseColor;
			totalPrice.SetBinding(Label.TextProperty, BasketPreviewViewModel.TotalPriceInfoPropertyName);

			Image imageRealizationInfo = new Image(){ HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Center, 
				Aspect = Aspect.AspectFit };
			imageRealizationInfo.SetBinding(Image.SourceProperty, BasketPreviewViewModel.RealizationTimeInfoPropertyName);
			// The square image takes a quarter of the header height: with a 800-unit screen height
			// the header is 120 and the image side is 30.
			imageRealizationInfo.WidthRequest = imageRealizationInfo.HeightRequest = (int)(HEADER_HEIGHT * ScreenUIHeight * 0.25);
			StackLayout layoutInfo = new StackLayout() {Orientation = StackOrientation.Horizontal, 
				Children = {totalPrice, imageRealizationInfo},
				Spacing = 4,
				HorizontalOptions = LayoutOptions.End, 
				VerticalOptions = LayoutOptions.Center };		

			Grid headerGrid = UIManager.BaseHeaderGrid(UIManager.HeaderType.OnlyHeaderLine, ScreenUIWidth, (int)(HEADER_HEIGHT * ScreenUIHeight));
			// The title spans both header columns, so it stays centred across the full width while
			// the back button and info strip sit over it in columns 0 and 1.
			headerGrid.Children.AddWithSpan(title, 0, 0, 1, 2);
			headerGrid.Children.Add(buttonBackView, 0, 0);
			headerGrid.Children.Add(layoutInfo, 1, 0);

			// Four thumbnails fit across the width after a 10-unit margin, using integer division:
			// a width of 410 gives 100, and 411 also gives 100.
			int height = (ScreenUIWidth - 10) / 4;
			// These are static settings shared by every BasketListViewCell, so they must be set
			// before the template below builds cells.
			BasketListViewCell.ImageSize = height;
			BasketListViewCell.BorderWidth = 2;
			BasketListViewCell.BorderColor = UIManager.FirstBaseColor;

			BasketListViewCell.RowDistance = 8;

			// Each cell gets the view model so its own controls can act on the basket.
			DataTemplate itemTemplate = new DataTemplate(() => new BasketListViewCell(ViewModel));
			
			// Uneven rows let each cell size itself from its content, and transparent colours let
			// the background layers show through.
			basketItemsList = new ListView(ListViewCachingStrategy.RetainElement) { HasUnevenRows = true, ItemTemplate = itemTemplate,
				VerticalOptions = LayoutOptions.Fill, BackgroundColor = Color.Transparent, SeparatorColor = Color.Transparent };
			basketItemsList.SetBinding(ItemsView<Cell>.ItemsSourceProperty, (BasketPreviewViewModel t) => t.BasketsItem);
			basketItemsList.ItemSelected += BasketItemsList_ItemSelected;

			Button buttonSend = UIManager.BaseFunctionButton(false);
			buttonSend.SetBinding(Button.TextProperty, BasketPreviewViewModel.SendButtonTextPropertyName);
			buttonSend.SetBinding(Button.IsEnabledProperty, BasketPreviewViewModel.SendCommandCanExecutePropertyName);
			buttonSend.Clicked += (sedner, e) => ViewModel.SendCommand.Execute(null);

			Button buttonAddPhoto = UIManager.BaseFunctionButton(false, UIManager.ButtonColorStyle.Style2);
			buttonAddPhoto.BorderColor = UIManager.FirstBaseColor; 
			buttonAddPhoto.BorderWidth = 1;
			buttonAddPhoto.TextColor = UIManager.FirstBaseColor;
			buttonAddPhoto.SetBinding(Button.TextProperty, BasketPreviewViewModel.AddPhotosButtonTextPropertyName);
			buttonAddPhoto.SetBinding(Button.IsEnabledProperty, BasketPreviewViewModel.AddPhotosCanExecutePropertyName);
			buttonAddPhoto.Clicked += (sedner, e) => ViewModel.AddPhotosCommand.Execute(null);

			Grid footerGrid = new Grid {
				ColumnDefinitions = new ColumnDefinitionCollection() {
					new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) },
					new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) },
				},
				HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.End,
				RowSpacing = 0,
                ColumnSpacing = Device.OnPlatform<int>(10, 10, 0),
                Padding = new Thickness(10, 0, 10, 5)
            };
			footerGrid.Children.Add(buttonAddPhoto, 0, 0);
			footerGrid.Children.Add(buttonSend, 1, 0);

			Grid grid = new Grid
			{
				RowDefinitions = new RowDefinitionCollection
				{
					new RowDefinition { Height = HEADER_HEIGHT * ScreenUIHeight }, new RowDefinition { Height = STAR_HEIGHT * ScreenUIHeight},
					new RowDefinition { Height = FOOTER_HEIGHT * ScreenUIHeight }
				},
				ColumnDefinitions = new ColumnDefinitionCollection
				{
					new ColumnDefinition { Width = ScreenUIWidth }
				},
				RowSpacing = 0,
                ColumnSpacing = 0				
			};
			grid.Children.Add(headerGrid, 0, 0);
			grid.Children.Add(basketItemsList, 0, 1);
			grid.Children.Add(footerGrid, 0, 2);			

			// Inserting just past the last background layer puts the content above the backgrounds
			// but below anything added later.
			MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, grid);
		}

		/// <summary>
		/// Clears the selection after each pick so the same row can be tapped again; setting it to
		/// null raises this handler once more with a null item, which the check ignores.
		/// </summary>
		private void BasketItemsList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			if (e.SelectedItem != null)
				basketItemsList.SelectedItem = null;
		}

		/// <summary>
		/// A cast failure throws if the base view model is of another type.
		/// </summary>
		private BasketPreviewViewModel ViewModel => (BasketPreviewViewModel)BaseViewModel;		
	}
}
