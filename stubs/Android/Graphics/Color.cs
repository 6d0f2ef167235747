// Stands in for Mono.Android's Android.Graphics.Color and Android.Graphics.Drawables (Drawable,
// ColorDrawable, BitmapDrawable): an ARGB colour and what a view's background holds.
namespace Android.Graphics
{
	public struct Color
	{
		readonly int argb;

		public Color(int argb)
		{
			this.argb = argb;
		}

		public int ToArgb()
		{
			return argb;
		}

		public byte A => (byte)(argb >> 24);
		public byte R => (byte)(argb >> 16);
		public byte G => (byte)(argb >> 8);
		public byte B => (byte)argb;

		public static Color Argb(int alpha, int red, int green, int blue)
		{
			return new Color((alpha & 255) << 24 | (red & 255) << 16 | (green & 255) << 8 | (blue & 255));
		}
	}
}

namespace Android.Graphics.Drawables
{
	/// <summary>
	/// Has no members here, where Android's Drawable draws itself and carries bounds and state.
	/// </summary>
	public abstract class Drawable : Java.Lang.Object
	{
	}

	public class ColorDrawable : Drawable
	{
		public ColorDrawable(Android.Graphics.Color color)
		{
			Color = color;
		}

		public Android.Graphics.Color Color { get; }
	}

	public class BitmapDrawable : Drawable
	{
		public BitmapDrawable(Android.Graphics.Bitmap bitmap)
		{
			Bitmap = bitmap;
		}

		public Android.Graphics.Bitmap Bitmap { get; }
	}
}
