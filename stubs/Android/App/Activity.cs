// Stands in for Mono.Android's Android.App.Activity, Application and ActivityAttribute: the app's activity
// and the process-wide application context. RunOnUiThread posts to Forms' main thread.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
		public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
	}

	public class Application : Context
	{
		static Context context;

		public static Context Context
		{
			get { return context ?? (context = new Application()); }
		}
	}

	public class Activity : Context
	{
		Android.Views.Window window;
		Android.Views.LayoutInflater layoutInflater;

		public Android.Views.Window Window => window ?? (window = new Android.Views.Window());

		public Android.Views.LayoutInflater LayoutInflater => layoutInflater ?? (layoutInflater = new Android.Views.LayoutInflater(this));

		public override Android.Content.Res.Resources Resources => Application.Context.Resources;

		protected virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
		{
		}

		public virtual void OnLowMemory()
		{
		}

		/// <summary>
		/// Unlike Android's, which runs the action at once when called on the UI thread, this
		/// always queues it through Forms.
		/// </summary>
		public void RunOnUiThread(Action action)
		{
			Xamarin.Forms.Device.BeginInvokeOnMainThread(action);
		}
	}
}
