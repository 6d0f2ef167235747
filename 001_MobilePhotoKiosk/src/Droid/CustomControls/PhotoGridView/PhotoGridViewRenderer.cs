/*
 * Shows the element's photo collection in a native Android GridView and keeps that grid in step
 * with the collection. Each element change builds a new GridView, copies the element's layout
 * settings onto it, moves event subscriptions from the old element to the new one, and attaches
 * one lazily created GridDataSource. That adapter holds no data of its own: it asks the renderer
 * for the item count and for each cell view, and both are read live from Element.ItemsSource.
 * Taps, appearing, item edits and collection swaps all end in NotifyDataSetChanged, so the grid
 * redraws from the current collection.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MobilePhotoKiosk.CustomControls;
using MobilePhotoKiosk.CustomControls.PhotoGridView;
using MobilePhotoKiosk.Droid.CustomControls.PhotoGridView;
using MelnoLia.Platform.Core;
using MelnoLia.Platform.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;
using System.Collections.Specialized;
using MelnoLia.Forms;

[assembly: ExportRenderer(typeof(PhotoGridView), typeof(PhotoGridViewRenderer))]
namespace MobilePhotoKiosk.Droid.CustomControls.PhotoGridView
{
    public class PhotoGridViewRenderer : ViewRenderer<MobilePhotoKiosk.CustomControls.PhotoGridView.PhotoGridView, Android.Widget.GridView>
    {
        /// <summary>
        /// Holds Undefined, so any defined orientation in a new configuration differs from it and
        /// triggers the rebuild below.
        /// </summary>
        const Android.Content.Res.Orientation Orientation = Android.Content.Res.Orientation.Undefined;

        Android.Widget.GridView collectionView;
        GridDataSource dataSource;

        public PhotoGridViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
          
            // Calling OnElementChanged with the same element as old and new rebuilds the native
            // grid with the current settings. Unbind then Bind leaves each handler subscribed
            // exactly once.
            if ((int)newConfig.Orientation != (int)Orientation)
                OnElementChanged(new ElementChangedEventArgs<MobilePhotoKiosk.CustomControls.PhotoGridView.PhotoGridView>(Element, Element));
        }

        protected override void OnElementChanged(ElementChangedEventArgs<MobilePhotoKiosk.CustomControls.PhotoGridView.PhotoGridView> e)
        {
            base.OnElementChanged(e);

                // A fresh GridView is created on every call, so settings from an earlier native
                // control are not carried over.
                collectionView = new Android.Widget.GridView(Context);

                collectionView.SetGravity(GravityFlags.Center);
                collectionView.SetColumnWidth(System.Convert.ToInt32(Element.ItemWidth));
                collectionView.StretchMode = StretchMode.StretchColumnWidth;
                collectionView.ItemClick += collectionView_ItemClick;
                collectionView.SetNumColumns(e.NewElement.AndroidColumnNo);

                // Element sizes are converted to ints and passed to the native calls unchanged,
                // with no unit conversion.
                collectionView.SetPadding(System.Convert.ToInt32(Element.Padding.Left), System.Convert.ToInt32(Element.Padding.Top), System.Convert.ToInt32(Element.Padding.Right), System.Convert.ToInt32(Element.Padding.Bottom));

                collectionView.SetBackgroundColor(Element.BackgroundColor.ToAndroid());
                collectionView.SetHorizontalSpacing(System.Convert.ToInt32(Element.RowSpacing));
                collectionView.SetVerticalSpacing(System.Convert.ToInt32(Element.ColumnSpacing));

                // Unbind must run before Bind: when old and new are the same element, this order
                // removes the handlers and then adds them back once, instead of adding a duplicate
                // set.
                Unbind(e.OldElement);
                Bind(e.NewElement);

                // The DataSource getter returns the same adapter on every rebuild, so each new
                // GridView shares it.
                collectionView.Adapter = DataSource;

                SetNativeControl(collectionView);
        }

        private void Element_OnControlAppearing()
        {
            DataSource?.NotifyDataSetChanged();
        }

        /// <summary>
        /// e.Position is the adapter position, which matches the ItemsSource index because GetCell
        /// reads the same index. The tap flips the photo's IsSelected flag and redraws the cells
        /// before the element raises its selection event.
        /// </summary>
        void collectionView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var photo = Element.ItemsSource[e.Position];
            photo.IsSelected = !photo.IsSelected;
            DataSource.NotifyDataSetChanged();
            Element.InvokeItemSelectedEvent(this, photo);
        }

        private void Unbind(MobilePhotoKiosk.CustomControls.PhotoGridView.PhotoGridView oldElement)
        {
            if (oldElement != null)
            {
                oldElement.OnControlAppearing -= Element_OnControlAppearing;
                oldElement.OnCollectionChanging -= NewElement_OnCollectionChanging;
                oldElement.OnCollectionChanged -= NewElement_OnCollectionChanged;
                if (oldElement.ItemsSource != null)
                {
                    oldElement.ItemsSource.ItemChanged -= ItemsSource_ItemChanged;
                    oldElement.ItemsSource.CollectionChanged -= DataCollectionChanged;
                }
            }
        }

        private void Bind(MobilePhotoKiosk.CustomControls.PhotoGridView.PhotoGridView newElement)
        {
            if (newElement != null)
            {
                newElement.OnControlAppearing += Element_OnControlAppearing;
                newElement.OnCollectionChanging += NewElement_OnCollectionChanging;
                newElement.OnCollectionChanged += NewElement_OnCollectionChanged;
                if (newElement.ItemsSource != null)
                {
                    newElement.ItemsSource.ItemChanged += ItemsSource_ItemChanged;
                    newElement.ItemsSource.CollectionChanged += DataCollectionChanged;
                }
            }
        }

        /// <summary>
        /// Called with the element's new collection. It subscribes to that collection and refreshes
        /// the grid, which now reads its count and cells from the new items.
        /// </summary>
        private void NewElement_OnCollectionChanged(MelnoLia.Forms.TrulyObservableCollection<Photo> value)
        {
            if (value != null)
            {
                value.ItemChanged += ItemsSource_ItemChanged;
                value.CollectionChanged += DataCollectionChanged;
            }
            DataSource?.NotifyDataSetChanged();
        }

        /// <summary>
        /// Called with the outgoing collection before the swap, so that changes to it no longer
        /// refresh this grid.
        /// </summary>
        private void NewElement_OnCollectionChanging(MelnoLia.Forms.TrulyObservableCollection<Photo> value)
        {
            if (value != null)
            {
                value.ItemChanged -= ItemsSource_ItemChanged;
                value.CollectionChanged -= DataCollectionChanged;
            }
        }

        /// <summary>
        /// The refresh is run through the main activity's RunOnUiThread, because Android expects
        /// adapter notifications on its UI thread.
        /// </summary>
        void ItemsSource_ItemChanged(object sender, MelnoLia.Forms.TrulyObservableCollection<Photo>.ItemChangedEventArgs e)
        {
            ((Android.App.Activity)MainActivity.Instance).RunOnUiThread(() => DataSource.NotifyDataSetChanged());
        }

        void DataCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            DataSource.NotifyDataSetChanged();
        }

        /// <summary>
        /// Created on first use with the renderer's own GetCell and RowsInSection as callbacks,
        /// then cached in dataSource.
        /// </summary>
        GridDataSource DataSource
        {
            get
            {
                return dataSource ??
                    (dataSource = new GridDataSource(GetCell, RowsInSection));
            }
        }

        /// <summary>
        /// Reports 0 when ItemsSource is null, so the grid shows no cells.
        /// </summary>
        public int RowsInSection()
        {
            if (Element.ItemsSource != null)
                return Element.ItemsSource.Count;
            return 0;
        }

        public AView GetCell(int position, AView convertView, ViewGroup parent)
        {
            var photo = Element.ItemsSource[position];
            
            var view = convertView;

            // Passes to the album's ForceGC the index 50 places behind this position and the index
            // 50 places ahead. Each call happens only if that index is in range. With Count 200
            // and position 60, the calls are ForceGC(10) and ForceGC(110).
            if (position > 50) photo?.Album.ForceGC(position - 50);


            if (position < Element.ItemsSource.Count - 51) photo?.Album.ForceGC(position + 50);

            // Only newly inflated cells get their size, 2-pixel padding and blue frame colour.
            // Recycled views already carry them from when they were inflated.
            if (view == null) // no view to re-use, create new
            {
                var inflater = ((Android.App.Activity)Context).LayoutInflater;
                view = inflater.Inflate(Resource.Layout.Grid_Item, parent, false);

                var lyPhoto = (LinearLayout)view.FindViewById(Resource.Id.lyPhoto);

                lyPhoto.LayoutParameters.Width = (int)Element.ItemWidth;
                lyPhoto.LayoutParameters.Height = (int)Element.ItemHeight;
                lyPhoto.SetPadding(2, 2, 2, 2);
                lyPhoto.SetBackgroundColor(Android.Graphics.Color.Argb(255, 48, 133, 192));
            }
            
            var imageView = (ImageView)view.FindViewById(Resource.Id.ivPhoto);
            var ivSelected = (ImageView)view.FindViewById(Resource.Id.ivSelected);
            if (photo?.Thumbnail != null)
            {
                var imageDroid = ((ImageDroid)photo.Thumbnail);
                var bitmap = imageDroid.Bitmap;

                    // Gives a whole-number percentage that fits the longer side of the thumbnail
                    // into the cell minus the 4 pixels of padding. For example, with ItemWidth
                    // 204, a HORIZONTAL album and a 400x300 bitmap, (200*100)/400 = 50, so the
                    // scaled bitmap is 200x150.
                    var bitmapPer = 
                        photo.Album.ViewType == "HORIZONTAL" ? 
                        (((int)Element.ItemWidth - 4) * 100) / bitmap.Width
                            : (((int)Element.ItemHeight - 4) * 100) / bitmap.Height;

                    Bitmap gridThumbBitmap = Bitmap.CreateScaledBitmap(bitmap,
                                bitmap.Width * bitmapPer / 100,
                                bitmap.Height * bitmapPer / 100, true);

                    imageView.SetImageBitmap(gridThumbBitmap);
            }
            else
            {
                // Clears the image so that a recycled view does not keep showing the previous
                // photo.
                imageView.SetImageBitmap(null);
            }


            // The checkmark view and the scale type are set on every call, so recycled views show
            // the current photo's selection state. Selected photos fit whole in the cell;
            // unselected ones are cropped to fill it.
            if (ivSelected != null) ivSelected.Visibility = photo?.IsSelected == true ? ViewStates.Visible : ViewStates.Gone;
            
            if (photo != null)
            {
                imageView.SetScaleType(photo.IsSelected ? ImageView.ScaleType.FitCenter : ImageView.ScaleType.CenterCrop);
            }


            return view;
        }
    }

    /// <summary>
    /// An Android BaseAdapter that forwards Count and GetView to the two delegates it is given. It
    /// returns no item objects and the same id of 0 for every position.
    /// </summary>
    public class GridDataSource : BaseAdapter
    {
        Context context;
        private readonly OnGetCell onGetCell;
        private readonly OnRowsInSection onRowsInSection;

        public GridDataSource(OnGetCell onGetCell, OnRowsInSection onRowsInSection)
        {
            this.onGetCell = onGetCell;
            this.onRowsInSection = onRowsInSection;
        }

        /// <summary>
        /// This constructor sets only context and leaves both callbacks unset.
        /// </summary>
        public GridDataSource(Context c)
        {
            context = c;
        }

        public override int Count
        {
            get { return this.onRowsInSection(); }
        }


        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            return 0;
        }

        public override AView GetView(int position, AView convertView, ViewGroup parent)
        { 
            return this.onGetCell(position, convertView, parent);
        }

        public delegate AView OnGetCell(int position, AView convertView, ViewGroup parent);

        public delegate int OnRowsInSection();
    }
}
