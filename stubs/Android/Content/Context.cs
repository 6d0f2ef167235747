// Stands in for Mono.Android's Android.Content.Context: the device's resources, its external files folder
// (the folder named by ANDROID_FILES_DIR) and its system services.
using System;

namespace Android.Content
{
	public class Context : Java.Lang.Object
	{
		public const string WifiService = "wifi";

		static Android.Content.Res.Resources resources;

		public virtual Android.Content.Res.Resources Resources => resources ?? (resources = new Android.Content.Res.Resources());

		public virtual string PackageName => System.Reflection.Assembly.GetEntryAssembly()?.GetName().Name;

		public virtual Android.Content.PM.PackageManager PackageManager => new Android.Content.PM.PackageManager();

		public virtual Java.IO.File GetExternalFilesDir(string type)
		{
			string dir = Environment.GetEnvironmentVariable("ANDROID_FILES_DIR");
			if (string.IsNullOrEmpty(dir))
				dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "android-files");
			if (!string.IsNullOrEmpty(type))
				dir = System.IO.Path.Combine(dir, type);
			System.IO.Directory.CreateDirectory(dir);
			return new Java.IO.File(dir);
		}

		/// <summary>
		/// Every name but WifiService gives null here, while Android returns a manager for each of
		/// its standard service names.
		/// </summary>
		public virtual Java.Lang.Object GetSystemService(string name)
		{
			if (name == WifiService)
				return new Android.Net.Wifi.WifiManager();
			return null;
		}
	}
}

namespace Android.Content.PM
{
	public enum Permission
	{
		Denied = -1,
		Granted = 0
	}

	[Flags]
	public enum ConfigChanges
	{
		Orientation = 128,
		ScreenSize = 1024
	}

	public enum ScreenOrientation
	{
		Unspecified = -1,
		SensorPortrait = 12
	}
}
