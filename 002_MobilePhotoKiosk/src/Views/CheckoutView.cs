/*
 * Builds the whole checkout screen in code and wires it to CheckoutViewModel. At the top is a
 * fixed header with a back button and a title. Below it a scrolling column holds three consent
 * rows, a contact and delivery form, a coupon row, a cost summary and a send button. Static
 * captions are copied from the view model once in the constructor, while changing values are
 * attached through data bindings whose paths name view-model properties. The view model must exist
 * before the constructor body runs, because the body's first statements store the order token and
 * subscribe to the alert events. OnAppearing loads saved order data whenever a token was supplied,
 * and OnShow brings back a parcel point chosen on ParcelPointSelectView when navigation returns
 * here.
 */
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.MvvmHelper;
using MobilePhotoKiosk.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;
using static Xamarin.Forms.PlatformConfiguration.iOSSpecific.Picker;
using UpdateMode = Xamarin.Forms.PlatformConfiguration.iOSSpecific.UpdateMode;

namespace MobilePhotoKiosk.Views
{
    /// <summary>
    /// The attribute names the view-model type for this page; the ViewModel property below casts
    /// the base view's model to that same type, so the two must stay in step.
    /// </summary>
    [ViewModel(typeof(CheckoutViewModel))]
    public class CheckoutView : BaseView
    {
        #region Private members

        #region Layout settings

        private const float TERMS_HEIGHT = 0f;
        /// <summary>
        /// Layout fractions multiply ScreenUIHeight and ScreenUIWidth; the header and content rows
        /// of the outer grid use HEADER_HEIGHT and STAR_HEIGHT, which add up to 1.0, so with a
        /// height of 800 the header row is 120 and the content row 680.
        /// </summary>
        private const float HEADER_HEIGHT = 0.15f;
        private const float FOOTER_HEIGHT = 0f;

        /// <summary>
        /// The two side margins and STAR_WIDTH give the outer grid's three column widths; 0.10 +
        /// 0.79999995 + 0.10 is about 1.0 of ScreenUIWidth, for example 36, about 288 and 36 on a
        /// width of 360.
        /// </summary>
        private const float LEFT_MARGIN_WIDTH = 0.10f;
        private const float RIGHT_MARGIN_WIDTH = 0.10f;

        private const float STAR_HEIGHT = 0.85f;
        private const float STAR_WIDTH = 0.79999995f;

        #endregion

        #endregion

