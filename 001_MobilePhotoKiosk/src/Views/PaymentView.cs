/*
 * Shows a payment web page under a header bar that holds a title and a cancel button. The
 * constructor hands the token and order number to the view model. It wires the view model's events
 * to the page: a navigation request sets the WebView source, and a question shows an alert. It
 * also forwards the WebView's Navigating and Navigated events back to the view model. The layout
 * is a two-row grid, with the header at 15% of screen height and the web view at 85%, and a busy
 * spinner laid over the web view.
 */
using System;
using Android.Runtime;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.Models;
using MobilePhotoKiosk.MvvmHelper;
using MobilePhotoKiosk.Renderers;
using MobilePhotoKiosk.ViewModels;
using Xamarin.Forms;

namespace MobilePhotoKiosk.Views
{
  [Preserve(AllMembers = true)]
  [ViewModel(typeof(PaymentViewModel))]
  public class PaymentView : BaseView
  {
    private PaymentViewModel ViewModel => (PaymentViewModel)BaseViewModel;
    /// <summary>
    /// Fractions of the screen size: the header and web view heights add up to the full screen
    /// height.
    /// </summary>
    private const float HEADER_HEIGHT = 0.15f,
                        STAR_HEIGHT = 0.85f,
                        STAR_WIDTH = 1f;
      
    private readonly WebView webView;
    public PaymentView(string token, string orderNumber) : base(false,false)
    {
      // The view model gets the token and order number before any handlers are attached.
      ViewModel.Token = token;
      ViewModel.OrderNumber = orderNumber;
      // The handler reads webView when the event fires; the field itself is assigned further down
      // in this constructor.
      ViewModel.OnWebNavigate += (string url) => webView.Source = url;
      ViewModel.Question += (messTitle,message) => DisplayAlert(messTitle, message, LocalLng.Base.No, LocalLng.Base.Yes);


      var titleLabel = UIManager.BaseTitleLabel();
      titleLabel.SetBinding(Label.TextProperty, BaseViewModel.TitlePropertyName);

      // One third of the screen width, matching the right-hand header column it is placed in.
      var cancelButton = UIManager.BaseFunctionButton(false,UIManager.ButtonColorStyle.Style2, ScreenUIWidth / 3);
      cancelButton.BorderColor = UIManager.SecondBaseColor;
      cancelButton.HorizontalOptions = LayoutOptions.End;
      // The caption comes from the view model, so it can change while the page is open.
      cancelButton.SetBinding(Button.TextProperty, PaymentViewModel.ButtonTextPropertyName);
      cancelButton.Margin = new Thickness(5, 0);
      cancelButton.Clicked += (object sender, EventArgs args) => ViewModel.CancelPaymentCommand.Execute(null);
      // A single row 15% of the screen high, split into a title column (two thirds of the width)
      // and a button column (one third).
      var headerGrid = new Grid()
      {
        RowDefinitions = new RowDefinitionCollection
        {
          new RowDefinition { Height = (int)(HEADER_HEIGHT*ScreenUIHeight)},
        },
        ColumnDefinitions = new ColumnDefinitionCollection
        {
          new ColumnDefinition { Width = ScreenUIWidth*2/3},
          new ColumnDefinition { Width = ScreenUIWidth/3},
        },
        RowSpacing = 0,
        ColumnSpacing = 0,
        VerticalOptions = LayoutOptions.Center,
        BackgroundColor = Color.Transparent,
      };
      // Added before the label and button so that the bar image is drawn behind them; the span
      // from cell (0,0) covers the whole header.
      headerGrid.Children.AddWithSpan(new Image
      {
        Aspect = Aspect.Fill,
        HorizontalOptions = LayoutOptions.Fill,
        VerticalOptions = LayoutOptions.Fill,
        HeightRequest = (int)(HEADER_HEIGHT * ScreenUIHeight),
        WidthRequest = ScreenUIWidth,
        Source = ImageSourceManager.GetImageSource("TopMenu.png")
      }, 0, 0, 2, 2);
      headerGrid.Children.Add(titleLabel, 0, 0);
      headerGrid.Children.Add(cancelButton, 1, 0);


      var activityIndicator = new ActivityIndicator()
      {
        Color = UIManager.FirstBaseColor,
        VerticalOptions = LayoutOptions.Center,
        HorizontalOptions = LayoutOptions.Center,
      };
      // IsRunning and IsVisible are both bound to the busy flag, so the spinner is hidden while
      // idle instead of taking up space.
      activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, BaseViewModel.BusyPropertyName);
      activityIndicator.SetBinding(ActivityIndicator.IsVisibleProperty, BaseViewModel.BusyPropertyName);
      webView = new WebView
      {
        WidthRequest = STAR_WIDTH * ScreenUIWidth,
        HeightRequest = STAR_HEIGHT * ScreenUIHeight,
      };
      // Both WebView navigation events go to the view model, which decides how to handle each URL.
      webView.Navigated += (sender, args) => ViewModel.Navigated(args);
      webView.Navigating += (sender, args) => ViewModel.Navigation(args);

      // Outer layout: a header row and a web view row, each sized from the same screen fractions
      // as above.
      var content = new Grid
      {
        RowDefinitions = new RowDefinitionCollection
        {
          new RowDefinition { Height = HEADER_HEIGHT*ScreenUIHeight},
          new RowDefinition { Height = STAR_HEIGHT*ScreenUIHeight}
        },
        ColumnDefinitions = new ColumnDefinitionCollection
        {
          new ColumnDefinition { Width = 1*ScreenUIWidth},
        },
        RowSpacing = 0,
        ColumnSpacing = 0,
        VerticalOptions = LayoutOptions.FillAndExpand
      };
      content.Children.AddWithSpan(headerGrid, 0, 0, 1, 3);
      content.Children.Add(webView, 0, 1);
      // Put in the same cell as the web view and added after it, so the spinner is drawn on top of
      // the page.
      content.Children.Add(activityIndicator, 0, 1);
      // Inserted just above MainGrid's background layers, so the backgrounds stay behind this
      // content.
      MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, content);
    }
  }
}
