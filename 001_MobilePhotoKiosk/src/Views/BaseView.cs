/*
 * Base page that creates each page's view model and carries out the navigation requests that view
 * model raises. The constructor reads the ViewModelAttribute on the concrete page type, builds the
 * view model, binds it, and subscribes to its navigation events. Each event handler acts on this
 * page's Navigation stack. Before navigating, most handlers record the static NavigatedFromPage
 * and lastActionType. The next page's Appearing handler passes them to OnShow and then resets the
 * action to None. While a page is visible it receives server connectivity changes and, in beta
 * mode, debug traces that are appended to an on-screen log.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Model;
using MobilePhotoKiosk.MvvmHelper;
using MobilePhotoKiosk.ViewModels;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using MelnoLia.Platform.Core;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using MelnoLia.Lng2;

namespace MobilePhotoKiosk.Views
{
	[Android.Runtime.PreserveAttribute(AllMembers = true)]
	public partial class BaseView : ContentPage
	{
		#region Constants
		/// <summary>
		/// Subtracted from the device's logical height to get ScreenUIHeight; for example, a
		/// logical height of 640 gives 615.
		/// </summary>
		private const int HEIGHT_MODIFICATOR = 25;
		#endregion
		#region Addons
		/// <summary>
		/// Set by the navigation handlers just before they navigate. Start is the value before any
		/// page has appeared, and None is the value after each appearance.
		/// </summary>
		public enum ActionType { NextNavigation, BackNavigation, BackToRoot, None, Start }
		#endregion

		#region ViewModel
		public BaseViewModel BaseViewModel { get; }
		#endregion

		#region Members

		protected readonly int ScreenUIWidth;
		protected readonly int ScreenUIHeight;
        protected readonly Label DemoLabel;
        protected readonly Label BetaLabel;
        protected readonly Label LogLabel;
		protected readonly Image WiFiConnectedImage;
		protected readonly Image WiFiNoConnectedImage;
		protected readonly Image ServerConnectedImage;
		protected readonly Image ServerNoConnectedImage;

		/// <summary>
		/// Static and shared by every page: the page that started the most recent navigation,
		/// handed to OnShow of the page that appears next.
		/// </summary>
		public static BaseView NavigatedFromPage { get; private set; }

		public Grid MainGrid { get; }

		protected readonly int LastBacgroundLayerIndex;

		/// <summary>
		/// Static like NavigatedFromPage, so it can be consumed and reset by whichever page appears
		/// next.
		/// </summary>
		private static ActionType lastActionType = ActionType.Start;
		#endregion

		#region Commands

		protected ICommand ShowConnectionInfo;
		protected ICommand ShowServerInfo;
		#endregion

		#region Properties
        private bool holdAsRootView;

		/// <summary>
		/// Marks this page as a stop point for BaseViewModel_NavigationPopToViewAsync; the setter
		/// also copies the flag into the view model, if there is one.
		/// </summary>
		public bool HoldAsRootView
		{
			get { return holdAsRootView; }
			set { holdAsRootView = value;
                if (BaseViewModel != null) BaseViewModel.IsRootProductView = holdAsRootView; }
		}
		#endregion

		public BaseView() : this(false, false) { }

		/// <summary>
		/// The concrete page type must carry a ViewModelAttribute whose type derives from
		/// BaseViewModel and has a parameterless constructor, because it is created with
		/// Activator.CreateInstance.
		/// </summary>
		public BaseView(bool removeViewBehind, bool pageWithBkg)
		{
            ScreenUIWidth = MobilePhotoKiosk.HelperClass.Factory.DeviceInstance.ScreenLogicalWidth;
			ScreenUIHeight = MobilePhotoKiosk.HelperClass.Factory.DeviceInstance.ScreenLogicalHeight - HEIGHT_MODIFICATOR;
			On<iOS>().SetLargeTitleDisplay(LargeTitleDisplayMode.Always);
			// The backgrounded style is used only when pageWithBkg is true and the platform is not
			// iOS; in every other case the clear style applies.
			Style = (pageWithBkg && Device.RuntimePlatform != Device.iOS) ? (Style)Application.Current.Resources["BackgroundedPageStyle"] : (Style)Application.Current.Resources["ClearPageStyle"];
			NavigationPage.SetHasNavigationBar(this, false);
			
			var safeAreaPadding = this.On<iOS>().SafeAreaInsets();
            
			var PageType = this.GetType();

			Appearing += BaseView_Appearing;
			Disappearing += BaseView_Disappearing; 

			var tmp = (ViewModelAttribute)Attribute.GetCustomAttribute(PageType, typeof(ViewModelAttribute));
			BaseViewModel = (BaseViewModel)Activator.CreateInstance(tmp.ViewModelType);
            BaseViewModel.TypeName = tmp.ViewModelType.ToString();
			BaseViewModel.RemoveViewBehindAfterShown = removeViewBehind;
			// The view model only raises these events, and the page performs the actual Navigation
			// calls, so view models never touch Navigation directly.
			BaseViewModel.NavigationModalPushAsync += baseViewModelNavigationModalPushAsync;
			BaseViewModel.NavigationModalPopAsync += baseViewModelNavigationModalPopAsync;

			BaseViewModel.NavigationPushAsync += BaseViewModel_NavigationPushAsync;
			BaseViewModel.NavigationPopAsync += BaseViewModel_NavigationPopAsync;
			BaseViewModel.NavigationPopToViewAsync += BaseViewModel_NavigationPopToViewAsync;
			BaseViewModel.NavigationPopToRootAsync += BaseViewModel_NavigationPopToRootAsync;
			BaseViewModel.NavigationModalPopToRootAsync += BaseViewModel_NavigationModalPopToRootAsync;
			BaseViewModel.RemoveViewBehindFromNavigationStackAsync += removeViewBehindFromNavigationStackAsync;

			BindingContext = BaseViewModel;

			Padding = new Thickness(0, 0, 0, 0);

			MainGrid = new Grid()
			{
				VerticalOptions = LayoutOptions.Fill,
			HorizontalOptions = LayoutOptions.Fill,
			        RowSpacing = 0,
			ColumnSpacing = 0,
			Margin = new Thickness(0, 0, 0, 0)
			};

			DemoLabel = UIManager.BaseHintLabel(TextAlignment.Start);
            DemoLabel.TextColor = Color.Red;
            DemoLabel.VerticalOptions = LayoutOptions.Start;
			DemoLabel.HorizontalOptions = LayoutOptions.End;
			DemoLabel.SetBinding(Label.TextProperty, BaseViewModel.DemoModeTextPropertyName);
            DemoLabel.SetBinding(Label.IsVisibleProperty, BaseViewModel.IsDemoModePropertyName);

            BetaLabel = UIManager.BaseHintLabel(TextAlignment.Start);
            BetaLabel.TextColor = Color.Red;
            BetaLabel.VerticalOptions = LayoutOptions.Start;
            BetaLabel.HorizontalOptions = LayoutOptions.End;
            BetaLabel.SetBinding(Label.TextProperty, BaseViewModel.BetaTextPropertyName);
            BetaLabel.SetBinding(Label.IsVisibleProperty, BaseViewModel.IsBetaPropertyName);
            
            LogLabel = UIManager.BaseHintLabel(TextAlignment.Start);
            LogLabel.TextColor = Color.Red;
            LogLabel.VerticalOptions = LayoutOptions.Start;
            LogLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
            LogLabel.SetBinding(Label.IsVisibleProperty, BaseViewModel.IsBetaPropertyName);
            var scrollViewLog = new ScrollView { VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start, Orientation= ScrollOrientation.Vertical, Margin = new Thickness(20,0), Content = LogLabel};
            scrollViewLog.SetBinding(Label.IsVisibleProperty, BaseViewModel.IsBetaPropertyName);

            MainGrid.Children.Add(DemoLabel);
            MainGrid.Children.Add(BetaLabel);
            // IsBeta is read once here, so the log scroll view exists only if beta mode was on
            // when the page was built.
            if (BaseViewModel.IsBeta)
                MainGrid.Children.Add(scrollViewLog);
            
            LastBacgroundLayerIndex = 0;
			Content = MainGrid;
		}

		/// <summary>
		/// Forwards the status only when this page is the top of its own navigation stack.
		/// </summary>
		private void serverConnectionStatusChange(bool IsConnected)
		{
			var sourcePage = Navigation.NavigationStack.LastOrDefault() as BaseView;
			if (this == sourcePage)
			{
				BaseViewModel.ServerConnectionChanged(IsConnected);
			}
		}

		/// <summary>
		/// Waits two seconds, finds this page's position in the stack and removes the page directly
		/// below it. For example, with stack [A, B, C] and this page C, myIndex is 2 and B is
		/// removed. Clearing the in-progress flag afterwards re-enables the back button.
		/// </summary>
		async void removeViewBehindFromNavigationStackAsync()
		{
            await Task.Delay(2000);
			if (Navigation.NavigationStack.Count - 2 < 0)
				return;

			var myType = GetType();
			var myIndex = 0;
			foreach (var stPage in Navigation.NavigationStack)
			{
				if (stPage == this)
				{
					break;
				}
				++myIndex;
			}

			if (myIndex > 0)
			{
				var page = Navigation.NavigationStack[myIndex - 1];
				Navigation.RemovePage(page);
			}

			BaseViewModel.RemoveViewBehindAfterShownInProgress = false;
		}


		void BaseView_Appearing(object sender, EventArgs e)
		{
			// Subscribed on Appearing and unsubscribed on Disappearing, so only visible pages
			// receive connectivity and trace events.
			ServerConnectivityChecker.Current.OnConnectionStatusChange += serverConnectionStatusChange;
            if (BaseViewModel.IsBeta)
            {
                PlatformDebug.Instance.OnTraceToUI += Instance_OnTraceToUI;
            }
			// Resetting to None means a later appearance that no handler started reports None
			// instead of repeating the previous action.
			OnShow(NavigatedFromPage, lastActionType);
			lastActionType = ActionType.None;

		}

		void BaseView_Disappearing(object sender, EventArgs e)
		{
			ServerConnectivityChecker.Current.OnConnectionStatusChange -= serverConnectionStatusChange;
            if (BaseViewModel.IsBeta)
            {
                PlatformDebug.Instance.OnTraceToUI -= Instance_OnTraceToUI;
            }
		}

		/// <summary>
		/// Runs on the main thread because traces can arrive from any thread. A blank message with
		/// newLine clears the log; otherwise the message is appended after CRLF or a comma, so "a"
		/// (newLine) then "b" gives "\r\na,b".
		/// </summary>
		private void Instance_OnTraceToUI(string message, bool newLine, params object[] args)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
                if (string.IsNullOrWhiteSpace(message) && newLine) LogLabel.Text = "";
				else LogLabel.Text += (newLine ? "\r\n" : ",") + message;
				
			});
		}

		/// <summary>
		/// Overrides receive the page that triggered navigation and the kind of action; they should
		/// call the base method so the view model's OnViewShow still runs.
		/// </summary>
		protected virtual void OnShow(BaseView sourceNavigation, ActionType type)
		{
			// Using ?. so as to not check for null if BaseViewModel is null. This expression would be equivalent to: if (BaseViewModel != null) BaseViewModel.OnViewShow();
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

		/// <summary>
		/// The first pass finds the highest index, counted from 1 after the root, of a
		/// HoldAsRootView page below this one. The second pass removes every page above that index,
		/// then this page is popped. With stack [R, A, B(hold), C, this], holdPageIndex is 2, so
		/// only C is removed and the pop lands on B. lastActionType and NavigatedFromPage are left
		/// unchanged here.
		/// </summary>
		async void BaseViewModel_NavigationPopToViewAsync()
		{
			var holdPageIndex = 0;
			var index = 1;
			foreach (var page in Navigation.NavigationStack.Skip(1).TakeWhile(p => p != this).ToList())
			{
				if (((BaseView)page).HoldAsRootView)
				{
					holdPageIndex = index;
				}
				index++;
			}
			
			index = 1;
			foreach (var page in Navigation.NavigationStack.Skip(1).TakeWhile(p => p != this).ToList())
			{
				if (index > holdPageIndex)
				{
					if (page is ContentPage)
					{
						((ContentPage)page).Content = null;
						System.GC.Collect();
					}
					Navigation.RemovePage(page);
				}
				index++;
			}
			System.GC.WaitForPendingFinalizers();
			System.GC.Collect();
			await Navigation.PopAsync(true);
		}

		/// <summary>
		/// Removes every page except the root and this page, then pops this page without animation
		/// so the root is shown. A failure during removal is only logged, and the pop still runs.
		/// </summary>
		async void BaseViewModel_NavigationPopToRootAsync()
		{
			lastActionType = ActionType.BackToRoot;
			NavigatedFromPage = this;

			try
			{
				foreach (var page in Navigation.NavigationStack.Skip(1).ToList())
				{
					if (page == this)
					{
						continue;
					}
					if (page is ContentPage)
					{
						((ContentPage)page).Content = null;
						System.GC.Collect();
					}
					Navigation.RemovePage(page);
				}
				System.GC.WaitForPendingFinalizers();
				System.GC.Collect();
			}
			catch (Exception Ex)
			{
				Console.WriteLine("**************NavigationPopToRootAsync Exception: " + Ex);
			}
			await Navigation.PopAsync(false);
		}

		async void BaseViewModel_NavigationPopAsync()
		{
			lastActionType = ActionType.BackNavigation;
			NavigatedFromPage = this;
			// With only one page on the stack there is nothing to pop, and the recorded action
			// stays BackNavigation.
			if (Navigation.NavigationStack.Count > 1)
			{
				await Navigation.PopAsync();
				// NavigatedFromPage is still this page here, so it is the popped page's Content
				// that gets cleared.
				NavigatedFromPage.Content = null;
				System.GC.Collect();
			}
		}

		async void BaseViewModel_NavigationPushAsync(BaseView target)
		{
			lastActionType = ActionType.NextNavigation;
			NavigatedFromPage = this;
			await Navigation.PushAsync(target);
		}

		/// <summary>
		/// Always returns true, so the platform never handles back by itself. The view model's
		/// BackCommand runs only when it is not busy and no behind-page removal is pending;
		/// lastActionType and NavigatedFromPage are recorded even when the press is ignored.
		/// </summary>
		protected override bool OnBackButtonPressed()
		{
			lastActionType = ActionType.BackNavigation;
			NavigatedFromPage = this;
			if (!BaseViewModel.Busy && !BaseViewModel.RemoveViewBehindAfterShownInProgress)
			{
				base.OnBackButtonPressed();
				BaseViewModel.BackCommand.Execute(null);
			}
			return true;
		}
    }
}
