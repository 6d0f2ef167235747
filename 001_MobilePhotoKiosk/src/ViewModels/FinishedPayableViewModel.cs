/*
 * Order complete screen model: the order number, the amount still to pay when the order was not
 * paid online, and the next order, which empties the basket and returns to the product list.
 */
using System.Linq;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.Models;
using Xamarin.Forms;

namespace MobilePhotoKiosk.ViewModels
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class FinishedPayableViewModel : BaseViewModel
    {
        public static string OrderNumberPropertyName = "OrderNumber";
        public static string OkImageSourcePropertyName = "OkImageSource";
        public static string OrderNumberBackgroundPropertyName = "OrderNumberBackground";
        public static string DescriptionPropertyName = "Description";
        public static string SecondDescriptionPropertyName = "SecondDescription";
        public static string NextButtonPropertyName = "NextButton";

        public FinishedPayableViewModel()
        {
            Title = LocalLng.FinishedP.Title;
        }

        /// <summary>
        /// Set from outside; SecondDescription depends on it and looks the order up in the history
        /// each time it is read.
        /// </summary>
        private string orderNumber;
        public string OrderNumber
        {
            get { return orderNumber; }
            set { Set(ref orderNumber, value, OrderNumberPropertyName); }
        }

        public ImageSource OkImageSource => ImageSourceManager.GetImageSource("OKIcon.png");

        public ImageSource OrderNumberBackground => ImageSourceManager.GetImageSource("formFieldBackgrWhite.png");

        public string Description => LocalLng.FinishedP.ThanksForUsing;

        [MelnoLia.Forms.DependsOn(nameof(OrderNumber))]
        public string SecondDescription
        {
            get
            {
                // LastOrDefault takes the newest history entry with this id; with no entry, or
                // when it was paid online, only the plain contact text is shown.
                var order = HistoryManager.Instance.Items.LastOrDefault(i => i.OrderId == OrderNumber);
                if (order == null || order.WasPayedOnline)
                    return LocalLng.FinishedP.PleaseContact;
                // An unpaid order puts its value with currency into the text, so the customer
                // knows what to pay.
                return string.Format(LocalLng.FinishedP.PleaseContactWithPayment, order.ValueWithCurrency);
            }
        }

        public string NextButton => LocalLng.FinishedP.NextPrintsButton;

        private Command nextCommand;
        public Command NextCommand => nextCommand ?? (nextCommand = new Command(() =>
        {
            // The basket is emptied before popping, so the product list and its basket icon start
            // empty for the next order.
            Basket.Instance.Clear();
            onNavigationPopToViewAsync();
        }));
    }
}
