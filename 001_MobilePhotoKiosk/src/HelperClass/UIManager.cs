/*
 * Computes device-dependent font sizes, control dimensions and colours once in Initialize, then
 * hands them out through static properties and through factory methods that build styled labels,
 * buttons and a header grid. Initialize scales fixed base values by the ratio of the device's
 * logical screen size to a 600 by 905 baseline and divides them by the device font scale. The
 * factory methods read those properties at the moment they build a control, so Initialize must run
 * first. Before it runs, every size is 0 and every colour holds its default value. LabelString and
 * ButtonString render a control's font settings as text.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using LabelHtml.Forms.Plugin.Abstractions;

namespace MobilePhotoKiosk.HelperClass
{
    /// <summary> Helper class that manage the application layout
    /// </summary>
    public static class UIManager
    {
        /// <summary>
        /// Fills every computed property. Calling it again recomputes them all and also resets the
        /// two selector colours that other code may have set.
        /// </summary>
        public static void Initialize()
        {
            // Ratio of the device screen to the baseline: for example, a logical width of 1200
            // gives ZoomWidthFactor 2, and a width of 300 gives 0.5.
            ZoomHeightFactor = Factory.DeviceInstance.ScreenLogicalHeight / BASE_SCREEN_HEIGHT;
            ZoomWidthFactor = Factory.DeviceInstance.ScreenLogicalWidth / BASE_SCREEN_WIDTH;

            // Text sizes scale from the width factor times this fixed multiplier rather than from
            // the height factor. With width 600 and FontScale 1, TitleFontSize is 40 × 1.1852 ≈
            // 47.4.
            var fontFactor = 1.1851826086956523 * ZoomWidthFactor;

            CodeEntryFontSize = calculateFontScale(CODE_BASE_SIZE, fontFactor);

            TitleFontSize = calculateFontScale(TITLE_BASE_SIZE, fontFactor);
            ProductFontSize = calculateFontScale(PRODUCT_FONT_SIZE, fontFactor);
            DetailsTitlesFontSize = calculateFontScale(DETAILS_TITLE_SIZE, fontFactor);

            BigFontSize = calculateFontScale(BIG_BASE_SIZE, fontFactor);

            InfoFontSize = calculateFontScale(INFO_BASE_SIZE, fontFactor);
            ImportantFontSize = calculateFontScale(IMPORTANT_BASE_SIZE, fontFactor);

            HintFontSize = calculateFontScale(HINT_BASE_SIZE, fontFactor);

            ButtonFontSize = calculateFontScale(BUTTON_BASE_SIZE, fontFactor);
            // ButtonHeight goes through the same font scaling, so like the text it shrinks as
            // FontScale grows.
            ButtonHeight = calculateFontScale(BUTTON_BASE_HEIGHT, fontFactor);
            // Widths start from a fraction of the real screen width and are multiplied by the
            // width factor again, never by less than 1. A 300-wide screen gives 0.44 × 300 × 1 =
            // 132, a 600-wide screen gives 264, and a 1200-wide screen gives 0.44 × 1200 × 2 =
            // 1056, each then divided by FontScale.
            ButtonWidth = calculateFontScale(FUNC_BUTTON_WIDTH * Factory.DeviceInstance.ScreenLogicalWidth, Math.Max(1, ZoomWidthFactor));
            ButtonBigWidth = calculateFontScale(0.66f * Factory.DeviceInstance.ScreenLogicalWidth, Math.Max(1, ZoomWidthFactor));

            // Unlike the other sizes, this is neither zoomed nor divided by FontScale: 0.08 × 600
            // = 48 on a 600-wide screen.
            BackButtonHeight = BACK_BUTTON_HEIGHT * Factory.DeviceInstance.ScreenLogicalWidth;

            FirstBaseColor = Color.FromRgb(116, 50, 134);
            SecondBaseColor = Color.White;

            FirstBaseFontColor = Color.FromRgb(86, 43, 84);
            MotiveBaseFontColor = Color.FromRgb(116, 50, 134);
            SecondBaseFontColor = Color.FromRgb(154, 154, 154);

            // These two colours have public setters, so other code may replace them after
            // Initialize.
            LightSelectorBaseColor = Color.FromRgb(201, 197, 224);
            DarkSelectorBaseColor = Color.FromRgb(178, 178, 178);
        }

        /// <summary>
        /// Reference screen size that the zoom factors are measured against.
        /// </summary>
        const int BASE_SCREEN_HEIGHT = 905;
        const int BASE_SCREEN_WIDTH  = 600;

        /// <summary>
        /// Sizes at the reference screen, before the width multiplier and FontScale are applied.
        /// </summary>
        const double CODE_BASE_SIZE        = 100;
        const double TITLE_BASE_SIZE       = 40;
        const double PRODUCT_FONT_SIZE     = 30;
        const double DETAILS_TITLE_SIZE    = 32;

        const double BIG_BASE_SIZE         = 70;

        const double HINT_BASE_SIZE        = 18;
        const double INFO_BASE_SIZE        = 24;
        const double IMPORTANT_BASE_SIZE   = 24;

        const double BUTTON_BASE_SIZE      = 20;
        const double BUTTON_BASE_HEIGHT    = 60;

        /// <summary>
        /// Each name pairs a font file with the family inside it after '#'; only DigitalFontName is
        /// visible outside the class.
        /// </summary>
        const string FontLightName         =          "Signika-Light.ttf#Signika-Light";
        const string FontBoldName          =           "Signika-Bold.ttf#Signika-Bold";
        const string FontRegularName       =        "Signika-Regular.ttf#Signika-Regular";
        public const string DigitalFontName      = "Segment7Standard.otf#Segment7Standard";

        /// <summary>
        /// Fractions of the screen width or of a header's width, not absolute sizes.
        /// </summary>
        public const float BACK_BUTTON_HEIGHT    = 0.08f;
        /// <summary>
        /// Share of the header grid's width taken by its first column; the second column gets the
        /// remaining 0.85.
        /// </summary>
        public const float BUTTON_CELL_WIDTH     = 0.15f;

        public const float FUNC_BUTTON_WIDTH     = 0.44f;

        /// <summary>
        /// Multiplies baseSize by factor and divides by the device FontScale, so a FontScale of 2
        /// halves the result. A FontScale of zero or less counts as 1. A factor of exactly 0, which
        /// includes a fontFactor of 0 coming from a zero screen width, falls back to
        /// ZoomHeightFactor.
        /// </summary>
        static double calculateFontScale (double baseSize, double factor = 0)
        {
            return baseSize * (factor == 0 ? ZoomHeightFactor : factor) / (Factory.DeviceInstance.FontScale > 0 ? Factory.DeviceInstance.FontScale : 1);
        }

        public static double TitleFontSize            { get; private set; }
        public static double ProductFontSize          { get; private set; }
        public static double DetailsTitlesFontSize    { get; private set; }

        public static double CodeEntryFontSize        { get; private set; }

        public static double BigFontSize              { get; private set; }

        public static double InfoFontSize             { get; private set; }
        public static double ImportantFontSize        { get; private set; }

        public static double HintFontSize             { get; private set; }

        public static double ButtonFontSize           { get; private set; }
        public static double ButtonHeight             { get; private set; }

        public static double ButtonWidth              { get; private set; }
        public static double ButtonBigWidth           { get; private set; }

        public static double BackButtonHeight         { get; private set; }

        /// <summary>
        /// Logical screen size over the baseline, set by Initialize; a value of 1 means the device
        /// matches the 600 by 905 reference.
        /// </summary>
        public static double ZoomHeightFactor         { get; private set; }
        public static double ZoomWidthFactor          { get; private set; }

        public static           Color LightSelectorBaseColor  { get; set; }
        public static           Color DarkSelectorBaseColor   { get; set; }

        public static           Color FirstBaseColor          { get; private set; }
        public static           Color MotiveBaseFontColor     { get; private set; }

        public static           Color SecondBaseColor         { get; private set; }
        public static           Color FirstBaseFontColor      { get; private set; }
        public static           Color SecondBaseFontColor     { get; private set; }

        /// <summary>
        /// Builds a text summary of the label's font. For title "Hint", FontSize 18, Bold and
        /// sample "abc" the result is "Hint: '18' Bold: =&gt; abc".
        /// </summary>
        public static string LabelString (Label label, string title, string addSampleText = "")
        {
            // The separator is added only when sample text is given, so a null or empty sample
            // adds nothing.
            if (!string.IsNullOrEmpty (addSampleText)) addSampleText = ": => " + addSampleText;

            return string.Format ("{3}: '{0}' {1}{2}", label.FontSize, label.FontAttributes != FontAttributes.None ? label.FontAttributes.ToString() : "", addSampleText, title);
        }
        public static string ButtonString(Button button, string title, string addSampleText = "")
        {
            if (!string.IsNullOrEmpty(addSampleText)) addSampleText = ": => " + addSampleText;

            // Same idea, with font size and height request. For title "Save", FontSize 20, no
            // attributes, HeightRequest 60 and sample "ok" the result is "Save: (F:20)(H:60) : =>
            // ok".
            return string.Format("{3}: (F:{0})(H:{4}) {1}{2}", button.FontSize, button.FontAttributes != FontAttributes.None ? button.FontAttributes.ToString() : "", addSampleText, title ,button.HeightRequest);
        }
        #region BASIC CONTROLS STYLES
        /// <summary>
        /// White light-font text, centred both ways and not wrapped.
        /// </summary>
        public static Label BaseTitleLabel ()
        {
            var titleLabel = new Label () {
                                              FontFamily        = FontLightName,
                                              FontSize          = TitleFontSize,
                                              TextColor         = SecondBaseColor,
                                              VerticalOptions   = LayoutOptions.Center,
                                              HorizontalOptions = LayoutOptions.FillAndExpand,
                                              HorizontalTextAlignment = TextAlignment.Center,
                                              VerticalTextAlignment = TextAlignment.Center,
                                              LineBreakMode     = LineBreakMode.NoWrap
                                          };

            return titleLabel;
        }

        public static Label BaseDetailsTitleLabel()
        {
            var titleLabel = new Label() {
                FontFamily = FontLightName,
                FontSize = DetailsTitlesFontSize,
                TextColor = SecondBaseColor,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.NoWrap
            };

            return titleLabel;
        }

        /// <summary>
        /// Only FontAttributes.Bold selects the bold font. None, Italic and Bold|Italic all use the
        /// light font, and the attributes are not otherwise applied to the label.
        /// </summary>
        public static Label BaseInfoLabel(FontAttributes fontType = FontAttributes.None, TextAlignment textAlignment = TextAlignment.Center)
        {
            var baselabel = new Label () {
                                             FontFamily              = fontType == FontAttributes.Bold ? FontBoldName : FontLightName,
                                             FontSize                = InfoFontSize,
                                             TextColor               = FirstBaseFontColor,
                                             VerticalOptions         = LayoutOptions.Start,
                                             HorizontalTextAlignment = textAlignment,
                                         };

            return baselabel;
        }

        /// <summary>
        /// Returns an HtmlLabel from the LabelHtml plugin, typed as the base Label, with the hint
        /// size and colour.
        /// </summary>
        public static Label BaseHintHtmlLabel(TextAlignment textAlignment = TextAlignment.Center)
        {
            var htmlLabel = new HtmlLabel()
            {
                FontFamily                = FontLightName,
                FontSize                  = HintFontSize,
                TextColor                 = FirstBaseFontColor,
                VerticalOptions           = LayoutOptions.Start,
                HorizontalTextAlignment   = textAlignment,
            };

            return htmlLabel;
        }

        /// <summary>
        /// Uses the same bold rule as BaseInfoLabel, but falls back to the regular font and takes
        /// the product font size.
        /// </summary>
        public static Label BaseRegularLabel(FontAttributes fontType = FontAttributes.None, TextAlignment textAlignment = TextAlignment.Center)
        {
            var baselabel = new Label()
            {
                FontFamily              = fontType == FontAttributes.Bold ? FontBoldName : FontRegularName,
                FontSize                = ProductFontSize,
                TextColor               = FirstBaseFontColor,
                VerticalOptions         = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = textAlignment,
            };

            return baselabel;
        }

        /// <summary>
        /// Always bold, whatever the caller needs, and sized by ImportantFontSize.
        /// </summary>
        public static Label BaseImportantLabel (TextAlignment textAlignment = TextAlignment.Center)
        {
            var baselabel = new Label ()
                                         {
                                             FontFamily              = FontBoldName,
                                             FontSize                = ImportantFontSize,
                                             TextColor               = FirstBaseFontColor,
                                             VerticalOptions         = LayoutOptions.CenterAndExpand,
                                             HorizontalTextAlignment = textAlignment,
                                         };

            return baselabel;
        }

        public static Label BaseHintLabel (TextAlignment textAlignment = TextAlignment.Start)
        {
            var baselabel = new Label ()
                                         {
                                             FontFamily              = FontLightName,
                                             FontSize                = HintFontSize,
                                             TextColor               = FirstBaseFontColor,
                                             VerticalOptions         = LayoutOptions.Center,
                                             HorizontalTextAlignment = textAlignment
                                         };

            return baselabel;
        }

        /// <summary>
        /// Has the same look as BaseHintLabel, built as an XLabs ExtendedLabel so that
        /// IsStrikeThrough can draw a line through the text.
        /// </summary>
        public static XLabs.Forms.Controls.ExtendedLabel StrokeoutHintLabel(TextAlignment textAlignment = TextAlignment.Start)
        {
            var baselabel = new XLabs.Forms.Controls.ExtendedLabel()
            {
                FontFamily = FontLightName,
                FontSize = HintFontSize,
                TextColor = FirstBaseFontColor,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = textAlignment,
                IsStrikeThrough = true
            };

            return baselabel;
        }

        #endregion

        public enum ButtonColorStyle
        {
            Style1,
            Style2
        }

        /// <summary>
        /// Builds a fixed-height button whose width comes from the caller or from the computed
        /// defaults.
        /// </summary>
        public static Button BaseFunctionButton(bool useBig = false, ButtonColorStyle style = ButtonColorStyle.Style1, int width = 0)
        {
            // A width of 0 means the computed default is used, truncated to int (264.9 becomes
            // 264). Any other value, even a negative one, is used as given.
            if (width == 0)
                width = useBig ? (int)ButtonBigWidth : (int)ButtonWidth;
            
            // Style1 is filled with FirstBaseColor. Style2 is transparent with the same border and
            // white text. The height is also truncated to int.
            var functionbutton = new Button()
            {
                FontFamily = FontLightName,
                FontSize = ButtonFontSize,
                BackgroundColor = style == ButtonColorStyle.Style1 ? FirstBaseColor : Color.Transparent,
                TextColor = SecondBaseColor,
                HeightRequest = (int)ButtonHeight,
                WidthRequest = width,
                BorderWidth = 1,
                BorderColor = FirstBaseColor,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            };

            return functionbutton;
        }

        /// <summary>
        /// Builds a square, borderless image button whose side is BackButtonHeight truncated to
        /// int, with the image fitted inside.
        /// </summary>
        public static CustomControls.pxImageButton BackButton()
        {
            // Device.OnPlatform takes the iOS, Android and Windows Phone values in that order, so
            // only the third platform aligns the button to End.
            var backButton = new CustomControls.pxImageButton
                                 {
                                     BorderRadius    = 0,
                                     BorderWidth     = 0,
                                     BorderColor     = Color.Transparent,
                                     ZoomMode        = CustomControls.pxImageButton.ZoomModes.FitIn,
                                     WidthRequest    = (int) BackButtonHeight,
                                     HeightRequest   = (int) BackButtonHeight,
                                     VerticalOptions = Device.OnPlatform(LayoutOptions.Center, LayoutOptions.Center, LayoutOptions.End),
                                     HorizontalOptions = LayoutOptions.Center
                                 };

            return backButton;
        }

        /// <summary>
        /// Selects the row split in BaseHeaderGrid: the second row's share is 0 for OnlyHeaderLine
        /// and 0.4 for HeaderAndSingleLine.
        /// </summary>
        public enum HeaderType
        {
            OnlyHeaderLine,
            HeaderAndSingleLine
        }

        public enum LabelFontType
        {
            Normal,
            Bold
        }

        /// <summary>
        /// Builds a 2×2 grid sized in absolute units from the given width and height, optionally
        /// with a background image.
        /// </summary>
        public static Grid BaseHeaderGrid(HeaderType type, int width, int height, bool addBackground = true)
        {
            float headerHeight;
            switch (type)
            {
                case HeaderType.OnlyHeaderLine:
                    {
                        headerHeight = 0f;
                        break;
                    }
                case HeaderType.HeaderAndSingleLine:
                    {
                        headerHeight = 0.4f;
                        break;
                    }

                // Any value outside the two enum members, for example an int cast to HeaderType,
                // is rejected here.
                default: throw new ArgumentOutOfRangeException("type");
            }

            // The first row takes whatever the second row leaves. With height 100 and
            // HeaderAndSingleLine the rows are 60 and 40; with OnlyHeaderLine they are 100 and 0.
            // With width 600 the columns are 90 and 510.
            float mastheadHeight = 1 - headerHeight;

            var header = new Grid
                             {
                                 RowDefinitions =
                                     {
                                         new RowDefinition () {Height = mastheadHeight*height },
                                         new RowDefinition () {Height = headerHeight*height}
                                     },
                                 ColumnDefinitions =
                                     {
                                         new ColumnDefinition () {Width = BUTTON_CELL_WIDTH*width},
                                         new ColumnDefinition () {Width = (1-BUTTON_CELL_WIDTH)*width},
                                     },
                                 RowSpacing = 0,
                                 ColumnSpacing = 0,
                                 VerticalOptions = LayoutOptions.Center,
                                 BackgroundColor = Color.Transparent
                             };
            
            // The image is the grid's first child, placed at row and column 0 with extents of 2 so
            // it covers the whole header. Children that callers add later are drawn above it.
            if (addBackground)
            {
                var headMenusBg = new Image()
                {
                    Aspect = Aspect.AspectFill,
                    HeightRequest = height,
                    WidthRequest = width,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill
                };
                headMenusBg.Source = ImageSourceManager.GetImageSource("TopMenu.png");

                header.Children.AddWithSpan(headMenusBg, 0, 0, 2, 2);
            }

            return header;
        }
    }

}
