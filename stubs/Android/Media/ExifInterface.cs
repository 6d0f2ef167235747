// Stands in for Mono.Android's Android.Media.ExifInterface: reads a JPEG's EXIF orientation through SkiaSharp.
using SkiaSharp;

namespace Android.Media
{
	public class ExifInterface : Java.Lang.Object
	{
		public const string TagOrientation = "Orientation";

		readonly int orientation;

		public ExifInterface(string filename)
		{
			using (var codec = SKCodec.Create(filename))
				orientation = codec == null ? 0 : (int)codec.EncodedOrigin;
		}

		public int GetAttributeInt(string tag, int defaultValue)
		{
			return tag == TagOrientation && orientation > 0 ? orientation : defaultValue;
		}
	}
}
