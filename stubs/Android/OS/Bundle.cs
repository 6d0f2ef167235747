// Stands in for Mono.Android's Android.OS.Bundle (the saved state handed to OnCreate) and Android.OS.Build
// (the device model and Android release, ANDROID_MODEL / ANDROID_RELEASE override them).

namespace Android.OS
{
	public sealed class Bundle : Java.Lang.Object
	{
	}

	public static class Build
	{
		public static string Model => System.Environment.GetEnvironmentVariable("ANDROID_MODEL") ?? "Console Phone";

		public static class VERSION
		{
			public static string Release => System.Environment.GetEnvironmentVariable("ANDROID_RELEASE") ?? "9";
		}
	}
}
