using System;
using LabelHtml.Forms.Plugin.Abstractions;
using Xamarin.Forms;
using XLabs.Forms.Controls;

namespace MobilePhotoKiosk.HelperClass
{
    /// <summary>
    /// Static helper class for UI. The key methods are used for scaling based on density and providing the base color codes
    /// </summary>
    public static class UIManager
    {
        #region *** constants and fields       ***
        #region *** UI platform specific constants ***
        private const int IOS_BASE_SCREEN_HEIGHT = 480;
        private const int IOS_BASE_SCREEN_WIDTH = 320;
        private const double IOS_CODE_BASE_SIZE = 48d;
        private const double IOS_TITLE_BASE_SIZE = 20d;
        private const double IOS_DETAILS_TITLE_SIZE = 15d;
        private const double IOS_PRODUCT_FONT_SIZE = 15d;
        private const double IOS_BIG_BASE_SIZE = 35d;
        private const double IOS_HINT_BASE_SIZE = 10d;
        private const double IOS_INFO_BASE_SIZE = 13d;
        private const double IOS_IMPORTANT_BASE_SIZE = 13d;
        private const double IOS_BUTTON_BASE_SIZE = 12d;
        private const double IOS_BUTTON_BASE_HEIGHT = 36d;
        private const string IOS_FontLightName = "Signika-Light";
        private const string IOS_FontBoldName = "Signika-Bold";
        private const string IOS_FontRegularName = "Signika-Regular";
        private const string IOS_DigitalFontName = "Segment7Standard";
        private const float IOS_BACK_BUTTON_HEIGHT = 0.11f;
        private const float IOS_BUTTON_CELL_WIDTH = 0.2f;
        private const float IOS_FUNC_BUTTON_WIDTH = 0.44f;

        private const int ANDROID_BASE_SCREEN_HEIGHT = 905;
        private const int ANDROID_BASE_SCREEN_WIDTH = 600;
        private const double ANDROID_CODE_BASE_SIZE = 100d;
        private const double ANDROID_TITLE_BASE_SIZE = 40d;
        private const double ANDROID_PRODUCT_FONT_SIZE = 30d;
        private const double ANDROID_DETAILS_TITLE_SIZE = 32d;
        private const double ANDROID_BIG_BASE_SIZE = 70d;
        private const double ANDROID_HINT_BASE_SIZE = 18d;
        private const double ANDROID_INFO_BASE_SIZE = 24d;
        private const double ANDROID_IMPORTANT_BASE_SIZE = 24d;
        private const double ANDROID_BUTTON_BASE_SIZE = 20d;
        private const double ANDROID_BUTTON_BASE_HEIGHT = 60d;
        private const string ANDROID_FontLightName = "Signika-Light.ttf#Signika-Light";
        private const string ANDROID_FontBoldName = "Signika-Bold.ttf#Signika-Bold";
        private const string ANDROID_FontRegularName = "Signika-Regular.ttf#Signika-Regular";
        private const string ANDROID_DigitalFontName = "Segment7Standard.otf#Segment7Standard";
        private const float ANDROID_BACK_BUTTON_HEIGHT = 0.08f;
        private const float ANDROID_BUTTON_CELL_WIDTH = 0.15f;
        private const float ANDROID_FUNC_BUTTON_WIDTH = 0.44f;

        private static int BASE_SCREEN_HEIGHT;
        private static int BASE_SCREEN_WIDTH;
        private static double CODE_BASE_SIZE;
        private static double TITLE_BASE_SIZE;
        private static double PRODUCT_FONT_SIZE;
        private static double DETAILS_TITLE_SIZE;
        private static double BIG_BASE_SIZE;
        private static double HINT_BASE_SIZE;
        private static double INFO_BASE_SIZE;
        private static double IMPORTANT_BASE_SIZE;
        private static double BUTTON_BASE_SIZE;
        private static double BUTTON_BASE_HEIGHT;
        private static string FontLightName;
        private static string FontBoldName;
        private static string FontRegularName;
        public static string DigitalFontName;
        public static float BACK_BUTTON_HEIGHT;
        public static float BUTTON_CELL_WIDTH;
        public static float FUNC_BUTTON_WIDTH;
        #endregion
        #endregion

