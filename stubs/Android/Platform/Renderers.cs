// Stands in for Xamarin.Forms.Platform.Android (the Android renderer layer of Xamarin.Forms): the renderer
// base classes, the button and picker renderers, the image source handlers, ColorExtensions and
// ExportRendererAttribute.
using System;
using System.ComponentModel;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using AContext = Android.Content.Context;
using ABitmap = Android.Graphics.Bitmap;

[assembly: ExportRenderer(typeof(Picker), typeof(Xamarin.Forms.Platform.Android.PickerRenderer))]

namespace Xamarin.Forms
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportRendererAttribute : HandlerAttribute
	{
		public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
		{
		}
	}
}

namespace Xamarin.Forms.Platform.Android
{
	public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
	{
		public ElementChangedEventArgs(TElement oldElement, TElement newElement)
		{
			OldElement = oldElement;
			NewElement = newElement;
		}

		public TElement OldElement { get; }
		public TElement NewElement { get; }
	}

	public abstract class VisualElementRenderer<TElement> : global::Android.Views.ViewGroup where TElement : VisualElement
	{
		protected VisualElementRenderer(AContext context) : base(context ?? global::Android.App.Application.Context)
		{
		}

		public TElement Element { get; private set; }

		/// <summary>
		/// Only OnElementChanged is called here; Xamarin.Forms renderers also raise an
		/// ElementChanged event that others can subscribe to, which this stub lacks.
		/// </summary>
		public void SetElement(VisualElement element)
		{
			TElement oldElement = Element;
			if (oldElement != null)
				oldElement.PropertyChanged -= OnElementPropertyChanged;
			Element = (TElement)element;
			if (Element != null)
				Element.PropertyChanged += OnElementPropertyChanged;
			OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, Element));
		}

		protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
		{
		}

		protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}

		protected override void OnConfigurationChanged(global::Android.Content.Res.Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);
		}
	}

	public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : global::Android.Views.View
	{
		protected ViewRenderer(AContext context) : base(context)
		{
		}

		[Obsolete("ViewRenderer() is obsolete; use ViewRenderer(Context) instead.")]
		protected ViewRenderer() : base(null)
		{
		}

		public TNativeView Control { get; private set; }

		protected void SetNativeControl(TNativeView control)
		{
			if (Control != null)
				RemoveAllViews();
			Control = control;
			AddView(control);
		}
	}

	public class ButtonRenderer : ViewRenderer<Button, global::Android.Widget.Button>
	{
		public ButtonRenderer(AContext context) : base(context)
		{
		}

		[Obsolete("ButtonRenderer() is obsolete; use ButtonRenderer(Context) instead.")]
		public ButtonRenderer() : base(null)
		{
		}

		protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
		{
			base.OnElementChanged(e);
			if (e.NewElement != null && Control == null)
				SetNativeControl(new global::Android.Widget.Button(Context));
		}
	}

	/// <summary>
	/// A picker's text field: a click on it, or the element's Focus(), opens the picker dialog (OpenDialog, which
	/// the console screen shows); CloseDialog chooses an item or none and the element loses its focus.
	/// </summary>
	public class PickerRenderer : ViewRenderer<Picker, global::Android.Widget.EditText>
	{
		public PickerRenderer(AContext context) : base(context)
		{
		}

		public static Picker OpenDialog { get; private set; }

		protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
		{
			base.OnElementChanged(e);
			if (e.OldElement != null)
				e.OldElement.FocusChangeRequested -= OnFocusChangeRequested;
			if (e.NewElement == null)
				return;
			if (Control == null)
			{
				SetNativeControl(new global::Android.Widget.EditText(Context));
				// The field never shows the chosen item here, unlike Xamarin.Forms, whose picker
				// renderer writes the selected item's text into the EditText.
				Control.Click += (sender, args) => Open();
			}
			e.NewElement.FocusChangeRequested += OnFocusChangeRequested;
		}

		void OnFocusChangeRequested(object sender, VisualElement.FocusRequestArgs e)
		{
			if (e.Focus)
				Open();
			else if (OpenDialog == Element)
				CloseDialog(-1);
			e.Result = true;
		}

		void Open()
		{
			OpenDialog = Element;
			((IElementController)Element).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
		}

		/// <summary>Closes the open dialog with the item at index chosen, or none (-1).</summary>
		public static void CloseDialog(int index)
		{
			var picker = OpenDialog;
			OpenDialog = null;
			if (index >= 0)
				((IElementController)picker).SetValueFromRenderer(Picker.SelectedIndexProperty, index);
			((IElementController)picker).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
		}
	}

	public static class ColorExtensions
	{
		public static global::Android.Graphics.Color ToAndroid(this Color self)
		{
			return global::Android.Graphics.Color.Argb((int)(255 * self.A), (int)(255 * self.R), (int)(255 * self.G), (int)(255 * self.B));
		}
	}

	public interface IImageSourceHandler
	{
		Task<ABitmap> LoadImageAsync(ImageSource imagesource, AContext context, CancellationToken cancelationToken = default(CancellationToken));
	}

	public sealed class FileImageSourceHandler : IImageSourceHandler
	{
		public Task<ABitmap> LoadImageAsync(ImageSource imagesource, AContext context, CancellationToken cancelationToken = default(CancellationToken))
		{
			string file = ((FileImageSource)imagesource).File;
			if (!string.IsNullOrEmpty(file) && !File.Exists(file))
				file = Path.Combine(AppContext.BaseDirectory, "Resources", "drawable", file);
			return Task.FromResult(File.Exists(file) ? global::Android.Graphics.BitmapFactory.DecodeFile(file) : null);
		}
	}

	public sealed class StreamImagesourceHandler : IImageSourceHandler
	{
		public async Task<ABitmap> LoadImageAsync(ImageSource imagesource, AContext context, CancellationToken cancelationToken = default(CancellationToken))
		{
			using (Stream stream = await ((StreamImageSource)imagesource).Stream(cancelationToken).ConfigureAwait(false))
				return stream == null ? null : global::Android.Graphics.BitmapFactory.DecodeStream(stream);
		}
	}

	public sealed class ImageLoaderSourceHandler : IImageSourceHandler
	{
		static readonly HttpClient client = new HttpClient();

		public async Task<ABitmap> LoadImageAsync(ImageSource imagesource, AContext context, CancellationToken cancelationToken = default(CancellationToken))
		{
			Uri uri = ((UriImageSource)imagesource).Uri;
			if (uri == null)
				return null;
			// The URI is read afresh on every call, without the download cache that UriImageSource
			// keeps in Xamarin.Forms.
			using (Stream stream = uri.IsFile ? File.OpenRead(uri.LocalPath) : await client.GetStreamAsync(uri, cancelationToken).ConfigureAwait(false))
				return global::Android.Graphics.BitmapFactory.DecodeStream(stream);
		}
	}
}
