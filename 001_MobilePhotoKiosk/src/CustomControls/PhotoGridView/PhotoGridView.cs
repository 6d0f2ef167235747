/*
 * Holds a photo grid's settings as Xamarin.Forms bindable properties: the photo collection, row
 * and column spacing, tile size, a date window and an Android column count. This class never reads
 * these values itself. Replacing ItemsSource runs a static change callback, which raises
 * OnCollectionChanging with the old collection and then OnCollectionChanged with the new one.
 * Selection and appearing are not detected here; outside code calls InvokeItemSelectedEvent and
 * NotifyControlAppearing to raise ItemSelected and OnControlAppearing.
 */
using MobilePhotoKiosk.HelperClass;
using MelnoLia.Forms;
using MelnoLia.Platform.Core;
using System;
using Xamarin.Forms;

namespace MobilePhotoKiosk.CustomControls.PhotoGridView
{
    public class PhotoGridView : ContentView
    {
        public PhotoGridView()
        {
            // SelectionEnabled is a plain property, not a bindable one, and nothing in this class
            // checks it before raising ItemSelected.
            SelectionEnabled = true;
        }

        /// <summary>
        /// Xamarin.Forms calls this only when the stored value changes. Either argument may be
        /// null; for example, the first assignment gives a null oldValue, and the casts pass null
        /// through.
        /// </summary>
        private static void HandleItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (PhotoGridView)bindable;
            TrulyObservableCollection<Photo> oldItems = (TrulyObservableCollection<Photo>)oldValue;
            TrulyObservableCollection<Photo> newItems = (TrulyObservableCollection<Photo>)newValue;
            // The old collection is reported before the new one, so subscribers can unhook from it
            // before hooking onto its replacement.
            control?.OnCollectionChanging?.Invoke(oldItems);
            control?.OnCollectionChanged?.Invoke(newItems);
        }

        /// <summary>
        /// With TwoWay mode, values assigned on the control flow back to a bound source. The
        /// default is null, so handlers and getters can see no collection.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(TrulyObservableCollection<Photo>), typeof(PhotoGridView), null, BindingMode.TwoWay, null, HandleItemsSourceChanged);

        public TrulyObservableCollection<Photo> ItemsSource
        {
            get
            {
                object value = GetValue(ItemsSourceProperty);
                return ((TrulyObservableCollection<Photo>)value);
            }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public static readonly BindableProperty RowSpacingProperty = BindableProperty.Create(nameof(RowSpacing), typeof(double), typeof(PhotoGridView), (double)0.0, BindingMode.TwoWay, null, null);

        public double RowSpacing
        {
            get { return (double)GetValue(RowSpacingProperty); }
            set { SetValue(RowSpacingProperty, value); }
        }

        public static readonly BindableProperty ColumnSpacingProperty = BindableProperty.Create(nameof(ColumnSpacing), typeof(double), typeof(PhotoGridView), (double)0.0, BindingMode.TwoWay, null, null);

        public double ColumnSpacing
        {
            get { return (double)GetValue(ColumnSpacingProperty); }
            set { SetValue(ColumnSpacingProperty, value); }
        }

        /// <summary>
        /// Width and height both default to 100 units. Nothing validates them, so zero or negative
        /// sizes are stored as given.
        /// </summary>
        public static readonly BindableProperty ItemWidthProperty = BindableProperty.Create(nameof(ItemWidth), typeof(double), typeof(PhotoGridView), (double)(100.0), BindingMode.TwoWay, null, null);

        public double ItemWidth
        {
            get { return (double)GetValue(ItemWidthProperty); }
            set { SetValue(ItemWidthProperty, value); }
        }

        public static readonly BindableProperty ItemHeightProperty = BindableProperty.Create(nameof(ItemHeight), typeof(double), typeof(PhotoGridView), (double)(100.0), BindingMode.TwoWay, null, null);

        public double ItemHeight
        {
            get { return (double)GetValue(ItemHeightProperty); }
            set { SetValue(ItemHeightProperty, value); }
        }

        /// <summary>
        /// The MinValue and MaxValue defaults leave the window open at both ends. Nothing checks
        /// that From is not after To.
        /// </summary>
        public static readonly BindableProperty DateLimitFromProperty = BindableProperty.Create(nameof(DateLimitFrom), typeof(DateTime), typeof(PhotoGridView), DateTime.MinValue, BindingMode.TwoWay, null, null);

        public DateTime DateLimitFrom
        {
            get { return ((DateTime)GetValue(DateLimitFromProperty)); }
            set { SetValue(DateLimitFromProperty, value); }
        }

        public static readonly BindableProperty DateLimitToProperty = BindableProperty.Create(nameof(DateLimitTo), typeof(DateTime), typeof(PhotoGridView), DateTime.MaxValue, BindingMode.TwoWay, null, null);

        public DateTime DateLimitTo
        {
            get { return ((DateTime)GetValue(DateLimitToProperty)); }
            set { SetValue(DateLimitToProperty, value); }
        }

        /// <summary>
        /// The default is 3 columns. There is no coercion, so 0 or negative counts are kept.
        /// </summary>
        public static readonly BindableProperty AndroidColumnNoProperty = BindableProperty.Create(nameof(AndroidColumnNo), typeof(int), typeof(PhotoGridView), 3, BindingMode.TwoWay, null, null);

        public int AndroidColumnNo
        {
            get { return ((int)GetValue(AndroidColumnNoProperty)); }
            set { SetValue(AndroidColumnNoProperty, value); }
        }

        public delegate void ItemsSourceChangedDelegate(TrulyObservableCollection<Photo> value);

        public event EventHandler<EventArgs<Photo>> ItemSelected;
        /// <summary>
        /// The caller's sender is passed on unchanged, instead of this control, and the photo is
        /// wrapped in EventArgs.
        /// </summary>
        public void InvokeItemSelectedEvent(object sender, Photo item)
        {
            ItemSelected?.Invoke(sender, new EventArgs<Photo>(item));
        }

        public bool SelectionEnabled { get; set; }

        public event ItemsSourceChangedDelegate OnCollectionChanging;
        public event ItemsSourceChangedDelegate OnCollectionChanged;

        public delegate void ControlAppearing();
        public event ControlAppearing OnControlAppearing;
        public void NotifyControlAppearing()
        {
            OnControlAppearing?.Invoke();
        }
    }
}
