// Stands in for Mono.Android's Android.Content.Res.Resources/Configuration and Android.Util.DisplayMetrics:
// a phone screen of 1080x1920 pixels at density 3 (ANDROID_SCREEN="WIDTHxHEIGHTxDENSITY" overrides it).
using System;
using System.Globalization;

namespace Android.Content.Res
{
	public enum Orientation
	{
		Undefined = 0,
		Portrait = 1,
		Landscape = 2
	}

	public class Configuration : Java.Lang.Object
	{
		public Orientation Orientation { get; set; } = Orientation.Portrait;
		public float FontScale { get; set; } = 1f;
	}

	public class Resources : Java.Lang.Object
	{
		public Resources()
		{
			// Fixed values, where Android reports the real device; e.g. ANDROID_SCREEN=1920x1080x2
			// gives a landscape screen 1920 pixels wide at density 2.
			DisplayMetrics = new Android.Util.DisplayMetrics { WidthPixels = 1080, HeightPixels = 1920, Density = 3f };
			string[] parts = (Environment.GetEnvironmentVariable("ANDROID_SCREEN") ?? "").Split('x');
			if (parts.Length == 3)
			{
				DisplayMetrics.WidthPixels = int.Parse(parts[0], CultureInfo.InvariantCulture);
				DisplayMetrics.HeightPixels = int.Parse(parts[1], CultureInfo.InvariantCulture);
				DisplayMetrics.Density = float.Parse(parts[2], CultureInfo.InvariantCulture);
			}
			Configuration = new Configuration { Orientation = DisplayMetrics.WidthPixels > DisplayMetrics.HeightPixels ? Orientation.Landscape : Orientation.Portrait };
		}

		public Android.Util.DisplayMetrics DisplayMetrics { get; }
		public Configuration Configuration { get; }
	}
}

namespace Android.Util
{
	public class DisplayMetrics : Java.Lang.Object
	{
		public int WidthPixels { get; set; }
		public int HeightPixels { get; set; }
		public float Density { get; set; }
	}
}
