/*
 * Shown while an album is being prepared: on display it raises a busy flag and enumerates the
 * gallery for the album when the album holds at most one photo. It then hands the album to a new
 * photos view, clears the flag and navigates there. CurrentAlbum must be assigned before the view
 * is shown.
 */
using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.Views;
using Xamarin.Forms;

namespace MobilePhotoKiosk.ViewModels
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class AlbumLoadProgressViewModel : BaseViewModel
    {
        public AlbumLoadProgressViewModel()
        {
        }

        public string GalleryScanningInfo => LocalLng.Album.GalleryScanningInfo;
        public static string GalleryScanningInfoPropertyName = "GalleryScanningInfo";
        private bool galleryInitializing;

        public bool GalleryInitalizing
        {
            get { return galleryInitializing; }
            set { Set(ref galleryInitializing, value, GalleryInitalizingPropertyName); }
        }
        public static string GalleryInitalizingPropertyName = "GalleryInitalizing";

        public override async void OnViewShow()
        {
            base.OnViewShow();

            GalleryInitalizing = true;
            // A null CurrentAlbum or Photos throws here; albums with several photos skip
            // enumeration and go straight to the photos view.
            if (CurrentAlbum.Photos.Count <= 1)
            {
                await HelperClass.Factory.GalleryInstance.Enumerate(CurrentAlbum, null);
            }

            var photos = new PhotosView(true);
            photos.ViewModel.ParentAlbum = CurrentAlbum;
            GalleryInitalizing = false;
            onNavigationPushAsync(photos);
        }

        public MelnoLia.Platform.Core.Album CurrentAlbum { get; set; }
    }
}
