/*
 * View model for the albums screen: it exposes the gallery's album collection, the basket's
 * selected quantity and commands to open an album, go to the print preview or rescan the gallery.
 * When the gallery's ForceRefresh flag is set, OnViewShow clears the albums, starts a basket
 * refresh and begins an asynchronous album enumeration; otherwise it calls the completion handler
 * straight away. The completion handler clears the busy flags and, on the main thread, reorders
 * the albums, marks the gallery as scanned, raises a change for AlbumsList, refreshes basket items
 * and raises FinishInitialize. The commands check the shared Busy flag before they act.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;

using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
using MelnoLia.Forms;
using MelnoLia.Platform.Core;

using MobilePhotoKiosk.Models;
using System.Runtime.CompilerServices;
using MobilePhotoKiosk.Views;
using MobilePhotoKiosk.Languages;

namespace MobilePhotoKiosk.ViewModels
{
	[global::Android.Runtime.PreserveAttribute(AllMembers = true)]
	public class AlbumsViewModel : BaseViewModel
    {
        #region Fields

        private bool forceGalleryRescan;
        /// <summary>
        /// Stays false until the first completion, so the empty-gallery message cannot show before
        /// a scan has finished.
        /// </summary>
        private bool galleryScanned = false;
        private bool galleryInitializing = false;

        private string printButtonText;

        private Command<Album> openAlbum;
        private Command printCommand;
        private Command refreshGalleryCommand;
        #endregion



        #region Contructors

        public AlbumsViewModel()
        {
            Title = LocalLng.Album.Title;
            PrintButtonText = LocalLng.Album.PrintButton;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Passed as the callback to EnumerateAlbums, and also called directly from OnViewShow when
        /// no rescan is needed. The busy flags are cleared on the calling thread, and the rest is
        /// marshalled to the main thread.
        /// </summary>
        private void enumarateFinied()
        {
            Busy = false;
            GalleryInitalizing = false;
            Device.BeginInvokeOnMainThread(() => 
            {
                HelperClass.Factory.GalleryInstance.RefreshOrderOfAlbums();
                // Must be set before the AlbumsList change is raised, so that NoPhotosInfoVisible,
                // which depends on AlbumsList, is re-read with the scanned flag already true.
                galleryScanned = true;
                RaisePropertyChanged(AlbumsListPropertyName);
                Basket.Instance.RefreshItemsFromGallery();
                // The sleep runs on a background thread, and the continuation runs on the captured
                // context, which is the main thread here.
                Task.Factory.StartNew(() => {

                    // workaround wrong rendering view in forms:
                    System.Threading.Thread.Sleep(1000);
                }).ContinueWith(c => {
                    foreach(Album a in AlbumsList)
                    {
                        // Trimming first keeps the name from growing: "Camera" becomes "Camera ",
                        // and later passes leave it as "Camera ".
                        a.Name = a.Name.Trim() + " ";
                    }            
                }, TaskScheduler.FromCurrentSynchronizationContext());

                // Raised with a null sender right after the delayed task is scheduled, so it fires
                // before the album names are touched.
                FinishInitialize?.Invoke(null,EventArgs.Empty);
            });
        }
        #endregion

        #region Properties

        // binded this property to throbber of busyindicator in view
        public bool GalleryInitalizing 
        {
            get { return galleryInitializing; }
            set { Set(ref galleryInitializing, value); }
        }


        public string PrintButtonText
        {
            get { return printButtonText; }
            set
            {
                Set(ref printButtonText, value);
            }
        }


        public ObservableCollection<Album> AlbumsList
        {
            // Read live from the gallery each time with no cache, so raising AlbumsList makes
            // bindings read the current collection.
            get { return HelperClass.Factory.GalleryInstance.Albums; }
        }

        [DependsOn(nameof(AlbumsList))]
        public bool NoPhotosInfoVisible
        {
            // An empty or null list before the first scan still gives false.
            get { return this.galleryScanned && (AlbumsList == null || AlbumsList.Count == 0); }
        }

        [DependsOn(nameof(AlbumsList))]
        public string NoPhotosInfoMessage
        {
            get { return String.Format(LocalLng.Album.NoPhotosMessage); }
        }

        public int SelectedQuantity
        {
            // Sums the quantities of the ready basket items; two items with quantities 2 and 3
            // give 5.
            get { return Basket.Instance.ReadyBasketItems.Sum(b => b.Quantity); }
        }

        [CalculatedFrom(nameof(SelectedQuantity))]
        public string SelectedQuantityInfo
        {
            get { return String.Format(LocalLng.Album.SelectedImages, SelectedQuantity); }
        }

        [CalculatedFrom(nameof(SelectedQuantity), nameof(Busy))]
        public bool PrintCommandCanExecute
        {
            // The print action is enabled only when the view model is idle and at least one copy
            // is selected.
            get { return !Busy && SelectedQuantity > 0; }
        }

        [DependsOn(nameof(Busy))]
        public bool OpenAlbumCanExecute
        {
            get {return !Busy;}
        }

        [DependsOn(nameof(Busy), nameof(RemoveViewBehindAfterShown))]
        public bool BackCommandCanExecute
        {
            // Back is also blocked whenever RemoveViewBehindAfterShown is set.
            get { return !Busy && !RemoveViewBehindAfterShown; }
        }

        public string GalleryScanningInfo
        {
            get { return LocalLng.Album.GalleryScanningInfo;}
        }

        #endregion

        #region Commands
        public Command<Album> OpenAlbum
        {
            get
            {
                // Created once, with no can-execute delegate, so the guard inside the handler is
                // what blocks opening while busy.
                return openAlbum ?? (openAlbum = new Command<Album>(a => 
                {
                    if (!OpenAlbumCanExecute)return;

                    Busy = true;

                    // Albums with zero or one photo open the load-progress view, and larger albums
                    // open the photo grid. Busy is reset before each push.
                    if (a.Photos.Count <= 1) 
                    {
                        var albumLoadProgress = new AlbumLoadProgressView();
                        albumLoadProgress.ViewModel.CurrentAlbum = a;
                        Busy = false;
                        onNavigationPushAsync(albumLoadProgress);
                    }
                    else
                    {                    
                        var photosView = new PhotosView(false);
                        photosView.ViewModel.ParentAlbum = a;
                        Busy = false;
                        onNavigationPushAsync(photosView);                    
                    }
                }));
            }
        }


        public Command PrintCommand
        {
            get
            {
                return printCommand ?? (printCommand = new Command(() => 
                {
                    // Repeats the guard because the command has no can-execute delegate.
                    if (!PrintCommandCanExecute)return;
                    onNavigationPushAsync(new BasketPreviewView(false));


                }));
            }
        }

        public Command RefreshGalleryCommand
        {
            get
            {
                return refreshGalleryCommand ?? (refreshGalleryCommand = new Command(() => 
                {

                    // Busy stays true until enumarateFinied runs. Unlike OnViewShow, this path
                    // neither clears the albums nor resets ForceRefresh.
                    Busy = true;
                    HelperClass.Factory.GalleryInstance.EnumerateAlbums(enumarateFinied);
                }));
            }
        }

        #endregion

        #region Events
        public event EventHandler FinishInitialize;

        #endregion
        #region Property Strings
        /// <summary>
        /// Name strings for change notifications; AlbumsListPropertyName is the one raised in
        /// enumarateFinied.
        /// </summary>
        public static string AlbumsListPropertyName = "AlbumsList";
        public static string BackCommandCanExecutePropertyName = "BackCommandCanExecute";
        public static string OpenAlbumCanExecutePropertyName = "OpenAlbumCanExecute";
        public static string ForceGalleryRescanPropertyName = "ForceGalleryRescan";
        public static string PrintCommandCanExecutePropertyName = "PrintCommandCanExecute";
        public static string SelectedQuantityInfoPropertyName = "SelectedQuantityInfo";
        public static string OverFreeInfoPropertyName = "OverFreeInfo";
        public static string PrintButtonTextPropertyName = "AddToBasketButtonText";
        public static string SelectedQunatityPropertyName = "SelectedQuantity";
        public static string OverFreePropertyName = "OverFree";
        public static string OverFreeVisiblePropertyName = "OverFreeVisible";
        public static string NoPhotosInfoVisiblePropertyName = "NoPhotosInfoVisible";
        public static string NoPhotosInfoMessagePropertyName = "NoPhotosInfoMessage";
        public static string GalleryScanningInfoPropertyName = "GalleryScanningInfo";
        public static string GalleryInitalizingPropertyName = "GalleryInitalizing";
        #endregion
        #region Interface Methods

        public override async Task<bool> NavigateToBasketRequest()
        {
            // Runs synchronously despite being async, and allows the basket only when its total
            // quantity is non-zero.
            return Basket.Instance.GetTotalQuantity() != 0;
        }

        public override void OnViewShow()
        {
            // ForceRefresh is reset before enumeration starts, so showing the view again does not
            // trigger a second rescan.
            if (HelperClass.Factory.GalleryInstance.ForceRefresh) 
            {
                GalleryInitalizing = true;
                HelperClass.Factory.GalleryInstance.ForceRefresh = false;
                HelperClass.Factory.GalleryInstance.ClearAlbums();
                Basket.Instance.InitializeRefresh();
                HelperClass.Factory.GalleryInstance.EnumerateAlbums(enumarateFinied);
            }
            else enumarateFinied();

            base.OnViewShow();
        }

        public bool ShowLine(object bindingContext)
        {
            if (bindingContext == null || (bindingContext as Album == null))return false;

            // Returns true for every album except the first, for example to draw separator lines.
            // Null, a non-album, or an album not in the list gives false, because IndexOf returns
            // -1.
            return AlbumsList.IndexOf(bindingContext as Album) > 0;
        }



        #endregion
    }
}
