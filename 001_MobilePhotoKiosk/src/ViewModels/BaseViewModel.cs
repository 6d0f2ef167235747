/*
 * Base of every view model and the binding context of every BaseView. It does not navigate
 * itself: it raises the navigation events that the page subscribes to, and it asks the page for
 * messages and questions through the Message and Question events, on the main thread.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using MelnoLia.Forms;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.Models;
using MobilePhotoKiosk.Views;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Xamarin.Forms;

namespace MobilePhotoKiosk.ViewModels
{
    /// <summary>
    /// Tells the Android linker to keep every member, because bindings reach these properties only
    /// by name at run time.
    /// </summary>
    [Android.Runtime.Preserve(AllMembers = true)]
    public class BaseViewModel : ObservableObject
    {
        #region Events

        /// <summary>
        /// The page subscribes and returns a task that completes when its dialog closes;
        /// ShowMessage awaits that task, and with several subscribers only the last one's task is
        /// returned.
        /// </summary>
        public event Func<string, string, Task> Message;
        /// <summary>
        /// Same contract as Message, but the task's result is the user's answer; ShowQuestion
        /// returns null when nothing is subscribed.
        /// </summary>
        public event Func<string, string, Task<bool>> Question;
        public event EventHandler ClearBackground;

        /// <summary>
        /// The navigation events are raised through the protected on... helpers, and the subscribed
        /// page performs the actual navigation; with no subscriber a request is silently dropped.
        /// </summary>
        public event Action<BaseView> NavigationPushAsync;
        public event Action<BaseView> NavigationModalPush;
        public event Action NavigationPopAsync;
        public event Action NavigationPopToViewAsync;
        public event Action NavigationPopToRootAsync;
        public event Action NavigationModalPopAsync;
        public event Action NavigationModalPopToRootAsync;
        public event Action RemoveViewBehindFromNavigationStackAsync;

        #endregion

        #region Property names

        /// <summary>
        /// These strings are passed to Set and RaisePropertyChanged and must equal the property
        /// names exactly, or bound views will not refresh.
        /// </summary>
        public static string BusyPropertyName = "Busy";
        public static string TitlePropertyName = "Title";
        public static string BackButtonImagePropertyName = "BackButtonImage";
        public static string BasketButtonImagePropertyName = "BasketButtonImage";
        public static string HistoryButtonTextPropetyName = "HistoryButtonText";
        public static string ThanksPropertyName = "Thanks";
        public static string DemoModeTextPropertyName = "DemoModeText";
        public static string IsDemoModePropertyName = "IsDemoMode";
        public static string BetaTextPropertyName = "BetaText";
        public static string IsBetaPropertyName = "IsBeta";

        #endregion

        #region Properties

        private bool busy;
        /// <summary>
        /// Every command in this class returns early while Busy is true, which blocks navigation
        /// during long work.
        /// </summary>
        public bool Busy
        {
            get { return busy; }
            set { Set(ref busy, value, BusyPropertyName); }
        }

        private string title;
        public string Title
        {
            get { return title; }
            set { Set(ref title, value, TitlePropertyName); }
        }

        public ImageSource BackButtonImage => ImageSourceManager.GetImageSource("backButton.png");

        /// <summary>
        /// Re-read on every get, so the icon changes only when BasketButtonImage change is raised
        /// (OnViewShow, RefreshBasketInfo); for example, a total quantity of 0 gives basket.png and
        /// 3 gives basketFull.png.
        /// </summary>
        public ImageSource BasketButtonImage => ImageSourceManager.GetImageSource(Basket.Instance.GetTotalQuantity() > 0 ? "basketFull.png" : "basket.png");

        public string HistoryButtonText => LocalLng.Base.HistoryButton;

        public string Thanks => LocalLng.FinishedP.ThanksTitle;

        public bool IsDemoMode => RunMode.RunInDemoMode;

        public string DemoModeText => LocalLng.Base.DemoMode;

        public bool IsBeta => RunMode.BetaMode;

        public string BetaText => "BETA";

        public string YesText => LocalLng.Base.Yes;

        public string CancelText => LocalLng.Base.Cancel;

        public string TypeName { get; set; }

        private bool removeViewBehindAfterShown;
        /// <summary>
        /// A one-shot request: OnViewShow clears it before raising
        /// RemoveViewBehindFromNavigationStackAsync, so the view behind is removed on the first
        /// appearance only.
        /// </summary>
        public bool RemoveViewBehindAfterShown
        {
            get { return removeViewBehindAfterShown; }
            set { Set(ref removeViewBehindAfterShown, value, nameof(RemoveViewBehindAfterShown)); }
        }

        /// <summary>
        /// OnViewShow sets this to true just before raising the removal event; this class only ever
        /// sets it.
        /// </summary>
        public bool RemoveViewBehindAfterShownInProgress { get; set; }

        public bool IsRootProductView { get; set; }

        #endregion

        #region Commands

        private Command backCommand;
        /// <summary>
        /// Created lazily once, so every binding gets the same Command instance; DefaultBackAction
        /// may veto the pop by returning false.
        /// </summary>
        public Command BackCommand => backCommand ?? (backCommand = new Command(async () =>
        {
            if (Busy)
                return;
            if (await DefaultBackAction())
                onNavigationPopAsync();
        }));

        private Command basketCommand;
        /// <summary>
        /// With the base NavigateToBasketRequest the basket view opens only when it holds at least
        /// one item.
        /// </summary>
        public Command BasketCommand => basketCommand ?? (basketCommand = new Command(async () =>
        {
            if (Busy)
                return;
            if (await NavigateToBasketRequest())
                onNavigationPushAsync(new BasketPreviewView(false));
        }));

        private Command historyCommand;
        public Command HistoryCommand => historyCommand ?? (historyCommand = new Command(() =>
        {
            if (Busy)
                return;
            onNavigationPushAsync(new HistoryView());
        }));

        private Command clearSelectionBackground;
        /// <summary>
        /// Raises ClearBackground for the page; unlike the other commands it runs even while Busy.
        /// </summary>
        public Command ClearSelectionBackground => clearSelectionBackground ?? (clearSelectionBackground = new Command(() =>
        {
            ClearBackground?.Invoke(this, EventArgs.Empty);
        }));

        #endregion

        #region Navigation

        protected void onNavigationPushAsync(BaseView view)
        {
            NavigationPushAsync?.Invoke(view);
        }

        protected void onNavigationModalPush(BaseView view)
        {
            NavigationModalPush?.Invoke(view);
        }

        protected void onNavigationPopAsync()
        {
            NavigationPopAsync?.Invoke();
        }

        protected void onNavigationPopToViewAsync()
        {
            NavigationPopToViewAsync?.Invoke();
        }

        protected void onNavigationPopToRootAsync()
        {
            NavigationPopToRootAsync?.Invoke();
        }

        protected void onNavigationModalPopAsync()
        {
            NavigationModalPopAsync?.Invoke();
        }

        protected void onNavigationModalPopToRootAsync()
        {
            NavigationModalPopToRootAsync?.Invoke();
        }

        #endregion

        #region Messages

        /// <summary>
        /// Shows the message through the page on the main thread; completes when it is closed.
        /// </summary>
        public Task ShowMessage(string title, string message)
        {
            // Copying the delegate first means the null check and the call use the same value even
            // if the page unsubscribes in between; a completed task lets callers await without a
            // listener.
            var handler = Message;
            if (handler == null)
                return Task.CompletedTask;
            return Device.InvokeOnMainThreadAsync(() => handler(title, message));
        }

        /// <summary>
        /// Asks the page on the main thread; null when no page listens.
        /// </summary>
        public Task<bool> ShowQuestion(string title, string message)
        {
            // Callers must check for null before awaiting; BasketPreviewViewModel treats null as
            // yes, MainViewModel's change shop treats it as no.
            var handler = Question;
            if (handler == null)
                return null;
            return Device.InvokeOnMainThreadAsync(() => handler(title, message));
        }

        #endregion

        #region Virtual actions

        /// <summary>
        /// Called by the page each time it appears.
        /// </summary>
        public virtual void OnViewShow()
        {
            // The basket may have changed on another screen, so the basket icon is refreshed every
            // time the view appears.
            RaisePropertyChanged(BasketButtonImagePropertyName);
            if (RemoveViewBehindAfterShown)
            {
                RemoveViewBehindAfterShownInProgress = true;
                RemoveViewBehindAfterShown = false;
                RemoveViewBehindFromNavigationStackAsync?.Invoke();
            }
        }

        /// <summary>
        /// True lets the back navigation proceed.
        /// </summary>
        public virtual Task<bool> DefaultBackAction()
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// True when the basket may be opened from this view.
        /// </summary>
        public virtual Task<bool> NavigateToBasketRequest()
        {
            return Task.FromResult(Basket.Instance.GetTotalQuantity() != 0);
        }

        public virtual void ServerConnectionChanged(bool isConnected)
        {
            // Shown only when the connection is lost and no work is running; the message task is
            // not awaited, so this returns at once.
            if (!isConnected && !Busy)
                ShowMessage(LocalLng.NoNet.ConnectTitle, $"{LocalLng.NoNet.NaviageToDevSettings}\r\n{LocalLng.NoNet.MakeSure}");
        }

        #endregion

        public void RefreshBasketInfo()
        {
            RaisePropertyChanged(BasketButtonImagePropertyName);
        }

        /// <summary>
        /// MainViewModel calls this before switching panes and after connecting, so computed texts
        /// such as ShopNo and Workstations are read again.
        /// </summary>
        public void RefreshAllBindings()
        {
            RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// Storage is required, the camera is optional (the code can be typed) and the location
        /// is needed to read the WiFi network name.
        /// </summary>
        public async Task<bool> SetPermissions()
        {
            // The three permissions are asked in order; only storage and location stop the method
            // with false, and a camera denial just shows a message and continues.
            if (!await askPermission(Permission.Storage, LocalLng.Welcome.StorageAccessTitle, LocalLng.Welcome.StorageAccessMessage))
            {
                await ShowMessage(LocalLng.Welcome.AccessDeniedTitle, LocalLng.Welcome.SorageAccessDenied);
                return false;
            }
            if (!await askPermission(Permission.Camera, LocalLng.Welcome.CameraAccessTitle, LocalLng.Welcome.CameraAccessMessage))
            {
                await ShowMessage(LocalLng.Welcome.AccessDeniedTitle, LocalLng.Welcome.CameraAccessDenied);
            }
            if (!await askPermission(Permission.Location, LocalLng.Welcome.LocationAccessTitle, LocalLng.Welcome.LocationAccessMessage))
            {
                await ShowMessage(LocalLng.Welcome.AccessDeniedTitle, LocalLng.Welcome.LocationAccessDenied);
                return false;
            }
            return true;
        }

        /// <summary>
        /// An already granted permission returns true without any dialog; otherwise the explanation
        /// is shown and awaited before the system request, and a result missing the permission
        /// counts as denied.
        /// </summary>
        private async Task<bool> askPermission(Permission permission, string title, string message)
        {
            if (await CrossPermissions.Current.CheckPermissionStatusAsync(permission) == PermissionStatus.Granted)
                return true;
            await ShowMessage(title, message);
            var results = await CrossPermissions.Current.RequestPermissionsAsync(permission);
            return results.ContainsKey(permission) && results[permission] == PermissionStatus.Granted;
        }

        /// <summary>
        /// Reloads the language files and keeps the current language.
        /// </summary>
        public Task RefreshTranslation()
        {
            // Runs on the thread pool so reloading the files does not block the UI thread; callers
            // await the returned task.
            return Task.Run(() => Language.Reinitialize());
        }

        /// <summary>
        /// Takes the property name from the lambda body, for example () =&gt; Title gives "Title";
        /// a body that is not a member access makes the cast throw InvalidCastException.
        /// </summary>
        protected bool Set<T>(ref T storage, T value, Expression<Func<T>> propertyExpression)
        {
            return Set(ref storage, value, ((MemberExpression)propertyExpression.Body).Member.Name);
        }
    }
}
