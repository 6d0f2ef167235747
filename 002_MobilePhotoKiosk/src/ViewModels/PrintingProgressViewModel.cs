/*
 * Submits the current basket as a print order. StartTransfer runs on the UI thread and awaits
 * UploadAsync, whose body runs as a background task. That task builds an AlvarixOrder from the basket
 * and workstation and registers it in Cosmos DB. It then uploads photos, generated job files and
 * summaries either to an Azure blob container or over FTP, and finally records the license, email,
 * coupon and order history. Progress flows back through a Progress instance to
 * progress_ProgressChanged, which feeds the bound properties. The Cancel flag, set by
 * CancelCommand or the back action, is checked between files, and the order, log, token and
 * success flags live in fields shared by these methods.
 */
namespace MobilePhotoKiosk.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Xml;
    using Microsoft.Azure.Documents.Client;
    using Microsoft.WindowsAzure.Storage;
    using Microsoft.WindowsAzure.Storage.Blob;
    using MobilePhotoKiosk.HelperClass;
    using MobilePhotoKiosk.Languages;
    using MobilePhotoKiosk.Models;
    using MelnoLia.CosmosDb.Helpers;
    using MelnoLia.CosmosDb.Alvarix;
    using MelnoLia.Forms;
    using MelnoLia.Platform.Core;
    using Platform.Service.CommandService;
    using OutputType = MelnoLia.CosmosDb.Alvarix.OutputType;
    using DeliveryMethod = MelnoLia.CosmosDb.Alvarix.DeliveryMethod;
    using Views;
    using Xamarin.Forms;

    /// <summary>
    /// <see cref="PrintingProgressViewModel"/>
    /// </summary>
    public class PrintingProgressViewModel : BaseViewModel, IDisposable
    {
        /// <summary>
        /// <see cref="PrintingProgressViewModel"/>
        /// </summary>
        public PrintingProgressViewModel()
        {
            // Fills the localized title, wait text and cancel caption. TransferInProgress starts
            // true, so CancelCommandCanExecute, and with it the back action, allows cancelling
            // even before StartTransfer runs.
            this.Title = LocalLng.Printing.PrintingTitle;
            this.Description = LocalLng.Printing.PleaseWait;
            this.CancelButton = LocalLng.Printing.CancelButton;
            this.TransferInProgress = true;
        }

        /// <summary>
        /// Occurs when start transfer.
        /// </summary>
        public async void StartTransfer()
        {
            // Resets the run flags. Cancel and NoFilesInOrder must start false, or the upload
            // loops would return at once and a stale empty-order message could show.
            // IsPreparationProcess stays true until the first per-file progress report clears it.
            this.Cancel = false;
            this.NoFilesInOrder = false;
            this.TransferInProgress = true;
            this.IsPreparationProcess = true;

            bool success = false;
            try
            {
                // The continuation of UploadAsync returns false only when the background work
                // faulted. A run stopped by Cancel still yields true, so Cancel, not this value,
                // decides the navigation below. The catch covers anything thrown before the
                // continuation runs.
                success = await this.UploadAsync();
            }
            catch
            {
                success = false;
            }

            // lastException is filled by the continuation from the fault, so a failure without it
            // shows no message. Setting Cancel here sends the failed run down the cancel path
            // below, which pops the page instead of navigating on.
            if (!success && this.lastException != null)
            {
                this.Cancel = true;
                // The message shown is the exception text plus its inner exception text, if there
                // is one, joined on a new line with an INNER: prefix.
                string errorText = this.lastException.Message;
                if (this.lastException.InnerException != null)
                {
                    errorText += "\r\nINNER:" + this.lastException.InnerException.Message;
                }

                // An empty basket raises an exception whose message is already the localized
                // no-photo text. That text is shown as is instead of being wrapped in the generic
                // upload-problem format.
                if (this.NoFilesInOrder)
                {
                    await this.ShowMessage(LocalLng.Printing.UploadProblemTitle, errorText);
                }
                else
                {
                    await this.ShowMessage(LocalLng.Printing.UploadProblemTitle, string.Format(LocalLng.Printing.UploadProblemMessage, errorText));
                }
            }

            // Final cleaning of senddata and filecount
            foreach (BasketItem basketItem in Basket.Instance.ReadyBasketItems)
            {
                // Every ready basket item is told whether the run ended cancelled or failed, after
                // MarkAsSent was called during upload for each photo that got sent.
                basketItem.FinalizeSendQuantity(this.Cancel);
            }

            // Cancelled and failed runs both go back one page, and this screen offers no retry.
            if (this.Cancel)
            {
                this.onNavigationPopAsync();
            }
            else
            {
                // Clearing TransferInProgress turns CancelCommandCanExecute off, so the back
                // action can no longer abort an order that is now registered.
                this.TransferInProgress = false;

                // registerSuccess is set only when Orders.Create succeeded within three tries, or
                // it is forced true in demo runs. Without it no order exists, so the user is sent
                // back instead of on to payment or confirmation.
                if (!this.registerSuccess)
                {
                    await this.ShowMessage(LocalLng.Printing.TotalProblemTitle, LocalLng.Printing.TotalProblemMessage);
                    this.onNavigationPopAsync();
                    return;
                }

                // RemoveZeros runs only after a registered order, so the basket is left untouched
                // on the failure paths above.
                Basket.Instance.RemoveZeros();

                // uploadSuccess without fullSuccess means the files and the license step finished
                // but the final order update did not. The user is warned yet still moves on,
                // because the order exists.
                if (!this.fullSuccess && this.uploadSuccess)
                {
                    await this.ShowMessage(LocalLng.Printing.FinishingProblemTitle, LocalLng.Printing.FinishingProblemMessage);
                }

                // The next view is chosen with orderToken and orderNumber, both set during
                // UploadAsync.
                this.NavigateToNextViewDependOnOrder();
            }
        }

        /// <summary>
        /// Navigate to next view
        /// </summary>
        public void NavigateToNextViewDependOnOrder()
        {
            // Online payment needs the order id from the database as its token. When payment is
            // not online, or the token is blank, the confirmation view is shown with the order
            // number alone. Demo runs carry a fixed non-blank token, so demo online orders also
            // reach PaymentView.
            if (Basket.Instance.ContactDetails.HasOnlinePayment && !string.IsNullOrWhiteSpace(this.orderToken))
            {
                this.onNavigationPushAsync(new PaymentView(this.orderToken, this.orderNumber));
            }
            else
            {
                this.onNavigationPushAsync(new FinishedPayableView(this.orderNumber));
            }
        }

        /// <summary>
        /// Default back button action.
        /// </summary>
        /// <returns>If true then back button action should work on application.</returns>
        public override Task<bool> DefaultBackAction()
        {
            // Back is refused while no transfer runs or while the base view model is removing the
            // view behind. In that case a started task returns false.
            if (!this.CancelCommandCanExecute)
            {
                return Task<bool>.Factory.StartNew(() =>
                {
                    return false;
                });
            }

            // Setting Cancel stops UploadAsync at its next per-file check, and the file already
            // being sent finishes first.
            lock (this.orderLock)
            {
                // Once the final order update has begun, back is refused as above.
                if (this.finalizingOrder)
                {
                    return Task.FromResult(false);
                }

                this.Cancel = true;
            }
            // Only a registered real order has a database record to mark as aborted, because
            // orderToken is set after Orders.Create; demo and beta runs never write one.
            // RunInDemoMode still holds this run's value, because the continuation resets it only
            // when the task ends.
            if (!string.IsNullOrWhiteSpace(this.orderToken) && !RunMode.RunInDemoMode && !RunMode.BetaMode)
            {
                // Files still waiting are flagged as cancelled, so the stored order shows which
                // files never arrived. Files already transferred keep their status.
                this.orderSummary.OrderStatus = OrderStatus.Aborted;
                foreach (var transferingFiles in this.orderSummary.GetAllFiles(true).Where(f => f.TransferStatus == TransferStatus.ReadyForTransfer))
                {
                    transferingFiles.TransferStatus = TransferStatus.TransferingCanceled;
                }

                // The Replace call blocks, so it runs on a pool thread, and the returned true lets
                // the back navigation go ahead. Any exception from Replace ends up in the returned
                // task.
                return Task<bool>.Factory.StartNew(() =>
                {
                    CosmoManager.Client.Orders.Replace(this.orderSummary);
                    return true;
                });
            }

            return base.DefaultBackAction();
        }

        /// <summary>
        /// Property Description
        /// </summary>
        public static string DescriptionPropertyName = "Description";

        /// <summary>
        /// Property IsPreparationProcess
        /// </summary>
        public static string IsPreparationProcessPropertyName = "IsPreparationProcess";

        /// <summary>
        /// Property CancelButton
        /// </summary>
        public static string CancelButtonPropertyName = "CancelButton";

        /// <summary>
        /// Property CancelCommandCanExecute
        /// </summary>
        public static string CancelCommandCanExecutePropertyName = "CancelCommandCanExecute";

        /// <summary>
        /// Property CurrentProgressInfo
        /// </summary>
        public static string CurrentProgressInfoPropertyName = "CurrentProgressInfo";

        /// <summary>
        /// Property TransferInProgress
        /// </summary>
        public static string TransferInProgressPropertyName = "TransferInProgress";

        /// <summary>
        /// Property TotalProgressInfo
        /// </summary>
        public static string TotalProgressInfoPropertyName = "TotalProgressInfo";

        /// <summary>
        /// Property CurrentFileProgress
        /// </summary>
        public static string CurrentFileProgressPropertyName = "CurrentFileProgress";

        /// <summary>
        /// Property CurrentFileTextProgress
        /// </summary>
        public static string CurrentFileTextProgressPropertyName = "CurrentFileTextProgress";

        /// <summary>
        /// Gets or sets Current progress type.
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                // Each setter passes the backing field, the new value and the matching
                // *PropertyName constant to the base Set helper. Each constant holds exactly its
                // property's name.
                this.Set(ref this.description, value, DescriptionPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets Button text for cancel proccess.
        /// </summary>
        public string CancelButton
        {
            get
            {
                return this.cancelButton;
            }

            set
            {
                this.Set(ref this.cancelButton, value, CancelButtonPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets total progress info
        /// </summary>
        public string TotalProgressInfo
        {
            get
            {
                return this.totalProgressInfo;
            }

            set
            {
                this.Set(ref this.totalProgressInfo, value, TotalProgressInfoPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether TransferInProgress.
        /// </summary>
        public bool TransferInProgress
        {
            get
            {
                return this.transferInProgress;
            }

            set
            {
                this.Set(ref this.transferInProgress, value, TransferInProgressPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsPreparationProcess.
        /// </summary>
        public bool IsPreparationProcess
        {
            get
            {
                return this.isPreparationProcess;
            }

            set
            {
                this.Set(ref this.isPreparationProcess, value, IsPreparationProcessPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets CurrentFileProcess.
        /// </summary>
        public double CurrentFileProgress
        {
            get
            {
                return this.currentFileProgress;
            }

            set
            {
                this.Set(ref this.currentFileProgress, value, CurrentFileProgressPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets CurrentFileTextProgress.
        /// </summary>
        public string CurrentFileTextProgress
        {
            get
            {
                return this.currentFileTextProgress;
            }

            set
            {
                this.Set(ref this.currentFileTextProgress, value, CurrentFileTextProgressPropertyName);
            }
        }

        /// <summary>
        /// Gets a value indicating whether Cancel.
        /// </summary>
        public bool Cancel { get; private set; }

        /// <summary>
        /// Gets a value indicating whether NoFilesInOrder.
        /// </summary>
        public bool NoFilesInOrder { get; private set; }

        /// <summary>
        /// Gets a value indicating whether CancelCommandCanExecute.
        /// </summary>
        [DependsOn(nameof(TransferInProgress), "RemoveViewBehindAfterShown")]
        public bool CancelCommandCanExecute
        {
            get
            {
                // Cancel is offered only while a transfer runs and the base view model is not
                // removing the view behind. The DependsOn attribute lists the names this value is
                // derived from.
                return this.TransferInProgress && !this.RemoveViewBehindAfterShownInProgress;
            }
        }

        /// <summary>
        /// Gets CancelCommand.
        /// </summary>
        public Command CancelCommand
        {
            get
            {
                return this.cancelCommand ?? (this.cancelCommand = new Command(() =>
                {
                    // The command only raises the flag. UploadAsync checks it at the start of each
                    // photo or file iteration, never in the middle of a stream and never during
                    // order registration.
                    this.Cancel = true;
                }));
            }
        }

        /// <summary>
        /// Gets BackToRootCommand.
        /// </summary>
        public Command BackToRootCommand
        {
            get
            {
                return this.backToRootCommand ?? (this.backToRootCommand = new Command(() =>
                {
                    // Pops to the root page without touching the order or the Cancel flag.
                    this.onNavigationPopToRootAsync();
                }));
            }
        }

        /// <summary>
        /// Collect and send all files from current basket order to remote printing system.
        /// </summary>
        /// <returns>Success status.</returns>
        private Task<bool> UploadAsync()
        {
            // Progress captures the synchronization context of the thread that creates it, which
            // is the UI thread when StartTransfer calls this method. progress_ProgressChanged
            // therefore runs there and may set bound properties, and reports from the background
            // task are posted rather than run inline.
            Progress<FileStreamProgressStatus> progress = new Progress<FileStreamProgressStatus>();
            progress.ProgressChanged += this.progress_ProgressChanged;
            this.Busy = false;

            // The connectivity checker is paused for the whole run. It is resumed only in the
            // continuation, on both the success path and the fault path.
            ServerConnectivityChecker.Current.Pause = true;

            // StartNew runs the work on a pool thread, so the many blocking Wait calls below do
            // not freeze the UI. Returning false means a loop saw Cancel, while an exception
            // faults the task for the continuation.
            return Task<bool>.Factory.StartNew(() =>
            {
                // currentFile counts file entries through one upload loop and is captured by the
                // stream progress delegate. Starting at -1 makes the first ++ give index 0, which
                // is shown as file 1.
                int currentFile = -1;

                try
                {
                    // && binds tighter than ||. Demo mode is therefore on when the destination IP
                    // is non-empty and contains the loopback address, or when BetaMode is on. The
                    // flag is static and is set back to false by the continuation.
                    RunMode.RunInDemoMode = !string.IsNullOrWhiteSpace(Basket.Instance.CurrentWorkstation.DestinationIp) && Basket.Instance.CurrentWorkstation.DestinationIp.Contains("127.0.0.1") || RunMode.BetaMode;
                    // orderStopwatch and the three service stopwatches are started and stopped
                    // around each call, so Elapsed sums the time spent per service.
                    // refreshStopwatches copies these totals into the progress log.
                    this.orderStopwatch.Start();
                    StringBuilder dlsStringBuilder = new StringBuilder();
                    StringBuilder mindStringBuilder = new StringBuilder();
                    // redirectFileFolders holds the generated text files (job marks,
                    // Condition.txt, End.txt) keyed by their final destination path. Keying by
                    // path means one job's mark file is added only once.
                    Dictionary<string, MetaData> redirectFileFolders = new Dictionary<string, MetaData>();
                    // photoNames and generatedNames are both keyed by local photo path, so a photo
                    // used in several basket items maps to one blob. generatedNames gives the blob
                    // name and photoNames gives the full blob URI.
                    Dictionary<string, string> photoNames = new Dictionary<string, string>();
                    Dictionary<string, string> generatedNames = new Dictionary<string, string>();
                    Dictionary<OrderFile, BasketItem> fileItems = new Dictionary<OrderFile, BasketItem>();
                    MetaData htmlRedirectFile = new MetaData();

                    // True sends everything to an Azure blob container through a SAS; false sends
                    // it to the workstation's FTP destination. The choice also decides the
                    // StorageType and the folders used for the generated files.
                    bool isMelnoLiaTransfer = Basket.Instance.CurrentWorkstation.IsMelnoLiaHosted;

                    // save order info to database
                    this.orderSummary = new AlvarixOrder();
                    // Address fields are copied only for shipped orders, and own pickup stores
                    // empty strings instead.
                    this.orderSummary.Customer = new CustomerData
                    {
                        FirstName = Basket.Instance.ContactDetails.FirstName,
                        LastName = Basket.Instance.ContactDetails.LastName,
                        Address = Basket.Instance.ContactDetails.HasShipment ? Basket.Instance.ContactDetails.Address : string.Empty,
                        PostCode = Basket.Instance.ContactDetails.HasShipment ? Basket.Instance.ContactDetails.PostCode : string.Empty,
                        City = Basket.Instance.ContactDetails.HasShipment ? Basket.Instance.ContactDetails.City : string.Empty,
                        Country = Basket.Instance.ContactDetails.HasShipment ? Basket.Instance.ContactDetails.Country : string.Empty,
                        CountryIsoCode = MobilePhotoKiosk.HelperClass.CountryHelper.TwoLetterIsoCountryCode,
                        Email = Basket.Instance.ContactDetails.Email,
                        Phone = Basket.Instance.ContactDetails.Phone,
                        EmailConsentToCommercial = Basket.Instance.ContactDetails.CommercialAgree
                    };
                    this.orderSummary.SalesChannel = new SalesChannel
                    {
                        SalesChannelId = Basket.Instance.CurrentWorkstation.GID,
                        Name = Basket.Instance.CurrentWorkstation.Name,
                        Email = Basket.Instance.CurrentWorkstation.Email,
                        Address = Basket.Instance.CurrentWorkstation.Address,
                        City = Basket.Instance.CurrentWorkstation.City,
                        CompanyName = Basket.Instance.CurrentWorkstation.CompanyName,
                        Country = Basket.Instance.CurrentWorkstation.Country,
                        CountryIsoCode = Basket.Instance.CurrentWorkstation.CountryIsoCode,
                        Phone = Basket.Instance.CurrentWorkstation.Phone,
                        PostCode = Basket.Instance.CurrentWorkstation.PostCode,
                        VatID = Basket.Instance.CurrentWorkstation.VatId
                    };
                    this.orderSummary.ShopNumber = ConfigurationManager.Instance.Configuration.Id;
                    this.orderSummary.OrderDate = DateTime.Now;
                    this.orderSummary.HardwareId = MobilePhotoKiosk.HelperClass.Factory.DeviceInstance.DeviceId();
                    this.orderSummary.Comments = Basket.Instance.ContactDetails.Comments;

                    this.orderSummary.Language = Basket.Instance.CurrentWorkstation.WorkstationLng;
                    this.orderSummary.VatRate = Basket.Instance.CurrentWorkstation.VatRate;
                    // The calculated coupon discount is rounded to two places with decimal
                    // Math.Round's default round-to-even rule. For example, 12.345 becomes 12.34
                    // and 12.355 becomes 12.36. With no coupon the discount is zero.
                    this.orderSummary.DiscountValue = Basket.Instance.CurrentCouponCode != null ? Math.Round(Basket.Instance.CurrentCouponCode.CalculatedDiscountValue, 2) : 0M;
                    if (Basket.Instance.CurrentCouponCode != null)
                    {
                        this.orderSummary.Coupon = new Coupon
                        {
                            Code = Basket.Instance.CurrentCouponCode.Code,
                            DiscountPercent = Basket.Instance.CurrentCouponCode.DiscountPercent,
                            DiscountValue = Basket.Instance.CurrentCouponCode.DiscountValue,
                            Id = Basket.Instance.CurrentCouponCode.Id,
                            MinimumOrderValue = Basket.Instance.CurrentCouponCode.MinimumOrderValue,
                            ProductGroupID = Basket.Instance.CurrentCouponCode.ProductGroupID,
                            ProductID = Basket.Instance.CurrentCouponCode.ProductID,
                            StartDate = new System.DateTimeOffset(Basket.Instance.CurrentCouponCode.StartDate.DateTime),
                            UsageCounter = Basket.Instance.CurrentCouponCode.UsageCounter,
                            UsageLimit = Basket.Instance.CurrentCouponCode.UsageLimit,
                            WorkStationID = Basket.Instance.CurrentCouponCode.WorkStationID,
                        };

                        // ValidToDate is nullable and is copied only when present. Both dates are
                        // rebuilt from the DateTime part, which has Unspecified kind, so the new
                        // DateTimeOffset takes the device's local offset in place of the original
                        // one.
                        if (Basket.Instance.CurrentCouponCode.ValidToDate != null)
                        {
                            this.orderSummary.Coupon.ValidToDate = new System.DateTimeOffset(Basket.Instance.CurrentCouponCode.ValidToDate.Value.DateTime);
                        }
                    }

                    // Online payment takes precedence. Otherwise a shipped order pays on delivery,
                    // and anything else pays at the cash desk, so online payment with shipment
                    // still gives Online.
                    this.orderSummary.PaymentMethod = Basket.Instance.ContactDetails.HasOnlinePayment ? PaymentMethod.Online : Basket.Instance.ContactDetails.HasShipment ? PaymentMethod.OnDelivery : PaymentMethod.CashDesk;
                    // A shipped order uses ParcelPoint when that delivery type was chosen and
                    // Courier otherwise, while an unshipped order is Own. Only ParcelPoint copies
                    // the last chosen parcel point.
                    this.orderSummary.DeliveryMethod = Basket.Instance.ContactDetails.HasShipment ? (Basket.Instance.ContactDetails.DeliveryMethodType == Delivery.Types.ParcelPoint ? DeliveryMethod.ParcelPoint : DeliveryMethod.Courier) : DeliveryMethod.Own;
                    if (this.orderSummary.DeliveryMethod == DeliveryMethod.ParcelPoint)
                    {
                        this.orderSummary.DeliveryParcelPoint = Basket.Instance.LastParcelPoint.ConvertTo();
                    }

                    // Own delivery stores no provider. The delivery cost is copied in every case.
                    this.orderSummary.DeliveryProvider = this.orderSummary.DeliveryMethod == DeliveryMethod.Own ? null : Basket.Instance.ContactDetails.DeliveryProvider;
                    this.orderSummary.DeliveryCost = Basket.Instance.ContactDetails.DeliveryCost;

                    this.orderSummary.CurrencySymbol = Basket.Instance.CurrentWorkstation.CurrencySymbol;
                    // A configuration without a currency code falls back to a fixed code.
                    this.orderSummary.CurrencyCode = ConfigurationManager.Instance.Configuration.CurrencyCode ?? "PLN";
                    // Hosted workstations get AZURE; otherwise a local workstation gets DLSLocal
                    // and any other gets DLS. The progress log below takes this value, so it must
                    // be set first.
                    this.orderSummary.Storage = isMelnoLiaTransfer ? StorageType.AZURE : Basket.Instance.CurrentWorkstation.IsLocal ? StorageType.DLSLocal : StorageType.DLS;
                    this.orderSummary.PaymentStatus = PaymentStatus.Unpaid;
                    this.orderSummary.OrderStatus = OrderStatus.InProgress;
                    this.orderSummary.Brand = AlvarixBrandInfo.FromApkId(App.ApkId).Brand;

                    Product dlsProduct = null;
                    // missingValue is how far the basket total falls short of the workstation
                    // minimum. For example, a minimum of 20.00 and a total of 15.50 give 4.50,
                    // charged under the base-charge title. A total at or above the minimum adds no
                    // base charge.
                    decimal missingValue = Basket.Instance.CurrentWorkstation.MinimalOrderValue - Basket.Instance.GetTotalPrice();
                    string baseChargeTitle = string.Empty;
                    decimal baseChargeValue = 0;
                    if (missingValue > 0)
                    {
                        baseChargeTitle = LocalLng.Printing.MinimumOrderValueBaseCharge;
                        baseChargeValue = missingValue;
                    }

                    // Visible non-photo elements are folded into the same base charge: their names
                    // are comma-joined and quantity times local price is added. Continuing the
                    // example, a service at 3.00 with quantity 2 makes the value 10.50, and the
                    // title becomes the base-charge text followed by the service name.
                    foreach (var serviceElement in Basket.Instance.GetAllNonPhotosElement().Where(e => !e.HideInBasket))
                    {
                        if (!string.IsNullOrWhiteSpace(baseChargeTitle))
                        {
                            baseChargeTitle += ", ";
                        }

                        baseChargeTitle += serviceElement.Product.Name;

                        baseChargeValue += serviceElement.Quantity * serviceElement.Product.LocalPrice;
                    }

                    this.orderSummary.BaseChargeTitle = baseChargeTitle;
                    this.orderSummary.BaseChargeValue = baseChargeValue;

                    // must be here after setting Storatype
                    this.orderProgress = new AlvarixOrderProgressLog(this.orderSummary.Brand, MobilePhotoKiosk.HelperClass.Factory.DeviceInstance.DeviceId(), this.orderSummary.ShopNumber, this.orderNumber, this.orderSummary.Storage);
                    this.cosmosStopwatch.Start();
                    // UpdateInfo is a running trail of markers appended at each stage. S marks the
                    // start, r a client reset, NFE an empty order, o the created order, fN every
                    // fifth file and the end of the files, ef the extra files, and E completion.
                    // Demo runs create no log document.
                    if (!RunMode.RunInDemoMode)
                    {
                        this.orderProgress.UpdateInfo = "S,";

                        if (CosmoManager.ResetClient())
                        {
                            this.orderProgress.UpdateInfo += " r,";
                        }

                        // The log document is created before the order, so a run that fails later
                        // still leaves a record of how far it got.
                        CosmoManager.Client.Logs.Create(this.orderProgress);
                    }

                    this.cosmosStopwatch.Stop();

                    List<BasketItem> allPhotos = Basket.Instance.GetPhotos();
                    int totalFileQuantity = allPhotos.Count;
                    int fileCount = 0;

                    if (totalFileQuantity <= 0)
                    {
                        // An empty photo list ends the run. The flag lets StartTransfer show the
                        // message unwrapped, the log is marked, and the thrown exception faults
                        // the task.
                        this.NoFilesInOrder = true;
                        this.orderProgress.UpdateInfo += " NFE";
                        CosmoManager.Client.Logs.Replace(this.orderProgress);

                        // throw exception only
                        throw new Exception(LocalLng.Printing.NoPhotoInOrderError);
                    }

                    if (totalFileQuantity > 0)
                    {
                        // The initial report has Initialize set, which resets the file bar and
                        // shows the localized initialize text.
                        FileStreamProgressStatus initProgress = new FileStreamProgressStatus(0, 0, 0, 0, 0, true);
                        ((IProgress<FileStreamProgressStatus>)progress).Report(initProgress);

                        if (RunMode.RunInDemoMode)
                        {
                            // Demo order numbers use the MMddHHmmss format, which yields ten
                            // digits. The largest possible value, 1231235959, still fits in an
                            // int, and the leading zero of the months before October is lost in
                            // orderNumberAsInt.
                            this.orderNumber = DateTime.Now.ToString("MMddHHmmss");
                            this.orderNumberAsInt = int.Parse(this.orderNumber);
                        }
                        else
                        {
                            this.sqlStopwatch.Start();
                            // GetOrderId is waited on synchronously on this pool thread. A result
                            // of -1 means no number was issued, and the server manager's stored
                            // exception, if any, is rethrown.
                            var orderIdResult = ServerManager.Instance.GetOrderId();
                            orderIdResult.Wait();

                            this.sqlStopwatch.Stop();
                            if (orderIdResult.Result != -1)
                            {
                                // D4 pads the number to at least four digits, so 42 becomes 0042
                                // while 12345 stays 12345. From here on this string names the
                                // container, the folders and the files.
                                this.orderNumber = string.Format("{0:D4}", orderIdResult.Result);
                            }
                            else
                            {
                                throw ServerManager.Instance.Exception ?? new InvalidOperationException("Get order number error");
                            }

                            if (this.orderSummary.Storage == StorageType.AZURE)
                            {
                                this.storageStopwatch.Start();
                                // A container is requested per order under the name shop number,
                                // dash, order number; for example, shop 17 and order 0042 give
                                // 17-0042. A null result fails the run.
                                Task<AzureContainerSas> azureContainerTask = ServerManager.Instance.GetAzureContainerSas(this.orderSummary.ShopNumber + "-" + this.orderNumber);
                                azureContainerTask.Wait();

                                this.storageStopwatch.Stop();
                                if (azureContainerTask.Result != null)
                                {
                                    this.azureContainerSas = azureContainerTask.Result;
                                }
                                else
                                {
                                    throw ServerManager.Instance.Exception ?? new InvalidOperationException("Get azure container error");
                                }

                                // StorageUri records where the files went: the container URI for
                                // Azure, or the workstation URL for FTP.
                                this.orderSummary.StorageUri = this.azureContainerSas.StorageUri;
                            }
                            else
                            {
                                this.orderSummary.StorageUri = Basket.Instance.CurrentWorkstation.Url;
                            }

                            // orderNumberAsInt feeds the destination name pattern below, while the
                            // string form goes into the order and the log.
                            this.orderNumberAsInt = int.Parse(this.orderNumber);
                            this.orderSummary.OrderNumber = this.orderNumber;
                            this.orderProgress.OrderNumber = this.orderNumber;
                        }

                        // for DLS
                        int sequence = 0;
                        currentFile = -1;
                        // lastLocalGroupId starts empty, so the first photo's group always raises
                        // sequence to 1.
                        Guid lastLocalGroupId = Guid.Empty;
                        int uploadedFilesQuantity = 0;
                        // totalJobCounter counts the opened DLS jobs and names their folders
                        // _DLS01, _DLS02 and so on. Each photo goes into whichever job is open
                        // when it is handled.
                        int totalJobCounter = 0;
                        bool geenrateDlsHeader = false;
                        bool generateMindCenterHeader = false;
                        List<string> mindCenterImageFilenames = null;
                        string dlsColor = string.Empty;

                        // One timestamp serves the name pattern of every photo, so all names in an
                        // order carry the same time.
                        DateTime orderTime = DateTime.Now;
                        if (!RunMode.RunInDemoMode)
                        {
                            // This single pass builds the order's product, item and file records
                            // and the text of the job files. Nothing is uploaded until the order
                            // is registered.
                            foreach (var photo in allPhotos)
                            {
                                // Cancelling here returns false before anything is written to the
                                // order store, although the log document may already exist.
                                if (this.Cancel)
                                {
                                    return false;
                                }

                                // sequence rises whenever LocalGroupId changes, and this happens
                                // before the zero-quantity skip, so a skipped group still uses up
                                // a number. For groups A, A, B with quantity 0, then C, the
                                // numbers are A 1, B 2, C 3.
                                if (photo.LocalGroupId != lastLocalGroupId)
                                {
                                    sequence++;
                                    lastLocalGroupId = photo.LocalGroupId;
                                }

                                // Zero-quantity photos get no order records, no job lines and no
                                // upload.
                                if (photo.Quantity == 0)
                                {
                                    continue;
                                }

                                // jezeli obecne zdjecie ma inny produkt DLS niz poprzednie
                                if (dlsProduct == null)
                                {
                                    // dlsProduct holds the previous photo's product. It is null
                                    // only before the first counted photo.
                                    dlsProduct = photo.Product;
                                }

                                // A product change closes the open DLS job. Its collected text
                                // becomes the mark file of the current job number, the builder is
                                // emptied, and the header flag is dropped so the next DLS product
                                // opens a new job. For DLS products P, P, Q, the P photos form job
                                // 01; at Q, job 01's mark is stored and Q opens job 02.
                                if (dlsProduct != null && !dlsProduct.Equals(photo.Product) && dlsProduct.IsForDls && dlsStringBuilder.Length > 0)
                                {
                                    // dodaj MARK do redirectfiles i wyczysc DLS stringbuilder
                                    string markFile = FileAndDirHelper.NormalizeFtpDirectory(string.Format("/{0}/_DLS{1:00}/MISC/autprint.mrk", this.orderNumber, totalJobCounter).Replace("//", "/"));
                                    // For FTP the mark goes under the TMP-prefixed order folder,
                                    // which is renamed at the end. For Azure the upload path is
                                    // the container URI, and the numbered upload name keeps the
                                    // marks of different jobs apart in the flat container.
                                    string markFolder = isMelnoLiaTransfer ? (this.azureContainerSas.StorageUri ?? "") : FileAndDirHelper.NormalizeFtpDirectory(string.Format("/TMP{0}/_DLS{1:00}/MISC", this.orderNumber, totalJobCounter).Replace("//", "/"));
                                    // The dictionary is keyed by final path, so each job's mark is
                                    // stored only once.
                                    if (!redirectFileFolders.ContainsKey(markFile))
                                    {
                                        redirectFileFolders.Add(markFile, new MetaData() { Content = dlsStringBuilder.ToString(), DestinationFolder = Path.GetDirectoryName(markFile), DestinationFile = Path.GetFileName(markFile), UploadPath = markFolder, UploadFileName = string.Format("autprint{0:00}.mrk", totalJobCounter), OutputType = OutputType.Dls });
                                    }

                                    dlsStringBuilder.Clear();
                                    geenrateDlsHeader = false;
                                }

                                dlsProduct = photo.Product;

                                // An empty builder with a DLS product means no job is open, so a
                                // header is written and a new job number is taken. The header
                                // carries the customer details, the comments, and the product's
                                // print channel, realization type and colour as mapped by
                                // getDLSType and getDLSColor.
                                if (dlsProduct != null && dlsProduct.IsForDls && dlsStringBuilder.Length == 0)
                                {
                                    // generuj header MARK
                                    dlsStringBuilder.Append("[HDR]\r\n");
                                    dlsStringBuilder.Append("\r\n");
                                    dlsStringBuilder.Append(string.Format("GEN DTM={0:yyyy-MM-dd HH:mm}\r\n", DateTime.Now));
                                    dlsStringBuilder.Append(("USR NAM=\"" + Basket.Instance.ContactDetails.FirstName + " " + Basket.Instance.ContactDetails.LastName + "\"").Trim() + "\r\n");
                                    dlsStringBuilder.Append(("USR CMM=\"" + Basket.Instance.ContactDetails.Comments + "\"").Trim() + "\r\n");
                                    dlsStringBuilder.Append(("USR EML=" + Basket.Instance.ContactDetails.Email).Trim() + "\r\n");
                                    dlsStringBuilder.Append(("USR PHO=" + Basket.Instance.ContactDetails.Phone).Trim() + "\r\n");
                                    dlsStringBuilder.Append("PRT PCH=" + dlsProduct.DLS_PrintChanelId + "\r\n");
                                    dlsStringBuilder.Append("PRT REL=" + this.getDLSType(dlsProduct.DLS_RealizationType) + "\r\n");
                                    dlsStringBuilder.Append("PRT COR=" + this.getDLSColor(dlsProduct.DLS_Colors) + "\r\n");
                                    dlsStringBuilder.Append("\r\n");

                                    // The colour is kept so that every job line repeats the
                                    // header's colour.
                                    dlsColor = this.getDLSColor(dlsProduct.DLS_Colors);
                                    geenrateDlsHeader = true;
                                    // The counter is incremented after the header, so the first
                                    // job is number 1 and its folders are _DLS01.
                                    totalJobCounter++;
                                }

                                if (dlsProduct == null)
                                {
                                    dlsProduct = photo.Product;
                                }

                                // The IsForMS list is opened once per order, by the first such
                                // product. Its builder is cleared only at finalization, so every
                                // later IsForMS photo joins the same list.
                                if (dlsProduct != null && dlsProduct.IsForMS && mindStringBuilder.Length == 0)
                                {
                                    // generuj header MindCenter
                                    mindStringBuilder.Append("[OutDevice]\r\n");
                                    mindStringBuilder.Append("DeviceName=PICsRGB\r\n");
                                    mindStringBuilder.Append("\r\n");
                                    mindStringBuilder.Append("[ImageList]\r\n");
                                    // ImageCnt=0 and the -#-#- marker are placeholders.
                                    // Finalization replaces them with the real count and the
                                    // numbered list of file names.
                                    mindStringBuilder.Append("ImageCnt=0");
                                    mindStringBuilder.Append("-#-#-\r\n");
                                    mindStringBuilder.Append("\r\n");

                                    // Once set, this flag stays true for the rest of the order.
                                    generateMindCenterHeader = true;
                                    mindCenterImageFilenames = new List<string>();
                                }

                                string pathToNormaize = "/";
                                // The product's DestinationPattern, stripped of leading
                                // backslashes, is expanded by DirectoryNameNormailzer with the
                                // values gathered below. The result then gets the photo's
                                // extension and is normalized.
                                string newName = photo.Product.DestinationPattern.TrimStart('\\');
                                int orderNumber = this.orderNumberAsInt;
                                // Line breaks are removed from the code and the name so they
                                // cannot split the generated path.
                                string code = photo.Product.ParentDir.Trim().Replace("\r", string.Empty).Replace("\n", string.Empty);
                                string name = photo.Product.Name.Trim().Replace("\r", string.Empty).Replace("\n", string.Empty);
                                int sequenceValue = sequence;
                                string addon = photo.MultiPositionName;
                                DateTime photoDate = orderTime;
                                string customer = Basket.Instance.ContactDetails.LastName + " " + Basket.Instance.ContactDetails.FirstName;
                                // Missing photo dimensions count as 0 for the pattern.
                                int width = photo.Photo.Width ?? 0;
                                int height = photo.Photo.Height ?? 0;
                                string destinationPath = pathToNormaize + DirectoryNameNormailzer.GenerateFromPattern(newName, orderNumber, code, name, sequenceValue, addon, photoDate, customer, new MobilePhotoKiosk.HelperClass.Size(width, height), photo.Quantity, photo.AdditionalOption);
                                destinationPath += Path.GetExtension(photo.Photo.Name);
                                destinationPath = DirectoryNameNormailzer.NormalizeFileName(destinationPath);

                                // An open DLS job puts the image in the order's _DLSnn/IMAGE
                                // folder, for example /0042/_DLS01/IMAGE. Otherwise an opened
                                // IsForMS list puts it in /0042, and failing both the folder of
                                // the expanded pattern is used. Because generateMindCenterHeader
                                // never resets, photos after the first IsForMS one go to /0042
                                // unless a DLS job is open.
                                string destFolder = geenrateDlsHeader
                                    ? FileAndDirHelper.NormalizeFtpDirectory(string.Format("/{0}/_DLS{1:00}/IMAGE", this.orderNumber, totalJobCounter).Replace("//", "/"))
                                    : generateMindCenterHeader
                                        ? FileAndDirHelper.NormalizeFtpDirectory(("/" + this.orderNumber).Replace("//", "/"))
                                        : Path.GetDirectoryName(destinationPath);
                                // Only the file name part is kept for the job entries and the
                                // stored names, and the folder comes from destFolder.
                                string destFile = Path.GetFileName(destinationPath);

                                // generuj zapis sciezki do zdjecia w DLS
                                if (dlsProduct != null && dlsProduct.IsForDls && dlsStringBuilder.Length > 0)
                                {
                                    // Job entries point to images relative to the job folder,
                                    // matching the IMAGE subfolder the photo is placed in.
                                    string fullNameDls = ".\\IMAGE\\" + destFile;
                                    // The crop mode comes from the basket-wide
                                    // EnableCropForCurrentProduct value, not from this photo.
                                    string cropDls = Basket.Instance.EnableCropForCurrentProduct ? "CROP" : "FULL";

                                    dlsStringBuilder.Append("[JOB]\r\n");
                                    // Each job entry gives the quantity, image, colour and crop
                                    // mode for one photo.
                                    dlsStringBuilder.Append(string.Format("PRT QTY={0}\r\n", photo.Quantity));
                                    dlsStringBuilder.Append("IMG SRC=" + fullNameDls + "\r\n");
                                    dlsStringBuilder.Append("PRT COR=" + dlsColor + "\r\n");
                                    dlsStringBuilder.Append("PRT CRO=" + cropDls + "\r\n");
                                    dlsStringBuilder.Append("\r\n");
                                }

                                // generuj index zdjecia dla Mindcenter
                                if (dlsProduct != null && dlsProduct.IsForMS && mindStringBuilder.Length > 0)
                                {
                                    // Names are collected in order so that finalization can number
                                    // them from 1.
                                    mindCenterImageFilenames.Add(destFile ?? string.Empty);

                                    mindStringBuilder.Append("[" + destFile + "]\r\n");
                                    mindStringBuilder.Append("SizeName=" + dlsProduct.MS_SizeName + "\r\n");
                                    mindStringBuilder.Append(string.Format("PrintCnt={0}\r\n", photo.Quantity));
                                    mindStringBuilder.Append("BackPrint=FREE\r\n");
                                    // The back-print line carries the destination file name.
                                    mindStringBuilder.Append("BackPrintLine1=" + destFile + "\r\n");
                                    mindStringBuilder.Append("BackPrintLine2=\r\n");
                                    mindStringBuilder.Append("Resize=FILLIN\r\n");
                                    mindStringBuilder.Append("DSC_Chk=FALSE\r\n");
                                    mindStringBuilder.Append("Color_Space=SRGB\r\n");
                                    mindStringBuilder.Append("\r\n");
                                }

                                // localUri identifies the photo when a blob name is reused. It is
                                // also stored as OrgPath, which the upload loops later match back
                                // to basket photos.
                                string localUri = photo.Photo.Path;
                                string localName = photo.Photo.OriginalName;
                                string generatedName = string.Empty;
                                string generatedFile = string.Empty;

                                if (isMelnoLiaTransfer)
                                {
                                    // A photo that already has a name reuses its blob name, so one
                                    // image used in several items becomes a single blob.
                                    if (photoNames.ContainsKey(localUri))
                                    {
                                        generatedFile = generatedNames[localUri];
                                        generatedName = this.azureContainerSas.StorageUri + "/" + generatedFile;
                                    }
                                    else
                                    {
                                        // A new blob gets a five-digit running number plus the
                                        // photo's extension, so the first is 00001.jpg and the
                                        // twelfth might be 00012.png.
                                        generatedFile = string.Format("{0:D5}{1}", ++fileCount, Path.GetExtension(photo.Photo.Name));
                                        generatedName = this.azureContainerSas.StorageUri + "/" + generatedFile;
                                        generatedNames.Add(localUri, generatedFile);
                                        photoNames.Add(localUri, generatedName);
                                    }
                                }
                                else
                                {
                                    // For FTP the stored name is the pattern-generated file name.
                                    generatedFile = destFile;
                                }

                                // Order products are grouped by product GUID and option codes.
                                // Photos with the same pair share one OrderProduct, which keeps
                                // the first photo's folder and output type.
                                var orderProduct = this.orderSummary.Products.SingleOrDefault(p => p.ProductId == photo.Product.GUID && p.OptionCodes == photo.AdditionalOptionCodes);
                                if (orderProduct == null)
                                {
                                    // The output type follows the product: IsForDls first, then
                                    // IsForMS, and direct FTP otherwise.
                                    orderProduct = new OrderProduct
                                    {
                                        ProductName = photo.Product.Name.Trim().Replace("\r", string.Empty).Replace("\n", string.Empty),
                                        ProductId = photo.Product.GUID,
                                        OptionCodes = photo.AdditionalOptionCodes,
                                        OptionNames = photo.AdditionalOptionNames,
                                        DestFolder = destFolder,
                                        OutputType = dlsProduct.IsForDls ? OutputType.Dls : dlsProduct.IsForMS ? OutputType.MindCenter : OutputType.DirectFtp
                                    };
                                    this.orderSummary.Products.Add(orderProduct);
                                }

                                // There is one item per basket group. The first photo of a
                                // LocalGroupId fixes the quantity, unit price and value, and later
                                // photos of the group only add files.
                                var orderItem = orderProduct.Items.SingleOrDefault(i => i.TempId == photo.LocalGroupId);
                                if (orderItem == null)
                                {
                                    // Price adds the option cost to the local price, and Value
                                    // multiplies that by the quantity. A price of 0.50 plus 0.20
                                    // with quantity 3 gives a price of 0.70 and a value of 2.10.
                                    orderItem = new OrderItem
                                    {
                                        TempId = photo.LocalGroupId,
                                        Quantity = photo.Quantity,
                                        Price = photo.Product.LocalPrice + photo.AdditionalCost,
                                        Value = (photo.Product.LocalPrice + photo.AdditionalCost) * photo.Quantity,
                                        ProductText = photo.ProductText
                                    };
                                    orderProduct.Items.Add(orderItem);
                                }

                                // Each photo adds one file record marked ReadyForTransfer. The
                                // upload loops switch it to Transfered and fill FileSize, and the
                                // back action can switch waiting records to TransferingCanceled.
                                var file = new OrderFile
                                {
                                    DestFolder = destFolder,
                                    DestFile = destFile,
                                    StorFile = generatedFile,
                                    OrgFile = localName,
                                    OrgPath = localUri,
                                    OutputType = dlsProduct.IsForDls ? OutputType.Dls : dlsProduct.IsForMS ? OutputType.MindCenter : OutputType.DirectFtp,
                                    TransferStatus = TransferStatus.ReadyForTransfer
                                };
                                orderItem.Files.Add(file);
                                fileItems[file] = photo;
                            }

                            // finalizacja MARK
                            if (dlsProduct != null && dlsProduct.IsForDls && dlsStringBuilder.Length > 0)
                            {
                                // After the loop, the last open DLS job is closed the same way as
                                // on a product change.
                                string markFile = FileAndDirHelper.NormalizeFtpDirectory(string.Format("/{0}/_DLS{1:00}/MISC/autprint.mrk", this.orderNumber, totalJobCounter).Replace("//", "/"));
                                string markFolder = isMelnoLiaTransfer ? (this.azureContainerSas.StorageUri ?? "") : FileAndDirHelper.NormalizeFtpDirectory(string.Format("/TMP{0}/_DLS{1:00}/MISC", this.orderNumber, totalJobCounter).Replace("//", "/"));
                                if (!redirectFileFolders.ContainsKey(markFile))
                                {
                                    redirectFileFolders.Add(markFile, new MetaData() { Content = dlsStringBuilder.ToString(), DestinationFolder = Path.GetDirectoryName(markFile), DestinationFile = Path.GetFileName(markFile), UploadPath = markFolder, UploadFileName = string.Format("autprint{0:00}.mrk", totalJobCounter), OutputType = OutputType.Dls });
                                }

                                dlsStringBuilder.Clear();
                            }

                            // finalizacja plikow .mrk dla MindCenter
                            if (mindStringBuilder.Length > 0)
                            {
                                // Finalization fills the placeholders. With two images a.jpg and
                                // b.jpg the list becomes ImageCnt=2, then 1=a.jpg and 2=b.jpg,
                                // each on its own line.
                                string fileCountStr = string.Format("ImageCnt={0}\r\n", mindCenterImageFilenames.Count);
                                mindStringBuilder = mindStringBuilder.Replace("ImageCnt=0", fileCountStr);

                                StringBuilder mindFooter = new StringBuilder();
                                for (int i = 0; i < mindCenterImageFilenames.Count; i++)
                                {
                                    mindFooter.Append(string.Format("{0}={1}\r\n", i + 1, mindCenterImageFilenames[i]));
                                }

                                mindStringBuilder = mindStringBuilder.Replace("-#-#-", mindFooter.ToString());

                                // Condition.txt belongs in the order folder, and for FTP it is
                                // written into the TMP order folder first.
                                string mindFile = FileAndDirHelper.NormalizeFtpDirectory(("/" + this.orderNumber + "/Condition.txt").Replace("//", "/"));
                                string mindFolder = isMelnoLiaTransfer ? (this.azureContainerSas.StorageUri ?? "") : FileAndDirHelper.NormalizeFtpDirectory(("/TMP" + this.orderNumber).Replace("//", "/"));
                                redirectFileFolders.Add(mindFile, new MetaData() { Content = mindStringBuilder.ToString(), DestinationFolder = Path.GetDirectoryName(mindFile), DestinationFile = Path.GetFileName(mindFile), UploadPath = mindFolder, UploadFileName = "Condition.txt", OutputType = OutputType.MindCenter });

                                // The builder is cleared before End.txt is recorded, so End.txt is
                                // stored with empty content.
                                mindStringBuilder.Clear();

                                mindFile = FileAndDirHelper.NormalizeFtpDirectory(("/" + this.orderNumber + "/End.txt").Replace("//", "/"));
                                mindFolder = isMelnoLiaTransfer ? (this.azureContainerSas.StorageUri ?? "") : FileAndDirHelper.NormalizeFtpDirectory(("/TMP" + this.orderNumber).Replace("//", "/"));
                                redirectFileFolders.Add(mindFile, new MetaData() { Content = mindStringBuilder.ToString(), DestinationFolder = Path.GetDirectoryName(mindFile), DestinationFile = Path.GetFileName(mindFile), UploadPath = mindFolder, UploadFileName = "End.txt", OutputType = OutputType.MindCenter });
                            }

                            // finalizacja plikow .html
                            string htmlOrderFolder = isMelnoLiaTransfer ? (this.azureContainerSas.StorageUri ?? "") : FileAndDirHelper.NormalizeFtpDirectory(("/TMP" + this.orderNumber).Replace("//", "/"));
                            // The summary path is the order folder plus OrderInformation and the
                            // order number, for example /0042/OrderInformation-0042.html. The xml
                            // path is derived from it.
                            string htmlOrderFile = FileAndDirHelper.NormalizeFtpDirectory(("/" + this.orderNumber).Replace("//", "/")) + "/OrderInformation-" + this.orderNumber + ".html";

                            this.sqlStopwatch.Start();
                            // A non-hosted workstation with no parent billing sales channel gets
                            // the Legacy template, and every other workstation gets Detailed, in
                            // the order's language.
                            var getTemplateResult = ServerManager.Instance.GetHtmlTemplate(this.orderSummary.Language, !Basket.Instance.CurrentWorkstation.IsMelnoLiaHosted && !Basket.Instance.CurrentWorkstation.ParentBillingSalesChannelId.HasValue ? "Legacy" : "Detailed");
                            getTemplateResult.Wait();
                            this.sqlStopwatch.Stop();

                            this.orderSummary.UploadDate = DateTime.Now;
                            // Totals are refreshed before rendering so the html holds the current
                            // sums. An empty template leaves htmlRedirectFile without content.
                            this.orderSummary.UpdateStatsAndTotals();
                            if (!string.IsNullOrWhiteSpace(getTemplateResult.Result))
                            {
                                string htmlContent = UniversalSerializers.ToHtml(this.orderSummary, getTemplateResult.Result);
                                htmlRedirectFile = new MetaData() { Content = htmlContent, DestinationFolder = Path.GetDirectoryName(htmlOrderFile), DestinationFile = Path.GetFileName(htmlOrderFile), UploadPath = htmlOrderFolder, UploadFileName = "OrderInformation-" + this.orderNumber + ".html" };
                            }

                            // finalizacja pliku .xml
                            htmlOrderFile = Path.ChangeExtension(htmlOrderFile, ".xml");
                            // The xml record has no content yet. The xml text is serialized at
                            // upload time so that it includes the transfer results.
                            MetaData xmlRedirectFile = new MetaData() { DestinationFolder = Path.GetDirectoryName(htmlOrderFile), DestinationFile = Path.GetFileName(htmlOrderFile), UploadPath = htmlOrderFolder, UploadFileName = "OrderInformation-" + this.orderNumber + ".xml" };

                            // Generated files are listed in AdditionalFiles before the order is
                            // created. After upload they are found again by StorFile equal to
                            // UploadFileName.
                            foreach (var redirectFile in redirectFileFolders.Values)
                            {
                                var file = new OrderFile
                                {
                                    OrgFile = redirectFile.UploadFileName,
                                    StorFile = redirectFile.UploadFileName,
                                    DestFolder = redirectFile.DestinationFolder,
                                    DestFile = redirectFile.DestinationFile,
                                    OutputType = redirectFile.OutputType
                                };
                                this.orderSummary.AdditionalFiles.Add(file);
                            }

                            // tworzenie zamowienia w bazie i sprawdzanie wyniku
                            const int maxTryCount = 3;
                            // There are up to three Create attempts, two seconds apart after each
                            // failure, and the loop does not run at all if registerSuccess is
                            // already true.
                            int tryCount = maxTryCount;
                            int tryCounter;
                            this.fullSuccess = false;
                            for (tryCounter = 0; tryCounter < tryCount && !this.registerSuccess; tryCounter++)
                            {
                                try
                                {
                                    this.cosmosStopwatch.Start();
                                    CosmoManager.Client.Orders.Create(this.orderSummary);
                                    this.registerSuccess = true;
                                    this.refreshStopwatches();
                                    this.orderProgress.UpdateInfo += " o,";
                                    CosmoManager.Client.Logs.Replace(this.orderProgress);
                                    this.cosmosStopwatch.Stop();
                                    this.registerSuccess = true;
                                    break;
                                }
                                catch (Exception)
                                {
                                    if (this.registerSuccess)
                                    {
                                        this.cosmosStopwatch.Stop();
                                        break;
                                    }

                                    this.registerSuccess = false;
                                    // The pause runs on the pool thread. Three failures leave
                                    // registerSuccess false, which skips every upload and makes
                                    // StartTransfer show the total-problem message.
                                    Thread.Sleep(2000);
                                }
                            }

                            if (this.registerSuccess)
                            {
                                // The order's id from the database becomes the token used for
                                // payment and for the back action's abort.
                                this.orderToken = this.orderSummary.Id;
                            }

                            // przetworzenie i wyslanie danych do konkretnego miejsca w zaleznosci od typu dostarczenia
                            if (this.registerSuccess)
                            {
                                if (isMelnoLiaTransfer)
                                {
                                    // Appending the SAS token to the container URI gives an
                                    // authorized container reference. Blob names are the flat
                                    // StorFile names.
                                    CloudBlobContainer blobContainer = new CloudBlobContainer(new Uri(this.azureContainerSas.StorageUri + this.azureContainerSas.SasToken));
                                    // fileSizes remembers the size of each uploaded blob, so
                                    // repeated entries for the same blob are marked transferred
                                    // without a second upload.
                                    Dictionary<string, int> fileSizes = new Dictionary<string, int>();
                                    
                                    // Only entries whose OrgPath matches a basket photo are
                                    // uploaded in this loop. The generated text files are sent
                                    // after it.
                                    foreach (var file in this.orderSummary.GetAllFiles(false))
                                    {
                                        if (this.Cancel)
                                        {
                                            return false;
                                        }

                                        // This report announces the next entry: size 1 with
                                        // position 0 gives zero progress. The index moves on even
                                        // for entries that are then skipped or reused.
                                        FileStreamProgressStatus status = new FileStreamProgressStatus(1, 0, totalFileQuantity, ++currentFile);
                                        ((IProgress<FileStreamProgressStatus>)progress).Report(status);

                                        var photo2Send = fileItems.ContainsKey(file) ? fileItems[file] : null;

                                        if (photo2Send != null)
                                        {
                                            if (!fileSizes.ContainsKey(file.StorFile))
                                            {
                                                int fileSize = 0;
                                                using (ImageReadStream frs = MobilePhotoKiosk.HelperClass.Factory.ImageReadStreamInstance())
                                                {
                                                    long fileSizeMax = 0;
                                                    // The reader reports its own position, and
                                                    // fileSizeMax tracks the furthest point read so far.
                                                    // A report is passed on only when forced or when the
                                                    // position drops below that maximum, which means a
                                                    // later pass over data already read, so the first
                                                    // read-through stays silent.
                                                    frs.OnReadingProgress += delegate (float pre, long position, long size, bool force)
                                                    {
                                                        if (position > fileSizeMax)
                                                        {
                                                            fileSizeMax = position;
                                                        }

                                                        if (force || position < fileSizeMax)
                                                        {
                                                            FileStreamProgressStatus streamProgress = new FileStreamProgressStatus(fileSizeMax, position, totalFileQuantity, currentFile, pre);
                                                            ((IProgress<FileStreamProgressStatus>)progress).Report(streamProgress);
                                                        }
                                                    };
                                                    frs.Initialize(photo2Send.Photo, MobilePhotoKiosk.HelperClass.Factory.GalleryInstance);
                                                    // The length is read once Initialize has run and is
                                                    // cast to int. The log's FilesSize and FilesCount
                                                    // grow once per uploaded blob, not once per entry.
                                                    fileSize = (int)frs.Length;

                                                    this.orderProgress.FilesSize += fileSize;
                                                    this.orderProgress.FilesCount++;

                                                    CloudBlockBlob blob = blobContainer.GetBlockBlobReference(file.StorFile);

                                                    // A content type is set only for the jpg, jpeg and
                                                    // png extensions, compared in lower case. Other
                                                    // files are uploaded without one.
                                                    if (Path.GetExtension(file.StorFile).ToLower() == ".jpg" || Path.GetExtension(file.StorFile).ToLower() == ".jpeg")
                                                    {
                                                        blob.Properties.ContentType = "image/jpeg";
                                                    }
                                                    else if (Path.GetExtension(file.StorFile).ToLower() == ".png")
                                                    {
                                                        blob.Properties.ContentType = "image/png";
                                                    }

                                                    this.storageStopwatch.Start();
                                                    // The upload is waited on synchronously, and an
                                                    // exception here faults the whole task and ends the
                                                    // run.
                                                    blob.UploadFromStreamAsync(frs).Wait();
                                                    this.storageStopwatch.Stop();

                                                    // A full-size report after the upload fills this
                                                    // file's bar whenever fileSizeMax is above zero.
                                                    FileStreamProgressStatus streamProgress2 = new FileStreamProgressStatus(fileSizeMax, fileSizeMax, totalFileQuantity, currentFile);
                                                    ((IProgress<FileStreamProgressStatus>)progress).Report(streamProgress2);
                                                }

                                                fileSizes.Add(file.StorFile, fileSize);
                                                file.FileSize = fileSize;
                                                file.TransferStatus = TransferStatus.Transfered;
                                            }
                                            else
                                            {
                                                // A repeated blob takes the recorded size and is
                                                // marked transferred without another upload.
                                                file.FileSize = fileSizes[file.StorFile];
                                                file.TransferStatus = TransferStatus.Transfered;
                                            }

                                            // uploadedFilesQuantity adds the photo quantity of
                                            // every matched entry, and the total is stored later
                                            // in the order history.
                                            uploadedFilesQuantity += photo2Send.Quantity;
                                            photo2Send.MarkAsSent(photo2Send.Quantity);

                                            // update order progress 
                                            if (this.orderProgress.FilesCount % 5 == 0)
                                            {
                                                // Every fifth counted blob pushes the log with fresh
                                                // timings and an fN marker, such as f5 or f10.
                                                this.refreshStopwatches();
                                                this.cosmosStopwatch.Start();
                                                this.orderProgress.UpdateInfo += string.Format(" f{0},", this.orderProgress.FilesCount);
                                                CosmoManager.Client.Logs.Replace(this.orderProgress);
                                                this.cosmosStopwatch.Stop();
                                            }
                                        }
                                    }

                                    // finalna aktualizacja logow o plikach
                                    if (this.orderProgress.FilesCount % 5 != 0)
                                    {
                                        // A count not divisible by five gets one last fN entry.
                                        // Twelve blobs log f5, f10 and then f12, while ten blobs
                                        // log only f5 and f10.
                                        this.refreshStopwatches();
                                        this.cosmosStopwatch.Start();
                                        this.orderProgress.UpdateInfo += string.Format(" f{0},", this.orderProgress.FilesCount);
                                        CosmoManager.Client.Logs.Replace(this.orderProgress);
                                        this.cosmosStopwatch.Stop();
                                    }

                                    // The Finishing report switches the text to the finishing
                                    // message while the generated files are uploaded.
                                    FileStreamProgressStatus finalProgress = new FileStreamProgressStatus(0, 0, totalFileQuantity, currentFile, 0, false, true);
                                    ((IProgress<FileStreamProgressStatus>)progress).Report(finalProgress);

                                    // wyslanie plikow redirect
                                    foreach (var data in redirectFileFolders.Values)
                                    {
                                        // Generated files become blobs named by UploadFileName and
                                        // are written as UTF-8 text.
                                        var blob = blobContainer.GetBlockBlobReference(data.UploadFileName);
                                        blob.Properties.ContentType = "application/text";

                                        byte[] rFileBytes = Encoding.UTF8.GetBytes(data.Content);
                                        this.storageStopwatch.Start();
                                        blob.UploadFromByteArrayAsync(rFileBytes, 0, rFileBytes.Length).Wait();
                                        this.storageStopwatch.Stop();

                                        // The matching AdditionalFiles entry gets its size in
                                        // bytes, not characters, and the Transfered status.
                                        var file = this.orderSummary.AdditionalFiles.FirstOrDefault(f => f.StorFile == data.UploadFileName);
                                        if (file != null)
                                        {
                                            file.FileSize = rFileBytes.Length;
                                            file.TransferStatus = TransferStatus.Transfered;
                                        }
                                    }

                                    // The ef marker records that the extra files are done.
                                    this.refreshStopwatches();
                                    this.cosmosStopwatch.Start();
                                    this.orderProgress.UpdateInfo += " ef,";
                                    CosmoManager.Client.Logs.Replace(this.orderProgress);
                                    this.cosmosStopwatch.Stop();
                                }
                                else
                                {
                                    this.storageStopwatch.Start();
                                    var ftpClient = MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance;
                                    string destinationIp = Basket.Instance.CurrentWorkstation.DestinationIp;
                                    int? port = Basket.Instance.CurrentWorkstation.Port;
                                    // Port is nullable, and a missing port is passed as an empty
                                    // string, because Nullable.ToString returns an empty string
                                    // for null.
                                    ftpClient.Initialize(destinationIp, port.ToString(), Basket.Instance.CurrentWorkstation.UserName, Basket.Instance.CurrentWorkstation.PlainPassword);
                                    this.storageStopwatch.Stop();

                                    foreach (var file in this.orderSummary.GetAllFiles(false))
                                    {
                                        if (this.Cancel)
                                        {
                                            return false;
                                        }

                                        FileStreamProgressStatus status = new FileStreamProgressStatus(1, 0, totalFileQuantity, ++currentFile);
                                        ((IProgress<FileStreamProgressStatus>)progress).Report(status);

                                        // As in the blob branch, entries with no matching basket
                                        // photo are skipped.
                                        var photo2Send = fileItems.ContainsKey(file) ? fileItems[file] : null;
                                        if (photo2Send != null)
                                        {
                                            int fileSize = 0;
                                            using (ImageReadStream frs = MobilePhotoKiosk.HelperClass.Factory.ImageReadStreamInstance(photo2Send.Photo))
                                            {
                                                // Photos first go under TMP. A DestinationPath of
                                                // orders with a DestFolder of /0042/_DLS01/IMAGE
                                                // gives /orders/TMP0042/_DLS01/IMAGE.
                                                string filFolder = "/" + Basket.Instance.CurrentWorkstation.DestinationPath + "/TMP" + file.DestFolder.TrimStart('/');
                                                // PrepareForFileTransfer opens the target for the
                                                // named file. A false result aborts the run with the
                                                // client's last exception or a generic one.
                                                var preTask = MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.PrepareForFileTransfer(filFolder, file.StorFile);
                                                preTask.Wait();
                                                if (!preTask.Result)
                                                {
                                                    throw MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.LastException ?? new InvalidOperationException("Prepare destination directory error");
                                                }

                                                fileSize = (int)frs.Length;

                                                this.orderProgress.FilesSize += fileSize;
                                                this.orderProgress.FilesCount++;
                                                // The stream is sent in chunks of at most 16 KiB, so
                                                // 40,000 bytes go out as 16,384, 16,384 and 7,232.
                                                while (frs.Position < frs.Length)
                                                {
                                                    byte[] buffer = new byte[Math.Min(16 * 1024, frs.Length - frs.Position)];
                                                    frs.Read(buffer, 0, buffer.Length);

                                                    this.storageStopwatch.Start();
                                                    var resultWriteAsync = MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.WriteAsync(buffer, 0, buffer.Length);
                                                    resultWriteAsync.Wait();
                                                    this.storageStopwatch.Stop();

                                                    // A write that reports zero or fewer bytes aborts
                                                    // the run.
                                                    if (resultWriteAsync.Result <= 0)
                                                    {
                                                        throw MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.LastException ?? new InvalidOperationException("Upload file method returned: 0");
                                                    }

                                                    // Each chunk reports its position against the
                                                    // length, so the bar moves once per chunk.
                                                    FileStreamProgressStatus streamProgress = new FileStreamProgressStatus(frs.Length, frs.Position, totalFileQuantity, currentFile);
                                                    ((IProgress<FileStreamProgressStatus>)progress).Report(streamProgress);
                                                }

                                                // EndFileTransferAsync closes the current file, and
                                                // a false result aborts the run.
                                                var endTask = MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.EndFileTransferAsync();
                                                endTask.Wait();
                                                if (!endTask.Result)
                                                {
                                                    throw MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.LastException ?? new InvalidOperationException("End file transfer error");
                                                }
                                            }

                                            // Only photos written in full are counted and marked
                                            // sent.
                                            uploadedFilesQuantity += photo2Send.Quantity;
                                            photo2Send.MarkAsSent(photo2Send.Quantity);

                                            file.FileSize = fileSize;
                                            file.TransferStatus = TransferStatus.Transfered;

                                            // update order progress 
                                            if (this.orderProgress.FilesCount % 5 == 0)
                                            {
                                                this.refreshStopwatches();
                                                this.cosmosStopwatch.Start();
                                                this.orderProgress.UpdateInfo += string.Format(" f{0},", this.orderProgress.FilesCount);
                                                CosmoManager.Client.Logs.Replace(this.orderProgress);
                                                this.cosmosStopwatch.Stop();
                                            }
                                        }
                                    }

                                    // finalna aktualizacja logow o plikach
                                    if (this.orderProgress.FilesCount % 5 != 0)
                                    {
                                        this.refreshStopwatches();
                                        this.cosmosStopwatch.Start();
                                        this.orderProgress.UpdateInfo += string.Format(" f{0},", this.orderProgress.FilesCount);
                                        CosmoManager.Client.Logs.Replace(this.orderProgress);
                                        this.cosmosStopwatch.Stop();
                                    }

                                    FileStreamProgressStatus finalProgress = new FileStreamProgressStatus(0, 0, totalFileQuantity, currentFile, 0, false, true);
                                    ((IProgress<FileStreamProgressStatus>)progress).Report(finalProgress);

                                    // Tworzenie plikow redirect itp.

                                    // tworzenie plikow .mrk itp.
                                    foreach (var data in redirectFileFolders.Values)
                                    {
                                        // Generated text files go to DestinationPath plus their
                                        // UploadPath, under the TMP order folder, as UTF-8 bytes.
                                        // DLS marks use their numbered autprintNN.mrk upload name.
                                        byte[] rFileBytes = Encoding.UTF8.GetBytes(data.Content);
                                        this.storageStopwatch.Start();
                                        var redirectPrepareTask = MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.PrepareForFileTransfer("/" + Basket.Instance.CurrentWorkstation.DestinationPath + "/" + data.UploadPath, data.UploadFileName);
                                        redirectPrepareTask.Wait();
                                        if (!redirectPrepareTask.Result)
                                        {
                                            throw MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.LastException ?? new InvalidOperationException("Prepare destination directory error");
                                        }

                                        var redirectWriteTask = MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.WriteAsync(rFileBytes, 0, rFileBytes.Length);
                                        redirectWriteTask.Wait();
                                        if (rFileBytes.Length > 0 && redirectWriteTask.Result <= 0)
                                        {
                                            throw MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.LastException ?? new InvalidOperationException("Upload file method returned: 0");
                                        }

                                        var redirectEndTask = MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.EndFileTransferAsync();
                                        redirectEndTask.Wait();
                                        if (!redirectEndTask.Result)
                                        {
                                            throw MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.LastException ?? new InvalidOperationException("End file transfer error");
                                        }
                                        this.storageStopwatch.Stop();

                                        var file = this.orderSummary.AdditionalFiles.FirstOrDefault(f => f.StorFile == data.UploadFileName);
                                        if (file != null)
                                        {
                                            file.FileSize = rFileBytes.Length;
                                            file.TransferStatus = TransferStatus.Transfered;
                                        }
                                    }

                                    // tworzenie pliku .html
                                    byte[] htmlFileBytes = string.IsNullOrWhiteSpace(htmlRedirectFile.Content) ? new byte[0] : Encoding.UTF8.GetBytes(htmlRedirectFile.Content);
                                    // A missing template gives an empty byte array above, so the
                                    // html file is still created but with zero bytes.
                                    this.storageStopwatch.Start();
                                    var task = MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.PrepareForFileTransfer("/" + Basket.Instance.CurrentWorkstation.DestinationPath + "/" + htmlRedirectFile.UploadPath, "OrderInformation-" + this.orderNumber + ".html");
                                    task.Wait();
                                    this.storageStopwatch.Stop();
                                    // A failed prepare for the html or the xml aborts the run with
                                    // the client's last exception or a fixed message.
                                    if (!task.Result)
                                    {
                                        if (MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.LastException != null)
                                        {
                                            throw MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.LastException;
                                        }
                                        else
                                        {
                                            throw new Exception("Error during finalizing order (html).");
                                        }
                                    }

                                    this.storageStopwatch.Start();
                                    var htmlWriteTask = MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.WriteAsync(htmlFileBytes, 0, htmlFileBytes.Length);
                                    htmlWriteTask.Wait();
                                    if (htmlFileBytes.Length > 0 && htmlWriteTask.Result <= 0)
                                    {
                                        throw MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.LastException ?? new InvalidOperationException("Upload file method returned: 0");
                                    }

                                    var htmlEndTask = MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.EndFileTransferAsync();
                                    htmlEndTask.Wait();
                                    if (!htmlEndTask.Result)
                                    {
                                        throw MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.LastException ?? new InvalidOperationException("End file transfer error");
                                    }
                                    this.storageStopwatch.Stop();

                                    // tworzenie pliku .xml
                                    this.orderSummary.UpdateStatsAndTotals();
                                    // Totals are refreshed again, so the indented xml includes the
                                    // file sizes and statuses set during upload.
                                    byte[] xmlFileBytes = Encoding.UTF8.GetBytes(UniversalSerializers.ToXml(this.orderSummary, Formatting.Indented));
                                    this.storageStopwatch.Start();
                                    task = MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.PrepareForFileTransfer("/" + Basket.Instance.CurrentWorkstation.DestinationPath + "/" + xmlRedirectFile.UploadPath, "OrderInformation-" + this.orderNumber + ".xml");
                                    task.Wait();
                                    this.storageStopwatch.Stop();
                                    if (!task.Result)
                                    {
                                        if (MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.LastException != null)
                                        {
                                            throw MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.LastException;
                                        }
                                        else
                                        {
                                            throw new Exception("Error during finalizing order (xml).");
                                        }
                                    }

                                    this.storageStopwatch.Start();
                                    var xmlWriteTask = MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.WriteAsync(xmlFileBytes, 0, xmlFileBytes.Length);
                                    xmlWriteTask.Wait();
                                    if (xmlFileBytes.Length > 0 && xmlWriteTask.Result <= 0)
                                    {
                                        throw MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.LastException ?? new InvalidOperationException("Upload file method returned: 0");
                                    }

                                    var xmlEndTask = MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.EndFileTransferAsync();
                                    xmlEndTask.Wait();
                                    if (!xmlEndTask.Result)
                                    {
                                        throw MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.LastException ?? new InvalidOperationException("End file transfer error");
                                    }
                                    this.storageStopwatch.Stop();

                                    // tworzenie pliku Done
                                    string fromRename = FileAndDirHelper.NormalizeFtpDirectory(("/" + Basket.Instance.CurrentWorkstation.DestinationPath + "/TMP" + this.orderNumber).Replace("//", "/"));
                                    // Renaming the TMP order folder to the order folder, for
                                    // example /orders/TMP0042 to /orders/0042, makes the complete
                                    // order appear under its final name only after every file has
                                    // been written.
                                    string toRename = FileAndDirHelper.NormalizeFtpDirectory(("/" + Basket.Instance.CurrentWorkstation.DestinationPath + "/" + this.orderNumber).Replace("//", "/"));
                                    this.storageStopwatch.Start();
                                    Task renameTask = MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.RenameAsync(fromRename, toRename);
                                    renameTask.Wait();
                                    Task<bool> renameResult = renameTask as Task<bool>;
                                    if (renameResult != null && !renameResult.Result)
                                    {
                                        throw MobilePhotoKiosk.HelperClass.Factory.FtpClientInstance.LastException ?? new InvalidOperationException("Rename order folder error");
                                    }
                                    this.storageStopwatch.Stop();

                                    this.refreshStopwatches();
                                    this.cosmosStopwatch.Start();
                                    this.orderProgress.UpdateInfo += " ef,";
                                    CosmoManager.Client.Logs.Replace(this.orderProgress);
                                    this.cosmosStopwatch.Stop();
                                }

                                lock (this.orderLock)
                                {
                                    if (this.Cancel)
                                    {
                                        return false;
                                    }

                                    this.finalizingOrder = true;
                                }

                                // With the files sent, the order is stamped and given its status.
                                // Online payment leaves it NotPaid for the payment view, and any
                                // other method makes it IsConfirmed.
                                this.orderSummary.UploadDate = DateTime.Now;
                                this.orderSummary.OrderStatus = this.orderSummary.PaymentMethod == PaymentMethod.Online ? OrderStatus.NotPaid : OrderStatus.IsConfirmed;
                                this.orderSummary.UpdateStatsAndTotals();
                                this.sqlStopwatch.Start();
                                // The license is charged with the order id, the sales channel, the
                                // file count and the workstation's auto-renew setting.
                                ServerManager.Instance.UtilizeLicense(this.orderSummary.Id, this.orderSummary.SalesChannel.SalesChannelId, this.orderSummary.FilesCount, Basket.Instance.CurrentWorkstation.AutoSubscriptionRenew).Wait();
                                this.sqlStopwatch.Stop();
                                // uploadSuccess is set before the final Replace, and if that
                                // Replace throws, the task faults.
                                this.uploadSuccess = true;

                                this.cosmosStopwatch.Start();
                                CosmoManager.Client.Orders.Replace(this.orderSummary);

                                this.cosmosStopwatch.Stop();
                                // fullSuccess means the final order document was stored, and the
                                // email and coupon steps below depend on it.
                                this.fullSuccess = true;

                                // Only confirmed orders get the email here.
                                if (this.fullSuccess && this.orderSummary.OrderStatus == OrderStatus.IsConfirmed)
                                {
                                    this.sqlStopwatch.Start();
                                    ServerManager.Instance.SendEmail(this.orderSummary.Id, this.orderSummary.Language, this.orderSummary.SalesChannel.SalesChannelId).Wait();
                                    this.sqlStopwatch.Stop();
                                }

                                // Coupon use is recorded only when a coupon was applied with a
                                // positive rounded discount.
                                if (this.fullSuccess && this.orderSummary.Coupon != null && this.orderSummary.DiscountValue > 0M)
                                {
                                    this.sqlStopwatch.Start();
                                    ServerManager.Instance.UtilizeCoupon(this.orderSummary.Coupon.Code, this.orderSummary.Coupon.Id).Wait();
                                    this.sqlStopwatch.Stop();
                                }

                                // The total timer stops before the last refresh, so TotalTime
                                // covers the whole run.
                                this.orderStopwatch.Stop();
                                this.refreshStopwatches();

                                // The final log gets the token, the end time and the E marker.
                                this.orderProgress.OrderToken = this.orderToken;
                                this.orderProgress.EndOrder = System.DateTimeOffset.Now;
                                this.orderProgress.UpdateInfo += " E";
                                CosmoManager.Client.Logs.Replace(this.orderProgress);
                            }
                        }
                        else
                        {
                            // demo part of TransferInProgress
                            foreach (var photo in allPhotos)
                            {
                                // The demo branch sends nothing. It reads each photo in chunks
                                // with a pause to drive the progress bar, then marks the photo
                                // sent.
                                if (this.Cancel)
                                {
                                    return false;
                                }

                                // Next photo reporting
                                FileStreamProgressStatus streamProgress1 = new FileStreamProgressStatus(1, 0, totalFileQuantity, ++currentFile);
                                ((IProgress<FileStreamProgressStatus>)progress).Report(streamProgress1);

                                if (photo != null)
                                {
                                    using (ImageReadStream frs = MobilePhotoKiosk.HelperClass.Factory.ImageReadStreamInstance(photo.Photo))
                                    {
                                        // Each 16 KiB read is followed by a 20 ms pause, so a 1
                                        // MiB photo takes 64 reads, about 1.3 seconds.
                                        while (frs.Position < frs.Length - 1)
                                        {
                                            byte[] buffer = new byte[Math.Min(16 * 1024, frs.Length - frs.Position)];
                                            frs.Read(buffer, 0, buffer.Length);
                                            Thread.Sleep(20);

                                            FileStreamProgressStatus streamProgress2 = new FileStreamProgressStatus(frs.Length, frs.Position, totalFileQuantity, currentFile);
                                            ((IProgress<FileStreamProgressStatus>)progress).Report(streamProgress2);
                                        }
                                    }

                                    uploadedFilesQuantity += photo.Quantity;
                                    photo.MarkAsSent(photo.Quantity);
                                }
                            }
                        }

                        // Demo runs get a fixed token and forced success flags, so StartTransfer
                        // moves on to the next view.
                        if (RunMode.RunInDemoMode)
                        {
                            this.orderToken = "11111111-1111-1111-1111-111111111111";
                            this.registerSuccess = true;
                            this.fullSuccess = true;
                        }

                        // dodaj zamowienie do historii
                        HistoryManager.Instance.Add(ConfigurationManager.Instance.Configuration.CompanyName, Basket.Instance.CurrentWorkstation.Name, this.orderSummary.OrderDate.DateTime, this.orderSummary.OrderNumber, this.orderSummary.CurrencySymbol, this.orderSummary.DeliveryProvider, Basket.Instance.ContactDetails.PaymentMethod, this.orderSummary.DeliveryMethod == DeliveryMethod.Courier, this.orderSummary.PaymentMethod == PaymentMethod.Online, uploadedFilesQuantity, this.orderSummary.TotalValue, this.orderToken);
                    }

                    // Reached whenever the loops were not cancelled, after the order history entry
                    // above has been written. The cancel paths return false earlier, before any
                    // history entry.
                    return true;
                }
                catch (Exception)
                {
                    throw;
                }
            }).ContinueWith(t =>
            {
                // Runs on the UI thread through the captured scheduler. The demo flag is always
                // reset, whatever the outcome.
                RunMode.RunInDemoMode = false;
                if (t.IsFaulted)
                {
                    // On a fault, the task's AggregateException is unwrapped one level, so
                    // StartTransfer shows the original exception's message.
                    Thread.Sleep(1000);
                    this.lastException = t.Exception;
                    if (this.lastException?.InnerException != null)
                    {
                        this.lastException = this.lastException.InnerException;
                    }

                    this.Busy = false;
                    ServerConnectivityChecker.Current.Pause = false;
                    return false;
                }


                // A task that returned false after Cancel also arrives here and reports true, and
                // StartTransfer then reads the Cancel flag instead.
                this.Busy = false;
                ServerConnectivityChecker.Current.Pause = false;
                return true;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void refreshStopwatches()
        {
            // Copies the accumulated elapsed times into the log. It is called before each log
            // Replace so the stored times are current.
            this.orderProgress.SqlTime = this.sqlStopwatch.Elapsed;
            this.orderProgress.CosmosTime = this.cosmosStopwatch.Elapsed;
            this.orderProgress.StorageTime = this.storageStopwatch.Elapsed;
            this.orderProgress.TotalTime = this.orderStopwatch.Elapsed;
        }

        private string getDLSType(int type)
        {
            // Types 0 and 1 both map to SEMIAUTO, and every other value maps to MANUAL.
            if (type == 0)
            {
                return "SEMIAUTO";
            }
            else if (type == 1)
            {
                return "SEMIAUTO";
            }
            else
            {
                return "MANUAL";
            }
        }

        private string getDLSColor(int color)
        {
            // 0 maps to KOLOR, 1 to B&W and any other value to SEPHIA. The result is written into
            // the PRT COR lines of the header and of each job.
            if (color == 0)
            {
                return "KOLOR";
            }
            else if (color == 1)
            {
                return "B&W";
            }
            else
            {
                return "SEPHIA";
            }
        }

        private void progress_ProgressChanged(object sender, FileStreamProgressStatus e)
        {
            // An Initialize report resets the file bar and its text and shows the initialize
            // message.
            if (e.Initialize)
            {
                this.CurrentFileProgress = 0;
                this.CurrentFileTextProgress = string.Empty;
                this.TotalProgressInfo = LocalLng.Printing.Initialize;
                return;
            }

            // A Finishing report sets CurrentFileProgress to 100 and shows the finishing text,
            // leaving the percentage text as it was.
            if (e.Finishing)
            {
                this.CurrentFileProgress = 100;
                this.TotalProgressInfo = LocalLng.Printing.Finishing;
                return;
            }

            // The first ordinary report ends the preparation phase.
            this.IsPreparationProcess = false;

            // Ordinary reports keep CurrentFileProgress as a fraction from 0 to 1. A pre value of
            // 1 or more is full, and no size or no bytes yet shows the pre value. Otherwise the
            // bytes fill the remainder, so a pre value of 0.3 with 500 of 1000 bytes gives 0.3 +
            // 0.5 × 0.7 = 0.65.
            if (e.PreProgressValue >= 1)
            {
                this.CurrentFileProgress = 1;
            }
            else if (e.FileSize == 0 || e.FileUploadedBytes == 0)
            {
                this.CurrentFileProgress = e.PreProgressValue;
            }
            else
            {
                this.CurrentFileProgress = e.PreProgressValue + (((float)e.FileUploadedBytes / (float)e.FileSize) * (1d - e.PreProgressValue));
            }

            // Values under 1 percent show 0%, and anything else is rounded by N0, so 0.656 shows
            // 66%.
            if (((int)(this.CurrentFileProgress * 100)) == 0)
            {
                this.CurrentFileTextProgress = "0%";
            }
            else
            {
                this.CurrentFileTextProgress = string.Format("{0:N0}%", this.CurrentFileProgress * 100);
            }

            // The index is zero-based, so index 0 of 5 reads as file 1 of 5.
            this.TotalProgressInfo = string.Format(LocalLng.Printing.TotalProgressInfo, e.UploadedFileIndex + 1, e.FileCount);
        }

        /// <summary>
        /// The file stream progress status.
        /// </summary>
        private class FileStreamProgressStatus
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="FileStreamProgressStatus"/> class.
            /// </summary>
            /// <param name="fileSize">File size</param>
            /// <param name="currentPosition">Current position in bytes.</param>
            /// <param name="fileCount">File count.</param>
            /// <param name="currentFileIndex">File Index</param>
            public FileStreamProgressStatus(long fileSize, long currentPosition, long fileCount, long currentFileIndex)
                : this(fileSize, currentPosition, fileCount, currentFileIndex, 0, false, false)
            {
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="FileStreamProgressStatus"/> class.
            /// </summary>
            /// <param name="fileSize">File size</param>
            /// <param name="currentPosition">Current position in bytes.</param>
            /// <param name="fileCount">File count.</param>
            /// <param name="currentFileIndex">File Index</param>
            /// <param name="preProgressVal">Pre Progress Value</param>
            /// <param name="init">Init</param>
            /// <param name="finishing">Finishiing</param>
            public FileStreamProgressStatus(long fileSize, long currentPosition, long fileCount, long currentFileIndex, float preProgressVal = 0, bool init = false, bool finishing = false)
            {
                // A FileStreamProgressStatus is an immutable snapshot passed through Progress. The
                // four-argument constructor leaves the pre value at 0 and both flags false, and
                // the handler checks Initialize and Finishing before any size data.
                this.Initialize = init;
                this.Finishing = finishing;
                this.UploadedFileIndex = currentFileIndex;
                this.FileCount = fileCount;
                this.FileUploadedBytes = currentPosition;
                this.FileSize = fileSize;
                this.PreProgressValue = preProgressVal;
            }

            /// <summary>
            /// Gets file size in bytes.
            /// </summary>
            public long FileSize { get; }

            /// <summary>
            /// Gets the current uploaded file bytes
            /// </summary>
            public long FileUploadedBytes { get; }

            /// <summary>
            /// Gets the current number of file uploaded.
            /// </summary>
            public long FileCount { get; }

            /// <summary>
            /// Gets the index of current uploaded file.
            /// </summary>
            public long UploadedFileIndex { get; }

            /// <summary>
            /// Gets a value indicating whether Initialize.
            /// </summary>
            public bool Initialize { get; }

            /// <summary>
            /// Gets a value indicating whether Finishing.
            /// </summary>
            public bool Finishing { get; }

            /// <summary>
            /// Gets a value indicating whether Is Pre Progress    
            /// </summary>
            public float PreProgressValue { get; }
        }

        /// <summary>
        /// The meta data.
        /// </summary>
        private class MetaData
        {
            /// <summary>
            /// Gets or sets Content.
            /// </summary>
            public string Content { get; set; }

            /// <summary>
            /// Gets or sets the destination folder.
            /// </summary>
            public string DestinationFolder { get; set; }

            /// <summary>
            /// Gets or sets the destination file.
            /// </summary>
            public string DestinationFile { get; set; }

            /// <summary>
            /// Gets or sets UploadPath.
            /// </summary>
            public string UploadPath { get; set; }

            /// <summary>
            /// Gets or sets UploadFileName.
            /// </summary>
            public string UploadFileName { get; set; }

            /// <summary>
            /// Gets or sets OutputType.
            /// </summary>
            public OutputType OutputType { get; set; }
        }

        /// <summary>
        /// The waitEvent.
        /// </summary>
        private readonly AutoResetEvent waitEvent = new AutoResetEvent(false);

        /// <summary>
        /// The four stopwatches add up time across their start and stop pairs: the whole order,
        /// Cosmos calls, storage transfers, and calls through ServerManager.
        /// </summary>
        private Stopwatch orderStopwatch = new Stopwatch();
        private Stopwatch cosmosStopwatch = new Stopwatch();
        private Stopwatch storageStopwatch = new Stopwatch();
        private Stopwatch sqlStopwatch = new Stopwatch();

        #region UploadAsync - local vars

        private string totalProgressInfo;
        private string description;
        private string cancelButton;
        private Command cancelCommand;
        private bool transferInProgress;
        /// <summary>
        /// orderNumberAsInt is the numeric order number used by the name pattern.
        /// </summary>
        private int orderNumberAsInt;
        private Command backToRootCommand;
        /// <summary>
        /// lastException holds the unwrapped fault of the last run, for StartTransfer's message.
        /// </summary>
        private Exception lastException;
        private bool disposed;
        private bool isPreparationProcess;
        private double currentFileProgress;
        private string currentFileTextProgress;

        // UploadAsync state
        private AlvarixOrder orderSummary;
        /// <summary>
        /// orderProgress is the progress log document in Cosmos, updated by Replace at each stage.
        /// </summary>
        private AlvarixOrderProgressLog orderProgress;
        /// <summary>
        /// orderNumber is the order number string, padded to four digits for real orders, and used
        /// in folder, file and container names.
        /// </summary>
        private string orderNumber;
        /// <summary>
        /// azureContainerSas is set only for Azure storage runs, and the hosted branch reads its
        /// StorageUri and SasToken.
        /// </summary>
        private AzureContainerSas azureContainerSas = null;

        /// <summary>
        /// fullSuccess, registerSuccess and uploadSuccess mark how far UploadAsync got.
        /// StartTransfer reads them after the task ends to choose its messages and navigation.
        /// </summary>
        private bool fullSuccess = false;
        private bool registerSuccess = false;
        private bool uploadSuccess = false;
        /// <summary>
        /// orderToken is the registered order's id, or a fixed id in demo runs, and a blank value
        /// means no order was registered.
        /// </summary>
        private string orderToken;

        /// <summary>
        /// orderLock guards the hand-over between the back action and the final order update.
        /// </summary>
        private readonly object orderLock = new object();
        private bool finalizingOrder = false;

        #endregion

        #region IDisposable Support

        /// <summary>
        /// The public Dispose runs the managed cleanup and suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // disposed makes repeated calls do nothing, and the wait event is disposed only on the
            // first call from Dispose.
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (this.waitEvent != null)
                    {
                        this.waitEvent.Dispose();
                    }
                }

                this.disposed = true;
            }
        }

        #endregion
    }
}
