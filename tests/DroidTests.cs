/*
 * Tests of the Android platform classes (gallery, local cache, storage and device id), run
 * directly in the test process. The constructor points ANDROID_FILES_DIR and ANDROID_PHOTOS_DIR
 * into a temporary root named with a new GUID before it initializes GlobalsDroid. xUnit builds a
 * new instance for each test, so each test gets its own root and sees only the photos WritePhoto
 * creates there.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MelnoLia.Platform.Core;
using MelnoLia.Platform.Droid;
using Xunit;

namespace MobilePhotoKiosk.Tests
{
	public class DroidTests
	{
		public class SavedOrder
		{
			public string Name;
			public int Quantity;
		}

		readonly string root = Path.Combine(Path.GetTempPath(), "droid-tests-" + Guid.NewGuid().ToString("N"));

		public DroidTests()
		{
			Environment.SetEnvironmentVariable("ANDROID_FILES_DIR", Path.Combine(root, "files"));
			Environment.SetEnvironmentVariable("ANDROID_PHOTOS_DIR", Path.Combine(root, "photos"));
			GlobalsDroid.Initialize(Android.App.Application.Context);
		}

		/// <summary>
		/// Encodes a blank bitmap of the given size as PNG when the name ends in .png and as JPEG
		/// at quality 90 otherwise, then sets the file's last write time to the given date.
		/// </summary>
		string WritePhoto(string album, string name, int width, int height, DateTime date)
		{
			string dir = Path.Combine(root, "photos", album);
			Directory.CreateDirectory(dir);
			string file = Path.Combine(dir, name);
			using (var bitmap = Android.Graphics.Bitmap.CreateBitmap(width, height, Android.Graphics.Bitmap.Config.Argb8888))
			using (var fs = File.Create(file))
				bitmap.Compress(name.EndsWith(".png") ? Android.Graphics.Bitmap.CompressFormat.Png : Android.Graphics.Bitmap.CompressFormat.Jpeg, 90, fs);
			File.SetLastWriteTime(file, date);
			return file;
		}

		/// <summary>
		/// Polls up to 200 times at 50 ms, about 10 s, then asserts once more, so a condition that
		/// turns true late still passes.
		/// </summary>
		static async Task WaitFor(Func<bool> condition)
		{
			for (int i = 0; i < 200 && !condition(); i++)
				await Task.Delay(50);
			Assert.True(condition());
		}

		[Fact]
		public async Task GalleryListsFoldersAsAlbumsAndTheirPicturesAsPhotos()
		{
			WritePhoto("Holidays", "beach.jpg", 40, 30, new DateTime(2020, 7, 1));
			string newest = WritePhoto("Holidays", "hills.png", 30, 40, new DateTime(2020, 8, 1));
			WritePhoto("Holidays", "sea.jpeg", 20, 20, new DateTime(2020, 6, 1));
			File.WriteAllText(Path.Combine(root, "photos", "Holidays", "notes.txt"), "not a photo");
			WritePhoto("Family", "home.jpg", 20, 20, new DateTime(2021, 1, 1));
			Directory.CreateDirectory(Path.Combine(root, "photos", "Empty"));

			var gallery = new GalleryDroid((ex, msg) => throw ex);
			bool finished = false;
			gallery.EnumerateAlbums(() => finished = true);

			// finished is checked right after the call, so EnumerateAlbums has run its callback
			// before it returns.
			Assert.True(finished);
			// Albums come sorted by name; the empty folder is not listed.
			Assert.Equal(new[] { "Family", "Holidays" }, gallery.Albums.Select(a => a.Name));
			var holidays = gallery.Albums[1];
			// Before a full enumeration, an album holds only its newest photo, which also serves
			// as its representative.
			Assert.Equal(newest, holidays.Photos.Single().Path);
			Assert.Same(holidays.Photos[0], holidays.RepresentativePhoto);

			await gallery.Enumerate(holidays, null);

			// After Enumerate, the photos run newest first: August, July, June. notes.txt is not
			// listed.
			Assert.Equal(new[] { "hills.png", "beach.jpg", "sea.jpeg" }, holidays.Photos.Select(p => p.Name));
			// The first photo, hills.png, keeps its 30 by 40 size.
			Assert.Equal(new int?[] { 30, 40 }, new[] { holidays.Photos[0].Width, holidays.Photos[0].Height });
			Assert.Same(gallery, GalleryDroid.Instance);
		}

		[Fact]
		public async Task PhotoThumbnailIsDownsampledIntoTheCacheAndReadBack()
		{
			string file = WritePhoto("Big", "big.jpg", 1280, 800, new DateTime(2022, 3, 4, 5, 6, 7));
			var gallery = new GalleryDroid((ex, msg) => throw ex);
			gallery.EnumerateAlbums(() => { });
			Photo photo = gallery.Albums.Single().Photos.Single();

			await WaitFor(() => photo.IsLoaded);

			string id = LocalCache.PathToId(file, photo.Date);
			Assert.True(File.Exists(LocalCacheDroid.GetCachePath(id)));
			var cached = (ImageDroid)LocalCacheDroid.GetImage(id, false);
			// The 1280 by 800 photo is cached as 640 by 400, half on each side.
			Assert.Equal(new[] { 640, 400 }, new[] { cached.Bitmap.Width, cached.Bitmap.Height });
			// An id with no cached file gives null.
			Assert.Null(LocalCacheDroid.GetImage("missing", false));
		}

		[Fact]
		public void ClearingAlbumsLeavesTheSharedPlaceholderUsable()
		{
			string dir = Path.Combine(root, "photos", "Broken");
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "broken.jpg"), "not a picture");
			var placeholder = new ImageDroid(Android.Graphics.BitmapFactory.DecodeResource(Android.App.Application.Context.Resources, 2130837807));
			PhotoDroid.ThumbnailPlaceholder = placeholder;
			var gallery = new GalleryDroid((ex, msg) => throw ex);
			gallery.EnumerateAlbums(() => { });
			// A file that does not decode gets the shared placeholder as its thumbnail.
			Assert.Same(placeholder, gallery.Albums.Single().Photos.Single().Thumbnail);

			gallery.ClearAlbums();

			// Clearing the albums leaves the placeholder's bitmap in place; the static is then
			// reset so later tests start without it.
			Assert.NotNull(placeholder.Bitmap);
			PhotoDroid.ThumbnailPlaceholder = null;
		}

		[Fact]
		public void StoragePreservesAndRestoresAnObject()
		{
			var storage = new StorageDroid();
			storage.Preserve(new SavedOrder { Name = "prints", Quantity = 3 });
			storage.Preserve(new SavedOrder { Name = "prints", Quantity = 5 });

			var restored = storage.Restore<SavedOrder>();

			Assert.Equal("prints", restored.Name);
			// The second Preserve replaces the first.
			Assert.Equal(5, restored.Quantity);
			// A key that was never stored gives the type's default, 0.
			Assert.Equal(0, storage.Restore<int>("ConfigVer", ""));
		}

		[Fact]
		public void DeviceIdStaysTheSameForANewInstance()
		{
			string first = new DeviceDroid().DeviceId();
			// Two separate instances must report the same id.
			string second = new DeviceDroid().DeviceId();

			Assert.False(string.IsNullOrEmpty(first));
			Assert.Equal(first, second);
		}
	}
}
