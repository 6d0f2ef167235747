/*
 * Drives an embedded payment page. Showing the view, or going back, raises OnWebNavigate with a
 * start address built from the shop token, Token and the workstation language. When a finished
 * navigation reaches a PaymentOK.aspx address, the payment is recorded, a confirmation email is
 * awaited, and the finished view is pushed with OrderNumber.
 */
using System;
using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.Models;
using Xamarin.Forms;

namespace MobilePhotoKiosk.ViewModels
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class PaymentViewModel : BaseViewModel
    {
        public delegate void WebNavigate(string url);

        public event WebNavigate OnWebNavigate;

        public static string ButtonTextPropertyName = "ButtonText";

        #region Constructor

        private Command successPaymentCommand;
        private bool isCancelButtonActive = false;
        private Command cancelPaymentCommand = null;
        private Command helpPaymentCommand = null;

        public PaymentViewModel()
        {
            this.Title = LocalLng.Online.Title;
        }

        #endregion

        #region Commands

        public void Navigation(WebNavigatingEventArgs args)
        {

            // Marks the model busy; only Navigated clears it again.
            this.Busy = true;
        }

        public void NavigationToStart()
        {
            this.Busy = true;
            OnWebNavigate?.Invoke("https://pay.payment-portal.example?shop=" + ConfigurationManager.Instance.ShopToken + "&id=" + Token + "&lng=" + Basket.Instance.CurrentWorkstation.Language);
        }

        public async void Navigated(WebNavigatedEventArgs args)
        {
            this.Busy = false;

            // Success is detected only by the address containing PaymentOK.aspx. Any other
            // finished page just clears Busy.
            if (args.Url.Contains("PaymentOK.aspx"))
            {
                HistoryManager.Instance.NoticePayment(this.Token);
                // This is awaited before the success command, so the finished view is pushed only
                // after the email call completes.
                await HelperClass.ServerManager.Instance.SendEmail(this.Token, Basket.Instance.CurrentWorkstation.Language, Basket.Instance.CurrentWorkstation.GID);
                this.SuccessPaymentCommand.Execute(null);
            }
        }

        public override void OnViewShow()
        {
            // Starts the payment page before the base show handling runs.
            this.NavigationToStart();
            base.OnViewShow();
        }

        #endregion

        #region Properties

        public string ButtonText
        {
            get
            {
#pragma warning disable CS0618 // Type or member is obsolete
                return LocalLng.Base.Cancel;
#pragma warning restore CS0618 // Type or member is obsolete
            }
        }

        public string Token { get; set; }

        public string OrderNumber { get; set; }

        #endregion
        /// <summary>
        /// The lambda runs on a worker task, so the page restart is queued onto the main thread.
        /// The task itself yields false.
        /// </summary>
        public override System.Threading.Tasks.Task<bool> DefaultBackAction()
        {
            return System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                Device.BeginInvokeOnMainThread(this.NavigationToStart);

                return false;
            });
        }

        #region Commands

        public Command SuccessPaymentCommand
        {
            get
            {
                // Created on first read and cached, so every read returns the same command.
                return this.successPaymentCommand ?? (this.successPaymentCommand = new Command(() =>
              {
                  this.onNavigationPushAsync(new Views.FinishedPayableView(this.OrderNumber));
              }));
            }
        }

        public Command CancelPaymentCommand
        {
            get
            {
                return this.cancelPaymentCommand ?? (this.cancelPaymentCommand = new Command(async () =>
                {
                    var no = true;
                    // If ShowQuestion returns no task, no stays true and nothing happens.
                    // Otherwise the model pops to root only when the awaited answer is false.
                    var mess = this.ShowQuestion(LocalLng.Online.CancelTitle, LocalLng.Online.CancelQuestion);
                    if (mess != null)
                    {
                        no = await mess;
                    }
                    if (!no)
                    {
                        this.onNavigationPopToRootAsync();
                    }
                }));
            }
        }

        #endregion

    }
}
