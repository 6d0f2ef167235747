/*
 * Draws a pxImageButton's image as the background of the native Android button. When the element
 * is set, and again when its Source property changes, the image source is loaded through the
 * platform handler that matches its type. It is then drawn onto a new bitmap over a fill of the
 * button's background colour, with a border drawn on top. A single shared touch listener is
 * attached that never consumes touches.
 */
using Android.Content;
using MobilePhotoKiosk.CustomControls;
using MobilePhotoKiosk.Droid.CustomControls;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using Xamarin.Forms.Platform;
using System.Threading.Tasks;
using Android.Widget;
using Android.Views;
using Android.Graphics.Drawables;
using Java.Lang;

[assembly: ExportRenderer(typeof(pxImageButton), typeof(pxImageButtonRenderer))]

namespace MobilePhotoKiosk.Droid.CustomControls
{
	public class pxImageButtonRenderer : ButtonRenderer
	{

		private pxImageButton pxImageButton => (pxImageButton)Element;

		protected override async void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Button> e)
		{
			base.OnElementChanged(e);
			var targetButton = Control;

			if (targetButton != null)
			{
				// OnTouch returns false, so every touch still reaches the button's own handling,
				// including its click.
				targetButton.SetOnTouchListener(TouchListener.Instance.Value);
			}

			if (pxImageButton != null && pxImageButton.Source != null)
			{
				// Runs only when a Source is set; the ZoomMode argument is passed in but not read
				// by SetImageSourceAsync.
				await SetImageSourceAsync(pxImageButton.ZoomMode, targetButton, pxImageButton);		
			}
		}

		async Task SetImageSourceAsync(pxImageButton.ZoomModes zoom, Android.Widget.Button targetButton, pxImageButton model)
		{
			if (model?.Source is ImageSource source)
			{
				// The loaded bitmap is disposed when this block ends. By then it has been drawn
				// into the new bitmap b, which the background keeps.
				using (var bitmap = await GetBitmapAsync(source))
				{
					if (bitmap != null)
					{
						try
						{
							// The composed bitmap has the loaded image's pixel size, whatever the
							// size of the button.
							var b = Android.Graphics.Bitmap.CreateBitmap(bitmap.Width, bitmap.Height, Android.Graphics.Bitmap.Config.Argb8888);

							var c = new Android.Graphics.Canvas(b);

							Android.Graphics.Paint paint = new Android.Graphics.Paint();
							paint.Color = Element.BackgroundColor.ToAndroid();
							paint.SetStyle(Android.Graphics.Paint.Style.Fill);
							c.DrawRect(0, 0, c.Width, c.Height, paint);

							c.DrawBitmap(bitmap, 0, 0, null);

							paint.Color=Element.BorderColor.ToAndroid();
							// The border width is BorderWidth times 10 pixels; a stroke is centred
							// on the rectangle's edge, so half of it falls outside the bitmap.
							paint.StrokeWidth = (float)Element.BorderWidth*10;
							paint.SetStyle(Android.Graphics.Paint.Style.Stroke);
							c.DrawRect(0, 0, c.Width, c.Height, paint);

							targetButton.SetBackgroundDrawable(new BitmapDrawable(b));
						}
						catch (System.Exception e)
						{
							// Drawing failures are written to the console and the button keeps its
							// previous background.
							System.Console.WriteLine(e);
						}
					}
				}
			}
		}

		async Task<Android.Graphics.Bitmap> GetBitmapAsync(ImageSource source)
		{
			var handler = GetHandler(source);
			var returnValue = await handler.LoadImageAsync(source, Context);
			return returnValue;
		}

		protected override async void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);

			if (e.PropertyName == pxImageButton.SourceProperty.PropertyName)
			{
				var targetButton = Control;

				await SetImageSourceAsync(pxImageButton.ZoomMode, targetButton, pxImageButton);
			}
		}

		/// <summary>
		/// Picks a handler by the source's type and returns null for any other ImageSource type.
		/// </summary>
		static IImageSourceHandler GetHandler(ImageSource source)
		{
			IImageSourceHandler returnValue = null;
			if (source is UriImageSource)
			{
				returnValue = new ImageLoaderSourceHandler();
			}
			else if (source is FileImageSource)
			{
				returnValue = new FileImageSourceHandler();
			}
			else if (source is StreamImageSource)
			{
				returnValue = new StreamImagesourceHandler();
			}
			return returnValue;
		}


		private int GetWidth(int requestedWidth)
		{
			// Any width of zero or less becomes 500, for example -1 gives 500 and 320 stays 320;
			// GetHeight applies the same rule.
			return requestedWidth <= 0 ? 500 : requestedWidth;
		}
		private int GetHeight(int requestedHeight)
		{
			return requestedHeight <= 0 ? 500 : requestedHeight;
		}


		private class TouchListener : Java.Lang.Object, Android.Views.View.IOnTouchListener
		{
			public bool OnTouch(Android.Views.View v, MotionEvent e)
			{
				return false;
			}

			/// <summary>
			/// Lazy creates one listener on first use, and every button renderer shares it.
			/// </summary>
			public static readonly System.Lazy<TouchListener> Instance = new System.Lazy<TouchListener>(() => new TouchListener());

		}
	}
}
