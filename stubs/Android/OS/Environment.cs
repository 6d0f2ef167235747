// Stands in for Mono.Android's Android.OS.Environment: the phone's public picture library is the folder
// named by ANDROID_PHOTOS_DIR (one sub-folder per album).
namespace Android.OS
{
	public static class Environment
	{
		public const string DirectoryPictures = "Pictures";

		public static Java.IO.File GetExternalStoragePublicDirectory(string type)
		{
			string dir = System.Environment.GetEnvironmentVariable("ANDROID_PHOTOS_DIR");
			if (string.IsNullOrEmpty(dir))
				dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "android-photos");
			return new Java.IO.File(dir);
		}
	}
}
