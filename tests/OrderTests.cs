/*
 * Every test starts from basket. On its first call, basket starts the app as the device does,
 * connects shop 1000 through MainViewModel, and keeps the shop configuration in a static field for
 * later tests. Each call then picks a workstation and adds photos, and Dispose empties the shared
 * Basket afterwards. pump runs the actions queued for the main thread until a condition holds, so
 * every command that posts work is followed by it. Screen records the messages and pushed views of
 * a view model, and results are checked on the servers themselves: order records, blob names and
 * FTP folders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using MelnoLia.Platform.Droid;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Auth;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.Models;
using MobilePhotoKiosk.ViewModels;
using MobilePhotoKiosk.Views;
using Platform.Service.CommandService;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace MobilePhotoKiosk.Tests
{
	// The order path through the app's own classes on the local servers (stubs/test.sh starts them): the shop
	// is connected as MainViewModel does, two photos go to the basket, CheckoutViewModel sends, and
	// PrintingProgressViewModel uploads. The test thread is the app's main thread, as in ShopTests.
	[Collection("app")]
	public class OrderTests : IDisposable
	{
		/// <summary>
		/// Photo folder made by ShopTests' static constructor.
		/// </summary>
		static readonly string library;
		/// <summary>
		/// Filled on the first call of basket, then shared by every test of the class.
		/// </summary>
		static ShopConfig shop;

		static OrderTests()
		{
			// Runs ShopTests' static constructor first. It copies the photos and sets
			// ANDROID_PHOTOS_DIR, so the read on the next line finds the copy.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ShopTests).TypeHandle);
			library = Environment.GetEnvironmentVariable("ANDROID_PHOTOS_DIR");
			// KIOSK_SERVER is written back with its default, so later readers see a value even
			// when the environment set none.
			Environment.SetEnvironmentVariable("KIOSK_SERVER", setting("KIOSK_SERVER", "127.0.0.1:6091"));
		}

		static string setting(string name, string value)
		{
			return Environment.GetEnvironmentVariable(name) ?? value;
		}

		/// <summary>
		/// Runs one queued main-thread action at a time, waiting up to 50 ms for each, until done
		/// returns true. It fails the test once the deadline passes, 30 seconds unless another
		/// value is given.
		/// </summary>
		static void pump(Func<bool> done, int seconds = 30)
		{
			for (var until = DateTime.UtcNow.AddSeconds(seconds); !done(); )
			{
				Assert.True(DateTime.UtcNow < until, "the main thread's queue did not finish the job");
				if (ScreenHost.TryTake(out var action, 50))
					action();
			}
		}

		// shop 1000 connected as MainViewModel does on a typed code, then a workstation and two photos of 10x15
		static Basket basket(bool azure, int quantity = 1)
		{
			// Done on every call, before anything is posted to the main thread's queue.
			ScreenHost.BecomeMainThread();
			// Only the first call connects. Later calls reuse the cached configuration.
			if (shop == null)
			{
				// as the device starts the app (stubs/Screen)
				typeof(Android.App.Activity).GetMethod("OnCreate", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(new MobilePhotoKiosk.Droid.MainActivity(), new object[] { null });
				ServerManager.Initialize("kiosk-server.example:6091", App.ApkId);
				var main = new MainViewModel { ScannedCode = "1000" };
				bool welcome = false;
				main.OnSwitchView += view => welcome = view == MainView.ViewType.welcome;
				main.OnAppearing(MainView.ViewType.connection);
				// Connecting counts as done once the view has switched to welcome and the e-mail
				// patterns have arrived, because checkout validates against those patterns.
				pump(() => welcome && ServerManager.Instance.EmailValidationPatterns.Length > 0);
				shop = ConfigurationManager.Instance.Configuration;
			}
			var b = Basket.Instance;
			// azure picks the hosted workstation when true and the other one when false. Each kind
			// must be unique in the shop.
			b.CurrentWorkstation = shop.WorkStations.Single(w => w.IsMelnoLiaHosted == azure);
			// The first product is searched in the workstation's groups first, then among its
			// top-level items.
			b.CurrentProduct = b.CurrentWorkstation.Items.OfType<Group>().SelectMany(g => g.Items).Concat(b.CurrentWorkstation.Items).OfType<Product>().First();
			// Both photos get the same product and quantity, so a quantity of 20 gives 40 prints.
			foreach (var name in new[] { "city.jpg", "garden.jpg" })
				b.AddNewItem(new PhotoDroid(0, name, Path.Combine(library, "Family", name), new AlbumDroid("Family", Path.Combine(library, "Family"), null), DateTime.Now, 1, 0), null, quantity);
			return b;
		}

		/// <summary>
		/// Basket is a single shared instance, so it is emptied after each test. The cached shop is
		/// kept.
		/// </summary>
		public void Dispose()
		{
			Basket.Instance.Clear();
		}

		/// <summary>
		/// Records what a view model shows the user: the texts passed to Message and the views
		/// pushed for navigation. The Message handler returns a completed task, so the model never
		/// waits on it.
		/// </summary>
		class Screen
		{
			public readonly List<string> Messages = new List<string>();
			public readonly List<BaseView> Pushed = new List<BaseView>();

			public T Watch<T>(T model) where T : BaseViewModel
			{
				model.Message += (t, m) => { Messages.Add(m); return Task.CompletedTask; };
				model.NavigationPushAsync += view => Pushed.Add(view);
				return model;
			}
		}

		/// <summary>
		/// Fills the customer fields and both terms checkboxes, leaving only the e-mail to differ
		/// between tests.
		/// </summary>
		static CheckoutViewModel checkout(Screen screen, string email)
		{
			var model = screen.Watch(new CheckoutViewModel { FirstNameEntry = "Anna", LastNameEntry = "Nowak", PhoneEntry = "600100200", EmailEntry = email });
			model.TermsAndConditionsChecked = model.TermsAndConditionsALVARIXChecked = true;
			return model;
		}

		[Fact]
		public void CheckoutRefusesAnEmailThatFailsTheShopsPatternsAndSendsAValidOne()
		{
			basket(true);
			var screen = new Screen();
			var model = checkout(screen, "anna@photo");

			// "anna@photo" has no domain suffix, so the shop's patterns refuse it. That gives one
			// message and no navigation.
			model.SendCommand.Execute(null);
			pump(() => screen.Messages.Count == 1);
			Assert.Equal(LocalLng.Checkout.InvalidEmailError, screen.Messages[0]);
			Assert.Empty(screen.Pushed);

			model.EmailEntry = "anna@photo.example";
			model.SendCommand.Execute(null);
			// With a valid address, sending pushes the printing progress view.
			pump(() => screen.Pushed.Count == 1);
			Assert.IsType<PrintingProgressView>(screen.Pushed[0]);
		}

		[Fact]
		public void CouponsChangeTheTotalAsTheirRulesSayAndExpiredOrUnknownOnesAreRefused()
		{
			// 40 prints at 0.89: 35.60
			basket(true, 20);
			var screen = new Screen();
			var model = checkout(screen, "anna@photo.example");
			Assert.Equal("35.60 zł", model.TotalCostValue.Replace(',', '.'));

			model.CouponCodeEntry = "WELCOME10";
			model.ApplyCouponCommand.Execute(null);
			pump(() => model.TotalCostValue.Replace(',', '.') != "35.60 zł");
			// WELCOME10 takes 10 percent: 35.60 × 0.10 = 3.56 off, leaving 32.04.
			Assert.Equal("-3.56 zł", model.DiscountValue.Replace(',', '.'));
			Assert.Equal("32.04 zł", model.TotalCostValue.Replace(',', '.'));

			// a fixed value above its minimum order value
			model.CouponCodeEntry = "MINUS5";
			model.ApplyCouponCommand.Execute(null);
			pump(() => model.DiscountValue.Replace(',', '.') == "-5.00 zł");
			// The new coupon replaces the earlier one rather than adding to it: 35.60 − 5.00 =
			// 30.60.
			Assert.Equal("30.60 zł", model.TotalCostValue.Replace(',', '.'));
			Assert.Empty(screen.Messages);

			// An expired code and an unknown code both get NoCoupon, and the total returns to the
			// undiscounted 35.60. A refused code therefore also drops the coupon applied before
			// it.
			foreach (var code in new[] { "SPRING20", "NOSUCHCODE" })
			{
				model.CouponCodeEntry = code;
				model.ApplyCouponCommand.Execute(null);
				pump(() => screen.Messages.Count > 0);
				Assert.Equal(LocalLng.Checkout.NoCoupon, screen.Messages.Single());
				Assert.Equal("35.60 zł", model.TotalCostValue.Replace(',', '.'));
				screen.Messages.Clear();
			}
		}

		[Fact]
		public void CouponWithAMinimumOrderValueGivesNothingBelowIt()
		{
			basket(true);
			var screen = new Screen();
			var model = checkout(screen, "anna@photo.example");

			model.CouponCodeEntry = "MINUS5";
			model.ApplyCouponCommand.Execute(null);
			// Two prints at 0.89 make 1.78, which is below the coupon's minimum order value. The
			// coupon is refused with its own message, and the discount shows as -0.00.
			pump(() => screen.Messages.Count > 0);
			Assert.Equal(LocalLng.Checkout.MinimumOrderValueForCoupon, screen.Messages.Single());
			Assert.Equal("-0.00 zł", model.DiscountValue.Replace(',', '.'));
		}

		// the map page's link to a picked point, as ParcelPointSelectView hands it over; gives the point read from Cosmos
		static ParcelPoint pickParcelPoint(string id)
		{
			basket(true);
			var model = new ParcelPointSelectViewModel { Operator = MelnoLia.CosmosDb.Alvarix.ParcelPointOperator.InPost };
			bool back = false;
			model.NavigationPopAsync += () => back = true;
			// The picked point reaches the model as a navigated event whose URL ends with the
			// point id. The model looks the point up, then pops the page. Point then holds the
			// found point, or null for an unknown id.
			model.Navigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, null, "https://shop-services.example/services/InpostPaczkomatySelected/" + id, WebNavigationResult.Failure));
			pump(() => back);
			return model.Point;
		}

		[Fact]
		public void TheMapPagesLinkToAPointOfTheStandInGivesThatPointAndToAnUnknownIdNone()
		{
			var point = pickParcelPoint("KRA01M");
			Assert.Equal("KRA01M", point.PointID);
			// The address line is not part of the link, which carries only the id. It comes from
			// the stored point.
			Assert.Equal("31-019 Kraków", point.AddressLine2);
			Assert.Null(pickParcelPoint("NOSUCH1"));
		}

		// checkout, then the upload as PrintingProgressView starts it; gives the order's history entry
		static HistoryItem order(bool azure)
		{
			// Sends the order, then starts the transfer on a separate PrintingProgressViewModel.
			// The wait, of up to 60 seconds, ends at the second pushed view or at any message, and
			// a message fails the test. The newest history entry must then show two photos and the
			// workstation's name.
			basket(azure);
			var screen = new Screen();
			checkout(screen, "anna@photo.example").SendCommand.Execute(null);
			pump(() => screen.Pushed.Count == 1);
			var printing = screen.Watch(new PrintingProgressViewModel());
			printing.StartTransfer();
			pump(() => screen.Pushed.Count == 2 || screen.Messages.Count > 0, 60);
			Assert.Empty(screen.Messages);
			Assert.IsType<FinishedPayableView>(screen.Pushed[1]);
			var first = new HistoryViewModel().HistoryItems.First();
			Assert.Equal(2, first.PhotosCount);
			Assert.Equal(Basket.Instance.CurrentWorkstation.Name, first.SalesChannel);
			return first;
		}

		[Fact]
		public void AnOrderOfTwoPhotosThroughAzureIsInCosmosWithTwoBlobsAndFirstInTheHistory()
		{
			var entry = order(true);

			// The history entry's token is the order's document id within shop 1000, and its order
			// id is the stored order number.
			var stored = CosmoManager.Client.Orders.Query("1000").Where(o => o.Id == entry.OrderToken).ToList().Single();
			Assert.Equal(entry.OrderId, stored.OrderNumber);
			// Reads the order's container with the development storage account's credentials, at
			// the configured blob endpoint.
			var account = new CloudStorageAccount(new StorageCredentials("devstoreaccount1", CloudStorageAccount.DevelopmentStorageAccount.Credentials.ExportBase64EncodedKey()),
				new Uri(setting("BLOB_ENDPOINT", "http://127.0.0.1:10000/devstoreaccount1")), null, null, null);
			var blobs = account.CreateCloudBlobClient().GetContainerReference("1000-" + entry.OrderId)
				.ListBlobsSegmentedAsync(null).Result.Results.Select(b => b.Uri.Segments.Last()).ToList();
			// One blob per photo, numbered in five digits. The names are sorted because the
			// listing order is not fixed.
			Assert.Equal(new[] { "00001.jpg", "00002.jpg" }, blobs.OrderBy(b => b));
		}

		/// <summary>
		/// Lists an FTP directory one entry per line and keeps only the last path segment, so
		/// entries compare the same whether the server returns names or paths.
		/// </summary>
		static List<string> list(string path)
		{
			var request = (FtpWebRequest)WebRequest.Create("ftp://" + setting("FTP_ADDRESS", "127.0.0.2:2121") + path);
			request.Method = WebRequestMethods.Ftp.ListDirectory;
			request.Credentials = new NetworkCredential("kiosk", "kiosk");
			using (var reader = new StreamReader(request.GetResponse().GetResponseStream()))
				return reader.ReadToEnd().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(Path.GetFileName).ToList();
		}

		[Fact]
		public void AnOrderOfTwoPhotosThroughFtpLeavesItsFilesUnderTheFinalFolderName()
		{
			var entry = order(false);

			// The folder must end up under the order id with no TMP-prefixed folder left behind.
			// The two photos sit under its IMAGE folder and the order XML at its top.
			var folders = list("/kiosk/");
			Assert.Contains(entry.OrderId, folders);
			Assert.DoesNotContain("TMP" + entry.OrderId, folders);
			Assert.Equal(2, list("/kiosk/" + entry.OrderId + "/_DLS01/IMAGE/").Count);
			Assert.Contains("OrderInformation-" + entry.OrderId + ".xml", list("/kiosk/" + entry.OrderId + "/"));
		}
	}
}