        #region *** constructors and finalizer ***
        /// <summary>
        /// Initializes the UIManager - must be run after Factory.DeviceInstance is populated
        /// </summary>
        public static void Initialize()
        {
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    BASE_SCREEN_HEIGHT = IOS_BASE_SCREEN_HEIGHT;
                    BASE_SCREEN_WIDTH = IOS_BASE_SCREEN_WIDTH;
                    CODE_BASE_SIZE = IOS_CODE_BASE_SIZE;
                    TITLE_BASE_SIZE = IOS_TITLE_BASE_SIZE;
                    DETAILS_TITLE_SIZE = IOS_DETAILS_TITLE_SIZE;
                    PRODUCT_FONT_SIZE = IOS_PRODUCT_FONT_SIZE;
                    BIG_BASE_SIZE = IOS_BIG_BASE_SIZE;
                    HINT_BASE_SIZE = IOS_HINT_BASE_SIZE;
                    INFO_BASE_SIZE = IOS_INFO_BASE_SIZE;
                    IMPORTANT_BASE_SIZE = IOS_IMPORTANT_BASE_SIZE;
                    BUTTON_BASE_SIZE = IOS_BUTTON_BASE_SIZE;
                    BUTTON_BASE_HEIGHT = IOS_BUTTON_BASE_HEIGHT;
                    FontLightName = IOS_FontLightName;
                    FontBoldName = IOS_FontBoldName;
                    FontRegularName = IOS_FontRegularName;
                    DigitalFontName = IOS_DigitalFontName;
                    BACK_BUTTON_HEIGHT = IOS_BACK_BUTTON_HEIGHT;
                    BUTTON_CELL_WIDTH = IOS_BUTTON_CELL_WIDTH;
                    FUNC_BUTTON_WIDTH = IOS_FUNC_BUTTON_WIDTH;
                    break;
                case Device.Android:
                    BASE_SCREEN_HEIGHT = ANDROID_BASE_SCREEN_HEIGHT;
                    BASE_SCREEN_WIDTH = ANDROID_BASE_SCREEN_WIDTH;
                    CODE_BASE_SIZE = ANDROID_CODE_BASE_SIZE;
                    TITLE_BASE_SIZE = ANDROID_TITLE_BASE_SIZE;
                    PRODUCT_FONT_SIZE = ANDROID_PRODUCT_FONT_SIZE;
                    DETAILS_TITLE_SIZE = ANDROID_DETAILS_TITLE_SIZE;
                    BIG_BASE_SIZE = ANDROID_BIG_BASE_SIZE;
                    HINT_BASE_SIZE = ANDROID_HINT_BASE_SIZE;
                    INFO_BASE_SIZE = ANDROID_INFO_BASE_SIZE;
                    IMPORTANT_BASE_SIZE = ANDROID_IMPORTANT_BASE_SIZE;
                    BUTTON_BASE_SIZE = ANDROID_BUTTON_BASE_SIZE;
                    BUTTON_BASE_HEIGHT = ANDROID_BUTTON_BASE_HEIGHT;
                    FontLightName = ANDROID_FontLightName;
                    FontBoldName = ANDROID_FontBoldName;
                    FontRegularName = ANDROID_FontRegularName;
                    DigitalFontName = ANDROID_DigitalFontName;
                    BACK_BUTTON_HEIGHT = ANDROID_BACK_BUTTON_HEIGHT;
                    BUTTON_CELL_WIDTH = ANDROID_BUTTON_CELL_WIDTH;
                    FUNC_BUTTON_WIDTH = ANDROID_FUNC_BUTTON_WIDTH;
                    break;
            }



            ZoomHeightFactor = (float)Factory.DeviceInstance.ScreenLogicalHeight / BASE_SCREEN_HEIGHT;
            ZoomWidthFactor = (float)Factory.DeviceInstance.ScreenLogicalWidth / BASE_SCREEN_WIDTH;
            var widthFactor = 1.1851826086956523 * ZoomWidthFactor;

