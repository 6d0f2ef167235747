/*
 * Starts the app's single portrait activity. It registers the device, display and logic-display
 * services, initialises Forms, the HTML label and the current-activity plugin, sets half-screen
 * image sizes and a placeholder thumbnail, and then loads the App. It also forwards permission
 * results, asks the gallery to collect memory when memory runs low, and exposes static
 * keep-screen-on switches.
 */
using XLabs.Ioc;
using XLabs.Platform.Device;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MelnoLia.Platform.Droid;
using MobilePhotoKiosk;
using MobilePhotoKiosk.Interfaces;
using Plugin.CurrentActivity;
using Xamarin.Forms.Platform.Android;
using MelnoLia.Platform.Core;
using Xamarin.Forms;

namespace MobilePhotoKiosk.Droid
{
    [Activity(Label = "Mobile Photo Kiosk", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.SensorPortrait)]
    public class MainActivity : FormsApplicationActivity
    {
        /// <summary>
        /// Set in OnCreate. The static screen methods dereference it, so calling them before
        /// OnCreate throws NullReferenceException.
        /// </summary>
        public static MainActivity Instance;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Forms flags must be set before Forms.Init further down, or they have no effect.
            Forms.SetFlags("FastRenderers_Experimental");

            Instance = this;
            // The resolver is filled before LoadApplication so that App can resolve IDevice,
            // IDisplay and ILogicDisplay.
            SetIoc();

            LabelHtml.Forms.Plugin.Droid.HtmlLabelRenderer.Initialize();

            Xamarin.Forms.Forms.Init(this, bundle);

            CrossCurrentActivity.Current.Init(this, bundle);

            // Requested image size is half the screen in pixels; for example, 1920 by 1080 gives
            // 960 by 540.
            GlobalsDroid.RequestedImageScreenHeight = Resources.DisplayMetrics.HeightPixels / 2;
            GlobalsDroid.RequestedImageScreenWidth = Resources.DisplayMetrics.WidthPixels / 2;

            PhotoDroid.ThumbnailPlaceholder = new ImageDroid((Android.Graphics.Bitmap)global::Android.Graphics.BitmapFactory.DecodeResource(Resources, 2130837807));
            LoadApplication(new App());
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Hands results to Plugin.Permissions so its pending permission requests complete.
            Plugin.Permissions.PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        /// <summary>
        /// Asks the gallery instance to force a collection before the base handler runs.
        /// </summary>
        public override void OnLowMemory()
        {
            ((Gallery)GalleryDroid.Instance).ForceGC(false, true);
            base.OnLowMemory();
        }

        #region REGISTER IOC
        void SetIoc()
        {
            var resolverContainer = new SimpleContainer();

            // IDisplay is resolved through IDevice, so both come from the same AndroidDevice.
            resolverContainer.Register<IDevice>(t => AndroidDevice.CurrentDevice)
                .Register<IDisplay>(t => t.Resolve<IDevice>().Display)
                .Register<ILogicDisplay, LogicDisplay>();

            // Resetting first lets a repeated OnCreate install the new container in place of the
            // old one.
            Resolver.ResetResolver();
            Resolver.SetResolver(resolverContainer.GetResolver());
        }
        #endregion REGISTER IOC

        public static void PreventScreenOff()
        {
            Instance.Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);
        }

        public static void AllowScreenOff()
        {
            Instance.Window.ClearFlags(WindowManagerFlags.KeepScreenOn);
        }
    }
}
