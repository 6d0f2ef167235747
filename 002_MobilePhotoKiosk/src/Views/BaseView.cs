/*
 * Builds the page shell every kiosk screen derives from: the constructor sizes the page from the
 * device's logical screen, picks a style, creates the view model named by the subclass's
 * ViewModelAttribute, binds it, and wires the view model's navigation events to handlers on this
 * page. Those handlers store the kind of move in the static lastActionType and the leaving page in
 * NavigatedFromPage before pushing or popping. The next page's Appearing handler passes both to
 * OnShow and then resets the kind to None. Trace text reaches the log label only while a beta page
 * is shown, and connection changes reach only the top page.
 */
using MelnoLia.Platform.Core;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.MvvmHelper;
using MobilePhotoKiosk.ViewModels;
using Xamarin.Forms;
using iOSSpecific = Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Image = Xamarin.Forms.Image;
using Device = Xamarin.Forms.Device;
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace MobilePhotoKiosk.Views
{
    public partial class BaseView : ContentPage
    {
        /// <summary>
        /// Default: the page behind is kept and the clear page style is used.
        /// </summary>
        public BaseView() : this(false, false) { }

        public BaseView(bool removeViewBehind, bool pageWithBkg)
        {
            ScreenUIWidth = Factory.DeviceInstance.ScreenLogicalWidth;
            // Android subtracts HEIGHT_MODIFICATOR unless the device sets IgnoreHeightMargin, and
            // iOS always subtracts it. For example, a logical height of 800 on iOS gives 780.
            ScreenUIHeight = Device.RuntimePlatform == "Android" ? 
                Factory.DeviceInstance.ScreenLogicalHeight - (Factory.DeviceInstance.IgnoreHeightMargin ? 0 : HEIGHT_MODIFICATOR) : 
                Factory.DeviceInstance.ScreenLogicalHeight  - HEIGHT_MODIFICATOR;

            iOSSpecific.Page.SetLargeTitleDisplay(On<Xamarin.Forms.PlatformConfiguration.iOS>(), iOSSpecific.LargeTitleDisplayMode.Always);
            // On iOS the background is an image placed in the grid below, so only other platforms
            // get the backgrounded style.
            Style = pageWithBkg && Device.RuntimePlatform != Device.iOS ? (Style)Application.Current.Resources["BackgroundedPageStyle"] : (Style)Application.Current.Resources["ClearPageStyle"];
            NavigationPage.SetHasNavigationBar(this, false);

            var safeInsets = iOSSpecific.Page.SafeAreaInsets(On<Xamarin.Forms.PlatformConfiguration.iOS>());
            Type t = GetType();

            Appearing += BaseView_Appearing;
            Disappearing += BaseView_Disappearing;

            // Every concrete subclass must carry ViewModelAttribute naming a BaseViewModel type
            // with a public parameterless constructor, because Activator.CreateInstance needs one
            // and the cast needs the base type.
            var customAttribute = (ViewModelAttribute)Attribute.GetCustomAttribute(t, typeof(ViewModelAttribute));  // System.Reflection
            BaseViewModel = (BaseViewModel)Activator.CreateInstance(customAttribute.ViewModelType);
            BaseViewModel.TypeName = customAttribute.ViewModelType.ToString();
            BaseViewModel.RemoveViewBehindAfterShown = removeViewBehind;
            // The view model raises these events rather than navigating itself. Each handler below
            // acts on this page's Navigation.
            BaseViewModel.NavigationModalPush += baseViewModelNavigationModalPushAsync;
            BaseViewModel.NavigationModalPopAsync += baseViewModelNavigationModalPopAsync;
            BaseViewModel.NavigationPushAsync += BaseViewModel_NavigationPushAsync;
            BaseViewModel.NavigationPopAsync += BaseViewModel_NavigationPopAsync;
            BaseViewModel.NavigationPopToViewAsync += BaseViewModel_NavigationPopToViewAsync;
            BaseViewModel.NavigationPopToRootAsync += BaseViewModel_NavigationPopToRootAsync;
            BaseViewModel.NavigationModalPopToRootAsync += BaseViewModel_NavigationModalPopToRootAsync;
            BaseViewModel.RemoveViewBehindFromNavigationStackAsync += removeViewBehindFromNavigationStackAsync;

            // The labels added below are children of the content, so their path bindings resolve
            // against this view model through the inherited binding context.
            BindingContext = BaseViewModel;

            Image backgroundImage = null;
            if (Device.RuntimePlatform == Device.iOS)
            {
                if (pageWithBkg)
                {
                    backgroundImage = new Image
                    {
                        WidthRequest = ScreenUIWidth,
                        HeightRequest = ScreenUIHeight,
                        Aspect = Aspect.AspectFill,
                        Source = ImageSourceManager.GetImageSource(string.Format("DarkBackground{0}.jpg", App.BackgroundId), false)
                    };
                }
            }
            else
            {
                Padding = new Thickness(0, 0, 0, 0);
            }

            Grid mainGrid = new Grid()
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                RowSpacing = 0d,
                ColumnSpacing = 0d,
                Margin = new Thickness(0, 0, 0, 0),
            };
            MainGrid = mainGrid;

            DemoLabel = UIManager.BaseHintLabel(TextAlignment.Start);
            DemoLabel.TextColor = Color.Red;
            DemoLabel.VerticalOptions = LayoutOptions.Start;
            DemoLabel.HorizontalOptions = LayoutOptions.End;
            // The binding paths are property names supplied by the view model, so text and
            // visibility follow its change notifications.
            DemoLabel.SetBinding(Label.TextProperty, $"{BaseViewModel.DemoModeTextPropertyName}");
            DemoLabel.SetBinding(Label.IsVisibleProperty, $"{BaseViewModel.IsDemoModePropertyName}");

            BetaLabel = UIManager.BaseHintLabel(TextAlignment.Start);
            BetaLabel.TextColor = Color.Red;
            BetaLabel.VerticalOptions = LayoutOptions.Start;
            BetaLabel.HorizontalOptions = LayoutOptions.End;
            BetaLabel.SetBinding(Label.TextProperty, $"{BaseViewModel.BetaTextPropertyName}");
            BetaLabel.SetBinding(Label.IsVisibleProperty, $"{BaseViewModel.IsBetaPropertyName}");

            LogLabel = UIManager.BaseHintLabel(TextAlignment.Start);
            LogLabel.TextColor = Color.Red;
            LogLabel.VerticalOptions = LayoutOptions.Start;
            LogLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
            // LogLabel has no text binding. Instance_OnTraceToUI writes its text.
            LogLabel.SetBinding(Label.IsVisibleProperty, $"{BaseViewModel.IsBetaPropertyName}");

            ScrollView scrollView = new ScrollView
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start,
                Orientation = ScrollOrientation.Vertical,
                Margin = new Thickness(20, 0),
                Content = LogLabel
            };
            // Label.IsVisibleProperty is the inherited VisualElement property, so this binds the
            // scroll view's own visibility.
            scrollView.SetBinding(Label.IsVisibleProperty, $"{BaseViewModel.IsBetaPropertyName}");

            LastBacgroundLayerIndex = 0;
            if (Device.RuntimePlatform == Device.iOS)
            {
                if (pageWithBkg)
                {
                    // Added first, the image is drawn beneath the labels, which are added later to
                    // the same cell.
                    mainGrid.Children.Add(backgroundImage);
                }
            }

            mainGrid.Children.Add(DemoLabel);
            mainGrid.Children.Add(BetaLabel);
            // IsBeta is read once here. If it turns true later, the log only appears on a newly
            // built page.
            if (BaseViewModel.IsBeta)
            {
                mainGrid.Children.Add(scrollView);
            }

            Content = mainGrid;

            // Each BaseView subscribes while shown, and the top-of-stack check means only the
            // visible page forwards the status to its view model.
        }

        /// <summary>
        /// Waits two seconds, then finds the first stack entry whose type equals this page's type
        /// and removes the page just below it. For example, with the stack [Root, A, B] and this
        /// page B, idx reaches 2 and A is removed. Clearing RemoveViewBehindAfterShownInProgress at
        /// the end lets the back button work again.
        /// </summary>
        private async void removeViewBehindFromNavigationStackAsync()
        {
            await Task.Delay(2000);
            // With fewer than two pages there is nothing behind to remove.
            if (Navigation.NavigationStack.Count - 2 < 0)
            {
                return;
            }
            Type t = GetType();
            int idx = 0;
            // Matching is by instance, so an earlier page of the same type does not stop the
            // search.
            foreach (Page page in Navigation.NavigationStack)
            {
                if (page == this)
                {
                    break;
                }
                idx++;
            }
            if (idx > 0)
            {
                var remView = Navigation.NavigationStack[idx - 1] as Page;
                Navigation.RemovePage(remView);
            }

            BaseViewModel.RemoveViewBehindAfterShownInProgress = false;
        }

        /// <summary>
        /// Start holds before any navigation. None means OnShow has already consumed the last move.
        /// </summary>
        public enum ActionType : int { NextNavigation, BackNavigation, BackToRoot, None, Start, Forward = NextNavigation};
        /// <summary>
        /// This field is static, so the page that starts a move can hand its kind to the page that
        /// appears next.
        /// </summary>
        private static ActionType lastActionType = ActionType.Start;
        private void BaseView_Appearing(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                var safeInsets = iOSSpecific.Page.SafeAreaInsets(On<Xamarin.Forms.PlatformConfiguration.iOS>());
            }

            // Subscribing on appear and unsubscribing on disappear keeps trace text flowing only
            // to the visible beta page.
            if (BaseViewModel.IsBeta)
            {
                PlatformDebug.Instance.OnTraceToUI += Instance_OnTraceToUI;
            }
            ServerConnectivityChecker.Current.OnConnectionStatusChange -= OnServerConnectionStatusChange;
            ServerConnectivityChecker.Current.OnConnectionStatusChange += OnServerConnectionStatusChange;
            // After this reset, any later appearance not caused by one of the handlers below
            // reports None.
            OnShow(NavigatedFromPage, lastActionType);
            lastActionType = ActionType.None;
        }

        private void BaseView_Disappearing(object sender, EventArgs e)
        {
            if (BaseViewModel.IsBeta)
            {
                PlatformDebug.Instance.OnTraceToUI -= Instance_OnTraceToUI;
            }
            ServerConnectivityChecker.Current.OnConnectionStatusChange -= OnServerConnectionStatusChange;
        }

        private void Instance_OnTraceToUI(string message, bool newLine, params object[] args)
        {
            // Trace events may come from any thread, so the label is changed on the main thread.
            Device.BeginInvokeOnMainThread(()=> {
                // A blank message with newLine set clears the log. Otherwise the message is
                // appended after a line break or a comma. After a clear, ("a", true) then ("b",
                // false) gives "\r\na,b".
                if (string.IsNullOrWhiteSpace(message) & newLine)
                {
                    LogLabel.Text = "";
                }
                else
                {
                    LogLabel.Text += (newLine ? "\r\n" : ",") + message;
                }
            });
        }

        /// <summary>
        /// Subclasses override this to react to how they were reached. The base version only
        /// notifies the view model.
        /// </summary>
        protected virtual void OnShow(BaseView sourceNavigation, ActionType type)
        {
            BaseViewModel?.OnViewShow();
        }

        private async void baseViewModelNavigationModalPopAsync()
        {
            lastActionType = ActionType.BackNavigation;
            NavigatedFromPage = this;
            await Navigation.PopModalAsync();
        }

        private async void baseViewModelNavigationModalPushAsync(BaseView target)
        {
            lastActionType = ActionType.NextNavigation;
            NavigatedFromPage = this;
            await Navigation.PushModalAsync(target);
        }

        private async void BaseViewModel_NavigationModalPopToRootAsync()
        {
            lastActionType = ActionType.BackToRoot;
            NavigatedFromPage = this;
            while (Navigation.ModalStack.Count > 0)
            {
                await Navigation.PopModalAsync();
            }
        }

        /// <summary>
        /// Drops the pages between the root and this page down to the last one marked
        /// HoldAsRootView, then pops this page so that marked page, or the root if none is marked,
        /// is shown. For example, [Root, P1(hold), P2, P3, this] gives holdAsRootViewIdx 1, removes
        /// P2 and P3, and the pop lands on P1.
        /// </summary>
        private async void BaseViewModel_NavigationPopToViewAsync()
        {
            lastActionType = ActionType.BackToRoot;
            NavigatedFromPage = this;
            int holdAsRootViewIdx = 0;
            int idx = 1;
            var pagesToPop = Navigation.NavigationStack.Skip(1).TakeWhile(p => p != this).ToList();
            foreach (var pageToPop in pagesToPop)
            {
                // Every page between the root and this one must be a BaseView for this cast to
                // succeed.
                if (((BaseView)pageToPop).HoldAsRootView)
                {
                    holdAsRootViewIdx = idx;
                }
                idx++;
            }

            idx = 1;
            pagesToPop = Navigation.NavigationStack.Skip(1).TakeWhile(p => p != this).ToList();
            foreach (var pageToPop in pagesToPop)
            {
                if (idx > holdAsRootViewIdx)
                {
                    // The page's Content is cleared before removal so its view tree is let go
                    // along with the page.
                    if (pageToPop is ContentPage)
                    {
                        (pageToPop as ContentPage).Content = null;
                        GC.Collect();
                    }
                    Navigation.RemovePage(pageToPop);
                }
                idx++;
            }
            GC.WaitForPendingFinalizers();
            GC.Collect();
            await Navigation.PopAsync();
        }

        /// <summary>
        /// Removes every page except the root and this one, then pops this one without animation,
        /// leaving only the root. HoldAsRootView is ignored here. A failure while clearing one page
        /// is logged and removal continues. A failure in the loop itself is logged, and the final
        /// pop still runs.
        /// </summary>
        private async void BaseViewModel_NavigationPopToRootAsync()
        {
            lastActionType = ActionType.BackToRoot;
            NavigatedFromPage = this;
            try
            {
                foreach (var pageToPop in Navigation.NavigationStack.Skip(1).ToList())
                {
                    if (pageToPop != this)
                    {
                        if (pageToPop is ContentPage)
                        {
                            try
                            {
                                (pageToPop as ContentPage).Content = null;
                                GC.Collect();
                            }
                            catch (Exception e)
                            {
                                Console.WriteLine($"ClearContentPage in NavigationPopToRootAsync Exception: {e.Message}");
                            }
                        }
                        Navigation.RemovePage(pageToPop);
                    }
                }
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
            catch (Exception e)
            {
                Console.WriteLine($"**************NavigationPopToRootAsync Exception: {e}");
            }
            await Navigation.PopAsync(false);
        }

        public BaseViewModel BaseViewModel { get; }
        /// <summary>
        /// Set by each navigation handler to the page that started the move, and read by the next
        /// page when it appears.
        /// </summary>
        public static BaseView NavigatedFromPage { get; private set; }
        public Grid MainGrid { get; }

        private async void BaseViewModel_NavigationPopAsync()
        {
            lastActionType = ActionType.BackNavigation;
            NavigatedFromPage = this;
            // The root page is never popped here.
            if (Navigation.NavigationStack.Count > 1)
            {
                await Navigation.PopAsync();
                // The popped page's content is cleared only after the pop completes, so the page
                // keeps its content during the transition.
                NavigatedFromPage.Content = null;
                GC.Collect();
            }
        }

        private async void BaseViewModel_NavigationPushAsync(BaseView target)
        {
            lastActionType = ActionType.NextNavigation;
            NavigatedFromPage = this;
            await Navigation.PushAsync(target);
        }

        /// <summary>
        /// Always returns true, so the platform never pops the page itself and the view model's
        /// BackCommand decides what happens. The press is ignored while the view model is busy or
        /// while the page behind is still being removed.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            lastActionType = ActionType.BackNavigation;
            NavigatedFromPage = this;
            if (!(BaseViewModel.Busy || BaseViewModel.RemoveViewBehindAfterShownInProgress))
            {
                base.OnBackButtonPressed();
                BaseViewModel.BackCommand.Execute(null);
            }
            return true;
        }

        protected readonly int ScreenUIWidth;
        protected readonly int ScreenUIHeight;
        protected readonly Label DemoLabel;
        protected readonly Label BetaLabel;
        protected readonly Label LogLabel;
        protected readonly Image WiFiConnectedImage;
        protected readonly Image WiFiNoConnectedImage;
        protected readonly Image ServerConnectedImage;
        protected readonly Image ServerNoConnectedImage;
        protected readonly int LastBacgroundLayerIndex;
        /// <summary>
        /// This value is static and is set once per process from the platform.
        /// </summary>
        private static int HEIGHT_MODIFICATOR = (Device.RuntimePlatform == "iOS") ? 20 : 25;
        protected System.Windows.Input.ICommand ShowConnectionInfo;
        protected System.Windows.Input.ICommand ShowServerInfo;
        private bool holdAsRootView = false;

        void OnServerConnectionStatusChange(bool isConnected)
        {
            var view = (BaseView)Navigation.NavigationStack.LastOrDefault();
            if (this == view)
            {
                BaseViewModel.ServerConnectionChanged(isConnected);
            }
        }

        /// <summary>
        /// NavigationPopToViewAsync stops at the last page with this flag set, and the value is
        /// mirrored to the view model's IsRootProductView.
        /// </summary>
        public bool HoldAsRootView { 
            get => holdAsRootView;
            set
            {
                holdAsRootView = value;
                if (BaseViewModel != null)
                {
                    BaseViewModel.IsRootProductView = holdAsRootView;
                }
            }
        }
    }
}
