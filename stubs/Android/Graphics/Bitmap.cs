// Stands in for Mono.Android's Android.Graphics.Bitmap, BitmapFactory, Canvas and Paint: bitmaps decoded,
// scaled, drawn and compressed for real through SkiaSharp. Resource drawables have no files here:
// DecodeResource gives a blank placeholder bitmap.
using System;
using System.IO;
using SkiaSharp;

namespace Android.Graphics
{
	public sealed class Bitmap : Java.Lang.Object
	{
		public enum CompressFormat
		{
			Jpeg,
			Png
		}

		public enum Config
		{
			Argb8888
		}

		internal SKBitmap Sk { get; private set; }

		internal Bitmap(SKBitmap sk)
		{
			Sk = sk;
		}

		public int Width => Sk.Width;
		public int Height => Sk.Height;

		public bool HasAlpha { get; set; } = true;

		public bool Compress(CompressFormat format, int quality, Stream stream)
		{
			using (var image = SKImage.FromBitmap(Sk))
			using (var data = image.Encode(format == CompressFormat.Png ? SKEncodedImageFormat.Png : SKEncodedImageFormat.Jpeg, quality))
			{
				if (data == null)
					return false;
				data.SaveTo(stream);
				return true;
			}
		}

		public static Bitmap CreateBitmap(int width, int height, Config config)
		{
			var sk = new SKBitmap(new SKImageInfo(width, height, SKColorType.Rgba8888, SKAlphaType.Premul));
			sk.Erase(SKColors.Transparent);
			return new Bitmap(sk);
		}

		public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
		{
			// Only the rotation summed by PostRotate is applied and filter is ignored, where
			// Android applies the whole matrix; e.g. 270 degrees gives (270 % 180 + 180) % 180 =
			// 90, so width and height swap.
			float degrees = m?.Degrees ?? 0;
			bool turned = (degrees % 180 + 180) % 180 == 90;
			var sk = new SKBitmap(new SKImageInfo(turned ? height : width, turned ? width : height, SKColorType.Rgba8888, SKAlphaType.Premul));
			using (var canvas = new SKCanvas(sk))
			{
				canvas.Translate(sk.Width / 2f, sk.Height / 2f);
				canvas.RotateDegrees(degrees);
				canvas.Translate(-width / 2f, -height / 2f);
				canvas.DrawBitmap(source.Sk, SKRect.Create(x, y, width, height), SKRect.Create(0, 0, width, height));
			}
			return new Bitmap(sk);
		}

		public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
		{
			var sk = src.Sk.Resize(new SKImageInfo(Math.Max(1, dstWidth), Math.Max(1, dstHeight), SKColorType.Rgba8888, SKAlphaType.Premul),
				filter ? new SKSamplingOptions(SKFilterMode.Linear, SKMipmapMode.Linear) : new SKSamplingOptions(SKFilterMode.Nearest));
			return new Bitmap(sk);
		}

		protected override void Dispose(bool disposing)
		{
			Sk?.Dispose();
			Sk = null;
			base.Dispose(disposing);
		}
	}

	public class Matrix : Java.Lang.Object
	{
		internal float Degrees { get; private set; }

		public bool PostRotate(float degrees)
		{
			Degrees += degrees;
			return true;
		}
	}

	public static class BitmapFactory
	{
		public class Options : Java.Lang.Object
		{
			public Bitmap.Config InPreferredConfig { get; set; }
			public bool InJustDecodeBounds { get; set; }
			public int InSampleSize { get; set; }
			public int OutWidth { get; set; }
			public int OutHeight { get; set; }
		}

		public static Bitmap DecodeFile(string pathName)
		{
			return DecodeFile(pathName, null);
		}

		public static Bitmap DecodeFile(string pathName, Options opts)
		{
			using (var codec = SKCodec.Create(pathName))
			{
				if (codec == null)
					return null;
				if (opts != null)
				{
					opts.OutWidth = codec.Info.Width;
					opts.OutHeight = codec.Info.Height;
					if (opts.InJustDecodeBounds)
						return null;
				}
				var sk = SKBitmap.Decode(codec, codec.Info.WithColorType(SKColorType.Rgba8888).WithAlphaType(SKAlphaType.Premul));
				if (sk == null)
					return null;
				// Any sample above 1 divides both sides, e.g. 3 turns 300 pixels into 100, while
				// Android rounds the sample down to a power of two.
				int sample = opts?.InSampleSize ?? 1;
				if (sample > 1)
				{
					var scaled = sk.Resize(new SKImageInfo(Math.Max(1, sk.Width / sample), Math.Max(1, sk.Height / sample), SKColorType.Rgba8888, SKAlphaType.Premul), new SKSamplingOptions(SKFilterMode.Linear, SKMipmapMode.Linear));
					sk.Dispose();
					sk = scaled;
				}
				return new Bitmap(sk);
			}
		}

		public static Bitmap DecodeStream(Stream stream)
		{
			var sk = SKBitmap.Decode(stream);
			if (sk == null)
				return null;
			if (sk.ColorType != SKColorType.Rgba8888)
			{
				var copy = sk.Copy(SKColorType.Rgba8888);
				sk.Dispose();
				sk = copy;
			}
			return new Bitmap(sk);
		}

		public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id)
		{
			// Gives a 64x64 light grey bitmap whatever the resources or id.
			var sk = new SKBitmap(new SKImageInfo(64, 64, SKColorType.Rgba8888, SKAlphaType.Premul));
			sk.Erase(SKColors.LightGray);
			return new Bitmap(sk);
		}
	}

	public class Paint : Java.Lang.Object
	{
		public enum Style
		{
			Fill,
			Stroke
		}

		public Color Color { get; set; }
		public float StrokeWidth { get; set; }
		internal Style PaintStyle { get; private set; }

		public void SetStyle(Style style)
		{
			PaintStyle = style;
		}

		internal SKPaint ToSk()
		{
			return new SKPaint
			{
				Color = new SKColor((uint)Color.ToArgb()),
				StrokeWidth = StrokeWidth,
				Style = PaintStyle == Style.Stroke ? SKPaintStyle.Stroke : SKPaintStyle.Fill,
				IsAntialias = true
			};
		}
	}

	public class Canvas : Java.Lang.Object
	{
		readonly Bitmap bitmap;
		SKCanvas sk;

		public Canvas(Bitmap bitmap)
		{
			this.bitmap = bitmap;
			sk = new SKCanvas(bitmap.Sk);
		}

		public int Width => bitmap.Width;
		public int Height => bitmap.Height;

		public void DrawRect(float left, float top, float right, float bottom, Paint paint)
		{
			using (var p = paint.ToSk())
				sk.DrawRect(SKRect.Create(left, top, right - left, bottom - top), p);
			sk.Flush();
		}

		public void DrawBitmap(Bitmap source, float left, float top, Paint paint)
		{
			using (var p = paint?.ToSk())
			{
				if (p == null)
					sk.DrawBitmap(source.Sk, left, top);
				else
					sk.DrawBitmap(source.Sk, left, top, p);
			}
			sk.Flush();
		}

		protected override void Dispose(bool disposing)
		{
			sk?.Dispose();
			sk = null;
			base.Dispose(disposing);
		}
	}
}