            CodeEntryFontSize = calculateFontScale(CODE_BASE_SIZE, widthFactor);
            TitleFontSize = calculateFontScale(TITLE_BASE_SIZE, widthFactor);
            ProductFontSize = calculateFontScale(PRODUCT_FONT_SIZE, widthFactor);
            DetailsTitlesFontSize = calculateFontScale(DETAILS_TITLE_SIZE, widthFactor);
            BigFontSize = calculateFontScale(BIG_BASE_SIZE, widthFactor);
            InfoFontSize = calculateFontScale(INFO_BASE_SIZE, widthFactor);
            ImportantFontSize = calculateFontScale(IMPORTANT_BASE_SIZE, widthFactor);
            HintFontSize = calculateFontScale(HINT_BASE_SIZE, widthFactor);
            ButtonFontSize = calculateFontScale(BUTTON_BASE_SIZE, widthFactor);
            ButtonHeight = calculateFontScale(BUTTON_BASE_HEIGHT, widthFactor);
            ButtonWidth = calculateFontScale(FUNC_BUTTON_WIDTH * Factory.DeviceInstance.ScreenLogicalWidth, Math.Max(1, ZoomWidthFactor));
            ButtonBigWidth = calculateFontScale(FUNC_BUTTON_WIDTH * 1.5 * Factory.DeviceInstance.ScreenLogicalWidth, Math.Max(1, ZoomWidthFactor));
            BackButtonHeight = BACK_BUTTON_HEIGHT * Factory.DeviceInstance.ScreenLogicalWidth;

            FirstBaseColor = Color.FromRgb(116, 50, 134);
            SecondBaseColor = Color.White;
            FirstBaseFontColor = Color.FromRgb(86, 43, 84);
            FirstBaseFontSkColor = new SkiaSharp.SKColor(86, 43, 84);
            MotiveBaseFontColor = Color.FromRgb(116, 50, 134);
            SecondBaseFontColor = Color.FromRgb(154, 154, 154);
            LightSelectorBaseColor = Color.FromRgb(201, 197, 224);
            DarkSelectorBaseColor = Color.FromRgb(178, 178, 178);
        }

        /// <summary>
        /// Scales a base size by the given factor (or the height zoom factor) and compensates the device font scale.
        /// </summary>
        private static double calculateFontScale(double baseSize, double factor = 0d)
        {
            var fontScale = Factory.DeviceInstance.FontScale > 0f ? Factory.DeviceInstance.FontScale : 1f;
            return baseSize * (factor == 0d ? ZoomHeightFactor : factor) / fontScale;
        }

        #endregion

        #region *** properties                 ***
        /// <summary>
        /// Gets or sets the title font size.
        /// </summary>
        /// <value>The title font size.</value>
        public static double TitleFontSize { get; private set; }
        /// <summary>
        /// Gets or sets the product font size.
        /// </summary>
        /// <value>The product font size.</value>
        public static double ProductFontSize { get; private set; }

        /// <summary>
        /// Sets the details titles font size.
        /// </summary>
        /// <value>The details titles font size.</value>
        private static double DetailsTitlesFontSize { set; get; }

        /// <summary>
        /// Gets or sets the size of the code entry font.
        /// </summary>
        /// <value>The size of the code entry font.</value>
        public static double CodeEntryFontSize { get; private set; }
        /// <summary>
        /// Gets or sets the size of the big font.
        /// </summary>
        /// <value>The size of the big font.</value>
        public static double BigFontSize { get; private set; }
        /// <summary>
        /// Gets or sets the size of the info font.
        /// </summary>
        /// <value>The size of the info font.</value>
        public static double InfoFontSize { get; private set; }
        /// <summary>
        /// Gets or sets the size of the important font.
        /// </summary>
        /// <value>The size of the important font.</value>
        public static double ImportantFontSize { get; private set; }
        /// <summary>
        /// Gets or sets the size of the hint font.
        /// </summary>
        /// <value>The size of the hint font.</value>
        public static double HintFontSize { get; private set; }
        /// <summary>
        /// Gets or sets the size of the button font.
        /// </summary>
        /// <value>The size of the button font.</value>
        public static double ButtonFontSize { get; private set; }

        /// <summary>
        /// Gets or sets the height of the button.
        /// </summary>
        /// <value>The height of the button.</value>
        public static double ButtonHeight { get; private set; }
        /// <summary>
        /// Gets or sets the width of the button.
        /// </summary>
        /// <value>The width of the button.</value>
        public static double ButtonWidth { get; private set; }

