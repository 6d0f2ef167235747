/*
 * Stands in for Xamarin.Forms.Forms of Xamarin.Forms.Platform.Android: Init gives Xamarin.Forms the
 * platform services (main-thread queue, timers, named font sizes, hashes, OpenUri), the system
 * resources and the device info from the display metrics, as on the device.
 */
using System.Linq;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
	public static class Forms
	{
		public static void SetFlags(params string[] flags)
		{
			Device.SetFlags(flags.ToList());
		}

		public static void Init(Context activity, Bundle bundle)
		{
			var metrics = global::Android.App.Application.Context.Resources.DisplayMetrics;
			Device.PlatformServices = new ScreenPlatformServices();
			DependencyService.Register<ISystemResourcesProvider, ScreenResourcesProvider>();
			Device.Info = new ScreenDeviceInfo(metrics.WidthPixels, metrics.HeightPixels, metrics.Density);
			Device.SetIdiom(metrics.WidthPixels / metrics.Density < 600 ? TargetIdiom.Phone : TargetIdiom.Tablet);
			Device.SetFlowDirection(FlowDirection.LeftToRight);
			Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
		}
	}
}
