// Stands in for XLabs.Platform.Device (IDevice, IDisplay, AndroidDevice): the screen size from the Android display metrics.
namespace XLabs.Platform.Device
{
	public interface IDisplay
	{
		int Height { get; }
		int Width { get; }
	}

	public interface IDevice
	{
		IDisplay Display { get; }
	}

	public class AndroidDevice : IDevice, IDisplay
	{
		public static IDevice CurrentDevice { get; } = new AndroidDevice();

		public IDisplay Display => this;

		public int Height => Android.App.Application.Context.Resources.DisplayMetrics.HeightPixels;
		public int Width => Android.App.Application.Context.Resources.DisplayMetrics.WidthPixels;
	}
}
