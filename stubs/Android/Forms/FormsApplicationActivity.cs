/*
 * Stands in for Xamarin.Forms.Platform.Android.FormsApplicationActivity: LoadApplication makes the
 * app current and hands it to the console screen (ScreenHost), which plays the renderer.
 */
using System;
using Android.App;
using Android.OS;

namespace Xamarin.Forms.Platform.Android
{
	public class FormsApplicationActivity : Activity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		protected void LoadApplication(Xamarin.Forms.Application application)
		{
			if (application == null)
				throw new ArgumentNullException(nameof(application));
			Xamarin.Forms.Application.SetCurrentApplication(application);
			ScreenHost.Application = application;
		}
	}
}
