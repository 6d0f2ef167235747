/*
 * Reports screen size from the XLabs device display, and density and font scale from the
 * application resources. Logical size is pixels divided by density; for example, 1080 pixels at
 * density 3.0 gives 360. The native and scale members always return 0.
 */
using Android.App;
using MobilePhotoKiosk.Interfaces;
using XLabs.Platform.Device;


namespace MobilePhotoKiosk.Droid
{
    public class LogicDisplay : ILogicDisplay
    {
        public float Density => Android.App.Application.Context.Resources.DisplayMetrics.Density;
        public int Height => AndroidDevice.CurrentDevice.Display.Height;
        public int Width => AndroidDevice.CurrentDevice.Display.Width;
        public float LogicWidth => Width / Density;
        public float LogicHeight => Height / Density;
        public float FontScale => Android.App.Application.Context.Resources.Configuration.FontScale;
        public int NativeWidth => 0;
        public int NativeHeight => 0;
        public float Scale => 0;
        public float NativeScale => 0;
    }
}