        /// <summary>
        /// Gets or sets the width of the big button.
        /// </summary>
        /// <value>The width of the button.</value>
        public static double ButtonBigWidth { get; private set; }
        /// <summary>
        /// Gets or sets the height of the back button.
        /// </summary>
        /// <value>The height of the back button.</value>
        public static double BackButtonHeight { get; private set; }
        /// <summary>
        /// Gets or sets the zoom height factor.
        /// </summary>
        /// <value>The zoom height factor.</value>
        public static double ZoomHeightFactor { get; private set; }
        /// <summary>
        /// Gets or sets the zoom width factor.
        /// </summary>
        /// <value>The zoom width factor.</value>
        public static double ZoomWidthFactor { get; private set; }
        /// <summary>
        /// Gets or sets the light selector base color.
        /// </summary>
        /// <value>The light selector base color.</value>
        public static Color LightSelectorBaseColor { get; set; }
        /// <summary>
        /// Gets or sets the dark selector base color.
        /// </summary>
        /// <value>The dark selector base color.</value>
        public static Color DarkSelectorBaseColor { get; set; }
        /// <summary>
        /// Gets or sets the base color of the first.
        /// </summary>
        /// <value>The color of the first base.</value>
        public static Color FirstBaseColor { get; private set; }
        /// <summary>
        /// Gets or sets the color of the motive base font.
        /// </summary>
        /// <value>The color of the motive base font.</value>
        public static Color MotiveBaseFontColor { get; private set; }
        /// <summary>
        /// Gets or sets the base color of the second.
        /// </summary>
        /// <value>The color of the second base.</value>
        public static Color SecondBaseColor { get; private set; }
        /// <summary>
        /// Gets or sets the first base color of the font.
        /// </summary>
        /// <value>The first color of the base font.</value>
        public static Color FirstBaseFontColor { get; private set; }
        /// <summary>
        /// Gets or sets the second base font color.
        /// </summary>
        /// <value>The second base font color.</value>
        public static Color SecondBaseFontColor { get; private set; }
        /// <summary>
        /// Gets or sets the first base font sk color.
        /// </summary>
        /// <value>The first base font sk color.</value>
        public static SkiaSharp.SKColor FirstBaseFontSkColor { get; private set; }
        #endregion

        #region  *** UI component producers     ***
        /// <summary>
        /// Title label.
        /// </summary>
        /// <returns>The label.</returns>
        public static Label BaseTitleLabel()
        {
            var label = new Label
            {
                FontFamily = FontLightName,
                FontSize = TitleFontSize,
                TextColor = SecondBaseColor,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.NoWrap,
            };
            return label;
        }

        /// <summary>
        /// Informations the label.
        /// </summary>
        /// <returns>The label.</returns>
        /// <param name="fontType">Font type.</param>
        /// <param name="textAlignment">Text alignment.</param>
        public static Label BaseInfoLabel(FontAttributes fontType = FontAttributes.None, TextAlignment textAlignment = TextAlignment.Center)
        {
            var label = new Label
            {
                FontFamily = (fontType == FontAttributes.Bold ? FontBoldName : FontLightName),
                FontSize = InfoFontSize,
                TextColor = FirstBaseFontColor,
                VerticalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = textAlignment
            };
            return label;
        }
        public static Label BaseHintHtmlLabel(TextAlignment textAlignment = TextAlignment.Center)
        {
            var label = new HtmlLabel
            {
                FontFamily = FontLightName,
                FontSize = HintFontSize,
                TextColor = FirstBaseFontColor,
                VerticalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = textAlignment,
            };
            return label;
        }

        /// <summary>
        /// Defines the  regular label.
        /// </summary>
        /// <param name="fontType">The font type<see cref="FontAttributes"/>.</param>
        /// <param name="textAlignment">The text alignment<see cref="TextAlignment"/>.</param>
        /// <returns>The <see cref="Label"/>.</returns>
        public static Label BaseRegularLabel(FontAttributes fontType = FontAttributes.None, TextAlignment textAlignment = TextAlignment.Center)
        {
            var label = new Label
            {
                FontFamily = fontType == FontAttributes.Bold ? FontBoldName : FontRegularName,
                FontSize = ProductFontSize,
                TextColor = FirstBaseFontColor,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = textAlignment
            };
            return label;
        }

        public static Label BaseImportantLabel(TextAlignment textAlignment = TextAlignment.Center)
        {
            return new Label
            {
                FontFamily = FontBoldName,
                FontSize = ImportantFontSize,
                TextColor = FirstBaseFontColor,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = textAlignment
            };
        }

        /// <summary>
        /// Defines the  hint label.
        /// </summary>
        /// <param name="textAlignment">The text alignment<see cref="TextAlignment"/>.</param>
        /// <param name="fontType">The font type<see cref="FontAttributes"/>.</param>
        /// <returns>The <see cref="Label"/>.</returns>
        public static Label BaseHintLabel(TextAlignment textAlignment = TextAlignment.Start, FontAttributes fontType = FontAttributes.None)
        {
            var label = new Label
            {
                FontFamily = fontType == FontAttributes.Bold ? FontBoldName : FontLightName,
                FontSize = HintFontSize,
                TextColor = FirstBaseFontColor,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = textAlignment
            };
            return label;
        }

