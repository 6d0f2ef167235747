/*
 * Android renderer for CustomPicker: once a picker element is attached, it gives that element a
 * ShowPicker action that clicks the native control, so shared code can open the picker; without a
 * native control the action does nothing.
 */
using Android.Content;
using MobilePhotoKiosk.CustomControls.CustomPicker;
using MobilePhotoKiosk.Droid.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(CustomPicker), typeof(CustomPickerRenderer))]

namespace MobilePhotoKiosk.Droid.CustomControls
{
	public class CustomPickerRenderer : PickerRenderer
	{
		public CustomPickerRenderer(Context context) : base(context)
		{
		}

		protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
		{
			base.OnElementChanged(e);

			if (e.NewElement is CustomPicker picker)
			{
				picker.ShowPicker = () => Control?.PerformClick();
			}
		}
	}
}
