/*
 * Stands in for Xamarin.Forms.Platform.Android's platform services, system resources provider,
 * device info and ticker: the main thread is the console screen's queue (ScreenHost), timers post
 * to it, OpenUri prints the address, and the sizes are Android's.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
	class ScreenPlatformServices : IPlatformServices
	{
		static readonly HttpClient http = new HttpClient();

		public bool IsInvokeRequired => !ScreenHost.IsMainThread;

		/// <summary>
		/// Always Light, where Android's reads the device's night mode.
		/// </summary>
		public OSAppTheme RequestedTheme => OSAppTheme.Light;

		public string RuntimePlatform => Device.Android;

		public void BeginInvokeOnMainThread(Action action)
		{
			ScreenHost.Post(action);
		}

		public Ticker CreateTicker()
		{
			return new ScreenTicker();
		}

		public Assembly[] GetAssemblies()
		{
			return AppDomain.CurrentDomain.GetAssemblies();
		}

		public string GetHash(string input)
		{
			return GetMD5Hash(input);
		}

		public string GetMD5Hash(string input)
		{
			var bytes = MD5.HashData(Encoding.UTF8.GetBytes(input));
			return Convert.ToHexString(bytes).ToLowerInvariant();
		}

		public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
		{
			switch (size)
			{
				case NamedSize.Default:
					if (typeof(Button).IsAssignableFrom(targetElementType))
						return 14;
					if (typeof(Entry).IsAssignableFrom(targetElementType) || typeof(Editor).IsAssignableFrom(targetElementType))
						return 18;
					return 14;
				case NamedSize.Micro:
					return 10;
				case NamedSize.Small:
					return 12;
				case NamedSize.Medium:
					return useOldSizes ? 14 : 16;
				case NamedSize.Large:
					return useOldSizes ? 18 : 22;
				case NamedSize.Body:
					return 16;
				case NamedSize.Caption:
					return 12;
				case NamedSize.Header:
					return 96;
				case NamedSize.Subtitle:
					return 16;
				case NamedSize.Title:
					return 24;
				default:
					throw new ArgumentOutOfRangeException(nameof(size));
			}
		}

		public Color GetNamedColor(string name)
		{
			return Color.Default;
		}

		public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
		{
			var response = await http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
			if (!response.IsSuccessStatusCode)
				return null;
			return await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false);
		}

		/// <summary>
		/// Throws, where the Android platform services return the app's isolated storage.
		/// </summary>
		public IIsolatedStorageFile GetUserStoreForApplication()
		{
			throw new NotSupportedException("isolated storage");
		}

		/// <summary>
		/// Only prints the address; Android opens it with an activity intent.
		/// </summary>
		public void OpenUriAction(Uri uri)
		{
			Console.WriteLine("[open] " + uri);
		}

		public void StartTimer(TimeSpan interval, Func<bool> callback)
		{
			Timer timer = null;
			timer = new Timer(_ => ScreenHost.Post(() =>
			{
				if (callback())
					timer.Change(interval, Timeout.InfiniteTimeSpan);
				else
					timer.Dispose();
			}), null, interval, Timeout.InfiniteTimeSpan);
		}

		public void QuitApplication()
		{
			ScreenHost.Quitting = true;
		}

		/// <summary>
		/// Always a zero size, unlike Android, which measures the native view.
		/// </summary>
		public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
		{
			return new SizeRequest(new Size(0, 0));
		}
	}

	class ScreenResourcesProvider : ISystemResourcesProvider
	{
		public IResourceDictionary GetSystemResources()
		{
			return new ResourceDictionary
			{
				[Device.Styles.TitleStyleKey] = LabelStyle(NamedSize.Title),
				[Device.Styles.SubtitleStyleKey] = LabelStyle(NamedSize.Subtitle),
				[Device.Styles.BodyStyleKey] = LabelStyle(NamedSize.Body),
				[Device.Styles.CaptionStyleKey] = LabelStyle(NamedSize.Caption),
				[Device.Styles.ListItemTextStyleKey] = LabelStyle(NamedSize.Medium),
				[Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(NamedSize.Small)
			};
		}

		static Style LabelStyle(NamedSize size)
		{
			return new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(size, typeof(Label)) } } };
		}
	}

	class ScreenDeviceInfo : DeviceInfo
	{
		readonly Size pixels;
		readonly double density;

		public ScreenDeviceInfo(int widthPixels, int heightPixels, double density)
		{
			pixels = new Size(widthPixels, heightPixels);
			this.density = density;
			CurrentOrientation = heightPixels >= widthPixels ? DeviceOrientation.Portrait : DeviceOrientation.Landscape;
		}

		public override Size PixelScreenSize => pixels;

		public override Size ScaledScreenSize => new Size(pixels.Width / density, pixels.Height / density);

		public override double ScalingFactor => density;
	}

	class ScreenTicker : Ticker
	{
		Timer timer;

		protected override void EnableTimer()
		{
			// A fixed 16 ms timer posting to the queue stands in for Android's frame-driven
			// animator ticks.
			timer = new Timer(_ => ScreenHost.Post(() => SendSignals()), null, 16, 16);
		}

		protected override void DisableTimer()
		{
			timer?.Dispose();
			timer = null;
		}
	}
}