        public static ExtendedLabel StrokeoutHintLabel(TextAlignment textAlignment = TextAlignment.Start)
        {
            var label = new ExtendedLabel
            {
                FontFamily = FontLightName,
                FontSize = HintFontSize,
                TextColor = FirstBaseFontColor,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = textAlignment,
                IsStrikeThrough = true
            };

            return label;
        }

        /// <summary>
        /// Defines the  function button.
        /// </summary>
        /// <param name="useBig">The use big<see cref="bool"/>.</param>
        /// <param name="style">The style<see cref="ButtonColorStyle"/>.</param>
        /// <param name="width">The width<see cref="int"/>.</param>
        /// <returns>The <see cref="Button"/>.</returns>
        public static Button BaseFunctionButton(bool useBig = false, ButtonColorStyle style = ButtonColorStyle.Style1, int width = 0)
        {
            if (width == 0)
                width = useBig ? (int)ButtonBigWidth : (int)ButtonWidth;

            var button = new Button
            {
                FontFamily = FontLightName,
                FontSize = ButtonFontSize,
                BorderWidth = 1,
                BorderColor = FirstBaseColor,
                BackgroundColor = (style == ButtonColorStyle.Style1) ? FirstBaseColor : Color.Transparent,
                TextColor = SecondBaseColor,
                HeightRequest = (int)ButtonHeight,
                WidthRequest = width,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            };
            return button;
        }

        public enum ButtonColorStyle
        {
            Style1,
            Style2,

        }
        /// <summary>
        /// Defines the  back button.
        /// </summary>
        /// <returns>The <see cref="ImageButton"/>.</returns>
        public static ImageButton BackButton()
        {
            var imageButton = new ImageButton
            {
                BorderWidth = 0,
                BorderColor = Color.Transparent,
                Aspect = Aspect.AspectFit,
                WidthRequest = (int)BackButtonHeight,
                HeightRequest = (int)BackButtonHeight,
                VerticalOptions = Device.OnPlatform(LayoutOptions.Center, LayoutOptions.Center, LayoutOptions.End),
                HorizontalOptions = LayoutOptions.Center,
            };

            return imageButton;
        }
        /// <summary>
        /// Defines the  base header grid.
        /// </summary>
        /// <param name="type">The type<see cref="HeaderType"/>.</param>
        /// <param name="width">The width<see cref="int"/>.</param>
        /// <param name="height">The height<see cref="int"/>.</param>
        /// <param name="addBackground">The add background<see cref="bool"/>.</param>
        /// <returns>The <see cref="Grid"/>.</returns>
        public static Grid BaseHeaderGrid(HeaderType type, int width, int height, bool addBackground = true)
        {
            float linePercent;
            switch (type)
            {
                case HeaderType.OnlyHeaderLine:
                    linePercent = 0f;
                    break;
                case HeaderType.HeaderAndSingleLine:
                    linePercent = 0.4f;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type));
            }
            var titlePercent = 1.0f - linePercent;


            var headerGrid = new Grid()
            {
                RowDefinitions = new RowDefinitionCollection{
                    new RowDefinition{Height=(titlePercent*height)},
                    new RowDefinition{Height=(linePercent*height)}
                },
                ColumnDefinitions = new ColumnDefinitionCollection{
                    new ColumnDefinition{Width=(BUTTON_CELL_WIDTH*width)},
                    new ColumnDefinition{Width=((1-BUTTON_CELL_WIDTH)*width)},
                },

                RowSpacing = 0,
                ColumnSpacing = 0,
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Color.Transparent
            };

            if (addBackground)
            {
                var topBackground = new Image
                {
                    Source = ImageSourceManager.GetImageSource("TopMenu.png", false),
                    Aspect = Aspect.Fill,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill,
                    HeightRequest = height,
                    WidthRequest = width,

                };
                headerGrid.Children.AddWithSpan(topBackground, 0, 0, 2, 2);
            }

            return headerGrid;
        }

        public enum HeaderType
        {
            OnlyHeaderLine,
            HeaderAndSingleLine,
        }
        #endregion
    }
}
