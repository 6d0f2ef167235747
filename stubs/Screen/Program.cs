/*
 * The console screen: plays the Android device and the Xamarin.Forms renderer for the app. It creates
 * MobilePhotoKiosk.Droid.MainActivity and calls its OnCreate, runs the one main thread (Forms' queue),
 * sends Appearing/Disappearing as the page on top changes, prints the page on top after each change
 * and takes typed commands from standard input (see Help).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using ZXing.Net.Mobile.Forms;

namespace Screen
{
	static class Program
	{
		const string Help = "commands: tap N | type N TEXT | pick N ITEM | row N | back | answer yes|no|TEXT | scan CODE | open URL | wait S | sleep | resume | quit";

		static readonly PagePrinter printer = new PagePrinter();
		static readonly List<object> questions = new List<object>();
		static readonly ManualResetEventSlim idle = new ManualResetEventSlim();
		static List<Page> shown = new List<Page>();
		static string lastPrinted;
		static bool printAgain;
		static int commandsWaiting;

		static int Main(string[] args)
		{
			ScreenHost.BecomeMainThread();
			ScreenHost.Post(Start);
			new Thread(ReadCommands) { IsBackground = true }.Start();
			RunMainThread();
			// as the device ends the app's process: its own threads (the connectivity checker, the payment watcher) end with it
			Environment.Exit(0);
			return 0;
		}

		/// <summary>What the device does when the launcher starts the app: create the activity, OnCreate, then OnStart.</summary>
		static void Start()
		{
			var activity = new MobilePhotoKiosk.Droid.MainActivity();
			typeof(Activity).GetMethod("OnCreate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(activity, new object[] { null });
			MessagingCenter.Subscribe<Page, AlertArguments>(activity, Page.AlertSignalName, (page, alert) => questions.Add(alert));
			MessagingCenter.Subscribe<Page, ActionSheetArguments>(activity, Page.ActionSheetSignalName, (page, sheet) => questions.Add(sheet));
			MessagingCenter.Subscribe<Page, PromptArguments>(activity, Page.PromptSignalName, (page, prompt) => questions.Add(prompt));
			ScreenHost.Application.DescendantAdded += WebViewAdded;
			ScreenHost.Application.DescendantAdded += (sender, e) =>
			{
				if (e.Element is Picker picker)
					printer.Render(picker);
			};
			ScreenHost.Application.SendStart();
		}

		/// <summary>A web view loads the address that the app sets (Load).</summary>
		static void WebViewAdded(object sender, ElementEventArgs e)
		{
			if (e.Element is WebView web)
				web.PropertyChanged += (s, p) =>
				{
					if (p.PropertyName == WebView.SourceProperty.PropertyName && web.Source is UrlWebViewSource source)
						ScreenHost.Post(() => Load(web, source));
				};
		}

		/// <summary>A web view loads an address as a device's does: Navigating, then (unless cancelled) Navigated; the addresses are outside pages not served here, so the load fails.</summary>
		static void Load(WebView web, UrlWebViewSource source)
		{
			var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, source, source.Url);
			web.SendNavigating(navigating);
			if (!navigating.Cancel)
				web.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, source, source.Url, WebNavigationResult.Failure));
		}

		static void RunMainThread()
		{
			var lastLook = DateTime.UtcNow;
			bool changed = true;
			while (!ScreenHost.Quitting)
			{
				// Posted work runs one action at a time on this thread, as on Android's main
				// looper; while actions keep coming, the page is looked at again only once half a
				// second has passed since the last look.
				if (ScreenHost.TryTake(out var action, 100))
				{
					Run(action);
					changed = true;
					if ((DateTime.UtcNow - lastLook).TotalMilliseconds < 500)
						continue;
				}
				if (changed || printAgain)
					Run(Look);
				changed = false;
				lastLook = DateTime.UtcNow;
				if (Volatile.Read(ref commandsWaiting) == 0)
					idle.Set();
			}
			Run(Look);
		}

		static void Run(Action action)
		{
			try
			{
				action();
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("unhandled exception: " + e.InnerException);
			}
			catch (Exception e)
			{
				Console.WriteLine("unhandled exception: " + e);
			}
		}

		/// <summary>The renderer's part: Appearing/Disappearing for the pages that came and went, then the page on top.</summary>
		static void Look()
		{
			var app = ScreenHost.Application;
			if (app?.MainPage == null)
				return;
			var modals = app.NavigationProxy.ModalStack;
			var now = new List<Page>();
			for (var page = modals.Count > 0 ? modals[modals.Count - 1] : app.MainPage; page != null; page = Inner(page))
				now.Add(page);
			// Pages no longer on screen get Disappearing innermost first, before the newly shown
			// pages get Appearing outermost first.
			foreach (var page in shown.Where(p => !now.Contains(p)).Reverse())
				page.SendDisappearing();
			var appearing = now.Where(p => !shown.Contains(p)).ToList();
			shown = now;
			foreach (var page in appearing)
			{
				// On a device the platform sets IsPlatformEnabled when it gives a page a renderer;
				// here it is set by hand just before Appearing, once for each page newly on
				// screen.
				page.IsPlatformEnabled = true;
				page.SendAppearing();
			}
			string picture = printer.Print(now.Last(), modals.Count > 0, questions.FirstOrDefault(), PickerRenderer.OpenDialog);
			if (picture != lastPrinted || printAgain)
				Console.Write(picture);
			lastPrinted = picture;
			printAgain = false;
		}

		static Page Inner(Page page)
		{
			switch (page)
			{
				case NavigationPage navigation:
					return navigation.CurrentPage;
				case FlyoutPage flyout:
					return flyout.IsPresented ? flyout.Flyout : flyout.Detail;
				case TabbedPage tabbed:
					return tabbed.CurrentPage;
				case CarouselPage carousel:
					return carousel.CurrentPage;
			}
			return null;
		}

		static void ReadCommands()
		{
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				idle.Wait();
				line = line.Trim();
				if (line.Length == 0)
					continue;
				if (line.StartsWith("wait", StringComparison.OrdinalIgnoreCase))
				{
					Thread.Sleep(TimeSpan.FromSeconds(double.TryParse(line.Substring(4), out double s) ? s : 1));
					continue;
				}
				string command = line;
				idle.Reset();
				Interlocked.Increment(ref commandsWaiting);
				ScreenHost.Post(() =>
				{
					Interlocked.Decrement(ref commandsWaiting);
					printAgain = true;
					Command(command);
				});
			}
			ScreenHost.Post(() => ScreenHost.Quitting = true);
		}

		static void Command(string line)
		{
			var words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			string verb = words[0].ToLowerInvariant();
			string rest = line.Substring(words[0].Length).Trim();
			var app = ScreenHost.Application;
			switch (verb)
			{
				case "quit":
					ScreenHost.Quitting = true;
					return;
				case "sleep":
					app.SendSleep();
					return;
				case "resume":
					app.SendResume();
					return;
				case "answer":
					Answer(rest);
					return;
				case "back":
					if (questions.Count > 0)
					{
						Answer("no");
						return;
					}
					if (PickerRenderer.OpenDialog != null)
					{
						PickerRenderer.CloseDialog(-1);
						return;
					}
					Back(app);
					return;
				case "scan":
					var scanner = Find<ZXingScannerView>(shown.LastOrDefault());
					// A scanned code always arrives as a QR code with no raw bytes or result
					// points, whatever symbol the text stands for.
					if (scanner == null || !scanner.RaiseScanResult(new ZXing.Result(rest, null, null, ZXing.BarcodeFormat.QR_CODE)))
						Console.WriteLine("no scanner is scanning on this page");
					return;
				case "open":
					var web = Find<WebView>(shown.LastOrDefault());
					if (web == null)
						Console.WriteLine("no web view on this page");
					else
						Load(web, new UrlWebViewSource { Url = rest });
					return;
			}
			if (verb != "tap" && verb != "row" && verb != "type" && verb != "pick")
			{
				Console.WriteLine("unknown command: " + line + "\n" + Help);
				return;
			}
			if (words.Length < 2 || !int.TryParse(words[1], out int n) || n < 1 || n > printer.Targets.Count)
			{
				Console.WriteLine("no element with that number: " + line);
				return;
			}
			if (questions.Count > 0)
			{
				Console.WriteLine("a question waits: answer it first");
				return;
			}
			var target = printer.Targets[n - 1];
			string argument = words.Length > 2 ? words[2] : "";
			if (PickerRenderer.OpenDialog != null && (verb != "pick" || target.Element != PickerRenderer.OpenDialog))
			{
				Console.WriteLine("a picker is open: pick in it, or back");
				return;
			}
			if (target.Element is VisualElement visual && !visual.IsEnabled)
				Console.WriteLine(n + " is disabled");
			else if (verb == "type")
				Type(target.Element, argument);
			else if (verb == "pick")
				Pick(target.Element as Picker, argument);
			else
				Tap(target);
		}

		static void Tap(Target target)
		{
			if (target.Grid != null)
			{
				target.Grid.PerformItemClick(target.Cell, target.Index, target.Index);
				return;
			}
			if (target.List != null)
			{
				if (target.Group >= 0)
					target.List.NotifyRowTapped(target.Group, target.Index, (Cell)target.Element);
				else
					target.List.NotifyRowTapped(target.Index, (Cell)target.Element);
				return;
			}
			switch (target.Element)
			{
				case CollectionView collection:
					if (collection.SelectionMode == SelectionMode.Multiple)
					{
						if (!collection.SelectedItems.Remove(target.Item))
							collection.SelectedItems.Add(target.Item);
					}
					else
						collection.SelectedItem = target.Item;
					return;
				case Button button:
					// A tap gives Pressed, Released and Clicked in the order a finger's press and
					// lift would, all at once with no time between them.
					button.SendPressed();
					button.SendReleased();
					button.SendClicked();
					return;
				case ImageButton imageButton:
					((IButtonController)imageButton).SendPressed();
					((IButtonController)imageButton).SendReleased();
					((IButtonController)imageButton).SendClicked();
					return;
				case Switch toggle:
					toggle.IsToggled = !toggle.IsToggled;
					return;
				case CheckBox check:
					check.IsChecked = !check.IsChecked;
					return;
				case ToolbarItem item:
					((IMenuItemController)item).Activate();
					return;
				case View view when view.GestureRecognizers.OfType<TapGestureRecognizer>().Any():
					foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
						tap.SendTapped(view);
					return;
			}
			Console.WriteLine("nothing to tap there: use type or pick");
		}

		static void Type(Element element, string text)
		{
			if (!(element is InputView input))
			{
				Console.WriteLine("not an entry");
				return;
			}
			var controller = (IElementController)input;
			// Typing replaces the whole text in one step between focus and unfocus and then sends
			// Completed, where a device's keyboard changes Text at each keystroke and sends
			// Completed only on its done key.
			controller.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
			controller.SetValueFromRenderer(InputView.TextProperty, text);
			if (input is Entry entry)
				entry.SendCompleted();
			else if (input is Editor editor)
				editor.SendCompleted();
			controller.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
		}

		static void Pick(Picker picker, string item)
		{
			if (picker == null)
			{
				Console.WriteLine("not a picker");
				return;
			}
			int index = picker.Items.IndexOf(picker.Items.FirstOrDefault(i => string.Equals(i, item, StringComparison.OrdinalIgnoreCase))
				?? picker.Items.FirstOrDefault(i => i != null && i.StartsWith(item, StringComparison.OrdinalIgnoreCase)));
			if (index < 0 && int.TryParse(item, out int number) && number >= 1 && number <= picker.Items.Count)
				index = number - 1;
			if (index < 0)
				Console.WriteLine("no such item: " + item);
			else if (picker == PickerRenderer.OpenDialog)
				PickerRenderer.CloseDialog(index);
			else
				picker.SelectedIndex = index;
		}

		static void Answer(string answer)
		{
			var question = questions.FirstOrDefault();
			bool no = answer.Equals("no", StringComparison.OrdinalIgnoreCase);
			switch (question)
			{
				case null:
					Console.WriteLine("no question waits");
					return;
				case AlertArguments alert:
					alert.SetResult(alert.Accept != null && !no && !answer.Equals(alert.Cancel, StringComparison.OrdinalIgnoreCase));
					break;
				case ActionSheetArguments sheet:
					var buttons = (sheet.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { sheet.Destruction, sheet.Cancel }).Where(b => b != null);
					var chosen = no ? sheet.Cancel : buttons.FirstOrDefault(b => string.Equals(b, answer, StringComparison.OrdinalIgnoreCase));
					if (chosen == null && !no)
					{
						Console.WriteLine("not one of the answers: " + answer);
						return;
					}
					sheet.SetResult(chosen);
					break;
				case PromptArguments prompt:
					prompt.SetResult(no ? null : answer);
					break;
			}
			questions.Remove(question);
		}

		/// <summary>The hardware back key, as the activity hands it to Forms: the top modal page or the main page first, then a modal pop; else the app closes.</summary>
		static void Back(Xamarin.Forms.Application app)
		{
			var modals = app.NavigationProxy.ModalStack;
			var root = modals.Count > 0 ? modals[modals.Count - 1] : app.MainPage;
			if (root.SendBackButtonPressed())
				return;
			if (modals.Count > 0)
			{
				app.MainPage.Navigation.PopModalAsync();
				return;
			}
			// Only Sleep is sent before the program quits; no activity pause, stop or destroy is
			// raised.
			Console.WriteLine("the app closed (back on the first page)");
			app.SendSleep();
			ScreenHost.Quitting = true;
		}

		static T Find<T>(Element element) where T : Element
		{
			if (element == null || element is T)
				return (T)element;
			return ((IElementController)element).LogicalChildren.Select(Find<T>).FirstOrDefault(found => found != null);
		}
	}
}
