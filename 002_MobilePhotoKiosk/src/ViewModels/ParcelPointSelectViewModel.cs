/*
 * Lets the user pick a parcel pickup point in an embedded web page and turns the confirmed choice
 * into a ParcelPoint model. The view forwards web navigation events to Navigation and Navigated,
 * which record the loaded address in CurrentUrl. A background thread started by the constructor
 * polls that address, looks up the chosen point and then runs CompleteSelectionCommand on the main
 * thread to pop the page. Going back stops the poller first through AbortWatchingThread.
 */
using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.Models;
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
    public class ParcelPointSelectViewModel : BaseViewModel
    {
        public bool OnlyPayment { get; set; }

        public ParcelPointOperator Operator { get; set; }

        public MobilePhotoKiosk.Models.ParcelPoint Point { get; set; }

        public String PointID { get; set; }

        public String CurrentUrl { get; set; }

        /// <summary>
        /// Set on the UI side to stop the poller; it is read at the top of each loop pass and again
        /// before the completion is dispatched.
        /// </summary>
        public Boolean AbortWatchingThread { get; set; }

        public delegate void WebNavigate(String url);
        /// <summary>
        /// Raised with the address the hosting web view should load.
        /// </summary>
        public event WebNavigate OnWebNavigate;

        private Command completeSelectionCommand;
        private Boolean isCancelButtonActive;
        private Command cancelPaymentCommand;
        private Command helpPaymentCommand;

        private Thread watchingThread;
        /// <summary>
        /// Set by CompleteSelectionCommand so that the poller's queued call does not run the
        /// completion a second time.
        /// </summary>
        private Boolean wasCompletedActionExecuted;
        private bool showWebView;

        public ParcelPointSelectViewModel()
        {
            Title = LocalLng.ParcelPointSelect.Title;

            // The poller starts as soon as the view model exists, before any page is loaded. It
            // runs until a confirmation address is seen or the abort flag is set.
            watchingThread = new Thread(watchSelectedPoint);
            watchingThread.Start();
        }

        private void watchSelectedPoint()
        {
            Boolean switchOn = false;

            for (;;)
            {
                if (AbortWatchingThread)
                    break;

                // Polls twice a second. An abort set during the sleep is still honoured, because
                // the final dispatch checks the flag again.
                Thread.Sleep(500);

                if (!String.IsNullOrWhiteSpace(CurrentUrl) && CurrentUrl.Contains("https://shop-services.example/services/InpostPaczkomatySelected"))
                {
                    // The point ID is the last path segment: for an address ending in /ABC123,
                    // PointID becomes ABC123.
                    PointID = CurrentUrl.Substring(CurrentUrl.LastIndexOf("/") + 1);

                    List<AlvarixParcelPoint> points;
                    try
                    {
                        points = CosmoManager.Client.ParcelPoints.Query(Operator).Where(p => p.PointID == PointID).ToList();
                    }
                    catch (Exception)
                    {
                        // A failed lookup is treated as no match. Point then keeps its previous
                        // value, yet the selection still completes below.
                        points = new List<AlvarixParcelPoint>();
                    }

                    if (points.Any())
                    {
                        AlvarixParcelPoint point = points.First();

                        Point = new MobilePhotoKiosk.Models.ParcelPoint()
                        {
                            AddressLine1 = point.AddressLine1,
                            AddressLine2 = point.AddressLine2,
                            CountryIsoCode = point.CountryIsoCode,
                            Description = point.Description,
                            Location = point.Location,
                            Name = point.Name,
                            Operator = point.Operator,
                            PaymentAvailable = point.PaymentAvailable,
                            PointID = point.PointID
                        };
                    }

                    // The first confirmation address ends the loop, whether or not a matching
                    // point was found.
                    switchOn = true;

                    break;
                }
            }

            // Completion navigates, so it is marshalled to the main thread. It is skipped when
            // going back aborted the poller, and the flag check inside prevents a second run.
            if (switchOn && !AbortWatchingThread)
                Device.BeginInvokeOnMainThread(() => {
                    if (!wasCompletedActionExecuted)
                        CompleteSelectionCommand.Execute(null);
                });
        }

        public void NavigationToStart(bool onlyPayment)
        {
            Busy = true;
            ShowWebView = true;

            // onlyPayment chooses the payment-option page instead of the full point picker.
            OnWebNavigate?.Invoke(onlyPayment ? "https://shop-services.example/Services/InpostPaczkomaty/PaymentOption" : "https://shop-services.example/Services/InpostPaczkomaty");
        }

        public void Navigation(WebNavigatingEventArgs args)
        {
            Busy = true;
        }

        public void Navigated(WebNavigatedEventArgs args)
        {
            Busy = false;
            this.CurrentUrl = args.Url;

            if (!String.IsNullOrWhiteSpace(CurrentUrl) && CurrentUrl.Contains("https://shop-services.example/services/InpostPaczkomatySelected"))
            {
                // Once the confirmation page loads, the web view is hidden and the busy indicator
                // stays on until the poller completes the selection, within about half a second.
                ShowWebView = false;
                Busy = true;
            }
        }

        public override void OnViewShow()
        {
            NavigationToStart(OnlyPayment);
            base.OnViewShow();
        }

        public bool ShowWebView
        {
            get { return showWebView; }
            set
            {
                Set(ref showWebView, value);
            }
        }
        public override Task<bool> DefaultBackAction()
        {
            return Task.Factory.StartNew(() => {
                AbortWatchingThread = true;

                // Joining waits out the current sleep of at most 500 ms, so the poller cannot fire
                // the completion after the page has been popped. The wait runs inside a task to
                // keep it off the UI thread.
                if (watchingThread.IsAlive)
                    watchingThread.Join();

                Device.BeginInvokeOnMainThread(onNavigationPopAsync);

                return false;
            });
        }

        public Command CompleteSelectionCommand
        {
            get
            {
                // Created once and cached. It only flags completion and pops the page, leaving
                // Point and PointID as the poller set them.
                return (completeSelectionCommand = completeSelectionCommand ?? new Command(async () => {
                    wasCompletedActionExecuted = true;

                    Device.BeginInvokeOnMainThread(onNavigationPopAsync);
                }));
            }
        }
    }
}
