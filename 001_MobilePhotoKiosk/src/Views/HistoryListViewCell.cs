/*
 * Builds one row of the history list as a cell whose labels and colors are all bound to a
 * HistoryItem, which the list sets as the cell's binding context. A six-row, two-column grid holds
 * an optional separator line in row 0, a fixed gap in row 1, a dot marker in the left column, and
 * three text lines in rows 2 to 4 of the right column. A final fixed gap follows in row 5. The
 * separator is shown only for items whose NotFirstOnTheList is true, and it is not added at all on
 * iOS.
 */
using MobilePhotoKiosk.Models;
using Xamarin.Forms;
using MobilePhotoKiosk.HelperClass;

namespace MobilePhotoKiosk.Views
{
    [Android.Runtime.PreserveAttribute(AllMembers = true)]
    public class HistoryListViewCell : ViewCell
    {
        public HistoryListViewCell()
        {
			// The cell is disabled so rows act as read-only entries rather than selectable items.
			IsEnabled = false;

            Label startImageOrderLabel = new Label
            {
                FontSize = UIManager.BigFontSize,
                TextColor = UIManager.FirstBaseColor,
                XAlign = TextAlignment.Center,
                Text = "·"
            };

            // Horizontal padding scales with screen width: on a 360-unit-wide screen the marker
            // gets 10.8 units on the left and 21.6 on the right.
            var startImageLayout = new StackLayout
            {
                Children = { startImageOrderLabel },
                Padding = new Thickness(0.03 * Factory.DeviceInstance.ScreenLogicalWidth, 0, 0.06 * Factory.DeviceInstance.ScreenLogicalWidth, 0)
            };

            var startDateAndEventLabel = UIManager.BaseHintLabel();
            // The typed lambda bindings resolve against the HistoryItem assigned to this cell, so
            // the text updates when that item's properties change.
            startDateAndEventLabel.SetBinding(Label.TextProperty, (HistoryItem h) => h.DateAndEventString);

            var orderInfoLabel = UIManager.BaseTitleLabel();
            orderInfoLabel.TextColor = UIManager.FirstBaseFontColor;
            orderInfoLabel.HorizontalTextAlignment = TextAlignment.Start;
            orderInfoLabel.SetBinding(Label.TextProperty, (HistoryItem h) => h.OrderInfo);

            var photosInfoLabel = UIManager.BaseHintLabel();
            photosInfoLabel.SetBinding(Label.TextProperty, (HistoryItem h) => h.PhotosInfo);

            var valueInfoLabel = UIManager.BaseHintLabel();
            valueInfoLabel.SetBinding(Label.TextProperty, (HistoryItem h) => h.ValueInfo);

            // Photo count and value sit side by side on one line, 10 units apart, left-aligned
            // under the order text.
            var infoLayout = new StackLayout
            {
                Children = { photosInfoLabel, valueInfoLabel },
                Spacing = 10,
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Start
            };

            var startLine = new BoxView
            {
                BackgroundColor = UIManager.FirstBaseColor,
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            // Hiding the line on the first item avoids a divider above the top of the list.
            startLine.SetBinding(VisualElement.IsVisibleProperty, (HistoryItem h) => h.NotFirstOnTheList);

            // The Auto rows size to their content, while rows 1 and 5 always reserve 8 units above
            // and below the text block. The star column gives the text all remaining width after
            // the marker.
            Grid rootElement = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height =  new GridLength(8,GridUnitType.Absolute) },   
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height =  new GridLength(8,GridUnitType.Absolute) },
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                },
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10, 0, 10, 0),
                ColumnSpacing = 1,
                RowSpacing = 1,
            };

            // The row background comes from the item, so each entry can be colored individually.
            rootElement.SetBinding(VisualElement.BackgroundColorProperty, (HistoryItem h) => h.BackgroundColor);

            // On iOS nothing is placed in row 0, so that Auto row stays empty with no separator
            // drawn.
            if (Xamarin.Forms.Device.OS != TargetPlatform.iOS)
                rootElement.Children.AddWithSpan(startLine, 0, 0, 1, 2);
            rootElement.Children.AddWithSpan(startImageLayout, 0, 2, 3, 1);
            // These three labels go in column 1, in rows 2, 3 and 4 in turn.
            rootElement.Children.Add(startDateAndEventLabel, 1, 2);
            rootElement.Children.Add(orderInfoLabel, 1, 3);
            rootElement.Children.Add(infoLayout, 1, 4);

            View = rootElement;            
        }
    }
}
