/*
 * Hosts online payment for an order in an embedded web page and waits for the order's final
 * status. NavigationToStart builds the payment address from the shop token, the order Token and
 * the workstation language. A background thread started by the constructor polls the order's
 * PaymentStatus every five seconds; when the status leaves New and Pending, the thread runs
 * CompletedPaymentCommand on the main thread. That command either records the payment, sends the
 * e-mail and shows the finished view, or reports the rejection and returns to checkout.
 * DefaultBackAction stops the poller before leaving for checkout.
 */
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.Models;
using MobilePhotoKiosk.Views;
using MelnoLia.CosmosDb.Alvarix;
using Microsoft.Azure.Documents.Client;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace MobilePhotoKiosk.ViewModels
{
    public class PaymentViewModel : BaseViewModel
    {
        public static string ButtonTextPropertyName = "ButtonText";

        public String ButtonText {
            get
            {
                // The button always shows the localized Cancel text, whatever the payment state.
                return LocalLng.Base.Cancel;
            }
        }

        /// <summary>
        /// Order id, used in the payment address, as the key for status polling and when returning
        /// to checkout. Polling does nothing while it is empty or whitespace.
        /// </summary>
        public string Token { get; set; }

        public String OrderNumber { get; set; }

        public String CurrentUrl { get; set; }

        public Boolean AbortWatchingThread { get; set; }

        public delegate void WebNavigate(String url);
        public event WebNavigate OnWebNavigate;

        private Command completedPaymentCommand;
        private Boolean isCancelButtonActive;
        private Command cancelPaymentCommand;
        private Command helpPaymentCommand;

        private Thread watchingThread;
        private Boolean wasCompletedActionExecuted;

        /// <summary>
        /// The final status found by the poller. It is written on the background thread before the
        /// completion is queued, and read by CompletedPaymentCommand.
        /// </summary>
        private PaymentStatus paymentStatus;

        public PaymentViewModel()
        {
            Title = LocalLng.Online.Title;

            watchingThread = new Thread(watchPaymentStatus);
            watchingThread.Start();
        }

        private void watchPaymentStatus()
        {
            Boolean switchOn = false;

            for (;;)
            {
                if (AbortWatchingThread)
                    break;

                // Polls every five seconds. An abort raised during the sleep is caught by the flag
                // check after the loop.
                Thread.Sleep(5000);

                if (!String.IsNullOrWhiteSpace(Token))
                {
                    List<PaymentStatus> status;
                    try
                    {
                        // Looks up the order under the configured shop token and keeps only its
                        // payment status. No match gives an empty list, and the loop goes on.
                        status = CosmoManager.Client.Orders.Query(ConfigurationManager.Instance.ShopToken)
                            .Where(o => o.Id == Token)
                            .Select(o => o.PaymentStatus)
                            .ToList();
                    }
                    catch (Exception)
                    {
                        // A failed query is skipped and retried on the next pass, so a temporary
                        // error does not end the wait.
                        continue;
                    }

                    // New and Pending mean the payment is still open. Any other status, such as
                    // Paid or a rejection, is stored and ends the poll.
                    if (status.Count > 0 && (status[0] != PaymentStatus.New && status[0] != PaymentStatus.Pending))
                    {
                        paymentStatus = status[0];
                        switchOn = true;
                        break;
                    }
                }
            }

            // Completion navigates, so it runs on the main thread. It does not run at all if going
            // back aborted the poller.
            if (switchOn && !AbortWatchingThread)
                Device.BeginInvokeOnMainThread(() => { if (!wasCompletedActionExecuted) CompletedPaymentCommand.Execute(null); });
        }

        public void NavigationToStart()
        {
            Busy = true;
            OnWebNavigate?.Invoke(@"https://pay.shop-services.example?shop=" + ConfigurationManager.Instance.ShopToken + @"&id=" + Token + @"&lng=" + Basket.Instance.CurrentWorkstation.Language);
        }

        public void Navigation(WebNavigatingEventArgs args)
        {
            if (!String.IsNullOrWhiteSpace(args.Url) && args.Url.Contains("mobilepayonline://"))
            {
                args.Cancel = true;
                Busy = false;
            }
            else
            {
                Busy = true;
            }
        }

        public void Navigated(WebNavigatedEventArgs args)
        {
            Busy = false;
            this.CurrentUrl = args.Url;
        }

        public override void OnViewShow()
        {
            NavigationToStart();
            base.OnViewShow();
        }

        public override Task<bool> DefaultBackAction()
        {
            return Task.Factory.StartNew(() => {
                // Leaving is allowed only from the payment page itself, or when just one payment
                // method is configured. Otherwise Back reloads the payment start page instead of
                // leaving.
                if (!String.IsNullOrEmpty(CurrentUrl) && (CurrentUrl.Contains("pay.shop-services.example") || ConfigurationManager.Instance.Configuration.PaymentsCount == 1))
                {
                    AbortWatchingThread = true;

                    // Waiting out the poller, up to its five-second sleep, happens inside a task
                    // so the UI thread is not blocked. It also keeps a late completion from
                    // pushing a second view.
                    if (watchingThread.IsAlive)
                        watchingThread.Join();

                    Device.BeginInvokeOnMainThread(() => { onNavigationPushAsync(new CheckoutView(this.Token)); });
                }
                else
                {
                    Device.BeginInvokeOnMainThread(NavigationToStart);
                }

                return false;
            });
        }

        public Command CompletedPaymentCommand
        {
            get
            {
                return (completedPaymentCommand = completedPaymentCommand ?? new Command(async () => {
                    wasCompletedActionExecuted = true;

                    // Only Paid counts as success; every other final status takes the rejection
                    // path.
                    if (paymentStatus == PaymentStatus.Paid)
                    {
                        HistoryManager.Instance.NoticePayment(Token);

                        // The e-mail is awaited before the finished view, which shows OrderNumber,
                        // is pushed.
                        await ServerManager.Instance.SendEmail(Token, Basket.Instance.CurrentWorkstation.Language, Basket.Instance.CurrentWorkstation.GID);

                        onNavigationPushAsync(new FinishedPayableView(OrderNumber));
                    }
                    else
                    {
                        await ShowMessage(LocalLng.Payment.PaymentRejectedTitle, LocalLng.Payment.PaymentRejected);

                        onNavigationPushAsync(new CheckoutView(this.Token));
                    }
                }));
            }
        }
    }
}
