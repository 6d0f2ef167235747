// Stands in for Mono.Android's Android.Content.PM.PackageManager/PackageInfo and Java.Util.Locale: the app's
// version (from the app's AndroidManifest.xml installed beside the program, else the program's assembly
// version) and the device's locale (from the current UI culture).
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Content.PM
{
	[Flags]
	public enum PackageInfoFlags
	{
		MetaData = 128
	}

	public class PackageInfo : Java.Lang.Object
	{
		public string VersionName { get; set; }
		public int VersionCode { get; set; }
	}

	public class PackageManager : Java.Lang.Object
	{
		public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
		{
			string manifest = Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml");
			if (File.Exists(manifest))
			{
				XNamespace android = "http://schemas.android.com/apk/res/android";
				var root = XDocument.Load(manifest).Root;
				return new PackageInfo { VersionName = (string)root.Attribute(android + "versionName"), VersionCode = (int)root.Attribute(android + "versionCode") };
			}
			Version version = Assembly.GetEntryAssembly()?.GetName().Version ?? new Version(1, 0, 0, 0);
			return new PackageInfo { VersionName = version.ToString(3), VersionCode = Math.Max(0, version.Revision) };
		}
	}
}

namespace Java.Util
{
	public sealed class Locale : Java.Lang.Object
	{
		readonly string tag;

		Locale(string tag)
		{
			this.tag = tag;
		}

		public static Locale Default => new Locale(string.IsNullOrEmpty(CultureInfo.CurrentUICulture.Name) ? "en-US" : CultureInfo.CurrentUICulture.Name);

		public string ToLanguageTag()
		{
			return tag;
		}
	}
}
