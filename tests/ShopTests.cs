/*
 * Drives the basket, the price tiers, the minimum order check and the album list through the app's
 * own view models. The static constructor runs once: it copies the sample photos into a temporary
 * phone folder, points the Android environment variables at it, and initializes Forms and the
 * Android globals. Each test then makes its thread the main thread, and pump or drain run the
 * actions the app queues there.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using MelnoLia.Platform.Core;
using MelnoLia.Platform.Droid;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Models;
using MobilePhotoKiosk.ViewModels;
using Platform.Service.CommandService;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace MobilePhotoKiosk.Tests
{
	/// <summary>
	/// Tests in this collection run one at a time, because they share the Basket instance and the
	/// main thread's queue.
	/// </summary>
	[CollectionDefinition("app", DisableParallelization = true)]
	public class AppCollection
	{
	}

	// The shopping path through the app's own classes, on the Android stand-in: the test thread is the
	// app's main thread (its queue is run by pump), the phone's photo library is a copy of stubs/photos.
	[Collection("app")]
	public class ShopTests : IDisposable
	{
		static readonly string library;

		static ShopTests()
		{
			var phone = Directory.CreateTempSubdirectory("shop-phone").FullName;
			library = Path.Combine(phone, "photos");
			// The sample photos are found four folders above the Screen build output.
			var photos = Path.Combine(Path.GetDirectoryName(ScreenSession.Output("Screen")), "..", "..", "..", "..", "photos");
			foreach (var file in Directory.GetFiles(photos, "*", SearchOption.AllDirectories))
			{
				var target = Path.Combine(library, Path.GetRelativePath(photos, file));
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.Copy(file, target);
			}
			// Set before Forms and the Android globals are initialized below.
			Environment.SetEnvironmentVariable("ANDROID_PHOTOS_DIR", library);
			Environment.SetEnvironmentVariable("ANDROID_FILES_DIR", Path.Combine(phone, "files"));
			Xamarin.Forms.Forms.Init(null, null);
			GlobalsDroid.Initialize(Android.App.Application.Context);
		}

		// xunit sets its own context just before the test method runs
		static void onMainThread()
		{
			ScreenHost.BecomeMainThread();
		}

		public void Dispose()
		{
			Basket.Instance.Clear();
		}

		/// <summary>
		/// Runs queued actions until done holds, failing after 10 seconds.
		/// </summary>
		static void pump(Func<bool> done)
		{
			for (var until = DateTime.UtcNow.AddSeconds(10); !done(); )
			{
				Assert.True(DateTime.UtcNow < until, "the main thread's queue did not finish the job");
				if (ScreenHost.TryTake(out var action, 50))
					action();
			}
		}

		// Runs the main thread's queue until it stays empty.
		static void drain()
		{
			// Waits up to 100 ms for each action, so it returns only after the queue has stayed
			// empty that long.
			while (ScreenHost.TryTake(out var action, 100))
				action();
		}

		static Product product(string id, int photos, params PriceTier[] prices)
		{
			return new Product { Id = id, Name = id, PhotosInProduct = photos, Prices = new ObservableCollection<PriceTier>(prices) };
		}

		static Photo photo(string album, string name)
		{
			var folder = new AlbumDroid(album, Path.Combine(library, album), null);
			return new PhotoDroid(0, name, Path.Combine(library, album, name), folder, DateTime.Now, 1, 0);
		}

		/// <summary>
		/// Gives a fresh workstation on each call, with zł as the currency, the given minimum order
		/// value and IsLocal set. The product becomes the one AddNewItem uses.
		/// </summary>
		static Basket shop(Product current, decimal minimalOrderValue = 0)
		{
			onMainThread();
			var basket = Basket.Instance;
			basket.CurrentWorkstation = new WorkStation { CurrencySymbol = "zł", MinimalOrderValue = minimalOrderValue, IsLocal = true };
			basket.CurrentProduct = current;
			return basket;
		}

		[Fact]
		public void PhotosOfAProductArePricedFromTheTierOfTheirSummedQuantity()
		{
			var basket = shop(product("10x15", 1, new PriceTier { StartQuantity = 1, Price = 0.89m }, new PriceTier { StartQuantity = 50, Price = 0.79m }));
			var city = basket.AddNewItem(photo("Family", "city.jpg"), null, 1);
			basket.AddNewItem(photo("Family", "garden.jpg"), null, 48);
			// 1 + 48 = 49 pieces stay in the tier starting at 1, so the total is 49 × 0.89.
			Assert.Equal(49 * 0.89m, basket.GetTotalPrice());

			basket.AddQuantity(city);
			// One more piece reaches 50, and all 50 are then priced at 0.79, not only the extra
			// one.
			Assert.Equal(50 * 0.79m, basket.GetTotalPrice());
			basket.SubQuantity(city);
			basket.SubQuantity(city);
			// Two subtractions from 2 leave 1, so the quantity stops at one rather than reaching
			// zero.
			Assert.Equal(1, city.Quantity);
			Assert.Equal(49 * 0.89m, basket.GetTotalPrice());
		}

		[Fact]
		public void AMultiPhotoGroupChangesAndGoesAsAWhole()
		{
			var single = product("10x15", 1, new PriceTier { StartQuantity = 1, Price = 0.89m });
			var basket = shop(single);
			basket.AddNewItem(photo("Holidays", "beach.jpg"), null);
			// The collage takes two photos. Both halves share one group id, and left is marked as
			// the first.
			basket.CurrentProduct = product("collage", 2, new PriceTier { StartQuantity = 1, Price = 5m });
			var group = Guid.NewGuid();
			var left = photo("Family", "city.jpg");
			var right = photo("Family", "garden.jpg");
			// Each photo is marked as used once. Removing the group must reset right's count to 0.
			left.InBasketUsed = right.InBasketUsed = 1;
			var first = basket.AddNewMultiPhotoItem(left, group, "left", true, null);
			var second = basket.AddNewMultiPhotoItem(right, group, "right", false, null);
			// Three photos were added but only two items are ready: beach, and the group counted
			// once.
			Assert.Equal(2, basket.ReadyBasketItems.Count);

			// Adding quantity to one half raises the other half to 2 as well.
			basket.AddQuantity(first);
			Assert.Equal(2, second.Quantity);

			// Removing one half removes the whole group, leaving only beach with the single-print
			// product.
			basket.Remove(first);
			Assert.Same(single, basket.GetPhotos().Single().Product);
			Assert.Equal(0, right.InBasketUsed);
		}

		[Fact]
		public void SendAsksForTheMinimumOrderValueOnlyBelowIt()
		{
			// Two prints at 0.89 make 1.78 against a minimum of 10.00, so the question shows 10.00
			// and the missing 8.22.
			var basket = shop(product("10x15", 1, new PriceTier { StartQuantity = 1, Price = 0.89m }), 10m);
			basket.AddNewItem(photo("Family", "city.jpg"), null, 2);
			var model = new BasketPreviewViewModel();
			var questions = new List<string>();
			var messages = new List<string>();
			bool answer = false;
			model.Question += (t, m) => { questions.Add(m); return System.Threading.Tasks.Task.FromResult(answer); };
			model.Message += (t, m) => { messages.Add(m); return System.Threading.Tasks.Task.CompletedTask; };

			// refused: the basket stays; the local workstation is out of reach, which Send tells after the rule
			model.SendCommand.Execute(null);
			// A refusal sends no message, so the queue is run until it is idle rather than until a
			// condition holds.
			drain();
			Assert.Contains("10.00 zł", questions.Single());
			Assert.Contains("8.22 zł", questions.Single());
			Assert.Empty(messages);

			// Agreeing goes on to send, which yields one message because the local workstation
			// cannot be reached.
			answer = true;
			model.SendCommand.Execute(null);
			pump(() => messages.Count == 1);

			// Ten more prints make 12 × 0.89 = 10.68, above the minimum. Sending asks nothing new
			// but reports the unreachable workstation again.
			basket.AddNewItem(photo("Family", "garden.jpg"), null, 10);
			model.SendCommand.Execute(null);
			drain();
			Assert.Equal(2, questions.Count);
			Assert.Equal(2, messages.Count);
		}

		[Fact]
		public void AlbumsViewModelListsThePhotoFoldersAlbums()
		{
			onMainThread();
			// A gallery over the copied photos, whose folders Family and Holidays become the
			// albums.
			Factory.GalleryInstance = new GalleryDroid(null);
			var model = new AlbumsViewModel();
			bool finished = false;
			model.FinishInitialize += (s, e) => finished = true;
			model.OnViewShow();
			// pump runs the queued work until FinishInitialize has fired.
			pump(() => finished);
			Assert.Equal(new[] { "Family", "Holidays" }, model.AlbumsList.Select(a => a.Name.Trim()));
			Assert.False(model.NoPhotosInfoVisible);
		}
	}
}
