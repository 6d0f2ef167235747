/*
 * Basket screen model: the visible basket lines with +/- and remove, the total and the longest
 * realization time. Send asks about the minimum order value and about fees that more photos would
 * remove, checks that the workstation can be reached, then opens the checkout. Add product goes
 * back to the root product list.
 */
using System;
using System.Linq;
using MelnoLia.Forms;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.Models;
using MobilePhotoKiosk.Views;
using Xamarin.Forms;

namespace MobilePhotoKiosk.ViewModels
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class BasketPreviewViewModel : BaseViewModel
    {
        /// <summary>
        /// Raised on every OnViewShow, after the list and totals have been refreshed and before the
        /// base handling runs.
        /// </summary>
        public event EventHandler FinishInitialize;

        public static string TotalPriceInfoPropertyName = "TotalPriceInfo";
        public static string RealizationTimeInfoPropertyName = "RealizationTimeInfo";
        public static string BasketsItemPropertyName = "BasketsItem";
        public static string SendButtonTextPropertyName = "SendButtonText";
        public static string SendCommandCanExecutePropertyName = "SendCommandCanExecute";
        public static string AddPhotosButtonTextPropertyName = "AddPhotosButtonText";
        public static string AddPhotosCanExecutePropertyName = "AddPhotosCanExecute";

        public BasketPreviewViewModel()
        {
            Title = LocalLng.Basket.Title;
        }

        public string AcceptQuestionButton => LocalLng.Basket.OrderIt;
        public string CancelQuestionButton => LocalLng.Basket.ContinueOrder;

        /// <summary>
        /// Marked as depending on BasketsItem, whose change refresh() raises after every basket
        /// edit; a total of 12.5 in EUR shows as 12.50 EUR.
        /// </summary>
        [DependsOn(nameof(BasketsItem))]
        public string TotalPriceInfo => $"{Basket.Instance.GetTotalPrice():f2} {Basket.Instance.GetCurrency()}";

        [DependsOn(nameof(BasketsItem))]
        public ImageSource RealizationTimeInfo => Basket.Instance.GetMaxRealizationTime();

        public TrulyObservableCollection<BasketItem> BasketsItem => Basket.Instance.ReadyBasketItems;

        public string SendButtonText => LocalLng.Basket.SendButton;

        /// <summary>
        /// SendCommand checks this itself as well, so a tap that slips through while disabled does
        /// nothing.
        /// </summary>
        [DependsOn(nameof(Busy), nameof(BasketsItem))]
        public bool SendCommandCanExecute => !Busy && Basket.Instance.GetTotalQuantity() > 0;

        public string AddPhotosButtonText => LocalLng.Basket.AddPhotosButton;

        [DependsOn(nameof(Busy))]
        public bool AddPhotosCanExecute => !Busy;

        private Command sendCommand;
        public Command SendCommand => sendCommand ?? (sendCommand = new Command(async () =>
        {
            if (!SendCommandCanExecute)
                return;
            var workstation = Basket.Instance.CurrentWorkstation;
            var currency = Basket.Instance.GetCurrency();
            // For example, a minimum of 20.00 with a total of 14.50 gives 5.50 and a question; a
            // total at or above the minimum gives zero or less and no question, and declining
            // stops the send.
            var missingValue = workstation.MinimalOrderValue - Basket.Instance.GetTotalPrice();
            if (missingValue > 0 && !await ask(LocalLng.Basket.MinimalOrderTitle, string.Format(LocalLng.Basket.MinimalOrderQuestion, $"{workstation.MinimalOrderValue:f2} {currency}", $"{missingValue:f2} {currency}")))
                return;
            // One question per visible fee element whose product is removed once its minimum is
            // reached and whose minimum is positive; declining any of them cancels the send.
            foreach (var fee in Basket.Instance.GetAllNonPhotosElement().Where(e => !e.HideInBasket && e.Product.RemoveObligatoryIfMinimumReached && e.Product.MinimalOrderValue > 0))
            {
                // Measured against photos only, so a fee minimum of 30.00 with 22.40 of photos
                // reports 7.60 lacking.
                var lacking = fee.Product.MinimalOrderValue - Basket.Instance.GetTotalPriceForOnlyPhotoElements();
                if (!await ask(LocalLng.Basket.MinimalOrderTitle, string.Format(LocalLng.Basket.RemoveObligatoryElement, fee.Product.Name, $"{lacking:f2} {currency}")))
                    return;
            }
            // Reachability is checked only after all questions were accepted, right before the
            // checkout view is pushed.
            if (!NetworkHelper.IsConnectedToDestinationNetwork())
            {
                // A local workstation names its WiFi network in the message; a remote one uses a
                // fixed text.
                await ShowMessage(LocalLng.Basket.CommunicationProblemTitle, workstation.IsLocal ? string.Format(LocalLng.Basket.UnableToConnectLocalFtp, workstation.LocalWiFiSid) : (string)LocalLng.Basket.UnableToConnectRemoteFtp);
                return;
            }
            onNavigationPushAsync(new CheckoutView());
        }));

        private Command addPhotosCommand;
        public Command AddPhotosCommand => addPhotosCommand ?? (addPhotosCommand = new Command(() =>
        {
            if (AddPhotosCanExecute)
                onNavigationPopToViewAsync();
        }));

        private Command<BasketItem> removeCommand;
        /// <summary>
        /// Each basket edit is followed by refresh(), so the list, the total, the time and the
        /// header basket icon all update together.
        /// </summary>
        public Command<BasketItem> RemoveCommand => removeCommand ?? (removeCommand = new Command<BasketItem>(item =>
        {
            Basket.Instance.Remove(item);
            refresh();
        }));

        private Command<BasketItem> addQuantityCommand;
        public Command<BasketItem> AddQuantityCommand => addQuantityCommand ?? (addQuantityCommand = new Command<BasketItem>(item =>
        {
            Basket.Instance.AddQuantity(item);
            refresh();
        }));

        private Command<BasketItem> subQuantityCommand;
        public Command<BasketItem> SubQuantityCommand => subQuantityCommand ?? (subQuantityCommand = new Command<BasketItem>(item =>
        {
            Basket.Instance.SubQuantity(item);
            refresh();
        }));

        /// <summary>
        /// A null question means no page is listening, and that counts as yes so sending goes on
        /// without dialogs.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> ask(string title, string message)
        {
            var question = ShowQuestion(title, message);
            return question == null || await question;
        }

        private void refresh()
        {
            // Raising BasketsItem also updates TotalPriceInfo, RealizationTimeInfo and
            // SendCommandCanExecute, which depend on it.
            RaisePropertyChanged(BasketsItemPropertyName);
            RefreshBasketInfo();
        }

        public override void OnViewShow()
        {
            // Order matters: the data is refreshed first, so FinishInitialize handlers and the
            // base logic see current totals.
            refresh();
            FinishInitialize?.Invoke(this, EventArgs.Empty);
            base.OnViewShow();
        }
    }
}
