using MobilePhotoKiosk.CustomControls;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.MvvmHelper;
using MobilePhotoKiosk.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;

#if __ANDROID__
using Android.Runtime;
#endif

namespace MobilePhotoKiosk.Views
{
    [ViewModel(typeof(CheckoutViewModel))]
        [Preserve(AllMembers = true)]
        public class CheckoutView : BaseView
        {
        #region CreatedByDesigner

        private const float TERMS_HEIGHT = 0; 
        private const float HEADER_HEIGHT = 0.15f; 
        private const float FOOTER_HEIGHT = 0;
        private const float LEFT_MARGIN_WIDTH = 0.1f;
        private const float RIGHT_MARGIN_WIDTH = 0.1f;
        private const float STAR_HEIGHT = 0.85f;
        private const float STAR_WIDTH = 1 - LEFT_MARGIN_WIDTH - RIGHT_MARGIN_WIDTH;

        public CheckoutViewModel ViewModel { get { return (CheckoutViewModel)BaseViewModel; } }

        public CheckoutView() : base(false,false)
        {
            ViewModel.Message += (title, mess) => DisplayAlert(title, mess, "OK");

            pxImageButton BackButtonCore = UIManager.BackButton();
            BackButtonCore.Source = ViewModel.BackButtonImage;
            BackButtonCore.Clicked += (sender, e) => { ViewModel.BackCommand.Execute(null); };
           

            Label TitleLabel = UIManager.BaseTitleLabel();
            TitleLabel.Text = ViewModel.Title;

            Grid HeaderGrid = UIManager.BaseHeaderGrid(UIManager.HeaderType.OnlyHeaderLine,  ScreenUIWidth,(int)(HEADER_HEIGHT * ScreenUIHeight), true);
            HeaderGrid.Children.AddWithSpan(TitleLabel, 0, 0, 1, 2);
            HeaderGrid.Children.Add(BackButtonCore, 0, 0);

            #region TermsALVARIXCheck

            Label TermsALVARIXTitlelabel = UIManager.BaseImportantLabel();
            TermsALVARIXTitlelabel.Text = ViewModel.TermsAndConditionTitle;

            Image TermsALVARIXCheckImage = new Image() { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Center, Margin = new Thickness(0, 0, 10, 0) };
            TermsALVARIXCheckImage.WidthRequest = 0.08f * ScreenUIWidth;
            TermsALVARIXCheckImage.HeightRequest = 0.08f * ScreenUIWidth;
            TermsALVARIXCheckImage.SetBinding(Image.SourceProperty, CheckoutViewModel.TermsALVARIXCheckedImageSourcePropertyName);
            TapGestureRecognizer TapGestureRecognizer = new TapGestureRecognizer() { Command = ViewModel.TermsAndConditionALVARIXCheckCommand };
            TermsALVARIXCheckImage.GestureRecognizers.Add(TapGestureRecognizer);

            Label TermsALVARIXHintLabel = UIManager.BaseHintHtmlLabel();
            TermsALVARIXHintLabel.VerticalOptions = LayoutOptions.Center;
            TermsALVARIXHintLabel.Text = ViewModel.TermsAndConditionALVARIXCheck;

            Grid TermsALVARIXGrid = new Grid() { VerticalOptions = LayoutOptions.StartAndExpand };
            TermsALVARIXGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });           
            TermsALVARIXGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
          
            TermsALVARIXGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) });
            TermsALVARIXGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            TermsALVARIXGrid.Margin = 0;
            TermsALVARIXGrid.RowSpacing = 5;
            TermsALVARIXGrid.ColumnSpacing = 5;
            TermsALVARIXGrid.Children.AddWithSpan(TermsALVARIXTitlelabel, 0, 0, 1, 2);
            TermsALVARIXGrid.Children.Add(TermsALVARIXCheckImage, 0, 1);
            TermsALVARIXGrid.Children.Add(TermsALVARIXHintLabel, 1, 1);
            #endregion
            #region TermsCheckSection
            Image TermsCheckImage = new Image() { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Center, Margin = new Thickness(0, 0, 10, 0) };
            TermsCheckImage.WidthRequest = 0.08f * ScreenUIWidth;
            TermsCheckImage.HeightRequest = 0.08f * ScreenUIWidth;
            TermsCheckImage.SetBinding(Image.SourceProperty, CheckoutViewModel.TermsCheckedImageSourcePropertyName);
            TapGestureRecognizer = new TapGestureRecognizer() { Command = ViewModel.TermsAndConditionCheckCommand };
            TermsCheckImage.GestureRecognizers.Add(TapGestureRecognizer);

            Label TermsHintLabel = UIManager.BaseHintHtmlLabel();
            TermsHintLabel.VerticalOptions = LayoutOptions.Center;
            TermsHintLabel.Text = ViewModel.TermsAndConditionCheck;
            BoxView Line = new BoxView();
            Line.BackgroundColor = UIManager.FirstBaseColor;
            Line.HeightRequest = 1;
            Line.HorizontalOptions = LayoutOptions.FillAndExpand;
            Line.Margin = new Thickness(10, 0, 0, 0);

            Grid TermsGrid = new Grid() { VerticalOptions = LayoutOptions.StartAndExpand };
            TermsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
           
            TermsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) });
            TermsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            TermsGrid.Margin = 0;
            TermsGrid.RowSpacing = 5;
            TermsGrid.ColumnSpacing = 5;
           
            TermsGrid.Children.Add(TermsCheckImage, 0, 0);
            TermsGrid.Children.Add(TermsHintLabel, 1, 0);      
            #endregion
            #region PrivacyCheckSection
            Image PrivacyCheckImage = new Image() { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Center, Margin = new Thickness(0, 0, 10, 0) };
            PrivacyCheckImage.WidthRequest = 0.08f * ScreenUIWidth;
            PrivacyCheckImage.HeightRequest = 0.08f * ScreenUIWidth;
            PrivacyCheckImage.SetBinding(Image.SourceProperty, CheckoutViewModel.CommercialImageSourcePropertyName);
            TapGestureRecognizer = new TapGestureRecognizer() { Command = ViewModel.CommercialCheckCommand };
            PrivacyCheckImage.GestureRecognizers.Add(TapGestureRecognizer);

            Label PrivacyHintLabel = UIManager.BaseHintLabel();
            PrivacyHintLabel.Text = ViewModel.CommercialCheck;

            Grid PrivacyGrid = new Grid() { VerticalOptions = LayoutOptions.StartAndExpand };
            PrivacyGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            PrivacyGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) });
            PrivacyGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) });
            PrivacyGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            PrivacyGrid.Margin = 0;
            PrivacyGrid.RowSpacing = 5;
            PrivacyGrid.ColumnSpacing = 5;

            PrivacyGrid.Children.Add(PrivacyCheckImage, 0, 0);
            PrivacyGrid.Children.Add(PrivacyHintLabel, 1, 0);
            PrivacyGrid.Children.AddWithSpan(Line, 0, 1, 1, 2);
            #endregion
            #region ContactSection

            Label ContactTitlelabel = UIManager.BaseImportantLabel();
            ContactTitlelabel.Text = ViewModel.ContactDetailsTitle;

            ContentView ContactTitle = new ContentView()
            {
                Content = ContactTitlelabel,
                Padding = new Thickness(0, 0, 0, 10)
            };
            Label DeliveryMethodLabel = UIManager.BaseHintLabel();
            DeliveryMethodLabel.Text = ViewModel.Delivery;
            //picker
            Picker DeliveryMethodPicker = new Picker() { VerticalOptions = LayoutOptions.CenterAndExpand };
            DeliveryMethodPicker.BackgroundColor = Color.Transparent;
            DeliveryMethodPicker.TextColor = Color.Transparent;
            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Picker.SetUpdateMode(DeliveryMethodPicker.On<iOS>(), Xamarin.Forms.PlatformConfiguration.iOSSpecific.UpdateMode.WhenFinished);
            DeliveryMethodPicker.SetBinding(Picker.ItemsSourceProperty, CheckoutViewModel.DeliveryMethodListPropertyName);
            DeliveryMethodPicker.SetBinding(Picker.SelectedItemProperty, CheckoutViewModel.DeliveryMethodPropertyName);

            Label DeliveryMethodNameLabel = UIManager.BaseHintLabel();
            DeliveryMethodNameLabel.Margin = new Thickness(5, 0, 0, 0);
            DeliveryMethodNameLabel.TextColor = UIManager.FirstBaseColor;
            DeliveryMethodNameLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry));
            DeliveryMethodNameLabel.SetBinding(Label.TextProperty, CheckoutViewModel.DeliveryMethodNamePropertyName);

            Image DeliveryMethodImage = new Image
            {
                Aspect = Aspect.Fill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            DeliveryMethodImage.HeightRequest = 0.06f * ScreenUIHeight;
            DeliveryMethodImage.Margin = new Thickness(0, 2);
            DeliveryMethodImage.Source = ImageSourceManager.GetImageSource("formFieldBackgrWhite.png", false);

            Label PaymentMethodLabel = UIManager.BaseHintLabel();
            PaymentMethodLabel.Text = ViewModel.Payment;

            Picker PaymentMethodPicker = new Picker() { VerticalOptions = LayoutOptions.CenterAndExpand };
            PaymentMethodPicker.BackgroundColor = Color.Transparent;
            PaymentMethodPicker.TextColor = Color.Transparent;
            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Picker.SetUpdateMode(PaymentMethodPicker.On<iOS>(), Xamarin.Forms.PlatformConfiguration.iOSSpecific.UpdateMode.WhenFinished);
            PaymentMethodPicker.SetBinding(Picker.ItemsSourceProperty, CheckoutViewModel.PaymentMethodListPropertyName);
            PaymentMethodPicker.SetBinding(Picker.SelectedItemProperty, CheckoutViewModel.PaymentMethodPropertyName);

            Label PaymentMethodNameLabel = UIManager.BaseHintLabel();
            PaymentMethodNameLabel.Margin = new Thickness(5, 0, 0, 0);
            PaymentMethodNameLabel.TextColor = UIManager.FirstBaseColor;
            PaymentMethodNameLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry));
            PaymentMethodNameLabel.SetBinding(Label.TextProperty, CheckoutViewModel.PaymentMethodNamePropertyName);

            Image PaymentMethodImage = new Image
            {
                Aspect = Aspect.Fill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            PaymentMethodImage.HeightRequest = 0.06f * ScreenUIHeight;
            PaymentMethodImage.Margin = new Thickness(0, 2);
            PaymentMethodImage.Source = ImageSourceManager.GetImageSource("formFieldBackgrWhite.png", false);
            
            Label FirstNameLabel = UIManager.BaseHintLabel();
            FirstNameLabel.Text = ViewModel.FirstName;

            Entry FirstNameEntry = new Entry()
            {
                Keyboard = Keyboard.Create (KeyboardFlags.CapitalizeSentence),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry)),
                PlaceholderColor = UIManager.SecondBaseFontColor,
                TextColor = UIManager.FirstBaseColor,
                ReturnType = ReturnType.Next,
                BackgroundColor = Color.Transparent,
            };
            FirstNameEntry.SetBinding(Entry.PlaceholderProperty, CheckoutViewModel.RequiredPropertyName);
            FirstNameEntry.SetBinding(Entry.TextProperty, CheckoutViewModel.FirstNameEntryPropertyName);

            Image FirstNameImage = new Image
            {
                Aspect = Aspect.Fill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            FirstNameImage.HeightRequest = 0.06f * ScreenUIHeight;
            FirstNameImage.Margin = new Thickness(0, 2);
            FirstNameImage.Source = ImageSourceManager.GetImageSource("formFieldBackgrWhite.png", false);

            Label LastNameLabel = UIManager.BaseHintLabel();
            LastNameLabel.Text = ViewModel.LastName;

            Entry LastNameEntry = new Entry()
            {
                Keyboard = Keyboard.Create(KeyboardFlags.CapitalizeSentence),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry)),
                PlaceholderColor = UIManager.SecondBaseFontColor,
                TextColor = UIManager.FirstBaseColor,
                ReturnType = ReturnType.Next
            };

            LastNameEntry.SetBinding(Entry.PlaceholderProperty, CheckoutViewModel.RequiredPropertyName);
            LastNameEntry.SetBinding(Entry.TextProperty, CheckoutViewModel.LastNameEntryPropertyName);

            Image LastNameImage = new Image
            {
                Aspect = Aspect.Fill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            LastNameImage.HeightRequest = 0.06f * ScreenUIHeight;
            LastNameImage.Margin = new Thickness(0, 2);
            LastNameImage.Source = ImageSourceManager.GetImageSource("formFieldBackgrWhite.png", false);

            Label AddressLabel = UIManager.BaseHintLabel();
            AddressLabel.Text = ViewModel.Address;
            AddressLabel.SetBinding(VisualElement.IsVisibleProperty, CheckoutViewModel.ShowAddressDataPropertyName);

            Entry AddressEntry = new Entry()
            {
                Keyboard = Keyboard.Create(KeyboardFlags.CapitalizeSentence),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry)),
                PlaceholderColor = UIManager.SecondBaseFontColor,
                TextColor = UIManager.FirstBaseColor,
                ReturnType = ReturnType.Next
            };
            AddressEntry.SetBinding(VisualElement.IsVisibleProperty, CheckoutViewModel.ShowAddressDataPropertyName);
            AddressEntry.SetBinding(Entry.PlaceholderProperty, CheckoutViewModel.RequiredPropertyName);
            AddressEntry.SetBinding(Entry.TextProperty, CheckoutViewModel.AddressEntryPropertyName);

            Image AddressImage = new Image
            {
                Aspect = Aspect.Fill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            AddressImage.HeightRequest = 0.06f * ScreenUIHeight;
            AddressImage.Margin = new Thickness(0, 2);
            AddressImage.SetBinding(VisualElement.IsVisibleProperty, CheckoutViewModel.ShowAddressDataPropertyName);
            AddressImage.Source = ImageSourceManager.GetImageSource("formFieldBackgrWhite.png", false);

            Label PostCodeLabel = UIManager.BaseHintLabel();
            PostCodeLabel.Text = ViewModel.PostCode;
            PostCodeLabel.SetBinding(VisualElement.IsVisibleProperty, CheckoutViewModel.ShowAddressDataPropertyName);

            Entry PostCodeEntry = new Entry()
            {
                Keyboard = Keyboard.Default,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry)),
                PlaceholderColor = UIManager.SecondBaseFontColor,
                TextColor = UIManager.FirstBaseColor,
                ReturnType = ReturnType.Next
            };

            PostCodeEntry.SetBinding(VisualElement.IsVisibleProperty, CheckoutViewModel.ShowAddressDataPropertyName);
            PostCodeEntry.SetBinding(Entry.PlaceholderProperty, CheckoutViewModel.RequiredPropertyName);
            PostCodeEntry.SetBinding(Entry.TextProperty, CheckoutViewModel.PostCodeEntryPropertyName);

            Image PostCodeImage = new Image
            {
                Aspect = Aspect.Fill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            PostCodeImage.HeightRequest = 0.06f * ScreenUIHeight;
            PostCodeImage.Margin = new Thickness(0, 2);
            PostCodeImage.SetBinding(VisualElement.IsVisibleProperty, CheckoutViewModel.ShowAddressDataPropertyName);
            PostCodeImage.Source = ImageSourceManager.GetImageSource("formFieldBackgrWhite.png", false);

            Label CityLabel = UIManager.BaseHintLabel();
            CityLabel.Text = ViewModel.City;
            CityLabel.SetBinding(VisualElement.IsVisibleProperty, CheckoutViewModel.ShowAddressDataPropertyName);

            Entry CityEntry = new Entry()
            {
                Keyboard = Keyboard.Create(KeyboardFlags.CapitalizeSentence),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry)),
                PlaceholderColor = UIManager.SecondBaseFontColor,
                TextColor = UIManager.FirstBaseColor,
                ReturnType = ReturnType.Next,
            };
            CityEntry.SetBinding(VisualElement.IsVisibleProperty, CheckoutViewModel.ShowAddressDataPropertyName);
            CityEntry.SetBinding(Entry.PlaceholderProperty, CheckoutViewModel.RequiredPropertyName);
            CityEntry.SetBinding(Entry.TextProperty, CheckoutViewModel.CityEntryPropertyName);

            Image CityImage = new Image
            {
                Aspect = Aspect.Fill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            CityImage.HeightRequest = 0.06f * ScreenUIHeight;
            CityImage.Margin = new Thickness(0, 2);
            CityImage.SetBinding(VisualElement.IsVisibleProperty, CheckoutViewModel.ShowAddressDataPropertyName);
            CityImage.Source = ImageSourceManager.GetImageSource("formFieldBackgrWhite.png", false);

            Label CountryLabel = UIManager.BaseHintLabel();
            CountryLabel.Text = ViewModel.Country;
            CountryLabel.SetBinding(VisualElement.IsVisibleProperty, CheckoutViewModel.ShowAddressDataPropertyName);

            Entry CountryEntry = new Entry()
            {
                Keyboard = Keyboard.Create(KeyboardFlags.CapitalizeSentence),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry)),
                PlaceholderColor = UIManager.SecondBaseFontColor,
                TextColor = UIManager.FirstBaseColor,
                ReturnType = ReturnType.Next
            };
            CountryEntry.SetBinding(Entry.TextProperty, CheckoutViewModel.CountryEntryPropertyName);
            CountryEntry.SetBinding(VisualElement.IsVisibleProperty, CheckoutViewModel.ShowAddressDataPropertyName);
            CountryEntry.SetBinding(VisualElement.IsEnabledProperty, CheckoutViewModel.EnableEditForCountryPropertyName);

            Label CountryNameLabel = UIManager.BaseHintLabel();
            CountryNameLabel.Margin = new Thickness(5, 0, 0, 0);
            CountryNameLabel.TextColor = UIManager.FirstBaseColor;
            CountryNameLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry));
            CountryNameLabel.SetBinding(Label.TextProperty, CheckoutViewModel.CountryEntryPropertyName);
            CountryNameLabel.SetBinding(VisualElement.IsVisibleProperty, CheckoutViewModel.ShowAddressDataPropertyName);

            Image CountryImage = new Image
            {
                Aspect = Aspect.Fill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            CountryImage.HeightRequest = 0.06f * ScreenUIHeight;
            CountryImage.Margin = new Thickness(0, 2);
            CountryImage.SetBinding(VisualElement.IsVisibleProperty, CheckoutViewModel.ShowAddressDataPropertyName);
            CountryImage.Source = ImageSourceManager.GetImageSource("formFieldBackgrWhite.png", false);

            Label PhoneLabel = UIManager.BaseHintLabel();
            PhoneLabel.Text = ViewModel.Phone;

            Entry PhoneEntry = new Entry()
            {
                Keyboard = Keyboard.Telephone,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry)),
                ReturnType = ReturnType.Next,
                PlaceholderColor = UIManager.SecondBaseFontColor,
                TextColor = UIManager.FirstBaseColor
            };
            PhoneEntry.SetBinding(Entry.PlaceholderProperty, CheckoutViewModel.EmailAndPhonePlaceholderPropertyName);
            PhoneEntry.SetBinding(Entry.TextProperty, CheckoutViewModel.PhoneEntryPropertyName);

            Image PhoneImage = new Image
            {
                Aspect = Aspect.Fill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            PhoneImage.HeightRequest = 0.06f * ScreenUIHeight;
            PhoneImage.Margin = new Thickness(0, 2);
            PhoneImage.Source = ImageSourceManager.GetImageSource("formFieldBackgrWhite.png", false);

            Label EmailLabel = UIManager.BaseHintLabel();
            EmailLabel.Text = ViewModel.Email;

            Entry EmailEntry = new Entry()
            {
                Keyboard = Keyboard.Email,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry)),
                PlaceholderColor = UIManager.SecondBaseFontColor,
                TextColor = UIManager.FirstBaseColor,
                ReturnType = ReturnType.Send

            };
            EmailEntry.SetBinding(Entry.PlaceholderProperty, CheckoutViewModel.EmailAndPhonePlaceholderPropertyName);
            EmailEntry.SetBinding(Entry.TextProperty, CheckoutViewModel.EmailEntryPropertyName);

            Image EmailImage = new Image
            {
                Aspect = Aspect.Fill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            EmailImage.HeightRequest = 0.06f * ScreenUIHeight;
            EmailImage.Margin = new Thickness(0, 2);
            EmailImage.Source = ImageSourceManager.GetImageSource("formFieldBackgrWhite.png", false);

            Label CommentLabel = UIManager.BaseHintLabel();
            CommentLabel.Text = ViewModel.Comments;

            Entry CommentEntry = new Entry()
            {
                Keyboard = Keyboard.Create(KeyboardFlags.CapitalizeSentence),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry)),
                PlaceholderColor = UIManager.SecondBaseFontColor,
                TextColor = UIManager.FirstBaseColor,
                ReturnType = ReturnType.Send
            };
            CommentEntry.SetBinding(Entry.PlaceholderProperty, CheckoutViewModel.OptionalPropertyName);
            CommentEntry.SetBinding(Entry.TextProperty, CheckoutViewModel.CommentsEntryPropertyName);

            Image CommentImage = new Image
            {
                Aspect = Aspect.Fill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            CommentImage.HeightRequest = 0.06f * ScreenUIHeight;
            CommentImage.Margin = new Thickness(0, 2);
            CommentImage.Source = ImageSourceManager.GetImageSource("formFieldBackgrWhite.png", false);

            FirstNameEntry.ReturnCommand = new Command(() => LastNameEntry.Focus());
            LastNameEntry.ReturnCommand = new Command(() =>
            {
                if (ViewModel.ShowAddressData)
                    AddressEntry.Focus();
                else
                    PhoneEntry.Focus();
            });
            AddressEntry.ReturnCommand = new Command(() => PostCodeEntry.Focus());
            PostCodeEntry.ReturnCommand = new Command(() => CityEntry.Focus());
            CityEntry.ReturnCommand = new Command(() => PhoneEntry.Focus());
            PhoneEntry.ReturnCommand = new Command(() => EmailEntry.Focus());
            EmailEntry.ReturnCommand = new Command(() => ViewModel.SendCommand.Execute(null));
            CommentEntry.ReturnCommand = new Command(() => ViewModel.SendCommand.Execute(null));
            Grid ContactGrid = new Grid();
            ContactGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            ContactGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            ContactGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            ContactGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            ContactGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            ContactGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            ContactGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            ContactGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            ContactGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            ContactGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            ContactGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            ContactGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            ContactGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) });
            ContactGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            ContactGrid.RowSpacing = 2;
            ContactGrid.Padding = new Thickness(15, 0);
            ContactGrid.Children.AddWithSpan(ContactTitle, 0, 0, 1, 2);

            ContactGrid.Children.Add(DeliveryMethodLabel, 0, 1);
            ContactGrid.Children.Add(DeliveryMethodImage, 1, 1);
            ContactGrid.Children.Add(DeliveryMethodNameLabel, 1, 1);
            ContactGrid.Children.Add(DeliveryMethodPicker, 1, 1);
            ContactGrid.Children.Add(PaymentMethodLabel, 0, 2);
            ContactGrid.Children.Add(PaymentMethodImage, 1, 2);
            ContactGrid.Children.Add(PaymentMethodNameLabel, 1, 2);
            ContactGrid.Children.Add(PaymentMethodPicker, 1, 2);
            ContactGrid.Children.Add(FirstNameLabel, 0, 3);
            ContactGrid.Children.Add(FirstNameImage, 1, 3);
            ContactGrid.Children.Add(FirstNameEntry, 1, 3);
            ContactGrid.Children.Add(LastNameLabel, 0, 4);
            ContactGrid.Children.Add(LastNameImage, 1, 4);
            ContactGrid.Children.Add(LastNameEntry, 1, 4);
            ContactGrid.Children.Add(AddressLabel, 0, 5);
            ContactGrid.Children.Add(AddressImage, 1, 5);
            ContactGrid.Children.Add(AddressEntry, 1, 5);
            ContactGrid.Children.Add(PostCodeLabel, 0, 6);
            ContactGrid.Children.Add(PostCodeImage, 1, 6);
            ContactGrid.Children.Add(PostCodeEntry, 1, 6);
            ContactGrid.Children.Add(CityLabel, 0, 7);
            ContactGrid.Children.Add(CityImage, 1, 7);
            ContactGrid.Children.Add(CityEntry, 1, 7);
            ContactGrid.Children.Add(CountryLabel, 0, 8);
            ContactGrid.Children.Add(CountryImage, 1, 8);
            ContactGrid.Children.Add(CountryEntry, 1, 8);
            ContactGrid.Children.Add(PhoneLabel, 0, 9);
            ContactGrid.Children.Add(PhoneImage, 1, 9);
            ContactGrid.Children.Add(PhoneEntry, 1, 9);
            ContactGrid.Children.Add(EmailLabel, 0, 10);
            ContactGrid.Children.Add(EmailImage, 1, 10);
            ContactGrid.Children.Add(EmailEntry, 1, 10);
            ContactGrid.Children.Add(CommentLabel, 0, 11);
            ContactGrid.Children.Add(CommentImage, 1, 11);
            ContactGrid.Children.Add(CommentEntry, 1, 11);
            #endregion
            #region InfoMessageSection
            Button SendButton = UIManager.BaseFunctionButton(true);
            SendButton.HorizontalOptions = LayoutOptions.Center;
            SendButton.SetBinding(Button.TextProperty, CheckoutViewModel.SendButtonPropertyName);
            SendButton.Clicked += (sender, e) => ViewModel.SendCommand.Execute(null);
            #endregion

            StackLayout WrapFields = new StackLayout()
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Spacing = Device.OnPlatform(10, 5, 5),
                Margin = new Thickness(0, 0, 0, 10),
                Children =
                {
                      TermsALVARIXGrid, TermsGrid,   PrivacyGrid, ContactGrid, SendButton
                }
            };

            ScrollView Content = new ScrollView()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.Fill,
                Orientation = ScrollOrientation.Vertical,
                Content = WrapFields,
                Padding = new Thickness(10,0,10,0)
        };

            Grid BackgroundPartGrid = new Grid()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = HEADER_HEIGHT * ScreenUIHeight},
                    new RowDefinition { Height = STAR_HEIGHT * ScreenUIHeight}
                },
                ColumnDefinitions =
                {
                     new ColumnDefinition {Width = LEFT_MARGIN_WIDTH * ScreenUIWidth},
                     new ColumnDefinition {Width = STAR_WIDTH * ScreenUIWidth},
                     new ColumnDefinition {Width = RIGHT_MARGIN_WIDTH * ScreenUIWidth}
                },
                RowSpacing=0,
                ColumnSpacing=0
            };
            BackgroundPartGrid.Children.AddWithSpan(HeaderGrid, 0, 0, 1, 3);
            BackgroundPartGrid.Children.AddWithSpan(Content, 0, 1, 1, 3);

            MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, BackgroundPartGrid);
        }

        #endregion
    }
}