        /// <summary>
        /// Checkout view constructor.
        /// Binds all of controls for the Checkout View.
        /// </summary>
        public CheckoutView(string orderToken = null) : base(false, false)
        {
            // The token is stored first so OnAppearing can see it; null or empty means no saved
            // order is loaded there.
            ViewModel.OrderToken = orderToken;
            // DisplayAlert returns a task that is not awaited here, so each Message event shows a
            // one-button alert and the handler returns at once.
            ViewModel.Message += (title, mess) => DisplayAlert(title, mess, "OK");
            // DisplayAlert treats its third argument as the accept button and returns true when
            // that button is pressed, so if the Question handler's result is used, true means No
            // was tapped and false means Yes.
            ViewModel.Question += (messTitle, message) => 
                                            DisplayAlert(messTitle, message, 
                                                        LocalLng.Base.No, 
                                                        LocalLng.Base.Yes);

            // The back button's image is assigned once at construction, not bound, so later
            // changes to BackButtonImage do not reach the button.
            var backButton = UIManager.BackButton();
            backButton.Source = ViewModel.BackButtonImage;

            // Tapping back runs the view model's BackCommand with a null parameter; what back
            // means is decided there.
            backButton.Clicked += (sender, e) =>
            {                
                ViewModel.BackCommand.Execute(null);
            };

            var title = UIManager.BaseTitleLabel();
            // The title text is also copied once rather than bound.
            title.Text = ViewModel.Title;

            // The height argument is HEADER_HEIGHT times ScreenUIHeight cast to int, which
            // truncates: with a height of 812 it is 121, while mainGrid's header row uses the
            // untruncated 121.8.
            var header = UIManager.BaseHeaderGrid(UIManager.HeaderType.OnlyHeaderLine, ScreenUIWidth, (int)((HEADER_HEIGHT) * ScreenUIHeight));

            // The title spans both header columns in row 0; the back button is added afterwards
            // into column 0 of the same row, so it draws over the title there and receives the
            // taps.
            header.Children.AddWithSpan(title, 0, 0, 1, 2);
            header.Children.Add(backButton, 0, 0);

            #region Terms and condition

            // Caption for the first consent row; it is placed across both columns of
            // termsALVARIXGrid.
            var termsAndConditionTitle = UIManager.BaseImportantLabel(TextAlignment.Start);
            termsAndConditionTitle.Text = ViewModel.TermsAndConditionTitle;

            // Checkbox image, square because width and height are both 8% of ScreenUIWidth, e.g.
            // 28.8 on a width of 360; which picture it shows is set through the binding below, not
            // here.
            var termsImage = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 10, 0),
                WidthRequest = 0.08f * ScreenUIWidth,
                HeightRequest = 0.08f * ScreenUIWidth
            };
            // The image source follows whatever the view model reports for the property named by
            // this constant, so the checked and unchecked look is decided there.
            termsImage.SetBinding(Image.SourceProperty, CheckoutViewModel.TermsALVARIXCheckedImageSourcePropertyName);
            // An Image has no click event, so a tap gesture carries the toggle to
            // TermsAndConditionALVARIXCheckCommand; the command runs without a parameter.
            termsImage.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = ViewModel.TermsAndConditionALVARIXCheckCommand
            });

            // The consent wording is assigned once from the view model, not bound.
            var termsALVARIXLabel = UIManager.BaseHintHtmlLabel(TextAlignment.Start);
            termsALVARIXLabel.VerticalOptions = LayoutOptions.Center;
            termsALVARIXLabel.Text = ViewModel.TermsAndConditionALVARIXCheck;


            // Two Auto rows hold the caption and the checkbox line; the Auto column sizes to the
            // image and the star column gives all remaining width to the text.
            var termsALVARIXGrid = new Grid
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                RowDefinitions =
                    {
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                    },
                ColumnDefinitions =
                    {
                        new ColumnDefinition {Width = new GridLength (1, GridUnitType.Auto)},
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    },
                Margin = new Thickness(0, 0, 0, 0),
                RowSpacing = 5,
                ColumnSpacing = 5
            };
            // Caption across both columns of row 0, then image and text side by side in row 1.
            termsALVARIXGrid.Children.AddWithSpan(termsAndConditionTitle, 0, 0, 1, 2);
            termsALVARIXGrid.Children.Add(termsImage, 0, 1);
            termsALVARIXGrid.Children.Add(termsALVARIXLabel, 1, 1);

            // Second checkbox, built like the first but tied to separate view-model properties and
            // a separate command, so each consent keeps its own state.
            var termsImage2 = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 10, 0),
                WidthRequest = 0.08f * ScreenUIWidth,
                HeightRequest = 0.08f * ScreenUIWidth
            };
            // Bound to the general-terms image property, while the first checkbox used the ALVARIX
            // one.
            termsImage2.SetBinding(Image.SourceProperty, CheckoutViewModel.TermsCheckedImageSourcePropertyName);
            termsImage2.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = ViewModel.TermsAndConditionCheckCommand
            });

            var termsLabel = UIManager.BaseHintHtmlLabel(TextAlignment.Start);
            termsLabel.VerticalOptions = LayoutOptions.Center;
            termsLabel.Text = ViewModel.TermsAndConditionCheck;

            // Single-row grid whose children are placed in the collection initializer, each entry
            // being view, column, row.
            var termsGrid = new Grid
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                RowDefinitions =
                    {
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                    },
                ColumnDefinitions =
                    {
                        new ColumnDefinition {Width = new GridLength (1, GridUnitType.Auto)},
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    },
                Margin = new Thickness(0, 0, 0, 0),
                RowSpacing = 5,
                ColumnSpacing = 5,

                Children = {
                                {termsImage2, 0, 0},
                                {termsLabel, 1, 0}

                            }
            };

            // Third checkbox, for the commercial consent; its text uses the plain hint label
            // rather than the HTML one.
            var commercialImage = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 10, 0),
                WidthRequest = 0.08f * ScreenUIWidth,
                HeightRequest = 0.08f * ScreenUIWidth
            };
            commercialImage.SetBinding(Image.SourceProperty, CheckoutViewModel.CommercialImageSourcePropertyName);
            commercialImage.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = ViewModel.CommercialCheckCommand
            });

            var commercialLabel = UIManager.BaseHintLabel(TextAlignment.Start);
            commercialLabel.Text = ViewModel.CommercialCheck;

            // The second row has an absolute height of 1 and exists only to hold the divider line
            // added below, which spans both columns.
            var commercialALVARIXGrid = new Grid
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                RowDefinitions =
                    {
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Absolute)},
                    },
                ColumnDefinitions =
                    {
                        new ColumnDefinition {Width = new GridLength (1, GridUnitType.Auto)},
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    },
                Margin = new Thickness(0, 0, 0, 0),
                RowSpacing = 5,
                ColumnSpacing = 5,

                Children = {
                                {commercialImage, 0, 0},
                                {commercialLabel, 1, 0}
                            }
            };

            //Line
            commercialALVARIXGrid.Children.AddWithSpan(
                new BoxView
                {
                    BackgroundColor = UIManager.FirstBaseColor,
                    HeightRequest = 1,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0, 0, 0, 0)
                },
                0, 1, 1, 2);

            #endregion

            #region Contact details

            var contactTitleLabel = UIManager.BaseImportantLabel(TextAlignment.Start);
            contactTitleLabel.Text = ViewModel.ContactDetailsTitle;

            // The ContentView wrapper adds 10 units of bottom padding under the section title.
            var contactTitleGrid = new ContentView
            {
                Content = contactTitleLabel,
                Padding = new Thickness(0, 0, 0, 10),
            };

            var deliveryLabel = UIManager.BaseHintLabel(TextAlignment.Start);
            deliveryLabel.Text = ViewModel.Delivery;

            // The picker has a transparent background and transparent text and is added last to
            // its grid cell, so it is invisible but on top: taps open its list while the label
            // beneath shows the chosen name over a field background image.
            var deliveryPicker = new Picker
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.Transparent,
                TextColor = Color.Transparent
            };
            // On iOS the selection is written only when the user finishes with the wheel, not on
            // every scroll step, so the view model sees one change per choice.
            deliveryPicker.On<iOS>().SetUpdateMode(UpdateMode.WhenFinished);
            // Both the list and the selection are bound; Picker.SelectedItem binds two-way by
            // default, so a choice here writes the property named by DeliveryMethodPropertyName.
            deliveryPicker.SetBinding(Picker.ItemsSourceProperty, CheckoutViewModel.DeliveryMethodListPropertyName);
            deliveryPicker.SetBinding(Picker.SelectedItemProperty, CheckoutViewModel.DeliveryMethodPropertyName);

            var deliveryPickerLabel = UIManager.BaseHintLabel(TextAlignment.Start);
            deliveryPickerLabel.Margin = new Thickness(5, 0, 0, 0);
            deliveryPickerLabel.TextColor = UIManager.FirstBaseColor;
            deliveryPickerLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry));
            // The visible text comes from a separate name property, so the view model controls how
            // the chosen method is written out.
            deliveryPickerLabel.SetBinding(Label.TextProperty, CheckoutViewModel.DeliveryMethodNamePropertyName);

            var deliveryPickerBackgroundImage = new Image
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 0.06f * ScreenUIHeight,
                Margin = new Thickness(0, 2),
                Aspect = Aspect.Fill,
            };
            // The same field background file backs every input row of the form.
            deliveryPickerBackgroundImage.Source = ImageSourceManager.GetImageSource("formFieldBackgrWhite.png");

            // Parcel code in bold, the three following lines plain, all centred.
            var parcelPickerLabel = UIManager.BaseHintLabel(TextAlignment.Center, FontAttributes.Bold);
            // These four bindings use literal path strings, so renaming ParcelPointCode or the
            // address and detail properties in the view model leaves the labels empty with no
            // compile error.
            parcelPickerLabel.SetBinding(Label.TextProperty, "ParcelPointCode");
            var parcelPickerLabel2 = UIManager.BaseHintLabel(TextAlignment.Center, FontAttributes.None);
            parcelPickerLabel2.SetBinding(Label.TextProperty, "ParcelPointAddress1");
            var parcelPickerLabel3 = UIManager.BaseHintLabel(TextAlignment.Center, FontAttributes.None);
            parcelPickerLabel3.SetBinding(Label.TextProperty, "ParcelPointAddress2");
            var parcelPickerLabel4 = UIManager.BaseHintLabel(TextAlignment.Center, FontAttributes.None);
            parcelPickerLabel4.SetBinding(Label.TextProperty, "ParcelPointDetails");


            // Tinted box added first so the four parcel-point labels draw over it.
            var parcelPickerBox = new BoxView
            {
                BackgroundColor = UIManager.LightSelectorBaseColor,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            // Tapping Change runs ChangeCommand with no parameter; a point picked on
            // ParcelPointSelectView is copied back into the view model by OnShow.
            var parcelPickerButton = UIManager.BaseFunctionButton(true, UIManager.ButtonColorStyle.Style1, 100);
            parcelPickerButton.HorizontalOptions = LayoutOptions.Center;
            parcelPickerButton.Text = LocalLng.Checkout.ChangeButton;
            parcelPickerButton.Clicked += (object sender, System.EventArgs e) =>
            {
                ViewModel.ChangeCommand.Execute(null);
            };

            // Four Auto rows for code, two address lines and details in the star column; the Auto
            // column on the right holds the Change button.
            var parcelPickerGrid = new Grid
            {
                RowDefinitions =
                    {
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                    },
                ColumnDefinitions =
                    {
                        new ColumnDefinition {Width = new GridLength (1, GridUnitType.Star)},
                        new ColumnDefinition {Width = new GridLength (1, GridUnitType.Auto)},
                    },
                Margin = new Thickness(0, 5, 0, 0),
                Padding = new Thickness(3, 3)
            };
            // The box spans all four rows of column 0, giving one tinted block behind the label
            // stack.
            parcelPickerGrid.Children.AddWithSpan(parcelPickerBox, 0, 0, 4, 1);
            parcelPickerGrid.Children.Add(parcelPickerLabel, 0, 0);
            parcelPickerGrid.Children.Add(parcelPickerLabel2, 0, 1);
            parcelPickerGrid.Children.Add(parcelPickerLabel3, 0, 2);
            parcelPickerGrid.Children.Add(parcelPickerLabel4, 0, 3);
            // The Change button spans all four rows in column 1, beside the labels.
            parcelPickerGrid.Children.AddWithSpan(parcelPickerButton, 1, 0, 4, 1);
            // The whole block shows or hides with ShowParcelPointDetails; while hidden, its Auto
            // row in the form grid takes no height.
            parcelPickerGrid.SetBinding(Grid.IsVisibleProperty, "ShowParcelPointDetails");

            var paymentLabel = UIManager.BaseHintLabel(TextAlignment.Start);
            paymentLabel.Text = ViewModel.Payment;

            // Payment picker follows the same invisible-overlay pattern as the delivery picker,
            // with its own list, selection and display-name properties.
            var paymentPicker = new Picker
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.Transparent,
                TextColor = Color.Transparent
            };
            // Same iOS update mode as the delivery picker, so each finished choice produces one
            // selection change.
            paymentPicker.On<iOS>().SetUpdateMode(UpdateMode.WhenFinished);
            paymentPicker.SetBinding(Picker.ItemsSourceProperty, CheckoutViewModel.PaymentMethodListPropertyName);
            paymentPicker.SetBinding(Picker.SelectedItemProperty, CheckoutViewModel.PaymentMethodPropertyName);

            var paymentPickerLabel = UIManager.BaseHintLabel(TextAlignment.Start);
            paymentPickerLabel.Margin = new Thickness(5, 0, 0, 0);
            paymentPickerLabel.TextColor = UIManager.FirstBaseColor;
            paymentPickerLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry));
            paymentPickerLabel.SetBinding(Label.TextProperty, CheckoutViewModel.PaymentMethodNamePropertyName);

            var paymentPickerBackgroundImage = new Image
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 0.06f * ScreenUIHeight,
                Margin = new Thickness(0, 2),
                Aspect = Aspect.Fill,
            };
            paymentPickerBackgroundImage.Source = ImageSourceManager.GetImageSource("formFieldBackgrWhite.png");

            var firstNameLabel = UIManager.BaseHintLabel(TextAlignment.Start);
            firstNameLabel.Text = ViewModel.FirstName;
            // Text entries also have transparent backgrounds and sit on top of a field background
            // image in the same cell, which supplies the visible box.
            var firstNameEntry = new Entry
            {
                Keyboard = Keyboard.Create(KeyboardFlags.CapitalizeSentence),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry)),
                PlaceholderColor = UIManager.SecondBaseFontColor,
                TextColor = UIManager.FirstBaseColor,
                ReturnType = ReturnType.Next,
                BackgroundColor = Color.Transparent
            };
            // The placeholder is bound, so the view model decides the hint wording shown in
            // required fields.
            firstNameEntry.SetBinding(Entry.PlaceholderProperty, CheckoutViewModel.RequiredPropertyName);
            firstNameEntry.SetBinding(Entry.TextProperty, CheckoutViewModel.FirstNameEntryPropertyName);
            var firstNameBackgroundImage = new Image
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 0.06f * ScreenUIHeight,
                Margin = new Thickness(0, 2),
                Aspect = Aspect.Fill,
            };
            firstNameBackgroundImage.Source = ImageSourceManager.GetImageSource("formFieldBackgrWhite.png");

            // Last name follows the first-name pattern; where its Return key sends focus depends
            // on whether address fields are shown.
            var lastNameLabel = UIManager.BaseHintLabel(TextAlignment.Start);
            lastNameLabel.Text = ViewModel.LastName;
            var lastNameEntry = new Entry
            {
                Keyboard = Keyboard.Create(KeyboardFlags.CapitalizeSentence),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry)),
                PlaceholderColor = UIManager.SecondBaseFontColor,
                TextColor = UIManager.FirstBaseColor,
                ReturnType = ReturnType.Next,
                BackgroundColor = Color.Transparent
            };
            lastNameEntry.SetBinding(Entry.PlaceholderProperty, CheckoutViewModel.RequiredPropertyName);
            lastNameEntry.SetBinding(Entry.TextProperty, CheckoutViewModel.LastNameEntryPropertyName);
            var lastNameBackgroundImage = new Image
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 0.06f * ScreenUIHeight,
                Margin = new Thickness(0, 2),
                Aspect = Aspect.Fill,
            };
            lastNameBackgroundImage.Source = ImageSourceManager.GetImageSource("formFieldBackgrWhite.png");

            var addressLabel = UIManager.BaseHintLabel(TextAlignment.Start);
            addressLabel.Text = ViewModel.Address;
            // The address label, entry and background all bind IsVisible to ShowAddressData, so
            // the whole row appears or disappears together.
            addressLabel.SetBinding(Label.IsVisibleProperty, CheckoutViewModel.ShowAddressDataPropertyName);

            var addressEntry = new Entry
            {
                Keyboard = Keyboard.Create(KeyboardFlags.CapitalizeSentence),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry)),
                PlaceholderColor = UIManager.SecondBaseFontColor,
                TextColor = UIManager.FirstBaseColor,
                ReturnType = ReturnType.Next,
                BackgroundColor = Color.Transparent
            };
            addressEntry.SetBinding(Entry.IsVisibleProperty, CheckoutViewModel.ShowAddressDataPropertyName);
            addressEntry.SetBinding(Entry.PlaceholderProperty, CheckoutViewModel.RequiredPropertyName);
            addressEntry.SetBinding(Entry.TextProperty, CheckoutViewModel.AddressEntryPropertyName);
            var addressBackgroundImage = new Image
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 0.06f * ScreenUIHeight,
                Margin = new Thickness(0, 2),
                Aspect = Aspect.Fill,
            };
            addressBackgroundImage.SetBinding(Image.IsVisibleProperty, CheckoutViewModel.ShowAddressDataPropertyName);
            addressBackgroundImage.Source = ImageSourceManager.GetImageSource("formFieldBackgrWhite.png");

            var postCodeLabel = UIManager.BaseHintLabel(TextAlignment.Start);
            postCodeLabel.SetBinding(Label.IsVisibleProperty, CheckoutViewModel.ShowAddressDataPropertyName);
            postCodeLabel.Text = ViewModel.PostCode;
            // Post code uses the default keyboard rather than a numeric one, so codes with letters
            // or spaces can be typed.
            var postCodeEntry = new Entry
            {
                Keyboard = Keyboard.Default,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry)),
                PlaceholderColor = UIManager.SecondBaseFontColor,
                TextColor = UIManager.FirstBaseColor,
                ReturnType = ReturnType.Next,
                BackgroundColor = Color.Transparent
            };
            postCodeEntry.SetBinding(Entry.IsVisibleProperty, CheckoutViewModel.ShowAddressDataPropertyName);
            postCodeEntry.SetBinding(Entry.PlaceholderProperty, CheckoutViewModel.RequiredPropertyName);
            postCodeEntry.SetBinding(Entry.TextProperty, CheckoutViewModel.PostCodeEntryPropertyName);
            var postCodeBackgroundImage = new Image
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 0.06f * ScreenUIHeight,
                Margin = new Thickness(0, 2),
                Aspect = Aspect.Fill,
            };
            postCodeBackgroundImage.SetBinding(Image.IsVisibleProperty, CheckoutViewModel.ShowAddressDataPropertyName);
            postCodeBackgroundImage.Source = ImageSourceManager.GetImageSource("formFieldBackgrWhite.png");

            // The city label and background follow ShowAddressData, but the free-text entry and
            // the picker have their own flags, EnableCityEntry and EnableCitiesList, so the cell
            // can show typing, a list, or neither.
            var cityLabel = UIManager.BaseHintLabel(TextAlignment.Start);
            cityLabel.SetBinding(Label.IsVisibleProperty, CheckoutViewModel.ShowAddressDataPropertyName);
            cityLabel.Text = ViewModel.City;
            var cityEntry = new Entry
            {
                Keyboard = Keyboard.Create(KeyboardFlags.CapitalizeSentence),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry)),
                PlaceholderColor = UIManager.SecondBaseFontColor,
                TextColor = UIManager.FirstBaseColor,
                ReturnType = ReturnType.Next,
                BackgroundColor = Color.Transparent
            };
            // nameof gives a compile-checked path here, unlike the literal strings used for the
            // cities picker.
            cityEntry.SetBinding(Entry.IsVisibleProperty, nameof(CheckoutViewModel.EnableCityEntry));
            cityEntry.SetBinding(Entry.PlaceholderProperty, CheckoutViewModel.RequiredPropertyName);
            cityEntry.SetBinding(Entry.TextProperty, CheckoutViewModel.CityEntryPropertyName);
            var cityBackgroundImage = new Image
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 0.06f * ScreenUIHeight,
                Margin = new Thickness(0, 2),
                Aspect = Aspect.Fill,
            };
            cityBackgroundImage.SetBinding(Image.IsVisibleProperty, CheckoutViewModel.ShowAddressDataPropertyName);
            cityBackgroundImage.Source = ImageSourceManager.GetImageSource("formFieldBackgrWhite.png");

            // The cities picker uses the invisible-overlay pattern; it and the city entry both
            // bind to CityEntry, so whichever one is showing writes the same value.
            var citiesPicker = new Picker
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.Transparent,
                TextColor = Color.Transparent
            };
            citiesPicker.On<iOS>().SetUpdateMode(UpdateMode.WhenFinished);
            // Literal paths: Cities, CityEntry and EnableCitiesList must match view-model property
            // names exactly, or the bindings stay silent.
            citiesPicker.SetBinding(Picker.ItemsSourceProperty, "Cities");
            citiesPicker.SetBinding(Picker.SelectedItemProperty, "CityEntry");
            citiesPicker.SetBinding(Picker.IsVisibleProperty, "EnableCitiesList");

            var citiesPickerLabel = UIManager.BaseHintLabel(TextAlignment.Start);
            citiesPickerLabel.Margin = new Thickness(5, 0, 0, 0);
            citiesPickerLabel.TextColor = UIManager.FirstBaseColor;
            citiesPickerLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry));
            citiesPickerLabel.SetBinding(Label.TextProperty, "CityEntry");
            citiesPickerLabel.SetBinding(Picker.IsVisibleProperty, "EnableCitiesList");

            // The country label, entry and background follow ShowAddressData like the other
            // address rows.
            var countryLabel = UIManager.BaseHintLabel(TextAlignment.Start);
            countryLabel.SetBinding(Label.IsVisibleProperty, CheckoutViewModel.ShowAddressDataPropertyName);
            countryLabel.Text = ViewModel.Country;
            var countryEntry = new Entry
            {
                Keyboard = Keyboard.Create(KeyboardFlags.CapitalizeSentence),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry)),
                PlaceholderColor = UIManager.SecondBaseFontColor,
                TextColor = UIManager.FirstBaseColor,
                ReturnType = ReturnType.Next,
                BackgroundColor = Color.Transparent
            };
            countryEntry.SetBinding(Entry.TextProperty, CheckoutViewModel.CountryEntryPropertyName);
            countryEntry.SetBinding(Entry.IsVisibleProperty, CheckoutViewModel.ShowAddressDataPropertyName);
            // Whether the country can be typed into is decided by the view model through the
            // read-only flag named by EnableEditForCountryPropertyName.
            countryEntry.SetBinding(Entry.IsReadOnlyProperty, CheckoutViewModel.EnableEditForCountryPropertyName);
            var countryEntryLabel = UIManager.BaseHintLabel(TextAlignment.Start);
            countryEntryLabel.Margin = new Thickness(5, 0, 0, 0);
            countryEntryLabel.TextColor = UIManager.FirstBaseColor;
            countryEntryLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry));
            countryEntryLabel.SetBinding(Label.TextProperty, CheckoutViewModel.CountryEntryPropertyName);
            countryEntryLabel.SetBinding(Entry.IsVisibleProperty, CheckoutViewModel.ShowAddressDataPropertyName);
            var countryBackgroundImage = new Image
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 0.06f * ScreenUIHeight,
                Margin = new Thickness(0, 2),
                Aspect = Aspect.Fill,
            };
            countryBackgroundImage.SetBinding(Image.IsVisibleProperty, CheckoutViewModel.ShowAddressDataPropertyName);
            countryBackgroundImage.Source = ImageSourceManager.GetImageSource("formFieldBackgrWhite.png");


            var phoneLabel = UIManager.BaseHintLabel(TextAlignment.Start);
            phoneLabel.Text = ViewModel.Phone;
            // Telephone keyboard for the phone number.
            var phoneEntry = new Entry
            {
                Keyboard = Keyboard.Telephone,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry)),
                PlaceholderColor = UIManager.SecondBaseFontColor,
                TextColor = UIManager.FirstBaseColor,
                ReturnType = ReturnType.Next,
                BackgroundColor = Color.Transparent
            };
            // Phone and email bind the same placeholder property, so their hint text always
            // matches.
            phoneEntry.SetBinding(Entry.PlaceholderProperty, CheckoutViewModel.EmailAndPhonePlaceholderPropertyName);
            phoneEntry.SetBinding(Entry.TextProperty, CheckoutViewModel.PhoneEntryPropertyName);
            var phoneBackgroundImage = new Image
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 0.06f * ScreenUIHeight,
                Margin = new Thickness(0, 2),
                Aspect = Aspect.Fill,
            };
            phoneBackgroundImage.Source = ImageSourceManager.GetImageSource("formFieldBackgrWhite.png");

            var emailLabel = UIManager.BaseHintLabel(TextAlignment.Start);
            emailLabel.Text = ViewModel.Email;
            // Email's Return key is labelled Send and, through its ReturnCommand below, submits
            // the form.
            var emailEntry = new Entry
            {
                Keyboard = Keyboard.Email,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry)),
                PlaceholderColor = UIManager.SecondBaseFontColor,
                TextColor = UIManager.FirstBaseColor,
                ReturnType = ReturnType.Send,
                BackgroundColor = Color.Transparent
            };
            emailEntry.SetBinding(Entry.PlaceholderProperty, CheckoutViewModel.EmailAndPhonePlaceholderPropertyName);
            emailEntry.SetBinding(Entry.TextProperty, CheckoutViewModel.EmailEntryPropertyName);
            var emailBackgroundImage = new Image
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 0.06f * ScreenUIHeight,
                Margin = new Thickness(0, 2),
                Aspect = Aspect.Fill,
            };
            emailBackgroundImage.Source = ImageSourceManager.GetImageSource("formFieldBackgrWhite.png");

            var commentsLabel = UIManager.BaseHintLabel(TextAlignment.Start);
            commentsLabel.Text = ViewModel.Comments;
            // Comments take their placeholder from the optional-field property and also submit on
            // Return.
            var commentsEntry = new Entry
            {
                Keyboard = Keyboard.Create(KeyboardFlags.CapitalizeSentence),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry)),
                PlaceholderColor = UIManager.SecondBaseFontColor,
                TextColor = UIManager.FirstBaseColor,
                ReturnType = ReturnType.Send,
                BackgroundColor = Color.Transparent
            };
            commentsEntry.SetBinding(Entry.PlaceholderProperty, CheckoutViewModel.OptionalPropertyName);
            commentsEntry.SetBinding(Entry.TextProperty, CheckoutViewModel.CommentsEntryPropertyName);
            var commentsBackgroundImage = new Image
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 0.06f * ScreenUIHeight,
                Margin = new Thickness(0, 2),
                Aspect = Aspect.Fill,
            };
            commentsBackgroundImage.Source = ImageSourceManager.GetImageSource("formFieldBackgrWhite.png");

            var couponCodeLabel = UIManager.BaseHintLabel(TextAlignment.Start);
            couponCodeLabel.Text = LocalLng.Checkout.CouponCodeTitle;
            // Coupon codes get an all-capitals keyboard; this entry has no ReturnCommand, so
            // Return neither moves focus nor submits.
            var couponCodeEntry = new Entry
            {
                Keyboard = Keyboard.Create(KeyboardFlags.CapitalizeCharacter),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry)),
                PlaceholderColor = UIManager.SecondBaseFontColor,
                TextColor = UIManager.FirstBaseColor,
                ReturnType = ReturnType.Send,
                BackgroundColor = Color.Transparent
            };
            couponCodeEntry.SetBinding(Entry.PlaceholderProperty, CheckoutViewModel.OptionalPropertyName);
            couponCodeEntry.SetBinding(Entry.TextProperty, CheckoutViewModel.CouponCodeEntryPropertyName);
            var couponCodeBackgroundImage = new Image
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 0.06f * ScreenUIHeight,
                Margin = new Thickness(0, 2),
                Aspect = Aspect.Fill,
            };
            couponCodeBackgroundImage.Source = ImageSourceManager.GetImageSource("formFieldBackgrWhite.png");

            // Apply runs ApplyCouponCommand directly on click; the resulting discount reaches the
            // summary through the DiscountValue binding.
            var couponCodeButton = UIManager.BaseFunctionButton(true, UIManager.ButtonColorStyle.Style1, 100);
            couponCodeButton.HorizontalOptions = LayoutOptions.Center;
            couponCodeButton.Text = LocalLng.Checkout.ApplyButton;
            couponCodeButton.Clicked += (object sender, System.EventArgs e) =>
            {
                ViewModel.ApplyCouponCommand.Execute(null);
            };

            var couponCodeBoxView = new BoxView
            {
                BackgroundColor = UIManager.FirstBaseColor,
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 5, 0, 0)
            };

            // Label, field and Apply button sit in three columns of row 0, and the star column
            // gives the field whatever width the label and button leave; the field background and
            // entry share column 1, with the entry added after so it draws on top.
            var couponCodeGrid = new Grid
            {
                RowDefinitions =
                    {
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                    },
                ColumnDefinitions =
                    {
                        new ColumnDefinition {Width = new GridLength (1, GridUnitType.Auto)},
                        new ColumnDefinition {Width = new GridLength (1, GridUnitType.Star)},
                        new ColumnDefinition {Width = new GridLength (1, GridUnitType.Auto)},
                    },
                Padding = new Thickness(0, 0),
                Margin = new Thickness(0, 5, 0, 0),
                Children = {
                                {couponCodeLabel, 0, 0},
                                {couponCodeBackgroundImage, 1, 0},
                                {couponCodeEntry, 1, 0},
                                {couponCodeButton, 2, 0},
                           }
            };
            // Divider under the coupon row, spanning all three columns.
            couponCodeGrid.Children.AddWithSpan(couponCodeBoxView, 0, 1, 1, 3);
            // The coupon grid and the summary's discount row both bind to ShowCouponCode, so they
            // appear and disappear together.
            couponCodeGrid.SetBinding(Grid.IsVisibleProperty, CheckoutViewModel.ShowCouponCodePropertyName);

            // Divider that goes between the comments row and the coupon grid.
            var commentsBoxView = new BoxView
            {
                BackgroundColor = UIManager.FirstBaseColor,
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 5, 0, 0)
            };

            // Return-key chain: each field passes focus to the next one in the form's order,
            // ending with email, whose Return submits.
            firstNameEntry.ReturnCommand = new Command(() =>
            {
                lastNameEntry.Focus();
            });

            lastNameEntry.ReturnCommand = new Command(() =>
            {
                // When address fields are hidden, focus skips from last name straight to phone so
                // it does not land on an invisible entry.
                if (ViewModel.ShowAddressData)
                    addressEntry.Focus();
                else
                    phoneEntry.Focus();
            });

            addressEntry.ReturnCommand = new Command(() =>
            {
                postCodeEntry.Focus();
            });

            postCodeEntry.ReturnCommand = new Command(() =>
            {
                cityEntry.Focus();
            });

            // City continues to phone, rejoining the path used when address data is hidden.
            cityEntry.ReturnCommand = new Command(() =>
            {
                phoneEntry.Focus();
            });

            phoneEntry.ReturnCommand = new Command(() =>
            {
                emailEntry.Focus();
            });

            // Email ends the chain, so Return submits through the same SendCommand as the send
            // button.
            emailEntry.ReturnCommand = new Command(() =>
            {
                ViewModel.SendCommand.Execute(null);
            });

            // Comments also submit on Return; the chain never moves focus here, so the user
            // reaches this field by tapping it.
            commentsEntry.ReturnCommand = new Command(() =>
            {
                ViewModel.SendCommand.Execute(null);
            });

            // Fifteen Auto rows, 0 to 14, hold in order the title, delivery, parcel block,
            // payment, first and last name, address, post code, city, country, phone, email,
            // comments, divider and coupon grid. Captions go in the star column 0, and column 1 is
            // sized by its content.
            var contactDetailsGrid = new Grid
            {
                RowDefinitions =
                    {
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                    },
                ColumnDefinitions =
                    {
                        new ColumnDefinition {Width = new GridLength (1, GridUnitType.Star)},
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) },
                    },
                RowSpacing = 2,
                Padding = new Thickness(0, 0)
            };

            // The title spans both columns of row 0.
            contactDetailsGrid.Children.AddWithSpan(contactTitleGrid, 0, 0, 1, 2);
            contactDetailsGrid.Children.Add(deliveryLabel, 0, 1);
            // In each field cell the order of addition sets the stacking: background image first,
            // then any display label, then the picker or entry on top, where it catches taps and
            // typing.
            contactDetailsGrid.Children.Add(deliveryPickerBackgroundImage, 1, 1);
            contactDetailsGrid.Children.Add(deliveryPickerLabel, 1, 1);
            contactDetailsGrid.Children.Add(deliveryPicker, 1, 1);
            // The parcel block spans both columns in row 2, between delivery and payment.
            contactDetailsGrid.Children.AddWithSpan(parcelPickerGrid, 0, 2, 1, 2);
            contactDetailsGrid.Children.Add(paymentLabel, 0, 3);
            contactDetailsGrid.Children.Add(paymentPickerBackgroundImage, 1, 3);
            contactDetailsGrid.Children.Add(paymentPickerLabel, 1, 3);
            contactDetailsGrid.Children.Add(paymentPicker, 1, 3);
            contactDetailsGrid.Children.Add(firstNameLabel, 0, 4);
            contactDetailsGrid.Children.Add(firstNameBackgroundImage, 1, 4);
            contactDetailsGrid.Children.Add(firstNameEntry, 1, 4);

            contactDetailsGrid.Children.Add(lastNameLabel, 0, 5);
            contactDetailsGrid.Children.Add(lastNameBackgroundImage, 1, 5);
            contactDetailsGrid.Children.Add(lastNameEntry, 1, 5);

            contactDetailsGrid.Children.Add(addressLabel, 0, 6);
            contactDetailsGrid.Children.Add(addressBackgroundImage, 1, 6);
            contactDetailsGrid.Children.Add(addressEntry, 1, 6);

            contactDetailsGrid.Children.Add(postCodeLabel, 0, 7);
            contactDetailsGrid.Children.Add(postCodeBackgroundImage, 1, 7);
            contactDetailsGrid.Children.Add(postCodeEntry, 1, 7);

            contactDetailsGrid.Children.Add(cityLabel, 0, 8);
            contactDetailsGrid.Children.Add(cityBackgroundImage, 1, 8);
            contactDetailsGrid.Children.Add(cityEntry, 1, 8);
            // Row 8 stacks five views in one cell; the bound visibility flags decide whether the
            // text entry, the picker overlay, or neither is shown.
            contactDetailsGrid.Children.Add(citiesPickerLabel, 1, 8);
            contactDetailsGrid.Children.Add(citiesPicker, 1, 8);

            contactDetailsGrid.Children.Add(countryLabel, 0, 9);
            contactDetailsGrid.Children.Add(countryBackgroundImage, 1, 9);
            contactDetailsGrid.Children.Add(countryEntry, 1, 9);

            contactDetailsGrid.Children.Add(phoneLabel, 0, 10);
            contactDetailsGrid.Children.Add(phoneBackgroundImage, 1, 10);
            contactDetailsGrid.Children.Add(phoneEntry, 1, 10);

            contactDetailsGrid.Children.Add(emailLabel, 0, 11);
            contactDetailsGrid.Children.Add(emailBackgroundImage, 1, 11);
            contactDetailsGrid.Children.Add(emailEntry, 1, 11);

            contactDetailsGrid.Children.Add(commentsLabel, 0, 12);
            contactDetailsGrid.Children.Add(commentsBackgroundImage, 1, 12);
            contactDetailsGrid.Children.Add(commentsEntry, 1, 12);

            // Divider in row 13, then the coupon grid in row 14, each across both columns.
            contactDetailsGrid.Children.AddWithSpan(commentsBoxView, 0, 13, 1, 2);

            contactDetailsGrid.Children.AddWithSpan(couponCodeGrid, 0, 14, 1, 2);

            #endregion

            #region Summary

            // Summary section: captions go in the star column on the left, and values sit in the
            // Auto column with End alignment.
            var summaryTitle = UIManager.BaseImportantLabel(TextAlignment.Start);
            summaryTitle.Text = LocalLng.Checkout.SummaryTitle;

            var productValueTitle = UIManager.BaseHintLabel(TextAlignment.Start);
            productValueTitle.Text = LocalLng.Checkout.ProductValueTitle;
            var productValue = UIManager.BaseHintLabel(TextAlignment.Start);
            productValue.HorizontalOptions = LayoutOptions.End;
            // nameof keeps the summary paths checked by the compiler; whatever the view model
            // exposes becomes the label text.
            productValue.SetBinding(Label.TextProperty, nameof(CheckoutViewModel.ProductValue));

            var baseChargeTitle = UIManager.BaseHintLabel(TextAlignment.Start);
            // Both the caption text and the visibility of each part are bound, so the view model
            // can retitle or hide the whole base-charge row.
            baseChargeTitle.SetBinding(Label.TextProperty, nameof(CheckoutViewModel.BaseChargeTitle));
            baseChargeTitle.SetBinding(Label.IsVisibleProperty, nameof(CheckoutViewModel.BaseChargeTitleVisibility));
            var baseCharge = UIManager.BaseHintLabel(TextAlignment.Start);
            baseCharge.HorizontalOptions = LayoutOptions.End;
            baseCharge.SetBinding(Label.TextProperty, nameof(CheckoutViewModel.BaseChargeValue));
            baseCharge.SetBinding(Label.IsVisibleProperty, nameof(CheckoutViewModel.BaseChargeValueVisibility));

            // The shipment caption is fixed text from LocalLng; only its value is bound.
            var shipmentCostTitle = UIManager.BaseHintLabel(TextAlignment.Start);
            shipmentCostTitle.Text = LocalLng.Checkout.ShipmentCostTitle;
            var shipmentCostValue = UIManager.BaseHintLabel(TextAlignment.Start);
            shipmentCostValue.HorizontalOptions = LayoutOptions.End;
            shipmentCostValue.SetBinding(Label.TextProperty, nameof(CheckoutViewModel.ShipmentCostValue));

            var discountTitle = UIManager.BaseHintLabel(TextAlignment.Start);
            discountTitle.Text = LocalLng.Checkout.Discount;
            // The discount row shows only while the coupon grid does.
            discountTitle.SetBinding(Label.IsVisibleProperty, CheckoutViewModel.ShowCouponCodePropertyName);
            var discountValue = UIManager.BaseHintLabel(TextAlignment.Start);
            discountValue.HorizontalOptions = LayoutOptions.End;
            discountValue.SetBinding(Label.TextProperty, nameof(CheckoutViewModel.DiscountValue));
            discountValue.SetBinding(Label.IsVisibleProperty, CheckoutViewModel.ShowCouponCodePropertyName);

            // The total row is bold in both caption and value.
            var totalCostTitle = UIManager.BaseHintLabel(TextAlignment.Start, FontAttributes.Bold);
            totalCostTitle.SetBinding(Label.TextProperty, nameof(CheckoutViewModel.TotalCostTitle));
            var totalCostValue = UIManager.BaseHintLabel(TextAlignment.Start, FontAttributes.Bold);
            totalCostValue.HorizontalOptions = LayoutOptions.End;
            totalCostValue.SetBinding(Label.TextProperty, nameof(CheckoutViewModel.TotalCostValue));

            // The VAT caption and value have separate visibility properties, so each can be hidden
            // on its own.
            var vatValueTitle = UIManager.BaseHintLabel(TextAlignment.Start);
            vatValueTitle.SetBinding(Label.TextProperty, nameof(CheckoutViewModel.VatValueTitle));
            vatValueTitle.SetBinding(Label.IsVisibleProperty, nameof(CheckoutViewModel.VatValueTitleVisibility));

            var vatValue = UIManager.BaseHintLabel(TextAlignment.Start);
            vatValue.HorizontalOptions = LayoutOptions.End;
            vatValue.SetBinding(Label.TextProperty, nameof(CheckoutViewModel.VatValue));
            vatValue.SetBinding(Label.IsVisibleProperty, nameof(CheckoutViewModel.VatValueVisibility));

            // Eight Auto rows; row 0 holds no child, so it takes no height beyond spacing and the
            // summary effectively starts at row 1. The right padding of 15 keeps values off the
            // edge.
            var summaryGrid = new Grid
            {
                RowDefinitions =
                    {
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition {Height = new GridLength (1, GridUnitType.Auto)},
                    },
                ColumnDefinitions =
                    {
                        new ColumnDefinition {Width = new GridLength (1, GridUnitType.Star)},
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) },
                    },
                RowSpacing = 3,
                Padding = new Thickness(0, 0, 15, 10),

                Children = {
                                {summaryTitle, 0, 1},

                                {productValueTitle,  0, 2},
                                {productValue, 1, 2},
                                
                                {baseChargeTitle, 0, 3},
                                {baseCharge, 1, 3},

                                {shipmentCostTitle,  0, 4},
                                {shipmentCostValue, 1, 4},

                                {discountTitle, 0 , 5},
                                {discountValue, 1, 5},

                                {totalCostTitle, 0, 6},
                                {totalCostValue, 1, 6},


                                {vatValueTitle, 0, 7},
                                {vatValue, 1, 7},

                                

                            }
            };

            // On iOS add last row for proper behavior in landscape and portrait mode.
            if (Device.RuntimePlatform == Device.iOS)
                summaryGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Absolute) });

            #endregion

            #region Buttons

            // The send button's caption is bound through SendButtonPropertyName, and a click runs
            // SendCommand, the same command the email and comments Return keys use.
            var sendButton = UIManager.BaseFunctionButton(true, UIManager.ButtonColorStyle.Style1, 0);
            sendButton.HorizontalOptions = LayoutOptions.Center;
            sendButton.SetBinding(Button.TextProperty, CheckoutViewModel.SendButtonPropertyName);
            sendButton.Clicked += (object sender, System.EventArgs e) =>
            {
                ViewModel.SendCommand.Execute(null);
            };

            #endregion

            // Vertical stack of the six sections in display order; Device.OnPlatform sets the
            // spacing to 10 on iOS and 5 on Android and Windows Phone.
            var mainStackLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Spacing = Device.OnPlatform<int>(10, 5, 5),
                Margin = new Thickness(0, 0, 0, 10),
                Children =
                        {
                            {termsALVARIXGrid},
                            {termsGrid},
                            {commercialALVARIXGrid},
                            {contactDetailsGrid},
                            {summaryGrid},
                            {sendButton}
                        }
            };

            // Only this stack scrolls; the header stays fixed in mainGrid's first row, and
            // horizontal padding of 10 insets the content on both sides.
            var pageScrollView = new ScrollView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.Fill,
                Orientation = ScrollOrientation.Vertical,
                Content = mainStackLayout,
                Padding = new Thickness(10, 0)
            };

            // Row heights and column widths are plain numbers, which convert implicitly to
            // absolute GridLength values, so the layout is fixed in screen units rather than
            // proportional.
            var mainGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                        {
                            new RowDefinition { Height = HEADER_HEIGHT * ScreenUIHeight },
                            new RowDefinition { Height = STAR_HEIGHT * ScreenUIHeight },
                        },
                ColumnDefinitions =
                        {
                            new ColumnDefinition { Width = (LEFT_MARGIN_WIDTH*ScreenUIWidth) },
                            new ColumnDefinition { Width = (STAR_WIDTH * ScreenUIWidth) },
                            new ColumnDefinition { Width = (RIGHT_MARGIN_WIDTH* ScreenUIWidth) },
                        },
                RowSpacing = 0,
                ColumnSpacing = 0,
                Padding = new Thickness(0, 0, 0, 15)
            };
            // Header and scroll view each span all three columns, so the margin columns do not
            // narrow them; they only fix the total width.
            mainGrid.Children.AddWithSpan(header, 0, 0, 1, 3);
            mainGrid.Children.AddWithSpan(pageScrollView, 0, 1, 1, 3);

            // Insert the page layout above the last background layer
            MainGrid.Children.Insert(LastBacgroundLayerIndex + 1, mainGrid);
        }

        /// <summary>
        /// Typed access to the base view's model; the cast throws InvalidCastException if
        /// BaseViewModel is not a CheckoutViewModel. The constructor body already relies on the
        /// base constructor having set it.
        /// </summary>
        public CheckoutViewModel ViewModel
        {
            get { return (CheckoutViewModel)BaseViewModel; }
        }

        /// <summary>
        /// Event called every time Checkout view is showed.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // OnAppearing runs on every appearance, so while a token is set the first consent is
            // ticked again and order data reloaded each time the page comes back into view.
            if (!string.IsNullOrEmpty(ViewModel.OrderToken))
            {
                // The first consent is marked accepted before the saved order data is loaded.
                ViewModel.TermsAndConditionsALVARIXChecked = true;

                ViewModel.GetOrderDataFromDB();
            }
            
        }

        protected override void OnShow(BaseView sourceNavigation, ActionType type)
        {
            // IsInitializing is cleared on every show, before any parcel point is copied.
            ViewModel.IsInitializing = false;
            if (type == ActionType.BackNavigation)
            {
                // Only a back navigation whose source is a ParcelPointSelectView copies its Point;
                // any other source or navigation type leaves Point unchanged.
                var parcelPointSelectView = sourceNavigation as ParcelPointSelectView;
                if (parcelPointSelectView != null)
                {
                    ViewModel.Point = parcelPointSelectView.ViewModel.Point;
                }
            }
            // The base handler runs last, after Point has been updated.
            base.OnShow(sourceNavigation, type);
        }
    }
}
