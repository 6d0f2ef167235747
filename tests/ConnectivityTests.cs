using System;
using System.IO;
using System.Threading;
using MelnoLia.Platform.Droid;
using MobilePhotoKiosk.HelperClass;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace MobilePhotoKiosk.Tests
{
	// Xamarin.Forms and the app keep static state: one collection with ShopTests and OrderTests.
	[Collection("app")]
	public class ConnectivityTests
	{
		// The gallery's error callback, as Factory hands it on: the report goes to the page on top,
		// on the main thread, with every nested message.
		[Fact]
		public void GalleryErrorReportShowsTheNestedMessagesOnThePageOnTop()
		{
			GlobalsDroid.Initialize(Android.App.Application.Context);
			Forms.Init(Android.App.Application.Context, null);
			var top = new ContentPage { IsPlatformEnabled = true };
			new Application { MainPage = new NavigationPage(new ContentPage()) };
			Application.Current.MainPage.Navigation.PushAsync(top, false);
			AlertArguments alert = null;
			MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, a) => { if (page == top) alert = a; });
			try
			{
				Factory.emailManager = new EmailManager();
				new GalleryDroid(Factory.emailManager.EmailException).NoticeExc(new Exception("A", new InvalidOperationException("B", new IOException("C"))), "Gallery enumeration error");
				Assert.Null(alert);
				for (var until = DateTime.UtcNow.AddSeconds(5); alert == null && DateTime.UtcNow < until; )
					if (ScreenHost.TryTake(out var action, 100))
						action();
				Assert.Equal("Gallery enumeration error", alert.Title);
				Assert.Contains("\r\nDevice: " + Factory.DeviceInstance.DeviceId() + "\r\nMessage: Gallery enumeration error\r\n------\r\nMAIN: A\r\nINNER: B\r\nINNER: C\r\nSTACK:", alert.Message);
			}
			finally
			{
				MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
				// EmailException awaits the answer, and xunit waits for it.
				alert?.SetResult(true);
			}
		}

		// The checker pings the kiosk service once the shop is connected; when the service stops,
		// the page on top tells the user, and again after the service came back and stopped again.
		[Fact]
		public void StoppedServerIsShownOnThePageOnTop()
		{
			var port = AppTests.freePort();
			using (var kiosk = AppTests.startKioskServer(port))
			using (var screen = new ScreenSession("127.0.0.1:" + port))
			{
				int scanner = screen.OpenMainView();
				screen.Send("type 1 1000");
				int shop = screen.WaitFor("Lab counter", scanner);
				Thread.Sleep(3000);
				Assert.True(screen.IndexOf("? Connection:", shop) < 0);
				kiosk.Kill(true);
				kiosk.WaitForExit();
				int message = screen.WaitFor("? Connection:", shop);
				Assert.Contains("unable to establish a connection", screen.Line(message));
				screen.Send("answer yes");
				using (var again = AppTests.startKioskServer(port))
				{
					Thread.Sleep(5000);
					again.Kill(true);
					again.WaitForExit();
				}
				screen.WaitFor("? Connection:", message, 30);
			}
		}
	}
}
