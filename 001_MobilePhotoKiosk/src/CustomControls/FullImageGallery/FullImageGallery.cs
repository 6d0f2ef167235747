/*
 * Defines a gallery view that holds only settings and events and does no drawing itself. The
 * settings are the photo collection, item width, content size in pixels, print format size in
 * millimetres, and landscape and portrait frame images as raw bytes. Every bindable property is
 * two-way, so code that writes a property back also updates the bound view-model value. Other code
 * reports a selected photo by calling InvokeItemSelectedEvent with its index. It reports show and
 * hide by calling NotifyControlAppearing and NotifyControlDisappearing, and those calls are passed
 * on to whoever subscribed.
 */
using MelnoLia.Forms;
using MelnoLia.Platform.Core;
using System;
using Xamarin.Forms;

namespace MobilePhotoKiosk.CustomControls.FullImageGallery
{
    public class FullImageGallery : Xamarin.Forms.View
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create("ItemsSource", typeof(TrulyObservableCollection<Photo>), typeof(FullImageGallery), null, BindingMode.TwoWay);
        public static readonly BindableProperty ItemWidthProperty = BindableProperty.Create("ItemWidth", typeof(double), typeof(FullImageGallery), 100.0, BindingMode.TwoWay);
        /// <summary>
        /// Registered under the name ContentHeight, not ScreenHeight, so it lines up with the
        /// ContentHeight property that reads and writes it; the same holds for ScreenWidthProperty
        /// and ContentWidth.
        /// </summary>
        public static readonly BindableProperty ScreenHeightProperty = BindableProperty.Create("ContentHeight", typeof(int), typeof(FullImageGallery), 100, BindingMode.TwoWay);
        public static readonly BindableProperty ScreenWidthProperty = BindableProperty.Create("ContentWidth", typeof(int), typeof(FullImageGallery), 100, BindingMode.TwoWay);
        /// <summary>
        /// Default format is 152 mm high and 102 mm wide. The double literal is cast because the
        /// property type is decimal, and a default of the wrong type would be rejected when the
        /// property is created.
        /// </summary>
        public static readonly BindableProperty FormatHeightMMProperty = BindableProperty.Create("FormatHeightMM", typeof(decimal), typeof(FullImageGallery), (decimal)152.0, BindingMode.TwoWay);
        public static readonly BindableProperty FormatWidthMMProperty = BindableProperty.Create("FormatWidthMM", typeof(decimal), typeof(FullImageGallery), (decimal)102.0, BindingMode.TwoWay);
        /// <summary>
        /// Both frame images default to null and are stored as the caller's byte arrays.
        /// </summary>
        public static readonly BindableProperty FrameLandscapeProperty = BindableProperty.Create("FrameLandscape", typeof(byte[]), typeof(FullImageGallery), null, BindingMode.TwoWay);
        public static readonly BindableProperty FramePortraitProperty = BindableProperty.Create("FramePortrait", typeof(byte[]), typeof(FullImageGallery), null, BindingMode.TwoWay);

        public FullImageGallery()
        {
        }

        public TrulyObservableCollection<Photo> ItemsSource
        {
            set { SetValue(ItemsSourceProperty, value); }
            get { return (TrulyObservableCollection<Photo>)GetValue(ItemsSourceProperty); }
        }

        public double ItemWidth
        {
            set { SetValue(ItemWidthProperty, value); }
            get { return (double)GetValue(ItemWidthProperty); }
        }

        public int ContentHeight
        {
            set { SetValue(ScreenHeightProperty, value); }
            get { return (int)GetValue(ScreenHeightProperty); }
        }

        public int ContentWidth
        {
            set { SetValue(ScreenWidthProperty, value); }
            get { return (int)GetValue(ScreenWidthProperty); }
        }

        public decimal FormatHeightMM
        {
            set { SetValue(FormatHeightMMProperty, value); }
            get { return (decimal)GetValue(FormatHeightMMProperty); }
        }

        public decimal FormatWidthMM
        {
            set { SetValue(FormatWidthMMProperty, value); }
            get { return (decimal)GetValue(FormatWidthMMProperty); }
        }

        public byte[] FrameLandscape
        {
            set { SetValue(FrameLandscapeProperty, value); }
            get { return (byte[])GetValue(FrameLandscapeProperty); }
        }

        public byte[] FramePortrait
        {
            set { SetValue(FramePortraitProperty, value); }
            get { return (byte[])GetValue(FramePortraitProperty); }
        }

        /// <summary>
        /// The event arguments carry only the zero-based index of the selected item, not the Photo
        /// itself.
        /// </summary>
        public event EventHandler<HelperClass.EventArgs<int>> ItemSelected;

        public void InvokeItemSelectedEvent(object sender, int index)
        {
            // The caller's sender is passed through unchanged rather than this. The
            // null-conditional call makes raising the event with no subscribers a no-op.
            ItemSelected?.Invoke(sender, new HelperClass.EventArgs<int>(index));
        }

        #region ON APPEARING, ON DISAPPEARING

        public delegate void ControlAppearing();
        public event ControlAppearing OnControlAppearing;

        public void NotifyControlAppearing()
        {
            // Like the disappearing notice below, this does nothing when no handler is attached.
            OnControlAppearing?.Invoke();
        }

        public delegate void ControlDisappearing();
        public event ControlDisappearing OnControlDisappearing;

        public void NotifyControlDisappearing()
        {
            OnControlDisappearing?.Invoke();
        }

        #endregion ON APPEARING ON DISAPPEARING
    }
}
